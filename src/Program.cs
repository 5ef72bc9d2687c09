/*
 * Runs MainWindow on a single-threaded apartment thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace FTPManager_V2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainWindow());
        }
    }
}
