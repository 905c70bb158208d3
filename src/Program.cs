/*
 * Runs the main form in an Eto application on the Windows Forms platform.
 */
using System;
using Eto.Forms;

namespace Slouch
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            new Application(new EtoWinForms.WinFormsPlatform()).Run(new MainForm());
        }
    }
}
