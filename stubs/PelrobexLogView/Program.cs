// Stand-in for the log viewer PelrobexLogView.exe, an outside program that LogCollector starts
// with the path of a log: it opens the file it is given and prints it.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 0 || !File.Exists(args[0]))
        {
            Console.Error.WriteLine("usage: PelrobexLogView.exe <log file>");
            return 1;
        }
        Console.WriteLine("==> " + args[0]);
        Console.Write(File.ReadAllText(args[0]));
        return 0;
    }
}
