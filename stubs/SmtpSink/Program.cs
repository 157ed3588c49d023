// Stand-in for the mail server that the monitoring service (017) sends its notifications to: an SMTP
// server on 127.0.0.1 (netDumbster's SimpleSmtpServer) that writes each message it receives, as sent,
// to a file in FOLDER named 1.eml, 2.eml, ...; it runs until it is ended.
//   mono SmtpSink.exe PORT FOLDER
using System;
using System.IO;
using System.Net;
using System.Threading;
using netDumbster.smtp;

static class Program
{
    static void Main(string[] args)
    {
        string folder = args[1];
        int count = 0;
        Directory.CreateDirectory(folder);
        SimpleSmtpServer server = Configuration.Configure().WithAddress(IPAddress.Loopback).WithPort(int.Parse(args[0])).Build();
        server.MessageReceived += (sender, e) =>
            File.WriteAllText(Path.Combine(folder, Interlocked.Increment(ref count) + ".eml"), e.Message.Data);
        Console.WriteLine("SMTP stand-in on 127.0.0.1:" + args[0] + ", messages in " + folder);
        Thread.Sleep(Timeout.Infinite);
    }
}
