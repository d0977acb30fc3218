/*
 * Exports two native-callable functions that share one lock: one builds a fixed set of pipe links
 * once, the other sends a string to every link and returns how long that took.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;


namespace dll4mt5
{
    public class FunctionExport
    {
        static  ClientNamedPipe[]  clientsI;
       
        static Object locker = new Object();
        [DllExport]
        public static bool StartClientsI(int numbers)
        {

            try
            {
                lock (locker)
                {
                    // Only the first call builds the links; later calls return false and keep the
                    // existing set.
                    if (clientsI == null)
                    {
                        // There are numbers + 1 links; for numbers = 3 the pipe names are
                        // "mt2npI0" to "mt2npI3".
                        clientsI = new ClientNamedPipe[numbers + 1];//0 to use and other are chart to use by channel index 
                        for (int i = 0; i <= numbers; i++)
                            clientsI[i] = new ClientNamedPipe("mt2npI" + i);
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch
            {
                // An exception during creation, such as from numbers below -1, makes the call
                // return false.
                return false;
            }
        }
        [DllExport]
        public static long SendMessagesI( [MarshalAs(UnmanagedType.LPWStr)]string message)
        {
            Stopwatch s = new Stopwatch();
            s.Start();
            lock (locker)
            {
                foreach (ClientNamedPipe ch in clientsI)
                    ch.SendMessage(message);
            }
            s.Stop();
            // The result is in Stopwatch ticks; divide by Stopwatch.Frequency to get seconds.
            return s.ElapsedTicks;
        }
    }
}
