// Replacement of the maker's ServerUtility TCP layer, which can't be had: only the members the
// server calls. Every message, both ways, is an int length N (4 bytes, little-endian) followed by
// N bytes. The socket work runs on the thread pool; accept, receive and close are queued and
// delivered on the thread that calls Update, one whole message to each OnRecv.
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace ServerUtility
{
    public class NetWorkLink
    {
        class Connection
        {
            public UInt16 Id;
            public Socket Socket;
            public Channel<byte[]> SendQueue = Channel.CreateUnbounded<byte[]>();
            public long QueuedBytes = 0;
        }

        enum EventType { Accept, Recv, Close }

        private TcpListener _listener = null;
        private UInt16 _maxConnect = 0;
        private UInt16 _lastId = 0;
        private ConcurrentDictionary<UInt16, Connection> _connections = new ConcurrentDictionary<UInt16, Connection>();
        private ConcurrentQueue<(EventType, UInt16, byte[])> _events = new ConcurrentQueue<(EventType, UInt16, byte[])>();
        private SvLogger _logger = null;

        public void SetLogger(SvLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Listens on the port on every address; at most maxConnect connections are held at once,
        /// a connection past that is closed at once. Throws when the port can't be opened.
        /// </summary>
        public void Create(UInt16 port, UInt16 maxConnect)
        {
            _maxConnect = maxConnect;
            _listener = new TcpListener(IPAddress.Any, port);
            _listener.Start();
            Task.Run(() => AcceptLoop(_listener));
        }

        private async Task AcceptLoop(TcpListener listener)
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = await listener.AcceptSocketAsync();
                }
                catch (Exception)
                {
                    return; // the listener was stopped
                }
                if (_connections.Count >= _maxConnect)
                {
                    Log("NetWorkLink: connection refused, {0} connections already held.", _connections.Count);
                    socket.Close();
                    continue;
                }
                Connection conn = new Connection { Socket = socket };
                do conn.Id = ++_lastId; while (conn.Id == 0 || !_connections.TryAdd(conn.Id, conn));
                _events.Enqueue((EventType.Accept, conn.Id, null));
                _ = Task.Run(() => SendLoop(conn));
                _ = Task.Run(() => ReceiveLoop(conn));
            }
        }

        private async Task ReceiveLoop(Connection conn)
        {
            try
            {
                using NetworkStream stream = new NetworkStream(conn.Socket, false);
                byte[] head = new byte[4];
                while (true)
                {
                    await stream.ReadExactlyAsync(head);
                    byte[] data = new byte[BinaryPrimitives.ReadInt32LittleEndian(head)];
                    await stream.ReadExactlyAsync(data);
                    _events.Enqueue((EventType.Recv, conn.Id, data));
                }
            }
            catch (Exception e)
            {
                if (!(e is EndOfStreamException))
                    Log("NetWorkLink: ID = {0} closed: {1}", conn.Id, e.Message);
            }
            Close(conn);
        }

        private async Task SendLoop(Connection conn)
        {
            try
            {
                using NetworkStream stream = new NetworkStream(conn.Socket, false);
                await foreach (byte[] data in conn.SendQueue.Reader.ReadAllAsync())
                {
                    byte[] head = new byte[4];
                    BinaryPrimitives.WriteInt32LittleEndian(head, data.Length);
                    await stream.WriteAsync(head);
                    await stream.WriteAsync(data);
                    Interlocked.Add(ref conn.QueuedBytes, -data.Length);
                }
            }
            catch (Exception e)
            {
                Log("NetWorkLink: ID = {0} send failed: {1}", conn.Id, e.Message);
                Close(conn);
            }
        }

        private void Close(Connection conn)
        {
            if (_connections.TryRemove(conn.Id, out _))
            {
                conn.SendQueue.Writer.TryComplete();
                conn.Socket.Close();
                _events.Enqueue((EventType.Close, conn.Id, null));
            }
        }

        private void Log(string format, params object[] args)
        {
            if (_logger != null) _logger.Write(SvLogger.Level.Warn, format, args);
        }

        /// <summary>
        /// Delivers the queued accepts, messages and closes on the calling thread.
        /// </summary>
        public void Update()
        {
            while (_events.TryDequeue(out var ev))
            {
                switch (ev.Item1)
                {
                    case EventType.Accept: OnAccept(ev.Item2); break;
                    case EventType.Recv: OnRecv(ev.Item2, ref MemoryMarshal.GetArrayDataReference(ev.Item3), ev.Item3.Length); break;
                    case EventType.Close: OnClose(ev.Item2); break;
                }
            }
        }

        /// <summary>
        /// Queues one message for the connection; returns the bytes still queued for it (0 for a
        /// connection that is gone).
        /// </summary>
        public int SendMsg(UInt16 id, byte[] data)
        {
            Connection conn;
            if (!_connections.TryGetValue(id, out conn) || !conn.SendQueue.Writer.TryWrite(data))
                return 0;
            return (int)Interlocked.Add(ref conn.QueuedBytes, data.Length);
        }

        /// <summary>
        /// ip comes in host order (127.0.0.1 is 0x7F000001); ReverseIP turns it into the order
        /// IPAddress takes.
        /// </summary>
        public void GetRemoteAddress(UInt16 id, ref uint ip, ref UInt16 port)
        {
            Connection conn;
            if (_connections.TryGetValue(id, out conn) && conn.Socket.RemoteEndPoint is IPEndPoint ep)
            {
                ip = BinaryPrimitives.ReadUInt32BigEndian(ep.Address.MapToIPv4().GetAddressBytes());
                port = (UInt16)ep.Port;
            }
        }

        public UInt32 ReverseIP(uint ip)
        {
            return BinaryPrimitives.ReverseEndianness(ip);
        }

        /// <summary>
        /// Stops listening and closes every connection.
        /// </summary>
        public void Destroy()
        {
            if (_listener != null) _listener.Stop();
            _listener = null;
            foreach (Connection conn in _connections.Values)
                Close(conn);
        }

        public virtual void OnAccept(UInt16 id) { }
        public virtual void OnClose(UInt16 id) { }
        public virtual void OnConnect(UInt16 id, ref byte Act) { }
        public virtual void OnConnectFailed(ref byte Act) { }
        public virtual void OnRecv(UInt16 id, ref byte data, int len) { }
    }
}
