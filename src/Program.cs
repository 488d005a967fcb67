using System;
using System.Windows.Forms;
namespace mPCIe_DIO_24s
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must run before any window is created. SetCompatibleTextRenderingDefault
            // throws afterwards.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new StartUpWinForm());
        }
    }
}
