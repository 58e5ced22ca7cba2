/*
 * Entry point that runs the message loop on a single-threaded apartment, with FormCanvas as the
 * main window.
 */
using System;
using System.Windows.Forms;

namespace Paint
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FormCanvas());
        }
    }
}
