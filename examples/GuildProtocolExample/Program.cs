using System;
using System.Reflection;
using GuildProtocolServer;
using GuildProtocolServer.GuildCallback;
using GuildProtocolServer.GuildRequest;
using VirtualWorld;

// Plays the guild server's part: it writes one GuildCreate request, decodes it with the library
// and a receiver of its own, then builds the GuildCreateResult reply and reads it back.
public class PrintingReceiver : DispatchProxy
{
    protected override object Invoke(MethodInfo targetMethod, object[] args)
    {
        if (targetMethod.Name == "BeforeCall")
            return new object();
        if (targetMethod.Name != "AfterCall")
            Console.WriteLine("request {0}({1})", targetMethod.Name, string.Join(", ", args));
        return null;
    }
}

public static class Program
{
    public static void Main()
    {
        InStream request = new InStream();
        request.WriteInt(METHOD.RequestID_GuildCreate);
        request.WriteString("Dragons");
        request.WriteInt(2);
        IReceiveRequest receiver = DispatchProxy.Create<IReceiveRequest, PrintingReceiver>();
        Console.WriteLine("parsed: {0}", ReceiveRequest.Parse(receiver, request.GetByteStream(), 7));

        OutStream reply = new OutStream(SendCallback.GuildCreateResult(1));
        int id = reply.ReadInt();
        Console.WriteLine("reply {0} Result={1}", id == METHOD.CallbackID_GuildCreateResult ? "GuildCreateResult" : id.ToString(), reply.ReadInt());
    }
}
