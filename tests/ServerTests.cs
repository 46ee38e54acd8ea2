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
        MiscNetwork.Instance.InitInstance(new MiscServer.MiscServer(), "MiscServer.Test.xml");
        _pump = new Thread(() => { while (!_stop) { MiscNetwork.Instance.Update(); Thread.Sleep(1); } });
        _pump.Start();
    }

    public void Dispose()
    {
        _stop = true;
        _pump.Join();
        MiscNetwork.Instance.DestoryInstance();
    }
}

[CollectionDefinition("server")]
public class ServerCollection : ICollectionFixture<ServerFixture> { }

// A game client: framed requests out, framed replies in.
public class Client : IDisposable
{
    private TcpClient _tcp = new TcpClient("localhost", ServerFixture.Port);

    public Client()
    {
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
        Assert.Equal(callbackId, os.ReadInt());
        return os;
    }

    public (int pages, int page, RankInfoList ranks) ReceiveRanks()
    {
        OutStream os = Receive(METHOD.CallbackID_RanksResult);
        int pages = os.ReadInt(), page = os.ReadInt();
        RankInfoList ranks;
        RankInfoList.Read(os, out ranks);
        return (pages, page, ranks);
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
    public void StartedServerAnswersAFramedGetAllRank()
    {
        using Client client = new Client();
        client.Send(METHOD.RequestID_GetAllRank, s => s.WriteInt(1));
        var (pages, page, ranks) = client.ReceiveRanks();
        Assert.Equal((1, 1), (pages, page));
        Assert.NotNull(ranks);
    }

    [Fact]
    public void TheSameRequestTwiceWithinASecondGetsOneReply()
    {
        using Client client = new Client();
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
        client.ReceiveRanks();
        string log = File.ReadAllText(ServerFixture.LogFile);
        Assert.Contains("Parse Message Fail", log);
        Assert.Contains("Message Data = 172,246,56,85,5,0.", log);
    }
}
