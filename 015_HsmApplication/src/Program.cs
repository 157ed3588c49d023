using System;
using System.Windows.Forms;

namespace HsmApplication
{
    static class Program
    {
        /// <summary>
        /// Takes "/s /r|/p|/d /files: "path" ..."; HsmContext parses the command line after the
        /// program's name, with the quotes around paths that hold spaces.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            HsmContext.languageCode = HsmContext.GetLanguageCode();
            Application.EnableVisualStyles();
            string[] quoted = Array.ConvertAll(args, arg => arg.IndexOf(' ') < 0 ? arg : "\"" + arg + "\"");
            HsmContext context = new HsmContext(string.Join(" ", quoted));
            // Mono ends the message loop only on an ExitThread made on the loop's own thread; the
            // context's exit timer makes it on another, so it is passed on to this one.
            Control loopThread = new Control();
            loopThread.CreateControl();
            context.ThreadExit += delegate
            {
                if (loopThread.InvokeRequired)
                {
                    loopThread.BeginInvoke(new MethodInvoker(Application.ExitThread));
                }
            };
            Application.Run(context);
        }
    }
}
