/*
 * Checks the generated protocol code with no server running. Request bytes are built with InStream
 * and passed to ReceiveRequest.Parse, while a DispatchProxy stands in for the handler interface
 * and records each call it gets as text. Reply and enum codecs are checked by writing with one
 * side and reading back with OutStream. The guild protocol gets the same treatment through its own
 * METHOD and ReceiveRequest.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MiscProtocolServer;
using VirtualWorld;
using Xunit;

// Records every call a request parser makes on its receiver; BeforeCall answers null when Veto is set.
public class RecordingReceiver : DispatchProxy
{
    /// <summary>
    /// One entry per intercepted call, in call order, as name(args) with the arguments joined by
    /// commas, so a test can compare the whole sequence at once.
    /// </summary>
    public List<string> Calls = new List<string>();
    /// <summary>
    /// Set by a test before Parse to make BeforeCall refuse the request.
    /// </summary>
    public bool Veto;

    protected override object Invoke(MethodInfo targetMethod, object[] args)
    {
        // BeforeCall and AfterCall get the decoded arguments as their last parameter.
        object[] shown = targetMethod.Name.EndsWith("Call") ? (object[])args[args.Length - 1] : args;
        // string.Join uses each argument's ToString, so an enum shows by its name (ZhuJiao) and a
        // string as itself.
        Calls.Add(targetMethod.Name + "(" + string.Join(",", shown) + ")");
        // Only BeforeCall can refuse; every other call gets a fresh object back whatever Veto is.
        return targetMethod.Name == "BeforeCall" && Veto ? null : new object();
    }
}

public class MiscProtocolTests
{
    static (T, RecordingReceiver) Receiver<T>() where T : class
    {
        // DispatchProxy.Create builds one object that both implements T and derives from
        // RecordingReceiver.
        T proxy = DispatchProxy.Create<T, RecordingReceiver>();
        // The cast through object returns that same instance, so a test can read Calls and set
        // Veto on the proxy it hands to Parse.
        return (proxy, (RecordingReceiver)(object)proxy);
    }

    static byte[] Request(int id, Action<InStream> write)
    {
        // No length prefix here: the bytes are just the request id and then whatever write adds,
        // which is the form Parse takes.
        InStream ins = new InStream();
        ins.WriteInt(id);
        write(ins);
        return ins.GetByteStream();
    }

    [Fact]
    public void ParseReachesTheHandlerWithTheDecodedArguments()
    {
        var (receiver, rec) = Receiver<MiscProtocolServer.MiscRequest.IReceiveRequest>();
        // Parse's third argument is appended to the handler's arguments, 5 here, but is not passed
        // to BeforeCall or AfterCall.
        Assert.True(MiscProtocolServer.MiscRequest.ReceiveRequest.Parse(receiver, Request(METHOD.RequestID_GetUserRank, s => s.WriteString("Liu Bei")), 5));
        Assert.True(MiscProtocolServer.MiscRequest.ReceiveRequest.Parse(receiver, Request(METHOD.RequestID_GetAllRank, s => s.WriteInt(3)), 6));
        Assert.Equal(new[] { "BeforeCall(Liu Bei)", "OnGetUserRank(Liu Bei,5)", "AfterCall(Liu Bei)",
                             "BeforeCall(3)", "OnGetAllRank(3,6)", "AfterCall(3)" }, rec.Calls);
    }

    [Fact]
    public void BeforeCallNullStopsTheHandlerAndAfterCall_UnknownIdGivesFalse()
    {
        var (receiver, rec) = Receiver<MiscProtocolServer.MiscRequest.IReceiveRequest>();
        rec.Veto = true;
        // Parse still returns true with Veto set; only the handler and AfterCall are skipped.
        Assert.True(MiscProtocolServer.MiscRequest.ReceiveRequest.Parse(receiver, Request(METHOD.RequestID_GetRank, s => s.WriteInt(11)), 1));
        Assert.Equal(new[] { "BeforeCall(11)" }, rec.Calls);
        // An unknown id gives false before BeforeCall runs, so the call list keeps its one entry.
        Assert.False(MiscProtocolServer.MiscRequest.ReceiveRequest.Parse(receiver, Request(12345, s => { }), 1));
        Assert.Single(rec.Calls);
    }

    [Fact]
    public void RanksResultReadsBackFieldForField()
    {
        RankInfoList ranks = new RankInfoList();
        ranks.Add(new RankInfo { Rank = 1, UserID = 42, Name = "曹操", Faction = 2, Peerage = "Duke", PeerageID = 7, Title = "T", Reputation = "900", Cities = 3, Population = 1200, Guild = "Wei", GuildLevel = "4", Vip = 3 });
        // RanksResult lays out the callback id, then 5 and 2 as two ints, then the list.
        OutStream os = new OutStream(MiscProtocolServer.MiscCallback.SendCallback.RanksResult(5, 2, ranks));
        Assert.Equal(METHOD.CallbackID_RanksResult, os.ReadInt());
        Assert.Equal(5, os.ReadInt());
        Assert.Equal(2, os.ReadInt());
        RankInfoList read;
        RankInfoList.Read(os, out read);
        // Assert.Single also requires exactly one row back, and the comparison goes through
        // RankInfo's Equals.
        Assert.Equal(ranks[0], Assert.Single(read));
        // Reading past the list must hit the end of the buffer, which shows RanksResult writes
        // nothing after it.
        Assert.Throws<System.IO.EndOfStreamException>(() => os.ReadInt());
    }

    [Fact]
    public void EnumCodesRoundTripAndAnUnknownCodeThrows()
    {
        InStream ins = new InStream();
        METHOD.DealType_Write(ins, DealType.Sell);
        METHOD.DealStatus_Write(ins, DealStatus.Dealing);
        // A raw int that no DealType code maps to.
        ins.WriteInt(99);
        OutStream os = new OutStream(ins.GetByteStream());
        METHOD.DealType_Read(os, out DealType type);
        METHOD.DealStatus_Read(os, out DealStatus status);
        Assert.Equal((DealType.Sell, DealStatus.Dealing), (type, status));
        // Assert.Throws requires exactly System.Exception, not a subclass of it.
        Assert.Throws<Exception>(() => METHOD.DealType_Read(os, out type));
    }
}

public class GuildProtocolTests
{
    [Fact]
    public void GuildParseReadsAnEnumArgumentAndRejectsAnUnknownId()
    {
        GuildProtocolServer.GuildRequest.IReceiveRequest receiver = DispatchProxy.Create<GuildProtocolServer.GuildRequest.IReceiveRequest, RecordingReceiver>();
        RecordingReceiver rec = (RecordingReceiver)(object)receiver;
        InStream ins = new InStream();
        ins.WriteInt(GuildProtocolServer.METHOD.RequestID_ChangeGuildElohimReq);
        GuildProtocolServer.METHOD.EnumElohim_Write(ins, GuildProtocolServer.EnumElohim.ZhuJiao);
        // Parse passes 9 to the handler after the decoded enum argument.
        Assert.True(GuildProtocolServer.GuildRequest.ReceiveRequest.Parse(receiver, ins.GetByteStream(), 9));
        Assert.Equal(new[] { "BeforeCall(ZhuJiao)", "OnChangeGuildElohimReq(ZhuJiao,9)", "AfterCall(ZhuJiao)" }, rec.Calls);
        InStream unknown = new InStream();
        unknown.WriteInt(12345);
        Assert.False(GuildProtocolServer.GuildRequest.ReceiveRequest.Parse(receiver, unknown.GetByteStream(), 9));
    }
}
