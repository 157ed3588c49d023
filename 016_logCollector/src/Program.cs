using System;
using System.Windows.Forms;

namespace logCollector
{
    static class Program
    {
        /// <summary>
        /// Form1 takes the log folder from the program's own arguments.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
