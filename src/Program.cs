/*
 * Entry point: fills RunTimeData before any form is built, then runs MainForm as the main window,
 * and the message loop ends when that window closes.
 */
using System;
using System.Windows.Forms;
using ZendeRia.Tools.Translate.Core;

namespace ZendeRia.Tools.Translate
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            RunTimeData.Init();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
