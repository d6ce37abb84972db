/*
 * Runs as a tray application that takes each PDF dropped into a configured input folder through a
 * tablet-display signing session, then certifies, renames, stores, prints and optionally shows the
 * signed result. Main loads ConfigurationData.xml into static fields first. It then either watches
 * the folder for created files or polls it on a timer, and both routes end in SignPDF, which
 * validates the file, copies it to the Documents folder, deletes the original and launches the
 * pDocAnnotatorDuoTD process. Depending on the OperatorConfirmation setting, SignPDF either shows
 * a modal operator form or blocks on _oSignalEvent until WaitForConnectionCallBack reads a status
 * from a named pipe or OnSigningTimeout fires. Those callbacks share _sentPDFPath, _openPwd and
 * the timeout timer with SignPDF, and the branches that end a session set the event so the next
 * document can start.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using pDocAnnotatorDuoAutomaticOriginator.Properties;
using System.IO;
using System.Collections;
using System.Globalization;
using Topaz.MultiPlatformSDK.Embed.PDFDocuments;
using Topaz.MultiPlatformSDK.Embed.PDFSigner;
using System.Xml;
using System.IO.Pipes;
using iTextSharp.text.pdf;
using log4net;
using System.Reflection;
using System.Threading;


namespace pDocAnnotatorDuoAutomaticOriginator
{
    static class Program
    {
        /// <summary>
        /// Per-type logger. Every diagnostic in this class goes through log.Debug guarded by
        /// IsDebugEnabled, so nothing is written unless the log4net configuration loaded in Main
        /// enables the debug level.
        /// </summary>
        private static readonly ILog log =
       LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Title for every ShowMessage box and for the cancelled-document box; _caption below holds
        /// the same text and is used only by the exit confirmation.
        /// </summary>
        const string CAPTION = "pDoc Annotator Duo Automatic Originator";
        /// <summary>
        /// Texts shown through ShowMessage. Each caller picks the Error or Information icon with
        /// the isError flag, so the icon depends on the call site, not on which text is shown.
        /// </summary>
        const string MSG_INSTANCE_EXISTS = "Another instance of pDoc Annotator Duo Automatic Originator is already running. Please close the existing instance and try again.";
        const string MSG_MANUAL_ORIGINATOR_EXISTS = "An instance of pDoc Annotator Duo Manual Originator is running. Please close that application and try again.";
        const string MSG_CONFIGFILE_MISSING = "Could not find the configuration file ConfigurationData.xml in the application directory. Check that the file exists and try again.";
        const string MSG_DIR_MISSING = "The Input Folder Path specified in the pDoc Annotator Duo Administrator does not exist.";
        const string MSG_PDOCSIGNER_MISSING = "Could not find the pDoc Annotator Duo TD application to continue the signing process.";
        const string MSG_CLIENT_NOT_AVAILABLE = "pDoc Annotator Duo Automatic Originator could not find a GemView Tablet Display attached. Check and try again.";
        const string MSG_TABLETDISPLAY_SUPPORT = "The monitor you have selected in the Tablet Display Manager as the Tablet Display is incorrect. Select the correct one and try again.";
        const string MSG_NOT_EXIST_DOCUMENT_PATH = "Unable to locate the selected PDF file.";
        const string MSG_DOCUMENT_READONLY = "The selected PDF file is read-only. Remove the read-only attributes and try again.";
        const string MSG_DOCUMENT_HIDDEN = "The selected PDF file is hidden. Remove the hidden attributes and try again.";
        const string MSG_NOT_EXIST_PARAMETER_FILE = "Unable to locate the default parameter file.";
        const string MSG_CLIENT_BUSY = "Connection with the Tablet Display could not be established since the Tablet Display is busy.";
        const string MSG_DOCUMENT_NAME_SPECIAL_CHAR = "The PDF name contains the special character ~ and hence is not supported. Please remove the character ~ and try again.";
        const string MSG_SOURCE_PDFPATH_MISSING_ANNOTATOR = "Unable to locate the PDF document in the path returned by the pDoc Annotator Duo TD application.";
        const string MSG_PRINTER_NOT_AVAILABLE = "The selected printer not available. Unable to print the document.";
        /// <summary>
        /// Shown only when the CancelledDocument setting is "1" and the tablet application reports
        /// CANCEL over the pipe.
        /// </summary>
        const string MSG_CANCELLED_DOCUMENT = "Signer has cancelled the document. Please confirm to continue.";
        
        
        const string _caption = "pDoc Annotator Duo Automatic Originator";
        /// <summary>
        /// Asked from the tray Exit item only while a pipe-mode document is waiting for its status.
        /// </summary>
        const string MSG_CLOSE_ORIGINATOR = "Closing the Originator will terminate signing session that is in progress.  Do you wish to continue?";

        /// <summary>
        /// System modal message box option
        /// </summary>
        const MessageBoxOptions MB_SYSTEMMODAL = (MessageBoxOptions)0x1000;
        
        /// <summary>
        /// Configured and enabled in Main only when the monitoring option is not "2"; in polling
        /// mode it stays idle.
        /// </summary>
        public static FileSystemWatcher _pDocWatcher = new FileSystemWatcher();
        /// <summary>
        /// Non-generic queue of file names. OnPDFCopied enqueues each created name and dequeues one
        /// straight away, so names pass through in arrival order.
        /// </summary>
        public static Queue _pdfQueue = new Queue();
        /// <summary>
        /// Created by DisplayNotificationIcon and disposed in Application_ThreadExit during the
        /// exit cleanup.
        /// </summary>
        public static NotifyIcon _notify = null;

        /// <summary>
        /// Filled by GetTabletDisplayInformation for each document and passed to the tablet
        /// application as quoted command-line arguments; _ScreenNumber is also an index into
        /// Screen.AllScreens.
        /// </summary>
        private static bool _useTabletDisplay;
        private static int _ScreenNumber = 0;
        /// <summary>
        /// Set to true only by the tray Exit item. Application_ThreadExit performs its process
        /// cleanup only when it is true, and RestartIdleScreen does nothing while it is true.
        /// </summary>
        private static bool _appExit;
        private static string _tabletDisplayName;
        private static string _tabletDisplaySerialNumber;
        private static string _OskValue;
        /// <summary>
        /// Read from InputFolderPath in the configuration; an empty value falls back to the
        /// Standard Forms folder under the application data path.
        /// </summary>
        private static string _inputFolderPath;
        /// <summary>
        /// These naming values come from the FileNaming section and are handed to the operator
        /// form; _stdDocumentName is also used by UpdatePDFFileName when the naming option is "2".
        /// </summary>
        private static string _stdDocumentName;
        private static string _firstNameLabel;
        private static string _lastNameLabel;
        private static string _roomNumberLabel;
        /// <summary>
        /// "1" means a read-only copy of the pushed document is opened in the viewer while the
        /// pipe-mode session runs.
        /// </summary>
        private static string _displayPushPDF;
        /// <summary>
        /// True only when DisplayPrintDialog is "1"; it is handed to the operator form.
        /// </summary>
        private static bool _displayPrintDialog = false;
        /// <summary>
        /// "1" opens the stored copy in the viewer once StorePDFToDestination has finished copying
        /// it.
        /// </summary>
        private static string _displayReceivedPDF;
        /// <summary>
        /// Final folder for signed documents; StorePDFToDestination creates it when it does not
        /// exist.
        /// </summary>
        private static string _storageFolderPath = string.Empty;
        /// <summary>
        /// "1", "2" or "3" from the configuration; any other value leaves it null, which
        /// UpdatePDFFileName treats like option "1".
        /// </summary>
        private static string _fileNamingOption;
        /// <summary>
        /// "1" means never print; "2" and "3" both print every page through Print; an empty value
        /// prints nothing.
        /// </summary>
        private static string _printOptions = string.Empty;
        /// <summary>
        /// "2" selects timer polling; any other value, including null, selects the
        /// FileSystemWatcher.
        /// </summary>
        private static string _monitoringOption;


        /// <summary>
        /// True when OperatorConfirmation is "1" and false when it is "2"; it only configures the
        /// operator form.
        /// </summary>
        private static bool _showOperatorConfirmDialog;


        /// <summary>
        /// Session timeout in milliseconds. The default 600 * 1000 is 600000 ms, or ten minutes.
        /// LoadInformationFromConfig replaces it with minutes * 60000, so 5 becomes 300000, and a
        /// value of 0 disables the timeout timer.
        /// </summary>
        private static uint _signingTimeout = (600 * 1000);
        /// <summary>
        /// Name of the file most recently dequeued by OnPDFCopied.
        /// </summary>
        private static string _pdfFileName = string.Empty;
        /// <summary>
        /// Polling interval in seconds; StartTimer multiplies it by 1000, so the default 3 gives a
        /// 3000 ms timer.
        /// </summary>
        private static double _pollingTime =  3;

        /// <summary>
        /// Polling timer created by StartTimer. OnPDFCopiedTimedEvent stops it while a document is
        /// processed and starts it again afterwards.
        /// </summary>
        private static System.Timers.Timer _timerFileMonitor = null;
        /// <summary>
        /// True when the CancelledDocument setting is "1"; it enables the system-modal notice on a
        /// CANCEL status.
        /// </summary>
        private static bool _cancelledDoc = false;


        /// <summary>
        /// Document open password received after a '~' in the pipe status. CertifyPDFDocument and
        /// Print use it to reopen encrypted PDFs, and it keeps its value until a later status
        /// carries another one.
        /// </summary>
        private static string _openPwd = string.Empty;

        /// <summary>
        /// Timer to wait for the response from Tablet Display
        /// </summary>
        private static System.Threading.Timer _timer = null;

        /// <summary>
        /// Manual-reset event that blocks SignPDF in pipe mode. The pipe callback or the timeout
        /// sets it, and SignPDF resets it after waking so the next document waits again.
        /// </summary>
        private static System.Threading.ManualResetEvent _oSignalEvent = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Inbound byte-mode pipe created fresh for each pipe-mode document. The -1 instance count
        /// is NamedPipeServerStream.MaxAllowedServerInstances.
        /// </summary>
        private static NamedPipeServerStream _pipeServer = null;
        /// <summary>
        /// Handle returned by BeginWaitForConnection for the current pipe.
        /// </summary>
        private static IAsyncResult _NPipeAsyncResult = null;
        /// <summary>
        /// Reader opened by Print only to count pages; it is closed before printing starts.
        /// </summary>
        private static PdfReader _reader = null;
        /// <summary>
        /// Recreated by PrintPDFDocument; Print uses it to turn _openPwd into the byte array that
        /// PdfReader expects.
        /// </summary>
        private static ASCIIEncoding _encoding = null;

        /// <summary>
        /// True only when OperatorConfirmation is neither "1" nor "2". It selects the
        /// pipe-and-event path in SignPDF instead of the modal operator form.
        /// </summary>
        private static bool _hideOperatorConfirmWindow;
        /// <summary>
        /// Local copy under the Documents folder for the current pipe-mode session, read by the
        /// timeout, certification, storage and exit code.
        /// </summary>
        private static string _sentPDFPath;
        /// <summary>
        /// True only while SignPDF is blocked waiting for a status, so the tray Exit item asks for
        /// confirmation only then.
        /// </summary>
        private static bool _isPdfPushed = false;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The ThreadExit handler is attached before Application.Run, so the exit cleanup runs
            // when the message loop ends.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadExit += new System.EventHandler(Application_ThreadExit);

            // Loads the log4net settings from the application configuration before anything is
            // logged.
            log4net.Config.XmlConfigurator.Configure();

            // Never shown. It exists only to give the FileSystemWatcher a synchronizing object.
            Form frm = new Form();

            #region Check for any existing instance of the originator

            // The count includes this process, so more than one match with the executable's own
            // name means another copy is already running. For example, a file named X.exe is
            // looked up as "X".
            bool bInstanceExists = (ProcessFinder.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)).Count() > 1);
            if (bInstanceExists)
            {
                // Returning before Application.Run leaves no tray icon, watcher or timer behind.
                ShowMessage(MSG_INSTANCE_EXISTS, false);
                return;
            }

            #endregion Check for any existing instance of the originator

            #region Check for any existing instance of the Manual Originator

            // The manual originator and this program are not allowed to run together.
            bool isManualOriginatorRunning = ProcessFinder.GetProcessesByName("pDocAnnotatorDuoManualOriginator").Count() > 0;
            if (isManualOriginatorRunning)
            {
                ShowMessage(MSG_MANUAL_ORIGINATOR_EXISTS, false);
                Application.Exit();
                return;
            }

            #endregion Check for any existing instance of the Manual Originator

            // Must run before the checks below because it fills _inputFolderPath and
            // _monitoringOption. If the configuration cannot be read, _inputFolderPath stays null
            // and the next check ends the program.
            LoadInformationFromConfig();

            #region Validate the input directory where PDF files are sent from the Host PC

            // Checked once at start-up; a folder removed later is not detected here.
            if (string.IsNullOrEmpty(_inputFolderPath) || !Directory.Exists(_inputFolderPath))
            {
                ShowMessage(MSG_DIR_MISSING, true);
                return;
            }

            #endregion Validate the input directory where PDF files are sent from the Host PC
            
            // Exactly "2" means polling; every other value, including a missing one, uses the
            // watcher.
            if (_monitoringOption == "2")
            {
                //POLLING - start timer to monitor input folder
                StartTimer();
            }
            else
            {
                //REALTIME - start folder monitoring
                // GetFullPath gives the watcher the path with the platform's separators.
                _pDocWatcher.Path = Path.GetFullPath(_inputFolderPath);
                // The watcher reports several kinds of change, but only the Created event has a
                // handler.
                _pDocWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
                // Only names matching *.pdf raise events.
                _pDocWatcher.Filter = "*.pdf";
                // Binding the watcher to the hidden form marshals Created events onto the UI
                // thread. Because of that, documents are handled one at a time. The form needs its
                // handle for that; without one Mono raises no events at all.
                IntPtr frmHandle = frm.Handle;
                _pDocWatcher.SynchronizingObject = frm;

                _pDocWatcher.Created += new FileSystemEventHandler(OnPDFCopied);
                // Events are enabled last, after the handler is attached, so no created file is
                // missed between the two steps.
                _pDocWatcher.EnableRaisingEvents = true;
            }

            #region Start the Idle Screen Display

            // Started only if no idle screen process exists and its executable sits next to this
            // one.
            StartIdleScreenDisplay();

            #endregion Start the Idle Screen Display

            DisplayNotificationIcon();
            _appExit = false;

            #region Start Windows application loop

            // Runs without a main form, so the loop continues until Application.Exit is called
            // from the tray menu.
            Application.Run();

            #endregion Start Windows application loop
        }

        /// <summary>
        /// Handler for the Application ThreadExit event.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event arguments</param>
        private static void Application_ThreadExit(object sender, EventArgs e)
        {
            // ThreadExit also fires when the loop ends for other reasons, so the cleanup is tied
            // to _appExit.
            if (log.IsDebugEnabled) { log.Debug("In Application_ThreadExit"); }

            // When exiting on purpose, this kills the idle screen and tablet processes and
            // disposes the tray icon so it disappears from the notification area.
            if (_appExit)
            {
                #region Kill IdleScreen instance

                if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen").Length > 0)
                {
                    foreach (Process process in ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen"))
                    {
                        process.Kill();
                    }
                }
                #endregion Kill IdleScreen instance

                #region Kill pDoc Signer instance

                if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD").Length > 0)
                {
                    foreach (Process process in ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD"))
                    {
                        process.Kill();
                    }
                }

                #endregion pDoc Signer instance

                #region Dispose notification icon

                if (_notify != null)
                {
                    _notify.Dispose();
                }

                #endregion Dispose notification icon
            }
        }

        /// <summary>
        /// Method to handle the Exit context menu click event
        /// </summary>
        /// <param name="sender">passed by default when the event is raised</param>
        /// <param name="e">passed by default when the event is raised</param>
        private static void _mnuExitApplication_Click(object sender, EventArgs e)
        {
            // Set before the prompt so the ThreadExit cleanup runs once Application.Exit is
            // reached.
            _appExit = true;

            // The confirmation appears only in pipe mode while a document is waiting. In dialog
            // mode, or with no pending document, the program exits at once.
            if (_hideOperatorConfirmWindow && _isPdfPushed)
            {
                DialogResult result = MessageBox.Show(MSG_CLOSE_ORIGINATOR, _caption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    #region Delete the PDF and annotation XML if exists

                    // Removes the local copy and the annotation XML with the same base name; for
                    // example, Documents\form.pdf also removes Documents\form.xml.
                    if (File.Exists(_sentPDFPath))
                    {
                        File.Delete(_sentPDFPath);
                        // Cutting at the last '.' strips the extension; SignPDF always builds this
                        // path with a .pdf suffix.
                        string pdfPath = _sentPDFPath.Remove(_sentPDFPath.LastIndexOf('.')); ;
                        if (File.Exists(pdfPath + ".xml"))
                        {
                            Thread.Sleep(500);
                            File.Delete(pdfPath + ".xml");
                        }
                    }

                    #endregion Delete the PDF and annotation XML if exists
                }
                else
                {
                    // Answering No keeps the program running and leaves the session untouched.
                    return;
                }
            }

            // Ends Application.Run, which raises ThreadExit and its cleanup.
            Application.Exit();
        }

        /// <summary>
        /// Method to respond to file creation events raised by the FileSystemWatcher
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void OnPDFCopied(Object source, FileSystemEventArgs e)
        {
            try
            {
                if (log.IsDebugEnabled) { log.Debug("OnPDFCopied :: PDF file created time :: " + DateTime.Now.ToString()); }

                // Short pause between the created event and the file checks that follow.
                Thread.Sleep(100);

                string pdfFilePath = string.Empty;

                // A null argument marks a call from the polling timer, which passes the full file
                // path as the source object.
                if (e == null)
                {
                    pdfFilePath = Convert.ToString(source);
                }
                else
                {
                    // The created name is queued and then dequeued at once. Because watcher events
                    // arrive one at a time on the form's thread, the name dequeued is the one just
                    // added.
                    if (e.ChangeType == WatcherChangeTypes.Created)
                    {
                        // add the file in the queue
                        _pdfQueue.Enqueue(e.Name);
                    }
                    _pdfFileName = (string)_pdfQueue.Dequeue();

                    // The path is combined with the configured folder text, not the full path
                    // given to the watcher.
                    pdfFilePath = Path.Combine(_inputFolderPath, _pdfFileName);
                }

                // SignPDF blocks until the document is finished (ShowDialog or the event wait), so
                // the next watcher event waits behind it.
                SignPDF(pdfFilePath);
            }
            catch (IOException ex)
            {
                // Only IOException is caught here; SignPDF catches and logs its own exceptions.
                if (log.IsDebugEnabled) { log.Debug("OnPDFCopied Exception = " + ex.Message); }
            }
        }

        /// <summary>
        /// Method to respond to file creation events raised by the System.Timers.Timer
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void OnPDFCopiedTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            // Raised on a thread-pool thread, because the polling timer has no synchronizing
            // object.
            DirectoryInfo directory = new DirectoryInfo(_inputFolderPath);
            FileInfo[] files = directory.GetFiles("*.pdf");

            if (files.Count() > 0)
            {
                if (log.IsDebugEnabled) { log.Debug("OnPDFCopiedTimedEvent :: Document received. Stop polling and proceed for signing."); }
                
                // Stopped so no other tick starts a second session while this one is being signed.
                _timerFileMonitor.Stop();

                // The oldest file by creation time is handled first. For example, with a.pdf
                // created before b.pdf, a.pdf is signed now and b.pdf on a tick after the timer
                // restarts.
                FileInfo firstFileInfo = directory.GetFiles("*.pdf").OrderBy(f => f.CreationTime).First();
                // The full path is passed as the source with null event arguments, which
                // OnPDFCopied treats as a polling call.
                OnPDFCopied(firstFileInfo.FullName, null);

                if (log.IsDebugEnabled) { log.Debug("OnPDFCopiedTimedEvent :: Signing process completed. Start polling."); }

                // Polling restarts only after the whole signing flow has returned.
                _timerFileMonitor.Start();
            }
        }

        /// <summary>
        /// Method to display system tray icon
        /// </summary>
        private static void DisplayNotificationIcon()
        {
            // The tray icon's only menu item is Exit, which is wired to _mnuExitApplication_Click.
            _notify = new NotifyIcon();

            _notify.Icon = Resources.pDocAnnotatorDuo;

            ContextMenuStrip cmenu = new ContextMenuStrip();
            ToolStripMenuItem mnuExitApplication = new ToolStripMenuItem();
            mnuExitApplication.Text = "Exit pDoc Annotator Duo";
            mnuExitApplication.Click += new System.EventHandler(_mnuExitApplication_Click);
            cmenu.Items.Add(mnuExitApplication);

            // Context Menu
            _notify.ContextMenuStrip = cmenu;
            _notify.Visible = true;

            // BallonTips
            _notify.BalloonTipText = "pDoc Annotator Duo";
            _notify.ShowBalloonTip(20);
        }

        /// <summary>
        /// Method to perform signing functionality
        /// </summary>
        /// <param name="timerPdfFilePath"></param>
        private static void SignPDF(string timerPdfFilePath)
        {
            try
            {
                #region Create local PDF file path

                string pdfFilePath = string.Empty;
                string fileNameFromServer;

                // Both callers pass a path, so the queue branch runs only on an empty argument; it
                // dequeues a name and joins it to the input folder with a backslash.
                if (string.IsNullOrEmpty(timerPdfFilePath))
                {
                    fileNameFromServer = (string)_pdfQueue.Dequeue();
                    pdfFilePath = _inputFolderPath + "\\" + fileNameFromServer;
                }
                else
                {
                    pdfFilePath = timerPdfFilePath;
                }

                #endregion Create local PDF file path

                #region Validate the PDF file

                // Checks run in order: the file exists, it is not read-only, it is not hidden, and
                // its name has no '~'. Each failure shows a message and returns, leaving the file
                // in the input folder. For example, "Consent~2.pdf" is rejected.
                if (!File.Exists(pdfFilePath))
                {
                    ShowMessage(MSG_NOT_EXIST_DOCUMENT_PATH, false);
                    return;
                }

                bool isReadOnly = ((File.GetAttributes(pdfFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
                if (isReadOnly)
                {
                    ShowMessage(MSG_DOCUMENT_READONLY, false);
                    return;
                }

                bool isHidden = ((File.GetAttributes(pdfFilePath) & FileAttributes.Hidden) == FileAttributes.Hidden);
                if (isHidden)
                {
                    ShowMessage(MSG_DOCUMENT_HIDDEN, false);
                    return;
                }

                string pdfFileName = Path.GetFileNameWithoutExtension(pdfFilePath);
                if (pdfFileName.Contains("~"))
                {
                    ShowMessage(MSG_DOCUMENT_NAME_SPECIAL_CHAR, false);
                    return;
                }

                #endregion Validate the PDF file

                #region Validate the signature parameter file

                // SignatureParam.xml must exist under pDoc Annotator Duo in the common application
                // data folder; only its presence is checked here.
                string defConfigFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                defConfigFilePath += @"\pDoc Annotator Duo\SignatureParam.xml";
                if (!File.Exists(defConfigFilePath))
                {
                    ShowMessage(MSG_NOT_EXIST_PARAMETER_FILE, false);
                    return;
                }
                #endregion Validate the signature parameter file

                #region Check whether the GemView tablet display is not displaying a signature form.

                // The display counts as busy whenever any pDocAnnotatorDuoTD process exists, so
                // one session at a time reaches the display.
                bool isTabletDisplayBusy = CheckClientBusyStatus();
                if (isTabletDisplayBusy)
                {
                    ShowMessage(MSG_CLIENT_BUSY, true);
                    return;
                }

                #endregion Check whether the GemView tablet display is not displaying a signature form.

                #region Validate the pDocSigner's application path

                // The tablet application is expected next to this program's executable.
                string strExePath = Assembly.GetEntryAssembly().Location;
                strExePath = Path.GetDirectoryName(strExePath);
                strExePath = Path.Combine(strExePath, "pDocAnnotatorDuoTD.exe");

                if (!File.Exists(strExePath))
                {
                    ShowMessage(MSG_PDOCSIGNER_MISSING, true);  
                    return;
                }
                #endregion Validate the pDocSigner's application path

                //Get the Tablet Display information
                bool isGemReaderAvailable = GetTabletDisplayInformation();
                if (!isGemReaderAvailable)
                {
                    return;
                }


                #region Create the Documents folder in the pDoc Annotator Duo application data folder if not exist.

                // The Documents folder lives under the same base folder as the configuration file
                // and is created on first use.
                string strPDFFolder = GetApplicationPath() + "\\Documents";
                if (!Directory.Exists(strPDFFolder))
                {
                    Directory.CreateDirectory(strPDFFolder);
                }

                #endregion Create the Documents folder in the pDoc Annotator Duo application data folder if not exist.

                #region Create a copy of PDF file in the Application path

                //create local pdf file path
                string fileName = Path.GetFileNameWithoutExtension(pdfFilePath);
                // The copy keeps the base name and forces a .pdf extension; overwrite is on, so an
                // earlier copy with the same name is replaced.
                string localPDFPath = strPDFFolder + "\\" + fileName + ".pdf";

                //copy pdf to local folder
                File.Copy(pdfFilePath, localPDFPath, true);

                #endregion Create a copy of PDF file in the Application path

                #region Kill IdleScreen instance

                // The idle screen is killed before the tablet application takes over the display.
                // Only the operator-form path restarts it, through RestartIdleScreen.
                if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen").Length > 0)
                {
                    foreach (Process process in ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen"))
                    {
                        process.Kill();
                    }
                }

                #endregion Kill IdleScreen instance
                
                // The original is deleted after the copy. Polling depends on this; otherwise the
                // same oldest file would be chosen again on every tick.
                if (File.Exists(pdfFilePath))
                {
                    File.Delete(pdfFilePath);
                }
                
                #region Show Operator screen and start the pDoc Signer in the GemView Tablet Display

                // Arguments in order: local PDF path, use-display flag, display name, serial
                // number, screen number and the OSK value, each quoted. The flag is written with
                // bool.ToString, so it appears as "True".
                Process tdProcess = new Process();
                tdProcess.StartInfo.UseShellExecute = true;
                tdProcess.StartInfo.FileName = strExePath;
                string strArguments = "\"" + localPDFPath + "\" \"" + _useTabletDisplay + "\" \"" + _tabletDisplayName + "\" \"" + _tabletDisplaySerialNumber + "\" \"" + _ScreenNumber + "\" \"" + _OskValue + "\"" ;
                tdProcess.StartInfo.Arguments = strArguments;
                Trace.Write("pDoc Auto :: Before starting TD :: " + DateTime.Now.ToString());

                // Start returns true when a new process was launched; only then is the operator
                // form shown.
                bool sentPdfToTabletDisplay = tdProcess.Start();

                if (!_hideOperatorConfirmWindow)
                {
                    //Show operator confirm dialog

                    if (log.IsDebugEnabled) { log.Debug("SignPDF :: Show Operator confirm dialog "); }

                    #region Show originator form

                    if (sentPdfToTabletDisplay)
                    {
                        frmpDocAutoOriginator originatorForm = new frmpDocAutoOriginator();
                        // The form opens at the first screen's working area and receives the
                        // configuration through its fields. ShowDialog blocks this thread until
                        // the operator closes it.
                        originatorForm.Location = Screen.AllScreens[0].WorkingArea.Location;
                        originatorForm._sentPDFPath = localPDFPath;
                        originatorForm.FileNamingOption = _fileNamingOption;
                        originatorForm._firstNameLabel = _firstNameLabel;
                        originatorForm._lastNameLabel = _lastNameLabel;
                        originatorForm._roomNumberLabel = _roomNumberLabel;
                        originatorForm._stdDocumentName = _stdDocumentName;
                        originatorForm._displayPushPDF = _displayPushPDF;
                        originatorForm._storageFolderPath = _storageFolderPath;
                        originatorForm._displayReceivedPDF = _displayReceivedPDF;
                        originatorForm._printOption = _printOptions;
                        originatorForm._displayPrintDialog = _displayPrintDialog;
                        originatorForm.ShowOperatorConfirmDialog = _showOperatorConfirmDialog;
                        originatorForm.CancelledDoc = _cancelledDoc;
                        // Cleared so the idle screen restart after the form is not skipped.
                        _appExit = false;
                        originatorForm.ShowDialog();
                        #region Restart the Idle Screen Display

                        RestartIdleScreen();

                        #endregion Restart the Idle Screen Display
                    }

                        #endregion Show originator form
                }
                else
                {
                    //Not showing operator confirm dialog
                    if (log.IsDebugEnabled) { log.Debug("SignPDF :: Do not show Operator confirm dialog "); }

                    // Set before the timer and the pipe start because both of their callbacks read
                    // it.
                    _sentPDFPath = localPDFPath;

                    // A timeout of 0 means no timer, so the wait ends only through the pipe.
                    if (_signingTimeout != 0)
                    {
                        //start the timer to wait for the response									 
                        if (log.IsDebugEnabled) { log.Debug("SIGNING SESSION TIMER STARTING TIME = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)); }
                        if (log.IsDebugEnabled) { log.Debug("Signing session timeout period = " + _signingTimeout.ToString()); }

                        // One-shot timer: the due time is _signingTimeout and the period is
                        // Infinite, so 600000 fires once after ten minutes.
                        _timer = new System.Threading.Timer(new TimerCallback(OnSigningTimeout), null, _signingTimeout, System.Threading.Timeout.Infinite);
                    }

                    // Created after the tablet application starts. With Asynchronous,
                    // BeginWaitForConnection returns at once and WaitForConnectionCallBack runs on
                    // a pool thread when a client connects.
                    _pipeServer = new NamedPipeServerStream("pDocNPIPE1", PipeDirection.In, -1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                    _NPipeAsyncResult = _pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), _pipeServer);

                    #region Push the PDF

                    // The pushed view uses a temp copy named with Environment.TickCount, for
                    // example form plus 123456 plus .tmp, so repeated pushes of the same name do
                    // not collide with each other or with the local copy.
                    if (_displayPushPDF == "1")
                    {
                        string tempPDFPath = Path.GetTempPath();
                        string filename = Path.GetFileNameWithoutExtension(localPDFPath);

                        tempPDFPath = tempPDFPath + filename + Environment.TickCount.ToString() + ".tmp";
                        File.Copy(localPDFPath, tempPDFPath, true);

                        DisplayPushPDFInReadOnly(tempPDFPath, filename);

                    }


                    #endregion
                    // Raised just before the wait so the tray Exit item knows a session is
                    // pending.
                    _isPdfPushed = true;
                    if (log.IsDebugEnabled) { log.Debug("SignPDF :: Wait for until the response received from GemView Tablet Display. "); }

                    // Blocks the calling thread (the form's thread in watcher mode, a pool thread
                    // in polling mode) until the pipe callback or the timeout sets the event.
                    _oSignalEvent.WaitOne();

                    _isPdfPushed = false;

                    if (log.IsDebugEnabled) { log.Debug("SignPDF :: Response received from GemView Tablet Display. Proceed for next document."); }
                    
                    // A manual-reset event stays signalled, so without this Reset the next
                    // document's WaitOne would return at once.
                    _oSignalEvent.Reset();
                }

                #endregion Show Operator screen and start the pDoc Signer in the GemView Tablet Display
            }
            catch (Exception ex)
            {
                // Exceptions in the flow are only logged; the method then returns to the monitor.
                if (log.IsDebugEnabled) { log.Debug("SignPDF Exception = " + ex.Message); }
            }
        }

        /// <summary>
        /// Timer call back function
        /// </summary>
        /// <param name="obj"></param>
        private static void OnSigningTimeout(object obj)
        {
            try
            {
                if (log.IsDebugEnabled) { log.Debug("in OnSigningTimeout"); }
                if (log.IsDebugEnabled) { log.Debug("SIGNING SESSION TIMER OUT TIME = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)); }

                // Disposed first so the one-shot timer cannot fire again for this session.
                if (_timer != null)
                {
                    _timer.Dispose();
                }

                if (log.IsDebugEnabled) { log.Debug("OnSigningTimeout :: Before terminating the pDocSigner application in the Tablet Display"); }

                // The local copy and its XML are removed before the tablet and keyboard processes
                // are killed.
                DeleteFile(_sentPDFPath);
                
                TerminateSigner();

                if (log.IsDebugEnabled) { log.Debug("OnSigningTimeout :: After terminating signing session"); }

                // Set last so SignPDF wakes only after the cleanup has finished.
                _oSignalEvent.Set();

                if (log.IsDebugEnabled) { log.Debug("Out OnSigningTimeout"); }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("OnSigningTimeout :: EXCEPTION = " + ex.Message); }
            }
        }

        /// <summary>
        /// Deletes a PDF and the XML with the same base name. If the PDF does not exist, nothing is
        /// deleted, even when an XML is present. Failures are logged and not rethrown.
        /// </summary>
        private static void DeleteFile(string pdfFilePath)
        {
            try
            {
                #region Delete Source PDF File

                if (File.Exists(pdfFilePath))
                {
                    Thread.Sleep(200);
                    File.Delete(pdfFilePath);
                    string pdfPath = pdfFilePath.Remove(pdfFilePath.LastIndexOf('.')); ;
                    if (File.Exists(pdfPath + ".xml"))
                    {
                        Thread.Sleep(500);
                        File.Delete(pdfPath + ".xml");
                    }
                }

                #endregion Delete Source PDF File
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("DeleteFile :: EXCEPTION = " + ex.Message); }
            }

        }



        /// <summary>
        /// Closes the existing GemView Tablet Display signing session
        /// </summary>
        private static void TerminateSigner()
        {
            try
            {
                #region Kill pDoc Signer instance

                // Every pDocAnnotatorDuoTD process is killed, not only the one started for this
                // document.
                if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD").Length > 0)
                {
                    foreach (Process process in ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD"))
                    {
                        process.Kill();
                    }
                }

                #endregion pDoc Signer instance

                #region Kill On Screen Keyboard instance if it has been started

                // The on-screen keyboard is looked up with the standard Process API by its process
                // name "osk".
                if (Process.GetProcessesByName("osk").Length > 0)
                {
                    foreach (Process process in Process.GetProcessesByName("osk"))
                    {
                        process.Kill();
                    }
                }

                #endregion Kill On Screen Keyboard instance if it has been started

            }
            catch (Exception e)
            {
                if (log.IsDebugEnabled) { log.Debug("TerminateTD Exception = " + e.Message); }
            }
        }

        /// <summary>
        /// Sets the error status
        /// </summary>
        private static void SetErrorStatus()
        {
            // Kills the signing processes and pauses 200 ms before the caller continues.
            TerminateSigner();
            Thread.Sleep(200);
        }

        /// <summary>
        /// Call back from the pDocAnnotatorDuoTD application to notify that signing is complete
        /// </summary>
        /// <param name="iar"></param>
        private static void WaitForConnectionCallBack(IAsyncResult iar)
        {
            try
            {
                // A null pipe field ends the session by killing the tablet processes, without
                // reading any status.
                if (_pipeServer == null)
                {
                    if (log.IsDebugEnabled) { log.Debug("WaitForConnectionCallBack :: NamedPipe disconnected !!!!!!!!!!"); }
                    SetErrorStatus();
                    return;
                }

                // AsyncState is the server passed to BeginWaitForConnection.
                NamedPipeServerStream npss = (NamedPipeServerStream)iar.AsyncState;

                //Complete the connection
                npss.EndWaitForConnection(iar);

                // One read of at most 100 bytes, so the whole status must fit. For example,
                // "DONE~abc" is 8 bytes, and anything past 100 bytes is not read.
                Byte[] buffer = new Byte[100];
                MemoryStream stream = new MemoryStream();

                //Read Pipe
                int size = npss.Read(buffer, 0, buffer.Length);

                //Copy to MemorStream
                stream.Write(buffer, 0, size);

                // The pipe is closed after the read; each session uses its own pipe instance.
                Thread.Sleep(500);
                npss.Close();
                npss = null;
                //get stream
                if (stream.Length <= 0)
                {
                    if (log.IsDebugEnabled) { log.Debug("WaitForConnectionCallBack :: Status receive from pScribAnnotatorDuoTD is empty !!!!!!!!!!"); }

                    stream.Close();
                    SetErrorStatus();

                    TimerCancel();
                    _oSignalEvent.Set();
                    return;
                }

                string strStatus = string.Empty;
                // Decoded as ASCII with NUL characters stripped before the status is compared.
                strStatus = Encoding.ASCII.GetString(stream.ToArray()).Replace("\0", string.Empty);
                stream.Close();


                if (log.IsDebugEnabled) { log.Debug("WaitForConnectionCallBack :: Status received from pDocAnnotatorDuoTD = " + strStatus); }

                //split the status and the document open password, if sent by TD
                string[] statusWithPwd = null;
                // Only a status with exactly two '~' parts is split. "DONE~pw" gives status DONE
                // and password "pw"; "DONE~a~b" has three parts, stays whole and lands in the
                // unexpected-status branch.
                if (strStatus.Contains('~'))
                {
                    statusWithPwd = strStatus.Split('~');
                    if (statusWithPwd.Length == 2)
                    {
                        strStatus = statusWithPwd[0];
                        _openPwd = statusWithPwd[1];
                    }
                }

                // Success or an unchanged form both lead to certification and storage. The timeout
                // timer is cancelled first so it cannot delete the file while it is being
                // processed.
                if (strStatus == "DONE" || strStatus == "FORMUNCHANGED")
                {
                    if (log.IsDebugEnabled) { log.Debug("WaitForConnectionCallBack :: DONE or FORMUNCHANGED status received "); }

                    TimerCancel();
                    
                    if (log.IsDebugEnabled) { log.Debug("WaitForConnectionCallBack :: DONE or FORMUNCHANGED status received "); }

                    TimerCancel();

                    //Certify the PDF Document
                    bool certifySuccess = CertifyPDFDocument();
                    if (!certifySuccess)
                    {
                        if (log.IsDebugEnabled) { log.Debug("WaitForConnectionCallBack :: Unable to certify the PDF document."); }
                    }

                    //Store PDF to the designated destination.
                    bool pdfStorageSuccess = StorePDFToDestination();
                    // If storage fails, the tablet processes are killed and SignPDF is released
                    // without the usual pause.
                    if (!pdfStorageSuccess)
                    {
                        SetErrorStatus();
                        _oSignalEvent.Set();
                        return;
                    }

                    Thread.Sleep(200);
                    // Short pause, then SignPDF is released to accept the next document.
                    _oSignalEvent.Set();
                }
                else if (strStatus == "CANCEL")
                {
                    #region Signing Cancelled by document signer

                    if (log.IsDebugEnabled) { log.Debug("WaitForConnectionCallBack :: CANCEL status received "); }

                    // The system-modal notice runs on this callback thread, so SignPDF stays
                    // blocked until the operator clicks OK.
                    if (_cancelledDoc)
                    {
                        MessageBox.Show(MSG_CANCELLED_DOCUMENT, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MB_SYSTEMMODAL);
                    }

                    TimerCancel();
                    // A cancelled session removes the local copy and its XML; nothing is stored.
                    DeleteFile(_sentPDFPath);
                    _oSignalEvent.Set();

                    #endregion Signing Cancelled by document signer
                }
                else if (strStatus == "ERROR")
                {
                    #region Signing error
                    if (log.IsDebugEnabled) { log.Debug("WaitForConnectionCallBack :: ERROR status received "); }

                    // ERROR gets the same cleanup as CANCEL but shows no message.
                    TimerCancel();
                    DeleteFile(_sentPDFPath);
                    _oSignalEvent.Set();
                    #endregion Signing error
                }
                else
                {
                    //un expected status received
                    if (log.IsDebugEnabled) { log.Debug("WaitForConnectionCallBack :: Unexpected error status received = " + strStatus); }
                    // Any other status kills the tablet processes but leaves the local files in
                    // the Documents folder.
                    TimerCancel();
                    SetErrorStatus();
                    _oSignalEvent.Set();
                    return;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("WaitForConnectionCallBack :: EXCEPTION = " + ex.Message); }
            }
        }


        /// <summary>
        /// Certifiy the document signed by the Signer
        /// </summary>
        /// <returns></returns>
        private static bool CertifyPDFDocument()
        {
            try
            {
                PDFDocument pdfDocument = null;

                // If the local copy does not exist, nothing is certified and the method still
                // returns true.
                if (File.Exists(_sentPDFPath))
                {
                    //Read the document to be certified.
                    byte[] pdfData = File.ReadAllBytes(_sentPDFPath);
                    // The file is first opened without a password. If the SDK reports "Bad user
                    // password" and a password came with the status, it is retried with that
                    // password; a second "Bad user password" returns false.
                    try
                    {
                        pdfDocument = new PDFDocument(pdfData);
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message == "Bad user password" && !string.IsNullOrEmpty(_openPwd))
                        {
                            try
                            {
                                pdfDocument = new PDFDocument(pdfData, _openPwd);
                            }
                            catch (Exception innerEx)
                            {
                                if (innerEx.Message == "Bad user password")
                                {
                                    if (log.IsDebugEnabled) { log.Debug("CertifyPDFDocument :: " + innerEx.Message); }
                                    return false;
                                }
                            }
                        }
                    }

                    //Add the document to be signed to the Signing library
                    PDFSign pdfSign = new PDFSign(pdfDocument);

                    // get the Registry values do decryption
                    UpdateRegistry _objUpdateRegistry = new UpdateRegistry();

                    // The certificate path and encrypted password come from the registry helper;
                    // an empty or null "Cert Path" triggers CopyCertDetails and a second read.
                    Dictionary<string, Object> registryValues = _objUpdateRegistry.GetRegistryValues();

                    string certPath = "";

                    certPath = (string)registryValues["Cert Path"];

                    if (certPath == String.Empty || certPath == null)
                    {
                        _objUpdateRegistry.CopyCertDetails();

                        registryValues = null;
                        registryValues = _objUpdateRegistry.GetRegistryValues();
                        certPath = string.Empty;
                        certPath = (string)registryValues["Cert Path"];


                    }

                    // The stored certificate password is decrypted before use.
                    string certPwd = _objUpdateRegistry.DecryptData((string)registryValues["Cert Password"], true);
                    //attach the certificate,if exist.
                    if (File.Exists(certPath))
                    {
                        pdfSign.Store.StoreType = StoreTypes.PFXStore;
                        pdfSign.Store.PFXData = File.ReadAllBytes(certPath); ;
                        pdfSign.Store.Password = certPwd;
                    }

                    // Location and reason are set to empty text on the signature.
                    pdfSign.Signature.Location = string.Empty;
                    pdfSign.Signature.Reason = string.Empty;


                    // Certify returns the new bytes. A null result returns false and leaves the
                    // file unchanged; otherwise the local copy is overwritten in place.
                    pdfData = pdfSign.Certify();
                    if (pdfData == null){ return false;}

                    File.WriteAllBytes(_sentPDFPath, pdfData);

                    Thread.Sleep(200);
                }

                return true;
            }
            catch(Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("CertifyPDFDocument :: EXCEPTION = " + ex.Message); }
                return false;
            }
        }

        /// <summary>
        /// Timer Cancellation
        /// </summary>
        private static void TimerCancel()
        {
            // Runs only when a timeout is configured. The timer is disposed but the field is not
            // cleared, and callers may reach this more than once in a session.
            if (_signingTimeout != 0)
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                }
                if (log.IsDebugEnabled) { log.Debug("Timer cancelled."); }
            }
        }

        /// <summary>
        /// Stores the PDF to the designated output folder
        /// </summary>
        /// <returns></returns>
        private static bool StorePDFToDestination()
        {
            try
            {
                if (log.IsDebugEnabled) { log.Debug("In StorePDFToDestination"); }

                // The pointer is moved to a fixed point (840, 500) and set to the arrow cursor
                // before storage begins.
                Cursor.Position = new System.Drawing.Point(840, 500);
                Cursor.Current = Cursors.Arrow;
                // An empty session path means there is nothing to store; an error is shown and
                // false is returned.
                if (string.IsNullOrEmpty(_sentPDFPath))
                {
                    ShowMessage(MSG_SOURCE_PDFPATH_MISSING_ANNOTATOR, true);
                    return false;
                }

                // Literal D, the eight-digit date, literal T and the six-digit 24-hour time,
                // formatted with the invariant culture; uppercase D and T are not custom format
                // specifiers, so they are copied as they are.
                string receivedTime = DateTime.Now.ToString("DyyyyMMddTHHmmss", CultureInfo.InvariantCulture);
                // The rename stays in the folder of the local copy, found by cutting at the last
                // backslash.
                string destinationPDFFolder = _sentPDFPath.Remove(_sentPDFPath.LastIndexOf('\\'));
                string pdfFileName = Path.GetFileNameWithoutExtension(_sentPDFPath);
                // The target name depends on the naming option; see UpdatePDFFileName.
                string pdfNewFileName = UpdatePDFFileName(pdfFileName, receivedTime);

               

                string storagePDFFile = _storageFolderPath;
                if (!Directory.Exists(storagePDFFile))
                {
                        Directory.CreateDirectory(storagePDFFile);
                }
                storagePDFFile = storagePDFFile + "\\" + pdfNewFileName + ".pdf";


                string certifiedPDFFile = destinationPDFFolder + "\\" + pdfNewFileName + ".pdf";
                
                string certifiedXMLFile = destinationPDFFolder + "\\" + pdfNewFileName + ".xml";
                string sourceXMLFile = destinationPDFFolder + "\\" + pdfFileName + ".xml";

                #region Taking copy of PDF and XML with the updated file name

                // Options other than "3" add the time stamp, so the names differ and the PDF and
                // its XML are renamed by copy-then-delete. Option "3" keeps the same name and
                // skips this step.
                if (string.Compare(_sentPDFPath, certifiedPDFFile) != 0)
                {
                    if (File.Exists(_sentPDFPath))
                    {
                        File.Copy(_sentPDFPath, certifiedPDFFile, true);
                        Thread.Sleep(200);
                        File.Delete(_sentPDFPath);
                    }

                    if (File.Exists(sourceXMLFile))
                    {
                        File.Copy(sourceXMLFile, certifiedXMLFile, true);
                        Thread.Sleep(200);
                        File.Delete(sourceXMLFile);
                    }
                }

                #endregion Taking copy of PDF and XML with the updated file name

                #region Copy the certified PDF to master folder

                try
                {
                    // The stored copy overwrites any file with the same name in the storage
                    // folder; a failed copy returns false.
                    File.Copy(certifiedPDFFile, storagePDFFile, true);
                }
                catch (Exception ex)
                {
                    if (log.IsDebugEnabled) { log.Debug("StorePDFToDestination :: PDF storage path error2 = " + ex.Message); }
                    return false;
                }
                #endregion Copy the certified PDF to master folder

                #region Taking temp copy of PDF to print the document

                // Printing uses its own temp copy, named with TickCount, so the stored and local
                // files are not held open by the printer.
                string tempCertifiedPDFFile = Path.GetTempPath() + "\\" + Path.GetFileNameWithoutExtension(certifiedPDFFile) + Environment.TickCount.ToString() + ".tmp";

                File.Copy(certifiedPDFFile, tempCertifiedPDFFile, true);
                Thread.Sleep(200);

                #endregion  Taking temp copy of PDF to print the document

                // Printing runs before the optional viewer; both read separate copies.
                PrintPDFDocument(tempCertifiedPDFFile);

                if (_displayReceivedPDF == "1")
                {
                    Thread.Sleep(200);
                    // The viewer opens the copy in the storage folder, not the local or temp copy.
                    DisplayRecievedDocument(storagePDFFile);
                }

                if (log.IsDebugEnabled) { log.Debug("Out StorePDFToDestination"); }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("StorePDFToDestination :: EXCEPTION = " + ex.Message); }

                return false;
            }

        }

        /// <summary>
        /// Launches pDoc Signer for displaying the received  document
        /// </summary>
        /// <param name="pdfPath"></param>
        private static void DisplayRecievedDocument(string pdfPath)
        {
            try
            {
                // Launches the viewer from the pDoc Signer subfolder with the quoted path, the
                // fixed flags "true false" and the quoted file name as display text. The process
                // is not waited for.
                string fileName = Path.GetFileName(pdfPath);
                Process process = new Process();
                process.StartInfo.FileName = Application.StartupPath + @"\pDoc Signer\pDoc Signer.exe";
                process.StartInfo.Arguments = "\"" + pdfPath + "\" " + "true false " + "\"" + fileName + "\"";
                process.Start();

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("DisplayRecievedDocumentInReadOnly :: Exception = " + ex.Message); }
            }
        }

        /// <summary>
        /// Prints the received document
        /// </summary>
        /// <param name="pdfPath"></param>
        private static void PrintPDFDocument(string pdfPath)
        {
            try
            {
                // Created before the option checks so Print has an encoder for the password bytes.
                _encoding = new ASCIIEncoding();
                if (!string.IsNullOrEmpty(_printOptions))
                {
                    // "1" skips printing. "2" and "3" both call Print with showPrintDialog false,
                    // so every page prints without a dialog; any other value does nothing.
                    if (_printOptions == "1")
                    {
                        // NEVER PRINT OPTION					
                        if (log.IsDebugEnabled) { log.Debug("PrintDocument :: Print Option NEVER PRINT selected. Hence printing is not allowed."); }
                    }
                    else if (_printOptions == "2")
                    {
                        // ASKBEFOR PRINT OPTION
                        if (log.IsDebugEnabled) { log.Debug("PrintDocument :: Print Option ASK BEFORE PRINT selected."); }
                        Print(pdfPath, false);
                    }
                    else if (_printOptions == "3")
                    {
                        // ALWAYS PRINT OPTION
                        if (log.IsDebugEnabled) { log.Debug("PrintDocument :: Print Option ALWAYS PRINT selected."); }
                        Print(pdfPath, false);
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("PrintDocument :: EXCEPTION = " + ex.Message); }
            }
        }

        /// <summary>
        /// Prints all the pages of the given document
        /// </summary>
        /// <param name="pdfPath"></param>
        /// <param name="showPrintDialog"></param>
        private static void Print(string pdfPath, bool showPrintDialog)
        {
            try
            {
                // The reader is opened only to learn the page count. A "Bad user password" failure
                // is retried with the ASCII bytes of _openPwd.
                _reader = null;
                try
                {
                    _reader = new PdfReader(pdfPath);
                }
                catch (Exception ex)
                {
                    if (ex.Message == "Bad user password")
                    {
                        _reader = new PdfReader(pdfPath, _encoding.GetBytes(_openPwd));
                    }
                }

                // _reader is cleared before the open, so a failed open leaves it null.
                if (_reader == null) 
                {
                    if (log.IsDebugEnabled) { log.Debug("Print :: PdfReader object is empty. Hence return from Print!!!!!!!!!!!!. "); }
                    return;
                }

                // The page count is read and the reader closed before printing, so PdfPrint opens
                // the file on its own.
                int totalPageCount = _reader.NumberOfPages;
                if (_reader != null)
                {
                    _reader.Close();
                }

                // With a dialog, the page range comes from PrintForm; any result other than OK
                // prints nothing.
                if (showPrintDialog)
                {
                    if (log.IsDebugEnabled) { log.Debug("Print :: Show print dialog before printing the document."); }
                    PrintForm printForm = new PrintForm();
                    printForm.Location = Screen.AllScreens[0].WorkingArea.Location;
                    printForm.PageCount = totalPageCount;

                    DialogResult dlgResult = printForm.ShowDialog();

                    if (dlgResult == DialogResult.OK)
                    {
                        PdfPrint printDoc = new PdfPrint(pdfPath, printForm.FromPage, printForm.ToPage);

                        try
                        {
                            printDoc.Print();
                        }
                        catch (Exception ex)
                        {
                            // The message "The RPC server is unavailable" is logged as an
                            // unavailable printer; other print errors are logged as they are.
                            if (ex.Message == "The RPC server is unavailable")
                            {
                                if (log.IsDebugEnabled) { log.Debug(MSG_PRINTER_NOT_AVAILABLE); }
                            }
                            else
                            {
                                if (log.IsDebugEnabled) { log.Debug(ex.Message); }
                            }
                        }
                    }
                }
                else
                {
                    if (log.IsDebugEnabled) { log.Debug("Print :: Do not show print dialog before printing the document."); }
                    // Without a dialog every page prints, for example pages 1 to 3 of a three-page
                    // file.
                    PdfPrint printDoc = new PdfPrint(pdfPath, 1, totalPageCount);
                    try
                    {
                        printDoc.Print();
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message == "The RPC server is unavailable")
                        {
                            if (log.IsDebugEnabled) { log.Debug(MSG_PRINTER_NOT_AVAILABLE); }
                        }
                        else
                        {
                            if (log.IsDebugEnabled) { log.Debug(ex.Message); }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("Print :: EXCEPTION = " + ex.Message); }
            }
        }

        /// <summary>
        /// Updates the PDF file name to alotted pattern
        /// </summary>
        /// <param name="strPDFFileName"></param>
        /// <param name="receivedTime"></param>
        /// <returns></returns>
        private static string UpdatePDFFileName(string strPDFFileName, string receivedTime)
        {
            // With time stamp T, option "1" or an unknown option turns "form" into "form-T".
            // Option "2" with a standard name "Consent" gives "Consent-T", or "form-T" when that
            // name is empty. Option "3" returns "form" unchanged.
            string strPDFName = strPDFFileName;

            if (_fileNamingOption == "2" && !string.IsNullOrEmpty(_stdDocumentName))
            {
                strPDFName = _stdDocumentName;
            }
            else if (_fileNamingOption == "3")
            {
                strPDFName = strPDFFileName;
            }

            if (_fileNamingOption != "3")
            {
                strPDFName = strPDFName + "-" + receivedTime;
            }

            return strPDFName;
        }

        /// <summary>
        /// Method to restart the IdleScreen display
        /// </summary>
        private static void RestartIdleScreen()
        {
            try
            {
                // Nothing is restarted once the program is exiting.
                if (_appExit) { return; }

                if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen").Length <= 0)
                {
                    string strExePath = Assembly.GetEntryAssembly().Location;
                    strExePath = Path.GetDirectoryName(strExePath);
                    strExePath = Path.Combine(strExePath, "pDocAnnotatorDuoIdleScreen.exe");
                    if (File.Exists(strExePath))
                    {
                        // The using block disposes only the Process object; the started idle
                        // screen keeps running.
                        using (Process proc = new Process())
                        {
                            proc.StartInfo.FileName = strExePath;
                            proc.StartInfo.UseShellExecute = true;
                            proc.Start();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("RestartIdleScreen :: EXCEPTION " + ex.Message); }
            }
        }

        #region Private Helper Methods

        /// <summary>
        /// Loads the configuration settings stored in the config file to class level private variables
        /// </summary>
        private static void LoadInformationFromConfig()
        {
            try
            {
                #region Check for the existence of the ConfigurationData.xml file

                // The configuration lives under the common application data folder, and a default
                // file is created when none exists.
                string strConfigFilePath = GetApplicationPath() + "\\ConfigurationData.xml";
                
                bool configFilePresent = File.Exists(strConfigFilePath);
                if (!configFilePresent)
                {
                    configFilePresent = CreateConfigurationFile(strConfigFilePath);
                }

                // If the file can neither be found nor created, loading stops and every field
                // keeps its default.
                if (!configFilePresent)
                {
                    ShowMessage(MSG_CONFIGFILE_MISSING, true);
                    return; //Stop loading the information and exit the function
                }

                XmlDocument configDoc = new XmlDocument();
                configDoc.Load(strConfigFilePath);

                #endregion Check for the existence of the ConfigurationData.xml file
                
                #region Retrieve the folder locations from the Administrator to the class level private variables

                // XPath expressions taken from the document root; each names one setting element.
                string strpStorageFolderPath = "pDocAnnotatorDuoInformation/DocumentOptions/StorageFolderPath";
                string strpInputFolderPath = "pDocAnnotatorDuoInformation/DocumentOptions/InputFolderPath";

                string strpSignerFileNamingOption = "pDocAnnotatorDuoInformation/FileNaming/FileNamingOption";
                string strpSignerFirstNameLabel = "pDocAnnotatorDuoInformation/FileNaming/FirstNameLabel";
                string strpSignerLastNameLabel = "pDocAnnotatorDuoInformation/FileNaming/LastNameLabel";
                string strpSignerRoomNumberLabel = "pDocAnnotatorDuoInformation/FileNaming/RoomNumberLabel";
                string strpSignerStdDocName = "pDocAnnotatorDuoInformation/FileNaming/StandardDocName";
                string strpSignerPushPDF = "pDocAnnotatorDuoInformation/Operator/DisplayPushPDF";
                string strpSignerReceivedPDF = "pDocAnnotatorDuoInformation/Operator/DisplayReceivedPDF";
                string strpSignerPrintPDF = "pDocAnnotatorDuoInformation/Operator/DocumentPrintOption";
                string strpDisplayPrintDialog = "pDocAnnotatorDuoInformation/Operator/DisplayPrintDialog";

                string strpSignerTimeout = "pDocAnnotatorDuoInformation/Signer/SigningSessionTimeOutInMinutes";

                string strpSignerMonitoringOption = "pDocAnnotatorDuoInformation/DocumentOptions/MonitoringOption";
                string strpSignerPollingTime = "pDocAnnotatorDuoInformation/DocumentOptions/PollingTime";
                 
                string strpOperatorConfirmation = "pDocAnnotatorDuoInformation/Operator/OperatorConfirmation";
                string strpOperatorConfirmationDocCancel = "pDocAnnotatorDuoInformation/Operator/CancelledDocument";


                XmlNode DirectoryPathNode;

                DirectoryPathNode = configDoc.SelectSingleNode(strpInputFolderPath);
                if (DirectoryPathNode != null)
                {
                    _inputFolderPath = DirectoryPathNode.InnerText;
                }

                // Only an empty value gets the fallback. A missing node leaves the path null, and
                // Main then reports the folder as missing.
                if (_inputFolderPath == string.Empty)
                {
                    _inputFolderPath = GetApplicationPath() + "\\Standard Forms";
                }
                _storageFolderPath = string.Empty;
                

                XmlNode storageFolderPathNode;
        
                storageFolderPathNode = configDoc.SelectSingleNode(strpStorageFolderPath);
                // The nodes read here without a null check must exist; a missing one throws, and
                // the catch ends loading with the later settings unread.
                _storageFolderPath = storageFolderPathNode.InnerText;

                // show pdf xml - Push pdf
                XmlNode nodeShowPushPDF = configDoc.SelectSingleNode(strpSignerPushPDF);
                _displayPushPDF = Convert.ToString(nodeShowPushPDF.InnerText);

                // Show pdf xml - received pdf				
                XmlNode nodeshowRecPDF = configDoc.SelectSingleNode(strpSignerReceivedPDF);
                _displayReceivedPDF = Convert.ToString(nodeshowRecPDF.InnerText);

                // show pdf xml - print 				
                XmlNode nodeshowPDFPrint = configDoc.SelectSingleNode(strpSignerPrintPDF);
                _printOptions = Convert.ToString(nodeshowPDFPrint.InnerText);

                XmlNode nodeshowDisplayPrintDialog = configDoc.SelectSingleNode(strpDisplayPrintDialog);
                // Only "1" turns the dialog flag on; any other text turns it off.
                if (nodeshowDisplayPrintDialog.InnerText == "1")
                {
                    _displayPrintDialog = true;
                }
                else
                {
                    _displayPrintDialog = false;
                }

                #endregion Retrieve the folder locations from the Administrator to the class level private variables

                #region Retrieve the FileNaming information from the Administrator to the class level private variables

                // Values other than "1", "2" and "3" leave the naming option unset.
                XmlNode nodeFileNamingOption = configDoc.SelectSingleNode(strpSignerFileNamingOption);
                if (nodeFileNamingOption != null)
                {
                    if (nodeFileNamingOption.InnerText == "1")
                    {
                        _fileNamingOption = "1";
                    }
                    else if (nodeFileNamingOption.InnerText == "2")
                    {
                        _fileNamingOption = "2";
                    }
                    else if (nodeFileNamingOption.InnerText == "3")
                    {
                        _fileNamingOption = "3";
                    }
                }

                // The name labels are loaded only for option "1" and the standard document name
                // only for option "2".
                if (_fileNamingOption == "1")
                {
                    XmlNode nodefileFirstNameLabel = configDoc.SelectSingleNode(strpSignerFirstNameLabel);
                    if (nodefileFirstNameLabel != null)
                    {
                        _firstNameLabel = nodefileFirstNameLabel.InnerText;
                    }

                    XmlNode nodeFileLastNameLabel = configDoc.SelectSingleNode(strpSignerLastNameLabel);
                    if (nodeFileLastNameLabel != null)
                    {
                        _lastNameLabel = nodeFileLastNameLabel.InnerText;
                    }

                    XmlNode nodeFileRoomNumberLabel = configDoc.SelectSingleNode(strpSignerRoomNumberLabel);
                    if (nodeFileRoomNumberLabel != null)
                    {
                        _roomNumberLabel = nodeFileRoomNumberLabel.InnerText;
                    }
                }
                else if (_fileNamingOption == "2")
                {
                    XmlNode nodeStdDocName = configDoc.SelectSingleNode(strpSignerStdDocName);
                    if (nodeStdDocName != null)
                    {
                        _stdDocumentName = nodeStdDocName.InnerText;
                    }
                }

                #endregion Retrieve the FileNaming information from the Administrator to the class level private variables

                #region Retrieve the SigningSessionTimeOutInMinutes information from the Administrator to the class level private variables

                XmlNode nodeSignerTimeout = configDoc.SelectSingleNode(strpSignerTimeout);
                // Minutes become milliseconds, so "10" gives 600000. Convert.ToUInt32 rejects
                // negative text, and in the default unchecked context values above 71582 minutes
                // wrap around.
                _signingTimeout = Convert.ToUInt32(nodeSignerTimeout.InnerText) * 60 * 1000;

                #endregion Retrieve the SigningSessionTimeOutInMinutes information from the Administrator to the class level private variables

                #region Retrieve the MonitoringOption from the Administrator to the class level private variables

                // A missing MonitoringOption is added under DocumentOptions with value "1"
                // (watcher mode) and written back by the save at the end.
                XmlNode nodeSignerMonitoringOption = configDoc.SelectSingleNode(strpSignerMonitoringOption);
                if( nodeSignerMonitoringOption != null)
                {
                    _monitoringOption = nodeSignerMonitoringOption.InnerText;
                }
                else
                {
                    XmlElement root = configDoc.DocumentElement;
                    XmlElement documentOptionsNode = (XmlElement)root.SelectSingleNode("DocumentOptions");
                    if (documentOptionsNode != null)
                    {
                        XmlElement monitoringOptionNode = configDoc.CreateElement("MonitoringOption");
                        monitoringOptionNode.InnerText = "1";
                        _monitoringOption = monitoringOptionNode.InnerText;
                        documentOptionsNode.AppendChild(monitoringOptionNode);
                    }
                }

                #endregion Retrieve the MonitoringOption from the Administrator to the class level private variables

                #region Retrieve the PollingTime from the Administrator to the class level private variables

                // A missing PollingTime is added with value "3" and used as three seconds.
                XmlNode nodePollingTime = configDoc.SelectSingleNode(strpSignerPollingTime);
                if (nodePollingTime != null)
                {
                    _pollingTime = Convert.ToDouble(nodePollingTime.InnerText);
                }
                else
                {
                    XmlElement root = configDoc.DocumentElement;
                    XmlElement documentOptionsNode = (XmlElement)root.SelectSingleNode("DocumentOptions");
                    if (documentOptionsNode != null)
                    {
                        XmlElement pollingTimeNode = configDoc.CreateElement("PollingTime");
                        pollingTimeNode.InnerText = "3";
                        _pollingTime = Convert.ToDouble(pollingTimeNode.InnerText);
                        documentOptionsNode.AppendChild(pollingTimeNode);
                    }
                }
                #endregion Retrieve the PollingTime from the Administrator to the class level private variables

                #region Retrieve the OperatorConfirmation from the Administrator to the class level private variables

                // "1" and "2" only set the dialog flag. Any other text selects pipe mode. A
                // missing node keeps both flags false, which uses the operator form.
                XmlNode nodeOpConfirmation = configDoc.SelectSingleNode(strpOperatorConfirmation);
                if (nodeOpConfirmation != null)
                {
                    if (nodeOpConfirmation.InnerText == "1")
                    {
                        _showOperatorConfirmDialog = true;
                    }
                    else if (nodeOpConfirmation.InnerText == "2")
                    {
                        _showOperatorConfirmDialog = false;
                    }
                    else
                    {
                        _hideOperatorConfirmWindow = true;
                    }
                }

                #endregion Retrieve the OperatorConfirmation information from the Administrator to the class level private variables

                #region Retrieve the CancelledDocument information from the Administrator to the class level private variables

                // Only "1" enables the cancelled-document notice.
                XmlNode nodeOpConfirmationDocCancel = configDoc.SelectSingleNode(strpOperatorConfirmationDocCancel);
                if (nodeOpConfirmationDocCancel != null)
                {
                    if (nodeOpConfirmationDocCancel.InnerText == "1")
                    {
                        _cancelledDoc = true;
                    }
                    else
                    {
                        _cancelledDoc = false;
                    }
                }

                #endregion Retrieve the CancelledDocument information from the Administrator to the class level private variables



                // Saved on every start so elements added above persist; the file is rewritten even
                // when nothing changed.
                configDoc.Save(strConfigFilePath);
            }
            catch (Exception ex)//any Exception
            {
                if (log.IsDebugEnabled) { log.Debug("LoadInformationFromConfig Exception = " + ex.Message); }
            }
        }
              
        /// <summary>
        /// Create the configuration file if not exists.
        /// </summary>
        /// <param name="strConfigXMLPath">Configuratio file path</param>
        /// <returns>Success or failure</returns>
        private static bool CreateConfigurationFile(string strConfigXMLPath)
        {
            try
            {
                // The XML is built in a StringBuilder through XmlWriter. The using block must
                // close the writer before ToString, or the buffered output would be incomplete.
                XmlDocument configDoc = new XmlDocument();
                StringBuilder strXML = new StringBuilder();
                using (XmlWriter writer = XmlWriter.Create(strXML))
                {
                    // Default storage is a pDoc Annotator Duo folder in the user's Personal
                    // folder; the input and standard-forms folders sit under the common
                    // application data folder.
                    string sourceFolderPathDoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    sourceFolderPathDoc += "\\pDoc Annotator Duo\\";

                    string selectionFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    selectionFolderPath += "\\pDoc Annotator Duo\\Standard Forms\\";

                    string inputFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    inputFolderPath += "\\pDoc Annotator Duo\\Monitor\\";

                    string origDefaultDocumentPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    origDefaultDocumentPath += "\\pDoc Annotator Duo\\Standard Forms\\pDoc Annotator Duo Sample Document.pdf";
                    
                    
                    // Layout: one root element with DocumentOptions, FileNaming, Operator, Signer
                    // and an empty Documents section.
                    writer.WriteStartDocument();
                    writer.WriteStartElement("pDocAnnotatorDuoInformation", string.Empty);

                    writer.WriteStartElement("DocumentOptions");
                    CreateNode("StorageFolderPath", sourceFolderPathDoc, writer);
                    CreateNode("InputFolderPath", inputFolderPath, writer);
                    CreateNode("SelectionFolderPath", selectionFolderPath, writer);
                    CreateNode("OriginatorDefaultDocPath", origDefaultDocumentPath, writer);
                    CreateNode("DisplayDocFullPath", "0", writer);
                    CreateNode("MonitoringOption", "1", writer);
                    CreateNode("PollingTime", "3", writer);
                    writer.WriteEndElement();

                    writer.WriteStartElement("FileNaming");
                    CreateNode("FileNamingOption", "1", writer);
                    CreateNode("FirstNameLabel", "File name", writer);
                    CreateNode("LastNameLabel", "", writer);
                    CreateNode("RoomNumberLabel", "", writer);
                    CreateNode("StandardDocName", "", writer);
                    writer.WriteEndElement();

                    writer.WriteStartElement("Operator");
                    CreateNode("DisplayPushPDF", "0", writer);
                    CreateNode("DisplayReceivedPDF", "0", writer);
                    CreateNode("DocumentPrintOption", "2", writer);
                    CreateNode("DisplayPrintDialog", "0", writer);
                    CreateNode("OperatorConfirmation", "1", writer);
                    CreateNode("CancelledDocument", "0", writer);
                    writer.WriteEndElement();

                    writer.WriteStartElement("Signer");
                    CreateNode("IdleDisplayType", "2", writer);
                    CreateNode("DisplayVideoBar", "1", writer);
                    CreateNode("TimeSpan", "5000", writer);
                    // The default of 10 minutes matches the field default of 600000 ms.
                    CreateNode("SigningSessionTimeOutInMinutes", "10", writer);
                    CreateNode("ImageFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Idle Display\\Images\\", writer);
                    CreateNode("ShowConfirmationMsg", "1", writer);
                    writer.WriteEndElement();

                    writer.WriteStartElement("Documents");
                    writer.WriteEndElement();

                    writer.WriteEndElement();


                }
                configDoc.LoadXml(strXML.ToString());
                configDoc.Save(strConfigXMLPath);

                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("CreateConfigurationFile Exception = " + ex.Message); }
                return false;
            }
        }

        /// <summary>
        /// Writes one element holding a text value; WriteString escapes XML special characters.
        /// </summary>
        private static void CreateNode(string ElementName, string elementvalue, XmlWriter writer)
        {
            writer.WriteStartElement(ElementName);
            writer.WriteString(elementvalue);
            writer.WriteEndElement();
        }

        private static bool GetTabletDisplayInformation()
        {
            try
            {
                // Reads the SDK configuration file next to the executing assembly and asks the
                // pen-display helper whether any listed tablet display is connected.
                SigUtil.PenDisplay objPenDisplay = new SigUtil.PenDisplay();

                //get the application directory
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                string configPath = path + "\\pDocSDKConfig.enc";
                SigUtil.ReadConfig document = new SigUtil.ReadConfig();
                document.ReadConfigInfo(configPath, "CONFIG_KEY_PLACEHOLDER");

                // Check if the tablet device is connnected
                bool IsTabletDisplayConnected = objPenDisplay.IsPenDisplayConnected(document.TabletDisplays);
                if (!IsTabletDisplayConnected)
                {
                    // No connected display shows a message and returns false, which ends SignPDF
                    // for this document.
                    ShowMessage(MSG_CLIENT_NOT_AVAILABLE, false);
                    return false;
                }
                _useTabletDisplay = IsTabletDisplayConnected;
                _tabletDisplayName = objPenDisplay.ManfacturerName;
                _tabletDisplaySerialNumber = objPenDisplay.UniqueID;
                // The monitor number is later used as an index into Screen.AllScreens.
                _ScreenNumber = objPenDisplay.GetTDMonitorNumber();

                // Only display names with the prefix checked here go through the resolution check;
                // other connected displays are accepted as they are.
                if (!string.IsNullOrEmpty(_tabletDisplayName) && _tabletDisplayName.StartsWith("GemView"))
                {
                    bool isDisplaySupported = checkDisplayMonitorResolution(_tabletDisplayName);

                    if (!isDisplaySupported)
                    {
                        ShowMessage(MSG_TABLETDISPLAY_SUPPORT, true);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("GetTabletDisplayInformation Exception = " + ex.Message); }
                return false;
            }
        }

        private static bool checkDisplayMonitorResolution(string tabletDisplayName)
        {
            bool IsDisplaysupported = false;

            Screen[] screens = Screen.AllScreens;
            // With fewer than two screens no tablet monitor can exist beside the main one, so the
            // display is reported unsupported.
            if (screens.Length < 2)
            {
                if (log.IsDebugEnabled) { log.Debug("Tablet Display not connected."); }

                return IsDisplaysupported;
            }

            // The size is the second space-separated word, so "Model 10 Tablet" gives "10". A name
            // without a space throws here, and the caller's catch returns false.
            string TDDisplaySize = tabletDisplayName.Split(' ')[1];

            // Each size accepts one resolution in either orientation: "10" needs 1280x800, "16"
            // needs 1366x768 and "7" needs 1024x600. Any other size stays unsupported.
            if (TDDisplaySize == "10")
            {
                if ((System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Width == 1280 &&
                                          System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Height == 800) ||
                     (System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Height == 1280 &&
                     System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Width == 800)
                    )
                {
                    IsDisplaysupported = true;
                }
            }
            else if (TDDisplaySize == "16")
            {
                if ((System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Width == 1366 &&
                                          System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Height == 768) ||
                     (System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Height == 1366 &&
                     System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Width == 768)
                    )
                {
                    IsDisplaysupported = true;
                }

            }
            else if (TDDisplaySize == "7")
            {
                if ((System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Width == 1024 &&
                                          System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Height == 600) ||
                     (System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Height == 1024 &&
                     System.Windows.Forms.Screen.AllScreens[_ScreenNumber].Bounds.Width == 600)
                    )
                {
                    IsDisplaysupported = true;
                }
            }
            return IsDisplaysupported;
        }

        /// <summary>
        /// Gets the location where the applications's ConfigurationData.xml file can be stored
        /// pDoc Annotator Duo folder inside the common application data folder
        /// </summary>
        /// <returns></returns>
        private static string GetApplicationPath()
        {
            // Base folder for the configuration, Documents and default folders: pDoc Annotator Duo
            // under the common application data folder.
            string appPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            appPath += "\\pDoc Annotator Duo";
            return appPath;
        }

        /// <summary>
        /// Starts the Idle Screen application
        /// </summary>
        private static void StartIdleScreenDisplay()
        {
            // Starts the idle screen only when none is running and its executable exists;
            // otherwise it does nothing and reports nothing.
            Process[] pIdleScreen = ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen");
            if (pIdleScreen.Length <= 0)
            {
                string strExePath = Assembly.GetEntryAssembly().Location;
                strExePath = Path.GetDirectoryName(strExePath);
                strExePath = Path.Combine(strExePath, "pDocAnnotatorDuoIdleScreen.exe");
                if (File.Exists(strExePath))
                {
                    Process.Start(strExePath);
                }
            }
        }

        /// <summary>
        /// Checks if another instance of the GemView Tablet Display is running
        /// </summary>
        /// <returns></returns>
        private static bool CheckClientBusyStatus()
        {
            // Any running tablet process counts as busy, including one left from an earlier
            // session.
            Process[] pDocRegularTDStatus = ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD");
            if (pDocRegularTDStatus.Length > 0)
            {
                //already an instance is running. hence unable to establish connection
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any exception from MessageBox is swallowed, so a message failure never interrupts the
        /// caller.
        /// </summary>
        private static void ShowMessage(string message, bool isError)
        {
            try
            {
                if (isError)
                {
                    MessageBox.Show(message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch { }
        }

        private static void StartTimer()
        {
            try
            {
                // File.Exists returns false for a directory, so for the input folder validated in
                // Main this branch creates the polling timer.
                if (!File.Exists(_inputFolderPath))
                {
                    // Interval in milliseconds, so 3 seconds gives 3000. AutoReset repeats the
                    // ticks, and Start enables the timer after Enabled was set false.
                    _timerFileMonitor = new System.Timers.Timer(_pollingTime * 1000);

                    _timerFileMonitor.Elapsed += new System.Timers.ElapsedEventHandler(OnPDFCopiedTimedEvent);

                    _timerFileMonitor.AutoReset = true;
                    _timerFileMonitor.Enabled = false;

                    _timerFileMonitor.Start();
                }
                else
                {
                    _timerFileMonitor.Stop();
                    _timerFileMonitor.Dispose();
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("StartTimer :: EXCEPTION = " + ex.Message); }
            }
        }

        /// <summary>
        /// Method to push the PDF
        /// </summary>
        /// <param name="localPDFPath"></param>
        /// <param name="filename"></param>
        private static void DisplayPushPDFInReadOnly(string localPDFPath, string filename)
        {
            try
            {
                // Opens the pushed temp copy in the viewer with the fixed flags "true true" and
                // the base file name as display text; it runs beside the tablet application and is
                // not waited for.
                Process process = new Process();
                process.StartInfo.FileName = Application.StartupPath + @"\pDoc Signer\pDoc Signer.exe";
                process.StartInfo.Arguments = "\"" + localPDFPath + "\" " + "true true " + "\"" + filename + "\"";
                process.Start();

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("DisplayPushPDFInReadOnly :: Exception = " + ex.Message); }
            }
        }

        #endregion Private Helper Methods

    }
}
