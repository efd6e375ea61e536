/*
 * Runs MainForm as the application window until it is closed.
 */
using System;
using System.Windows.Forms;

namespace AlviLin.WifiSamurai
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
