/*
 * Starts the application with W_Cube_Main as its main window.
 */
using System;
using System.Windows.Forms;

namespace pos
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new pos.Cube.W_Cube_Main());
        }
    }
}
