/*
 * Runs the misc service as a console process and holds its shared helpers. Main registers a
 * console-close handler, wraps a MiscServer in a BasicServiceRunner and runs it. The InitInstance,
 * Update and ExitInstance overrides forward to the MiscNetwork singleton. DataMapping copies
 * values between DataRow columns and attribute-tagged properties, and DbAccess.LoadTable uses it
 * to turn a whole table into typed objects. Singleton<T> links BeforeCall to AfterCall through a
 * state object that holds a stopwatch and a log line, and it also logs outgoing callbacks.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using ServerUtility;

namespace MiscServer
{
    public class MiscServer : BasicService
    {
        /// <summary>
        /// Static so that ConsoleCtrlCheck, itself static, can stop the service. It stays null
        /// until Main creates the runner.
        /// </summary>
        static BasicServiceRunner _Runner = null;

        public override void InitInstance(string[] args)
        {
            Console.WriteLine("InitInstance ...");
            // With no arguments, the config path comes from the process name with ".vshost"
            // removed. For example, "MiscServer.vshost" and "MiscServer" both give
            // Config\MiscServer.exe.xml, a relative path resolved against the current directory.
            // Otherwise the first argument is taken as the path.
            if (args.Length == 0)
                MiscNetwork.Instance.InitInstance(this, @"Config\" + Process.GetCurrentProcess().ProcessName.Replace(".vshost","") + ".exe.xml");
            else
                MiscNetwork.Instance.InitInstance(this, args[0]);            
        }

        /// <summary>
        /// Shuts down the network singleton that InitInstance set up.
        /// </summary>
        public override void ExitInstance()
        {
            Console.WriteLine("ExitInstance ...");
            MiscNetwork.Instance.DestoryInstance();
        }

        /// <summary>
        /// Runs the network work for this pass before the base update, and returns whatever the
        /// base returns.
        /// </summary>
        public override int Update()
        {
            MiscNetwork.Instance.Update();
            return base.Update();
        }
        // 控制台事件函数
        private static bool ConsoleCtrlCheck(CtrlTypes ctrlType)
        {
            // Any close type other than CTRL_NORMAL blocks on ReadLine, so the process stays open
            // until someone presses Enter.
            if(ctrlType != CtrlTypes.CTRL_NORMAL)
            {
                // 确认一次
                Console.WriteLine();
                Console.Write("警告：系统非默认方式关闭，请确认是否正常，如果正常请按回车后关闭，否则请立即联系开发人员！！！");
                Console.ReadLine();
            }

            // The runner is null if a console event arrives before Main has assigned it. In that
            // case nothing is stopped and the handler still returns true.
            if (_Runner != null)
                _Runner.StopService();

            // 不理任何的事件, 按task kill的方式杀进程, 做一些清除动作后进程结束
            return true;
        }

		[STAThread]
        static void Main(string[] args)
        {
            // 绑定控制台事件(如果不绑定事件，将会在非正常关闭时，触发Windos的诊断进程，拖慢关闭进程)
            HandlerRoutine _hr = new HandlerRoutine(ConsoleCtrlCheck);
            // The handler is registered before the runner exists, which is why ConsoleCtrlCheck
            // checks _Runner for null.
            PInvoker.SetConsoleCtrlHandler(_hr, true);
            PInvoker.SetConsoleTitle("MiscServer");

            MiscServer server = new MiscServer();

            // 启动服务
            _Runner = new BasicServiceRunner(server,args);
            // 处理未捕获的例外
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            
            // Blocks here for as long as the service runs.
            _Runner.RunService();

            // Native code holds only a function pointer to the delegate. Keeping _hr reachable
            // until RunService returns stops the garbage collector from collecting it while the
            // console could still call it.
            GC.KeepAlive(_hr);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Only logs the exception. Registering this handler does not stop the runtime from
            // ending the process after an unhandled exception.
            SvLogger.Fatal((Exception)e.ExceptionObject, "UnhandledException");
        }
    }

    // ////////////////////////////////////////////////////////////
    // /////////////////// DataMapping.cs /////////////////////////
    // ////////////////////////////////////////////////////////////

    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class FieldDescriptionAttribute : Attribute
    {
        /// <summary>
        /// The text TableMapping uses as the column name, both when it creates a column and when it
        /// sets a row value.
        /// </summary>
        string description;

        public FieldDescriptionAttribute(string description)
        {
            this.description = description;
        }

        public string Description
        {
            get { return description; }
        }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class DataFieldAttribute : Attribute
    {
        /// <summary>
        /// The DataRow column whose value RowMapping copies into the tagged property.
        /// </summary>
        string fieldName;

        public DataFieldAttribute(string fieldName)
        {
            this.fieldName = fieldName;
        }

        public string FieldName
        {
            get { return fieldName; }
        }
    }

    public static class DataMapping
    {
        /// <summary>
        /// Creates a new T through its parameterless constructor and fills it from the row. The
        /// argument order (row, object) selects the public overload, not the private one.
        /// </summary>
        public static T RowMapping<T>(System.Data.DataRow row)
            where T : new()
        {
            T newObj = new T();
            RowMapping(row, newObj);            
            return newObj;
        }

        /// <summary>
        /// Only properties carrying DataFieldAttribute are filled, and each one takes the value of
        /// its named column. Untagged properties keep whatever value the object already had.
        /// </summary>
        public static void RowMapping(System.Data.DataRow row, object o)
        {
            foreach (PropertyInfo pi in o.GetType().GetProperties())
            {
                object[] objs = pi.GetCustomAttributes(typeof(DataFieldAttribute), false);
                if (objs == null || objs.Length == 0)
                    continue;

                DataFieldAttribute descriptionAttribute = objs[0] as DataFieldAttribute;
                if (descriptionAttribute == null)
                    continue;

                // The DataRow indexer throws ArgumentException when the column is absent, so every
                // DataField name must appear in the query result. SetValue does not convert types,
                // so a column holding a long cannot fill an int property.
                var fieldValue = row[descriptionAttribute.FieldName];
                // A DBNull or null value leaves the property unchanged instead of being assigned.
                if (fieldValue != System.DBNull.Value && fieldValue != null)
                {
                    pi.SetValue(o, row[descriptionAttribute.FieldName], null);
                }
            }
        }

        // TableName&FieldName, 依属性映射对象来创建表
        public static void TableMapping(object o, System.Data.DataTable table)
        {
            // Columns are created only when the table has none. Repeated calls therefore append
            // one row per object to the same table; three calls give three rows under one set of
            // columns.
            NewTable(o, table);

            System.Data.DataRow dr = table.NewRow();
            // With (object, DataRow) argument order, this resolves to the private overload, which
            // copies in the opposite direction, from the properties into the row.
            RowMapping(o, dr);
            table.Rows.Add(dr);
            // Marks the new row as Unchanged instead of Added.
            table.AcceptChanges();
        }

        private static void NewTable(object o, System.Data.DataTable table)
        {
            // An existing column set is kept as it is and is not compared with this object's
            // properties. A description with no matching column makes the row assignment in
            // RowMapping throw.
            if (table.Columns.Count > 0)
                return;

            foreach (PropertyInfo pi in o.GetType().GetProperties())
            {
                object[] objs = pi.GetCustomAttributes(typeof(FieldDescriptionAttribute), false);
                if (objs == null || objs.Length == 0)
                    continue;

                FieldDescriptionAttribute descriptionAttribute = objs[0] as FieldDescriptionAttribute;
                if (descriptionAttribute == null)
                    continue;

                // The column is added by name only, and gets one entry for each property that
                // carries FieldDescriptionAttribute.
                table.Columns.Add(descriptionAttribute.Description);
            }
        }

        private static void RowMapping(object o, System.Data.DataRow row)
        {
            foreach (PropertyInfo pi in o.GetType().GetProperties())
            {
                object[] objs = pi.GetCustomAttributes(typeof(FieldDescriptionAttribute), false);
                if (objs == null || objs.Length == 0)
                    continue;

                FieldDescriptionAttribute descriptionAttribute = objs[0] as FieldDescriptionAttribute;
                if (descriptionAttribute == null)
                    continue;

                object v = pi.GetValue(o, null);
                // Writes the property value under the column named by its description. Properties
                // without the attribute were skipped above.
                row[descriptionAttribute.Description] = v;
            }
        }
    }

    // ////////////////////////////////////////////////////////////
    // /////////////////// DbAccess.cs ////////////////////////////
    // ////////////////////////////////////////////////////////////
    public class DbAccess
    {
        /// <summary>
        /// The one database helper that every method in this class goes through.
        /// </summary>
        private HTDBBaseFunc _htdbf = new HTDBBaseFunc();

        public enum MoneyLogOp
        {
            TradeType = 1,                     // 交易产生的银币变动
            QuestType = 2,                     // 任务
            SysType = 3,                       // 系统
            GuildType = 4,                     // 公会
            PlayType = 5,                      // 赌博
            ShowLairdQuest = 6,                // 炫耀军团长任务所获得银币
            RepairType = 7,                    // 修补城墙日志
            Other = 9999,                      // 其他
        }

        /// <summary>
        /// Returns null when the name is rejected or when loading throws. It returns an empty list
        /// when the table has no rows, so callers can tell a failure apart from an empty table.
        /// </summary>
        public List<T> LoadTable<T>(string tableName)
            where T : new()
        {
            // Serializes LoadTable calls on the shared instance around the shared _htdbf.
            lock (this)
            {
                try
                {
                    // The name is pasted straight into the SQL text, so it is limited to letters,
                    // digits, underscores and dots. "game.items" passes; "items; x" is logged and
                    // yields null.
                    if (tableName == null || !System.Text.RegularExpressions.Regex.IsMatch(tableName, @"^[A-Za-z0-9_\.]+$"))
                    {
                        SvLogger.Error("LoadTable invalid table name {0}", tableName);
                        return null;
                    }

                    System.Data.DataTable table = new System.Data.DataTable();
                    _htdbf.OpenDataTable(ref table, string.Format("select * from {0}", tableName), string.Empty);

                    List<T> result = new List<T>();
                    foreach (System.Data.DataRow row in table.Rows)
                    {
                        // Each row becomes a new T, filled through its DataField-tagged
                        // properties.
                        result.Add(DataMapping.RowMapping<T>(row));
                    }

                    table.Dispose();
                    return result;
                }
                catch (Exception e)
                {
                    SvLogger.Fatal(e, "LoadTable {0} Exception", tableName);
                    return null;
                }
            }
        }

        /// <summary>
        /// Created once, when the type is first initialized, and handed out by Instance.
        /// </summary>
        private static DbAccess _instance = new DbAccess();

        public static DbAccess Instance
        {
            get
            {
                return _instance;
            }
        }

        private DateTime GetTime(int addInterval)
        {
            // Returns the local time moved by addInterval milliseconds; a negative value moves it
            // back.
            return DateTime.Now.AddMilliseconds(addInterval);
        }

        public void ConnectDatabase(string dbServerName, string dbServerPort, string dbDatabaseName, string dbUserName, string dbUserPass)
        {
            _htdbf.ProcessErrorMode = HTDBBaseFunc.ProcessErrorModeEnum.None;
            // A failed connect is logged with the helper's last error and then raised as an
            // exception carrying that message, so the caller cannot carry on unconnected.
            if (!_htdbf.ConnectDatabase(HTDBBaseFunc.ConnectionTypeEnum.MySql, dbServerName, dbServerPort, dbDatabaseName, dbUserName, dbUserPass))
            {
                SvLogger.Error("DbAccess Connect Fail : DbServerType=MySql, DbServerName={0}, DbServerPort = {1}, DbDatabaseName={2}, DbUserName={3}, ErrMsg={4}.", dbServerName, dbServerPort, dbDatabaseName, dbUserName, _htdbf.GetLastError());
                throw new Exception(_htdbf.GetLastError());
            }
            SvLogger.Info("DbAccess Connect Succ : DbServerType=MySql, DbServerName={0}, DbServerPort = {1}, DbDatabaseName={2}, DbUserName={3}", dbServerName, dbServerPort, dbDatabaseName, dbUserName);
        }

        public void DisconnectDatabase()
        {
            // A call while not connected does nothing, so calling this twice is harmless.
            if (_htdbf.DataBaseConnected)
            {
                _htdbf.DisConnectDatabase();
                SvLogger.Info("DbAccess Disconnect Database.");
            }
        }

        public bool CommitTransaction(string errMsg)
        {
            return _htdbf.CommitTransaction(errMsg);
        }

        public void RollbackTransaction()
        {
            _htdbf.RollbackTransaction();
        }
    }

    // ////////////////////////////////////////////////////////////
    // /////////////////// Singleton.cs ///////////////////////////
    // ////////////////////////////////////////////////////////////

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
    public class Singleton<T>
        where T : new()
    {
        /// <summary>
        /// Field initializers run before the static constructor body, so Instance exists before the
        /// callback hook is installed.
        /// </summary>
        public static readonly T Instance = new T();

        // 静态初始化服务消息输出
        static Singleton()
        {
            // The static constructor runs once for each closed type Singleton<X>. Every one
            // assigns the same shared BeforeCallback, so the last type initialized supplies the
            // handler, and each of those handlers does the same logging.
            MiscProtocolServer.MiscCallback.SendCallback.BeforeCallback =
                new MiscProtocolServer.MiscCallback.SendCallback.BeforeCallbackHandler(LogCallback);
        }

        /// <summary>
        /// Returns null when InvokingCheck rejects the call. Otherwise it returns the state object
        /// that AfterCall expects back.
        /// </summary>
        public virtual object BeforeCall(short sessionID, System.Reflection.MethodInfo method,
            params object[] arguments)
        {
            // The session ID is put first so InvokingCheck keys each session's calls apart; the
            // target method takes the session as its last parameter.
            object[] args = new object[arguments.Length + 1];
            args[0] = sessionID;
            arguments.CopyTo(args, 1);

            // 检查参数正确性
            if (!InvokingCheck.Check(method, args))
            {
                return null;
            }
            
            // The state carries the stopwatch in A1 and the formatted call text in A2 through to
            // AfterCall.
            VaryParameters<Stopwatch, string> vp = new VaryParameters<Stopwatch, string>();
            Stopwatch sw = new Stopwatch();
            vp.A1 = sw;
            // The log text is built before the stopwatch starts, so formatting it is not counted
            // in the timing.
            vp.A2 = LogCalling(sessionID, method, arguments);
            sw.Start();
            return vp;
        }

        public virtual void AfterCall(short sessionID, object state,
            System.Reflection.MethodInfo method, params object[] arguments)
        {
            // The state must be the object that BeforeCall returned for this same call.
            VaryParameters<Stopwatch, string> vp = (VaryParameters<Stopwatch, string>)state;
            Stopwatch sw = vp.A1;
            sw.Stop();
            SvLogger.Debug("{0} invoking use {1} Milliseconds.", vp.A2, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// For a method Foo(int a, string b) with arguments 5 and "x" and session 7, this produces
        /// "Call Foo(a=5, b=x, SessionID=7)". Each value is cut to its first 30 characters.
        /// </summary>
        private string LogCalling(int session, System.Reflection.MethodInfo m, object[] arguments)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Call {0}(", m.Name);
                System.Reflection.ParameterInfo[] list = m.GetParameters();
                foreach (System.Reflection.ParameterInfo pi in list)
                {
                    // Stops once the method has more parameters than there are arguments, so a
                    // short arguments array is not indexed past its end.
                    if (pi.Position >= arguments.Length)
                        break;

                    // A null argument throws here. The catch then logs it and returns an empty
                    // string, so AfterCall logs an empty call text.
                    string paramValue = arguments[pi.Position].ToString();
                    sb.AppendFormat("{0}={1}, ", pi.Name, paramValue.Substring(0, Math.Min(paramValue.Length, 30)));
                }
                
                sb.AppendFormat("SessionID={0})", session);
                return sb.ToString();
            }
            catch (Exception ex)
            {
                SvLogger.Fatal(ex, ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// For a callback Foo(a, b) called with 1 and "abc", this logs "Callback Foo(a=1, b=abc)".
        /// Separators go only between parameters.
        /// </summary>
        private static void LogCallback(System.Reflection.MethodBase method, params object[] arguments)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Callback {0}(", method.Name);
                System.Reflection.ParameterInfo[] list = method.GetParameters();
                for (int i = 0; i < list.Length; i++)
                {
                    // Arguments are indexed by parameter position without a bounds check. Too few
                    // arguments throws, and the exception is logged as Fatal instead of the call
                    // line.
                    string paramValue = arguments[list[i].Position].ToString();
                    sb.AppendFormat("{0}={1}", list[i].Name, paramValue.Substring(0, Math.Min(paramValue.Length, 30)));

                    if (i + 1 < list.Length)
                    {
                        sb.Append(", ");
                    }
                }
                sb.Append(")");
                SvLogger.Debug(sb.ToString());
            }
            catch (Exception ex)
            {
                SvLogger.Fatal(ex, ex.Message, ex.StackTrace);
            }
        }
    }

    // ////////////////////////////////////////////////////////////
    // /////////////////// DbAccessItemGen.cs /////////////////////
    // ////////////////////////////////////////////////////////////
    public class DbAccessItemGen
    {
        /// <summary>
        /// Created eagerly and handed out through Instance.
        /// </summary>
        private static DbAccessItemGen _instance = new DbAccessItemGen();

        public static DbAccessItemGen Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Uses an empty parameter list. The three finish arguments go into the item unchanged.
        /// </summary>
        public DbAccessItem GenGetEmperorVipInfo(DbAccessItem.OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            System.Collections.ArrayList paramList = new System.Collections.ArrayList();

            DbAccessItem dbItem = new DbAccessItem("xspz_LoadAllPlayerVipInfo", paramList, onFinish, finishParam, onFinishOnlyDealError);            

            return dbItem;
        }

        /// <summary>
        /// The only generator here that passes parameters. Page and size are sent as ints, built
        /// through SecdDbAccess's component.
        /// </summary>
        public DbAccessItem GenGetAllRankItem_old(int page, int size, DbAccessItem.OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            System.Collections.ArrayList paramList = new System.Collections.ArrayList();
            HTDBBaseFunc.StoredProcedureParam param =
                DbAccessPool.SecdDbAccess.DbComponent.GenStoredProcedureParam("page", "int", page, false);
            paramList.Add(param);
            param = DbAccessPool.SecdDbAccess.DbComponent.GenStoredProcedureParam("size", "int", size, false);
            paramList.Add(param);

            DbAccessItem dbItem = new DbAccessItem("xsp_SortPage", paramList, onFinish, finishParam, onFinishOnlyDealError);            

            return dbItem;
        }

        /// <summary>
        /// This generator and every one after it differs only in the stored procedure name. Each
        /// passes an empty parameter list and forwards onFinish, finishParam and
        /// onFinishOnlyDealError as given.
        /// </summary>
        public DbAccessItem GenGetAllRankItem(DbAccessItem.OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            System.Collections.ArrayList paramList = new System.Collections.ArrayList();
            DbAccessItem dbItem = new DbAccessItem("xsp_GetAllRank", paramList, onFinish, finishParam, onFinishOnlyDealError);

            return dbItem;
        }

        public DbAccessItem GenLoadGuildRankItem(DbAccessItem.OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            System.Collections.ArrayList paramList = new System.Collections.ArrayList();
            DbAccessItem dbItem = new DbAccessItem("xsp_GuildSort", paramList, onFinish, finishParam, onFinishOnlyDealError);
            return dbItem;
        }

        public DbAccessItem GenGetHeroRankListByLevelItem(DbAccessItem.OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            System.Collections.ArrayList paramList = new System.Collections.ArrayList();
            DbAccessItem dbItem = new DbAccessItem("xsp_HeroSortByLevel", paramList, onFinish, finishParam, onFinishOnlyDealError);
            return dbItem;
        }

        public DbAccessItem GenGetHeroRankListByForceItem(DbAccessItem.OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            System.Collections.ArrayList paramList = new System.Collections.ArrayList();
            DbAccessItem dbItem = new DbAccessItem("xsp_HeroSortByForce", paramList, onFinish, finishParam, onFinishOnlyDealError);
            return dbItem;
        }

        public DbAccessItem GenGetHeroRankListByBrainsItem(DbAccessItem.OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            System.Collections.ArrayList paramList = new System.Collections.ArrayList();
            DbAccessItem dbItem = new DbAccessItem("xsp_HeroSortByBrains", paramList, onFinish, finishParam, onFinishOnlyDealError);
            return dbItem;
        }

        public DbAccessItem GenGetHeroRankListByInteriorItem(DbAccessItem.OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            System.Collections.ArrayList paramList = new System.Collections.ArrayList();
            DbAccessItem dbItem = new DbAccessItem("xsp_HeroSortByInterior", paramList, onFinish, finishParam, onFinishOnlyDealError);
            return dbItem;
        }

        public DbAccessItem GenGetHeroRankListByGenGuItem(DbAccessItem.OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            System.Collections.ArrayList paramList = new System.Collections.ArrayList();
            DbAccessItem dbItem = new DbAccessItem("xsp_HeroSortByGenGu", paramList, onFinish, finishParam, onFinishOnlyDealError);
            return dbItem;
        }

        public DbAccessItem GenGetCityRankListByLevelItem(DbAccessItem.OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            System.Collections.ArrayList paramList = new System.Collections.ArrayList();
            DbAccessItem dbItem = new DbAccessItem("xsp_CitySortByLevel", paramList, onFinish, finishParam, onFinishOnlyDealError);
            return dbItem;
        }

        public DbAccessItem GenGetCityRankListByPopulationItem(DbAccessItem.OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            System.Collections.ArrayList paramList = new System.Collections.ArrayList();
            DbAccessItem dbItem = new DbAccessItem("xsp_CitySortByPopulation", paramList, onFinish, finishParam, onFinishOnlyDealError);
            return dbItem;
        }
    }

    // ////////////////////////////////////////////////////////////
    // /////////////////// VaryParameters.cs //////////////////////
    // ////////////////////////////////////////////////////////////
    public class VaryParameters<T>
    {
        /// <summary>
        /// Plain public-field holders for passing one to three values as a single object.
        /// Singleton&lt;T&gt; uses the two-type form to carry a Stopwatch and a string from
        /// BeforeCall to AfterCall.
        /// </summary>
        public T A1;
    }

    public class VaryParameters<T1, T2>
    {
        public T1 A1;
        public T2 A2;
    }

    public class VaryParameters<T1, T2, T3>
    {
        public T1 A1;
        public T2 A2;
        public T3 A3;
    }
}
