/*
 * Starts the program by running the CADemoMain form's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace CADemo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new CADemoMain());
        }
    }
}
