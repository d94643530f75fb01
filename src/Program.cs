/*
 * Starts the program: an STA thread runs the message loop until Form1 closes.
 */
using System;
using System.Windows.Forms;

namespace lansalor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
