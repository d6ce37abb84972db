using System;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Xml;
using iTextSharp.text.pdf;
using log4net;
using log4net.Config;
using System.Xml.Serialization;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SigUtil;

namespace pDocAnnotatorDuoManualOriginator
{
    /// <summary>
    /// This form is the main form of the pDoc Annotator Duo Manual Originator.
    /// </summary>
    public partial class frmpDocManualOriginator : Form
    {
        #region Constants

        /// <summary>
        /// Logger keyed on this form's type; almost every diagnostic in the class goes through
        /// Debug, so it is written only when log4net is configured at Debug level for this logger.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// User-facing texts, all passed to ShowMessage or MessageBox.Show with MSG_CAPTION as the
        /// window title.
        /// </summary>
        private const string MSG_CLIENT_BUSY = "Connection with the Tablet Display could not be established since the Tablet Display is busy.";
        private const string MSG_CLIENT_NOT_AVAILABLE = "pDoc Annotator Duo Manual Originator could not find a GemView Tablet Display attached. Check and try again.";
        private const string MSG_TER_SIGNING_SESSION_NOT_RUNNING = "Could not terminate the signing session as there is no active signing session on the GemView Tablet Display.";
        private const string MSG_DOCUMENT_NAME_SPECIAL_CHAR = "The PDF name contains the special character ~ and hence is not supported. Please remove the character ~ and try again.";
        private const string MSG_DOCUMENT_SELECT_NULL = "Select the document from the list and try again.";
        private const string MSG_NOT_EXIST_DOCUMENT_PATH = "Unable to locate the selected PDF file.";
        private const string MSG_NOT_EXIST_PARAMETER_FILE = "Unable to locate the default parameter file.";
        private const string MSG_DELETE_DOCUMENT_ERROR = "Failed to delete the PDF document(s). Select one of the PDF document and try again.";
        private const string MSG_TER_SIGNING_SESSION = "This action will delete any signatures and information the signer has written on the document, then terminate the signing session. Do you want to continue this termination process?";
        private const string MSG_CLOSE_DOCLIST = "Closing the Originator will delete all entries in the Documents Being Signed List and terminate signing session that is in progress.  Do you wish to continue?";
        private const string MSG_CAPTION = "pDoc Annotator Duo Manual Originator";
        private const string MSG_DOCUMENT_READONLY = "The selected PDF file is read-only. Cannot proceed. Remove the read-only attributes and try again.";
        private const string MSG_DOCUMENT_HIDDEN = "The selected PDF file is hidden. Cannot Proceed. Remove the hidden attributes and try again.";
        private const string MAIN_MSG_TABLETDISPLAY_SUPPORT = "The monitor you have selected in the Tablet Display Manager as the Tablet Display is incorrect. Select the correct one and try again.";
        private const string MSG_FIELDREQ_MISSING = "A required field is empty";
        private const string MSG_PRINTER_NOT_AVAILABLE = "The selected printer not available. Unable to print the document.";
        private const string MSG_ASK_BEFORE_PRINT = "Print a copy of the signed document?";
        private const string MSG_ASK_BEFORE_PRINT_FOR_UNCHANGEDDOC = "The PDF document is unchanged. Do you want to continue the printing?";

        #endregion

        #region Variables

        /// <summary>
        /// Print behaviour read from DocumentPrintOption: "1" never prints, "2" asks first, "3"
        /// always prints; an empty value makes PrintPDFDocument do nothing.
        /// </summary>
        private string _printOption = string.Empty;
        /// <summary>
        /// Open password of the signed PDF, taken from the part after '~' in the signer's pipe
        /// message; Print and CertifyPDFDocument use it to retry opening a protected file, and it
        /// keeps its value until a later message overwrites it.
        /// </summary>
        private string _openPwd = string.Empty;
        /// <summary>
        /// Initial folder of the Browse dialog; falls back to the application path plus "\Standard
        /// Forms" when the configured value is empty.
        /// </summary>
        private string _selectionFolderPath;
        /// <summary>
        /// Folder that receives the stored copy of each signed document; LoadInformationFromConfig
        /// and UpdateDocSignedList create it when it is missing.
        /// </summary>
        private string _storageFolderPath;
        /// <summary>
        /// Starts as true but is overwritten by LoadInformationFromConfig; the scrollbar layout
        /// adjustment in Load reads it only after that call.
        /// </summary>
        private bool _displayFullPath = true;

        /// <summary>
        /// "1" launches the read-only viewer on the pushed copy; any other value skips it.
        /// </summary>
        private string _displayPushPDF;
        /// <summary>
        /// "1" launches the read-only viewer on the stored signed copy once a DONE or FORMUNCHANGED
        /// result arrives.
        /// </summary>
        private string _displayReceivedPDF;

        /// <summary>
        /// One-shot timer for the current signing session; it is replaced on each push and disposed
        /// by whichever of the pipe callback, the timeout, the Terminate button or the push error
        /// path runs first.
        /// </summary>
        private System.Threading.Timer _timer;
        /// <summary>
        /// Signing timeout in milliseconds; the default 600000 is 10 minutes, the config supplies
        /// minutes that are multiplied by 60000, and 0 disables the timer.
        /// </summary>
        private uint _signingTimeout = 600000;
        /// <summary>
        /// Send time in "yyyy-MM-dd HH:mm:ss" form; it is written into the result row and later
        /// compared with that row's second column to find the session's row again.
        /// </summary>
        private string _sendingTime;
        /// <summary>
        /// Path of the copy in the Documents folder for the session in progress; only one session
        /// exists at a time because the busy check refuses a push while a signer process runs.
        /// </summary>
        private string _sentPDFFileName;

        /// <summary>
        /// Idle display type from the config; any value except "0", including a missing one (null),
        /// starts the idle-screen process at load.
        /// </summary>
        private string _IdleScreenType;
        private string _tabletDisplayName;
        private string _tabletDisplaySerialNumber;
        /// <summary>
        /// Passed through unchanged as the sixth quoted argument to the signer process.
        /// </summary>
        private string _OskValue;
        /// <summary>
        /// "1" names the output from the operator's fields, "2" uses the standard document name,
        /// "3" keeps the sent name; it stays empty when the config holds any other value.
        /// </summary>
        private string _fileNamingOption = string.Empty;
        /// <summary>
        /// Used only inside Print to read the page count; it is closed before printing starts.
        /// </summary>
        private PdfReader _reader;
        /// <summary>
        /// Converts _openPwd to ASCII bytes for the PdfReader password overload.
        /// </summary>
        private ASCIIEncoding _encoding;
        /// <summary>
        /// Labels for the three optional fields; an empty label hides its field in
        /// SetFileNamingOptions and skips its required check in btnPushDoc_Click.
        /// </summary>
        private string _firstNameLabel;
        private string _lastNameLabel;
        private string _roomNumberLabel;
        private string _stdDocumentName;
        /// <summary>
        /// Field values captured at push time, so they survive the textboxes being cleared and are
        /// still available to UpdatePDFFileName when the result arrives; each one is overwritten
        /// only when its label is configured.
        /// </summary>
        private string _firstName;
        private string _lastName;
        private string _roomNumber;
        /// <summary>
        /// Passed as the second signer argument; bool.ToString gives "True" or "False".
        /// </summary>
        private bool _useTabletDisplay;
        /// <summary>
        /// When true, Print shows the page-range dialog instead of printing every page.
        /// </summary>
        private bool _displayPrintDialog = false;
        /// <summary>
        /// Index into Screen.AllScreens for the tablet display; used by the resolution check and
        /// passed as the fifth signer argument.
        /// </summary>
        private int _ScreenNumber;

        #endregion

        #region Initialization

        /// <summary>
        /// This is the constructor for frmpDocManualOriginator.
        /// </summary>
        public frmpDocManualOriginator()
        {
            // Builds the designer layout; every vertical shift applied later in Load and
            // SetFileNamingOptions assumes these designer positions.
            InitializeComponent();
        }

