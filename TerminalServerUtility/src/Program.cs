/*
 * Runs frmMain as the program's main window on an STA thread, and prints to the console any
 * exception that Application.Run lets through.
 */
using System;
using System.Windows.Forms;

namespace TerminalServerUtility
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                // Must run before any form or control is created, otherwise Windows Forms throws
                // InvalidOperationException.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " " + ex.StackTrace);
                Console.WriteLine("toto");
            }
            
        }
    }
}
