/*
 * Starts the signer: it sets up logging and visual styles, builds a PDFSigner form and fills it
 * from exactly six command-line arguments. In order, these are PDF path, tablet flag, display
 * name, display serial number, screen index and OSK value. With the tablet flag set, it shows the
 * form modally, stretched over the chosen screen when several are attached. Without it, the PDF
 * goes to SendPDFToSocketApp and the application exits. Any other argument count is logged at
 * debug level and ends the run, and any exception is logged and sets exit code 1.
 */
using System;
using System.Windows.Forms;
using log4net.Config;

namespace pDocAnnotatorDuoTD
{
    static class Program
    {
        private static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set to true only when Main takes the tablet-display path; it stays false otherwise.
        /// </summary>
        public static bool _tabletDisplay = false;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Loads the log4net settings from the application configuration before any logging
                // is done.
                XmlConfigurator.Configure();

                Application.EnableVisualStyles();
                // This has to run before the first window is created, which is why it comes before
                // the form is constructed.
                Application.SetCompatibleTextRenderingDefault(false);

                PDFSigner pdfsigner = new PDFSigner();
                Screen[] displays = Screen.AllScreens;
                int screenIndex = 0;
                if (!pdfsigner.IsDisposed)
                {
                    if (args.Length == 6)
                    {
                        if (args.Length == 6)
                        {
                            pdfsigner._orgPDFFile = args[0];
                            // The comparison ignores case, so "true" or "True" turns tablet mode
                            // on, and any other text turns it off.
                            if (args[1].ToUpper() == "TRUE")
                            {
                                pdfsigner._useTabletDisplay = true;
                            }
                            else
                            {
                                pdfsigner._useTabletDisplay = false;
                            }
                            pdfsigner._tabletDisplayName = args[2];
                            pdfsigner._tabletDisplaySerialNumber = args[3];
                            pdfsigner._OskValue = args[5];
                        }
                    
                        if (pdfsigner._useTabletDisplay)
                        {
                            // A non-numeric value throws here and lands in the catch below, which
                            // sets exit code 1.
                            screenIndex = Convert.ToInt32(args[4]);         //target display number
                            pdfsigner._ScreenNum = screenIndex;
                            _tabletDisplay = true;                                  //Tablet Display
                            if (displays.Length > 1)
                            {
                                pdfsigner.FormBorderStyle = FormBorderStyle.None;
                                // The form is placed on the target screen's working area with a
                                // manual start position before it is maximized, so the maximize
                                // happens on that screen. For example, index 1 with a second
                                // monitor whose working area starts at Left 1920 puts the form
                                // there.
                                pdfsigner.Left = displays[screenIndex].WorkingArea.Left;
                                pdfsigner.Top = displays[screenIndex].WorkingArea.Top;
                                pdfsigner.WindowState = FormWindowState.Normal;
                                pdfsigner.StartPosition = FormStartPosition.Manual;
                                pdfsigner.Height = displays[screenIndex].WorkingArea.Height;
                                pdfsigner.Width = displays[screenIndex].WorkingArea.Width;
                                pdfsigner.WindowState = FormWindowState.Maximized;
                            }
                        
                            pdfsigner.ShowDialog();
                        }
                        else if (!_tabletDisplay && pdfsigner != null)
                        {
                            // Key Pad Signer
                            pdfsigner.SendPDFToSocketApp(2, true);
                            Application.Exit();

                        }                        
                        
                    }
                    else
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("Empty arguments are passed");
                        }
                       
                        Application.Exit();
                    }

                }

            }
            catch (Exception ex)
            {
                // A startup failure is logged as an error and ends the process with a failure
                // status.
                if (log.IsErrorEnabled)
                {
                    log.Error("pDoc Signer Main EXCEPTION = " + ex.Message);
                }
                Environment.ExitCode = 1;
            }
        }


        
    }
    /// <summary>
    /// Three parameterless, void-returning delegate types declared at namespace level, so any class
    /// in this namespace can use them.
    /// </summary>
    public delegate void InvokeCloseForm();
    public delegate void InvokeDisableButtons();
    public delegate void InvokeEnableButtons();
}