        /// <summary>
        /// This event handler handles the Load event of form frmpDocManualOriginator.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmOriginator_Load(object sender, EventArgs e)
        {
            // Any exception during load is only logged, so the form stays open in whatever state
            // was reached, for example with an empty document list.
            try
            {
                // Detects the attached tablet display and exposes its manufacturer name, unique ID
                // and monitor index.
                PenDisplay pd = new PenDisplay();

                // Wait window shown while the settings are decrypted and the display is probed; it
                // is closed before any message box can appear.
                frmWait tempfrmWait = new frmWait();
                tempfrmWait.Show();
                string _curPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                // Encrypted settings file that sits beside the executing assembly.
                string strConfigEncrptionKey = _curPath + "\\pDocSDKConfig.enc";

                ReadConfig readInfo = new ReadConfig();
                // Decrypts the settings; its TabletDisplays list tells the detection call which
                // devices count as a tablet display.
                readInfo.ReadConfigInfo(strConfigEncrptionKey, "CONFIG_KEY_PLACEHOLDER");

                bool blnTDAvailable = pd.IsPenDisplayConnected(readInfo.TabletDisplays);
                tempfrmWait.Close();
                if (!blnTDAvailable)
                {
                    // Without a tablet display the form shows a message, closes and exits the
                    // application, and the return stops the rest of the load.
                    ShowMessage(MSG_CLIENT_NOT_AVAILABLE, false);
                    this.Close();
                    Application.Exit();
                    return;
                }
                // Past the early return this is always true, so the signer always receives "True"
                // as its second argument.
                _useTabletDisplay = blnTDAvailable;
                
                _tabletDisplayName = pd.ManfacturerName;
                _tabletDisplaySerialNumber = pd.UniqueID;
                // Must be read before checkDisplayMonitorResolution, which indexes
                // Screen.AllScreens with it.
                _ScreenNumber = pd.GetTDMonitorNumber();


                // Only displays whose manufacturer name starts with this prefix get the resolution
                // check; all others skip it.
                if (!string.IsNullOrEmpty(_tabletDisplayName) && _tabletDisplayName.StartsWith("GemView"))
                {
                    bool retval = checkDisplayMonitorResolution(_tabletDisplayName);
                    if (!retval)
                    {
                        // A resolution that does not fit the model closes the form before the
                        // configuration is read.
                        MessageBox.Show(MAIN_MSG_TABLETDISPLAY_SUPPORT, MSG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }

                }

                // Must run before SetFileNamingOptions, which depends on _fileNamingOption and the
                // three labels, and before the scrollbar adjustment below, which reads
                // _displayFullPath.
                LoadInformationFromConfig();

                SetFileNamingOptions();

                this.Cursor = Cursors.WaitCursor;
                this.Cursor = Cursors.Default;

                // The result list is filled only by pushes, so at load Select all and Confirm
                // normally start disabled.
                if (lvwDocuments.Items.Count == 0)
                {
                    chkboxSelectAll.Enabled = false;
                    btnConfirm.Enabled = false;
                }
                else
                {
                    chkboxSelectAll.Enabled = true;
                }

                // Starts the idle-screen process unless the configured type is "0";
                // StartIdleScreenDisplay does nothing if it is already running.
                if (_IdleScreenType != "0")
                {
                    StartIdleScreenDisplay();
                }

                // Created here because Print needs it for the password retry.
                _encoding = new ASCIIEncoding();

                // Terminate stays disabled until a push starts a session and is disabled again by
                // UpdateDocSignedList.
                btnTerminateSigningSession.Enabled = false;
                
                // With full paths shown, the list box gets a horizontal scrollbar; the layout
                // assumes a 17 px bar, so a taller bar grows the list box and moves every control
                // below it down by the full bar height. For example, a 20 px bar turns the list
                // height 95 into 115 and moves everything below, and the form itself, down by 20.
                if (_displayFullPath && SystemInformation.HorizontalScrollBarHeight > 17)
                {
                    lstDocuments.Height = lstDocuments.Height + SystemInformation.HorizontalScrollBarHeight;
                    grpFieldRequired.Location = new Point(grpFieldRequired.Location.X, grpFieldRequired.Location.Y + SystemInformation.HorizontalScrollBarHeight);
                    btnPushDoc.Location = new Point(btnPushDoc.Location.X, btnPushDoc.Location.Y + SystemInformation.HorizontalScrollBarHeight);
                    btnTerminateSigningSession.Location = new Point(btnTerminateSigningSession.Location.X, btnTerminateSigningSession.Location.Y + SystemInformation.HorizontalScrollBarHeight);
                    lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, lblDocumentsBeingSigned.Location.Y + SystemInformation.HorizontalScrollBarHeight);
                    btnConfirm.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y + SystemInformation.HorizontalScrollBarHeight);
                    chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, chkboxSelectAll.Location.Y + SystemInformation.HorizontalScrollBarHeight);
                    lvwDocuments.Location = new Point(lvwDocuments.Location.X, lvwDocuments.Location.Y + SystemInformation.HorizontalScrollBarHeight);
                    this.Height = this.Height + SystemInformation.HorizontalScrollBarHeight;
                }

            }
            catch (Exception ex)
            {
                log.Debug("ORIGINATOR LOAD :: EXCEPTION = " + ex.Message);
            }
        }

        private void frmOriginator_FormClosing(object sender, FormClosingEventArgs e)
        {

            try
            {
                // Counts result rows that have none of the three finished colours, meaning their
                // session has not produced a result yet.
                int signingStatusCount = 0; // count of pdfs in which sign process is not completed
                if (lvwDocuments.Items.Count > 0)
                {
                    foreach (ListViewItem item in lvwDocuments.Items)
                    {
                        // The finished colours are yellow (255,255,102) and green (113,212,69) for
                        // a signed document, and red (243,78,78) for error, cancel, terminate and
                        // timeout, all set in UpdateDocSignedList.
                        if (!(item.BackColor == Color.FromArgb(255, 255, 102) || item.BackColor == Color.FromArgb(113, 212, 69) || item.BackColor == Color.FromArgb(243, 78, 78)))
                        { 
                            signingStatusCount++;
                        }
                    }
                    if (signingStatusCount > 0)
                    {
                        // Yes stops the signer and clears the temp folder before closing; No sets
                        // e.Cancel so the form stays open.
                        DialogResult diagResult = MessageBox.Show(MSG_CLOSE_DOCLIST, MSG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (diagResult == DialogResult.Yes)
                        {
                            foreach (ListViewItem item in lvwDocuments.Items)
                            {
                                if (!(item.BackColor == Color.FromArgb(255, 255, 102) || item.BackColor == Color.FromArgb(113, 212, 69) || item.BackColor == Color.FromArgb(243, 78, 78)))
                                {
                                    ListViewItem.ListViewSubItemCollection subitem = item.SubItems;

                                    // A ListViewItem always holds at least its own text as the
                                    // first subitem, so every unfinished row leads to killing all
                                    // running signer processes.
                                    if (subitem.Count > 0)
                                    {

                                        Process[] pName = ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD");
                                        foreach (Process p in pName)
                                        {
                                            p.Kill();
                                        }
                                    }
                                }

                            }
                            //Deletes the leftover temp files created by the Manual Originator if the documents were not signed
                            DeleteTempFiles();
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }

                }
                // The idle-screen process is stopped whenever this handler reaches this point.
                if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen").Length > 0)
                {
                    Process[] pName = ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen");
                    foreach (Process p in pName)
                    {
                        p.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the operator as an error dialog instead of blocking the
                // close.
                ShowMessage(ex.Message, true);

            }
        }

        #endregion

        #region Event Handlers

        private void btnDocBrowse_Click(object sender, EventArgs e)
        {

            // Only *.pdf files are offered, and the dialog starts in the configured selection
            // folder.
            OpenFileDialog file = new OpenFileDialog();
            file.Filter = "PDF Files|*.pdf";
            file.Title = "Select a file";
            file.InitialDirectory = _selectionFolderPath;

            DialogResult _result = file.ShowDialog();
            if (_result == DialogResult.OK)
            {
                FileInfo fileInfo = new FileInfo(file.FileName);

                // A read-only file is rejected when it is picked; the push checks the attributes
                // again because they can change after the file was added.
                if(fileInfo.IsReadOnly)
                {
                    ShowMessage(MSG_DOCUMENT_READONLY, true);
                    return;
                }

                string fname = Path.GetFileNameWithoutExtension(file.FileName);
                // A file name without extension that contains '~' is refused and not added to the
                // list.
                if (fname.Contains("~"))
                {
                    ShowMessage(MSG_DOCUMENT_NAME_SPECIAL_CHAR, false);
                    
                    return;
                }

                // The first document goes straight in and is written to the config without
                // dropping an entry.
                if (lstDocuments.Items.Count == 0)
                {

                    // The display text is either the full path or the bare file name, while
                    // itemValue always keeps the full path, which is what duplicate detection and
                    // the push use.
                    if (_displayFullPath)
                    {
                        pListBoxItem item = new pListBoxItem();
                        item.itemText = file.FileName;
                        item.itemValue = file.FileName;
                        lstDocuments.Items.Add(item);
                    }
                    else
                    {
                        string fileNameText = Path.GetFileNameWithoutExtension(file.FileName);
                        pListBoxItem item = new pListBoxItem();
                        item.itemText = fileNameText;
                        item.itemValue = file.FileName;
                        lstDocuments.Items.Add(item);
                    }

                    WriteDocumentToConfig(file.FileName, false);
                    lstDocuments.SelectedIndex = 0;

                }
                else
                {


                    // The duplicate check compares full paths with ordinal, case-sensitive string
                    // equality, and a duplicate leaves both the list and the config unchanged.
                    foreach (pListBoxItem item in lstDocuments.Items)
                    {
                        if (file.FileName == item.itemValue)
                        {
                            ShowMessage("The PDF document with path " + file.FileName + " already exists in the document list.", false);
                            
                            return;
                        }
                    }
                    // The list holds at most 25 entries with the newest at index 0; the Documents
                    // element in the config keeps the same order.
                    if (lstDocuments.Items.Count < 25)
                    {
                        if (_displayFullPath)
                        {
                            pListBoxItem item = new pListBoxItem();
                            item.itemText = file.FileName;
                            item.itemValue = file.FileName;
                            lstDocuments.Items.Insert(0, item);
                        }
                        else
                        {
                            string fileNameText = Path.GetFileNameWithoutExtension(file.FileName);
                            pListBoxItem item = new pListBoxItem();
                            item.itemText = fileNameText;
                            item.itemValue = file.FileName;
                            lstDocuments.Items.Insert(0, item);
                        }

                        WriteDocumentToConfig(file.FileName, false);
                        // The new top entry becomes the selection, so Push sends the file that was
                        // just added.
                        lstDocuments.SelectedIndex = 0;
                    }
                    else if (lstDocuments.Items.Count >= 25)
                    {
                        // At 25 entries the oldest (last) item is dropped before the new one goes
                        // to the top, and passing true makes WriteDocumentToConfig drop the last
                        // config entry too, so both stay at 25.
                        lstDocuments.Items.RemoveAt(lstDocuments.Items.Count - 1);
                        if (_displayFullPath)
                        {
                            pListBoxItem item = new pListBoxItem();
                            item.itemText = file.FileName;
                            item.itemValue = file.FileName;
                            lstDocuments.Items.Insert(0, item);
                        }
                        else
                        {
                            string fileNameText = Path.GetFileNameWithoutExtension(file.FileName);
                            pListBoxItem item = new pListBoxItem();
                            item.itemText = fileNameText;
                            item.itemValue = file.FileName;
                            lstDocuments.Items.Insert(0, item);
                        }
                        WriteDocumentToConfig(file.FileName, true);

                    }


                }
            }
        }

        private void btnPushDoc_Click(object sender, EventArgs e)
        {
            // A single screen means there is no separate monitor for the tablet display, so
            // nothing is pushed.
            Screen[] myScreens = Screen.AllScreens;
            if (myScreens.Length < 2)
            {
                ShowMessage(MSG_CLIENT_NOT_AVAILABLE, false);
                return;
            }

            // Declared outside the try so the catch block can close it if any later step throws.
            NamedPipeServerStream namedPipeServer = null;

            try
            {
                log.Debug("ORIGINATOR :: in PushDoc");

                // Push works only on the item selected in the document list.
                if (lstDocuments.SelectedItem == null)
                {
                    ShowMessage(MSG_DOCUMENT_SELECT_NULL, false);
                    return;
                }

                // With option "1", each field whose label is configured must be non-empty after
                // trimming; with the default config only the first field, labelled "File name", is
                // required. The trimmed values are kept in fields because the textboxes are
                // cleared after the signer starts.
                if (_fileNamingOption == "1")
                {
                    if (!string.IsNullOrEmpty(_firstNameLabel))
                    {
                        if (string.IsNullOrEmpty(txtFirstName.Text.Trim()))
                        {
                            ShowMessage(MSG_FIELDREQ_MISSING, true);

                            return;
                        }
                        _firstName = txtFirstName.Text.Trim();
                    }
                    if (!string.IsNullOrEmpty(_lastNameLabel))
                    {
                        if (string.IsNullOrEmpty(txtLastName.Text.Trim()))
                        {
                            ShowMessage(MSG_FIELDREQ_MISSING, true);

                            return;
                        }
                        _lastName = txtLastName.Text.Trim();
                    }
                    if (!string.IsNullOrEmpty(_roomNumberLabel))
                    {
                        if (string.IsNullOrEmpty(txtRoomNumber.Text.Trim()))
                        {
                            ShowMessage(MSG_FIELDREQ_MISSING, true);

                            return;
                        }
                        _roomNumber = txtRoomNumber.Text.Trim();
                    }

                }

                // itemValue holds the full source path regardless of how the item is displayed.
                pListBoxItem selectedDoc = lstDocuments.SelectedItem as pListBoxItem;
                string sourcePDFPath = selectedDoc.itemValue;

                //Check whether the selected PDF file exists in the lstDocuments.
                if (!File.Exists(sourcePDFPath))
                {
                    ShowMessage(MSG_NOT_EXIST_DOCUMENT_PATH, false);
                    lstDocuments.SelectedItems.Clear();
                    return;
                }

                // Read-only and hidden files block the push; the selection is cleared, so the
                // operator has to pick the item again.
                bool isReadOnly = (File.GetAttributes(sourcePDFPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                if (isReadOnly)
                {
                    ShowMessage(MSG_DOCUMENT_READONLY, false);
                    lstDocuments.SelectedItems.Clear();
                    return;
                }

                bool isHidden = (File.GetAttributes(sourcePDFPath) & FileAttributes.Hidden) == FileAttributes.Hidden;
                if (isHidden)
                {
                    ShowMessage(MSG_DOCUMENT_HIDDEN, false);
                    lstDocuments.SelectedItems.Clear();
                    return;
                }


                //Check whether the parameter file exists in AppData Path.
                string parameterfilepath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Annotator Duo\SignatureParam.xml";
                // The signing parameter file must exist in the application data folder, although
                // this method only checks that it is there.
                if (!File.Exists(parameterfilepath))
                {
                    ShowMessage(MSG_NOT_EXIST_PARAMETER_FILE, false);
                    return;
                }

                
                    //Check Tablet Display availability
                    bool busyCheckStatus = CheckClientBusyStatus();
                    // Busy means a signer process with the expected name is already running,
                    // whoever started it, so only one session runs at a time.
                    if (busyCheckStatus)
                    {
                        ShowMessage(MSG_CLIENT_BUSY, true);
                        return;
                    }

                    log.Debug("ORIGINATOR :: PushDoc :: Tablet display available");

                    //Copy the selected pdf file to the Documents folder before starting the pDoc Signer.


                    string documentFolder = GetApplicationPath() + "\\Documents";

                    //Create the pDoc Signer Documents folder if it does not exist.
                    if (!Directory.Exists(documentFolder))
                    {
                        // The Documents folder under the application data path holds the working
                        // copy that the signer edits.
                        Directory.CreateDirectory(documentFolder);
                    }
                    string fileName = string.Empty;

                    // The working copy keeps the source file name, so two different sources with
                    // the same name overwrite each other's copy; the result row is matched later
                    // by this same name.
                    fileName = Path.GetFileNameWithoutExtension(sourcePDFPath);

                    string tempPDFPath = documentFolder + "\\" + fileName + ".pdf";
                    // Overwrites any earlier working copy of the same name.
                    File.Copy(sourcePDFPath, tempPDFPath, true);

                    log.Debug("ORIGINATOR :: PushDoc :: Before calling PushPDF");

                    //If the idle screen saver is running then terminate it before the TD client starts
                    if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen").Length > 0)
                    {
                        // The idle screen is stopped before the signer starts on the tablet
                        // display.
                        log.Debug(" Before terminating Idle Screen application");

                        Process[] pName = ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen");
                        foreach (Process p in pName)
                        {
                            p.Kill();
                        }
                    }

                    // before running the pDoc sign client, creating a copy of selected pdf and adding to temporary folder with pdf display should be read only when user clicks 
                    // push pdf button after click done or terminate button action.

                    string path = System.IO.Path.GetTempPath();

                    // Builds a temp copy named after the file without its extension, plus a space,
                    // the tick count and ".tmp"; for example "Form A.pdf" with tick count 123456
                    // becomes "Form A 123456.tmp" in the user's temp folder. Only the read-only
                    // preview uses it.
                    string newPdfPath = path + tempPDFPath.Substring(tempPDFPath.LastIndexOf("\\") + 1).Remove(tempPDFPath.Substring(tempPDFPath.LastIndexOf("\\") + 1).LastIndexOf('.')) + " " + Environment.TickCount + ".tmp";
                    File.Copy(tempPDFPath, newPdfPath, true);


                    //Start pDoc Signer
                    string pDocAnnotatorDuoTDPath = System.Reflection.Assembly.GetEntryAssembly().Location;
                    // The signer executable is expected next to the entry assembly.
                    pDocAnnotatorDuoTDPath = Path.GetDirectoryName(pDocAnnotatorDuoTDPath);
                    pDocAnnotatorDuoTDPath = Path.Combine(pDocAnnotatorDuoTDPath, "pDocAnnotatorDuoTD.exe");
                    Process pDocSigner = new Process();
                    pDocSigner.StartInfo.UseShellExecute = true;
                    pDocSigner.StartInfo.FileName = pDocAnnotatorDuoTDPath;
                    // Six arguments, each wrapped in double quotes and separated by spaces, in
                    // this order: working PDF path, tablet-display flag, display name, serial
                    // number, screen number and the _OskValue setting.
                    pDocSigner.StartInfo.Arguments = '"' + tempPDFPath + '"' + " " + '"' + _useTabletDisplay.ToString() + '"' + " "
                                                    + '"' + _tabletDisplayName + '"' + " " + '"' + _tabletDisplaySerialNumber + '"' + " "
                                                   + '"' + _ScreenNumber.ToString() + '"' + " " + '"' + _OskValue + '"';

                    // Start returns at once; the outcome arrives later through the named pipe or
                    // the timer.
                    pDocSigner.Start();

                    // The textboxes are cleared only after the signer has started; the captured
                    // values are already in _firstName, _lastName and _roomNumber.
                    if (_fileNamingOption == "1")
                    {

                        if (!string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(txtFirstName.Text.Trim()))
                        {
                            txtFirstName.Text = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(txtLastName.Text.Trim()))
                        {
                            txtLastName.Text = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(_roomNumberLabel) && !string.IsNullOrEmpty(txtRoomNumber.Text.Trim()))
                        {
                            txtRoomNumber.Text = string.Empty;
                        }
                    }


                    // Optionally shows the pushed temp copy in the read-only viewer.
                    if (_displayPushPDF == "1")
                    {
                        string docName = Path.GetFileNameWithoutExtension(tempPDFPath);

                        // on send push pdf should be read only in display
                        DisplayPushPDFInReadOnly(newPdfPath, docName);
                    }

                    // The invariant culture keeps this string the same on every locale; it becomes
                    // both the row's time column and the lookup key used by UpdateDocSignedList.
                    _sendingTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

                    _sentPDFFileName = tempPDFPath;
                    ListViewItem item = new ListViewItem(new string[] { fileName, _sendingTime, "Info" });
                    // The new row goes to the top, unchecked and uncoloured, so it counts as
                    // unfinished until a result arrives.
                    ListViewItem _sentItem = lvwDocuments.Items.Insert(0, item);

                    _sentItem.Checked = false;

                    if (lvwDocuments.Items.Count == 0)
                    {
                        chkboxSelectAll.Enabled = false;
                        btnConfirm.Enabled = false;
                    }
                    else
                    {
                        chkboxSelectAll.Enabled = true;
                    }


                    //Create Timer to cancel the signing session if signing session timeout value is greater than zero.
                    if (_signingTimeout != 0)
                    {

                        // Logs the start time so it can be compared with the "TIMER OUT TIME"
                        // entry written by OnSigningTimeout.
                        log.Debug("TIMER STARTING TIME = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                        // This is a one-shot timer, because its period of -1 means it never
                        // repeats. It is disposed by the pipe callback, by OnSigningTimeout, by the Terminate button or by
                        // the catch block below.
                        _timer = new System.Threading.Timer(new System.Threading.TimerCallback(OnSigningTimeout), null, (long)_signingTimeout, -1);
                    }

                    // Creates a NamedPipeServerStream
                    log.Debug("ProceedForSigning :: Call NamedPipeServerStream for reading pDoc Signer Status");
                    // A new inbound pipe server is created for every push;
                    // MaxAllowedServerInstances lets another instance of the same name be created
                    // even if an earlier one still exists. The signer connects as the client and
                    // writes its status.
                    namedPipeServer = new NamedPipeServerStream("pDocNPIPE1",
                                                                PipeDirection.In,
                                                                NamedPipeServerStream.MaxAllowedServerInstances,
                                                                PipeTransmissionMode.Byte,
                                                                PipeOptions.Asynchronous);

                    // Waits for the client to connect
                    log.Debug("ProceedForSigning :: Wait for NamedPipeServer callback ");
                    // The callback runs on a thread-pool thread when the signer connects; the pipe
                    // itself is passed as the async state so the callback can finish and close it.
                    namedPipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), namedPipeServer);

                    log.Debug("Out ProceedForSigning");

                    Cursor.Current = Cursors.Default;

                    if (lvwDocuments.Items.Count > 0)
                    {
                        chkboxSelectAll.Enabled = true;
                    }

                    // Enabled only after the session is fully set up; any exception before this
                    // line leaves it disabled.
                    btnTerminateSigningSession.Enabled = true;

                    log.Debug("ORIGINATOR :: Out PushDoc");
                
            }
            catch (Exception ex)
            {
                // On failure the pipe is closed, the error is shown, and the timer is disposed so
                // it cannot report a timeout for a session that never got going.
                if (namedPipeServer != null)
                {
                    namedPipeServer.Close();
                }

                log.Debug("PushDoc :: Exception = " + ex.Message);
                ShowMessage(ex.Message, true);

                //Dispose the Timer instance to cancel the signing session.
                if (_signingTimeout != 0)
                {
                    if (_timer != null)
                    {
                        _timer.Dispose();
                    }
                    log.Debug("ProceedForSigning :: Timer cancelled.");
                }
            }
        }

        /// <summary>
        /// This method is the callback function for NamedPipeServerStream.WaitForConnection.
        /// </summary>
        /// <param name="iar"></param>
        private void WaitForConnectionCallBack(IAsyncResult iar)
        {
            // Any exception here is only logged, so the row keeps its uncoloured, unfinished
            // state.
            try
            {
                log.Debug("in WaitForConnectionCallBack");

                // Get the named pipe server stream
                NamedPipeServerStream pipeServer = (NamedPipeServerStream)iar.AsyncState;

                // Call EndWaitForConnection to complete the connection operation
                pipeServer.EndWaitForConnection(iar);

                // The status is taken from a single Read of at most 50 bytes; whatever that call
                // returns is treated as the whole message.
                byte[] messages = new byte[50];


                log.Debug("WaitForConnectionCallBack :: Before pipeServer reading");
                MemoryStream memoryStream = new MemoryStream();

                int read = pipeServer.Read(messages, 0, messages.Length);

                log.Debug("WaitForConnectionCallBack :: Data length read from pDoc Signer is " + read);
                // The log shows only the text before the first '~', leaving out the password part.
                log.Debug("WaitForConnectionCallBack :: Data received from pDoc Signer is " + Encoding.ASCII.GetString(messages).Split('~')[0]);

                // Only the bytes actually read are copied; the rest of the 50-byte buffer stays
                // zero.
                memoryStream.Write(messages, 0, read);

                log.Debug("WaitForConnectionCallBack :: Before pipeServer close");
                System.Threading.Thread.Sleep(500);
                pipeServer.Close();
                pipeServer = null;

                // Disposing the timer here keeps the timeout from reporting a session that has
                // already answered.
                if (_signingTimeout != 0)
                {
                    if (_timer != null)
                    {
                        _timer.Dispose();
                    }
                    log.Debug("WaitForConnectionCallBack :: Timer cancelled.");
                }

                string msg = string.Empty;

                // A client that connects but sends nothing is reported as "ERROR".
                if (memoryStream.Length <= 0)
                {
                    log.Debug("WaitForConnectionCallBack :: No response received from pDoc Signer. Before sending the ERROR status to the server.");
                    msg = @"ERROR";
                }
                else
                {
                    // Leftover NUL characters are removed; the text may still carry
                    // "STATUS~password", which UpdateDocSignedList splits.
                    msg = Encoding.ASCII.GetString(memoryStream.ToArray()).Replace("\0", string.Empty);
                }

                memoryStream.Close();

                //Call the UpdateDocumentList method to update the Documents Signed List using BeginInvoke            

                UpdateDocumentList updateSignedList = new UpdateDocumentList(UpdateDocSignedList);

                // BeginInvoke runs UpdateDocSignedList on the UI thread, which it needs because it
                // changes list items and may show dialogs; it passes the current values of
                // _sentPDFFileName and _sendingTime.
                this.BeginInvoke(updateSignedList
                                    , _sentPDFFileName
                                    , _sendingTime
                                    , msg);
            }
            catch (Exception pe)
            {
                log.Debug("WaitForConnectionCallBack EXCEPTION = " + pe.Message);
            }
        }

        /// <summary>
        /// This method is the callback function called when the signing session times out.
        /// </summary>
        /// <param name="obj"></param>
        private void OnSigningTimeout(object obj)
        {
            // Runs on a thread-pool thread when the one-shot timer fires, so UI work is marshalled
            // below.
            log.Debug("in OnSigningTimeout");

            log.Debug("TIMER OUT TIME = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));

            //Dispose the Timer instance to cancel the signing session.
            if (_timer != null)
            {
                _timer.Dispose();
            }

            //Kill Signer Client
            log.Debug("OnSigningTimeout :: Before terminating the pDocSigner application in the Tablet Display");

            // Stops every process with the signer's name, then any on-screen keyboard process
            // ("osk").
            if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD").Length > 0)
            {
                Process[] pName = ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD");

                foreach (Process p in pName)
                {
                    p.Kill();
                }
            }

            if (Process.GetProcessesByName("osk").Length > 0)
            {
                Process[] pName = Process.GetProcessesByName("osk");

                foreach (Process p in pName)
                {
                    p.Kill();
                }
            }

            // Reports "TIMEDOUT" through the UI thread; UpdateDocSignedList marks the row red and
            // restarts the idle screen for this status.
            UpdateDocumentList updateSignedList = new UpdateDocumentList(UpdateDocSignedList);
            this.BeginInvoke(updateSignedList
                                , _sentPDFFileName
                                , _sendingTime
                                , "TIMEDOUT");

            log.Debug("OnSigningTimeout :: Before starting the IdleScreen application in the Tablet Display");
            log.Debug("Out OnSigningTimeout");
        }


        private void btnTerminateSigningSession_Click(object sender, EventArgs e)
        {
            // Terminating asks for confirmation only when a signer process is actually running.
            log.Debug("ORIGINATOR :: in TerminateSigningSession");

            //Check whether the pDoc Signer is running in the Tablet Display

            if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD").Length > 0)
            {
                // Answering No leaves the session running and changes nothing.
                if (MessageBox.Show(MSG_TER_SIGNING_SESSION, MSG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // Kills every process with the signer's name, not just the one this form started.
                Process[] pName = ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD");

                foreach (Process p in pName)
                {
                    p.Kill();
                }

                // The timer is disposed before the row is updated, so a late timeout cannot report
                // the same session a second time.
                if (_timer != null)
                {
                    _timer.Dispose();
                }

                // Called directly because a button click already runs on the UI thread; the row
                // becomes red with "(Terminated)", and the idle screen is then started if it is
                // not running.
                UpdateDocSignedList(_sentPDFFileName, _sendingTime, "TERMINATED");

                //Start the IdleScreen if it is not running
                RestartIdleScreen();

            }
            else
            {
                // Shown with the error icon because isError is true.
                ShowMessage(MSG_TER_SIGNING_SESSION_NOT_RUNNING, true);
            }
        }

        /// <summary>
        /// This event handler handles the ItemChecked event of ListView lvwDocuments.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwDocuments_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            // Only rows with a finished colour may stay checked; checking an unfinished row is
            // undone at once.
            if (e.Item.Checked)
            {
                if (!(e.Item.BackColor == Color.FromArgb(255, 255, 102) || e.Item.BackColor == Color.FromArgb(113, 212, 69) || e.Item.BackColor == Color.FromArgb(243, 78, 78)))
                {
                    e.Item.Checked = false;
                }
                else
                {
                    e.Item.Checked = true;
                }
            }

            // Confirm is enabled exactly when at least one row is checked.
            ListView.CheckedListViewItemCollection checkedItems = lvwDocuments.CheckedItems;

            if (checkedItems.Count > 0)
            {
                btnConfirm.Enabled = true;
            }
            else
            {
                btnConfirm.Enabled = false;
            }

        }

        private void chkboxSelectAll_Click(object sender, EventArgs e)
        {
            // By the time Click fires the checkbox has already toggled, so Checked holds the new
            // state.
            if (!chkboxSelectAll.Checked)
            {
                foreach (ListViewItem item in lvwDocuments.Items)
                {
                    item.Checked = false;
                }
                btnConfirm.Enabled = false;
            }
            else
            {
                foreach (ListViewItem item in lvwDocuments.Items)
                {
                    // Select all checks only finished rows; unfinished ones are forced to
                    // unchecked.
                    if (!(item.BackColor == Color.FromArgb(255, 255, 102) || item.BackColor == Color.FromArgb(113, 212, 69) || item.BackColor == Color.FromArgb(243, 78, 78)))
                    {
                        item.Checked = false;
                    }
                    else
                    {
                        item.Checked = true;
                    }

                }

                // If no row is finished, nothing is checked and Confirm stays disabled.
                ListView.CheckedListViewItemCollection checkedItems = lvwDocuments.CheckedItems;

                if (checkedItems.Count > 0)
                {
                    btnConfirm.Enabled = true;
                }
                else
                {
                    btnConfirm.Enabled = false;
                }

            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (lvwDocuments.Items.Count > 0)
            {
                ListView.CheckedListViewItemCollection checkedItems = lvwDocuments.CheckedItems;

                if (checkedItems.Count > 0)
                {
                    // Removal is confirmed once for the whole set of checked rows.
                    DialogResult diagResult = MessageBox.Show("Do you want to remove the document(s) from list?", MSG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (diagResult == DialogResult.Yes)
                    {
                        // Each checked row is written to the activity log with type "Confirm"
                        // before it is removed from the list.
                        foreach (ListViewItem item in checkedItems)
                        {
                            WriteActivityLogFile(item, "Confirm", null);

                            item.Remove();
                        }

                        //Sets SelectAll checkbox value to false when user presses Confirm button
                        btnConfirm.Enabled = false;
                        // After removal, Select all is unchecked and is enabled only if rows
                        // remain.
                        int listCount = 0;
                        if (lvwDocuments.Items.Count > 0)
                        {
                            listCount = 1;

                        }
                        if (listCount > 0)
                        {
                            chkboxSelectAll.Checked = false;
                            chkboxSelectAll.Enabled = true;
                        }
                        else
                        {
                            chkboxSelectAll.Checked = false;
                            chkboxSelectAll.Enabled = false;
                        }

                    }

                }
                else
                {
                    // Reached when rows exist but none is checked.
                    ShowMessage(MSG_DELETE_DOCUMENT_ERROR, false);
                    return;
                }
            }
            else
            {
                // An empty list leaves nothing to confirm, so the button is disabled.
                btnConfirm.Enabled = false;
            }
        }


        private void txtFirstName_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Allows letters, digits, whitespace, control keys such as Backspace, and the listed
            // punctuation; any other key is dropped by setting Handled. The rejected characters
            // include \ / : * ? " < > |, which Windows does not allow in file names, and '~'. The
            // typed value can become part of the stored file name through UpdatePDFFileName.
            if (!(char.IsLetter(e.KeyChar) || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || char.IsWhiteSpace(e.KeyChar)
                    || (e.KeyChar == '`' || e.KeyChar == '!' || e.KeyChar == '@' || e.KeyChar == '#' || e.KeyChar == '$' || e.KeyChar == '%'
                    || e.KeyChar == '^' || e.KeyChar == '&' || e.KeyChar == '(' || e.KeyChar == ')' || e.KeyChar == '-' || e.KeyChar == '_'
                    || e.KeyChar == '+' || e.KeyChar == '=' || e.KeyChar == '[' || e.KeyChar == ']' || e.KeyChar == '{' || e.KeyChar == '}'
                    || e.KeyChar == '\'' || e.KeyChar == ',' || e.KeyChar == '.')))
            {
                e.Handled = true;
            }

        }
        private void txtLastName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same character filter as the first-name field, for the same reason.
            if (!(char.IsLetter(e.KeyChar) || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || char.IsWhiteSpace(e.KeyChar)
                    || (e.KeyChar == '`' || e.KeyChar == '!' || e.KeyChar == '@' || e.KeyChar == '#' || e.KeyChar == '$' || e.KeyChar == '%'
                    || e.KeyChar == '^' || e.KeyChar == '&' || e.KeyChar == '(' || e.KeyChar == ')' || e.KeyChar == '-' || e.KeyChar == '_'
                    || e.KeyChar == '+' || e.KeyChar == '=' || e.KeyChar == '[' || e.KeyChar == ']' || e.KeyChar == '{' || e.KeyChar == '}'
                    || e.KeyChar == '\'' || e.KeyChar == ',' || e.KeyChar == '.')))
            {
                e.Handled = true;
            }
        }
        private void txtRoomNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same character filter as the first-name field, for the same reason.
            if (!(char.IsLetter(e.KeyChar) || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || char.IsWhiteSpace(e.KeyChar)
                    || (e.KeyChar == '`' || e.KeyChar == '!' || e.KeyChar == '@' || e.KeyChar == '#' || e.KeyChar == '$' || e.KeyChar == '%'
                    || e.KeyChar == '^' || e.KeyChar == '&' || e.KeyChar == '(' || e.KeyChar == ')' || e.KeyChar == '-' || e.KeyChar == '_'
                    || e.KeyChar == '+' || e.KeyChar == '=' || e.KeyChar == '[' || e.KeyChar == ']' || e.KeyChar == '{' || e.KeyChar == '}'
                    || e.KeyChar == '\'' || e.KeyChar == ',' || e.KeyChar == '.')))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// The designer stacks three field rows about 37 px apart inside a 130 px group. Each
        /// hidden row shrinks the group by 40 and moves every control below it, and the form, up by
        /// the same amount; hiding the whole group moves them up by 130. This runs once at load and
        /// assumes the designer positions.
        /// </summary>
        private void SetFileNamingOptions()
        {
            if (_fileNamingOption == "1")
            {
                // Option "1" with no labels configured is laid out the same way as the other
                // options: no field group at all.
                if (string.IsNullOrEmpty(_firstNameLabel) && string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                {
                    grpFieldRequired.Visible = false;
                    btnPushDoc.Location = new Point(btnPushDoc.Location.X, btnPushDoc.Location.Y - 130);
                    btnTerminateSigningSession.Location = new Point(btnTerminateSigningSession.Location.X, btnTerminateSigningSession.Location.Y - 130);
                    lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, lblDocumentsBeingSigned.Location.Y - 130);
                    btnConfirm.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y - 130);
                    chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, chkboxSelectAll.Location.Y - 130);
                    lvwDocuments.Location = new Point(lvwDocuments.Location.X, lvwDocuments.Location.Y - 130);
                    this.Height = this.Height - 130;
                }
                else
                {
                    // With all three labels set, only the label texts change and the layout stays
                    // as designed.
                    if (!string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(_roomNumberLabel))
                    {
                        lblFirstName.Text = _firstNameLabel + ":";
                        lblLastName.Text = _lastNameLabel + ":";
                        lblRoomNumber.Text = _roomNumberLabel + ":";
                    }
                    else
                    {
                        // Only the first field remains, so two rows (80 px) are removed.
                        if (!string.IsNullOrEmpty(_firstNameLabel) && string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                        {
                            lblLastName.Visible = false;
                            txtLastName.Visible = false;
                            lblRoomNumber.Visible = false;
                            txtRoomNumber.Visible = false;
                            lblFirstName.Text = _firstNameLabel + ":";
                            this.grpFieldRequired.Height = this.grpFieldRequired.Height - 80;
                            btnPushDoc.Location = new Point(btnPushDoc.Location.X, btnPushDoc.Location.Y - 80);
                            btnTerminateSigningSession.Location = new Point(btnTerminateSigningSession.Location.X, btnTerminateSigningSession.Location.Y - 80);
                            lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, lblDocumentsBeingSigned.Location.Y - 80);
                            btnConfirm.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y - 80);
                            chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, chkboxSelectAll.Location.Y - 80);
                            lvwDocuments.Location = new Point(lvwDocuments.Location.X, lvwDocuments.Location.Y - 80);
                            this.Height = this.Height - 80;
                        }
                        else if (string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                        {
                            // Only the last-name field remains, and it moves into the first row's
                            // position.
                            lblFirstName.Visible = false;
                            txtFirstName.Visible = false;
                            lblRoomNumber.Visible = false;
                            txtRoomNumber.Visible = false;
                            lblLastName.Text = _lastNameLabel + ":";
                            lblLastName.Location = lblFirstName.Location;
                            txtLastName.Location = txtFirstName.Location;
                            this.grpFieldRequired.Height = this.grpFieldRequired.Height - 80;
                            btnPushDoc.Location = new Point(btnPushDoc.Location.X, btnPushDoc.Location.Y - 80);
                            btnTerminateSigningSession.Location = new Point(btnTerminateSigningSession.Location.X, btnTerminateSigningSession.Location.Y - 80);
                            lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, lblDocumentsBeingSigned.Location.Y - 80);
                            btnConfirm.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y - 80);
                            chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, chkboxSelectAll.Location.Y - 80);
                            lvwDocuments.Location = new Point(lvwDocuments.Location.X, lvwDocuments.Location.Y - 80);
                            this.Height = this.Height - 80;
                        }

                        else if (string.IsNullOrEmpty(_firstNameLabel) && string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(_roomNumberLabel))
                        {
                            // Only the room field remains, and it moves into the first row's
                            // position.
                            lblFirstName.Visible = false;
                            txtFirstName.Visible = false;
                            lblLastName.Visible = false;
                            txtLastName.Visible = false;
                            lblRoomNumber.Text = _roomNumberLabel + ":";
                            lblRoomNumber.Location = new Point(lblFirstName.Location.X, lblFirstName.Location.Y);
                            txtRoomNumber.Location = txtFirstName.Location;
                            this.grpFieldRequired.Height = this.grpFieldRequired.Height - 80;
                            btnPushDoc.Location = new Point(btnPushDoc.Location.X, btnPushDoc.Location.Y - 80);
                            btnTerminateSigningSession.Location = new Point(btnTerminateSigningSession.Location.X, btnTerminateSigningSession.Location.Y - 80);
                            lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, lblDocumentsBeingSigned.Location.Y - 80);
                            btnConfirm.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y - 80);
                            chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, chkboxSelectAll.Location.Y - 80);
                            lvwDocuments.Location = new Point(lvwDocuments.Location.X, lvwDocuments.Location.Y - 80);
                            this.Height = this.Height - 80;
                        }
                        else if (!string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && string.IsNullOrEmpty(_roomNumberLabel))
                        {
                            // First and last name remain; the room row is hidden and 40 px
                            // removed.
                            lblRoomNumber.Visible = false;
                            txtRoomNumber.Visible = false;
                            lblFirstName.Text = _firstNameLabel + ":";
                            lblLastName.Text = _lastNameLabel + ":";
                            this.grpFieldRequired.Height = this.grpFieldRequired.Height - 40;
                            btnPushDoc.Location = new Point(btnPushDoc.Location.X, btnPushDoc.Location.Y - 40);
                            btnTerminateSigningSession.Location = new Point(btnTerminateSigningSession.Location.X, btnTerminateSigningSession.Location.Y - 40);
                            lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, lblDocumentsBeingSigned.Location.Y - 40);
                            btnConfirm.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y - 40);
                            chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, chkboxSelectAll.Location.Y - 40);
                            lvwDocuments.Location = new Point(lvwDocuments.Location.X, lvwDocuments.Location.Y - 40);
                            this.Height = this.Height - 40;
                        }
                        else if (string.IsNullOrEmpty(_firstNameLabel) && !string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(_roomNumberLabel))
                        {
                            // The moves must run in this order: the room field takes the last-name
                            // row before the last-name field moves up to the first row; swapping
                            // them would put room on the first row.
                            lblFirstName.Visible = false;
                            txtFirstName.Visible = false;
                            lblLastName.Text = _lastNameLabel + ":";
                            lblRoomNumber.Text = _roomNumberLabel + ":";
                            lblRoomNumber.Location = new Point(lblLastName.Location.X, lblLastName.Location.Y);
                            txtRoomNumber.Location = txtLastName.Location;

                            lblLastName.Location = lblFirstName.Location;
                            txtLastName.Location = txtFirstName.Location;
                            this.grpFieldRequired.Height = this.grpFieldRequired.Height - 40;
                            btnPushDoc.Location = new Point(btnPushDoc.Location.X, btnPushDoc.Location.Y - 40);
                            btnTerminateSigningSession.Location = new Point(btnTerminateSigningSession.Location.X, btnTerminateSigningSession.Location.Y - 40);
                            lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, lblDocumentsBeingSigned.Location.Y - 40);
                            btnConfirm.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y - 40);
                            chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, chkboxSelectAll.Location.Y - 40);
                            lvwDocuments.Location = new Point(lvwDocuments.Location.X, lvwDocuments.Location.Y - 40);
                            this.Height = this.Height - 40;
                        }
                        else if (!string.IsNullOrEmpty(_firstNameLabel) && string.IsNullOrEmpty(_lastNameLabel) && !string.IsNullOrEmpty(_roomNumberLabel))
                        {
                            // The room field moves into the hidden last-name row's position.
                            lblLastName.Visible = false;
                            txtLastName.Visible = false;
                            lblFirstName.Text = _firstNameLabel + ":";
                            lblRoomNumber.Text = _roomNumberLabel + ":";
                            lblRoomNumber.Location = new Point(lblLastName.Location.X, lblLastName.Location.Y);
                            txtRoomNumber.Location = txtLastName.Location;
                            this.grpFieldRequired.Height = this.grpFieldRequired.Height - 40;
                            btnPushDoc.Location = new Point(btnPushDoc.Location.X, btnPushDoc.Location.Y - 40);
                            btnTerminateSigningSession.Location = new Point(btnTerminateSigningSession.Location.X, btnTerminateSigningSession.Location.Y - 40);
                            lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, lblDocumentsBeingSigned.Location.Y - 40);
                            btnConfirm.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y - 40);
                            chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, chkboxSelectAll.Location.Y - 40);
                            lvwDocuments.Location = new Point(lvwDocuments.Location.X, lvwDocuments.Location.Y - 40);
                            this.Height = this.Height - 40;
                        }
                    }
                }

            }
            else
            {
                // Options "2" and "3", and an empty option, need no operator input, so the group
                // is hidden and everything below moves up 130 px.
                grpFieldRequired.Visible = false;
                btnPushDoc.Location = new Point(btnPushDoc.Location.X, btnPushDoc.Location.Y - 130);
                btnTerminateSigningSession.Location = new Point(btnTerminateSigningSession.Location.X, btnTerminateSigningSession.Location.Y - 130);
                lblDocumentsBeingSigned.Location = new Point(lblDocumentsBeingSigned.Location.X, lblDocumentsBeingSigned.Location.Y - 130);
                btnConfirm.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y - 130);
                chkboxSelectAll.Location = new Point(chkboxSelectAll.Location.X, chkboxSelectAll.Location.Y - 130);
                lvwDocuments.Location = new Point(lvwDocuments.Location.X, lvwDocuments.Location.Y - 130);
                this.Height = this.Height - 130;
            }

        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// This method checks whether the Tablet display monitor resolution is correct for GemView
        /// </summary>
        /// <param name="tabletDisplayName"></param>
        /// <returns></returns>
        private bool checkDisplayMonitorResolution(string tabletDisplayName)
        {
            // Result stays false for any model not listed below.
            bool retValue = false;
            string modelName = string.Empty;

            // The model is the second space-separated word of the display name; for example "Maker
            // 10" gives "10". A name with no space throws here, and Load's catch only logs it.
            modelName = tabletDisplayName.Split(' ')[1];

            if (modelName == "10")
            {
                // Model "10" needs 1280x800, "16" needs 1366x768 and "7" needs 1024x600, each
                // accepted in either orientation; an out-of-range _ScreenNumber throws.
                if ((Screen.AllScreens[_ScreenNumber].Bounds.Width == 1280 && Screen.AllScreens[_ScreenNumber].Bounds.Height == 800)
                    || (Screen.AllScreens[_ScreenNumber].Bounds.Height == 1280 && Screen.AllScreens[_ScreenNumber].Bounds.Width == 800))
                {
                    retValue = true;
                }
            }
            else if (modelName == "16")
            {
                if ((Screen.AllScreens[_ScreenNumber].Bounds.Width == 1366 && Screen.AllScreens[_ScreenNumber].Bounds.Height == 768)
                    || (Screen.AllScreens[_ScreenNumber].Bounds.Height == 1366 && Screen.AllScreens[_ScreenNumber].Bounds.Width == 768))
                {
                    retValue = true;
                }
            }
            else if (modelName == "7")
            {
                if ((Screen.AllScreens[_ScreenNumber].Bounds.Width == 1024 && Screen.AllScreens[_ScreenNumber].Bounds.Height == 600)
                        || (Screen.AllScreens[_ScreenNumber].Bounds.Height == 1024 && Screen.AllScreens[_ScreenNumber].Bounds.Width == 600))
                {
                    retValue = true;
                }
            }

            return retValue;
        }


        /// <summary>
        /// This method starts the IdleScreen application.
        /// </summary>
        private void StartIdleScreenDisplay()
        {
            // Starts the idle-screen executable from the entry assembly's folder only if no
            // process of that name is running and the file exists.
            Process[] _IdleScreenProcess = ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen");

            if (_IdleScreenProcess.Length <= 0)
            {
                string pDocAnnotatorDuoIdleScreenPath = System.Reflection.Assembly.GetEntryAssembly().Location;

                pDocAnnotatorDuoIdleScreenPath = Path.GetDirectoryName(pDocAnnotatorDuoIdleScreenPath);
                pDocAnnotatorDuoIdleScreenPath = Path.Combine(pDocAnnotatorDuoIdleScreenPath, "pDocAnnotatorDuoIdleScreen.exe");

                if (File.Exists(pDocAnnotatorDuoIdleScreenPath))
                {
                    System.Diagnostics.Process.Start(pDocAnnotatorDuoIdleScreenPath);
                }
            }
        }


        /// <summary>
        /// Same check and path as StartIdleScreenDisplay, but the process is started through a
        /// Process object with UseShellExecute.
        /// </summary>
        private void RestartIdleScreen()
        {
            // Start the idle screen saver if idle screen saver is not running
            if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen").Length <= 0)
            {
                string pDocAnnotatorDuoIdleScreenPath = System.Reflection.Assembly.GetEntryAssembly().Location;

                pDocAnnotatorDuoIdleScreenPath = Path.GetDirectoryName(pDocAnnotatorDuoIdleScreenPath);
                pDocAnnotatorDuoIdleScreenPath = Path.Combine(pDocAnnotatorDuoIdleScreenPath, "pDocAnnotatorDuoIdleScreen.exe");


                if (File.Exists(pDocAnnotatorDuoIdleScreenPath))
                {
                    Process pDocIdle = new Process();

                    pDocIdle.StartInfo.FileName = pDocAnnotatorDuoIdleScreenPath;
                    pDocIdle.StartInfo.UseShellExecute = true;
                    pDocIdle.Start();

                }
            }
        }


        /// <summary>
        /// This method starts the pDocSigner process to display the selected PDF document in read-only mode.
        /// </summary>
        /// <param name="_tempFilePath"></param>
        /// <param name="filename"></param>
        private void DisplayPushPDFInReadOnly(string _tempFilePath, string filename)
        {
            // Opens the viewer executable from the "pDoc Signer" subfolder of the startup path
            // with the temp copy, the flags "true true" and the display name; a launch failure is
            // only logged.
            try
            {
                Process pDocSigner = new Process();

                pDocSigner.StartInfo.FileName = System.Windows.Forms.Application.StartupPath + "\\pDoc Signer\\pDoc Signer.exe";
                pDocSigner.StartInfo.Arguments = '"' + _tempFilePath + '"' + " true true " + '"' + filename + '"';

                pDocSigner.Start();
            }
            catch (Exception ex)
            {
                log.Debug("DisplayPushPDFInReadOnly ::" + ex.Message);
            }
        }

        /// <summary>
        /// This method checks if pDoc Signer is running in Client, to ensure that the Manual Originator
        /// does not send another PDF document to the Client before the ongoing signing process is completed
        /// and client becomes available again after signing process.
        /// </summary>
        /// <returns></returns>
        private bool CheckClientBusyStatus()
        {
            // True as soon as any process carries the signer's name, which is what blocks a second
            // push.
            if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD").Length > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes every file directly inside the temp subfolder named "pDoc Annotator Duo", not
        /// its subfolders; the first file that fails to delete stops the loop, and the error is
        /// only logged.
        /// </summary>
        private void DeleteTempFiles()
        {
            try
            {
                log.Debug("ORIGINATOR :: Before Deleting Temp Files");

                string tempFilesfolder = Path.GetTempPath() + "pDoc Annotator Duo\\";

                if (Directory.Exists(tempFilesfolder))
                {
                    DirectoryInfo dir = new DirectoryInfo(tempFilesfolder);
                    foreach (System.IO.FileInfo fi in dir.GetFiles())
                    {
                        if (fi.IsReadOnly)
                        {
                            // Read-only is cleared first because FileInfo.Delete fails on a
                            // read-only file.
                            File.SetAttributes(tempFilesfolder + fi.Name, FileAttributes.Normal);
                        }
                        fi.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Debug("DeleteTempFiles :: EXCEPTION = " + ex.Message);
            }
        }
        /// <summary>
        /// This method creates a xml element in the configuration file.
        /// </summary>
        /// <param name="ElementName"></param>
        /// <param name="elementvalue"></param>
        /// <param name="writer"></param>
        private void CreateNode(string ElementName, string elementvalue, XmlWriter writer)
        {
            // Writes one element holding only text; XmlWriter escapes the value.
            writer.WriteStartElement(ElementName);
            writer.WriteString(elementvalue);
            writer.WriteEndElement();
        }

        /// <summary>
        /// This method creates a configuration file that stores the 
        /// information required to configure a 
        /// pDoc Annotator clientdetails. 
        /// </summary>
        /// <param name="strConfigXMLPath"></param>
        private bool CreateConfigurationFile(string strConfigXMLPath)
        {
            // Writes a default configuration when none exists and returns false on any error, in
            // which case LoadInformationFromConfig gives up. The defaults are file naming "1" with
            // only the first field, labelled "File name", ask-before-print, a 10-minute timeout,
            // idle display type "2" and an empty Documents list.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                StringBuilder sb = new StringBuilder();

                // Disposing the writer at the end of the using block flushes it into sb, which has
                // to happen before sb.ToString is read below.
                using (XmlWriter writer = XmlWriter.Create(sb))
                {
                    string defaultPDocStoragePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\pDoc Annotator Duo\\";
                    string defaultDisplayFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Standard Forms\\";
                    string defaultIdleDisplayFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Monitor\\";
                    string defaultPDFPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Standard Forms\\pDoc Annotator Duo Sample Document.pdf";

                    writer.WriteStartDocument();
                    writer.WriteStartElement("pDocAnnotatorDuoInformation", string.Empty);

                    writer.WriteStartElement("DocumentOptions");

                    CreateNode("StorageFolderPath", defaultPDocStoragePath, writer);
                    CreateNode("InputFolderPath", defaultIdleDisplayFolderPath, writer);
                    CreateNode("SelectionFolderPath", defaultDisplayFolderPath, writer);
                    CreateNode("OriginatorDefaultDocPath", defaultPDFPath, writer);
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

                    writer.WriteEndElement();

                    writer.WriteStartElement("Signer");

                    CreateNode("IdleDisplayType", "2", writer);
                    CreateNode("DisplayVideoBar", "1", writer);
                    CreateNode("TimeSpan", "5000", writer);
                    CreateNode("SigningSessionTimeOutInMinutes", "10", writer);
                    CreateNode("ImageFolderPath", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Idle Display\\Images\\", writer);
                    CreateNode("ShowConfirmationMsg", "1", writer);

                    writer.WriteEndElement();

                    // Left empty; the first load adds the default sample document to it.
                    writer.WriteStartElement("Documents");
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }

                // Parsing the generated text into an XmlDocument before saving writes the file out
                // through XmlDocument.Save.
                xmlDoc.LoadXml(sb.ToString());
                xmlDoc.Save(strConfigXMLPath);
                
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// This method loads information from the configuration file to 
        /// the pDoc Annotator Duo Manual Originator.
        /// </summary>
        private void LoadInformationFromConfig()
        {
            // Any failure, such as a missing element whose InnerText is read without a null check,
            // shows an error dialog; fields read before the failure keep their new values and the
            // rest keep their defaults.
            try
            {
                //Check whether the configuration file exists in the application directory.
                string configFilePath = GetApplicationPath() + "\\ConfigurationData.xml";
                // Set from the existence check and, if the file was missing, from the result of
                // creating the default file.
                bool _IsFileExists = false;

                _IsFileExists = File.Exists(configFilePath);
                if (!_IsFileExists)
                {
                    _IsFileExists = CreateConfigurationFile(configFilePath);
                }

                if (!_IsFileExists)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Could not find the config file.");
                    }
                    return;
                }

                if (_IsFileExists)
                {
                    // Adds MonitoringOption and PollingTime if they are missing before the values
                    // are read.
                    CheckAndUpdateXML(configFilePath);
                }

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, loading does not fetch any external resource the file refers
                // to.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(configFilePath);


                string xmlPath_SelectionFolderPath = "pDocAnnotatorDuoInformation/DocumentOptions/SelectionFolderPath";
                string xmlPath_StorageFolderPath = "pDocAnnotatorDuoInformation/DocumentOptions/StorageFolderPath";
                string xmlPath_DisplayDocFullPath = "pDocAnnotatorDuoInformation/DocumentOptions/DisplayDocFullPath";
                string xmlPath_OriginatorDefaultDocPath = "pDocAnnotatorDuoInformation/DocumentOptions/OriginatorDefaultDocPath";

                string xmlPath_FileNaming = "pDocAnnotatorDuoInformation/FileNaming/FileNamingOption";
                string xmlPath_FirstNameLabel = "pDocAnnotatorDuoInformation/FileNaming/FirstNameLabel";
                string xmlPath_LastNameLabel = "pDocAnnotatorDuoInformation/FileNaming/LastNameLabel";
                string xmlPath_RoomNumberLabel = "pDocAnnotatorDuoInformation/FileNaming/RoomNumberLabel";
                string xmlPath_StandardDocName = "pDocAnnotatorDuoInformation/FileNaming/StandardDocName";

                string xmlPath_DisplayPushPDF = "pDocAnnotatorDuoInformation/Operator/DisplayPushPDF";
                string xmlPath_DisplayReceivedPDF = "pDocAnnotatorDuoInformation/Operator/DisplayReceivedPDF";

                string xmlPath_DocInformation = "pDocAnnotatorDuoInformation/Documents";

                string xmlPath_SigningTimeOut = "pDocAnnotatorDuoInformation/Signer/SigningSessionTimeOutInMinutes";

                string xmlPath_IdleScreenType = "pDocAnnotatorDuoInformation/Signer/IdleDisplayType";

                string xmlPath_DocumentPrintOption = "pDocAnnotatorDuoInformation/Operator/DocumentPrintOption";

                string xmlPath_DisplayPrintDialog = "pDocAnnotatorDuoInformation/Operator/DisplayPrintDialog";

                _selectionFolderPath = string.Empty;
                XmlNode selFolderNode = xmlDoc.SelectSingleNode(xmlPath_SelectionFolderPath);
                _selectionFolderPath = selFolderNode.InnerText;

                // An empty selection folder falls back to "Standard Forms" under the application
                // path.
                if (_selectionFolderPath == string.Empty)
                {
                    _selectionFolderPath = GetApplicationPath() + "\\Standard Forms";
                }



                _storageFolderPath = string.Empty;
                XmlNode storageFolderNode = xmlDoc.SelectSingleNode(xmlPath_StorageFolderPath);
                _storageFolderPath = storageFolderNode.InnerText;

                if (_storageFolderPath == string.Empty)
                {
                    // An empty storage folder falls back to "pDoc Annotator Duo" under the user's
                    // Documents folder.
                    _storageFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\pDoc Annotator Duo\\";
                }

                if (!(Directory.Exists(_storageFolderPath)))
                {
                    Directory.CreateDirectory(_storageFolderPath);
                }


                // Any value other than "0" shows full paths in the list.
                _displayFullPath = false;
                XmlNode displayFullPath = xmlDoc.SelectSingleNode(xmlPath_DisplayDocFullPath);
                if (displayFullPath.InnerText == "0")
                {
                    _displayFullPath = false;
                }
                else
                {
                    _displayFullPath = true;
                }
                XmlNode fileNaming = xmlDoc.SelectSingleNode(xmlPath_FileNaming);
                // Only "1", "2" and "3" are accepted; any other value leaves _fileNamingOption
                // empty, which hides the fields and makes UpdatePDFFileName keep the sent name
                // plus a timestamp.
                if (fileNaming.InnerText == "1")
                {
                    _fileNamingOption = "1";
                }
                else if (fileNaming.InnerText == "2")
                {
                    _fileNamingOption = "2";
                }
                else if (fileNaming.InnerText == "3")
                {
                    _fileNamingOption = "3";
                }
                // The label and standard-name elements are optional; a missing one leaves its
                // field null, which counts as empty everywhere it is tested.
                XmlNode firstNameLabel = xmlDoc.SelectSingleNode(xmlPath_FirstNameLabel);
                if (firstNameLabel != null)
                {
                    _firstNameLabel = firstNameLabel.InnerText;
                }
                XmlNode lastNameLabel = xmlDoc.SelectSingleNode(xmlPath_LastNameLabel);
                if (lastNameLabel != null)
                {
                    _lastNameLabel = lastNameLabel.InnerText;
                }
                XmlNode roomNumberLabel = xmlDoc.SelectSingleNode(xmlPath_RoomNumberLabel);
                if (roomNumberLabel != null)
                {
                    _roomNumberLabel = roomNumberLabel.InnerText;
                }

                XmlNode StandardDocName = xmlDoc.SelectSingleNode(xmlPath_StandardDocName);
                if (StandardDocName != null)
                {
                    _stdDocumentName = StandardDocName.InnerText;
                }


                string policyDocPath = string.Empty;
                XmlNode defDocPathNode = xmlDoc.SelectSingleNode(xmlPath_OriginatorDefaultDocPath);
                policyDocPath = defDocPathNode.InnerText;


                // An empty default path falls back to the sample document in the selection folder.
                if (policyDocPath == string.Empty)
                {
                    policyDocPath = _selectionFolderPath + "\\pDoc Annotator Duo Sample Document.pdf";
                }

                XmlNode displayPushPDF = xmlDoc.SelectSingleNode(xmlPath_DisplayPushPDF);
                _displayPushPDF = Convert.ToString(displayPushPDF.InnerText);

                XmlNode displayReceivedPDF = xmlDoc.SelectSingleNode(xmlPath_DisplayReceivedPDF);
                _displayReceivedPDF = Convert.ToString(displayReceivedPDF.InnerText);

                XmlNode docPrintOption = xmlDoc.SelectSingleNode(xmlPath_DocumentPrintOption);
                _printOption = Convert.ToString(docPrintOption.InnerText);

                XmlNode displayPrintDialog = xmlDoc.SelectSingleNode(xmlPath_DisplayPrintDialog);
                if (displayPrintDialog.InnerText == "1")
                {
                    _displayPrintDialog = true;
                }
                else
                {
                    _displayPrintDialog = false;
                }

                XmlNode signingTimeOut = xmlDoc.SelectSingleNode(xmlPath_SigningTimeOut);
                if (signingTimeOut != null)
                {
                    // Converts minutes to milliseconds, so "10" gives 600000 and "0" turns the
                    // timer off. Non-numeric text throws into the catch, and C#'s unchecked
                    // arithmetic makes the uint product wrap silently above 71582 minutes.
                    _signingTimeout = Convert.ToUInt32(signingTimeOut.InnerText) * 60 * 1000;
                }

                XmlNode idleScreenType = xmlDoc.SelectSingleNode(xmlPath_IdleScreenType);
                if (idleScreenType != null)
                {
                    _IdleScreenType = idleScreenType.InnerText;
                }

                XmlNode docNode = xmlDoc.SelectSingleNode(xmlPath_DocInformation);
                // Stored entries are listed in file order, which is newest first because
                // WriteDocumentToConfig inserts at the front.
                if (docNode.HasChildNodes)
                {
                    for (int i = 0; i < docNode.ChildNodes.Count; i++)
                    {
                        XmlNode docInfo = docNode.ChildNodes[i];
                        if (_displayFullPath)
                        {
                            pListBoxItem item = new pListBoxItem();
                            item.itemText = docInfo.InnerText;
                            item.itemValue = docInfo.InnerText;
                            lstDocuments.Items.Add(item);
                        }
                        else
                        {
                            string fileNameText = Path.GetFileNameWithoutExtension(docInfo.InnerText);
                            pListBoxItem item = new pListBoxItem();
                            item.itemText = fileNameText;
                            item.itemValue = docInfo.InnerText;
                            lstDocuments.Items.Add(item);
                        }


                    }
                }
                else
                {
                    // With no stored documents, the default document is listed and written back so
                    // the next start finds it in the config.
                    if (!string.IsNullOrEmpty(policyDocPath))
                    {
                        if (_displayFullPath)
                        {
                            pListBoxItem item = new pListBoxItem();
                            item.itemText = policyDocPath;
                            item.itemValue = policyDocPath;
                            lstDocuments.Items.Add(item);
                        }
                        else
                        {
                            string fileNameText = Path.GetFileNameWithoutExtension(policyDocPath);
                            pListBoxItem item = new pListBoxItem();
                            item.itemText = fileNameText;
                            item.itemValue = policyDocPath;
                            lstDocuments.Items.Add(item);
                        }
                    }

                    WriteDocumentToConfig(policyDocPath, false);
                }

                // The list has at least one entry here, because the default path is never empty
                // after its fallback.
                lstDocuments.SelectedIndex = 0;

            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);

            }

        }


        /// <summary>
        /// Adds MonitoringOption "1" and PollingTime "3" under DocumentOptions when they are
        /// missing, so older config files gain them, then saves; the file is saved even when
        /// nothing was added, and errors are only logged.
        /// </summary>
        private void CheckAndUpdateXML(string configFilePath)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(configFilePath);

                XmlElement root = xmlDoc.DocumentElement;
                XmlElement docOptionsNode = (XmlElement)root.SelectSingleNode("DocumentOptions");
                if (docOptionsNode != null)
                {
                    XmlElement monitoringOptionNode = (XmlElement)docOptionsNode.SelectSingleNode("MonitoringOption");
                    if (monitoringOptionNode == null)
                    {
                        XmlElement monitoringOption;
                        monitoringOption = xmlDoc.CreateElement("MonitoringOption");
                        monitoringOption.InnerText = "1";
                        docOptionsNode.AppendChild(monitoringOption);
                    }

                    XmlElement pollingTime = (XmlElement)docOptionsNode.SelectSingleNode("PollingTime");
                    if (pollingTime == null)
                    {
                        XmlElement pollingTimeele;
                        pollingTimeele = xmlDoc.CreateElement("PollingTime");
                        pollingTimeele.InnerText = "3";
                        docOptionsNode.AppendChild(pollingTimeele);
                    }

                    xmlDoc.Save(configFilePath);
                }

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("CheckAndUpdateXML :: EXCEPTION:" + ex.Message);
                }
            }

        }
        /// <summary>
        /// This method writes the selected document to the configuration file.
        /// </summary>
        /// <param name="strDocPath"></param>
        /// <param name="blnRemove"></param>
        private void WriteDocumentToConfig(string strDocPath, bool blnRemove)
        {
            // Reloads and saves the whole config file on every call, so the stored list always
            // matches the list box order.
            try
            {
                string configFilePath = GetApplicationPath() + "\\ConfigurationData.xml";
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(configFilePath);

                string xmlPath_DocInformation = "pDocAnnotatorDuoInformation/Documents";
                XmlNode xml_DocInformation = xmlDoc.SelectSingleNode(xmlPath_DocInformation);
                // A new Document element is inserted at the front to match the list box, where new
                // items go to index 0.
                if (xml_DocInformation.HasChildNodes)
                {
                    // Add new 'Document' node
                    XmlElement item = xmlDoc.CreateElement("Document");
                    item.InnerText = strDocPath;
                    xml_DocInformation.InsertBefore(item, xml_DocInformation.ChildNodes[0]);

                    if (blnRemove == true)
                    {
                        // With blnRemove the last, oldest element is removed after the insert; for
                        // a 25-entry list the insert makes 26 and the removal brings it back to
                        // 25.
                        xml_DocInformation.RemoveChild(xml_DocInformation.ChildNodes[(xml_DocInformation.ChildNodes.Count) - 1]);
                    }
                }
                else
                {
                    // Add new 'Document' node
                    XmlElement item = xmlDoc.CreateElement("Document");
                    item.InnerText = strDocPath;
                    xml_DocInformation.AppendChild(item);
                }


                xmlDoc.Save(configFilePath);

            }
            catch (Exception ex)
            {
                // Errors are shown to the operator; the list box has already changed, so the two
                // can drift apart.
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// This method gets the application path of pDoc Annotator Duo.
        /// </summary>
        /// <returns></returns>
        private string GetApplicationPath()
        {
            // The result has no trailing backslash, so every caller adds one before the file or
            // folder name.
            string appPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            appPath += "\\pDoc Annotator Duo";
            return appPath;
        }

        /// <summary>
        /// This method updates the ListView Documents Signed in the Originator.
        /// </summary>
        /// <param name="sendingTime"></param>
        private void UpdateSignedDocumentsList(string sendingTime)
        {
            try
            {
                // Reads the currently selected list item; with no selection this throws and the
                // catch shows the error.
                pListBoxItem selectedDoc = lstDocuments.SelectedItem as pListBoxItem;
                string selectedDocPath = selectedDoc.itemValue;

                string fileName = string.Empty;


                fileName = Path.GetFileNameWithoutExtension(selectedDocPath);

                // The row holds name, machine name, time and "Info", so its second column is the
                // machine name rather than the send time that UpdateDocSignedList compares
                // against.
                ListViewItem item = new ListViewItem(new string[] { fileName, System.Environment.MachineName, sendingTime, "Info" });
                ListViewItem _sentItem = lvwDocuments.Items.Insert(0, item);

                _sentItem.Checked = false;

                if (lvwDocuments.Items.Count == 0)
                {
                    chkboxSelectAll.Enabled = false;
                    btnConfirm.Enabled = false;
                }
                else
                {
                    chkboxSelectAll.Enabled = true;
                }
            }

            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// To update file name in the update signed docs list.
        /// </summary>
        /// <param name="strPDFFileName"></param>
        /// <param name="receivedTime"></param>
        /// <returns></returns>
        private string UpdatePDFFileName(string strPDFFileName,string receivedTime)
        {
            // Falls back to the sent name if no rule below replaces it.
            string strReturn = strPDFFileName;
            try
            {
                // Option "1" joins the captured non-empty fields with "-". For example, Ann, Lee
                // and 12 give "Ann-Lee-12". With no field captured the sent name is kept.
                if (_fileNamingOption == "1")
                {
                    string tmpFileName = string.Empty;
                    if ((!string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && !string.IsNullOrEmpty(_roomNumber)))
                    {
                        tmpFileName = _firstName + "-" + _lastName + "-" + _roomNumber;
                    }
                    else if ((!string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && string.IsNullOrEmpty(_roomNumber)))
                    {
                        tmpFileName = _firstName + "-" + _lastName;
                    }
                    else if ((!string.IsNullOrEmpty(_firstName) && string.IsNullOrEmpty(_lastName) && string.IsNullOrEmpty(_roomNumber)))
                    {
                        tmpFileName = _firstName;
                    }
                    else if ((string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && !string.IsNullOrEmpty(_roomNumber)))
                    {
                        tmpFileName = _lastName + "-" + _roomNumber;
                    }
                    else if ((!string.IsNullOrEmpty(_firstName) && string.IsNullOrEmpty(_lastName) && !string.IsNullOrEmpty(_roomNumber)))
                    {
                        tmpFileName = _firstName + "-" + _roomNumber;
                    }
                    else if ((string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && string.IsNullOrEmpty(_roomNumber)))
                    {
                        tmpFileName = _lastName;
                    }
                    else if ((string.IsNullOrEmpty(_firstName) && string.IsNullOrEmpty(_lastName) && !string.IsNullOrEmpty(_roomNumber)))
                    {
                        tmpFileName = _roomNumber;
                    }

                    if (!string.IsNullOrEmpty(tmpFileName))
                    {
                        strReturn = tmpFileName;
                    }
                }
                else if (_fileNamingOption == "2")
                {
                    // Option "2" uses the configured standard name, or keeps the sent name when
                    // that is empty.
                    if (!string.IsNullOrEmpty(_stdDocumentName))
                    {
                        strReturn = _stdDocumentName;
                    }
                }
                else if (_fileNamingOption == "3")
                {
                    // Option "3" keeps the sent name and, because of the check below, gets no
                    // timestamp.
                    strReturn = strPDFFileName;
                }
                // Every option except "3", including an empty option, appends "-" and the receive
                // time, for example "Ann-Lee-12-" followed by the 'D' and 'T' stamp built by the
                // caller.
                if (_fileNamingOption != "3")
                {
                    strReturn = strReturn + "-" + receivedTime;
                }
                return strReturn;
            }
            catch (Exception ex)
            {
                log.Debug((ex.Message));
                // On any exception the name built so far is returned, which at worst is the sent
                // name.
                return strReturn;
            }
        }
 

        /// <summary>
        /// This method is the callback function called after the pDocSigner process is terminated 
        /// by the named pipe client to update the Documents Signed List in the Manual Originator with
        /// the status of the signing session.
        /// </summary>
        /// <param name="sentPDFFileName"></param>
        /// <param name="sentTime"></param>
        /// <param name="receivedMessage"></param>
        private void UpdateDocSignedList(string sentPDFFileName, string sentTime, string receivedMessage)
        {
            // Runs on the UI thread, either through BeginInvoke or from the Terminate click, and
            // turns a status string into file operations and a row update.
            string sentPDFFileNameWithoutExt = Path.GetFileNameWithoutExtension(sentPDFFileName);
            string currentTime = string.Empty;
            currentTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            string DesFileNameWithTime = string.Empty;
            // 'D' and 'T' are not custom format specifiers, so they appear literally: 'D', an
            // 8-digit date, 'T' and a 6-digit time.
            string recievedTimeForFileName = DateTime.Now.ToString("DyyyyMMddTHHmmss", CultureInfo.InvariantCulture);
            // The output name is worked out before the status is parsed, so every status computes
            // it even though only DONE and FORMUNCHANGED use it.
            DesFileNameWithTime = UpdatePDFFileName(Path.GetFileNameWithoutExtension(sentPDFFileName),recievedTimeForFileName);
                
                

            // The Documents folder is everything before the last backslash of the working copy's
            // path.
            string documentsFolder = sentPDFFileName.Remove(sentPDFFileName.LastIndexOf('\\'));
            string signedpdfpath = documentsFolder + "\\" + DesFileNameWithTime + ".pdf";
            string signedxmlpath = documentsFolder + "\\" + DesFileNameWithTime + ".xml";
            // The signer's parameter XML sits beside the working PDF and has the same base name.
            string SentFileNameWithoutTime = documentsFolder + "\\" + sentPDFFileNameWithoutExt + ".xml";

            string[] values;
            // A message such as "DONE~abc" splits into status "DONE" and password "abc". The split
            // is used only when there are exactly two parts, so "DONE~a~b" stays whole, matches no
            // case below, and leaves the row unchanged.
            if (receivedMessage.Contains('~'))
            {
                values = receivedMessage.Split('~');
                if (values.Length == 2)
                {
                    receivedMessage = values[0];
                    _openPwd = values[1];
                }
            }
            // Any result ends the session, so Terminate is disabled whatever the status.
            btnTerminateSigningSession.Enabled = false;

            try
            {
                //Check for the appropriate item in the list.
                foreach (ListViewItem item in lvwDocuments.Items)
                {
                    // A row matches on a case-insensitive file name and the exact send-time
                    // string; finished rows have already been renamed and re-timed, so they no
                    // longer match.
                    if (item.SubItems[0].Text.ToLower() == Path.GetFileNameWithoutExtension(sentPDFFileName).ToLower() &&
                        item.SubItems[1].Text == sentTime)
                    {

                        switch (receivedMessage)
                        {
                            // A changed form and an unchanged form are processed in exactly the
                            // same way.
                            case "DONE":
                            case "FORMUNCHANGED":
                                log.Debug("WaitForConnectionCallBack :: Received DONE or FORMUNCHANGED.");


                                if (!(Directory.Exists(_storageFolderPath)))
                                {
                                    Directory.CreateDirectory(_storageFolderPath);
                                }

                                // Stored copy in the storage folder, named with the output name.
                                string pdfpath = _storageFolderPath + "\\" + DesFileNameWithTime + ".pdf";

                                //To add security at radaction level
                                CertifyPDFDocument(sentPDFFileName);

                                // The copy is made after certification, so the stored file carries
                                // the certification when it succeeded; on failure
                                // CertifyPDFDocument leaves the working file untouched.
                                try
                                {
                                    File.Copy(sentPDFFileName, pdfpath, true);
                                }
                                catch (Exception fileEx)
                                {
                                    // A failed copy marks the row red with "(Error)", cleans the
                                    // temp folder and stops, so nothing is renamed or printed.
                                    log.Debug("WaitForConnectionCallBack :: PDF storage path error = " + fileEx.Message);
                                    item.SubItems[0].Text = item.SubItems[0].Text + " (Error)";
                                    item.SubItems[1].Text = currentTime;
                                    item.BackColor = Color.FromArgb(243, 78, 78);

                                    DeleteTempFiles();
                                    return;
                                }

                                // Renames the working PDF inside the Documents folder by copying
                                // and then deleting it, after a one-second pause; a failed delete
                                // is only logged. When the names are equal, as with option "3",
                                // the step is skipped.
                                if (File.Exists(sentPDFFileName)
                                    && !String.Equals(sentPDFFileName, signedpdfpath))
                                {

                                    File.Copy(sentPDFFileName, signedpdfpath, true);
                                    try
                                    {
                                        System.Threading.Thread.Sleep(1000);
                                        File.Delete(sentPDFFileName);

                                    }
                                    catch (Exception _IOEx)
                                    {
                                        if (log.IsDebugEnabled)
                                        {
                                            log.Debug("UpdateDocSignedList:" + _IOEx.Message);
                                        }
                                    }

                                }
                                // The parameter XML is renamed the same way, so the signed PDF and
                                // its XML share the output name.
                                if (File.Exists(SentFileNameWithoutTime)
                                    && !String.Equals(SentFileNameWithoutTime, signedxmlpath))
                                {
                                    File.Copy(SentFileNameWithoutTime, signedxmlpath, true);
                                    try
                                    {
                                        File.Delete(SentFileNameWithoutTime);

                                    }
                                    catch (Exception _IOEx)
                                    {
                                        if (log.IsDebugEnabled)
                                        {
                                            log.Debug("UpdateDocSignedList:" + _IOEx.Message);
                                        }
                                    }

                                }
                                // "1" in the PencilAnnotation element marks the row green; an
                                // empty or null result, including an unreadable file, marks it
                                // yellow.
                                string  pencilStatus = GetPencilAnnotationStatusFromparameterfile(signedxmlpath);
                                if (pencilStatus == "1")
                                {
                                    item.BackColor = Color.FromArgb(113, 212, 69);
                                }
                                else
                                {
                                    item.BackColor = Color.FromArgb(255, 255, 102);
                                }
                               
                                // The row takes the output name and the receive time, which also
                                // stops it from matching any later lookup.
                                item.SubItems[0].Text = DesFileNameWithTime;
                                item.SubItems[1].Text = currentTime;

                                string path = System.IO.Path.GetTempPath();

                                
                                // The document is printed from a temp copy, so the Documents copy
                                // is not the file handed to the print code.
                                string tempDesPDFPath = path + "\\" + Path.GetFileNameWithoutExtension(signedpdfpath) + Environment.TickCount.ToString() + ".tmp";

                                File.Copy(signedpdfpath, tempDesPDFPath, true);
                                
                                // the temp file is created here and used by the print call, so wait briefly before using it
                                System.Threading.Thread.Sleep(200);

                                // Every caller shown runs this method on the UI thread, so the
                                // direct call is the path normally taken; the BeginInvoke branch
                                // covers a call from another thread.
                                if (this.IsHandleCreated)
                                {
                                    if (this.InvokeRequired)
                                    {
                                        InvokePrint d = new InvokePrint(PrintPDFDocument);
                                        this.BeginInvoke(d, new object[] { tempDesPDFPath, pencilStatus });

                                    }

                                    else
                                    {
                                        PrintPDFDocument(tempDesPDFPath, pencilStatus);
                                    }
                                }

                                // Opens the stored copy in the read-only viewer when
                                // DisplayReceivedPDF is "1".
                                if (_displayReceivedPDF == "1")
                                {
                                    DisplayRecievedDocumentInReadOnly(pdfpath);
                                }

                                DeleteTempFiles();

                                break;

                            // Cancel, error, terminate and timeout all turn the row red with a
                            // suffix and the receive time, which makes it finished and lets it be
                            // checked for removal.
                            case "CANCEL":
                                log.Debug("WaitForConnectionCallBack :: Received CANCEL.");

                                item.SubItems[0].Text = item.SubItems[0].Text + " (Cancelled)";
                                item.SubItems[1].Text = currentTime;
                                item.BackColor = Color.FromArgb(243, 78, 78);

                                DeleteTempFiles();
                                break;

                            case "ERROR":
                                log.Debug("WaitForConnectionCallBack :: Received ERROR.");

                                item.SubItems[0].Text = item.SubItems[0].Text + " (Error)";
                                item.SubItems[1].Text = currentTime;
                                item.BackColor = Color.FromArgb(243, 78, 78);

                                DeleteTempFiles();

                                break;

                            case "TERMINATED":
                                item.SubItems[0].Text = item.SubItems[0].Text + " (Terminated)";
                                item.SubItems[1].Text = currentTime;
                                item.BackColor = Color.FromArgb(243, 78, 78);

                                DeleteTempFiles();

                                break;

                            case "TIMEDOUT":
                                item.SubItems[0].Text = item.SubItems[0].Text + " (Timed Out)";
                                item.SubItems[1].Text = currentTime;
                                item.BackColor = Color.FromArgb(243, 78, 78);

                                DeleteTempFiles();

                                // Only the timeout case restarts the idle screen here; the
                                // Terminate handler restarts it itself after calling this method.
                                RestartIdleScreen();

                                break;
                        }
                    }
                }
            }
            catch (Exception pe)
            {
                // A failure partway leaves the row in whatever state it had reached, possibly
                // still uncoloured.
                log.Debug("WaitForConnectionCallBack :: EXCEPTION = " + pe.Message);
            }
        }


        /// <summary>
        /// This method prints pDoc Annotator Duo document
        /// based on the value of PrintOption Configuration
        /// </summary>
        /// <param name="pdfPath"></param>
        /// <param name="pencilStatus"></param>
        private void PrintPDFDocument(string pdfPath, string pencilStatus)
        {
            try
            {
                // An empty print option skips printing entirely.
                if (!string.IsNullOrEmpty(_printOption))
                {
                    if (_printOption == "1")
                    {
                        log.Debug("PrintDocument :: Print Option NEVER PRINT selected. Hence printing is not allowed.");
                    }
                    else if (_printOption == "2")
                    {
                        log.Debug("PrintDocument :: Print Option ASK BEFORE PRINT selected.");

                        // The question is shown with this form as owner, so it appears over the
                        // originator window.
                        if (MessageBox.Show(this, MSG_ASK_BEFORE_PRINT, MSG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }

                        // The DisplayPrintDialog setting decides between choosing a page range and
                        // printing every page.
                        if (_displayPrintDialog)
                        {
                            Print(pdfPath,true);
                        }
                        else
                        {
                            Print(pdfPath,false);
                        }

                    }
                    else if (_printOption == "3")
                    {
                        log.Debug("PrintDocument :: Print Option ALWAYS PRINT selected.");
                        
                        if (_displayPrintDialog)
                        {
                            Print(pdfPath, true);
                        }
                        else
                        {
                            Print(pdfPath, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Debug("PrintDocument :: EXCEPTION = " + ex.Message);
            }
        }


        /// <summary>
        /// This method prints documents using the PdfPrint class.
        /// </summary>
        /// <param name="pdfPath"></param>
        /// <param name="showPrintDialog"></param>
        private void Print(string pdfPath , bool showPrintDialog)
        {
            try
            {
                // Cleared first so a failed open can be detected below.
                _reader = null;

                try
                {
                    _reader = new PdfReader(pdfPath);
                }
                catch (Exception ex)
                {
                    // This message text marks a password-protected file, which is reopened with
                    // the password received from the signer; a failed retry throws to the outer
                    // catch.
                    if (ex.Message == "Bad user password")
                    {

                        _reader = new PdfReader(pdfPath, _encoding.GetBytes(_openPwd));
                    }

                }

                // Any other open failure leaves the reader null, and nothing is printed.
                if (_reader == null)
                {
                    log.Debug("Print :: PdfReader object is empty. Hence return from Print!!!!!!!!!!!!. ");
                    
                    return;
                }
                
                
                int pageCount = _reader.NumberOfPages;


                
                if (_reader != null)
                {
                    // The reader is closed before printing so the file is no longer held open by
                    // it.
                    _reader.Close();
                }

                if (showPrintDialog)
                {
                    log.Debug("Print :: Show print dialog before printing the document.");
                    
                    PrintForm printForm = new PrintForm();
                    // The page-range dialog is placed at the top-left of the working area of the
                    // first screen in Screen.AllScreens.
                    printForm.Location = System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Location;
                    printForm.PageCount = pageCount;

                    DialogResult _result = printForm.ShowDialog();
                    if (_result == DialogResult.OK)
                    {
                        // Prints only the page range chosen in the dialog; Cancel prints nothing.
                        PdfPrint pdfPrint = new PdfPrint(pdfPath, printForm.FromPage, printForm.ToPage);
                        try
                        {
                            pdfPrint.Print();
                        }
                        catch (Exception printEx)
                        {

                            // This message is logged as "printer not available"; print failures
                            // are never shown to the operator.
                            if (printEx.Message == "The RPC server is unavailable")
                            {
                                log.Debug(MSG_PRINTER_NOT_AVAILABLE);//when default printer not avail.
                            }
                            else
                            {
                                log.Debug(printEx.Message);
                            }

                        }
                    }
                }
                else
                {
                    log.Debug("Print :: Do not show print dialog before printing the document.");
                    
                    // Without the dialog every page from 1 to the page count is printed.
                    PdfPrint pdfPrint = new PdfPrint(pdfPath, 1, pageCount);
                    try
                    {
                        pdfPrint.Print();
                    }
                    catch (Exception printEx)
                    {

                        if (printEx.Message == "The RPC server is unavailable")
                        {
                            log.Debug(MSG_PRINTER_NOT_AVAILABLE);//when default printer not avail.
                        }
                        else
                        {
                            log.Debug(printEx.Message);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                log.Debug("Print :: EXCEPTION = " + ex.Message);
            }
        }


        /// <summary>
        /// This method displays a document in read-only mode that is received after signing
        /// </summary>
        /// <param name="pdfPath"></param>
        private void DisplayRecievedDocumentInReadOnly(string pdfPath)
        {
            try
            {
                // Takes the file name with its extension, the text after the last backslash, to
                // pass to the viewer.
                string _fileName = pdfPath.Substring(pdfPath.LastIndexOf('\\') + 1);

                Process pDocSigner = new Process();

                pDocSigner.StartInfo.FileName = System.Windows.Forms.Application.StartupPath + "\\pDoc Signer\\pDoc Signer.exe";
                // Same viewer as the push preview but with the flags "true false"; a launch
                // failure is only logged.
                pDocSigner.StartInfo.Arguments = '"' + pdfPath + '"' + " true false " + '"' + _fileName + '"';

                pDocSigner.Start();
            }
            catch (Exception ex)
            {
                log.Debug("DisplayRecievedDocumentInReadOnly :: Exception = " + ex.Message);
            }

        }

        private string GetPencilAnnotationStatusFromparameterfile(string _NewxmlFilePath)
        {
            // Returns empty when the PencilAnnotation element is missing and null on any
            // exception, such as a missing file; the caller treats both as not "1".
            string _pencilStatus = string.Empty;
            try
            {

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(_NewxmlFilePath);
                if (xmlDoc != null)
                {
                    XmlNode pencilNode = xmlDoc.SelectSingleNode("pDocAnnotatorDuo/PencilAnnotation");

                    if (pencilNode != null)
                    {
                        _pencilStatus = pencilNode.InnerText;
                    }
                }
                return _pencilStatus;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// This method writes information to the log file for
        /// pDoc Annotator Duo Originator activity
        /// </summary>
        /// <param name="item"></param>
        /// <param name="type"></param>
        /// <param name="data"></param>
        private void WriteActivityLogFile(ListViewItem item, string type, string[] data)
        {
            // Takes the document name and time from the row's first two columns, or from data when
            // no row is given, and appends one Activity entry to a daily XML log.
            string _docName = string.Empty;
            string _clientName = string.Empty;
            string _recievedTime = string.Empty;
            if (item != null)
            {
                ListViewItem.ListViewSubItemCollection subitem = item.SubItems;
                _docName = subitem[0].Text;
                _recievedTime = subitem[1].Text;
            }
            else if (data != null)
            {
                if (data[0] != null)
                {
                    _docName = data[0];
                }
                if (_clientName != null)
                {
                    _clientName = data[1];
                }
                if (_recievedTime != null)
                {
                    _recievedTime = data[2];
                }
            }

            //Path
            string logfilename = "ActivityLog." + System.DateTime.Now.ToString("yyyy-MM-dd") + ".xml";
            // A new log file starts each day, named ActivityLog. plus the date in yyyy-MM-dd plus
            // .xml, under the common application data folder.
            string logfilepath = System.Environment.GetFolderPath(
                                                        System.Environment.SpecialFolder.CommonApplicationData)
                                                        + "\\pDoc Signer Duo\\"
                                                        + logfilename;

            // Every log element is created in this namespace; appending finds the root by it, and
            // a file whose root uses another namespace gets nothing appended.
            string nameSpace = "http://www.pdocvendor.example/pDocProServer";

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(logfilepath));

                if (!File.Exists(logfilepath))
                {
                    StringBuilder sb = new StringBuilder();

                    // Elements left open are closed when the writer is disposed, so sb holds
                    // complete XML before it is parsed.
                    using (XmlWriter writer = XmlWriter.Create(sb))
                    {
                        writer.WriteStartDocument();
                        writer.WriteStartElement("OriginatorActivity", nameSpace);

                        writer.WriteStartElement("Activity");
                        writer.WriteAttributeString("Type", type);

                        writer.WriteStartElement("DocumentName");
                        writer.WriteString(_docName);
                        writer.WriteEndElement();

                        writer.WriteStartElement("TimeStamp");
                        writer.WriteString(_recievedTime);
                        writer.WriteEndElement();

                        writer.WriteStartElement("ActivityTimeStamp");
                        writer.WriteString(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        writer.WriteEndElement();
                    }

                    xmldoc.LoadXml(sb.ToString());
                    xmldoc.Save(logfilepath);                    
                }
                else
                {

                    //Load
                    xmldoc.Load(logfilepath);
                    XmlNodeList nodeList = xmldoc.GetElementsByTagName("OriginatorActivity", nameSpace);
                    // Later entries go under the first root element found in the namespace.
                    XmlNode node = nodeList[0];

                    if (node != null)
                    {
                        //Add                            
                        XmlElement upNode = xmldoc.CreateElement("Activity", nameSpace);

                        XmlAttribute attrType = xmldoc.CreateAttribute("Type");
                        attrType.InnerXml = type;
                        upNode.Attributes.Append(attrType);

                        XmlElement upNode_Name = xmldoc.CreateElement("DocumentName", nameSpace);
                        upNode_Name.InnerText = _docName;

                        XmlElement upNode_Time = xmldoc.CreateElement("TimeStamp", nameSpace);
                        upNode_Time.InnerText = _recievedTime;

                        XmlElement activityTime = xmldoc.CreateElement("ActivityTimeStamp", nameSpace);
                        activityTime.InnerText = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        upNode.AppendChild(upNode_Name);
                        upNode.AppendChild(upNode_Time);
                        upNode.AppendChild(activityTime);

                        node.AppendChild(upNode);

                        xmldoc.Save(logfilepath);
                    }
                }
            }
            catch (XmlException e)
            {
                // Only malformed-XML errors are caught here; other exceptions, such as I/O
                // failures, reach the caller.
                ShowMessage(e.Message,true);

                return;
            }
        }

        /// <summary>
        /// This method certifies the signed document with the certificate stored in the registry.
        /// </summary>
        /// <param name="sentPDFPath"></param>
        private bool CertifyPDFDocument(string sentPDFPath)
        {
            // Returns true without doing anything when the file does not exist, false when
            // certification yields nothing, and shows any exception and returns false.
            try
            {
                Topaz.MultiPlatformSDK.Embed.PDFDocuments.PDFDocument pdfDoc = null;

                if (File.Exists(sentPDFPath))
                {
                    byte[] pdfBytes = File.ReadAllBytes(sentPDFPath);
                    try
                    {
                        pdfDoc = new Topaz.MultiPlatformSDK.Embed.PDFDocuments.PDFDocument(pdfBytes);
                    }
                    catch (Exception ex)
                    {
                        // A password-protected PDF is reopened with the password from the signer's
                        // message, but only when that password is not empty.
                        if (ex.Message == "Bad user password".Trim() && !string.IsNullOrEmpty(_openPwd))
                        {
                            try
                            {
                                pdfDoc = new Topaz.MultiPlatformSDK.Embed.PDFDocuments.PDFDocument(pdfBytes, _openPwd);
                            }
                            catch(Exception exc)
                            {
                                if(exc.Message == "Bad user password".Trim())
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    Topaz.MultiPlatformSDK.Embed.PDFSigner.PDFSign pdfSign
                        = new Topaz.MultiPlatformSDK.Embed.PDFSigner.PDFSign(pdfDoc);

                    UpdateRegistry updateRegistry = new UpdateRegistry();
                    Dictionary<string, object> registryValues = updateRegistry.GetRegistryValues();
                    // The certificate path comes from the registry; when it is empty,
                    // CopyCertDetails is called and the values are read again, and a missing key
                    // throws into the catch.
                    string certPath = (string)registryValues["Cert Path"];
                    if (string.IsNullOrEmpty(certPath))
                    {
                        updateRegistry.CopyCertDetails();
                        registryValues = updateRegistry.GetRegistryValues();
                        certPath = (string)registryValues["Cert Path"];
                    }
                    // The stored certificate password is decrypted before it is given to the
                    // signing store.
                    string certPassword = updateRegistry.DecryptData((string)registryValues["Cert Password"], true);

                    // The PFX data and password are set only if the certificate file exists;
                    // Certify is called either way.
                    if (File.Exists(certPath))
                    {
                        pdfSign.Store.StoreType = Topaz.MultiPlatformSDK.Embed.PDFSigner.StoreTypes.Personal;
                        pdfSign.Store.PFXData = File.ReadAllBytes(certPath);
                        pdfSign.Store.Password = certPassword;
                    }

                    // Location and reason are set to empty strings before certifying.
                    pdfSign.Signature.Location = string.Empty;
                    pdfSign.Signature.Reason = string.Empty;

                    //Call Certify() and get the new PDF byte array.
                    pdfBytes = pdfSign.Certify();

                    if (pdfBytes == null)
                    {
                        return false;
                    }

                    // Overwrites the working copy in place, so the copies and the rename in
                    // UpdateDocSignedList all carry the certification.
                    File.WriteAllBytes(sentPDFPath, pdfBytes);


                }

                return true;
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
                return false;

            }
        }

        /// <summary>
        /// This method shows the message for an error or warning.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="isError"></param>
        private void ShowMessage(string message, bool isError)
        {
            // isError chooses the error or the information icon; any exception raised while
            // showing the box is swallowed.
            try
            {
                if (isError)
                {
                    MessageBox.Show(message, MSG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(message, MSG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            { }
        }

        #endregion
    }
}
