// Stand-in PLC (see README.md). Usage: PlcStandIn.exe [port [tag file]]; 4840 and tags.txt
// beside the program unless given. A line NAME=VALUE on standard input sets a variable.
using System;
using System.IO;
using System.Threading;

namespace PlcStandIn
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string tagFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tags.txt");
            PlcServer server = new PlcServer(File.ReadAllLines(tagFile));
            int port = server.Start(args.Length > 0 ? int.Parse(args[0]) : 4840);
            Console.WriteLine("Stand-in PLC at opc.tcp://127.0.0.1:" + port + "; type NAME=VALUE to set a variable");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] parts = line.Split('=');
                try
                {
                    server.Set(parts[0].Trim(), parts[1].Trim());
                    Console.WriteLine(parts[0].Trim() + " = " + server.Get(parts[0].Trim()));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Not set: " + ex.Message);
                }
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
