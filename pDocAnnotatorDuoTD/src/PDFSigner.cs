/*
 * Shows a PDF on the tablet display as stacked page bitmaps, lets the signer draw pencil strokes
 * on it, and on DONE draws those strokes into the file and reports the outcome to the originator
 * over a named pipe. Load reads the timeout and settings and starts listening for operator
 * commands; Shown renders the pages, asking for a password when the document is protected. Strokes
 * are kept per page in page-pixel coordinates, and SaveDocument converts them to PDF points with
 * the same scale used for rendering. A second pipe carries operator commands (save, confirm,
 * resume) that arrive on a pool thread and are passed to the UI thread. A separate keypad path
 * sends the file over TCP and forwards the reply.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Pipes;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;
using iTextSharp.text.pdf;

namespace pDocAnnotatorDuoTD
{
    /// <summary>
    /// The signer window on the tablet display: shows the document, takes the pencil marks and
    /// reports the result to the originator.
    /// </summary>
    public partial class PDFSigner : Form
    {
        #region Constants
        private const string MSG_ENTER_PASSWORD = "This document is protected. Enter the password to open it.";
        private const string MSG_WRONG_PASSWORD = "The password is incorrect. Enter the password to open the document.";
        private const string STATUS_PIPE = "pDocNPIPE1";
        private const string OPERATOR_PIPE = "pDocNPIPE2";
        private const string STATUS_DONE = "DONE";
        private const string STATUS_FORMUNCHANGED = "FORMUNCHANGED";
        private const string STATUS_CANCEL = "CANCEL";
        private const string STATUS_ERROR = "ERROR";
        private const string STATUS_MSGRUNNING = "MSGRUNNING";
        private const string STATUS_DISAGREE = "DISAGREE";
        private const string STATUS_MESSAGETIMEOUT = "MESSAGETIMEOUT";
        private const int PIPE_CONNECT_TIMEOUT = 10000;
        private const int PAGE_GAP = 10;
        #endregion

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        //Members set by Program
        public string _orgPDFFile = string.Empty;
        public bool _useTabletDisplay = false;
        public string _tabletDisplayName = string.Empty;
        public string _tabletDisplaySerialNumber = string.Empty;
        public string _OskValue = string.Empty;
        public int _ScreenNum = 0;

        //Members of the class
        private string _openPwd = string.Empty;
        private Color _lineColor = Color.Black;
        private int _lineWidth = 2;
        /// <summary>
        /// "1" shows scroll icons instead of a scroll bar; any other value turns on the panel's
        /// scroll bar.
        /// </summary>
        private string _scrollBarOption = "2";
        private bool _showConfirmationMsg = false;
        /// <summary>
        /// Set while a confirmation question is up, so a second operator save request is answered
        /// with MSGRUNNING instead of opening another question.
        /// </summary>
        private bool _isMsgRunning = false;
        /// <summary>
        /// Tells btnNo_Click whether the open question came from the operator, in which case a
        /// refusal is reported as DISAGREE.
        /// </summary>
        private bool _operatorAsked = false;
        /// <summary>
        /// Rendered pixels per PDF point, set when the document opens; SaveDocument divides by it
        /// to map strokes back.
        /// </summary>
        private float _scale = 1;
        private List<Bitmap> _pageImages = new List<Bitmap>();
        /// <summary>
        /// Where each page bitmap sits inside picDocument, in the same order as _pageImages; hit
        /// tests and stroke offsets rely on that order.
        /// </summary>
        private List<Rectangle> _pageRects = new List<Rectangle>();
        /// <summary>
        /// Each stroke is its zero-based page index plus points relative to that page's top-left
        /// corner.
        /// </summary>
        private List<Tuple<int, List<Point>>> _strokes = new List<Tuple<int, List<Point>>>();
        /// <summary>
        /// Non-null only between MouseDown on a page and MouseUp; it is the same list as the last
        /// entry of _strokes.
        /// </summary>
        private List<Point> _currentStroke = null;
        /// <summary>
        /// Serves exactly one operator connection; the callback replaces it with a fresh instance
        /// for the next command.
        /// </summary>
        private NamedPipeServerStream _pipeServer = null;

        public PDFSigner()
        {
            InitializeComponent();
        }

        #region Events

        private void PDFSigner_Load(object sender, EventArgs e)
        {
            try
            {
                if (log.IsDebugEnabled) { log.Debug("In PDFSigner_Load :: " + _orgPDFFile + " on " + _tabletDisplayName + " " + _tabletDisplaySerialNumber + ", screen " + _ScreenNum); }
                int timeout;
                // A missing, non-numeric, zero or negative setting falls back to 60 seconds; for
                // example "30" gives an interval of 30000 ms.
                if (!int.TryParse(ConfigurationManager.AppSettings["MessageTimeoutInSeconds"], out timeout) || timeout <= 0)
                {
                    timeout = 60;
                }
                tmrMessage.Interval = timeout * 1000;
                // The operator's commands are taken whatever the settings files hold
                StartOperatorPipe();
                // An exception here skips LoadConfiguration, so the DONE question stays off.
                LoadSignatureParam();
                LoadConfiguration();
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("PDFSigner_Load :: EXCEPTION = " + ex.Message); }
            }
        }

        /// <summary>
        /// The pages are rendered once the window has its final size on the tablet display
        /// </summary>
        private void PDFSigner_Shown(object sender, EventArgs e)
        {
            // Passing null tries to open without a password; a false result means one is needed.
            if (!OpenDocument(null))
            {
                // Nothing to sign until the document is open
                btnDone.Enabled = false;
                pnlPassword.Visible = true;
                lblPassword.Text = MSG_ENTER_PASSWORD;
                txtPassword.Focus();
            }
        }

        private void btnPasswordOk_Click(object sender, EventArgs e)
        {
            if (OpenDocument(txtPassword.Text))
            {
                // Kept so SaveDocument can reopen the file and SendStatus can append it to every
                // status.
                _openPwd = txtPassword.Text;
                pnlPassword.Visible = false;
                btnDone.Enabled = true;
            }
            else
            {
                lblPassword.Text = MSG_WRONG_PASSWORD;
                txtPassword.Clear();
            }
        }

        private void picDocument_MouseDown(object sender, MouseEventArgs e)
        {
            // No writing while a question is up or the document is not shown
            if (e.Button != MouseButtons.Left || !btnDone.Enabled)
            {
                return;
            }
            // A press in the gap between pages starts no stroke.
            for (int i = 0; i < _pageRects.Count; i++)
            {
                if (_pageRects[i].Contains(e.Location))
                {
                    _currentStroke = new List<Point>();
                    _currentStroke.Add(new Point(e.X - _pageRects[i].X, e.Y - _pageRects[i].Y));
                    // The stroke is listed at once with one point; it is only drawn or saved once
                    // it has at least two.
                    _strokes.Add(Tuple.Create(i, _currentStroke));
                    break;
                }
            }
        }

        private void picDocument_MouseMove(object sender, MouseEventArgs e)
        {
            if (_currentStroke == null)
            {
                return;
            }
            // The clamp keeps points on the stroke's page; with the page at Y 1010 and height
            // 1000, e.Y 2050 gives 1040, clamped to 1000.
            Rectangle page = _pageRects[_strokes[_strokes.Count - 1].Item1];
            // The mark stays on its page
            _currentStroke.Add(new Point(Math.Max(0, Math.Min(page.Width, e.X - page.X)), Math.Max(0, Math.Min(page.Height, e.Y - page.Y))));
            // Only the page's rectangle is repainted.
            picDocument.Invalidate(page);
        }

        private void picDocument_MouseUp(object sender, MouseEventArgs e)
        {
            if (_currentStroke != null)
            {
                // Records the release point as the final point before the stroke ends.
                picDocument_MouseMove(sender, e);
                _currentStroke = null;
            }
        }

        private void picDocument_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < _pageImages.Count; i++)
            {
                // The white fill sits behind pages whose bitmaps have transparent areas.
                e.Graphics.FillRectangle(Brushes.White, _pageRects[i]);
                e.Graphics.DrawImage(_pageImages[i], _pageRects[i]);
            }
            using (Pen pen = new Pen(_lineColor, _lineWidth))
            {
                pen.StartCap = pen.EndCap = LineCap.Round;
                pen.LineJoin = LineJoin.Round;
                foreach (Tuple<int, List<Point>> stroke in _strokes)
                {
                    // Page-relative points are shifted back by the page rectangle's offset into
                    // picDocument coordinates.
                    Point[] points = stroke.Item2.ConvertAll(p => new Point(p.X + _pageRects[stroke.Item1].X, p.Y + _pageRects[stroke.Item1].Y)).ToArray();
                    if (points.Length > 1)
                    {
                        e.Graphics.DrawLines(pen, points);
                    }
                }
            }
        }

        private void btnScrollUp_Click(object sender, EventArgs e)
        {
            // Scrolls by four fifths of the visible height, so part of the previous view stays
            // visible; a positive offset moves the picture down and shows earlier pages.
            ScrollDocument(pnlDocument.ClientSize.Height * 4 / 5);
        }

        private void btnScrollDown_Click(object sender, EventArgs e)
        {
            ScrollDocument(-pnlDocument.ClientSize.Height * 4 / 5);
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) { log.Debug("DONE tapped"); }
            if (_showConfirmationMsg)
            {
                // Resetting this makes a No answer to the signer's own DONE send nothing to the
                // originator.
                _operatorAsked = false;
                ShowConfirmation();
            }
            else
            {
                FinishSigning();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) { log.Debug("CANCEL tapped"); }
            // Disabled before the pipe call so no further taps are handled while the status is
            // sent.
            DisableButtons();
            SendStatus(STATUS_CANCEL);
            Close();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            tmrMessage.Stop();
            FinishSigning();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            tmrMessage.Stop();
            EnableButtons();
            // The operator's save request gets the signer's refusal; the signer's own DONE just goes back to signing
            if (_operatorAsked)
            {
                SendStatus(STATUS_DISAGREE);
            }
        }

        /// <summary>
        /// The signer did not answer the operator's save request in time
        /// </summary>
        private void tmrMessage_Tick(object sender, EventArgs e)
        {
            tmrMessage.Stop();
            if (log.IsDebugEnabled) { log.Debug("Confirmation message timed out"); }
            // Only the operator's save request starts the timer, so only it can time out; all
            // buttons stay disabled until a RESUMESIGNING command calls EnableButtons.
            DisableButtons();
            SendStatus(STATUS_MESSAGETIMEOUT);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_pipeServer != null)
            {
                // Stops waiting for operator commands once the window is gone.
                _pipeServer.Close();
            }
            base.OnFormClosed(e);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Keypad signer: hands the document to the keypad signing application and reports its answer
        /// </summary>
        public void SendPDFToSocketApp(int option, bool flag)
        {
            // Stays ERROR when reading the file, connecting or the exchange fails, and that is
            // what gets reported.
            string status = STATUS_ERROR;
            try
            {
                byte[] pdfData = File.ReadAllBytes(_orgPDFFile);
                using (TcpClient client = new TcpClient(ConfigurationManager.AppSettings["KeypadSignerHost"], Convert.ToInt32(ConfigurationManager.AppSettings["KeypadSignerPort"])))
                {
                    NetworkStream stream = client.GetStream();
                    BinaryWriter writer = new BinaryWriter(stream);
                    // Sends option, flag, byte length and the file bytes in BinaryWriter's binary
                    // form, in that order.
                    writer.Write(option);
                    writer.Write(flag);
                    writer.Write(pdfData.Length);
                    writer.Write(pdfData);
                    writer.Flush();
                    // Half-closing the send side tells the peer the request is complete, while the
                    // reply can still be read.
                    client.Client.Shutdown(SocketShutdown.Send);
                    // Reads until the peer closes the connection; the whole ASCII reply is
                    // forwarded as the status.
                    status = new StreamReader(stream, Encoding.ASCII).ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("SendPDFToSocketApp :: EXCEPTION = " + ex.Message); }
            }
            if (log.IsDebugEnabled) { log.Debug("SendPDFToSocketApp :: keypad status = " + status); }
            SendStatus(status);
        }

        /// <summary>
        /// Opens the document and shows its pages; false when it needs another password
        /// </summary>
        private bool OpenDocument(string password)
        {
            try
            {
                byte[] pdfData = File.ReadAllBytes(_orgPDFFile);
                PdfReader reader = null;
                try
                {
                    // A wrong or missing password throws BadPasswordException, which means false;
                    // no page lists are touched, so a later attempt starts clean.
                    reader = new PdfReader(pdfData, password == null ? null : Encoding.ASCII.GetBytes(password));
                }
                catch (BadPasswordException)
                {
                    return false;
                }
                // The pages fill the width of the window, leaving room for the scroll bar
                pnlDocument.AutoScroll = _scrollBarOption != "1";
                // The icons replace the scroll bar, so exactly one way of scrolling is shown.
                btnScrollUp.Visible = btnScrollDown.Visible = !pnlDocument.AutoScroll;
                int width = pnlDocument.ClientSize.Width - (pnlDocument.AutoScroll ? SystemInformation.VerticalScrollBarWidth : 0);
                // The scale comes from the first page's crop box; for example an 800-pixel-wide
                // area and a 612-point page give about 1.307, used for every page.
                _scale = width / reader.GetCropBox(1).Width;
                reader.Close();

                int top = 0;
                // The same scale is passed to the renderer, so bitmap pixels and PDF points share
                // one ratio.
                using (IDocReader docReader = DocLib.Instance.GetDocReader(pdfData, password, new PageDimensions(_scale)))
                {
                    for (int i = 0; i < docReader.GetPageCount(); i++)
                    {
                        using (IPageReader pageReader = docReader.GetPageReader(i))
                        {
                            int pageWidth = pageReader.GetPageWidth();
                            int pageHeight = pageReader.GetPageHeight();
                            Bitmap image = new Bitmap(pageWidth, pageHeight, PixelFormat.Format32bppArgb);
                            BitmapData data = image.LockBits(new Rectangle(0, 0, pageWidth, pageHeight), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                            // At 4 bytes per pixel each row of a 32bpp bitmap holds no padding, so
                            // one copy of width*height*4 bytes fills the whole bitmap.
                            Marshal.Copy(pageReader.GetImage(), 0, data.Scan0, pageWidth * pageHeight * 4);
                            image.UnlockBits(data);
                            _pageImages.Add(image);
                            _pageRects.Add(new Rectangle(0, top, pageWidth, pageHeight));
                            // Pages stack top to bottom; two pages of height 1000 sit at 0 and
                            // 1010, leaving top at 2020.
                            top += pageHeight + PAGE_GAP;
                        }
                    }
                }
                // The picture is as tall as all the pages and gaps, which gives the panel its
                // scroll range.
                picDocument.Size = new Size(width, top);
                picDocument.Invalidate();
                if (log.IsDebugEnabled) { log.Debug("OpenDocument :: " + _pageImages.Count + " pages shown at scale " + _scale); }
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("OpenDocument :: EXCEPTION = " + ex.Message); }
                SendStatus(STATUS_ERROR);
                Close();
                // True keeps the Shown handler from showing the password panel on a window that is
                // already closing.
                return true;
            }
        }

        /// <summary>
        /// Scroll icons move the document when no scroll bar is shown
        /// </summary>
        private void ScrollDocument(int offset)
        {
            // Clamps between 0 (first page at the top) and the visible height minus picture
            // height; with height 600 and picture 2000, -480 from 0 gives -480, and -480 from
            // -1200 stops at -1400.
            picDocument.Top = Math.Min(0, Math.Max(pnlDocument.ClientSize.Height - picDocument.Height, picDocument.Top + offset));
        }

        /// <summary>
        /// Asks the signer the DONE question; DONE and CANCEL wait for the answer
        /// </summary>
        private void ShowConfirmation()
        {
            _isMsgRunning = true;
            DisableButtons();
            // Only the question's buttons stay active until it is answered.
            btnYes.Enabled = btnNo.Enabled = true;
            pnlConfirm.Visible = true;
        }

        /// <summary>
        /// The operator asks to save: the signer is asked within the message timeout
        /// </summary>
        private void AskSaveConfirmation()
        {
            _operatorAsked = true;
            ShowConfirmation();
            // The timer starts only after the question is shown, so the timeout counts from when
            // the signer can see it.
            tmrMessage.Start();
        }

        private void DisableButtons()
        {
            // Yes and No are included, so after a timeout or a finished save no answer can be
            // given.
            btnDone.Enabled = btnCancel.Enabled = btnYes.Enabled = btnNo.Enabled = false;
        }

        private void EnableButtons()
        {
            // Yes and No stay disabled; they are enabled again only by ShowConfirmation.
            pnlConfirm.Visible = false;
            _isMsgRunning = false;
            btnDone.Enabled = btnCancel.Enabled = true;
        }

        /// <summary>
        /// Saves the marks, reports the result and closes
        /// </summary>
        private void FinishSigning()
        {
            // Buttons are disabled before the save so taps during the write are ignored.
            DisableButtons();
            SendStatus(SaveDocument());
            Close();
        }

        /// <summary>
        /// Writes the pencil marks into the document and the annotation xml beside it
        /// </summary>
        /// <returns>DONE, FORMUNCHANGED when nothing was written, or ERROR</returns>
        private string SaveDocument()
        {
            try
            {
                // Single-point strokes (a tap with no movement) do not count as annotation.
                bool annotated = _strokes.Exists(s => s.Item2.Count > 1);
                if (annotated)
                {
                    // The file is read into memory first, so the reader does not hold it when it
                    // is overwritten below.
                    PdfReader reader = new PdfReader(File.ReadAllBytes(_orgPDFFile), string.IsNullOrEmpty(_openPwd) ? null : Encoding.ASCII.GetBytes(_openPwd));
                    MemoryStream output = new MemoryStream();
                    // Appended as an update, so an open password stays on the document
                    PdfStamper stamper = new PdfStamper(reader, output, '\0', true);
                    // Each stroke is drawn on the over-content of its own page; page indexes are
                    // zero-based here and one-based for iText.
                    foreach (Tuple<int, List<Point>> stroke in _strokes)
                    {
                        if (stroke.Item2.Count < 2)
                        {
                            continue;
                        }
                        // Page pixels to page coordinates: PDF y grows upwards from the crop box bottom
                        iTextSharp.text.Rectangle cropBox = reader.GetCropBox(stroke.Item1 + 1);
                        PdfContentByte content = stamper.GetOverContent(stroke.Item1 + 1);
                        content.SetColorStroke(new iTextSharp.text.BaseColor(_lineColor.R, _lineColor.G, _lineColor.B));
                        // The width is divided by the scale so the line is as wide on paper as it
                        // was on screen; 2 pixels at scale 1.25 gives 1.6 points.
                        content.SetLineWidth(_lineWidth / _scale);
                        content.SetLineCap(PdfContentByte.LINE_CAP_ROUND);
                        content.SetLineJoin(PdfContentByte.LINE_JOIN_ROUND);
                        // Example at scale 1.25 with crop box left 0 and top 792: point (100, 200)
                        // becomes (80, 632).
                        content.MoveTo(cropBox.Left + stroke.Item2[0].X / _scale, cropBox.Top - stroke.Item2[0].Y / _scale);
                        for (int i = 1; i < stroke.Item2.Count; i++)
                        {
                            content.LineTo(cropBox.Left + stroke.Item2[i].X / _scale, cropBox.Top - stroke.Item2[i].Y / _scale);
                        }
                        content.Stroke();
                    }
                    // The stamper must be closed before output holds the finished PDF.
                    stamper.Close();
                    reader.Close();
                    // Overwrites the original document in place.
                    File.WriteAllBytes(_orgPDFFile, output.ToArray());
                }

                // <same name>.xml tells the originator whether the pencil was used
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement root = xmlDoc.CreateElement("pDocAnnotatorDuo");
                xmlDoc.AppendChild(root);
                root.AppendChild(xmlDoc.CreateElement("PencilAnnotation")).InnerText = annotated ? "1" : "0";
                // For "C:\docs\form.pdf" the xml goes to "C:\docs\form.xml"; a path with no dot
                // makes Remove throw, which the catch turns into ERROR.
                xmlDoc.Save(_orgPDFFile.Remove(_orgPDFFile.LastIndexOf('.')) + ".xml");

                if (log.IsDebugEnabled) { log.Debug("SaveDocument :: annotated = " + annotated); }
                // The xml is written in both cases, so the originator always gets a fresh
                // PencilAnnotation value.
                return annotated ? STATUS_DONE : STATUS_FORMUNCHANGED;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("SaveDocument :: EXCEPTION = " + ex.Message); }
                return STATUS_ERROR;
            }
        }

        /// <summary>
        /// Reports a status to the originator on pDocNPIPE1, with the open password when one was entered
        /// </summary>
        private void SendStatus(string status)
        {
            try
            {
                if (!string.IsNullOrEmpty(_openPwd))
                {
                    // The message becomes "STATUS~password", for example "DONE~abc".
                    status += "~" + _openPwd;
                }
                using (NamedPipeClientStream client = new NamedPipeClientStream(".", STATUS_PIPE, PipeDirection.Out))
                {
                    // Waits up to 10 seconds for the originator's pipe server; a timeout throws
                    // and the status is only logged.
                    client.Connect(PIPE_CONNECT_TIMEOUT);
                    byte[] message = Encoding.ASCII.GetBytes(status);
                    client.Write(message, 0, message.Length);
                    client.Flush();
                }
                // Only the part before "~" is logged, so the password does not reach the log.
                if (log.IsDebugEnabled) { log.Debug("SendStatus :: " + status.Split('~')[0] + " sent"); }
            }
            catch (Exception ex)
            {
                // Failures are swallowed; callers carry on and close as if the status had been
                // delivered.
                if (log.IsDebugEnabled) { log.Debug("SendStatus :: EXCEPTION = " + ex.Message); }
            }
        }

        /// <summary>
        /// Listens on pDocNPIPE2 for the next command from the operator's window
        /// </summary>
        private void StartOperatorPipe()
        {
            // -1 allows as many server instances as the system permits, and the asynchronous
            // option is needed for BeginWaitForConnection.
            _pipeServer = new NamedPipeServerStream(OPERATOR_PIPE, PipeDirection.In, -1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            _pipeServer.BeginWaitForConnection(new AsyncCallback(OperatorCommandCallBack), _pipeServer);
        }

        private void OperatorCommandCallBack(IAsyncResult iar)
        {
            try
            {
                // Runs on a thread-pool thread when an operator client connects.
                NamedPipeServerStream server = (NamedPipeServerStream)iar.AsyncState;
                server.EndWaitForConnection(iar);
                byte[] buffer = new byte[100];
                // A single read of up to 100 bytes is treated as the whole command.
                int read = server.Read(buffer, 0, buffer.Length);
                server.Close();
                // A new server is listening before the command is handled, so the next command can
                // connect while this one runs.
                StartOperatorPipe();

                // Any NUL padding the sender may include is removed before the exact string match
                // below; an unknown command is ignored.
                string command = Encoding.ASCII.GetString(buffer, 0, read).Replace("\0", string.Empty);
                if (log.IsDebugEnabled) { log.Debug("OperatorCommandCallBack :: command received = " + command); }
                switch (command)
                {
                    case "SAVESIGNEDDOC":
                        if (_isMsgRunning)
                        {
                            SendStatus(STATUS_MSGRUNNING);
                        }
                        else
                        {
                            // Set here on the pool thread rather than in AskSaveConfirmation, so a
                            // second request arriving before the UI shows the question already
                            // sees it.
                            _isMsgRunning = true;
                            BeginInvoke(new MethodInvoker(AskSaveConfirmation));
                        }
                        break;
                    case "SAVECONFIRMED":
                        // Invoke waits until the buttons are disabled on the UI thread, so the
                        // signer cannot tap during the save that follows.
                        Invoke(new InvokeDisableButtons(DisableButtons));
                        // The save and the status message run on the pool thread, outside the UI
                        // thread.
                        SendStatus(SaveDocument());
                        // Close is queued to the UI thread after the status has been sent.
                        BeginInvoke(new InvokeCloseForm(Close));
                        break;
                    case "RESUMESIGNING":
                        // Clears the question panel and flag after a disagreement or timeout,
                        // letting the signer go on.
                        BeginInvoke(new InvokeEnableButtons(EnableButtons));
                        break;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled) { log.Debug("OperatorCommandCallBack :: EXCEPTION = " + ex.Message); }
            }
        }

        /// <summary>
        /// Pencil colour and width, scroll bar, DONE question and the text shown before signing
        /// </summary>
        private void LoadSignatureParam()
        {
            // Read from the machine-wide application data folder, shared by all users.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\SignatureParam.xml";
            if (!File.Exists(path)) { return; } // a missing file leaves the defaults
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs or entities named in the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(path);
            XmlNode node = doc.SelectSingleNode("pDocAnnotatorDuo/PencilMarkups/LineColor");
            if (node != null)
            {
                // Accepts "#RRGGBB" or a named colour; an unreadable value throws and ends loading
                // in PDFSigner_Load's catch.
                _lineColor = ColorTranslator.FromHtml(node.InnerText);
            }
            node = doc.SelectSingleNode("pDocAnnotatorDuo/PencilMarkups/LineWidth");
            if (node != null)
            {
                // The same width drives the on-screen pen and, divided by the scale, the saved PDF
                // line.
                _lineWidth = Convert.ToInt32(node.InnerText);
            }
            node = doc.SelectSingleNode("pDocAnnotatorDuo/ScrollBar/DisplayScrollBarOption");
            if (node != null)
            {
                _scrollBarOption = node.InnerText;
            }
            node = doc.SelectSingleNode("pDocAnnotatorDuo/DoneButton/MessageText");
            if (node != null)
            {
                lblConfirmMsg.Text = node.InnerText;
            }
            node = doc.SelectSingleNode("pDocAnnotatorDuo/DisplayTextBeforeSign");
            if (node != null)
            {
                lblDisplayText.Text = node.InnerText;
            }
        }

        /// <summary>
        /// Signer/ShowConfirmationMsg: 1 asks the DONE question
        /// </summary>
        private void LoadConfiguration()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\ConfigurationData.xml";
            if (!File.Exists(path)) { return; } // a missing file leaves the defaults
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            XmlNode node = doc.SelectSingleNode("pDocAnnotatorDuoInformation/Signer/ShowConfirmationMsg");
            // Any value other than "1", or a missing node, leaves DONE closing without a question.
            _showConfirmationMsg = node != null && node.InnerText == "1";
        }

        #endregion
    }
}
