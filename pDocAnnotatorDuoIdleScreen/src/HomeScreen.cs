using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using log4net;
using Microsoft.Win32;
using System.IO;
using System.Xml;
using System.Linq;


namespace pDocAnnotatorDuoIdleScreen
{
    public partial class HomeScreen : Form
    {

        /// <summary>
        /// Texts returned by DisplayHomeScreen for the image and video cases. Load shows any
        /// returned text other than "0" or "1" in a message box. The missing-image-folder text is
        /// only written to the debug log, because that case returns "1" instead.
        /// </summary>
        const string ERROR_MSG_IMAGES_COUNT_ZERO = "Unable to complete the operation. There are no images to display.";
        const string ERROR_MSG_IMAGES_FOLDER_NOT_EXIST = "Unable to complete the operation. Could not the find the specified path.";
        const string ERROR_MSG_VIDEO_COUNT_ZERO = "Unable to complete the operation. There is no video to play.";
        const string ERROR_MSG_VIDEO_FOLDER_NOT_EXIST = "Unable to complete the operation. Could not the find the specified path.";

        private List<string> _images = new List<string> { };
        /// <summary>
        /// Index into _images of the picture now on screen. Load sets it to 0, and NextImage wraps
        /// it back to 0 after the last entry.
        /// </summary>
        private int _selected;

        /// <summary>
        /// Idle display mode from IdleDisplayType. "2" (pictures) stays in force when the
        /// configuration has no such node.
        /// </summary>
        private String screenType = "2";
        /// <summary>
        /// Slide interval in milliseconds, as text. Null or empty gives 5000. A non-numeric value
        /// makes Int32.Parse throw, and DisplayHomeScreen returns that as an error message.
        /// </summary>
        private String _timeSpan;
        /// <summary>
        /// "1" shows the full media player controls in video mode; any other value hides them.
        /// </summary>
        private String _displayvideobar = string.Empty;
        /// <summary>
        /// Load sets this false. When Resize finds it true, it clears it and skips the relayout for
        /// that one event.
        /// </summary>
        private bool _isMinimized;
        public bool _isMinimizedArg;
        public bool _enableTabletDisplay;
        /// <summary>
        /// Default folders and configuration file under the all-users application data folder.
        /// _imageFolderPath is overwritten from the configuration and then extended with a
        /// per-tablet subfolder by GetImageFolderPath; _videoFolderPath is used as it stands.
        /// </summary>
        private string _videoFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Annotator Duo\Idle Display\Video\";
        private string _imageFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Annotator Duo\Idle Display\Images\";
        private string _configurationFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Annotator Duo\ConfigurationData.xml";

        /// <summary>
        /// Its second space-separated word becomes the tablet number in the image subfolder name,
        /// so a name such as "Tablet 2" gives "2".
        /// </summary>
        public string _TabletDisplayName = string.Empty;

        /// <summary>
        /// Every log call in this class is at debug level and guarded by IsDebugEnabled. Messages,
        /// including the text of caught exceptions, therefore appear only when debug logging is on.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// InitializeComponent builds the controls and hooks the Load, Resize, timer Tick and logo
        /// DoubleClick handlers.
        /// </summary>
        public HomeScreen()
        {
            InitializeComponent();

        }

        ~HomeScreen()
        {

        }

        #region Events
        /// <summary>
        /// Resets state, hides every control, then lays out and fills the screen through
        /// DisplayHomeScreen and acts on its result. "0" (mode none) and "1" (image folder not
        /// found) close the form and exit quietly. Any other non-empty text is first shown in an
        /// error box. Null leaves the screen running. Exceptions are only logged.
        /// </summary>
        private void HomeScreen_Load(object sender, EventArgs e)
        {
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("In HomeScreen_Load");
                }

                _isMinimized = false;
                // With all three flags false, EnableDisablePanels takes its last branch and hides
                // the player, picture and labels until a mode is chosen.
                EnableDisablePanels(false, false, false);
                _images.Clear();
                System.Threading.Thread.Sleep(200);
                _selected = 0;

                if (log.IsDebugEnabled)
                {
                    log.Debug("HomeScreen_Load :: Before reading ConfigurationData");
                }

