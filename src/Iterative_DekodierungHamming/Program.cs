/*
 * Starts the main window on an STA thread, which Windows Forms needs.
 */
using System;
using System.Windows.Forms;

namespace Iterative_DekodierungHamming
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Hauptfenster());
        }
    }
}
