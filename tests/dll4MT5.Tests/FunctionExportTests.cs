/*
 * Plays the main program's side of channels 0 and 1, then checks that sent lines reach only
 * connected mains and that a channel reconnects after both its pipes close.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using dll4mt5;
using Xunit;

public class FunctionExportTests
{
    static Tuple<Stream, Stream, StreamReader> Connect(int i)
    {
        var main = new NamedPipeServerStream("mt2npI" + i + "Main");
        var add = new NamedPipeClientStream("mt2npI" + i + "Add");
        // Waits at most 5000 ms for the Add pipe before serving Main.
        add.Connect(5000);
        main.WaitForConnection();
        return Tuple.Create<Stream, Stream, StreamReader>(add, main, new StreamReader(main));
    }

    static void Send(string message)
    {
        Thread.Sleep(500);
        FunctionExport.SendMessagesI(message);
    }

    [Fact]
    public void ForwardsToConnectedMainsAndWaitsAgainAfterClose()
    {
        Assert.True(FunctionExport.StartClientsI(1));
        // A second start is expected to fail.
        Assert.False(FunctionExport.StartClientsI(1));
        Send("nobody");
        var m0 = Connect(0);
        var m1 = Connect(1);
        Send("both");
        Assert.Equal("both", m0.Item3.ReadLine());
        Assert.Equal("both", m1.Item3.ReadLine());
        // Closing only Main must not stop delivery on channel 1.
        m0.Item2.Dispose();
        Send("one");
        Assert.Equal("one", m1.Item3.ReadLine());
        m0.Item1.Dispose();
        m0 = Connect(0);
        Send("again");
        Assert.Equal("again", m0.Item3.ReadLine());
    }
}
