/*
 * Keeps a reconnecting outbound text link to a peer process over two named pipes. A background
 * loop waits for the peer to connect to the "Add" pipe, connects back to the peer's "Main" pipe,
 * and sets up a writer on it. When the read on the "Add" pipe returns, the writer is dropped and
 * the loop waits again.
 */
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;

namespace dll4mt5
{
    internal class ClientNamedPipe
    {
        private NamedPipeClientStream client;
        private NamedPipeServerStream server;
        private StreamWriter writer;
        private readonly string name;

        public ClientNamedPipe(string name)
        {
            this.name=name;
            Start();
        }
        private void Start()
        {
            Task.Factory.StartNew(() =>
            {
                while (true)
                {                    
                    // A new server instance is made each round, and the instance limit lets
                    // earlier ones stay open.
                    server = new NamedPipeServerStream(name + "Add", PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                    server.WaitForConnection();//wait for main to exec         
                    client = new NamedPipeClientStream(name + "Main");
                    client.Connect();//make connection to main         
                    writer = new StreamWriter(client) { AutoFlush = true };                   
                    /*once main closes the connection */
                    server.ReadByte();
                    // Clearing the writer makes SendMessage drop messages until the next peer
                    // connects.
                    writer = null;
                                      
                }
            }, TaskCreationOptions.LongRunning);
        }

        public void SendMessage(string message)
        {
            try
            {
                // The null check skips sending while no peer is linked.
                writer?.WriteLine(message);
            }
            catch (IOException)
            {
                //main closed its pipe before the loop cleared the writer
            }
        }
    }
}
