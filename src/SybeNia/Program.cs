using System;
using System.Windows.Forms;

namespace SybeNia
{
    static class Program
    {
        /// <summary>
        /// Starts the program with its main form.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
