// Stand-in for the main program: for each channel index given, serves mt2npI<i>Main,
// connects to mt2npI<i>Add, keeps it open and prints each line as "<i>: <line>".
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading.Tasks;

class Program
{
    static void Main(string[] args)
    {
        Task.WaitAll(args.Select(i => Task.Run(() =>
        {
            var main = new NamedPipeServerStream("mt2npI" + i + "Main");
            var add = new NamedPipeClientStream("mt2npI" + i + "Add");
            add.Connect();
            main.WaitForConnection();
            var reader = new StreamReader(main);
            string line;
            while ((line = reader.ReadLine()) != null)
                Console.WriteLine(i + ": " + line);
        })).ToArray());
    }
}
