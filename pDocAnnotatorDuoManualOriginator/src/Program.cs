/*
 * Starts the Manual Originator by configuring log4net and WinForms rendering, then running
 * frmpDocManualOriginator as the main form; it also declares delegate signatures for document-list
 * updates and print requests.
 */
using System;
using System.Windows.Forms;

namespace pDocAnnotatorDuoManualOriginator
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
            // This must run before the form below is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmpDocManualOriginator());
        }
    }
    public delegate void UpdateDocumentList(string sentPDFFileName, string sentTime, string receivedMessage);
    public delegate void InvokePrint(string pdfPath, string pencilStatus);
}
