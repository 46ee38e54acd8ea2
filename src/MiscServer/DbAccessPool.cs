using System;
using System.Collections;
using System.Data;
using System.Threading;
using ServerUtility;

namespace MiscServer
{
    /// <summary>
    /// 数据库访问项: one stored procedure call, run on a pool's thread and handed back to the main
    /// thread through MiscNetwork.PushDbAccessPoolCallback.
    /// </summary>
    public class DbAccessItem
    {
        public delegate void OnFinishAsync(DbAccessItem dbAccessItem);

        public string SpName;
        public ArrayList ParamList;
        public OnFinishAsync OnFinish;
        public object[] FinishParams;
        /// <summary>
        /// When set, the item comes back to the main thread only when it failed.
        /// </summary>
        public bool OnFinishOnlyDealError;
        /// <summary>
        /// ErrCode 0 on success, else the error and its text.
        /// </summary>
        public ErrInfo Result = new ErrInfo();
        /// <summary>
        /// The procedure's result sets.
        /// </summary>
        public DataSet OutDs = null;

        public DbAccessItem(string spName, ArrayList paramList, OnFinishAsync onFinish, object[] finishParam, bool onFinishOnlyDealError)
        {
            SpName = spName;
            ParamList = paramList;
            OnFinish = onFinish;
            FinishParams = finishParam;
            OnFinishOnlyDealError = onFinishOnlyDealError;
        }
    }

    /// <summary>
    /// 数据库访问线程池: one connection and one worker thread that runs the pushed items in order.
    /// </summary>
    public class DbAccessPool
    {
        public static DbAccessPool MainDbAccess = new DbAccessPool();
        public static DbAccessPool SecdDbAccess = new DbAccessPool();
        public static DbAccessPool ReadDbAccess = new DbAccessPool();

        public HTDBBaseFunc DbComponent = new HTDBBaseFunc();

        private string _name = "";
        private HTDBBaseFunc.ConnectionTypeEnum _poolType;
        private string[] _connectArgs;
        private Queue _items = new Queue();
        private Thread _thread = null;
        private bool _stop = false;

        /// <summary>
        /// Connects and starts the worker. A failed connect is logged and the pool runs on: each
        /// item then tries to connect again.
        /// </summary>
        public void Start(string name, string poolType, string server, string port, string database, string user, string password)
        {
            _name = name;
            _poolType = Enum.Parse<HTDBBaseFunc.ConnectionTypeEnum>(poolType);
            _connectArgs = new string[] { server, port, database, user, password };
            DbComponent.ProcessErrorMode = HTDBBaseFunc.ProcessErrorModeEnum.None;
            if (Connect())
                SvLogger.Info("{0} Connect Succ : DbServerName={1}, DbServerPort={2}, DbDatabaseName={3}.", name, server, port, database);
            else
                SvLogger.Error("{0} Connect Fail : DbServerName={1}, DbServerPort={2}, DbDatabaseName={3}, ErrMsg={4}.", name, server, port, database, DbComponent.GetLastError());

            _stop = false;
            _thread = new Thread(Run);
            _thread.Name = name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        private bool Connect()
        {
            return DbComponent.ConnectDatabase(_poolType, _connectArgs[0], _connectArgs[1], _connectArgs[2], _connectArgs[3], _connectArgs[4]);
        }

        public void Push(DbAccessItem item)
        {
            lock (_items)
            {
                _items.Enqueue(item);
                Monitor.Pulse(_items);
            }
        }

        /// <summary>
        /// 等待执行的数量
        /// </summary>
        public int WaitedDbAccessNum()
        {
            lock (_items)
            {
                return _items.Count;
            }
        }

        /// <summary>
        /// Ends the worker; with wait, after the items already pushed and the thread itself are done,
        /// else the waiting items are dropped. Harmless on a pool never started.
        /// </summary>
        public void Stop(bool wait)
        {
            lock (_items)
            {
                _stop = true;
                if (!wait) _items.Clear();
                Monitor.Pulse(_items);
            }
            if (wait && _thread != null) _thread.Join();
            _thread = null;
            DbComponent.DisConnectDatabase();
        }

        private void Run()
        {
            while (true)
            {
                DbAccessItem item;
                lock (_items)
                {
                    while (_items.Count == 0 && !_stop)
                        Monitor.Wait(_items);
                    if (_items.Count == 0)
                        return;
                    item = (DbAccessItem)_items.Dequeue();
                }

                Execute(item);
                if (!item.OnFinishOnlyDealError || item.Result.ErrCode != 0)
                    MiscNetwork.Instance.PushDbAccessPoolCallback(item);
            }
        }

        private void Execute(DbAccessItem item)
        {
            item.OutDs = new DataSet();
            if ((DbComponent.DataBaseConnected || Connect()) && DbComponent.ExecuteStoredProcedure(item.SpName, item.ParamList, item.OutDs))
                return;

            item.Result = new ErrInfo(-1, DbComponent.GetLastError(), item.SpName);
            MiscNetwork.Instance.PushDbAccessPoolLog(_name, new ArrayList { string.Format("{0} Execute Fail : SpName = {1}, ErrMsg = {2}.", _name, item.SpName, item.Result.ErrMsg) });
        }
    }
}
