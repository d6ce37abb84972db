/*
 * Runs the operator's side of a signing session. On load it reads the session timeout, starts a
 * one-shot timer and opens the named pipe pDocNPIPE1 to receive a status string from the tablet
 * display process. It can also show the sent PDF read-only through the signer program. Each status
 * arrives on a pipe thread, drives the window through UpdateControls, and leaves a caption on the
 * save button that decides what the next click does. Requests to the tablet side (SAVESIGNEDDOC,
 * SAVECONFIRMED, RESUMESIGNING) go out on pDocNPIPE2, and a new listener must be created after
 * every message because the server is closed once it has been read. A finished document is
 * certified in place, renamed by the file naming option, copied to the storage folder and printed
 * as configured, either automatically or after the operator confirms, depending on
 * _showOperatorConfirmDialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Pipes;
using System.IO;
using System.Threading;
using System.Xml;
using iTextSharp.text.pdf;
using System.Diagnostics;
using System.Globalization;

namespace pDocAnnotatorDuoAutomaticOriginator
{
    public partial class frmpDocAutoOriginator : Form
    {
        #region Constants
        /// <summary>
        /// Window title for every message box this form shows; _caption below holds the same text.
        /// </summary>
        private const string MSG_CAPTION = "pDoc Annotator Duo Automatic Originator";
        private const string MSG_TER_SIGNING_SESSION = "This action will delete any signatures and information the signer has written on the document, then terminate the signing session. Do you want to continue this termination process?";
        private const string MSG_TER_SIGNING_SESSION_NOT_RUNNING = "Could not terminate the signing session as there is no active signing session on the GemView Tablet Display.";
        private const string MSG_SOURCE_PDFPATH_MISSING = "Unable to locate the PDF document in the path returned by the pDoc Annotator Duo TD application.";
        private const string MSG_FIELDREQ_MISSING = "A required field is empty";
        private const string MSG_SAVE_SIGNING_SESSION = "This action will save the information the signer has written on the document, then close the signing session. Do you want to continue this save process?";
        /// <summary>
        /// MSG_CANCEL_STATUS, MSG_SESSIONTIMEOUT_STATUS, MSG_ERROR_STATUS and MSG_DONE_STATUS are
        /// matched by string equality in UpdateControls and ResizeAutoConfirmWindow to choose the
        /// red or green color and the status-only layout, so a status must be passed as one of
        /// these constants to get that treatment.
        /// </summary>
        private const string MSG_CANCEL_STATUS = "User has tapped the CANCEL button";
        private const string MSG_SESSIONTIMEOUT_STATUS = "The signing session has timed out.";
        private const string MSG_ERROR_STATUS = "An error occurred during the signing process on the GemView Tablet Display.";
        /// <summary>
        /// Has the same text as CANCEL_CAPTION_FOR_BTN, so once it is on the button the two
        /// captions cannot be told apart; btnSaveSignedDoc_Click handles both the same way, by
        /// killing the signer and closing.
        /// </summary>
        private const string ERROR_CAPTION_FOR_BTN = "Confirm Cancel";
        private const string MSG_DONE_STATUS = "User has tapped the DONE button.";
        private const string CANCEL_CAPTION_FOR_BTN = "Confirm Cancel";
        /// <summary>
        /// The *_CAPTION_FOR_BTN texts act as the states of btnSaveSignedDoc: its click handler
        /// compares the button's current Text against them to choose between requesting a save,
        /// storing the finished document, or closing.
        /// </summary>
        private const string DONE_CAPTION_FOR_BTN = "Confirm Save";
        private const string SAVE_SIGNED_CAPTION_FOR_BTN = "Save Signed Document";
        private const string MSG_SIGNING_STATUS = "Document Signing in Progress on the GemView Tablet Display";
        private const string MSG_CLOSE_ORIGINATOR = "Closing the Originator will terminate signing session that is in progress.  Do you wish to continue?";
        private const string MSG_CONFIGFILE_MISSING = "Could not find the configuration file ConfigurationData.xml in the application directory. Check that the file exists and try again.";
        private const string MSG_AWAITING_CONFIRMATION = "Awaiting confirmation from signer";
        private const string MSG_SIGNER_CONFIRM = "Confirmation received from signer";
        private const string MSG_SIGNER_CONTINUE_SESSION = "Signer is continuing the signing session";
        private const string MSG_ASK_BEFORE_PRINT = "Print a copy of the signed document?";
        private const string MSG_PRINTER_NOT_AVAILABLE = "The selected printer not available. Unable to print the document.";
        /// <summary>
        /// Shown by ResizeAutoConfirmWindow in place of MSG_DONE_STATUS; the leading spaces and the
        /// line break are part of the label text.
        /// </summary>
        private const string MSG_DONE_STATUS_AUTO = " User has tapped the DONE button.\n Document has been saved automatically.";
        /// <summary>
        /// Shown by SignSessionOption when the tablet reports MESSAGETIMEOUT and no operator
        /// confirmation is required.
        /// </summary>
        private const string MSG_CONFMSG_TIMEOUT_STATUS = "The confirmation message has timed out.";
        private const string _caption = "pDoc Annotator Duo Automatic Originator";
#endregion
        /// <summary>
        /// One log4net logger for the declaring type; every call below checks IsDebugEnabled first,
        /// so messages appear only when debug level is on for this logger.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        //Members of classes
        NamedPipeServerStream _pipeServer = null;
        /// <summary>
        /// Result of the most recent BeginWaitForConnection; replaced each time a new pipe server
        /// is started to listen again.
        /// </summary>
        IAsyncResult _NPipeAsyncResult = null;
        /// <summary>
        /// Set by Print to count the pages of the copy being printed, and closed there before
        /// printing starts.
        /// </summary>
        PdfReader _reader = null;
        /// <summary>
        /// ASCII encoder created in Load; Print uses it to turn _openPwd into the byte password
        /// that PdfReader takes.
        /// </summary>
        ASCIIEncoding _encoding = null;
        /// <summary>
        /// One-shot session timer, created in Load only when _signingTimeout is not 0; it calls
        /// OnSigningTimeout once and is disposed either there or by TimerCancel.
        /// </summary>
        System.Threading.Timer _timer = null;
        /// <summary>
        /// Document open password received after a '~' in a status message. It stays empty until
        /// such a status arrives, and CertifyPDFDocument and Print use it only after an open
        /// without a password has failed with "Bad user password".
        /// </summary>
        private string _openPwd = string.Empty;
        /// <summary>
        /// Trimmed values of the three entry boxes. ReadRequiredFields fills them and
        /// UpdatePDFFileName joins them into the stored file name; a field whose label is not
        /// configured stays null.
        /// </summary>
        private string _firstName = null;
        private string _lastName = null;
        private string _roomNumber = null;
        /// <summary>
        /// True while a save request sent from this form waits for the tablet's reply. A DONE or
        /// FORMUNCHANGED status that arrives with this set stores the document and closes at once
        /// instead of waiting for the operator.
        /// </summary>
        private bool _saveClicked = false;
        /// <summary>
        /// Set once a final status (DONE, FORMUNCHANGED, CANCEL, ERROR, an empty message or an
        /// unknown text) has arrived; the save and terminate handlers then do nothing more.
        /// </summary>
        private bool _statusReceived = false;
        /// <summary>
        /// Set by OnSigningTimeout; the save and resume paths check it and stop, because the signer
        /// has already been killed by then.
        /// </summary>
        private bool _IsSigningTimeOut = false;
        /// <summary>
        /// False means the window finishes on its own: final statuses shrink the window, documents
        /// are stored and the form closes after a pause. True keeps the buttons and waits for the
        /// operator's click.
        /// </summary>
        private bool _showOperatorConfirmDialog = false;
        /// <summary>
        /// Read by UpdateControls and by the CANCEL branch of WaitForConnectionCallBack. When it is
        /// true on that branch's pipe-thread path, a CANCEL status neither deletes the sent
        /// document nor closes the form by itself.
        /// </summary>
        private bool _cancelledDoc = false;
        /// <summary>
        /// Session length in milliseconds; the default 600000 is 10 minutes.
        /// LoadInformationFromConfig replaces it with the configured minutes times 60000. A value
        /// of 0 means no timer is started and TimerCancel does nothing.
        /// </summary>
        private uint _signingTimeout = 600000;
        /// <summary>
        /// File naming option text: "1" builds the name from the entry fields, "2" uses
        /// _stdDocumentName and "3" keeps the sent name. "1" also decides whether the field group
        /// is shown.
        /// </summary>
        private string _fileNamingOption = string.Empty;

        //Members referenced by the class
        public string _printOption = string.Empty;
        /// <summary>
        /// The public fields are assigned by the code that creates the form, and must be set before
        /// it loads, since frmpDocAutoOriginator_Load reads the path, the labels and the display
        /// options. This flag lets Print show the page range form, but only when the operator
        /// dialog is also on.
        /// </summary>
        public bool _displayPrintDialog = false;
        /// <summary>
        /// Captions for the three entry fields. A null or empty label hides that field and leaves
        /// it out of the required checks and of the file name.
        /// </summary>
        public string _firstNameLabel = null;
        public string _lastNameLabel = null;
        public string _roomNumberLabel = null;
        /// <summary>
        /// Name used for the stored file under naming option "2"; when it is empty the sent file's
        /// name is used instead, still with the time stamp appended.
        /// </summary>
        public string _stdDocumentName = null;
        /// <summary>
        /// Full path of the document handed over for signing. It is certified in place, renamed in
        /// its own folder and copied to _storageFolderPath, or deleted on cancel, error and
        /// confirmed close.
        /// </summary>
        public string _sentPDFPath = null;
        /// <summary>
        /// Folder that receives the final copy; StorePDFToDestination joins it with a backslash and
        /// the new file name.
        /// </summary>
        public string _storageFolderPath = null;
        /// <summary>
        /// "1" shows a temporary copy of the sent document read-only when the form loads; any other
        /// value skips that.
        /// </summary>
        public string _displayPushPDF = null;
        /// <summary>
        /// "1" opens the stored copy read-only after it has been saved.
        /// </summary>
        public string _displayReceivedPDF = null;

   
        /// <summary>
        /// Only builds the controls; the session itself starts in frmpDocAutoOriginator_Load, after
        /// the caller has filled the public fields.
        /// </summary>
        public frmpDocAutoOriginator()
        {
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Start the signing session timer, the named pipe server and prepare the window
        /// </summary>
        private void frmpDocAutoOriginator_Load(object sender, EventArgs e)
        {
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("In frmpDocAutoOriginator_Load");
                }
                // Centered in code because the designer sets StartPosition to Manual.
                SetCenterToScreen();
                // Cleared first so that TimerCancel and OnSigningTimeout see null when the
                // configured timeout is 0 and no timer is made.
                _timer = null;
                // Must run before the timer is created, since it sets _signingTimeout.
                LoadInformationFromConfig();
                if (_signingTimeout != 0)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("TIMER STARTING TIME = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    }
                    _IsSigningTimeOut = false;
                    // Fires once after _signingTimeout milliseconds; an Infinite period means it
                    // does not repeat. It fires on a thread-pool thread, which is why
                    // OnSigningTimeout marshals its control updates.
                    _timer = new System.Threading.Timer(new TimerCallback(OnSigningTimeout), null, _signingTimeout, Timeout.Infinite);
                }
                // Creates an inbound, byte-mode, asynchronous server on pDocNPIPE1; -1 allows the
                // maximum number of server instances. It serves one connection and is closed after
                // one message, so each place that expects another status creates a new one.
                _pipeServer = new NamedPipeServerStream("pDocNPIPE1", PipeDirection.In, -1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                // The callback runs on a thread-pool thread when the tablet side connects. The
                // server is passed as state so that the callback ends the wait on the same
                // instance.
                _NPipeAsyncResult = _pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), _pipeServer);
                lblSigningProcess.Text = MSG_SIGNING_STATUS;
                btnSaveSignedDoc.Text = SAVE_SIGNED_CAPTION_FOR_BTN;
                // Lays out the entry fields before the form is shown; it reads _fileNamingOption
                // and the label fields, so they must already be set.
                SetFileNamingOptions();
                _openPwd = string.Empty;

                // Work on a temporary copy of the sent document
                string _fileName = Path.GetFileNameWithoutExtension(_sentPDFPath);
                // Environment.TickCount makes the temporary name differ between runs: doc.pdf with
                // a count of 123456 becomes doc123456.tmp in the temp folder. An existing file of
                // that name is overwritten.
                string _tempPDFPath = Path.GetTempPath() + _fileName + Environment.TickCount.ToString() + ".tmp";
                File.Copy(_sentPDFPath, _tempPDFPath, true);
                _saveClicked = false;
                // Only the temporary copy goes to the signer program; the sent file stays in place
                // for certifying and storing.
                if (_displayPushPDF == "1")
                {
                    DisplayPushPDFInReadOnly(_tempPDFPath, _fileName);
                }
                _statusReceived = false;
                _encoding = new ASCIIEncoding();
                if (log.IsDebugEnabled)
                {
                    log.Debug("Out frmpDocAutoOriginator_Load");
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("frmpDocAutoOriginator_Load :: EXCEPTION = " + ex.Message);
                }
                // Any failure during load, such as File.Copy not finding the sent file, is shown
                // to the operator. The form stays open with whatever was set up before the
                // failure.
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// Confirm closing while a signing session is running and release resources
        /// </summary>
        private void frmpDocAutoOriginator_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("in form closing");
                }
                // The close is confirmed only while the tablet display process is still listed.
                // Paths that call TerminateSigner before Close therefore close without a prompt
                // once those processes are gone.
                if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD").Length > 0)
                {
                    // Without a window handle nothing can be marshalled, so the else branch below
                    // asks directly and does not delete the sent document.
                    if (IsHandleCreated)
                    {
                        if (InvokeRequired)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("form closing :: Invoke required");
                            }
                            // Runs ConfirmMessage on the UI thread and blocks here on its wait
                            // handle until the operator answers; EndInvoke then gives the bool
                            // result.
                            IAsyncResult _confirmResult = BeginInvoke(new InvokeConfirmMessage(ConfirmMessage));
                            _confirmResult.AsyncWaitHandle.WaitOne();
                            bool _confirmed = (bool)EndInvoke(_confirmResult);
                            if (_confirmed)
                            {
                                // Checked again because the processes may have exited while the
                                // question was shown.
                                if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD").Length > 0)
                                {
                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug(" Before terminating tablet display");
                                    }
                                    foreach (Process _tdProcess in ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD"))
                                    {
                                        _tdProcess.Kill();
                                    }
                                }
                                foreach (Process _oskProcess in Process.GetProcessesByName("osk"))
                                {
                                    _oskProcess.Kill();
                                }
                                // A confirmed close discards the sent document and its .xml
                                // companion before the pipe and the timer are released.
                                DeleteFile(_sentPDFPath);
                                ClosePipeServer();
                                TimerCancel();
                                e.Cancel = false;
                            }
                            else
                            {
                                // Declining keeps the form open and re-enables the terminate
                                // button, which the pipe callback may have disabled.
                                BeginInvoke(new InvokeEnableTerminateButton(EnableTerminateButton));
                                e.Cancel = true;
                            }
                        }
                        else
                        {
                            if (MessageBox.Show(this, MSG_CLOSE_ORIGINATOR, MSG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                            {
                                TerminateSigner();
                                DeleteFile(_sentPDFPath);
                                ClosePipeServer();
                                TimerCancel();
                                e.Cancel = false;
                            }
                            else
                            {
                                EnableTerminateButton();
                                e.Cancel = true;
                            }
                        }
                    }
                    else
                    {
                        if (MessageBox.Show(this, MSG_CLOSE_ORIGINATOR, MSG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            TerminateSigner();
                            ClosePipeServer();
                            TimerCancel();
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    // With no tablet display process left, the form closes without asking and only
                    // the pipe and timer are released; the sent document is not deleted here.
                    ClosePipeServer();
                    TimerCancel();
                }
            }
            catch (Exception ex)
            {
                // Errors while closing are only logged. e.Cancel keeps whatever value it had, so
                // the close goes ahead unless a branch had already set it to true.
                if (log.IsDebugEnabled)
                {
                    log.Debug("form closing :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Called by the timer when the signing session has timed out
        /// </summary>
        /// <param name="obj"></param>
        private void OnSigningTimeout(object obj)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug("in OnSigningTimeout");
            }
            if (log.IsDebugEnabled)
            {
                log.Debug("TIMER OUT TIME = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            }
            // The one-shot timer has done its work once this callback runs, so it is disposed
            // here.
            if (_timer != null)
            {
                _timer.Dispose();
            }
            // Set before the signer is killed so that a save or resume chosen afterwards sees the
            // timeout and stops.
            _IsSigningTimeOut = true;
            if (log.IsDebugEnabled)
            {
                log.Debug("OnSigningTimeout :: Before terminating the pDocSigner application in the Tablet Display");
            }
            // The signer is killed even when the form has no handle; only the window updates below
            // depend on IsHandleCreated.
            TerminateSigner();
            if (!IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("OnSigningTimeout :: Before updating controls for invoke");
                }
                // On the timer thread the updates are queued to the UI thread. The 2-second sleep
                // also runs on the timer thread, so the timeout status is visible before CloseForm
                // is queued behind them.
                BeginInvoke(new InvokeEnableSaveButton(EnableSaveSignButton));
                BeginInvoke(new UpdateFormControls(UpdateControls), CANCEL_CAPTION_FOR_BTN, MSG_SESSIONTIMEOUT_STATUS);
                if (!_showOperatorConfirmDialog)
                {
                    Thread.Sleep(2000);
                    BeginInvoke(new InvokeCloseForm(CloseForm));
                }
            }
            else
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("OnSigningTimeout :: Before updating controls");
                }
                // Called on the UI thread, the same steps run directly. With the operator dialog
                // on, the form stays open showing Confirm Cancel until the operator clicks.
                EnableSaveSignButton();
                UpdateControls(CANCEL_CAPTION_FOR_BTN, MSG_SESSIONTIMEOUT_STATUS);
                if (!_showOperatorConfirmDialog)
                {
                    Thread.Sleep(2000);
                    Close();
                }
            }
        }

        /// <summary>
        /// Save the signed document, confirm the save or confirm the cancel depending on the button caption
        /// </summary>
        private void btnSaveSignedDoc_Click(object sender, EventArgs e)
        {
            // The caption is the state. Save Signed Document sends a save request to the tablet
            // side, Confirm Save stores a document the tablet already finished, and either cancel
            // caption ends the session.
            if (btnSaveSignedDoc.Text.Trim() == SAVE_SIGNED_CAPTION_FOR_BTN)
            {
                if (MessageBox.Show(MSG_SAVE_SIGNING_SESSION, MSG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // After a timeout the signer is already gone, so no request is sent; only the
                // terminate button is disabled.
                if (_IsSigningTimeOut)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Save Signing document operation gets cancelled as the signing session timeout.");
                    }
                    DisableTerminateButton();
                    return;
                }
                // A final status has already been handled, so no second save is requested.
                if (_statusReceived)
                {
                    return;
                }
                // With naming option "1", an empty configured field stops here after a message,
                // before any pipe traffic.
                if (!ReadRequiredFields())
                {
                    return;
                }
                NamedPipeClientStream _namedPipeClient = null;
                try
                {
                    // State is switched before connecting so that the reply handled in
                    // WaitForConnectionCallBack sees _saveClicked and stores without asking. Both
                    // buttons stay disabled until that reply arrives.
                    _saveClicked = true;
                    btnSaveSignedDoc.Enabled = false;
                    DisableTerminateButton();
                    lblSigningProcess.Text = MSG_AWAITING_CONFIRMATION;
                    // Outbound client to the tablet side's pDocNPIPE2. Connect waits up to 10000
                    // ms, 10 seconds, and throws TimeoutException if no server is listening by
                    // then.
                    _namedPipeClient = new NamedPipeClientStream(".", "pDocNPIPE2", PipeDirection.Out, PipeOptions.Asynchronous);
                    _namedPipeClient.Connect(10000);

                    byte[] _statusMessage = System.Text.Encoding.ASCII.GetBytes("SAVESIGNEDDOC");
                    // The write completes in AsyncSend, which also closes the client; the 500 ms
                    // pause gives that write time to finish before the handler returns.
                    _namedPipeClient.BeginWrite(_statusMessage, 0, _statusMessage.Length, new AsyncCallback(AsyncSend), _namedPipeClient);
                    Thread.Sleep(500);
                }
                catch (TimeoutException timeoutEx)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Save signed document :: EXCEPTION = " + timeoutEx.Message);
                    }
                    if (_namedPipeClient.IsConnected)
                    {
                        _namedPipeClient.Flush();
                        _namedPipeClient.Close();
                        _namedPipeClient.Dispose();
                    }
                    // The signer did not take the request, so the session goes on as before the click.
                    _saveClicked = false;
                    EnableSaveSignButton();
                    EnableTerminateButton();
                    UpdateControls(SAVE_SIGNED_CAPTION_FOR_BTN, MSG_SIGNING_STATUS);
                }
            }
            else if (btnSaveSignedDoc.Text == DONE_CAPTION_FOR_BTN)
            {
                // Reached after a DONE or FORMUNCHANGED status has set the caption to Confirm
                // Save. The fields are read again because the operator may fill them only now.
                if (!ReadRequiredFields())
                {
                    return;
                }
                // Certifying must come before storing because StorePDFToDestination copies the
                // file at _sentPDFPath. The document is stored whether or not certifying
                // succeeded.
                CertifyPDFDocument();
                if (!StorePDFToDestination())
                {
                    // On failure the error status is shown, and without the operator dialog the
                    // form closes after 2 seconds.
                    SetErrorStatus();
                    return;
                }
                // FormClosing asks for confirmation only while the tablet display process is
                // listed, and Kill does not wait for the exit. The short pause before Close gives
                // the killed process time to leave that list.
                TerminateSigner();
                Thread.Sleep(200);
                Close();
            }
            else if (btnSaveSignedDoc.Text == CANCEL_CAPTION_FOR_BTN || btnSaveSignedDoc.Text == ERROR_CAPTION_FOR_BTN)
            {
                // Both cancel captions end the session the same way, by killing the signer and
                // closing without storing.
                TerminateSigner();
                Thread.Sleep(200);
                Close();
            }
        }

        /// <summary>
        /// Terminate the signing session on the tablet display
        /// </summary>
        private void btnTerminateSigningSession_Click(object sender, EventArgs e)
        {
            try
            {
                // Terminating is offered only while the tablet display runs; otherwise the
                // operator gets the not-running message.
                if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD").Length > 0)
                {
                    if (MessageBox.Show(this, MSG_TER_SIGNING_SESSION, MSG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    // If a final status has already arrived, the confirmed request does nothing
                    // and the form is left to that status's own handling.
                    if (!_statusReceived)
                    {
                        TerminateSigner();
                        Thread.Sleep(200);
                        Close();
                    }
                    return;
                }
                ShowMessage(MSG_TER_SIGNING_SESSION_NOT_RUNNING, true);
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("Terminate Signing Session :: EXCEPTION = " + ex.Message);
                }
                ShowMessage(ex.Message, true);
            }
        }

        /// <summary>
        /// Receives the status sent by the tablet display application over the named pipe
        /// </summary>
        /// <param name="iar"></param>
        private void WaitForConnectionCallBack(IAsyncResult iar)
        {
            try
            {
                // ClosePipeServer clears _pipeServer when the form closes. A wait that completes
                // after that reads nothing and only shows the error status.
                if (_pipeServer == null)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("WaitForConnectionCallBack :: NamedPipe disconnected !!!!!!!!!!");
                    }
                    SetErrorStatus();
                    return;
                }
                NamedPipeServerStream _server = (NamedPipeServerStream)iar.AsyncState;
                // Completes the connection started by BeginWaitForConnection on the same server
                // instance that was passed as state.
                _server.EndWaitForConnection(iar);
                byte[] _buffer = new byte[100];
                MemoryStream _received = new MemoryStream();
                // Only what one Read returns, at most 100 bytes, is taken as the whole message;
                // anything after that is not read.
                int _bytesRead = _server.Read(_buffer, 0, _buffer.Length);
                _received.Write(_buffer, 0, _bytesRead);
                Thread.Sleep(500);
                // The server is closed after one message, so later statuses need a new server
                // instance; see the MSGRUNNING branch and SignSessionOption.
                _server.Close();

                // The terminate button is disabled as soon as any message arrives; branches that
                // continue the session enable it again.
                if (IsHandleCreated)
                {
                    if (InvokeRequired)
                    {
                        BeginInvoke(new InvokeDisableTerminateButton(DisableTerminateButton));
                    }
                    else
                    {
                        DisableTerminateButton();
                    }
                }

                // A connection that delivered no bytes is treated as a final error.
                if (_received.Length <= 0)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("WaitForConnectionCallBack :: Status receive from pScribAnnotatorDuoTD is empty !!!!!!!!!!");
                    }
                    _statusReceived = true;
                    _received.Close();
                    SetErrorStatus();
                    TimerCancel();
                    return;
                }

                // NUL characters are removed so that a zero-padded message still matches the
                // status names in the switch.
                string _status = System.Text.Encoding.ASCII.GetString(_received.ToArray()).Replace("\0", string.Empty);
                _received.Close();
                if (log.IsDebugEnabled)
                {
                    // Only the part before '~' is logged, so a password carried after it is not
                    // written to the log.
                    log.Debug("WaitForConnectionCallBack :: Status received from pDocAnnotatorDuoTD = " + _status.Split('~')[0]);
                }

                // The status may carry the document open password after a '~'
                if (_status.Contains("~"))
                {
                    // Only a single '~' splits the message. "DONE~abc" gives the status DONE and
                    // the password abc, while "DONE~a~b" has three parts, stays whole and falls to
                    // the default error branch.
                    string[] _parts = _status.Split('~');
                    if (_parts.Length == 2)
                    {
                        _status = _parts[0];
                        _openPwd = _parts[1];
                    }
                }

                switch (_status)
                {
                    // DONE and FORMUNCHANGED end the session. The path that follows depends on
                    // whether the save request came from this form (_saveClicked) and on the
                    // operator dialog setting.
                    case "DONE":
                    case "FORMUNCHANGED":
                        _statusReceived = true;
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("WaitForConnectionCallBack :: DONE or FORMUNCHANGED status received ");
                        }
                        // Stopped first so the timeout cannot kill the signer or close the form
                        // while the document is being stored.
                        TimerCancel();
                        // Reply to this form's own save request: certify, store, then show the
                        // confirmation for 2 seconds before killing the signer and closing.
                        if (_saveClicked)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("WaitForConnectionCallBack :: Before certifying the document ");
                            }
                            CertifyPDFDocument();
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("WaitForConnectionCallBack :: Before storing the document ");
                            }
                            if (!StorePDFToDestination())
                            {
                                SetErrorStatus();
                                return;
                            }
                            // Storing has already happened when this check runs, so a missing
                            // handle only skips the status display and the close.
                            if (IsHandleCreated)
                            {
                                if (InvokeRequired)
                                {
                                    BeginInvoke(new UpdateFormControls(UpdateControls), SAVE_SIGNED_CAPTION_FOR_BTN, MSG_SIGNER_CONFIRM);
                                    Thread.Sleep(2000);
                                    TerminateSigner();
                                    Thread.Sleep(200);
                                    BeginInvoke(new InvokeCloseForm(CloseForm));
                                }
                                else
                                {
                                    UpdateControls(SAVE_SIGNED_CAPTION_FOR_BTN, MSG_SIGNER_CONFIRM);
                                    Thread.Sleep(2000);
                                    TerminateSigner();
                                    Thread.Sleep(200);
                                    CloseForm();
                                }
                            }
                            else if (log.IsDebugEnabled)
                            {
                                log.Debug("WaitForConnectionCallBack :: IsHandleCreated false for SAVE BUTTON!!!!! ");
                            }
                        }
                        else if (IsHandleCreated)
                        {
                            if (InvokeRequired)
                            {
                                BeginInvoke(new InvokeEnableSaveButton(EnableSaveSignButton));
                                BeginInvoke(new UpdateFormControls(UpdateControls), DONE_CAPTION_FOR_BTN, MSG_DONE_STATUS);
                            }
                            else
                            {
                                EnableSaveSignButton();
                                UpdateControls(DONE_CAPTION_FOR_BTN, MSG_DONE_STATUS);
                            }
                            // Without an operator confirmation dialog, the document is certified
                            // and stored automatically after the status has been shown for 2
                            // seconds, once the required fields are read. With the dialog, or with
                            // a required field empty, the button caption changes to Confirm Save
                            // and the operator finishes the process.
                            if (!_showOperatorConfirmDialog && (bool)Invoke(new Func<bool>(ReadRequiredFields)))
                            {
                                // ReadRequiredFields was run on the UI thread through Invoke just
                                // above, because it reads the text boxes and may show a message
                                // box; this thread waited for its bool before pausing here.
                                Thread.Sleep(2000);
                                // The certify result only decides whether a log line is written;
                                // storing goes ahead either way.
                                if (!CertifyPDFDocument() && log.IsDebugEnabled)
                                {
                                    log.Debug("WaitForConnectionCallBack :: Unable to certify the PDF document.");
                                }
                                // StorePDFToDestination runs on this pipe thread and marshals only
                                // the printing step to the UI thread.
                                if (!StorePDFToDestination())
                                {
                                    SetErrorStatus();
                                    return;
                                }
                                Thread.Sleep(200);
                                BeginInvoke(new InvokeCloseForm(CloseForm));
                            }
                        }
                        else if (log.IsDebugEnabled)
                        {
                            log.Debug("WaitForConnectionCallBack :: IsHandleCreated false for DONE or FORMUNCHANGED!!!!!!!!!!! ");
                        }
                        break;

                    // CANCEL from the tablet ends the session without storing anything. Unless the
                    // operator must confirm, the sent document is deleted and the form closes
                    // after 2 seconds.
                    case "CANCEL":
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("WaitForConnectionCallBack :: CANCEL status received ");
                        }
                        _statusReceived = true;
                        TimerCancel();
                        if (IsHandleCreated)
                        {
                            if (InvokeRequired)
                            {
                                BeginInvoke(new InvokeEnableSaveButton(EnableSaveSignButton));
                                BeginInvoke(new UpdateFormControls(UpdateControls), CANCEL_CAPTION_FOR_BTN, MSG_CANCEL_STATUS);
                                if (!_showOperatorConfirmDialog && !_cancelledDoc)
                                {
                                    Thread.Sleep(2000);
                                    DeleteFile(_sentPDFPath);
                                    BeginInvoke(new InvokeCloseForm(CloseForm));
                                }
                            }
                            else
                            {
                                // On the UI thread the file is deleted before the pause, and
                                // _cancelledDoc is not checked on this path.
                                EnableSaveSignButton();
                                UpdateControls(CANCEL_CAPTION_FOR_BTN, MSG_CANCEL_STATUS);
                                if (!_showOperatorConfirmDialog)
                                {
                                    DeleteFile(_sentPDFPath);
                                    Thread.Sleep(2000);
                                    Close();
                                }
                            }
                        }
                        else if (log.IsDebugEnabled)
                        {
                            log.Debug("WaitForConnectionCallBack :: IsHandleCreated false for CANCEL!!!!!!!!!!!! ");
                        }
                        break;

                    // ERROR is handled like CANCEL with the error caption and text: without the
                    // operator dialog, the sent document is deleted and the form closes after 2
                    // seconds.
                    case "ERROR":
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("WaitForConnectionCallBack :: ERROR status received ");
                        }
                        _statusReceived = true;
                        TimerCancel();
                        if (IsHandleCreated)
                        {
                            if (InvokeRequired)
                            {
                                BeginInvoke(new InvokeEnableSaveButton(EnableSaveSignButton));
                                BeginInvoke(new UpdateFormControls(UpdateControls), ERROR_CAPTION_FOR_BTN, MSG_ERROR_STATUS);
                                if (!_showOperatorConfirmDialog)
                                {
                                    DeleteFile(_sentPDFPath);
                                    Thread.Sleep(2000);
                                    BeginInvoke(new InvokeCloseForm(CloseForm));
                                }
                            }
                            else
                            {
                                EnableSaveSignButton();
                                UpdateControls(ERROR_CAPTION_FOR_BTN, MSG_ERROR_STATUS);
                                if (!_showOperatorConfirmDialog)
                                {
                                    DeleteFile(_sentPDFPath);
                                    Thread.Sleep(2000);
                                    Close();
                                }
                            }
                        }
                        else if (log.IsDebugEnabled)
                        {
                            log.Debug("WaitForConnectionCallBack :: IsHandleCreated false for ERROR!!!!!!!!!!!! ");
                        }
                        break;

                    // MSGRUNNING and DISAGREE mean the signer goes on. The continue message shows
                    // for 2 seconds, then the buttons and the normal status come back and a new
                    // listener is started.
                    case "MSGRUNNING":
                    case "DISAGREE":
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("WaitForConnectionCallBack :: " + _status + " status received ");
                        }
                        if (IsHandleCreated)
                        {
                            if (InvokeRequired)
                            {
                                BeginInvoke(new UpdateFormControls(UpdateControls), SAVE_SIGNED_CAPTION_FOR_BTN, MSG_SIGNER_CONTINUE_SESSION);
                                Thread.Sleep(2000);
                                BeginInvoke(new InvokeEnableSaveButton(EnableSaveSignButton));
                                BeginInvoke(new InvokeEnableTerminateButton(EnableTerminateButton));
                                BeginInvoke(new UpdateFormControls(UpdateControls), SAVE_SIGNED_CAPTION_FOR_BTN, MSG_SIGNING_STATUS);
                            }
                            else
                            {
                                UpdateControls(SAVE_SIGNED_CAPTION_FOR_BTN, MSG_SIGNER_CONTINUE_SESSION);
                                Thread.Sleep(2000);
                                EnableSaveSignButton();
                                EnableTerminateButton();
                                UpdateControls(SAVE_SIGNED_CAPTION_FOR_BTN, MSG_SIGNING_STATUS);
                            }
                        }
                        // Listen again for the next status
                        if (!_pipeServer.IsConnected)
                        {
                            // The previous server was closed after its message, so IsConnected is
                            // false here and a fresh server is made; without it no later status
                            // would be received.
                            _pipeServer = new NamedPipeServerStream("pDocNPIPE1", PipeDirection.In, -1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                            _NPipeAsyncResult = _pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), _pipeServer);
                        }
                        // A save request that ended in DISAGREE or MSGRUNNING is over, so the next
                        // DONE is treated as coming from the tablet alone.
                        _saveClicked = false;
                        break;

                    // MESSAGETIMEOUT hands the decision to SignSessionOption on the UI thread. No
                    // listener is started here; SignSessionOption starts one when the session goes
                    // on.
                    case "MESSAGETIMEOUT":
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("WaitForConnectionCallBack :: MESSAGETIMEOUT status received ");
                        }
                        if (IsHandleCreated)
                        {
                            if (InvokeRequired)
                            {
                                BeginInvoke(new InvokeSaveConfirm(SignSessionOption));
                            }
                            else
                            {
                                SignSessionOption();
                            }
                        }
                        else if (log.IsDebugEnabled)
                        {
                            log.Debug("WaitForConnectionCallBack :: IsHandleCreated false for MESSAGETIMEOUT!!!!! ");
                        }
                        // Cleared so that a later DONE is not taken as the reply to an earlier
                        // save request.
                        _saveClicked = false;
                        break;

                    // Any other text, including a message whose '~' split did not apply, is a
                    // final error.
                    default:
                        _statusReceived = true;
                        TimerCancel();
                        SetErrorStatus();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions on the pipe thread are only logged: nothing is shown and no new
                // listener is started.
                if (log.IsDebugEnabled)
                {
                    log.Debug("WaitForConnectionCallBack :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Brings the form to the front when it is first shown; the designer also makes it TopMost.
        /// </summary>
        private void frmpDocAutoOriginator_Shown(object sender, EventArgs e)
        {
            Activate();
        }

        /// <summary>
        /// The three key handlers share IsAllowedCharacter; setting Handled drops the typed
        /// character from the box.
        /// </summary>
        private void txtFirstName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!IsAllowedCharacter(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtLastName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!IsAllowedCharacter(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtRoomNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!IsAllowedCharacter(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        #endregion

        #region Functions


        /// <summary>
        /// Gets the file naming option used
        /// </summary>
        public string FileNamingOption
        {
            get { return _fileNamingOption; }
            set { _fileNamingOption = value; }
        }

        /// <summary>
        /// Gets show confirm dialog option
        /// </summary>
        public bool ShowOperatorConfirmDialog
        {
            get { return _showOperatorConfirmDialog; }
            set { _showOperatorConfirmDialog = value; }
        }

        /// <summary>
        /// Gets is cancelled doc
        /// </summary>
        public bool CancelledDoc
        {
            get { return _cancelledDoc; }
            set { _cancelledDoc = value; }
        }

        /// <summary>
        /// Characters accepted in the required fields
        /// </summary>
        /// <param name="keyChar"></param>
        /// <returns></returns>
        private static bool IsAllowedCharacter(char keyChar)
        {
            // Control characters pass so that Backspace and similar keys keep working, and
            // char.IsLetter accepts letters of any alphabet. The punctuation list leaves out \ / :
            // * ? " < > |, which Windows does not allow in file names, and the entered values
            // become part of the stored file name.
            return char.IsLetter(keyChar) || char.IsControl(keyChar) || char.IsDigit(keyChar) || char.IsWhiteSpace(keyChar)
                || "`!@#$%^&()-_+=[]{}',.".IndexOf(keyChar) >= 0;
        }

        /// <summary>
        /// Read the required fields into the name members, reporting an empty one
        /// </summary>
        /// <returns>false when a required field is empty</returns>
        private bool ReadRequiredFields()
        {
            // Fields are read only for naming option "1"; other options have no required fields
            // and always pass.
            if (_fileNamingOption != "1")
            {
                return true;
            }
            // Each field is required only when its label is configured. The first empty one shows
            // a message and returns false, leaving the later members as they were.
            if (!string.IsNullOrEmpty(_firstNameLabel))
            {
                if (string.IsNullOrEmpty(txtFirstName.Text.Trim()))
                {
                    ShowMessage(MSG_FIELDREQ_MISSING, true);
                    return false;
                }
                // A value of only spaces counts as empty, because it is trimmed before the check.
                _firstName = txtFirstName.Text.Trim();
            }
            if (!string.IsNullOrEmpty(_lastNameLabel))
            {
                if (string.IsNullOrEmpty(txtLastName.Text.Trim()))
                {
                    ShowMessage(MSG_FIELDREQ_MISSING, true);
                    return false;
                }
                _lastName = txtLastName.Text.Trim();
            }
            if (!string.IsNullOrEmpty(_roomNumberLabel))
            {
                if (string.IsNullOrEmpty(txtRoomNumber.Text.Trim()))
                {
                    ShowMessage(MSG_FIELDREQ_MISSING, true);
                    return false;
                }
                _roomNumber = txtRoomNumber.Text.Trim();
            }
            return true;
        }

        /// <summary>
        /// Completes the asynchronous write on the named pipe client and closes it
        /// </summary>
        /// <param name="iar"></param>
        private void AsyncSend(IAsyncResult iar)
        {
            try
            {
                // The client was passed as state by BeginWrite. EndWrite surfaces any write error,
                // which is only logged.
                NamedPipeClientStream _namedPipeClient = (NamedPipeClientStream)iar.AsyncState;
                _namedPipeClient.EndWrite(iar);
                _namedPipeClient.Flush();
                _namedPipeClient.Close();
                _namedPipeClient.Dispose();
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("AsynSend :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Disconnect and close the named pipe server
        /// </summary>
        private void ClosePipeServer()
        {
            // Disconnect is needed only for a connected server. Setting the field to null marks
            // the listener as gone for WaitForConnectionCallBack.
            if (_pipeServer != null)
            {
                if (_pipeServer.IsConnected)
                {
                    _pipeServer.Disconnect();
                }
                _pipeServer.Close();
                _pipeServer = null;
            }
        }

        /// <summary>
        /// Gets the common application data folder of the application
        /// </summary>
        /// <returns></returns>
        private string GetApplicationPath()
        {
            // CommonApplicationData is the machine-wide data folder shared by all users, for
            // example C:\ProgramData.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo";
        }

        /// <summary>
        /// Read the signing session timeout from the configuration file
        /// </summary>
        private void LoadInformationFromConfig()
        {
            try
            {
                string _configPath = GetApplicationPath() + "\\ConfigurationData.xml";
                // Without the file the operator is told, and the 600000 ms default stays in force.
                if (!File.Exists(_configPath))
                {
                    ShowMessage(MSG_CONFIGFILE_MISSING, true);
                    return;
                }
                XmlDocument _configDoc = new XmlDocument();
                // With no XmlResolver, external resources such as a DTD are not fetched while
                // loading.
                _configDoc.XmlResolver = null;
                _configDoc.Load(_configPath);
                // If the element is absent, the current value, by default 600000 ms, is kept.
                XmlNode _timeoutNode = _configDoc.SelectSingleNode("pDocAnnotatorDuoInformation/Signer/SigningSessionTimeOutInMinutes");
                if (_timeoutNode != null)
                {
                    // Converts minutes to milliseconds in uint: 10 gives 10 × 60 × 1000 = 600000,
                    // and 0 turns the timer off. Text that is not a non-negative whole number
                    // throws in Convert.ToUInt32, which is logged and keeps the current value. The
                    // product fits in uint only up to 71582 minutes.
                    _signingTimeout = Convert.ToUInt32(_timeoutNode.InnerText) * 60u * 1000u;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("LoadInfomationFromConfig :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Show the sent document read only in the signer application
        /// </summary>
        /// <param name="localPDFPath"></param>
        /// <param name="filename"></param>
        private static void DisplayPushPDFInReadOnly(string localPDFPath, string filename)
        {
            try
            {
                // Started without waiting for it. A start failure, such as the program not being
                // found under the startup folder, is only logged.
                Process _signerProcess = new Process();
                _signerProcess.StartInfo.FileName = Application.StartupPath + "\\pDoc Signer\\pDoc Signer.exe";
                // The arguments are the quoted temporary path, true, true and the quoted base
                // name; DisplayRecievedDocumentInReadOnly passes false as the third one.
                _signerProcess.StartInfo.Arguments = "\"" + localPDFPath + "\" true true \"" + filename + "\"";
                _signerProcess.Start();
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("DisplayPushPDFInReadOnly :: Exception = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Center the window on the primary screen
        /// </summary>
        private void SetCenterToScreen()
        {
            // Uses the first entry of Screen.AllScreens. Integer division: a 1920-wide working
            // area and a 609-wide form give 960 − 304 = 656.
            Rectangle _workingArea = Screen.AllScreens[0].WorkingArea;
            int _left = _workingArea.Width / 2 - Width / 2;
            int _top = Screen.AllScreens[0].WorkingArea.Height / 2 - Height / 2;
            Location = new Point(_left, _top);
        }

        /// <summary>
        /// Move the buttons up and shrink the window by the given offset
        /// </summary>
        /// <param name="offset"></param>
        private void ShrinkWindow(int offset)
        {
            // The buttons move up and the window shrinks by the same amount, so the space freed by
            // hidden fields disappears. The field group's own height is changed by the caller.
            btnSaveSignedDoc.Location = new Point(btnSaveSignedDoc.Location.X, btnSaveSignedDoc.Location.Y - offset);
            btnTerminateSigningSession.Location = new Point(btnTerminateSigningSession.Location.X, btnTerminateSigningSession.Location.Y - offset);
            grppDocOriginator.Height = grppDocOriginator.Height - offset;
            Height -= offset;
        }

        /// <summary>
        /// Show the required fields according to the file naming option
        /// </summary>
        private void SetFileNamingOptions()
        {
            // Options other than "1" need no entry fields, so the whole group is hidden and the
            // window loses 130 pixels.
            if (_fileNamingOption != "1")
            {
                grpFieldRequired.Visible = false;
                ShrinkWindow(130);
                return;
            }

            bool _hasFirst = !string.IsNullOrEmpty(_firstNameLabel);
            bool _hasLast = !string.IsNullOrEmpty(_lastNameLabel);
            bool _hasRoom = !string.IsNullOrEmpty(_roomNumberLabel);

            // All eight combinations of configured labels are handled. Rows in the designer sit at
            // y 23, 62 and 100, about 40 pixels apart, so each hidden row takes 40 pixels off the
            // field group and the window, and a shown field moves up into the first free row.
            if (!_hasFirst && !_hasLast && !_hasRoom)
            {
                grpFieldRequired.Visible = false;
                ShrinkWindow(130);
            }
            else if (_hasFirst && _hasLast && _hasRoom)
            {
                lblFirstName.Text = _firstNameLabel + ":";
                lblLastName.Text = _lastNameLabel + ":";
                lblRoomNumber.Text = _roomNumberLabel + ":";
            }
            else if (_hasFirst && !_hasLast && !_hasRoom)
            {
                lblLastName.Visible = false;
                txtLastName.Visible = false;
                lblRoomNumber.Visible = false;
                txtRoomNumber.Visible = false;
                lblFirstName.Text = _firstNameLabel + ":";
                grpFieldRequired.Height = grpFieldRequired.Height - 80;
                ShrinkWindow(80);
            }
            else if (!_hasFirst && _hasLast && !_hasRoom)
            {
                lblFirstName.Visible = false;
                txtFirstName.Visible = false;
                lblRoomNumber.Visible = false;
                txtRoomNumber.Visible = false;
                lblLastName.Text = _lastNameLabel + ":";
                lblLastName.Location = lblFirstName.Location;
                txtLastName.Location = txtFirstName.Location;
                grpFieldRequired.Height = grpFieldRequired.Height - 80;
                ShrinkWindow(80);
            }
            else if (!_hasFirst && !_hasLast && _hasRoom)
            {
                lblFirstName.Visible = false;
                txtFirstName.Visible = false;
                lblLastName.Visible = false;
                txtLastName.Visible = false;
                lblRoomNumber.Text = _roomNumberLabel + ":";
                lblRoomNumber.Location = lblFirstName.Location;
                txtRoomNumber.Location = txtFirstName.Location;
                grpFieldRequired.Height = grpFieldRequired.Height - 80;
                ShrinkWindow(80);
            }
            else if (_hasFirst && _hasLast && !_hasRoom)
            {
                lblRoomNumber.Visible = false;
                txtRoomNumber.Visible = false;
                lblFirstName.Text = _firstNameLabel + ":";
                lblLastName.Text = _lastNameLabel + ":";
                grpFieldRequired.Height = grpFieldRequired.Height - 40;
                ShrinkWindow(40);
            }
            else if (!_hasFirst && _hasLast && _hasRoom)
            {
                lblFirstName.Visible = false;
                txtFirstName.Visible = false;
                lblLastName.Text = _lastNameLabel + ":";
                lblRoomNumber.Text = _roomNumberLabel + ":";
                // Room number must take the last-name row before the last name moves to the first
                // row; in the other order both would end up on the first row.
                lblRoomNumber.Location = lblLastName.Location;
                txtRoomNumber.Location = txtLastName.Location;
                lblLastName.Location = lblFirstName.Location;
                txtLastName.Location = txtFirstName.Location;
                grpFieldRequired.Height = grpFieldRequired.Height - 40;
                ShrinkWindow(40);
            }
            else if (_hasFirst && !_hasLast && _hasRoom)
            {
                lblLastName.Visible = false;
                txtLastName.Visible = false;
                lblFirstName.Text = _firstNameLabel + ":";
                lblRoomNumber.Text = _roomNumberLabel + ":";
                // Room number moves up into the free last-name row; the first name stays where it
                // is.
                lblRoomNumber.Location = lblLastName.Location;
                txtRoomNumber.Location = txtLastName.Location;
                grpFieldRequired.Height = grpFieldRequired.Height - 40;
                ShrinkWindow(40);
            }
        }

        /// <summary>
        /// Certify the signed PDF document with the configured certificate
        /// </summary>
        /// <returns></returns>
        private bool CertifyPDFDocument()
        {
            try
            {
                Topaz.MultiPlatformSDK.Embed.PDFDocuments.PDFDocument _pdfDocument = null;
                // If the sent file does not exist, nothing is certified and the method still
                // returns true.
                if (File.Exists(_sentPDFPath))
                {
                    byte[] _pdfData = File.ReadAllBytes(_sentPDFPath);
                    try
                    {
                        // The first try uses no password. A "Bad user password" failure is retried
                        // with the password from the status, and a second such failure returns
                        // false.
                        _pdfDocument = new Topaz.MultiPlatformSDK.Embed.PDFDocuments.PDFDocument(_pdfData);
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message == "Bad user password" && !string.IsNullOrEmpty(_openPwd))
                        {
                            try
                            {
                                _pdfDocument = new Topaz.MultiPlatformSDK.Embed.PDFDocuments.PDFDocument(_pdfData, _openPwd);
                            }
                            catch (Exception pwdEx)
                            {
                                if (pwdEx.Message == "Bad user password")
                                {
                                    if (log.IsDebugEnabled)
                                    {
                                        log.Debug("CertifyPDFDocument :: " + pwdEx.Message);
                                    }
                                    return false;
                                }
                            }
                        }
                    }

                    Topaz.MultiPlatformSDK.Embed.PDFSigner.PDFSign _pdfSign = new Topaz.MultiPlatformSDK.Embed.PDFSigner.PDFSign(_pdfDocument);
                    UpdateRegistry _updateRegistry = new UpdateRegistry();
                    Dictionary<string, object> _registryValues = _updateRegistry.GetRegistryValues();
                    // The certificate path and password come from the values UpdateRegistry
                    // returns. An empty path makes it call CopyCertDetails, then the values are
                    // read again.
                    string _certPath = (string)_registryValues["Cert Path"];
                    if (string.IsNullOrEmpty(_certPath))
                    {
                        _updateRegistry.CopyCertDetails();
                        _registryValues = _updateRegistry.GetRegistryValues();
                        _certPath = (string)_registryValues["Cert Path"];
                    }
                    // The stored certificate password is decrypted before use.
                    string _certPassword = _updateRegistry.DecryptData((string)_registryValues["Cert Password"], true);
                    // If the certificate file does not exist, the PFX store is left unset and
                    // Certify is still called.
                    if (File.Exists(_certPath))
                    {
                        _pdfSign.Store.StoreType = Topaz.MultiPlatformSDK.Embed.PDFSigner.StoreTypes.PFX;
                        _pdfSign.Store.PFXData = File.ReadAllBytes(_certPath);
                        _pdfSign.Store.Password = _certPassword;
                    }
                    _pdfSign.Signature.Location = string.Empty;
                    _pdfSign.Signature.Reason = string.Empty;
                    // Certify gives the certified bytes; on null the file on disk is left
                    // unchanged and false is returned.
                    _pdfData = _pdfSign.Certify();
                    if (_pdfData == null)
                    {
                        return false;
                    }
                    // Overwrites the sent document in place, so StorePDFToDestination later copies
                    // the certified version.
                    File.WriteAllBytes(_sentPDFPath, _pdfData);
                    Thread.Sleep(200);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("CertifyPDFDocument :: EXCEPTION = " + ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Rename the signed document and store it in the storage folder
        /// </summary>
        /// <returns></returns>
        private bool StorePDFToDestination()
        {
            try
            {
                if (string.IsNullOrEmpty(_sentPDFPath))
                {
                    ShowMessage(MSG_SOURCE_PDFPATH_MISSING, true);
                    return false;
                }
                // The stamp has 16 characters: a literal D, eight digits of year, month and day, a
                // literal T and six digits of 24-hour time. The invariant culture keeps the digits
                // and calendar the same on every machine.
                string _receivedTime = DateTime.Now.ToString("DyyyyMMddTHHmmss", CultureInfo.InvariantCulture);
                // Takes the folder part up to the last backslash. A path with no backslash makes
                // Remove throw, and the outer catch turns that into false.
                string _sourceFolder = _sentPDFPath.Remove(_sentPDFPath.LastIndexOf('\\'));
                string _sourceFileName = Path.GetFileNameWithoutExtension(_sentPDFPath);
                // Example: with option "2", a standard name of Consent and a sent path of
                // C:\in\doc.pdf, the new name is Consent-D…T…. The document is renamed to
                // C:\in\Consent-D…T….pdf and copied to the storage folder under the same name.
                string _newFileName = UpdatePDFFileName(_sourceFileName, _receivedTime);
                string _storagePDFPath = _storageFolderPath + "\\" + _newFileName + ".pdf";
                string _renamedPDFPath = _sourceFolder + "\\" + _newFileName + ".pdf";
                string _renamedXMLPath = _sourceFolder + "\\" + _newFileName + ".xml";
                string _sourceXMLPath = _sourceFolder + "\\" + _sourceFileName + ".xml";

                // Under option "3" the name is unchanged, the paths match and nothing is renamed.
                // Otherwise the PDF and its .xml companion are copied to the new name and the old
                // files deleted.
                if (string.Compare(_sentPDFPath, _renamedPDFPath) != 0)
                {
                    if (File.Exists(_sentPDFPath))
                    {
                        File.Copy(_sentPDFPath, _renamedPDFPath, true);
                        Thread.Sleep(200);
                        File.Delete(_sentPDFPath);
                    }
                    if (File.Exists(_sourceXMLPath))
                    {
                        File.Copy(_sourceXMLPath, _renamedXMLPath, true);
                        Thread.Sleep(200);
                        File.Delete(_sourceXMLPath);
                    }
                }

                try
                {
                    // Overwrites an existing file of the same name. If the storage folder cannot
                    // be written, false is returned and the renamed file stays in the source
                    // folder.
                    File.Copy(_renamedPDFPath, _storagePDFPath, true);
                }
                catch (Exception ex)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("StorePDFToDestination :: PDF storage path error = " + ex.Message);
                    }
                    return false;
                }

                // Printing is given a temporary copy named with a TickCount suffix, not the
                // renamed or stored file.
                string _printPath = Path.GetTempPath() + "\\" + Path.GetFileNameWithoutExtension(_renamedPDFPath) + Environment.TickCount.ToString() + ".tmp";
                File.Copy(_renamedPDFPath, _printPath, true);
                Thread.Sleep(200);
                if (IsHandleCreated)
                {
                    if (InvokeRequired)
                    {
                        // Printing can show message boxes and the print form, so it is marshalled
                        // to the UI thread when called from the pipe callback. The pipe thread waits
                        // for it, so that the form is closed only after the print question is answered.
                        Invoke(new InvokePrint(PrintPDFDocument), _printPath);
                    }
                    else
                    {
                        PrintPDFDocument(_printPath);
                    }
                }
                // The stored copy, not the renamed source, is shown read-only.
                if (_displayReceivedPDF == "1")
                {
                    Thread.Sleep(200);
                    DisplayRecievedDocumentInReadOnly(_storagePDFPath);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("StorePDFToDestination :: EXCEPTION = " + ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Print the document according to the print option
        /// </summary>
        /// <param name="pdfPath"></param>
        private void PrintPDFDocument(string pdfPath)
        {
            try
            {
                // The option texts mean: empty or unknown prints nothing, "1" never prints, "2"
                // asks first and "3" always prints.
                if (string.IsNullOrEmpty(_printOption))
                {
                    return;
                }
                if (_printOption == "1")
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("PrintDocument :: Print Option NEVER PRINT selected. Hence printing is not allowed.");
                    }
                }
                else if (_printOption == "2")
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("PrintDocument :: Print Option ASK BEFORE PRINT selected.");
                    }
                    // The question is asked only when the operator dialog is on; in automatic mode
                    // option "2" prints without asking.
                    if (_showOperatorConfirmDialog && MessageBox.Show(this, MSG_ASK_BEFORE_PRINT, MSG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    // The page range form appears only when both _displayPrintDialog and the
                    // operator dialog are on; otherwise every page prints.
                    Print(pdfPath, _displayPrintDialog && _showOperatorConfirmDialog);
                }
                else if (_printOption == "3")
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("PrintDocument :: Print Option ALWAYS PRINT selected.");
                    }
                    Print(pdfPath, _displayPrintDialog && _showOperatorConfirmDialog);
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("PrintDocument :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Print the document, optionally letting the user choose the page range
        /// </summary>
        /// <param name="pdfPath"></param>
        /// <param name="showPrintDialog"></param>
        private void Print(string pdfPath, bool showPrintDialog)
        {
            try
            {
                try
                {
                    // The reader is opened only to count pages. An encrypted file is retried with
                    // _openPwd as ASCII bytes, and other open errors are swallowed here.
                    _reader = new PdfReader(pdfPath);
                }
                catch (Exception ex)
                {
                    if (ex.Message == "Bad user password")
                    {
                        _reader = new PdfReader(pdfPath, _encoding.GetBytes(_openPwd));
                    }
                }
                if (_reader == null)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Print :: PdfReader object is empty. Hence return from Print!!!!!!!!!!!!. ");
                    }
                    return;
                }
                // The page count is taken and the reader closed before printing starts.
                int _pageCount = _reader.NumberOfPages;
                _reader.Close();

                if (showPrintDialog)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Print :: Show print dialog before printing the document.");
                    }
                    PrintForm _printForm = new PrintForm();
                    _printForm.Location = Screen.AllScreens[0].WorkingArea.Location;
                    _printForm.PageCount = _pageCount;
                    // Only OK prints, using the chosen FromPage and ToPage; cancelling the form
                    // prints nothing.
                    if (_printForm.ShowDialog() == DialogResult.OK)
                    {
                        SendToPrinter(new PdfPrint(pdfPath, _printForm.FromPage, _printForm.ToPage));
                    }
                }
                else
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Print :: Do not show print dialog before printing the document.");
                    }
                    // Without the form the whole range is printed, for example pages 1 to 5 of a
                    // 5-page document.
                    SendToPrinter(new PdfPrint(pdfPath, 1, _pageCount));
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("Print :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Send the document to the printer, logging a missing printer
        /// </summary>
        /// <param name="pdfPrint"></param>
        private void SendToPrinter(PdfPrint pdfPrint)
        {
            try
            {
                pdfPrint.Print();
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    // An "RPC server is unavailable" error is logged with the
                    // printer-not-available text. Printing errors are only logged, never shown to
                    // the operator.
                    log.Debug(ex.Message == "The RPC server is unavailable" ? MSG_PRINTER_NOT_AVAILABLE : ex.Message);
                }
            }
        }

        /// <summary>
        /// Show the stored document read only in the signer application
        /// </summary>
        /// <param name="pdfPath"></param>
        private void DisplayRecievedDocumentInReadOnly(string pdfPath)
        {
            try
            {
                // The stored file name with its extension is passed as the display name, for
                // example Consent-D…T….pdf.
                string _fileName = Path.GetFileName(pdfPath);
                Process _signerProcess = new Process();
                _signerProcess.StartInfo.FileName = Application.StartupPath + "\\pDoc Signer\\pDoc Signer.exe";
                _signerProcess.StartInfo.Arguments = "\"" + pdfPath + "\" true false \"" + _fileName + "\"";
                _signerProcess.Start();
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("DisplayRecievedDocumentInReadOnly :: Exception = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Build the name of the stored document according to the file naming option
        /// </summary>
        /// <param name="strPDFFileName"></param>
        /// <param name="receivedTime"></param>
        /// <returns></returns>
        private string UpdatePDFFileName(string strPDFFileName, string receivedTime)
        {
            // Option "1" builds the name from the entered fields, option "2" uses the standard
            // name, and option "3" keeps the sent name. With "1", First, Last and 101 give
            // "First-Last-101-D…T…". If no field is entered, the sent name is kept.
            string _newFileName = strPDFFileName;
            // Fields that ReadRequiredFields left null or empty are skipped, and the rest are
            // joined with hyphens in first, last, room order. Only a last name L and room 12 give
            // L-12-D…T….
            if (_fileNamingOption == "1")
            {
                bool _hasFirst = !string.IsNullOrEmpty(_firstName);
                bool _hasLast = !string.IsNullOrEmpty(_lastName);
                bool _hasRoom = !string.IsNullOrEmpty(_roomNumber);
                string _fieldName = string.Empty;
                // The order of these tests matters: the all-three case comes first, so the
                // first-and-last test below only sees combinations without a room.
                if (_hasFirst && _hasLast && _hasRoom)
                {
                    _fieldName = _firstName + "-" + _lastName + "-" + _roomNumber;
                }
                else if (_hasFirst && _hasLast)
                {
                    _fieldName = _firstName + "-" + _lastName;
                }
                else if (_hasFirst && !_hasLast && !_hasRoom)
                {
                    _fieldName = _firstName;
                }
                else if (!_hasFirst && _hasLast && _hasRoom)
                {
                    _fieldName = _lastName + "-" + _roomNumber;
                }
                else if (!_hasFirst && _hasLast)
                {
                    _fieldName = _lastName;
                }
                else if (!_hasFirst && _hasRoom)
                {
                    _fieldName = _roomNumber;
                }
                else if (_hasFirst && _hasRoom)
                {
                    _fieldName = _firstName + "-" + _roomNumber;
                }
                if (!string.IsNullOrEmpty(_fieldName))
                {
                    _newFileName = _fieldName;
                }
            }
            else if (_fileNamingOption == "2" && !string.IsNullOrEmpty(_stdDocumentName))
            {
                // An empty standard name falls through to the sent name, which still gets the time
                // stamp below.
                _newFileName = _stdDocumentName;
            }
            else if (_fileNamingOption == "3")
            {
                _newFileName = strPDFFileName;
            }
            // Every option except "3", including an empty or unknown option, appends the stamp, so
            // doc becomes doc-D…T….
            if (_fileNamingOption != "3")
            {
                _newFileName = _newFileName + "-" + receivedTime;
            }
            return _newFileName;
        }

        /// <summary>
        /// Kill the tablet display application and the on-screen keyboard
        /// </summary>
        private void TerminateSigner()
        {
            try
            {
                // Kills each process ProcessFinder returns for the tablet display name, then each
                // on-screen keyboard process (osk). A failure stops the rest of the loop and is
                // only logged.
                foreach (Process _tdProcess in ProcessFinder.GetProcessesByName("pDocAnnotatorDuoTD"))
                {
                    _tdProcess.Kill();
                }
                foreach (Process _oskProcess in Process.GetProcessesByName("osk"))
                {
                    _oskProcess.Kill();
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("TerminateTD Exception = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Stop the signing session timer
        /// </summary>
        private void TimerCancel()
        {
            // With a timeout of 0 no timer was created. Otherwise, disposing the timer stops it
            // from firing later.
            if (_signingTimeout != 0)
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("Timer cancelled.");
                }
            }
        }

        /// <summary>
        /// Show an error or information message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="isError"></param>
        private void ShowMessage(string message, bool isError)
        {
            try
            {
                // Any exception from MessageBox.Show is swallowed, so reporting a message never
                // throws to the caller.
                MessageBox.Show(message, MSG_CAPTION, MessageBoxButtons.OK, isError ? MessageBoxIcon.Error : MessageBoxIcon.Information);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delete the document and its accompanying xml file
        /// </summary>
        /// <param name="pdfFilePath"></param>
        private void DeleteFile(string pdfFilePath)
        {
            // A null path or a file that does not exist returns at once, since File.Exists is
            // false for both.
            if (!File.Exists(pdfFilePath))
            {
                return;
            }
            Thread.Sleep(200);
            File.Delete(pdfFilePath);
            // The companion name replaces everything after the last dot, so C:\in\doc.pdf gives
            // C:\in\doc.xml. A path with no dot makes Remove throw after the PDF is already
            // deleted.
            string _xmlFilePath = pdfFilePath.Remove(pdfFilePath.LastIndexOf('.')) + ".xml";
            if (File.Exists(_xmlFilePath))
            {
                Thread.Sleep(500);
                File.Delete(_xmlFilePath);
            }
        }

        /// <summary>
        /// Reduce the window to a status message only
        /// </summary>
        /// <param name="status"></param>
        private void ResizeAutoConfirmWindow(string status)
        {
            grpFieldRequired.Visible = false;
            btnSaveSignedDoc.Visible = false;
            btnTerminateSigningSession.Visible = false;
            // Cuts the height by a quarter with integer division. A height of 300 becomes 225, the
            // outer group becomes 175, and the label moves to y 56.
            Height -= Height / 4;
            grppDocOriginator.Height = Height - 50;
            lblSigningProcess.Location = new Point(lblSigningProcess.Location.X, Height / 4);
            lblSigningProcess.Text = status;
            // The done status is replaced by the longer text saying the document was saved
            // automatically; every other status is shown in red.
            if (status == MSG_DONE_STATUS)
            {
                lblSigningProcess.ForeColor = Color.Green;
                lblSigningProcess.Text = MSG_DONE_STATUS_AUTO;
            }
            else
            {
                lblSigningProcess.ForeColor = Color.Red;
            }
            // Refresh repaints at once, so the new text shows even when the caller then sleeps on
            // the UI thread before closing, as SignSessionOption does.
            Refresh();
        }

        /// <summary>
        /// Ask the user to confirm closing the window
        /// </summary>
        /// <returns></returns>
        private bool ConfirmMessage()
        {
            // Returns true for Yes. FormClosing calls it through BeginInvoke and waits for the
            // answer.
            return MessageBox.Show(this, MSG_CLOSE_ORIGINATOR, MSG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes;
        }
        

        #endregion

        #region Delegates

        /// <summary>
        /// Change the caption of the save button
        /// </summary>
        /// <param name="caption"></param>
        private void ChangeButtonCaption(string caption)
        {
            btnSaveSignedDoc.Text = caption;
        }

        /// <summary>
        /// Change status text in the Label caption
        /// </summary>
        /// <param name="caption"></param>
        private void ChangeLabelCaption(string caption)
        {
            lblSigningProcess.Text = caption;
            // Only the done, cancel and error texts change the color; any other caption keeps the
            // current one.
            if (caption == MSG_DONE_STATUS)
            {
                lblSigningProcess.ForeColor = Color.Green;
            }
            else if (caption == MSG_CANCEL_STATUS || caption == MSG_ERROR_STATUS)
            {
                lblSigningProcess.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Update Controls
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="status"></param>
        private void UpdateControls(string caption, string status)
        {
            // In automatic mode the four final statuses replace the whole window with a
            // status-only layout, and the button caption is not set.
            if(!_showOperatorConfirmDialog && !_cancelledDoc)
            {
                if (status == MSG_DONE_STATUS || status == MSG_CANCEL_STATUS || status == MSG_SESSIONTIMEOUT_STATUS || status == MSG_ERROR_STATUS)
                {
                    ResizeAutoConfirmWindow(status);
                    return;
                }
            }

            // Special case when cancelled document is set to true and signing is completed
            if (_cancelledDoc && status == MSG_DONE_STATUS)
            {
                ResizeAutoConfirmWindow(status);
                return;
            }

            // The caption set here is what btnSaveSignedDoc_Click compares against on the next
            // click.
            btnSaveSignedDoc.Text = caption;
            lblSigningProcess.Text = status;

            if (status == MSG_DONE_STATUS)
            {
                lblSigningProcess.ForeColor = Color.Green;
            }
            else if (status == MSG_CANCEL_STATUS || status == MSG_ERROR_STATUS)
            {
                lblSigningProcess.ForeColor = Color.Red;
            }
        }

        private void CloseForm()
        {
            Close();
        }

        private void EnableSaveSignButton()
        {
            btnSaveSignedDoc.Enabled = true;
        }

        private void EnableTerminateButton()
        {
            btnTerminateSigningSession.Enabled = true;
        }

        private void DisableTerminateButton()
        {
            btnTerminateSigningSession.Enabled = false;
        }

        /// <summary>
        /// Show the error status and close the window when no operator confirmation is required
        /// </summary>
        private void SetErrorStatus()
        {
            // Without a handle nothing can be shown, and the signer is not killed here either.
            if (!IsHandleCreated)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("WaitForConnectionCallBack :: IsHandleCreated false for ERROR!!!!!!!!!!!! ");
                }
                return;
            }
            // From a worker thread the updates are queued and the 2-second pause runs on that
            // thread. On the UI thread the same steps run directly before Close.
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeEnableSaveButton(EnableSaveSignButton));
                BeginInvoke(new UpdateFormControls(UpdateControls), ERROR_CAPTION_FOR_BTN, MSG_ERROR_STATUS);
                if (!_showOperatorConfirmDialog)
                {
                    Thread.Sleep(2000);
                    TerminateSigner();
                    Thread.Sleep(200);
                    BeginInvoke(new InvokeCloseForm(CloseForm));
                }
            }
            else
            {
                EnableSaveSignButton();
                UpdateControls(ERROR_CAPTION_FOR_BTN, MSG_ERROR_STATUS);
                if (!_showOperatorConfirmDialog)
                {
                    Thread.Sleep(2000);
                    TerminateSigner();
                    Thread.Sleep(200);
                    Close();
                }
            }
        }

        /// <summary>
        /// Option to continue, save or cancel the session
        /// </summary>
        private void SignSessionOption()
        {
            try
            {
                // In automatic mode a confirmation timeout discards the sent document and ends the
                // session, after the timeout status has shown for 2 seconds.
                if (!_showOperatorConfirmDialog)
                {
                    DeleteFile(_sentPDFPath);
                    TerminateSigner();
                    ResizeAutoConfirmWindow(MSG_CONFMSG_TIMEOUT_STATUS);
                    Thread.Sleep(2000);
                    Close();
                }
                else
                {
                    // The selection form returns its choice in _saveOption: 1 is save, 2 cancel
                    // and 3 resume, and any other value closes this form.
                    frmSelectSignSession _selectFrm = new frmSelectSignSession();
                    _selectFrm.Location = System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Location;
                    _selectFrm.ShowDialog();
                    if (_selectFrm._saveOption == 1)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("User has selected save document option.");
                        }
                        // A session timeout has already killed the signer, so the save is dropped
                        // and the form stays as OnSigningTimeout left it.
                        if (_IsSigningTimeOut)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("Save Signing session operation gets cancelled as the signing session timeout.");
                            }
                            return;
                        }
                        //Set the _saveClicked to true
                        _saveClicked = true;
                        btnSaveSignedDoc.Enabled = false;
                        DisableTerminateButton();
                        lblSigningProcess.Text = MSG_AWAITING_CONFIRMATION;
                        // If the Named Pipe is disconnected and again connect
                        if (!_pipeServer.IsConnected)
                        {
                            // The listener must exist before SAVECONFIRMED is sent so that the
                            // tablet's reply is received; the server that carried MESSAGETIMEOUT
                            // is already closed.
                            _pipeServer = new NamedPipeServerStream("pDocNPIPE1", PipeDirection.In, -1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                            _NPipeAsyncResult = _pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), _pipeServer);
                        }
                        //Send the response
                        NamedPipeClientStream _namedPipeClient = null;
                        try
                        {
                            _namedPipeClient = new NamedPipeClientStream(".", "pDocNPIPE2", PipeDirection.Out, PipeOptions.Asynchronous);
                            _namedPipeClient.Connect(10000);

                            byte[] _statusMessage = null;
                            _statusMessage = System.Text.Encoding.ASCII.GetBytes("SAVECONFIRMED");
                            // As in btnSaveSignedDoc_Click, AsyncSend finishes and closes the
                            // write, and the reply comes back through WaitForConnectionCallBack
                            // with _saveClicked set.
                            _namedPipeClient.BeginWrite(_statusMessage, 0, _statusMessage.Length, new AsyncCallback(AsyncSend), _namedPipeClient);
                            Thread.Sleep(500);
                        }
                        catch (TimeoutException timeoutEx)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("SAVE :: EXCEPTION = " + timeoutEx.Message);
                            }
                            if (_namedPipeClient.IsConnected)
                            {
                                _namedPipeClient.Flush();
                                _namedPipeClient.Close();
                                _namedPipeClient.Dispose();
                            }
                            // The signer did not take the request, so the session goes on as before the click.
                            _saveClicked = false;
                            EnableSaveSignButton();
                            EnableTerminateButton();
                            UpdateControls(SAVE_SIGNED_CAPTION_FOR_BTN, MSG_SIGNING_STATUS);
                        }
                    }
                    else if (_selectFrm._saveOption == 2)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("User has cancelled the signing session.");
                        }
                        //Terminate Signer
                        TerminateSigner();
                        // The pause lets the killed processes exit, so FormClosing does not find
                        // the tablet display and ask again.
                        Thread.Sleep(200);
                        Close();
                    }
                    else if (_selectFrm._saveOption == 3)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("User has resumed the signing session.");
                        }
                        if (_IsSigningTimeOut)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("Resume Signing session operation gets cancelled as the signing session timeout.");
                            }
                            return;
                        }
                        // Resuming shows the continue message for 2 seconds on the UI thread, then
                        // restores the buttons and the normal status before telling the tablet
                        // side to go on.
                        UpdateControls(SAVE_SIGNED_CAPTION_FOR_BTN, MSG_SIGNER_CONTINUE_SESSION);
                        Thread.Sleep(2000);
                        EnableSaveSignButton();
                        EnableTerminateButton();
                        UpdateControls(SAVE_SIGNED_CAPTION_FOR_BTN, MSG_SIGNING_STATUS);
                        // If the Named Pipe is disconnected and again connect
                        if (!_pipeServer.IsConnected)
                        {
                            // Restarted before RESUMESIGNING is sent so that the session's next
                            // status can be received.
                            _pipeServer = new NamedPipeServerStream("pDocNPIPE1", PipeDirection.In, -1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                            _NPipeAsyncResult = _pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), _pipeServer);
                        }
                        //Send the response
                        NamedPipeClientStream _namedPipeClient = null;
                        try
                        {
                            _namedPipeClient = new NamedPipeClientStream(".", "pDocNPIPE2", PipeDirection.Out, PipeOptions.Asynchronous);
                            _namedPipeClient.Connect(10000);

                            byte[] _statusMessage = null;
                            _statusMessage = System.Text.Encoding.ASCII.GetBytes("RESUMESIGNING");
                            _namedPipeClient.BeginWrite(_statusMessage, 0, _statusMessage.Length, new AsyncCallback(AsyncSend), _namedPipeClient);
                            Thread.Sleep(500);
                        }
                        catch (TimeoutException timeoutEx)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("RESUME :: EXCEPTION = " + timeoutEx.Message);
                            }
                            // On a resume timeout only the client is cleaned up; the buttons stay
                            // enabled as set above.
                            if (_namedPipeClient.IsConnected)
                            {
                                _namedPipeClient.Flush();
                                _namedPipeClient.Close();
                                _namedPipeClient.Dispose();
                            }
                        }
                    }
                    else
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("User has closed the Save confirmation window.");
                        }
                        // Closing the selection form without a choice closes this form;
                        // FormClosing then asks whether to end the session if the tablet display
                        // still runs.
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("SignSessionOption Exception = " + ex.Message);
                }
            }
        }

        

#endregion
    }

    /// <summary>
    /// Delegate types for BeginInvoke and Invoke, used to marshal calls from the pipe and timer
    /// threads onto the UI thread. Each matches the form method it wraps: InvokeConfirmMessage
    /// returns ConfirmMessage's bool, UpdateFormControls carries the caption and status for
    /// UpdateControls, and InvokeSaveConfirm runs SignSessionOption.
    /// </summary>
    public delegate bool InvokeConfirmMessage();
    public delegate void InvokeEnableTerminateButton();
    public delegate void InvokeEnableSaveButton();
    public delegate void InvokeDisableTerminateButton();
    public delegate void UpdateFormControls(string caption, string status);
    public delegate void InvokeCloseForm();
    public delegate void InvokePrint(string pdfPath);
    public delegate void InvokeSaveConfirm();
}
