// Does MT5's part: starts the channels, then sends each line of standard input.
using System;
using dll4mt5;

class Program
{
    static void Main(string[] args)
    {
        // args[0] must hold an integer; a missing or non-numeric argument throws here.
        Console.WriteLine(FunctionExport.StartClientsI(int.Parse(args[0])));
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(FunctionExport.SendMessagesI(line));
    }
}