                string _checkCondition = DisplayHomeScreen();
                if (_checkCondition == "0")
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("HomeScreen_Load :: Idle Screen display  is NONE ");
                    }
                    // Application.Exit also ends the message loop. Execution still continues
                    // through the checks below, since this branch does not return.
                    Close();
                    Application.Exit();
                }

                if (_checkCondition == "1")
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("HomeScreen_Load :: ImageFolderPath :: " + ERROR_MSG_IMAGES_FOLDER_NOT_EXIST);
                    }
                    Close();
                    Application.Exit();
                }

                // Excluding "0" and "1" keeps the codes already handled above from also reaching
                // the message box.
                if (!string.IsNullOrEmpty(_checkCondition) && _checkCondition != "0" && _checkCondition != "1")
                {
                    MessageBox.Show(_checkCondition, "pDoc Annotator Duo IdleScreen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                    Application.Exit();
                }


                if (log.IsDebugEnabled)
                {
                    log.Debug("Out HomeScreen_Load");
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("HomeScreen Load :: EXCEPTION = " + ex.Message);
                }
            }

        }

        /// <summary>
        /// Each tick moves the slideshow one picture on. The timer is started only when the image
        /// folder holds two or more pictures.
        /// </summary>
        private void timerSlideShow_Tick(object sender, EventArgs e)
        {

            try
            {
                NextImage();

            }
            catch (Exception ex)
            {

                if (log.IsDebugEnabled)
                {
                    log.Debug("timerSlideShow_Tick :: EXCEPTION = " + ex.Message);
                }
            }

        }

        /// <summary>
        /// Every resize reruns the full DisplayHomeScreen, so positions and sizes follow the new
        /// form size. Unlike Load, this handler does not look at the returned code.
        /// </summary>
        private void HomeScreen_Resize(object sender, EventArgs e)
        {
            try
            {

                if (!_isMinimized)
                {
                    DisplayHomeScreen();

                }
                else
                {
                    _isMinimized = false;
                }

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("HomeScreen_Resize :: EXCEPTION = " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Closes the form, which has no title bar and no taskbar button to close it from.
        /// </summary>
        private void picGemLogo_DoubleClick(object sender, EventArgs e)
        {

            Close();
        }
        #endregion Events

        #region Methods

        /// <summary>
        /// Sizes both panels to the form, leaving room for picGemLogo plus an 8-pixel margin, reads
        /// the configuration, then fills the screen for the mode in screenType. For example, a
        /// 1024x768 form with the 60x60 logo gives panels 1024 wide and 700 high. It returns "0"
        /// for mode none and "1" when the image folder is missing. Missing files or an exception
        /// give an error text, and success or an unrecognised mode gives null.
        /// </summary>
        private string DisplayHomeScreen()
        {

            try
            {

                lblCopyright.Visible = false;

                pnlDefaultScreen.Width = this.Width;
                pnlDefaultScreen.Height = this.Height - picGemLogo.Height - 8;

                pnlHomeScreen.Width = this.Width;
                pnlHomeScreen.Height = this.Height - picGemLogo.Height - 8;

                // Must run before the mode checks. It loads screenType, _timeSpan,
                // _displayvideobar and _imageFolderPath, or first creates a default file whose
                // mode is "2".
                GetConfigurationValues();

                if (screenType == "0")
                {
                    return "0";
                }

                if (screenType == "1")
                {
                    EnableDisablePanels(true, false, false);

                    pnlDefaultScreen.Width = this.Width;
                    pnlDefaultScreen.Height = this.Height - picGemLogo.Height - 8;


                    lblCopryRight.Text = GetCopyrightText();
                    // The label shows "Version:" and the value read from the registry; it is set
                    // afresh because every resize lays the screen out again.
                    lblversion.Text = "Version:" + ReadpDocAnnotatorDuoVersion();

                    picBoxLogo.Image = new Bitmap(Properties.Resources.TopazLogo);
                    // Centres horizontally: on a 1024-wide form the 316-wide logo gets Left
                    // (1024-316)/2 = 354. The labels below are centred the same way and keep their
                    // designer Top values.
                    picBoxLogo.Left = (this.Width - picBoxLogo.Width) / 2;

                    lblAppName.Left = (this.Width - lblAppName.Width) / 2;

                    lblCopryRight.Left = (this.Width - lblCopryRight.Width) / 2;
                    lblversion.Left = (this.Width - lblversion.Width) / 2;

                    // Pins the corner logo 5 pixels from the right and bottom edges.
                    picGemLogo.Left = this.Width - picGemLogo.Width - 5;
                    picGemLogo.Top = this.Height - picGemLogo.Height - 5;
                }


                if (screenType == "2")
                {
                    // GetImageFolderPath picks a landscape or portrait subfolder from the form's
                    // current shape, so each resize can switch the picture set.
                    _imageFolderPath = GetImageFolderPath();
                    try
                    {
                        picBoxLogo.Image = null;

                        EnableDisablePanels(false, true, false);
                        picBoxLogo.SizeMode = PictureBoxSizeMode.Normal;
                        pnlHomeScreen.Visible = true;

                        picGemLogo.Left = this.Width - picGemLogo.Width - 5;
                        picGemLogo.Top = this.Height - picGemLogo.Height - 2;


                        pnlDefaultScreen.Width = this.Width;
                        // Here the panel leaves only picGemLogo's height, without the extra 8
                        // pixels. The picture box is made 5 pixels shorter than the panel when the
                        // panel height is positive.
                        pnlDefaultScreen.Height = this.Height - picGemLogo.Height;

                        picBoxLogo.Width = pnlDefaultScreen.Width;

                        if (pnlDefaultScreen.Height > 0)
                        {
                            picBoxLogo.Height = pnlDefaultScreen.Height - 5;
                        }

                        if (!Directory.Exists(_imageFolderPath))
                        {

                            // "1" is the code Load treats as a quiet exit; the folder-missing text
                            // is only logged there.
                            return "1";

                        }

                        var dirInfo = new DirectoryInfo(_imageFolderPath);

                        // Subfolders are searched too. A pattern with a three-letter extension
                        // also matches longer extensions, so "photo.tiff" is found by both "*.TIF"
                        // and "*.TIFF". Grouping by full path keeps each file once.
                        var extensions = new[] { "*.png", "*.jpeg", "*.jpg", "*.bmp", "*.GIF", "*.TIF", "*.TIFF" };

                        var files = extensions.SelectMany(i => dirInfo.GetFiles(i, SearchOption.AllDirectories))
                                      .GroupBy(f => f.FullName).Select(f => f.First())
                                      .ToArray();

                        // A single picture is shown and stays. Two or more are queued in _images
                        // in the order found (by pattern, then by listing), the first is shown at
                        // once, and the timer cycles through them.
                        if (files.Count() > 0)
                        {
                            if (files.Count() == 1)
                            {
                                picBoxLogo.Image = resizeImage(Image.FromFile(files[0].FullName), new Size(this.Width - 8, picBoxLogo.Height));
                                picBoxLogo.Left = 0;
                                picBoxLogo.Top = 0;
                                // AutoSize fits the box to the scaled bitmap, which is the form
                                // width less 8 pixels by the picture box height.
                                picBoxLogo.SizeMode = PictureBoxSizeMode.AutoSize;
                            }
                            else
                            {
                                for (int i = 0; i < files.Count(); i++)
                                {
                                    _images.Add(files[i].FullName);
                                }


                                picBoxLogo.Image = resizeImage(Image.FromFile(files[0].FullName), new Size(this.Width - 8, picBoxLogo.Height));
                                picBoxLogo.Left = 0;
                                picBoxLogo.Top = 0;
                                picBoxLogo.SizeMode = PictureBoxSizeMode.AutoSize;

                                timerSlideShow.Enabled = true;

                                int time = 0;
                                // Missing or empty TimeSpan gives 5000 ms; either way the
                                // designer's 1500 ms interval is replaced.
                                if (!string.IsNullOrEmpty(_timeSpan))
                                {
                                    time = Int32.Parse(_timeSpan);
                                }
                                else
                                {
                                    time = 5000;
                                }
                                timerSlideShow.Interval = time;

                            }
                        }

                        else
                        {
                            return ERROR_MSG_IMAGES_COUNT_ZERO;
                        }



                    }
                    catch (Exception imageEx)
                    {
                        // Any failure while listing or loading pictures is returned as text, for
                        // example an unreadable file or a bad TimeSpan. Load then shows it in an
                        // error box.
                        return imageEx.Message;
                    }

                }



                if (screenType == "3")
                {
                    try
                    {
                        // Video mode: the player fills the form width less 10 pixels and the panel
                        // height.
                        EnableDisablePanels(false, false, true);
                        picGemLogo.Left = this.Width - picGemLogo.Width - 5;
                        picGemLogo.Top = this.Height - picGemLogo.Height - 2;
                        axWindowsMediaPlayer1.Width = this.Width - 10;
                        axWindowsMediaPlayer1.Height = pnlDefaultScreen.Height;

                        if (_displayvideobar == "1")
                        {
                            axWindowsMediaPlayer1.uiMode = "full";
                        }
                        else
                        {
                            axWindowsMediaPlayer1.uiMode = "none";
                        }

                        if (!Directory.Exists(_videoFolderPath))
                        {

                            // Unlike image mode, a missing video folder returns visible error
                            // text, so Load shows a message box before exiting.
                            return ERROR_MSG_VIDEO_FOLDER_NOT_EXIST;

                        }

                        var dir = new DirectoryInfo(_videoFolderPath);

                        var videoExtensions = new[] { "*.mp4", "*.mpeg", "*.mpg", "*.3gp", "*.asf", "*.m4v", "*.mkv", "*.mov", "*.wmv" };

                        var videoFiles = videoExtensions.SelectMany(i => dir.GetFiles(i, SearchOption.AllDirectories)).Distinct().ToArray();

                        // Only the first file found is played. Loop mode repeats it, and
                        // stretchToFit scales it to the player.
                        if (videoFiles.Count() > 0)
                        {
                            axWindowsMediaPlayer1.URL = dir + (@"\" + videoFiles[0].Name);
                            axWindowsMediaPlayer1.settings.setMode("loop", true);
                            axWindowsMediaPlayer1.stretchToFit = true;
                        }

                        else
                        {
                            return ERROR_MSG_VIDEO_COUNT_ZERO;
                        }

                    }
                    catch (Exception videoEx)
                    {
                        return videoEx.Message;
                    }
                }



                // Null tells Load the screen is set up and should stay open; mode 1 and
                // unrecognised modes also end here.
                return null;

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("DisplayHomeScreen :: EXCEPTION = " + ex.Message);
                }
                // Unexpected exceptions become a message for the user too.
                return ex.Message;
            }

        }

        /// <summary>
        /// Reads ImageFolderPath at pDocSignerDuoInformation/System when the file exists. It then
        /// appends a subfolder named GV plus the tablet number plus L for a form wider than tall,
        /// or P otherwise. With base B, display name "Tablet 2" and a 1920x1080 form, the result is
        /// B\GV2L\. Any exception is logged and null is returned, which Directory.Exists treats as
        /// a missing folder.
        /// </summary>
        private string GetImageFolderPath()
        {

            try
            {
                String _tabletNumber = String.Empty;
                string xmlFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Annotator Duo\ConfigurationData.xml";
                if (System.IO.File.Exists(xmlFilePath))
                {

                    XmlDocument xml = new XmlDocument();
                    xml.Load(xmlFilePath);

                    const string _imageFolderPathXPath = "pDocSignerDuoInformation/System/ImageFolderPath";


                    XmlNode _imageFolderPathNode = xml.SelectSingleNode(_imageFolderPathXPath);

                    if (_imageFolderPathNode != null)
                    {
                        _imageFolderPath = _imageFolderPathNode.InnerText;

                    }
                }

                if (!string.IsNullOrEmpty(_TabletDisplayName))
                {
                    // With no space in the name, the index throws and the method returns null. An
                    // empty name leaves the number empty, giving GVL or GVP.
                    _tabletNumber = _TabletDisplayName.Split(' ')[1];
                }

                // A square form counts as portrait.
                if (this.Width > this.Height)
                {
                    _imageFolderPath = _imageFolderPath + @"\GV"+ _tabletNumber +"L" + @"\";
                }
                else
                {
                    _imageFolderPath = _imageFolderPath + @"\GV"+ _tabletNumber +"P" + @"\";
                }

                return _imageFolderPath;


            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("GetImageFolderPath :: EXCEPTION = " + ex.Message);
                }
                return null;
            }


        }


        private string GetCopyrightText()
        {

            try
            {
                string copyright = string.Empty;
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\pDoc Annotator Duo", false);
                if (registryKey != null)
                {
                    copyright = (string)registryKey.GetValue("Copyright");
                    registryKey.Close();
                    return copyright;
                }
                return copyright;

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("GetCopyrightText :: EXCEPTION = " + ex.Message);
                }
                return null;
            }

        }

        /// <summary>
        /// Same lookup as GetCopyrightText for the Version value, with the same empty-or-null
        /// results; the mode 1 layout shows it after "Version:".
        /// </summary>
        public string ReadpDocAnnotatorDuoVersion()
        {
            try
            {
                string registryValue = string.Empty;
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\pDoc Annotator Duo", false);
                if (registryKey != null)
                {
                    registryValue = (string)registryKey.GetValue("Version");
                    registryKey.Close();
                    return registryValue;
                }
                return registryValue;

            }
            catch (Exception exce)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("ReadpDocAnnotatorDuoVersion :: EXCEPTION = " + exce.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// The scaled Bitmap is an independent copy, so the source image can be disposed and the
        /// stream closed, leaving the file free between slides.
        /// </summary>
        private void ShowImage(string path)
        {
            FileStream stream = File.OpenRead(path);
            Image img = Image.FromStream(stream);
            picBoxLogo.Left = 0;
            picBoxLogo.Top = 0;
            picBoxLogo.Image = resizeImage(img, new Size(this.Width - 8, picBoxLogo.Height));
            img.Dispose();
            stream.Close();
        }

        /// <summary>
        /// Advances _selected and shows that picture, wrapping from the last index to 0, so three
        /// images show as 0, 1, 2, 0 and so on. With an empty list neither branch shows anything,
        /// and the index keeps growing.
        /// </summary>
        private void NextImage()
        {


            if (_selected == _images.Count - 1)
            {
                _selected = 0;

                ShowImage(_images[_selected]);
            }
            else
            {
                _selected++;

                // Skips showing when the index is past the end, as happens with an empty or
                // shrunken list.
                if (_selected <= _images.Count - 1)
                {
                    ShowImage(_images[_selected]);
                }
            }
        }

        /// <summary>
        /// The first true flag wins, in the order logo screen, picture, video; all false hides
        /// everything. It also empties _images, so every relayout rebuilds the slideshow list from
        /// the folder.
        /// </summary>
        private void EnableDisablePanels(bool firstScreen, bool secondScreen, bool thirdScreen)
        {
            _images.Clear();
            if (firstScreen)
            {

                axWindowsMediaPlayer1.Visible = false;
                picBoxLogo.Visible = true;
                lblAppName.Visible = true;
                lblversion.Visible = true;
                lblCopryRight.Visible = true;

            }
            else if (secondScreen)
            {
                picBoxLogo.Visible = true;
                axWindowsMediaPlayer1.Visible = false;
                lblAppName.Visible = false;
                lblCopryRight.Visible = false;
                lblversion.Visible = false;
            }
            else if (thirdScreen)
            {

                axWindowsMediaPlayer1.Visible = true;
                picBoxLogo.Visible = false;
                lblAppName.Visible = false;
                lblCopryRight.Visible = false;
                lblversion.Visible = false;
            }
            else
            {
                axWindowsMediaPlayer1.Visible = false;
                picBoxLogo.Visible = false;
                lblAppName.Visible = false;
                lblCopryRight.Visible = false;
                lblversion.Visible = false;
            }
        }

        private Image resizeImage(Image imgToResize, Size size)
        {
            // Scales to exactly the given size, so the aspect ratio is not kept.
            return new Bitmap(imgToResize, size);
        }

        #endregion Methods

        #region "XML" Methods

        /// <summary>
        /// This Method is used to get values from ConfigurationData.xml File
        /// </summary>
        public void GetConfigurationValues()
        {
            // A missing file is first written with defaults and then parsed. If writing fails,
            // nothing is parsed and the fields keep their previous values, which are mode "2" at
            // first.
            if (System.IO.File.Exists(_configurationFilePath))
            {
                ParseConfigurationData();
            }
            else
            {
                bool isFileCreated = CreateConfigurationFile();
                if (isFileCreated)
                {
                    ParseConfigurationData();
                }
            }
        }

        /// <summary>
        /// This method is used to parse ConfigurationData.xml file
        /// </summary>
        private void ParseConfigurationData()
        {
            // An unreadable or malformed file throws here. The exception reaches
            // DisplayHomeScreen's outer catch and becomes the returned message. Each absent node
            // leaves its field unchanged.
            XmlDocument xml = new XmlDocument();
            xml.Load(_configurationFilePath);

            const string _screenTypeXPath = "pDocAnnotatorDuoInformation/Signer/IdleDisplayType";
            const string _timeSpanXPath = "pDocAnnotatorDuoInformation/Signer/TimeSpan";
            const string _displayvideobarXPath = "pDocAnnotatorDuoInformation/Signer/DisplayVideoBar";
            const string _imageFolderPathXPath = "pDocAnnotatorDuoInformation/Signer/ImageFolderPath";


            XmlNode _imageFolderPathNode = xml.SelectSingleNode(_imageFolderPathXPath);

            if (_imageFolderPathNode != null)
            {
                // When present, this resets the image folder to the configured base before
                // GetImageFolderPath adds its subfolder.
                _imageFolderPath = _imageFolderPathNode.InnerText;

            }

            XmlNode _screenTypeNode = xml.SelectSingleNode(_screenTypeXPath);
            if (_screenTypeNode != null)
            {
                screenType = _screenTypeNode.InnerText;
            }


            XmlNode _timeSpanNode = xml.SelectSingleNode(_timeSpanXPath);
            if (_timeSpanNode != null)
            {
                _timeSpan = _timeSpanNode.InnerText;
            }

            XmlNode _videobarNode = xml.SelectSingleNode(_displayvideobarXPath);
            if (_videobarNode != null)
            {
                _displayvideobar = _videobarNode.InnerText;
            }

        }
        /// <summary>
        /// This method is used to create configurationdata.xml If not exist in Application
        /// </summary>
        private bool CreateConfigurationFile()
        {
            // Builds a default configuration with an XmlWriter in memory, reparses it with
            // XmlDocument and saves it. The Signer section sets mode "2", the video bar on, a 5000
            // ms interval and the default images folder. Logs and returns false on any failure,
            // such as a missing pDoc Annotator Duo folder, since Save does not create directories.
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("Creating Default ConfigurationData xml file");
                }

                XmlDocument xml = new XmlDocument();
                StringBuilder strBuilder = new StringBuilder();
                using (XmlWriter writer = XmlWriter.Create(strBuilder))
                {
                    string storageFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\pDoc Annotator Duo\";
                    string standardFormFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Annotator Duo\Standard Forms\";

                    string monitorFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Annotator Duo\Monitor\";

                    string originatorDocumentPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Annotator Duo\Standard Forms\pDoc Annotator Duo Sample Document.pdf";

                    writer.WriteStartDocument();
                    writer.WriteStartElement("pDocAnnotatorDuoInformation", string.Empty);

                    writer.WriteStartElement("DocumentOptions");
                    CreateNode("StorageFolderPath", storageFolderPath, writer);
                    CreateNode("InputFolderPath", monitorFolderPath, writer);
                    CreateNode("SelectionFolderPath", standardFormFolderPath, writer);
                    CreateNode("OriginatorDefaultDocPath", originatorDocumentPath, writer);
                    CreateNode("DisplayDocFullPath", "0", writer);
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
                    CreateNode("ImageFolderPath", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Annotator Duo\Idle Display\Images\", writer);
                    CreateNode("ShowConfirmationMsg", "1", writer);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Documents");
                    writer.WriteEndElement();

                    // Closes the root element. Disposing the writer at the end of the using block
                    // flushes everything into strBuilder before LoadXml reads it.
                    writer.WriteEndElement();
                }

                xml.LoadXml(strBuilder.ToString());
                xml.Save(_configurationFilePath);
                return true;
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("CreateConfigurationFile :: EXCEPTION:" + ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Writes one element with escaped text content. An empty value still produces the element,
        /// so nodes such as LastNameLabel exist with empty text.
        /// </summary>
        private void CreateNode(String ElementName, String elementvalue, XmlWriter writer)
        {
            writer.WriteStartElement(ElementName);
            writer.WriteString(elementvalue);
            writer.WriteEndElement();
        }

        #endregion

    }
}
