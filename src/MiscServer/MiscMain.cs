/*
 * Runs a singleton server: InitInstance reads the XML configuration, sets up logging, opens the
 * listening socket, starts the main MySQL access pool and loads rank data, and Update does the
 * periodic work each time it is called. Database worker threads hand finished items and log lines
 * to lock-guarded queues through PushDbAccessPoolCallback and PushDbAccessPoolLog, and Update
 * drains them, so each OnFinish runs on the thread calling Update. Incoming packets go from OnRecv
 * to the request parser with the session id, and replies leave through SvSendMsg, which counts
 * bytes sent. DestoryInstance sets the shutdown flag that makes later Update calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using ServerUtility;
using System.Threading;

namespace MiscServer
{
    /// <summary>
    /// 网络调用类
    /// </summary>
    public partial class MiscNetwork : NetWorkLink
    {
        #region Singleton
        /// <summary>
        /// 单件实例
        /// </summary>
        public static MiscNetwork Instance
        {
            // The instance is built by the static field initializer, before any caller can read
            // it, so it is never null here.
            get { return _instance; }
        }
        /// <summary>
        /// 单件实例
        /// </summary>
        private static MiscNetwork _instance = new MiscNetwork();
        #endregion

        #region 时间相关操作

        /// <summary>
        /// 获得时间
        /// </summary>
        public DateTime GetTime(int addInterval)
        {
            // A negative addInterval gives a time in the past, for example GetTime(-500) is half a
            // second ago.
            return DateTime.Now.AddMilliseconds(addInterval);
        }

        /// <summary>
        /// 比较时间差
        /// </summary>
        public int GetInterval(DateTime minuendTime, DateTime subtrahendTime)
        {
            // Positive when minuendTime is later, and fractions are truncated toward zero:
            // 10:00:01.5009 minus 10:00:00 gives 1500.
            return (int)(minuendTime - subtrahendTime).TotalMilliseconds;
        }

        /// <summary>
        /// 随机数
        /// </summary>
        public int GetRandom(int minVal, int maxVal)
        {
            // The upper bound is exclusive in System.Random, so GetRandom(1, 6) yields 1 to 5;
            // minVal greater than maxVal throws ArgumentOutOfRangeException.
            return _rdm.Next(minVal, maxVal);
        }
        #endregion

        /// <summary>
        /// 字符串转换成XML
        /// </summary>
        public string ConvertXmlSpecialChar(string oldStr)
        {
            // "&" has to be escaped first. Otherwise the "&" inside entities added by later steps
            // would be escaped again, so "<" would become "&amp;lt;" instead of "&lt;".
            oldStr = HTBaseFunc.ReplaceStrAll(oldStr, "&", "&amp;");
            // Example: a<b>'c" ends as a&lt;b&gt;&apos;c&quot; once all five replacements have
            // run.
            oldStr = HTBaseFunc.ReplaceStrAll(oldStr, "<", "&lt;");
            oldStr = HTBaseFunc.ReplaceStrAll(oldStr, ">", "&gt;");
            oldStr = HTBaseFunc.ReplaceStrAll(oldStr, "'", "&apos;");
            oldStr = HTBaseFunc.ReplaceStrAll(oldStr, "\"", "&quot;");

            return oldStr;
        }

        #region Instance Control

        #region Attribute
        /// <summary>
        /// The service passed to InitInstance is kept here.
        /// </summary>
        private BasicService _service = null;
        private string _ServerName = "";
        private string _Address = ".";
        private UInt16 _Port = 0;
        /// <summary>
        /// Stays 1024 unless the configuration gives a positive value.
        /// </summary>
        private int _MaxUserConnect = 1024;
        #endregion

        /// <summary>
        /// 初始化实例
        /// </summary>
        public void InitInstance(BasicService service, string szConfigureFileName)
        {
            _service = service;

            // On a parse failure this returns without throwing, so no logger, socket or database
            // pool is set up and Update still runs its steps.
            if (false == XmlConfigure.Instance.XmlParseAppConfigure(szConfigureFileName))
            {
                Console.WriteLine("Parse XmlConfigureFile: {0} Failed.", szConfigureFileName);
                return;
            }

            // The logger must exist before any SvLogger call below, and it is also handed to the
            // network base class.
            SvLogger.Init(XmlConfigure.Instance.GetAppConfigString("LogFile"), XmlConfigure.Instance.GetAppConfigString("LogFileLevel"), XmlConfigure.Instance.GetAppConfigString("LogConsoleLevel"));
            SetLogger(SvLogger.GetLogger());

            #region 服务器配置信息

            _ServerName = XmlConfigure.Instance.GetAppConfigString("ServerName");
            // An empty server name stops initialisation here, after logging but before the socket
            // is opened.
            if (_ServerName == "")
            {
                SvLogger.Error("ServerName cannot be empty.");
                return;
            }
            SvLogger.Info("ServerName = {0}.", _ServerName);
            PInvoker.SetConsoleTitle("MiscServer - " + _ServerName);

            _Address = HTBaseFunc.DealLocalIP(XmlConfigure.Instance.GetAppConfigString("Address"));
            // The configured integer is cast to UInt16 without a range check, so 70000 becomes
            // 4464.
            _Port = (UInt16)XmlConfigure.Instance.GetAppConfigInt("Port");

            try
            {
                _MaxUserConnect = XmlConfigure.Instance.GetAppConfigInt("MaxUserConnect");
                // Zero, negative or unreadable values all fall back to 1024.
                if (_MaxUserConnect <= 0) _MaxUserConnect = 1024;
            }
            catch
            {
                _MaxUserConnect = 1024;
            }
            SvLogger.Info("MaxUserConnect = {0}.", _MaxUserConnect);

            #endregion

            #region Socket侦听
            // 启动监听
            try
            {
                // The base class gets only the port and the connection limit, and _Address is used
                // only in the log lines.
                base.Create(_Port, (UInt16)_MaxUserConnect);
                SvLogger.Info("Create NetWork Succ : IP = {0}, Port = {1}.", _Address, _Port);
            }
            catch (Exception e)
            {
                SvLogger.Error("Create NetWork Fail : IP = {0}, Port = {1}, ErrMsg = {2}.", _Address, _Port, e.Message);
                // Unlike the other failures in this method, a socket failure is passed on to the
                // caller after being logged.
                throw e;
            }
            #endregion

            #region 数据库连接
            // Only the main pool is started here, with the pool type fixed to MySql and all
            // connection settings read as strings.
            string poolType = "MySql";
            string dbServerName = XmlConfigure.Instance.GetAppConfigString("DbServerName");
            string dbServerPort = XmlConfigure.Instance.GetAppConfigString("DbServerPort");
            string dbDatabaseName = XmlConfigure.Instance.GetAppConfigString("DbDatabaseName");
            string dbUserName = XmlConfigure.Instance.GetAppConfigString("DbUserName");
            string dbUserPass = XmlConfigure.Instance.GetAppConfigString("DbUserPass");

            DbAccessPool.MainDbAccess.Start("MainDbAccess", poolType, dbServerName, dbServerPort, dbDatabaseName, dbUserName, dbUserPass);
            #endregion

            #region 服务器数据加载

            SvLogger.Info("ServerDataLaunch Start ...");
            int launchNum;
            // Data loading runs after the socket and database pool are started; a false result
            // tears everything down through DestoryInstance.
            if (ServerDataLaunch(out launchNum))
            {
                SvLogger.Info("ServerDataLaunch Finish : LaunchNum = {0}.", launchNum);
            }
            else
            {
                DestoryInstance();
                return;
            }
            #endregion

            SvLogger.Info("MiscServer launch succ, now accept request...");
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public void DestoryInstance()
        {
            // The flag makes a second call do nothing and also stops Update from doing any further
            // work.
            if (!_shutdown)
            {
                _shutdown = true;
                // wait for all thread return
                DbAccessPool.ReadDbAccess.Stop(true);
                DbAccessPool.SecdDbAccess.Stop(true);
                DbAccessPool.MainDbAccess.Stop(true);
                // release instanse
                Destroy();
            }
        }
        #endregion

        #region ServerData
        /// <summary>
        /// 加载数据
        /// </summary>
        bool ServerDataLaunch(out int launchNum)
        {
            // launchNum counts the loading steps that were run; the rank load is the only step
            // here, so success reports 1.
            launchNum = 0;

            launchNum++;
            SvLogger.Debug("LoadRank Start!");
            Singleton<Misc>.Instance.LoadAllRank();
            SvLogger.Debug("LoadRank Succ.");

            return true;
        }
        #endregion

        #region Client Call Protect
        /// <summary>
        /// 记录用户调用接口时间
        /// </summary>
        private void AddCall(Int16 sessionID, string calledOper)
        {
            // _callProtectList maps a session id to a Hashtable of operation name to the DateTime
            // of its last recorded call; the Hashtable indexer returns null for an unknown
            // session.
            Hashtable tableOper = (Hashtable)_callProtectList[sessionID];
            if (tableOper == null)
            {
                tableOper = new Hashtable();
                _callProtectList.Add(sessionID, tableOper);
            }
            // Overwrites any earlier time, so the protection window always starts at the latest
            // call.
            tableOper[calledOper] = GetTime(0);
        }

        /// <summary>
        /// 移除用户调用接口时间
        /// </summary>
        private void RemoveCall(Int16 sessionID, string calledOper)
        {
            Hashtable tableOper = (Hashtable)_callProtectList[sessionID];
            if (tableOper != null)
            {
                // Clears only this operation, so the next CheckCall for it returns 0.
                tableOper.Remove(calledOper);
            }
        }

        /// <summary>
        /// 检查用户是否可以调用接口
        /// </summary>
        private int CheckCall(Int16 sessionID, string calledOper, int allowInterval)
        {
            Hashtable tableOper = (Hashtable)_callProtectList[sessionID];
            // A session with no recorded calls is always allowed.
            if (tableOper == null) return 0;

            if (tableOper.Contains(calledOper))
            {
                // The allowed time is the last call time plus allowInterval milliseconds.
                DateTime startTime = HTBaseFunc.NullToDateTime(tableOper[calledOper]).AddMilliseconds(allowInterval);
                DateTime nowTime = GetTime(0);
                if (startTime > nowTime)
                {
                    TimeSpan timeSpan = startTime - nowTime;
                    // Returns whole seconds left, truncated: with allowInterval 5000 and a call
                    // made 3.5 s ago, 1.5 s remain and 1 is returned. Less than one second left
                    // also gives 0.
                    return (int)timeSpan.TotalSeconds;
                }
            }
            return 0;
        }
        #endregion
        #region TimeOuter

        /// <summary>
        /// Read by Update and DestoryInstance; set only by DestoryInstance.
        /// </summary>
        private bool _shutdown = false;

        /// <summary>
        /// 关闭服务器的时间
        /// </summary>
        private DateTime _shutdownTime = Convert.ToDateTime("1900-01-01");
        private bool _shutdownWarn = false;
        #endregion

        #region DbAccessPoolCallback
        /// <summary>
        /// 数据操作回调队列
        /// </summary>
        private ArrayList _dbAccessPoolCallbackList = new ArrayList();

        /// <summary>
        /// 数据库访问线程池回调队列
        /// </summary>
        public void PushDbAccessPoolCallback(DbAccessItem item)
        {
            // Database pool threads call this, so the list is locked against the Update thread
            // popping from it.
            lock (_dbAccessPoolCallbackList)
            {
                _dbAccessPoolCallbackList.Add(item);
            }
        }

        /// <summary>
        /// 数据库访问线程池回调队列
        /// </summary>
        private DbAccessItem PopDbAccessPoolCallback()
        {
            lock (_dbAccessPoolCallbackList)
            {
                if (_dbAccessPoolCallbackList.Count > 0)
                {
                    // Removing index 0 keeps the queue first in, first out.
                    DbAccessItem item = (DbAccessItem)_dbAccessPoolCallbackList[0];
                    _dbAccessPoolCallbackList.RemoveAt(0);
                    return item;
                }
                // Null when the queue is empty; Update skips null items.
                return null;
            }
        }

        /// <summary>
        /// 取得数据访问回调队列数量
        /// </summary>
        public int GetDbAccessPoolCallbackNum()
        {
            lock (_dbAccessPoolCallbackList)
            {
                return _dbAccessPoolCallbackList.Count;
            }
        }
        #endregion

        /// <summary>
        /// 随机数对象
        /// </summary>
        public Random _rdm = new Random(Environment.TickCount);

        #region NetworkFlux
        private DateTime _lastNetPrintTime = DateTime.Now;
        /// <summary>
        /// Running byte totals added by SvSendMsg and OnRecv and written to the log every ten
        /// minutes by Update.
        /// </summary>
        private long _SendBytes = 0;
        private long _RecvBytes = 0;
        #endregion

        #region MemoryFlux
        /// <summary>
        /// Timestamps of the last memory log, memory check, forced collection and pool statistics
        /// log, each compared against the current time in Update.
        /// </summary>
        private DateTime _lastMemoryPrintTime = DateTime.Now;
        private DateTime _lastMemoryCheck = DateTime.Now;
        private DateTime _lastGcTime = DateTime.Now;
        private DateTime _lastDbAccessPoolStatTime = DateTime.Now;
        #endregion

        #region db log list
        private Hashtable _callProtectList = new Hashtable();
        /// <summary>
        /// Maps a pool name to its pending log lines, filled by database threads and emptied by
        /// Update, so both sides lock on this table.
        /// </summary>
        private Hashtable _dblogList = new Hashtable();
        public void PushDbAccessPoolLog(string poolName, ArrayList al)
        {
            lock (_dblogList)
            {
                ArrayList logList = null;
                // A pool's list is created on its first push even when al is null or empty, so its
                // key stays in the table.
                if (_dblogList.Contains(poolName)) logList = (ArrayList)_dblogList[poolName];
                else
                {
                    logList = new ArrayList();
                    _dblogList.Add(poolName, logList);
                }
                if (al != null && al.Count > 0)
                {
                    // Lines keep their order within a pool.
                    for (int i = 0; i < al.Count; i++) logList.Add(al[i]);
                }
            }
        }
        ArrayList PopupDbAccessPoolLog()
        {
            // Returns a new list, so callers can use it outside the lock.
            ArrayList al = new ArrayList();
            lock (_dblogList)
            {
                // Lines come out grouped by pool in Hashtable order; lines of one pool keep their
                // push order.
                foreach (DictionaryEntry de in _dblogList)
                {
                    ArrayList logList = (ArrayList)de.Value;
                    for (int i = 0; i < logList.Count; i++)
                    {
                        al.Add(logList[i]);
                    }
                    // Clearing rather than removing keeps each pool's key, and the lists can be
                    // cleared while the table is enumerated because only the inner lists change.
                    logList.Clear();
                }
            }
            return al;
        }
        #endregion

        /// <summary>
        /// 定时处理。
        /// </summary>
        public void Update()
        {
            // Once _shutdown is set every call returns at once.
            if (!_shutdown)
            {
                try
                {
                    DateTime timeStart, timeEnd;

                    #region Db相关
                    // SortedParamTimer.Schedule fills this list with exceptions, and each one is
                    // logged after scheduling.
                    ArrayList resultExceptionList = new ArrayList();

                    // 打印数据库错误信息
                    ArrayList dbLogList = PopupDbAccessPoolLog();
                    if (dbLogList.Count > 0)
                    {
                        for (int num = 0; num < dbLogList.Count; num++)
                        {
                            string dbLog = dbLogList[num].ToString();
                            SvLogger.Warn(dbLog);
                        }
                    }

                    // 数据库线程回调处理
                    timeStart = DateTime.Now;
                    // The count is taken once, so callbacks pushed while this loop runs wait for
                    // the next Update call and cannot keep it going.
                    int dbcbNum = GetDbAccessPoolCallbackNum();
                    for (int num = 0; num < dbcbNum; num++)
                    {
                        DateTime timeDbStart = DateTime.Now;
                        DbAccessItem item = PopDbAccessPoolCallback();
                        if (item != null)
                        {

                            PrintMemoryFlux("BeforeDbAccessFinish." + item.SpName);
                            // The callback runs on the Update thread with the item itself as its
                            // argument.
                            item.OnFinish(item);
                            PrintMemoryFlux("AfterDbAccessFinish." + item.SpName);
                        }

                        // 超时报警
                        timeEnd = DateTime.Now;
                        // Any single callback taking one second or longer is logged with its
                        // SpName and start time.
                        if (timeDbStart.AddSeconds(1) <= timeEnd)
                        {
                            SvLogger.Warn("Update TimeOut : DbAccessPool, SpendMs = {0}, SpName = {1}, StartTime = {2}.", (int)(timeEnd - timeDbStart).TotalMilliseconds, item != null ? item.SpName : "", timeDbStart.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        }

                        // 最长耗费10ms
                        if (timeStart.AddMilliseconds(10) <= timeEnd)
                        {
                            // The budget covers the whole loop: if 40 callbacks are queued and the
                            // first three take 12 ms in total, the loop stops after the third and
                            // the other 37 wait.
                            break;
                        }
                    }
                    #endregion

                    #region ParamTimer处理
                    timeStart = DateTime.Now;
                    // PrintMemoryFlux is passed as a callback and has an empty body in this class.
                    SortedParamTimer.GetInstance().Schedule(resultExceptionList, PrintMemoryFlux);
                    foreach (Exception e in resultExceptionList)
                    {
                        SvLogger.Fatal(e, "SortedParamTimer Schedule Exception: " + e.Message);
                    }

                    // 超时报警
                    timeEnd = DateTime.Now;
                    if (timeStart.AddSeconds(1) <= timeEnd)
                    {
                        SvLogger.Warn("Update TimeOut : SortedParamTimer, SpendMs = {0}, StartTime = {1}.", (int)(timeEnd - timeStart).TotalMilliseconds, timeStart.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    }
                    #endregion

                    #region 公共处理
                    // 业务超时处理
                    timeStart = DateTime.Now;
                    // The base network update runs after the queued database results and timers.
                    base.Update();

                    // 超时报警
                    timeEnd = DateTime.Now;
                    if (timeStart.AddSeconds(1) <= timeEnd)
                    {
                        SvLogger.Warn("Update TimeOut : ComUpdate, SpendMs = {0}, StartTime = {1}.", (int)(timeEnd - timeStart).TotalMilliseconds, timeStart.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    }
                    #endregion


                    #region NetworkFlux
                    // Runs at most once every ten minutes; the counters are logged as running
                    // totals, not per interval.
                    if (_lastNetPrintTime.AddMinutes(10) <= GetTime(0))
                    {
                        SvLogger.Info("NetworkFlux : Send = {0}, Recv = {1}.", this._SendBytes, this._RecvBytes);
                        this._lastNetPrintTime = GetTime(0);
                    }
                    #endregion

                    #region 内存状态监测
                    if (_lastMemoryPrintTime.AddMinutes(1) <= GetTime(0))
                    {
                        // Integer division drops the remainder: a working set of 157286400 bytes
                        // is logged as 150 Mb.
                        int memoryValue = (int)(Process.GetCurrentProcess().WorkingSet64 / 1024 / 1024);
                        SvLogger.Info("MemoryFlux : Usage = {0}Mb.", memoryValue);
                        this._lastMemoryPrintTime = GetTime(0);
                    }

                    // The check runs every 30 seconds; inside it, a collection happens when at
                    // least 30 seconds have passed since the last one and the working set is at
                    // least 104857600 bytes (100 × 1024 × 1024), or in any case when ten minutes
                    // have passed.
                    if (_lastMemoryCheck.AddSeconds(30) <= GetTime(0))
                    {
                        // do gc
                        if ((_lastGcTime.AddSeconds(30) <= GetTime(0) && Process.GetCurrentProcess().WorkingSet64 >= 104857600) || _lastGcTime.AddMinutes(10) <= GetTime(0))
                        {
                            System.GC.Collect();
                            // Join(0) on the current thread returns at once, and the second
                            // collection runs right after the first.
                            System.Threading.Thread.CurrentThread.Join(0);
                            // determined garbage
                            System.GC.Collect();
                            this._lastGcTime = GetTime(0);
                        }
                        this._lastMemoryCheck = GetTime(0);
                    }
                    #endregion

                    #region DbAccessPool
                    if (_lastDbAccessPoolStatTime.AddMinutes(1) <= GetTime(0))
                    {
                        // Logs the number of waiting main-pool accesses and the callbacks still
                        // queued for Update.
                        SvLogger.Info("DbAccessPoolFlux : Main = {0}, Callback = {1}.", DbAccessPool.MainDbAccess.WaitedDbAccessNum(), GetDbAccessPoolCallbackNum());
                        this._lastDbAccessPoolStatTime = GetTime(0);
                    }
                    #endregion

                }
                catch (OutOfMemoryException e)
                {
                    // Any exception ends this Update call early, so the steps after the failing
                    // one are skipped until the next call.
                    SvLogger.Fatal(e, "Server Update Exception: {0}.", e.Message);
                }
                catch (Exception e)
                {
                    SvLogger.Fatal(e, "Server Update Exception: {0}.", e.Message);
                }
            }
        }

        /// <summary>
        /// 打印内存状态
        /// </summary>
        public void PrintMemoryFlux(string place)
        {
        }

        #region Network

        /// <summary>
        /// 连接建立
        /// </summary>
        public override void OnAccept(UInt16 id)
        {
            uint ip = 0;
            UInt16 port = 0;

            GetRemoteAddress(id, ref ip, ref port);
            // The address from GetRemoteAddress passes through ReverseIP before IPAddress formats
            // it.
            UInt32 realIP = ReverseIP(ip);
            SvLogger.Info("OnAccept ID = {0}, IP = {1}.", id, new IPAddress(realIP).ToString());
        }

        /// <summary>
        /// 连接关闭
        /// </summary>
        public override void OnClose(UInt16 id)
        {
            // Per-session cleanup runs before the close is logged.
            OnCloseClient(id);
            SvLogger.Info("OnClose ID = {0}.", id);
        }

        /// <summary>
        /// 关闭客户连接
        /// </summary>
        void OnCloseClient(UInt16 id)
        {

        }

        /// <summary>
        /// 连接建立
        /// </summary>
        public override void OnConnect(UInt16 id, ref byte Act)
        {

        }

        /// <summary>
        /// 连接失败
        /// </summary>
        public override void OnConnectFailed(ref byte Act)
        {

        }

        /// <summary>
        /// 接受消息
        /// </summary>
        public override unsafe void OnRecv(UInt16 id, ref byte data, int len)
        {

            byte[] MsgData = new byte[len];
            try
            {
                // data refers to the first byte of an unmanaged buffer, so it is pinned and len
                // bytes are copied into a managed array the parser can keep.
                fixed (byte* p = &data)
                    Marshal.Copy((IntPtr)p, MsgData, 0, len);
            }
            catch (OutOfMemoryException e)
            {
                SvLogger.Fatal(e, "Parse Message Error, ID = {0}, ErrMsg = {1}.", id, e.Message);
                // A message that cannot be copied is dropped without reaching the parser.
                return;
            }
            catch (Exception e)
            {
                SvLogger.Fatal(e, "Parse Message Error, ID = {0}, ErrMsg = {1}.", id, e.Message);
                return;
            }

            // Counts only messages that were copied, whether or not they later parse.
            _RecvBytes += MsgData.Length;

            try
            {
                //解析用户消息
                bool bParseStatus = MiscProtocolServer.MiscRequest.ReceiveRequest.Parse(Singleton<Misc>.Instance, MsgData, (short)id);
                // The session id is passed as short: an id of 40000 becomes -25536, and
                // SvSendMsg(Int16) casts it back to 40000.
                if (!bParseStatus)
                {
                    // A false result only logs, and the connection stays open.
                    SvLogger.Info("Parse Message Fail, ID = {0}.", id);
                }
            }
            catch (OutOfMemoryException e)
            {
                SvLogger.Fatal(e, "Parse Message Error, ID = {0}, ErrMsg = {1}.", id, e.Message);
                return; // 无视此消息，继续处理其他消息
            }
            catch (Exception e)
            {

                SvLogger.Fatal(e, "Parse Message Error, ID = {0}, ErrMsg = {1}.", id, e.Message);

                // The raw bytes are logged as decimal numbers, for example bytes 1, 2 and 255
                // become "1,2,255".
                string szDataXml = "";
                for (int i = 0; i < MsgData.Length; i++)
                {
                    szDataXml += "," + MsgData[i].ToString();
                }
                // The guard skips Substring for an empty message, where Substring(1) on "" would
                // throw.
                if (szDataXml != "") szDataXml = szDataXml.Substring(1);
                SvLogger.Info("Message Data = {0}.", szDataXml);
            }
        }

        /// <summary>
        /// 发送服务端业务数据包到用户
        /// </summary>
        public void SvSendMsg(UInt16 id, byte[] Msg)
        {
            // The byte count is added whatever SendMsg returns, and a return above 1024 is logged
            // for this connection.
            int nNetBlocking = base.SendMsg(id, Msg);
            _SendBytes += Msg.Length;
            if (nNetBlocking > 1024) SvLogger.Info("Warning[ID = {0}]: Net Blocking ... {1}", id, nNetBlocking);
        }

        /// <summary>
        /// 发送服务端业务数据包到用户
        /// </summary>
        public void SvSendMsg(Int16 id, byte[] Msg)
        {
            // The cast undoes the short conversion made in OnRecv, so negative session ids map
            // back to their original UInt16 values.
            SvSendMsg((UInt16)id, Msg);
        }


        #endregion
    }

    #region util

    /// <summary>
    /// Keeps a last time per string key, with Recycle removing stale entries in batches.
    /// </summary>
    internal class LACounter
    {
        private const int overtime = 30;
        private const int recycleCount = 100;
        Dictionary<string, DateTime> timeBucket = new Dictionary<string, DateTime>();
        /// <summary>
        /// Reading an unknown key returns DateTime.MinValue and adds nothing; assigning adds the
        /// key or replaces its time.
        /// </summary>
        public DateTime this[string key]
        {
            get
            {
                DateTime lastTime = DateTime.MinValue;
                timeBucket.TryGetValue(key, out lastTime);
                return lastTime;
            }
            set
            {
                timeBucket[key] = value;
            }
        }
        /// <summary>
        /// Removes at most 100 keys per call whose time is more than 30 seconds old; with 250 such
        /// keys, three calls are needed to clear them.
        /// </summary>
        public void Recycle()
        {
            DateTime now = DateTime.Now;
            // Keys are collected first because removing from a Dictionary while enumerating it
            // throws InvalidOperationException.
            List<string> overtimeKeys = new List<string>();
            int count = 0;
            foreach (var item in timeBucket)
            {
                // The limit counts removals, not scanned entries, so fresh entries never use it
                // up.
                if (count >= recycleCount)
                {
                    break;
                }
                // Strictly more than 30 seconds: an entry exactly 30 seconds old is kept.
                if ((now - item.Value).TotalSeconds > overtime)
                {
                    count++;
                    overtimeKeys.Add(item.Key);
                }
            }
            overtimeKeys.ForEach(key => { timeBucket.Remove(key); }); // recycle
        }
    }


    #endregion
}
