/*
 * Runs the BelmeZo form as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace BelmeZo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new BelmeZo());
        }
    }
}
