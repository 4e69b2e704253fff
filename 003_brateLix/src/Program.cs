/*
 * Starts the program: one main window on a single-threaded apartment.
 */
using System;
using System.Windows.Forms;

namespace brateLix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
