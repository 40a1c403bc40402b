using System;
using System.Windows.Forms;

namespace OSControl.Editor
{
    static class Program
    {
        /// <summary>
        /// Starts the editor; an optional first argument names a design file to open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args.Length > 0 ? args[0] : null));
        }
    }
}
