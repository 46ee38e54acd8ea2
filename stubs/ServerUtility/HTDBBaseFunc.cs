// Replacement of the maker's ServerUtility database access, which can't be had: only the members
// the server calls, over MySqlConnector. Values reach the database as parameters, never pasted
// into the SQL.
using System;
using System.Collections;
using System.Data;
using MySqlConnector;

namespace ServerUtility
{
    public class HTDBBaseFunc
    {
        public enum ProcessErrorModeEnum { None }
        public enum ConnectionTypeEnum { MySql }

        public class StoredProcedureParam
        {
            public string Name;
            public string Type;
            public object Value;
            public bool IsOutput;
        }

        /// <summary>
        /// With None, ConnectDatabase, ExecuteStoredProcedure and CommitTransaction report a failure
        /// by returning false, its text in GetLastError.
        /// </summary>
        public ProcessErrorModeEnum ProcessErrorMode = ProcessErrorModeEnum.None;

        private MySqlConnection _connection = null;
        private string _lastError = "";

        public string GetLastError()
        {
            return _lastError;
        }

        public bool DataBaseConnected
        {
            get { return _connection != null && _connection.State == ConnectionState.Open; }
        }

        public bool ConnectDatabase(ConnectionTypeEnum type, string server, string port, string database, string user, string password)
        {
            DisConnectDatabase();
            try
            {
                MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder();
                csb.Server = server;
                csb.Port = uint.Parse(port);
                csb.Database = database;
                csb.UserID = user;
                csb.Password = password;
                _connection = new MySqlConnection(csb.ConnectionString);
                _connection.Open();
                return true;
            }
            catch (Exception e)
            {
                _lastError = e.Message;
                DisConnectDatabase();
                return false;
            }
        }

        public void DisConnectDatabase()
        {
            if (_connection != null) _connection.Dispose();
            _connection = null;
        }

        /// <summary>
        /// Fills table with the rows of the query; a database error is thrown.
        /// </summary>
        public void OpenDataTable(ref DataTable table, string sql, string tableName)
        {
            using MySqlDataAdapter adapter = new MySqlDataAdapter(sql, _connection);
            adapter.Fill(table);
        }

        /// <summary>
        /// Runs the procedure with the parameters made by GenStoredProcedureParam; each result set
        /// becomes a table of ds.
        /// </summary>
        public bool ExecuteStoredProcedure(string spName, ArrayList paramList, DataSet ds)
        {
            try
            {
                using MySqlCommand command = new MySqlCommand(spName, _connection);
                command.CommandType = CommandType.StoredProcedure;
                foreach (StoredProcedureParam p in paramList)
                {
                    MySqlParameter parameter = command.Parameters.AddWithValue(p.Name, p.Value);
                    if (p.IsOutput) parameter.Direction = ParameterDirection.Output;
                }
                using MySqlDataAdapter adapter = new MySqlDataAdapter(command);
                adapter.Fill(ds);
                return true;
            }
            catch (Exception e)
            {
                _lastError = e.Message;
                return false;
            }
        }

        /// <summary>
        /// The value's own type is what the database gets; type names the procedure's parameter
        /// type for the reader.
        /// </summary>
        public StoredProcedureParam GenStoredProcedureParam(string name, string type, object value, bool isOutput)
        {
            return new StoredProcedureParam { Name = name, Type = type, Value = value, IsOutput = isOutput };
        }

        public bool CommitTransaction(string errMsg)
        {
            return Execute("COMMIT", errMsg);
        }

        public void RollbackTransaction()
        {
            Execute("ROLLBACK", "RollbackTransaction");
        }

        private bool Execute(string sql, string errMsg)
        {
            try
            {
                using MySqlCommand command = new MySqlCommand(sql, _connection);
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                _lastError = errMsg + ": " + e.Message;
                return false;
            }
        }
    }
}
