/*
 * Sets up log4net logging and visual styles, then runs the Administrator form's message loop until
 * that form closes.
 */
using System;
using System.Windows.Forms;

namespace pDocAnnotatorDuoAdministrator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws an
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmpDocAdministrator());
        }
    }
}
