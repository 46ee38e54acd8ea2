/*
 * Runs the server in-process for the server collection and gives its tests a TCP client that
 * speaks its framing: a 4-byte length, then a body that starts with an int id. ServerFixture
 * starts the network once, waits in the log for the city ranking load to finish, and stops the
 * pump thread before tearing the network down. The tests here check that a repeated request is
 * answered only once and that bad input is logged while the connection keeps working.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using MiscProtocolServer;
using MiscServer;
using VirtualWorld;
using Xunit;

// Starts MiscNetwork once with the test config, as MiscServer.InitInstance does, and pumps its
// Update on a thread of its own, as BasicServiceRunner does.
public class ServerFixture : IDisposable
{
    public const int Port = 7101;
    public const string LogFile = "Log/MiscServer.Test.log";
    private volatile bool _stop;
    private Thread _pump;

    public ServerFixture()
    {
        // Deleting the old log makes WaitForLog count only lines written in this run.
        if (File.Exists(LogFile)) File.Delete(LogFile);
        MiscNetwork.Instance.InitInstance(new MiscServer.MiscServer(), "MiscServer.Test.xml");
        _pump = new Thread(() => { while (!_stop) { MiscNetwork.Instance.Update(); Thread.Sleep(1); } });
        _pump.Start();
        // Tests start only once the city population ranking is logged as done.
        WaitForLog("GenGetCityRankListByPopulation Done", 1);
    }

    /// <summary>
    /// Waits until the log holds the text count times.
    /// </summary>
    public static void WaitForLog(string text, int count)
    {
        // Makes 300 tries 100 ms apart, about 30 seconds in all; a missing log file throws at once
        // because ReadAllText is not guarded.
        for (int i = 0; i < 300; i++)
        {
            string log = File.ReadAllText(LogFile);
            // Counts occurrences by how much removing them shortens the log: "ab" in "xabyab"
            // gives (6 - 2) / 2 = 2.
            if ((log.Length - log.Replace(text, "").Length) / text.Length >= count)
                return;
            Thread.Sleep(100);
        }
        throw new TimeoutException("no '" + text + "' in " + LogFile);
    }

    public void Dispose()
    {
        _stop = true;
        // Joining first keeps Update from running while the instance is destroyed.
        _pump.Join();
        MiscNetwork.Instance.DestoryInstance();
    }
}

/// <summary>
/// Both classes in the "server" collection share this one fixture, and xUnit runs their tests one
/// after another rather than in parallel.
/// </summary>
[CollectionDefinition("server")]
public class ServerCollection : ICollectionFixture<ServerFixture> { }

// A game client: framed requests out, framed replies in.
public class Client : IDisposable
{
    private TcpClient _tcp = new TcpClient("localhost", ServerFixture.Port);

    public Client()
    {
        // A missing reply fails the read after 5 seconds instead of hanging the test.
        _tcp.ReceiveTimeout = 5000;
    }

    public void Send(int requestId, System.Action<InStream> write)
    {
        InStream ins = new InStream();
        ins.WriteInt(requestId);
        write(ins);
        SendRaw(ins.GetByteStream());
    }

    public void SendRaw(byte[] message)
    {
        byte[] frame = new byte[4 + message.Length];
        // The length counts only the body and uses BitConverter's byte order, so a 6-byte message
        // goes out as a 10-byte frame.
        BitConverter.TryWriteBytes(frame, message.Length);
        message.CopyTo(frame, 4);
        _tcp.GetStream().Write(frame);
    }

    public OutStream Receive(int callbackId)
    {
        byte[] head = new byte[4];
        _tcp.GetStream().ReadExactly(head);
        byte[] body = new byte[BitConverter.ToInt32(head)];
        _tcp.GetStream().ReadExactly(body);
        OutStream os = new OutStream(body);
        // Checks the reply's id and leaves the stream positioned on the first field after it.
        Assert.Equal(callbackId, os.ReadInt());
        return os;
    }

    public delegate void ReadList<T>(OutStream os, out T list);

    public (int pages, int page, T rows) ReceiveList<T>(int callbackId, ReadList<T> read)
    {
        OutStream os = Receive(callbackId);
        int pages = os.ReadInt(), page = os.ReadInt();
        T rows;
        read(os, out rows);
        return (pages, page, rows);
    }

    public (int pages, int page, RankInfoList rows) ReceiveRanks()
    {
        return ReceiveList<RankInfoList>(METHOD.CallbackID_RanksResult, RankInfoList.Read);
    }

    public void Dispose()
    {
        _tcp.Dispose();
    }
}

[Collection("server")]
public class ServerTests
{
    [Fact]
    public void TheSameRequestTwiceWithinASecondGetsOneReply()
    {
        using Client client = new Client();
        // If the repeated request were answered, the next read would find a ranks reply where the
        // guild reply is expected, and the id check would fail.
        client.Send(METHOD.RequestID_GetAllRank, s => s.WriteInt(3));
        client.Send(METHOD.RequestID_GetAllRank, s => s.WriteInt(3));
        client.Send(METHOD.RequestID_GetGuildRankAll, s => s.WriteInt(3));
        client.ReceiveRanks();
        client.Receive(METHOD.CallbackID_GuildRanksResult);
    }

    [Fact]
    public void AnUnknownIdAndAMessageCutShortAreLoggedAndTheServerGoesOn()
    {
        using Client client = new Client();
        client.Send(987654321, s => { });
        client.SendRaw(new byte[] { 0xAC, 0xF6, 0x38, 0x55, 5, 0 });
        client.Send(METHOD.RequestID_GetRank, s => s.WriteInt(1));
        // Getting this reply shows the connection still serves requests after both bad messages.
        client.ReceiveRanks();
        string log = File.ReadAllText(ServerFixture.LogFile);
        Assert.Contains("Parse Message Fail", log);
        // The log is expected to list the cut-short message's bytes in decimal.
        Assert.Contains("Message Data = 172,246,56,85,5,0.", log);
    }
}
