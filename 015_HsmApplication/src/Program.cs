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
            // Where the context shows no form it has shown its message, and a timer ends the loop
            // from another thread, which Mono does not do: then there is no loop to run.
            if (Application.OpenForms.Count > 0)
            {
                Application.Run(context);
            }
        }
    }
}
