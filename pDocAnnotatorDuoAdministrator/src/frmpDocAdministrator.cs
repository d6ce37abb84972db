/*
 * Provides a Windows Forms settings dialog that reads and writes two XML files and one registry
 * value. On load it reads ConfigurationData.xml into a flat map keyed by element name, creating or
 * upgrading the file first, and pushes each value into the tab controls. It then reads
 * SignatureParam.xml separately for pen, scroll-bar and confirmation-text settings. Apply and OK
 * both run SaveInformation, which validates the controls, builds a fresh map and overwrites
 * matching elements in the configuration file. It then writes the parameter file, where a
 * scroll-bar change can ask for a restart and send a value to UpdateRegistry. The load and save
 * paths share state through _configValues, _customScrollWidth and _prevScrollVal, so the order of
 * radio-button changes and saves decides which prompts appear.
 */
#region using
using pDocAnnotatorDuoAdministrator.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
#endregion

namespace pDocAnnotatorDuoAdministrator
{
    /// <summary>
    /// All logic sits in this one form class. InitializeComponent builds the controls and wires the
    /// handlers. CheckedChanged and KeyPress handlers keep dependent controls enabled or filtered.
    /// The Load* methods copy file values into the controls. SaveInformation,
    /// UpdateConfigurationDataXml and UpdateParameterXMLFile copy the control values back to disk.
    /// </summary>
    public class frmpDocAdministrator : Form
    {
        #region Constant Declarations
        /// <summary>
        /// These texts are shown through ShowMessage with CAPTION as the title. The limits quoted
        /// in them match the checks in SaveInformation: 1 to 300 seconds for the image interval, 17
        /// to 85 pixels for a custom scroll width, and 5 to 720 minutes for the signing session
        /// timeout.
        /// </summary>
        private const string MSG_TIME_SPAN_NULL_EMPTY = "Time span is either not specified or not in a correct format.";
        private const string MSG_TIME_INTERVAL_LIMITS = "Time interval should be between 1 and 300.";
        private const string MSG_VIDEO_PATH_NULL_EMPTY = "Please select a video to proceed.";
        private const string MSG_VIDEO_FILE_READONLY = "The selected video is read-only. Cannot proceed. Remove the read-only attributes and try again.";
        private const string MSG_VIDEO_FILE_SIZE_EXCEED = "The size of the video exceeds the maximum allowed size of 500MB."; 
        private const string MSG_VIDEO_DEL_READONLY = "Cannot replace the existing video as it is read-only. Remove the read-only attributes and try again.";
        private const string MSG_TIMEOUT_INTERVAL_LIMTS = "Signing session timeout period should be between 5 and 720.";
        private const string MSG_TIMEOUT_NULL_EMPTY = "Signing session timeout period is either not specified or not in a correct format.";
        private const string MSG_DISPLAY_TEXT_BEFORE_SIGN = "Use the electronic pencil to write in the document.";
        private const string MSG_INFO_UPDATE_SUCCESS = "Information updated successfully.";
        /// <summary>
        /// CAPTION is also the form's title bar text, set at the end of InitializeComponent, and
        /// the title of every message box, including the restart prompt.
        /// </summary>
        private const string CAPTION = "pDoc Annotator Duo Administrator";
        private const string MSG_SCROLL_WIDTH_NULL_EMPTY = "Scroll bar width is either not specifed or not in a correct format.";
        private const string MSG_SCROLL_WIDTH_LIMITS = "Scroll bar width should be between 17 and 85.";
        /// <summary>
        /// The embedded newline and tabs lay the question out over two lines in the Yes/No box.
        /// Every scroll-bar branch in UpdateParameterXMLFile that asks before changing the registry
        /// uses this text.
        /// </summary>
        private const string MSG_RESTART = "Changing the scroll bar width requires you to restart the computer.\n\t\tDo you want to continue?";
        #endregion

        #region FieldDeclarations
        /// <summary>
        /// There is one logger for the class, named after the declaring type found through
        /// reflection. Every log call here checks IsDebugEnabled first, so message strings are
        /// built only when debug logging is on.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private ToolStripItem _deleteImage;
        private ContextMenuStrip _contextImageMnuStrip;
        /// <summary>
        /// Default folder paths end in a backslash, and the browse handlers keep that form by
        /// appending "\\" to the selected path.
        /// </summary>
        string _storagePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\pDoc Annotator Duo\\";
        /// <summary>
        /// This is the fallback for the selection folder when the stored value is empty. The
        /// input-folder field below has the same default, while CreateConfigurationFile writes a
        /// Monitor subfolder for InputFolderPath, so the fallback only appears if that element is
        /// later emptied.
        /// </summary>
        string _selectionFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Standard Forms\\";
        string _inputFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Standard Forms\\";
        /// <summary>
        /// This full path of a PDF is shown when OriginatorDefaultDocPath is empty. It matches the
        /// default that CreateConfigurationFile writes.
        /// </summary>
        string _defaultDocPathforOriginator = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Standard Forms\\pDoc Annotator Duo Sample Document.pdf";
        /// <summary>
        /// GetConfigurationData, CheckAndUpdateXML, ParseConfigurationData, CreateConfigurationFile
        /// and UpdateConfigurationDataXml all read or write the file at this path.
        /// </summary>
        string _configurationFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\ConfigurationData.xml";
        string _imageFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Idle Display\\Images\\";
        /// <summary>
        /// This folder is listed by LoadVideoImagePaths and receives copies in
        /// btnBrowseVideo_Click. Because the path ends in a backslash, a file name can be appended
        /// directly, as both methods do.
        /// </summary>
        string _videoFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Idle Display\\Video\\";
        /// <summary>
        /// After a load, every value in this map is a string taken from the file. SaveInformation
        /// replaces the map with a new one that holds strings plus one decimal, PollingTime, which
        /// UpdateConfigurationDataXml converts back to text.
        /// </summary>
        Dictionary<string, object> _configValues;
        /// <summary>
        /// 524288000 bytes is 500 × 1024 × 1024, matching the 500MB message.
        /// </summary>
        long _maxVideoSize = 524288000;
        string _onloadIdleDisplayType;
        string _onloadFileNamingOpt;
        Color _inkBckColor = System.Drawing.Color.Blue;
        List<string> _removedImagesList = new List<string>();
        List<string> _lstImageItems = new List<string>();
        /// <summary>
        /// This flag is true while the custom scroll-width option counts as chosen.
        /// rdoScrollWidth_CheckedChanged sets it, the Load handler and the non-custom branches of
        /// UpdateParameterXMLFile clear it, and it decides whether a save asks about restarting.
        /// </summary>
        private bool _customScrollWidth;
        /// <summary>
        /// This holds the last loaded or confirmed custom width text. The default and no-scroll
        /// handlers copy it back into the width box, and UpdateParameterXMLFile compares the typed
        /// width against it to decide whether to prompt.
        /// </summary>
        private string _prevScrollVal = string.Empty;
        #endregion
        #region ControlFunctions

        #region CONSTRUCTOR
        /// <summary>
        /// The constructor only builds the controls. All file and registry reading waits for the
        /// Load event, which InitializeComponent wires.
        /// </summary>
        public frmpDocAdministrator()
        {
            InitializeComponent();
        }
        #endregion

        #region OnLoad
        /// <summary>
        /// The context menu is created after configuration loads. LoadSignatureCaptureData runs
        /// after LoadConfigurationData so scroll-bar state comes from SignatureParam.xml.
        /// </summary>
        private void frmAdministrator_Load(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled)
                log.Debug("Loading pDoc Annotator Duo Administrator");

            // This is reset before loading, because loading a custom scroll option sets it again
            // through the radio button handler.
            _customScrollWidth = false;
            _lstImageItems.Clear();
            // This call can create or upgrade ConfigurationData.xml on disk before the form is
            // shown. Errors inside it are reported in a message box and loading continues with the
            // next call.
            LoadConfigurationData();
            _contextImageMnuStrip = new ContextMenuStrip();
            _deleteImage = _contextImageMnuStrip.Items.Add("Delete Image(s)");
            LoadSignatureCaptureData();
            // This runs last and only once per form load, so the registry version is appended to
            // the designer label a single time.
            LoadAboutTabDetails();
        }
        #endregion

        #region btnBrowseSelectFolder_Click
        private void btnBrowseSelectFolder_Click(object sender, EventArgs e)
        {
            // The dialog opens with no preselected folder. Cancel leaves the box unchanged. On OK
            // a trailing backslash is added so the saved value has the same form as the default
            // folders.
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();       
            DialogResult result = folderBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtSelectionFolder.Text = folderBrowser.SelectedPath + "\\";
            }
        }
        #endregion

        #region btnBrowseSaveFolder_Click
        /// <summary>
        /// This works like the selection-folder browser, for the storage folder of signed
        /// documents. The read-only text box can change only through this dialog or by loading.
        /// </summary>
        private void btnBrowseSaveFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            DialogResult result = folderBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtSaveFolder.Text = folderBrowser.SelectedPath + "\\";
            }
        }
        #endregion

        #region btnInkColor_Click
        /// <summary>
        /// Only the swatch label's BackColor matters for saving, because UpdateParameterXMLFile
        /// reads the colour from that label. Cancel keeps the previous swatch.
        /// </summary>
        private void btnInkColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            DialogResult result = colorDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                _inkBckColor = colorDialog.Color;
                lblLineInkColor.BackColor = colorDialog.Color;
            }
        }
        #endregion

        #region txtImagesTimeInterval_KeyPress
        /// <summary>
        /// Control characters such as backspace pass through. Any other non-digit is dropped, so
        /// the field holds digits only unless text is pasted in.
        /// </summary>
        private void txtImagesTimeInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar))
                return;

            if (!Char.IsDigit(e.KeyChar))
                e.Handled = true;
        }
        #endregion

        #region txtScrollWidth_KeyPress
        /// <summary>
        /// This uses the same digit-only filter as the interval box. With MaxLength 2 the typed
        /// value can only be 0 to 99, so SaveInformation checks the range after that.
        /// </summary>
        private void txtScrollWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar))
                return;

            if (!Char.IsDigit(e.KeyChar))
                e.Handled = true;
        }
        #endregion

        #region btnBrowseImages_Click
        /// <summary>
        /// The folder browser starts at the current image folder, or at an Images folder under the
        /// program's start-up directory when the box is empty. Any exception, for example from
        /// unusable text in the editable box, is only logged, and the box keeps its text.
        /// </summary>
        private void btnBrowseImages_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = String.Empty;
                FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                folderBrowser.Description = "Select Image Folder";
                folderBrowser.ShowNewFolderButton = false;
                if (!string.IsNullOrEmpty(txtImageFloderPath.Text))
                {
                    // DirectoryInfo turns the stored text into a full path for the dialog. The
                    // folder does not have to exist for this to succeed.
                    DirectoryInfo dInfo = new DirectoryInfo(txtImageFloderPath.Text);
                    folderBrowser.SelectedPath = dInfo.FullName;
                }
                else
                {
                    folderBrowser.SelectedPath = Application.StartupPath + "\\Images";
                }

                DialogResult result = folderBrowser.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The chosen path is stored without a trailing backslash, unlike the other
                    // folder browsers on this form.
                    txtImageFloderPath.Text = folderBrowser.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR:: Browse Images EXCEPTION:" + ex.Message);
            }
        }
        #endregion

        #region rdoInfoScreen_CheckedChanged
        /// <summary>
        /// All idle-display handlers write txtImageFloderPath.Enabled. Changing the selection
        /// raises CheckedChanged on both the cleared and the newly checked radio button, so more
        /// than one of these handlers runs for each change.
        /// </summary>
        private void rdoInfoScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoInfoScreen.Checked)
            {
                txtImageFloderPath.Enabled = false;
            }
            else
            {
                txtImageFloderPath.Enabled = true;
            }
        }
        #endregion

        #region rdoVideoScreen_CheckedChanged
        /// <summary>
        /// The video path box, browse button and player-bar checkbox can be used only while Video
        /// is selected. The player-bar value is still saved for every idle type.
        /// </summary>
        private void rdoVideoScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoVideoScreen.Checked)
            {
                txtImageFloderPath.Enabled = false;
                btnBrowseVideo.Enabled = true;
                txtVideoPath.Enabled = true;
                chkDisplayVideoPlayerBar.Enabled = true;
            }
            else
            {
                txtImageFloderPath.Enabled = true;
                txtVideoPath.Enabled = false;
                btnBrowseVideo.Enabled = false;
                chkDisplayVideoPlayerBar.Enabled = false;
            }
        }
        #endregion

        #region rdoImageScreen_CheckedChanged
        /// <summary>
        /// The interval box, image browse button and folder box follow this option. The interval
        /// and folder are checked in SaveInformation only when Images is selected.
        /// </summary>
        private void rdoImageScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoImageScreen.Checked)
            {
                txtImagesTimeInterval.Enabled = true;
                btnBrowseImages.Enabled = true;
                txtImageFloderPath.Enabled = true;
            }
            else
            {
                txtImagesTimeInterval.Enabled = false;
                btnBrowseImages.Enabled = false;
                txtImageFloderPath.Enabled = false;
            }
        }
        #endregion

        #region btnBrowseVideo_Click
        /// <summary>
        /// This handler copies the chosen video into the fixed video folder, after deleting every
        /// other file already there, so the folder holds at most one video. LoadVideoImagePaths relies on
        /// this and shows the first file found. A file over 524288000 bytes (500 MB) or marked
        /// read-only is refused before anything is deleted.
        /// </summary>
        private void btnBrowseVideo_Click(object sender, EventArgs e)
        {
            string fileName = String.Empty;
            OpenFileDialog ofVideoPath = new OpenFileDialog();
            // The filter limits the dialog to common video extensions. The file's content is not
            // checked.
            ofVideoPath.Filter = "Video(*.mp4;*.mpeg;*.mpg;*.3gp;*.asf;*.m4v;*.mkv;*.mov;*.wmv)|*.mp4;*.mpeg;*.mpg;*.3gp;*.asf;*.m4v;*.mkv;*.mov;*.wmv";
            ofVideoPath.Title = "Select a Video file";
            ofVideoPath.InitialDirectory = Application.StartupPath + "\\Video";
            
            // The dialog result is not checked. An empty FileName after Cancel is what stops
            // processing.
            ofVideoPath.ShowDialog();
            
            if (!string.IsNullOrEmpty(ofVideoPath.FileName))
            {
                // FileInfo reads the attributes and length from disk at this point. A read-only
                // source is refused before the video folder is touched.
                FileInfo ofInfo = new FileInfo(ofVideoPath.FileName);
                if (ofInfo.IsReadOnly)
                {
                    ShowMessage(MSG_VIDEO_FILE_READONLY, true);
                    return;
                }
                // The limit is inclusive: a file of exactly 524288000 bytes passes, and one byte
                // more shows the size message.
                if (ofInfo.Length <= _maxVideoSize)
                {
                    DirectoryInfo dInfo = new DirectoryInfo(_videoFolderPath);
                    FileInfo[] fInfo = dInfo.GetFiles();
                    // The first read-only file stops the loop with a message. Files deleted before
                    // it stay deleted, and the new video is not copied.
                    foreach (FileInfo fxInfo in fInfo)
                    {
                        // The chosen video stays when it is already in the video folder.
                        if (string.Compare(fxInfo.FullName, ofInfo.FullName, true) == 0) { continue; }
                        // The read-only check reads attributes by folder path plus name, which
                        // names the same file as fxInfo. Only files directly in the video folder
                        // are listed, not subfolders.
                        bool isReadOnly = (File.GetAttributes(_videoFolderPath + fxInfo.Name) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                        if (isReadOnly == false)
                        {
                            fxInfo.Delete();
                        }
                        else
                        {
                            ShowMessage(MSG_VIDEO_DEL_READONLY, true);
                            return;
                        }
                    }
                    // The copy keeps the source file name. For example, a chosen file clip.mp4
                    // becomes the video folder path plus clip.mp4, and overwrite is allowed.
                    string fileDestPath = _videoFolderPath + ofInfo.Name;
                    // A video already in the video folder is not copied onto itself.
                    if (string.Compare(ofInfo.FullName, new FileInfo(fileDestPath).FullName, true) != 0)
                        ofInfo.CopyTo(fileDestPath,true);
                    // The box shows the copied file's path, and SaveInformation stores that as
                    // VideoPath when the video idle type is selected.
                    txtVideoPath.Text = fileDestPath;
                }
                else
                { ShowMessage(MSG_VIDEO_FILE_SIZE_EXCEED, true); }
            }
        }
        #endregion

        #region btnSelDefaultOriginator_Click
        private void btnSelDefaultOriginator_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofDefaultOriginator = new OpenFileDialog();
            ofDefaultOriginator.Filter = "PDF Files|*.pdf";
            ofDefaultOriginator.Title = "Select a file";
            // The dialog starts in the folder of the current document, or in a fixed Standard
            // Forms folder under common application data when the box is empty.
            if (!string.IsNullOrEmpty(txtDefaultDocForOriginator.Text.Trim()))
            {
                ofDefaultOriginator.InitialDirectory = Path.GetDirectoryName(txtDefaultDocForOriginator.Text.Trim());
            }
            else
            {
                ofDefaultOriginator.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Signer Duo\\Standard Forms\\";
            }

            DialogResult result = ofDefaultOriginator.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The full file name is stored. It does not have to lie inside the selection
                // folder.
                txtDefaultDocForOriginator.Text = ofDefaultOriginator.FileName;
            }
        }
        #endregion

        #region btnBrowseChkAutoOperation_Click
        private void btnBrowseChkAutoOperation_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            DialogResult result = folderBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtInputFolder.Text = folderBrowser.SelectedPath + "\\";
            }
        }
        #endregion

        #region btnApply_Click
        /// <summary>
        /// After a successful apply, the form reloads from disk so the controls show what was
        /// actually stored, including values restored after a declined restart prompt.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            bool isUpdated = SaveInformation();
            if (isUpdated)
            {
                ShowMessage(MSG_INFO_UPDATE_SUCCESS, false);
                // Only the configuration file is reloaded here. SignatureParam.xml is not re-read,
                // so the scroll-bar controls keep whatever UpdateParameterXMLFile left in them,
                // including any reverted radio button.
                LoadConfigurationData();
            }
        }
        #endregion

        #region btnOK_Click
        /// <summary>
        /// If the save fails the form stays open with the controls unchanged, so the user can
        /// correct the value named in the error message.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            bool isUpdated = SaveInformation();
            if (isUpdated)
            {
                this.Close();
            }
        }
        #endregion

        #region btnCancel_Click

        /// <summary>
        /// Nothing is written. Changes made since the last successful Apply are discarded with the
        /// form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region rdoNone_CheckedChanged
        /// <summary>
        /// This handler only disables the folder box and does nothing when None is cleared. The
        /// handler of the newly checked option sets the box's final state.
        /// </summary>
        private void rdoNone_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoNone.Checked)
            {
                txtImageFloderPath.Enabled = false;
            }
        }
        #endregion

        #region rdoOperatorEnter_CheckedChanged
        /// <summary>
        /// This keeps the three operator-field boxes and the standard document-name box mutually
        /// exclusive. Clearing this option enables the standard-name box even when original
        /// document names is the new choice, and rdoOrgDocName_CheckedChanged then disables it.
        /// </summary>
        private void rdoOperatorEnter_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoOperatorEnter.Checked)
            {
                txtDocName.Enabled = false;
                txtFirstName.Enabled = true;
                txtLastName.Enabled = true;
                txtRoomNumber.Enabled = true;
            }
            else
            {
                txtFirstName.Enabled = false;
                txtLastName.Enabled = false;
                txtRoomNumber.Enabled = false;
                txtDocName.Enabled = true;
            }
        }
        #endregion

        #region rdoDocName_CheckedChanged
        private void rdoDocName_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoStandardName.Checked)
            {
                txtFirstName.Enabled = false;
                txtLastName.Enabled = false;
                txtRoomNumber.Enabled = false;
                txtDocName.Enabled = true;
            }
            else
            {
                txtDocName.Enabled = false;
                txtFirstName.Enabled = true;
                txtLastName.Enabled = true;
                txtRoomNumber.Enabled = true;
            }
        }
        #endregion

        #region chkConfirmationMsg_CheckedChanged
        /// <summary>
        /// Disabling the box keeps its text. UpdateParameterXMLFile writes the message text only
        /// while this checkbox is ticked.
        /// </summary>
        private void chkConfirmationMsg_CheckedChanged(object sender, EventArgs e)
        {
            if (chkConfirmationMsg.Checked)
            {
                txtConfirmationMsg.Enabled = true;
            }
            else
            {
                txtConfirmationMsg.Enabled = false;
            }
        }
        #endregion

        #region rdoPrintAsk_CheckedChanged
        /// <summary>
        /// Ask and Always both enable the print-dialog checkbox. Moving to Never disables it
        /// through the cleared button's handler, because Never has no handler of its own.
        /// </summary>
        private void rdoPrintAsk_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoPrintAsk.Checked)
            {
                chkDisplayPrintDialog.Enabled = true;
            }
            else
            {
                chkDisplayPrintDialog.Enabled = false;
            }
        }
        #endregion

        #region rdoPrintAlways_CheckedChanged
        /// <summary>
        /// This mirrors the Ask handler, so the print-dialog checkbox is enabled whenever Ask or
        /// Always is selected.
        /// </summary>
        private void rdoPrintAlways_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoPrintAlways.Checked)
            {
                chkDisplayPrintDialog.Enabled = true;
            }
            else
            {
                chkDisplayPrintDialog.Enabled = false;
            }
        }
        #endregion

        #region rdoScrollWidth_CheckedChanged
        /// <summary>
        /// Clearing the custom option does not reset _customScrollWidth. Only the Load handler and
        /// the non-custom branches of UpdateParameterXMLFile set it back to false.
        /// </summary>
        private void rdoScrollWidth_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoScrollWidth.Checked)
            {
                txtScrollWidth.Enabled = true;
                _customScrollWidth = true;
            }
            else
            {
                txtScrollWidth.Enabled = false;
            }
        }
        #endregion

        #region txtFirstName_KeyPress
        /// <summary>
        /// This allows letters, digits, whitespace, control keys and the listed punctuation. Other
        /// characters, for example characters like / \ : * ? " &lt; &gt; |, are swallowed.
        /// </summary>
        private void txtFirstName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsLetter(e.KeyChar) && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !char.IsWhiteSpace(e.KeyChar)
                && e.KeyChar != '`' && e.KeyChar != '!' && e.KeyChar != '@' && e.KeyChar != '#' && e.KeyChar != '$' && e.KeyChar != '%' && e.KeyChar != '^' 
                && e.KeyChar != '&' && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != '+'
                && e.KeyChar != '=' && e.KeyChar != '[' && e.KeyChar != ']' && e.KeyChar != '{' && e.KeyChar != '}' && e.KeyChar != '\'' && e.KeyChar != ','
                && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }
        #endregion

        #region txtLastName_KeyPress
        /// <summary>
        /// This uses the same character filter as the first-name box. Pasted text is not filtered,
        /// and MaxLength 15 caps the length.
        /// </summary>
        private void txtLastName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsLetter(e.KeyChar) && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !char.IsWhiteSpace(e.KeyChar)
                && e.KeyChar != '`' && e.KeyChar != '!' && e.KeyChar != '@' && e.KeyChar != '#' && e.KeyChar != '$' && e.KeyChar != '%' && e.KeyChar != '^'
                && e.KeyChar != '&' && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != '+'
                && e.KeyChar != '=' && e.KeyChar != '[' && e.KeyChar != ']' && e.KeyChar != '{' && e.KeyChar != '}' && e.KeyChar != '\'' && e.KeyChar != ','
                && e.KeyChar != '.')
            {
                e.Handled = true;
            } 
        }
        #endregion

        #region txtRoomNumber_KeyPress
        /// <summary>
        /// This uses the same character filter as the first-name box, with MaxLength 15.
        /// </summary>
        private void txtRoomNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsLetter(e.KeyChar) && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !char.IsWhiteSpace(e.KeyChar)
                && e.KeyChar != '`' && e.KeyChar != '!' && e.KeyChar != '@' && e.KeyChar != '#' && e.KeyChar != '$' && e.KeyChar != '%' && e.KeyChar != '^'
                && e.KeyChar != '&' && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != '+'
                && e.KeyChar != '=' && e.KeyChar != '[' && e.KeyChar != ']' && e.KeyChar != '{' && e.KeyChar != '}' && e.KeyChar != '\'' && e.KeyChar != ','
                && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }
        #endregion

        #region txtDocName_KeyPress
        /// <summary>
        /// This uses the same character filter as the first-name box. The standard document name
        /// allows up to 50 characters.
        /// </summary>
        private void txtDocName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsLetter(e.KeyChar) && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !char.IsWhiteSpace(e.KeyChar)
                && e.KeyChar != '`' && e.KeyChar != '!' && e.KeyChar != '@' && e.KeyChar != '#' && e.KeyChar != '$' && e.KeyChar != '%' && e.KeyChar != '^'
                && e.KeyChar != '&' && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != '+'
                && e.KeyChar != '=' && e.KeyChar != '[' && e.KeyChar != ']' && e.KeyChar != '{' && e.KeyChar != '}' && e.KeyChar != '\'' && e.KeyChar != ','
                && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }
        #endregion

        #endregion

        #region MethodDeclaration

        #region LoadAboutTabDetails
        private void LoadAboutTabDetails()
        {
            try
            {
                Microsoft.Win32.RegistryKey rk;
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\pDoc Annotator Duo", false);
                lblCopyRight.Text = Convert.ToString(rk.GetValue("Copyright"));
                // The version is appended to the designer text "Version:".
                lblVersion.Text = lblVersion.Text + (String)rk.GetValue("Version");
                rk.Close();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
            }
        }
        #endregion

        #region LoadConfigurationData

        /// <summary>
        /// Reload order matters. Document and file-naming options are applied before the signer
        /// section, and LoadSignerConfigurationData also fills the video path from disk. Any
        /// exception, such as a missing key or a duplicate element, stops the remaining loads and
        /// shows its message.
        /// </summary>
        private void LoadConfigurationData()
        {
            try
            {
                if (log.IsDebugEnabled)
                    log.Debug("Loading Configuration data from XML File");

                // The loaded map is kept in the field, but SaveInformation builds its own new map
                // and does not read this one.
                _configValues = GetConfigurationData();
                LoadDocumentOptions(_configValues);
                LoadFileNamingData(_configValues);
                LoadOperatorOptions(_configValues);
                LoadSignerConfigurationData(_configValues);
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
            }
        }
        #endregion

        #region LoadPDocSignerData

        #region LoadSignerConfigurationData
        /// <summary>
        /// The idle type maps "0" to none, "1" to info, "2" to images, and anything else to video.
        /// TimeSpan is stored in milliseconds and shown in seconds, so "5000" shows as "5". Integer
        /// division drops any remainder, so "1500" shows as "1".
        /// </summary>
        private void LoadSignerConfigurationData(Dictionary<string, Object> ConfigValues)
        {
            // A null or empty map skips every control update in this block, but the video path is
            // still refreshed from disk below.
            if (ConfigValues != null && ConfigValues.Count > 0)
            {
                if (ConfigValues.ContainsKey("IdleDisplayType"))
                {
                    _onloadIdleDisplayType = (string)ConfigValues["IdleDisplayType"];
                    if (_onloadIdleDisplayType == "0")
                    {
                        rdoNone.Checked = true;
                    }
                    else if (_onloadIdleDisplayType == "1")
                    {
                        rdoInfoScreen.Checked = true;
                    }
                    else if (_onloadIdleDisplayType == "2")
                    {
                        rdoImageScreen.Checked = true;
                    }
                    else
                    {
                        rdoVideoScreen.Checked = true;
                    }
                }
                if (ConfigValues.ContainsKey("TimeSpan"))
                {
                    // The stored milliseconds are parsed with int.Parse. Non-numeric text throws
                    // here and stops the remaining loads through LoadConfigurationData's handler.
                    int intTime = int.Parse((string)ConfigValues["TimeSpan"]);
                    txtImagesTimeInterval.Text = (intTime / 1000).ToString();
                }
               
                // DisplayVideoBar, ImageFolderPath and SigningSessionTimeOutInMinutes are read
                // without a ContainsKey check. A file lacking any of them throws
                // KeyNotFoundException, and the video path is then not refreshed.
                if (ConfigValues["DisplayVideoBar"].ToString() == "1")
                {
                    chkDisplayVideoPlayerBar.Checked = true;
                }
                else
                {
                    chkDisplayVideoPlayerBar.Checked = false;
                }

                if (!string.IsNullOrEmpty(Convert.ToString(ConfigValues["ImageFolderPath"])))
                {
                    txtImageFloderPath.Text = ConfigValues["ImageFolderPath"].ToString();
                }
                else
                {
                    txtImageFloderPath.Text = string.Empty;
                }
                
                // An empty stored timeout leaves the box's current text, which is the designer's
                // empty text on first load.
                if (!string.IsNullOrEmpty(Convert.ToString(ConfigValues["SigningSessionTimeOutInMinutes"])))
                {
                    txtSigningSessionTimeOut.Text = ConfigValues["SigningSessionTimeOutInMinutes"].ToString();
                }
                // This key drives only the checkbox and the box's enabled state. The message text
                // itself comes from SignatureParam.xml in LoadSignatureCaptureData.
                if (ConfigValues.ContainsKey("ShowConfirmationMsg") && !string.IsNullOrEmpty(Convert.ToString(ConfigValues["ShowConfirmationMsg"])))
                {
                    if (ConfigValues["ShowConfirmationMsg"].ToString() == "1")
                    {
                        chkConfirmationMsg.Checked = true;
                        txtConfirmationMsg.Enabled = true;
                    }
                    else
                    {
                        chkConfirmationMsg.Checked = false;
                        txtConfirmationMsg.Enabled = false;
                    }
                }    
            }

            // This runs even when the dictionary is empty, so the video box reflects what is on
            // disk rather than the VideoPath key.
            LoadVideoImagePaths();

        }
        #endregion

        #region LoadVideoImagePaths
        /// <summary>
        /// This shows the first file in the video folder, if any. Directory.GetFiles throws if the
        /// folder does not exist, and that exception reaches LoadConfigurationData's handler.
        /// </summary>
        private void LoadVideoImagePaths()
        {
            string[] files = Directory.GetFiles(_videoFolderPath);
            if (files.Length > 0)
            {
                txtVideoPath.Text = files[0];
            }
        }
        #endregion
        #endregion

        #region LoadDocumentOptions
        /// <summary>
        /// Empty or missing path values fall back to the default folders in the field declarations.
        /// StorageFolderPath is read without a ContainsKey check, so it must be present in the
        /// file.
        /// </summary>
        private void LoadDocumentOptions(Dictionary<string, Object> ConfigValues)
        {
            if (ConfigValues != null && ConfigValues.Count > 0)
            {
                // The values come from ParseConfigurationData, which stores Convert.ToString of
                // the inner text, so a present key never holds null and ToString is enough here.
                if (!string.IsNullOrEmpty(ConfigValues["StorageFolderPath"].ToString()))
                {
                    txtSaveFolder.Text = ConfigValues["StorageFolderPath"].ToString();
                }
                else
                {
                    txtSaveFolder.Text = _storagePath;
                }

                // InputFolderPath is optional. If it is absent, the box keeps its previous text
                // instead of taking the default.
                if (ConfigValues.ContainsKey("InputFolderPath"))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(ConfigValues["InputFolderPath"])))
                    {
                        txtInputFolder.Text = ConfigValues["InputFolderPath"].ToString();
                    }
                    else
                    {
                        txtInputFolder.Text = _inputFolderPath;
                    }
                }
                if (!string.IsNullOrEmpty(Convert.ToString(ConfigValues["SelectionFolderPath"])))
                {
                    txtSelectionFolder.Text = ConfigValues["SelectionFolderPath"].ToString();
                }
                else
                {
                    txtSelectionFolder.Text = _selectionFolderPath;
                }
                if (!string.IsNullOrEmpty(Convert.ToString(ConfigValues["OriginatorDefaultDocPath"])))
                {
                    txtDefaultDocForOriginator.Text = ConfigValues["OriginatorDefaultDocPath"].ToString();
                }
                else
                {
                    txtDefaultDocForOriginator.Text = _defaultDocPathforOriginator;
                }
                if (ConfigValues.ContainsKey("DisplayDocFullPath"))
                {
                    if (ConfigValues["DisplayDocFullPath"].ToString() == "1")
                    {
                        chkDocFullPath.Checked = true;
                    }
                    else
                    {
                        chkDocFullPath.Checked = false;
                    }
                }

                // Option "1" is automatic monitoring and "2" is polling. Only polling enables the
                // polling spinner. PollingTime must lie in the spinner's 1 to 10 range, because
                // NumericUpDown.Value throws outside Minimum and Maximum.
                if (ConfigValues.ContainsKey("MonitoringOption"))
                {
                    if (ConfigValues["MonitoringOption"].ToString() == "1")
                    {
                        rdbAutomaticMonitoring.Checked = true;
                        // In the automatic branch, PollingTime is read without a ContainsKey check
                        // and the spinner stays disabled. CheckAndUpdateXML adds PollingTime to
                        // older files before this runs.
                        pollingNumericDropDown.Value = Convert.ToDecimal(ConfigValues["PollingTime"]);

                    }
                    if (ConfigValues["MonitoringOption"].ToString() == "2")
                    {
                        rdbPolling.Checked = true;
                        if (ConfigValues.ContainsKey("PollingTime"))
                        {
                            pollingNumericDropDown.Value = Convert.ToDecimal(ConfigValues["PollingTime"]);
                            pollingNumericDropDown.Enabled = true;
                        }
                    }                   
                }

            }
        }
        #endregion

        #region LoadFileNamingData
        /// <summary>
        /// Option "1" is operator-entered fields, "2" is one standard name, and any other value is
        /// the original document name. Empty label values leave the designer text in place.
        /// </summary>
        private void LoadFileNamingData(Dictionary<string, Object> ConfigValues)
        {
            if (ConfigValues != null && ConfigValues.Count > 0)
            {
                if (ConfigValues.ContainsKey("FileNamingOption"))
                {
                    // The cast relies on ParseConfigurationData storing strings. A value from a
                    // map built elsewhere with another type would throw here.
                    _onloadFileNamingOpt = (string)ConfigValues["FileNamingOption"];
                    if (_onloadFileNamingOpt == "1")
                    {
                        rdoOperatorEnter.Checked = true;
                        txtFirstName.Enabled = true;
                        txtLastName.Enabled = true;
                        txtRoomNumber.Enabled = true;
                        txtDocName.Enabled = false;
                    }
                    else if (_onloadFileNamingOpt == "2")
                    {
                        rdoStandardName.Checked = true;
                        txtFirstName.Enabled = false;
                        txtLastName.Enabled = false;
                        txtRoomNumber.Enabled = false;
                        txtDocName.Enabled = true;
                    }
                    else
                        rdoOrgDocName.Checked = true;
                }

                // On a reload after Apply, an empty stored label leaves whatever the box already
                // shows, not the designer text.
                if (ConfigValues.ContainsKey("FirstNameLabel") && !string.IsNullOrEmpty(Convert.ToString(ConfigValues["FirstNameLabel"])))
                {
                    txtFirstName.Text = ConfigValues["FirstNameLabel"].ToString();
                } 

                if (ConfigValues.ContainsKey("LastNameLabel") && !string.IsNullOrEmpty(Convert.ToString(ConfigValues["LastNameLabel"])))
                {
                    txtLastName.Text = ConfigValues["LastNameLabel"].ToString();
                }

                if (ConfigValues.ContainsKey("RoomNumberLabel") && !string.IsNullOrEmpty(Convert.ToString(ConfigValues["RoomNumberLabel"])))
                {
                    txtRoomNumber.Text = ConfigValues["RoomNumberLabel"].ToString();
                }

                if (ConfigValues.ContainsKey("StandardDocName") && !string.IsNullOrEmpty(Convert.ToString(ConfigValues["StandardDocName"])))
                {
                    txtDocName.Text = ConfigValues["StandardDocName"].ToString();
                }   
                
            }
        }
        #endregion

        #region LoadOperatorOptions
        /// <summary>
        /// Each value is applied only if non-empty. Print option "1" also disables the print-dialog
        /// checkbox, because the never option has no CheckedChanged handler to do it. Operator
        /// confirmation "1" (manual) disables the cancelled-document checkbox, and "2", "3" or any
        /// other value enables it.
        /// </summary>
        private void LoadOperatorOptions(Dictionary<string, Object> ConfigValues)
        {
            if (ConfigValues != null && ConfigValues.Count > 0)
            {
                // All six operator keys are read without ContainsKey. CheckAndUpdateXML supplies
                // OperatorConfirmation and CancelledDocument for older files, and the other four
                // are written by CreateConfigurationFile.
                if (!string.IsNullOrEmpty(Convert.ToString(ConfigValues["DisplayPushPDF"])))
                {
                    if (ConfigValues["DisplayPushPDF"].ToString() == "1")
                    {
                        chkDisplayPushedPDF.Checked = true;
                    }
                    else
                    {
                        chkDisplayPushedPDF.Checked = false;
                    }
                }
                if (!string.IsNullOrEmpty(Convert.ToString(ConfigValues["DisplayReceivedPDF"])))
                {
                    if (ConfigValues["DisplayReceivedPDF"].ToString() == "1")
                    {
                        chkDisreceivedPDF.Checked = true;
                    }
                    else
                    {
                        chkDisreceivedPDF.Checked = false;
                    }
                }

                // Values other than "1", "2" or "3" leave the print radio buttons as they were,
                // and SaveInformation then writes no DocumentPrintOption if none is checked.
                if (!string.IsNullOrEmpty(Convert.ToString(ConfigValues["DocumentPrintOption"])))
                {
                    if (ConfigValues["DocumentPrintOption"].ToString() == "1")
                    {
                        rdoPrintNever.Checked = true;
                        chkDisplayPrintDialog.Enabled = false;
                    }
                    else if (ConfigValues["DocumentPrintOption"].ToString() == "2")
                        rdoPrintAsk.Checked = true;
                    else if (ConfigValues["DocumentPrintOption"].ToString() == "3")
                        rdoPrintAlways.Checked = true;
                }
                // The print-dialog state is applied after the print option, so the stored tick is
                // shown even when Never has disabled the checkbox.
                if (!string.IsNullOrEmpty(Convert.ToString(ConfigValues["DisplayPrintDialog"])))
                {
                    if (ConfigValues["DisplayPrintDialog"].ToString() == "1")
                    {
                        chkDisplayPrintDialog.Checked = true;
                    }
                    else
                    {
                        chkDisplayPrintDialog.Checked = false;
                    }
                }
                if (!string.IsNullOrEmpty(Convert.ToString(ConfigValues["OperatorConfirmation"])))
                {

                    if (ConfigValues["OperatorConfirmation"].ToString() == "1")
                    {
                        rdoOptManual.Checked = true;
                        rdoOptHide.Checked = false;
                        rdoOptAuto.Checked = false;

                        // When the manual option changes to checked, rdoOptManual_CheckedChanged
                        // also clears the cancelled-document box. CancelledDocument is applied
                        // afterwards, so a stored "1" still ticks the now-disabled box.
                        chkCancelledDocument.Enabled = false;
                    }
                    else if (ConfigValues["OperatorConfirmation"].ToString() == "2")
                    {
                        rdoOptAuto.Checked = true;
                        rdoOptManual.Checked = false;
                        rdoOptHide.Checked = false;

                        chkCancelledDocument.Enabled = true;
                    }
                    else
                    {
                        rdoOptHide.Checked = true;
                        rdoOptAuto.Checked = false;
                        rdoOptManual.Checked = false;

                        chkCancelledDocument.Enabled = true;
                    }
                }

                // An empty value leaves the checkbox as the confirmation branch above left it.
                if (!string.IsNullOrEmpty(Convert.ToString(ConfigValues["CancelledDocument"])))
                {
                    if (ConfigValues["CancelledDocument"].ToString() == "1")
                        chkCancelledDocument.Checked = true;
                    else
                        chkCancelledDocument.Checked = false;
                }
            }

        }
        #endregion

        #region LoadSignatureCaptureData
        /// <summary>
        /// This reads pen colour, pen width, scroll-bar option and width, and the DONE message from
        /// SignatureParam.xml. A missing file only sets a black swatch and returns, leaving the
        /// other controls at their designer values. Any parse error is logged and the remaining
        /// fields are skipped.
        /// </summary>
        private void LoadSignatureCaptureData()
        {
            try
            {
                // This path is built here and again in UpdateParameterXMLFile, so both must name
                // the same file.
                string signaturePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\SignatureParam.xml";
                string LINE_COLOR_PATH = @"pDocAnnotatorDuo/PencilMarkups/LineColor";
                string LINE_WIDTH_PATH = @"pDocAnnotatorDuo/PencilMarkups/LineWidth";
                string DISPLAYSCROLLBAROPT_PATH = @"pDocAnnotatorDuo/ScrollBar/DisplayScrollBarOption";
                string SCROLLBAR_PATH = @"pDocAnnotatorDuo/ScrollBar/ScrollBarWidth";
                string MESSAGE_TEXT_PATH = @"pDocAnnotatorDuo/DoneButton/MessageText";
                string MESSAGE_TEXT_VALUE = "Do you agree that the information you have provided is complete and correct, and that you want to conduct business electronically.";

                if (!File.Exists(signaturePath))
                {
                    if (log.IsDebugEnabled)
                        log.Debug("ADMINISTRATOR:: Unable to find the default parameter file.");
                    Color defaultLineInkColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                    lblLineInkColor.BackColor = defaultLineInkColor;  
                    return;
                }
                XmlDocument doc = new XmlDocument();
                // With no resolver, any external DTD or entity reference in the file is not
                // fetched during Load.
                doc.XmlResolver = null;
                doc.Load(signaturePath);
                XmlNode lineColorNode = doc.SelectSingleNode(LINE_COLOR_PATH);
                if (lineColorNode != null)
                {
                    // ColorTranslator.FromHtml accepts forms such as "#1a2b3c" or a known colour
                    // name. Malformed text throws, so the width, scroll and message fields are
                    // then left unloaded.
                    Color lineInkColor = System.Drawing.ColorTranslator.FromHtml(lineColorNode.InnerText);
                    lblLineInkColor.BackColor = lineInkColor;
                }
                else
                {
                    Color defaultLineInkColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                    lblLineInkColor.BackColor = defaultLineInkColor;  
                }
                XmlNode lineWidthNode = doc.SelectSingleNode(LINE_WIDTH_PATH);
                if (lineWidthNode != null)
                {
                    // The value must be 1 to 10, the spinner's range, or the assignment throws and
                    // later fields stay unloaded.
                    numUpDownLineWidth.Value = Convert.ToInt32(lineWidthNode.InnerText);
                }
                else 
                {
                    // A missing width node sets 2, which differs from the designer's starting
                    // value of 1.
                    numUpDownLineWidth.Value = 2;
                }
                // The width text is read before the option so that _prevScrollVal captures it.
                // Checking a radio button below fires its CheckedChanged handler, which copies
                // _prevScrollVal back into the box.
                XmlNode scrollWidthNode = doc.SelectSingleNode(SCROLLBAR_PATH);
                if (scrollWidthNode != null)
                {
                    txtScrollWidth.Text = scrollWidthNode.InnerText;
                }
                else
                {
                    txtScrollWidth.Text = "";
                }

                XmlNode displayScrollBarOptNode = doc.SelectSingleNode(DISPLAYSCROLLBAROPT_PATH);
                if (displayScrollBarOptNode != null)
                {
                    // Option text other than "1", "2" or "3" checks none of the scroll radio
                    // buttons. A later save then changes neither the scroll option nor the
                    // registry.
                    if (displayScrollBarOptNode.InnerText == "1")
                    {
                        _prevScrollVal = String.Empty;
                        _prevScrollVal = txtScrollWidth.Text;
                        rdoNoScroll.Checked = true;
                        txtScrollWidth.Enabled = false;
                    }
                    else if (displayScrollBarOptNode.InnerText == "2")
                    {
                        _prevScrollVal = String.Empty;
                        _prevScrollVal = txtScrollWidth.Text;
                        rdoScrollDefaultWidth.Checked = true;
                        txtScrollWidth.Enabled = false;
                    }
                    else if (displayScrollBarOptNode.InnerText == "3")
                    {
                        _prevScrollVal = txtScrollWidth.Text;
                        rdoScrollWidth.Checked = true;
                        txtScrollWidth.Enabled = true;
                    }
                }
                else
                {
                    // With no option node, the default radio button's handler copies
                    // _prevScrollVal into the box. On first load that value is empty, so a width
                    // read above is cleared again.
                    rdoScrollDefaultWidth.Checked = true;
                    txtScrollWidth.Enabled = false;
                }
                    

                XmlNode confirmMsgTextNode = doc.SelectSingleNode(MESSAGE_TEXT_PATH);
                if (confirmMsgTextNode != null)
                {
                    txtConfirmationMsg.Text = confirmMsgTextNode.InnerText;
                }
                else
                {
                    // This default text is used only when the node is missing. An empty node
                    // leaves the box empty.
                    txtConfirmationMsg.Text = MESSAGE_TEXT_VALUE;
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged, unlike configuration loading, which shows a message
                // box.
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR::LoadSignatureCaptureData EXCEPTION = " + ex.Message);
            }
      }
        #endregion
        #endregion

        #region Utility Functions

        #region ShowMessage
        /// <summary>
        /// Message box failures are swallowed, so reporting an error never throws.
        /// </summary>
        private void ShowMessage(string message, bool isError)
        {
            try
            {
                if (isError)
                {
                    // Errors use the error icon and success messages use the information icon.
                    // Both boxes have only an OK button, so the result is not needed.
                    System.Windows.Forms.MessageBox.Show(message, CAPTION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch { }
        }
        #endregion

        #region HexFromRGB
        /// <summary>
        /// This method drops the first two characters of Color.Name. For a colour made from its
        /// components, Name is the eight-digit ARGB hex such as "ff1a2b3c", so this leaves "1a2b3c".
        /// </summary>
        private string HexFromRGB(int r, int g, int b)
        {
            return Color.FromArgb(r, g, b).Name.Remove(0, 2);
        }
        #endregion

        #region IsNumber
        /// <summary>
        /// This is true only for text that int.TryParse accepts. Leading and trailing whitespace
        /// and a sign are allowed, and values outside the Int32 range give false.
        /// </summary>
        private bool IsNumber(string input)
        {
            int n = 0;
            return int.TryParse(input, out n);
        }
        #endregion

        #region UpdateParameterXMLFile
        /// <summary>
        /// This method writes pen, confirmation-text, scroll-bar and display-text settings into the
        /// existing SignatureParam.xml. If the file is missing it reports an error and writes
        /// nothing. Nodes that are absent are skipped rather than created. The document is saved
        /// once at the end, so an exception anywhere leaves the file unchanged.
        /// </summary>
        private void UpdateParameterXMLFile()
        {
            string signatureParamFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\SignatureParam.xml";
            string LINE_COLOR_PATH = @"pDocAnnotatorDuo/PencilMarkups/LineColor";
            string LINE_WIDTH_PATH = @"pDocAnnotatorDuo/PencilMarkups/LineWidth";
            string DISPLAYSCROLLBAROPT_PATH = @"pDocAnnotatorDuo/ScrollBar/DisplayScrollBarOption";
            string SCROLLBAR_PATH = @"pDocAnnotatorDuo/ScrollBar/ScrollBarWidth";
            string MESSAGE_TEXT_PATH = @"pDocAnnotatorDuo/DoneButton/MessageText";
            string DISPLAYTEXT_PATH = @"pDocAnnotatorDuo/DisplayTextBeforeSign";
            try
            {
                // If the file is missing, the message box appears and nothing is written.
                // SaveInformation still returns true afterwards.
                if (!File.Exists(signatureParamFilePath))
                {
                    ShowMessage("The parameter file containing the default values could not be located. Contact vendor for assistance on the issue.",true);
                    return;
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(signatureParamFilePath);
                // Each lookup is a path from the document node, so the file's root element has to
                // match the first step of every path constant above.
                XmlNode lineColorNode = doc.SelectSingleNode(LINE_COLOR_PATH);
                if (lineColorNode != null)
                {
                    // The colour is taken from the label swatch rather than _inkBckColor, so a
                    // colour loaded from file is written back even when the colour dialog was not
                    // used.
                    string hex = HexFromRGB(lblLineInkColor.BackColor.R, lblLineInkColor.BackColor.G, lblLineInkColor.BackColor.B);
                    lineColorNode.InnerText = "#" + hex;
                }
                
                XmlNode lineWidthNode = doc.SelectSingleNode(LINE_WIDTH_PATH);
                if (lineWidthNode != null)
                {
                    // The spinner has no decimal places, so a value of 3 is written as "3".
                    lineWidthNode.InnerText = numUpDownLineWidth.Value.ToString();
                }

                // The message text is saved only when the checkbox is ticked. Otherwise the text
                // already in the file is kept.
                if (chkConfirmationMsg.Checked)
                {
                    XmlNode confirmMsgTextNode = doc.SelectSingleNode(MESSAGE_TEXT_PATH); //chkConfirmationMsg
                    if (confirmMsgTextNode != null)
                    {
                        confirmMsgTextNode.InnerText = txtConfirmationMsg.Text.Trim();
                    }
                }
                XmlNode displayScrollBarNode = doc.SelectSingleNode(DISPLAYSCROLLBAROPT_PATH);
                if (displayScrollBarNode != null)
                {
                    if (rdoNoScroll.Checked)
                    {
                        // _customScrollWidth becomes true whenever the custom radio button is
                        // checked, including during load when the file holds "3". It is reset to
                        // false only after a non-custom option has been written.
                        if (_customScrollWidth)
                        {
                            // A restart prompt is shown only when moving away from a stored custom
                            // width ("3"). Going between "no scroll" and "default" writes the
                            // registry without asking.
                            if (displayScrollBarNode.InnerText == "3")
                            {
                                DialogResult clickedValue = System.Windows.Forms.MessageBox.Show(this, MSG_RESTART, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (clickedValue == DialogResult.Yes)
                                {
                                    displayScrollBarNode.InnerText = "1";
                                    // A new UpdateRegistry object is created for each write, and
                                    // SetScrollWidth receives the value as text.
                                    UpdateRegistry updReg = new UpdateRegistry();
                                    // The no-scroll and default options write the same fixed
                                    // registry value. They differ only in the option number saved
                                    // to the XML file.
                                    String regVal = "255";
                                    regVal = "-" + regVal;
                                    updReg.SetScrollWidth(regVal);
                                    _customScrollWidth = false;
                                }
                                else
                                {
                                    // Declining puts the custom radio button back. The node keeps
                                    // "3", and the registry is not touched.
                                    rdoScrollWidth.Checked = true;
                                }
                                
                            }
                            else
                            {
                                // Here the stored option is "1" or "2", so nothing asks first. For
                                // example, moving from default to no scroll writes "1" and the
                                // same registry value again.
                                displayScrollBarNode.InnerText = "1";
                                UpdateRegistry updReg = new UpdateRegistry();
                                String regVal = "255";
                                regVal = "-" + regVal;
                                updReg.SetScrollWidth(regVal);
                                _customScrollWidth = false;
                            }
                        }
                        else
                        {
                            // This branch runs when the custom option has not been checked since
                            // the last load or non-custom write, so no restart prompt is needed.
                            displayScrollBarNode.InnerText = "1";
                            UpdateRegistry updReg = new UpdateRegistry();
                            String regVal = "255";
                            regVal = "-" + regVal;
                            updReg.SetScrollWidth(regVal);
                            _customScrollWidth = false;
                        } 
                    }
                    else if (rdoScrollDefaultWidth.Checked)
                    {
                        // This mirrors the no-scroll branch but stores "2". The registry value
                        // written is identical.
                        if (_customScrollWidth)
                        {
                           if (displayScrollBarNode.InnerText == "3")
                            {
                               DialogResult clickedValue = System.Windows.Forms.MessageBox.Show(this, MSG_RESTART, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                               if (clickedValue == DialogResult.Yes)
                               {
                                   displayScrollBarNode.InnerText = "2";
                                   UpdateRegistry updReg = new UpdateRegistry();
                                   String regVal = "255";
                                   regVal = "-" + regVal;
                                   updReg.SetScrollWidth(regVal);
                                   _customScrollWidth = false;
                               }
                               else
                               {
                                   // Checking the custom button again runs its handler, which
                                   // re-enables the width box and sets _customScrollWidth to true
                                   // once more.
                                   rdoScrollWidth.Checked = true;
                               }
                            }
                            else
                            {
                                displayScrollBarNode.InnerText = "2";
                                UpdateRegistry updReg = new UpdateRegistry();
                                String regVal = "255";
                                regVal = "-" + regVal;
                                updReg.SetScrollWidth(regVal);
                                _customScrollWidth = false;
                            } 
                        }
                        else
                        {
                            displayScrollBarNode.InnerText = "2";
                            UpdateRegistry updReg = new UpdateRegistry();
                            String regVal = "255";
                            regVal = "-" + regVal;
                            updReg.SetScrollWidth(regVal);
                            _customScrollWidth = false;
                        }
                    }
                    else if (rdoScrollWidth.Checked)
                    {
                        // The trimmed text is compared with _prevScrollVal. For example, with a
                        // stored option of "3", a loaded width "20" and an unchanged box, the
                        // comparison is equal and the else branch below writes without asking.
                        string sbVal = txtScrollWidth.Text.Trim();
                        if (_customScrollWidth)
                        {
                            // The prompt appears when the typed width differs from the last
                            // confirmed one, or when the stored option is not yet "3". Re-applying
                            // the same custom width therefore writes silently. Answering No leaves
                            // _prevScrollVal unchanged, so the revert below restores the last
                            // confirmed width.
                            if ((String.Compare(_prevScrollVal, sbVal) != 0) || (displayScrollBarNode.InnerText != "3"))
                            {
                                DialogResult clickedValue = System.Windows.Forms.MessageBox.Show(this, MSG_RESTART, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (clickedValue == DialogResult.Yes)
                                {
                                    _prevScrollVal = sbVal;
                                    displayScrollBarNode.InnerText = "3";
                                    // If the ScrollBarWidth node is missing, the option still
                                    // becomes "3", but neither the width nor the registry is
                                    // written.
                                    XmlNode scrollWidthVal = doc.SelectSingleNode(SCROLLBAR_PATH);
                                    if (scrollWidthVal != null)
                                    { 
                                        scrollWidthVal.InnerText = txtScrollWidth.Text.Trim();
                                        UpdateRegistry updReg = new UpdateRegistry();
                                        Int32 dimVal = Convert.ToInt32(txtScrollWidth.Text.Trim());
                                        // The registry value is the width times 15, negated. For
                                        // example, 20 pixels gives "-300" and 85 gives "-1275".
                                        // The 17 to 85 check in SaveInformation runs before this
                                        // method, so Convert.ToInt32 only sees digits.
                                        String regVal = (Convert.ToString((dimVal) * 15));
                                        regVal = "-" + regVal;
                                        updReg.SetScrollWidth(regVal);
                                    }
                                    // The flag stays true, so any later edit of the width text
                                    // leads to another prompt on the next save.
                                    _customScrollWidth = true;
                                }
                                else
                                {
                                    // The user declined, so the radio buttons go back to the
                                    // option still stored in the file. The text box goes back to
                                    // the last confirmed width. The node text is left as it was,
                                    // so the file keeps its previous scroll option.
                                    if (displayScrollBarNode.InnerText == "2")
                                    {
                                        // Checking the default option runs its handler, which
                                        // disables the box and already copies _prevScrollVal into
                                        // it, so the next assignment sets the same text.
                                        rdoScrollDefaultWidth.Checked = true;
                                        txtScrollWidth.Text = _prevScrollVal;
                                        _customScrollWidth = false;
                                    }
                                    else if (displayScrollBarNode.InnerText == "1")
                                    {
                                        rdoNoScroll.Checked = true;
                                        txtScrollWidth.Text = _prevScrollVal;
                                        _customScrollWidth = false;
                                    }
                                    else if (displayScrollBarNode.InnerText == "3")
                                    {
                                        // When the stored option is already "3",
                                        // _customScrollWidth stays true, so the next save prompts
                                        // again if the text still differs.
                                        rdoScrollWidth.Checked = true;
                                        txtScrollWidth.Text = _prevScrollVal;
                                    }
                                }
                            }
                            else
                            {
                                // This is reached only when the text equals _prevScrollVal and the
                                // stored option is already "3", so the same width and registry
                                // value are written again.
                                displayScrollBarNode.InnerText = "3";
                                XmlNode scrollWidthVal = doc.SelectSingleNode(SCROLLBAR_PATH);
                                if (scrollWidthVal != null)
                                {
                                    scrollWidthVal.InnerText = txtScrollWidth.Text.Trim();
                                    UpdateRegistry updReg = new UpdateRegistry();
                                    Int32 dimVal = Convert.ToInt32(txtScrollWidth.Text.Trim());
                                    String regVal = (Convert.ToString((dimVal) * 15));
                                    regVal = "-" + regVal;
                                    updReg.SetScrollWidth(regVal);
                                    _customScrollWidth = true;
                                }
                            }
                        }
                        else
                        {
                            // This path is reached when the custom option was loaded from file but
                            // the radio button was never re-clicked, so _customScrollWidth stayed
                            // false. Only a changed width prompts here. An unchanged width writes
                            // nothing, so the file and registry keep their current values.
                            if ((String.Compare(_prevScrollVal, sbVal) != 0))
                            {
                                DialogResult clickedValue = System.Windows.Forms.MessageBox.Show(this, MSG_RESTART, CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (clickedValue == DialogResult.Yes)
                                {
                                    // Unlike the first custom branch, _prevScrollVal is not
                                    // updated after Yes. The next save therefore compares against
                                    // the older width and asks again.
                                    displayScrollBarNode.InnerText = "3";
                                    XmlNode scrollWidthVal = doc.SelectSingleNode(SCROLLBAR_PATH);
                                    if (scrollWidthVal != null)
                                    {
                                        scrollWidthVal.InnerText = txtScrollWidth.Text.Trim();
                                        UpdateRegistry updReg = new UpdateRegistry();
                                        Int32 dimVal = Convert.ToInt32(txtScrollWidth.Text.Trim());
                                        String regVal = (Convert.ToString((dimVal) * 15));
                                        regVal = "-" + regVal;
                                        updReg.SetScrollWidth(regVal);
                                    }
                                }
                                else
                                {
                                    if (displayScrollBarNode.InnerText == "2")
                                    {
                                        rdoScrollDefaultWidth.Checked = true;
                                        txtScrollWidth.Text = _prevScrollVal;
                                        _customScrollWidth = false;
                                    }
                                    else if (displayScrollBarNode.InnerText == "1")
                                    {
                                        rdoNoScroll.Checked = true;
                                        txtScrollWidth.Text = _prevScrollVal;
                                        _customScrollWidth = false;
                                    }
                                    else if (displayScrollBarNode.InnerText == "3")
                                    {
                                        rdoScrollWidth.Checked = true;
                                        txtScrollWidth.Text = _prevScrollVal;
                                    }
                                }
                            }
                        }
                    }
                }

                XmlNode displayTextBeforeSignNode = doc.SelectSingleNode(DISPLAYTEXT_PATH);
                if (displayTextBeforeSignNode != null)
                {
                    // This node is always overwritten with the fixed constant. No control on the
                    // form edits it.
                    displayTextBeforeSignNode.InnerText = MSG_DISPLAY_TEXT_BEFORE_SIGN;
                }

                // Save rewrites the whole file, including every node this method did not touch.
                doc.Save(signatureParamFilePath);
            }
            catch (Exception ex)
            {
                // The error is shown but not returned, so SaveInformation still reports success
                // after this method fails.
                ShowMessage(ex.Message, true);
            }
        }
        #endregion

        #region SaveInformation
        /// <summary>
        /// This method validates and collects every setting, then writes both XML files. It returns
        /// false without writing anything if any check fails. The file is written only when the
        /// image interval, video path, scroll width and session timeout all pass, so a partial save
        /// never happens. Exceptions are logged and reported as false, with no message box.
        /// </summary>
        private bool SaveInformation()
        {
            try
            {
                // A fresh dictionary is built on each save. Keys left out of it (for example
                // StandardDocName when operator naming is selected) keep their existing text in
                // the file, because UpdateConfigurationDataXml only overwrites matching nodes.
                _configValues = new Dictionary<string, object>();
                // Folder values are saved exactly as shown, including the trailing backslash that
                // the browse handlers add.
                _configValues["StorageFolderPath"] = txtSaveFolder.Text.Trim();
                _configValues["InputFolderPath"] = txtInputFolder.Text.Trim();
                _configValues["SelectionFolderPath"] = txtSelectionFolder.Text.Trim();
                _configValues["OriginatorDefaultDocPath"] = txtDefaultDocForOriginator.Text.Trim();

                if (chkDocFullPath.Checked)
                {
                    _configValues["DisplayDocFullPath"] = "1";
                }
                else
                {
                    _configValues["DisplayDocFullPath"] = "0";
                }

                if (rdbAutomaticMonitoring.Checked)
                {
                    _configValues["MonitoringOption"] = "1";
                    // Polling time is saved for both monitoring options, so the spinner value is
                    // kept even while it is disabled.
                    _configValues["PollingTime"] = pollingNumericDropDown.Value;
                }

                if (rdbPolling.Checked)
                {
                    _configValues["MonitoringOption"] = "2";
                    _configValues["PollingTime"] = pollingNumericDropDown.Value;
                }
                if (chkDisplayPushedPDF.Checked)
                {
                    _configValues["DisplayPushPDF"] = "1";
                }
                else
                {
                    _configValues["DisplayPushPDF"] = "0";
                }

                if (chkDisreceivedPDF.Checked)
                {
                    _configValues["DisplayReceivedPDF"] = "1";
                }
                else
                {
                    _configValues["DisplayReceivedPDF"] = "0";
                }
                // If no print option is checked, DocumentPrintOption is left out of the map and
                // the file keeps its old value.
                if (rdoPrintNever.Checked)
                {
                    _configValues["DocumentPrintOption"] = "1";
                }
                else if (rdoPrintAsk.Checked)
                {
                    _configValues["DocumentPrintOption"] = "2";
                }
                else if (rdoPrintAlways.Checked)
                {
                    _configValues["DocumentPrintOption"] = "3";
                }
                if (chkDisplayPrintDialog.Checked)
                {
                    _configValues["DisplayPrintDialog"] = "1";
                }
                else
                {
                    _configValues["DisplayPrintDialog"] = "0";
                }

                // Any state other than manual or automatic saves "3", including the case where
                // none of the three is checked.
                if (rdoOptManual.Checked)
                {
                    _configValues["OperatorConfirmation"] = "1";
                }
                else if (rdoOptAuto.Checked)
                {
                    _configValues["OperatorConfirmation"] = "2";
                }
                else
                {
                    _configValues["OperatorConfirmation"] = "3";
                }

                if (chkCancelledDocument.Checked)
                {
                    _configValues["CancelledDocument"] = "1";
                }
                else
                {
                    _configValues["CancelledDocument"] = "0";
                }

                if (rdoOperatorEnter.Checked)
                {
                    _configValues["FileNamingOption"] = "1";
                    _configValues["FirstNameLabel"] = txtFirstName.Text.Trim();
                    _configValues["LastNameLabel"] = txtLastName.Text.Trim();
                    _configValues["RoomNumberLabel"] = txtRoomNumber.Text.Trim();
                }
                else if (rdoStandardName.Checked)
                {
                    _configValues["FileNamingOption"] = "2";
                    _configValues["StandardDocName"] = txtDocName.Text.Trim();
                }
                else if (rdoOrgDocName.Checked)
                {
                    _configValues["FileNamingOption"] = "3";
                }
                // The video option saves code "3", which LoadSignerConfigurationData reaches
                // through its final else branch.
                if (rdoNone.Checked)
                {
                    _configValues["IdleDisplayType"] = "0";
                }
                else if (rdoInfoScreen.Checked)
                {
                    _configValues["IdleDisplayType"] = "1";
                }
                else if (rdoImageScreen.Checked)
                {
                    // The image option reuses the video message when the folder box is empty.
                    if (string.IsNullOrEmpty(txtImageFloderPath.Text))
                    {
                        ShowMessage(MSG_VIDEO_PATH_NULL_EMPTY, true);
                        return false;
                    }
                    // The untrimmed text is checked and parsed, and int.TryParse and int.Parse
                    // both accept surrounding whitespace, so pasted " 7" passes and is stored as
                    // "7000".
                    string time = txtImagesTimeInterval.Text;
                    if (string.IsNullOrEmpty(txtImagesTimeInterval.Text))
                    {
                        ShowMessage(MSG_TIME_SPAN_NULL_EMPTY, true);
                        return false;
                    }
                    if (!IsNumber(time))
                    {
                        ShowMessage(MSG_TIME_SPAN_NULL_EMPTY, true);
                        return false;
                    }
                    // The interval is in whole seconds, 1 to 300. It is stored in milliseconds, so
                    // 5 seconds is saved as "5000", which is the default that
                    // CreateConfigurationFile writes.
                    if (int.Parse(time) < 1 || int.Parse(time) > 300)
                    {
                        ShowMessage(MSG_TIME_INTERVAL_LIMITS, true);
                        return false;
                    }
                    int timeInterval = int.Parse(time);

                    // 1000 × timeInterval cannot overflow, because the interval is at most 300
                    // (300000 ms).
                    _configValues["TimeSpan"] = (1000 * timeInterval).ToString();
                    _configValues["IdleDisplayType"] = "2";
                    _configValues["ImageFolderPath"] = txtImageFloderPath.Text;
                }
                else
                {
                    // The video branch checks only that the path box is non-empty. The file is not
                    // checked again here.
                    if (string.IsNullOrEmpty(txtVideoPath.Text))
                    {
                        ShowMessage(MSG_VIDEO_PATH_NULL_EMPTY, true);
                        return false;
                    }
                    _configValues["IdleDisplayType"] = "3";
                    _configValues["VideoPath"] = txtVideoPath.Text;
                }

              
                // DisplayVideoBar is saved for every idle type, taken from the checkbox even while
                // it is disabled.
                if (chkDisplayVideoPlayerBar.Checked)
                {
                    _configValues["DisplayVideoBar"] = "1";
                }
                else
                {
                    _configValues["DisplayVideoBar"] = "0";
                }

                // Only the custom scroll option is range-checked (17 to 85 pixels). The text box
                // allows two digit characters, so the upper bound is enforced here.
                if (rdoScrollWidth.Checked)
                {
                    // The width is not added to the configuration map. UpdateParameterXMLFile
                    // reads it directly from the box and writes it to SignatureParam.xml and the
                    // registry.
                    string scrollWidth = txtScrollWidth.Text;
                    if (string.IsNullOrEmpty(txtScrollWidth.Text))
                    {
                        ShowMessage(MSG_SCROLL_WIDTH_NULL_EMPTY, true);
                        return false;
                    }
                    if (!IsNumber(scrollWidth))
                    {
                        ShowMessage(MSG_SCROLL_WIDTH_NULL_EMPTY, true);
                        return false;
                    }
                    if (int.Parse(scrollWidth) < 17 || int.Parse(scrollWidth) > 85)
                    {
                        ShowMessage(MSG_SCROLL_WIDTH_LIMITS, true);
                        return false;
                    }
                }



                // An empty timeout is rejected with the range message rather than the format
                // message. Both failures move focus back to the box, and only a non-numeric value
                // also clears it.
                if (!string.IsNullOrEmpty(txtSigningSessionTimeOut.Text))
                {
                    // IsNumber gets the untrimmed text, and int.TryParse allows surrounding
                    // whitespace, so a pasted " 10" passes this check.
                    if (!IsNumber(txtSigningSessionTimeOut.Text))
                    {
                        ShowMessage(MSG_TIMEOUT_NULL_EMPTY, true);
                        txtSigningSessionTimeOut.Clear();
                        txtSigningSessionTimeOut.Focus();
                        return false;
                    }
                    else
                    {
                        // The range is 5 to 720 minutes. The value saved below is trimmed the same
                        // way, so " 10 " is stored as "10".
                        string signingSessiontimeOut = txtSigningSessionTimeOut.Text.TrimEnd().TrimStart();
                        if (int.Parse(signingSessiontimeOut) < 5 || int.Parse(signingSessiontimeOut) > 720)
                        {
                            ShowMessage(MSG_TIMEOUT_INTERVAL_LIMTS, true);
                            txtSigningSessionTimeOut.Focus();
                            return false;
                        }
                    }
                }
                else
                {
                    ShowMessage(MSG_TIMEOUT_INTERVAL_LIMTS, true);
                    txtSigningSessionTimeOut.Focus();
                    return false;
                }
                _configValues["SigningSessionTimeOutInMinutes"] = txtSigningSessionTimeOut.Text.Trim();
               
              
                // Only the on/off flag goes to the configuration file. The message text itself is
                // written to SignatureParam.xml by UpdateParameterXMLFile.
                if (chkConfirmationMsg.Checked)
                {
                    _configValues["ShowConfirmationMsg"] = "1";
                }
                else
                {
                    _configValues["ShowConfirmationMsg"] = "0";
                }

                // The configuration file is written before the signature parameter file. If the
                // user declines the restart prompt inside UpdateParameterXMLFile, the
                // configuration changes are already saved and this method still returns true.
                UpdateConfigurationDataXml(_configValues);
                UpdateParameterXMLFile();
                return true;

            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR:: SaveInformation EXCEPTION:" + ex.Message);
                // The exception text is also shown to the user before false is returned.
                ShowMessage(ex.Message, true);
                return false;
            }
           
        }
        #endregion

        #region GetConfigurationData
        /// <summary>
        /// If the file exists, missing newer elements are added first and the file is then read.
        /// Otherwise a default file is created. If creation fails, an empty dictionary is returned,
        /// and the Load* methods then leave the controls at their designer defaults.
        /// </summary>
        public Dictionary<string, object> GetConfigurationData()
        {
            Dictionary<string, object> pDocAdministratorConfigValues = new Dictionary<string, object>();

            if (System.IO.File.Exists(_configurationFilePath))
            {
                // CheckAndUpdateXML handles its own errors. If the file cannot be parsed,
                // ParseConfigurationData's Load throws to the caller, which is
                // LoadConfigurationData's handler.
                CheckAndUpdateXML();
                pDocAdministratorConfigValues = ParseConfigurationData();
            }
            else
            {
                bool isXMLFileSuccess = CreateConfigurationFile();
                if (isXMLFileSuccess)
                {
                    pDocAdministratorConfigValues = ParseConfigurationData();
                }
            }

            return pDocAdministratorConfigValues;
        }

        /// <summary>
        /// This method upgrades an older configuration file in place. It adds
        /// MonitoringOption/PollingTime under DocumentOptions and
        /// OperatorConfirmation/CancelledDocument under Operator, with the same defaults
        /// CreateConfigurationFile uses. Any failure is only logged, and reading continues.
        /// </summary>
        private void CheckAndUpdateXML()
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(_configurationFilePath);

                XmlElement root = xmlDocument.DocumentElement;

                // The section is found by name directly under the root. A file without this
                // section gets neither of its added elements.
                XmlElement documentOptionsElement = (XmlElement)root.SelectSingleNode("DocumentOptions");
                if (documentOptionsElement != null)
                {
                    // The lookup is by child element name, relative to the section. An element
                    // that exists but is empty counts as present and is not changed.
                    XmlElement monitoringOptionElement = (XmlElement)documentOptionsElement.SelectSingleNode("MonitoringOption");

                    if (monitoringOptionElement == null)
                    {
                        XmlElement monitoringOption = xmlDocument.CreateElement("MonitoringOption");
                        monitoringOption.InnerText = "1";
                        documentOptionsElement.AppendChild(monitoringOption);
                    }

                    XmlElement pollingTimeElement = (XmlElement)documentOptionsElement.SelectSingleNode("PollingTime");

                    if (pollingTimeElement == null)
                    {
                        XmlElement pollingTime = xmlDocument.CreateElement("PollingTime");
                        pollingTime.InnerText = "3";
                        documentOptionsElement.AppendChild(pollingTime);
                    }

                    // Each section is saved separately. A file lacking the Operator section still
                    // keeps the DocumentOptions additions.
                    xmlDocument.Save(_configurationFilePath);
                }

                // The Operator section is checked independently of DocumentOptions, using the same
                // document loaded once above.
                XmlElement operatorElement = (XmlElement)root.SelectSingleNode("Operator");

                if (operatorElement != null)
                {
                    XmlElement operatorConfirmationElement = (XmlElement)operatorElement.SelectSingleNode("OperatorConfirmation");

                    if (operatorConfirmationElement == null)
                    {
                        XmlElement operatorConfirmation = xmlDocument.CreateElement("OperatorConfirmation");
                        operatorConfirmation.InnerText = "1";
                        operatorElement.AppendChild(operatorConfirmation);
                    }

                    XmlElement cancelledDocumentElement = (XmlElement)operatorElement.SelectSingleNode("CancelledDocument");

                    if (cancelledDocumentElement == null)
                    {
                        XmlElement cancelledDocument = xmlDocument.CreateElement("CancelledDocument");
                        cancelledDocument.InnerText = "0";
                        operatorElement.AppendChild(cancelledDocument);
                    }

                    xmlDocument.Save(_configurationFilePath);
                }
            }
            catch (Exception ex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("CheckAndUpdateXML :: EXCEPTION:" + ex.Message);
            }

        }

        /// <summary>
        /// All sections are flattened into one key/value map keyed by element name, so element
        /// names must be unique across sections. Dictionary.Add throws on a duplicate name, and
        /// that propagates to LoadConfigurationData's message box. The Documents section is
        /// skipped. Every value is stored as a string.
        /// </summary>
        private Dictionary<string, object> ParseConfigurationData()
        {
            Dictionary<string, Object> pDocAdministratorConfigValues = new Dictionary<string, object>();
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(_configurationFilePath);

            XmlElement root = xmlDocument.DocumentElement;

            if (log.IsDebugEnabled)
                log.Debug("ADMINISTRATOR:: Reading Configuration data from xml file");

            if (root != null)
            {
                // Only the root's children and their children are visited. Deeper elements are
                // never read, and a section's own text is ignored.
                foreach (XmlNode node in root.ChildNodes)
                {
                    // The Documents section is excluded from the settings map.
                    if (node.Name == "Documents")
                        continue;
                    // Every child node of a section is added, including comment nodes, whose Name
                    // is "#comment", so two comments in the sections also produce a duplicate key.
                    foreach (XmlNode cnode in node.ChildNodes)
                    {
                        // Values are stored as strings, including PollingTime, which
                        // SaveInformation puts in as a decimal.
                        pDocAdministratorConfigValues.Add(cnode.Name.ToString(), Convert.ToString(cnode.InnerText));
                    }
                }
            }
            return pDocAdministratorConfigValues;
        }

        #region CreateConfigurationFile

        /// <summary>
        /// This method builds the default file in memory and then saves it. It returns false, and
        /// logs the error, if any step throws. A missing folder makes the Save throw.
        /// </summary>
        private bool CreateConfigurationFile()
        {
            try
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR:: Creating Default ConfigurationData xml file");

                XmlDocument xmlDocument = new XmlDocument();
                StringBuilder sb = new StringBuilder();
                using (XmlWriter xmlWriter = XmlWriter.Create(sb))
                {
                    String StoragePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\pDoc Annotator Duo\\";
                    String SelectionFolderForStandardForms = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Standard Forms\\";
                    String OperatorMonitoringFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Monitor\\";
                    String OriginatorDefaultDocPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Standard Forms\\" + "pDoc Annotator Duo Sample Document.pdf";

                    xmlWriter.WriteStartDocument();
                    // The section names written here must match the names CheckAndUpdateXML looks
                    // up, DocumentOptions and Operator. UpdateConfigurationDataXml updates the
                    // children of every section.
                    xmlWriter.WriteStartElement("pDocAnnotatorDuoInformation", string.Empty);
                    xmlWriter.WriteStartElement("DocumentOptions");
                    CreateNode("StorageFolderPath", StoragePath, xmlWriter);
                    CreateNode("InputFolderPath",OperatorMonitoringFolderPath, xmlWriter);
                    CreateNode("SelectionFolderPath", SelectionFolderForStandardForms, xmlWriter);  //FolderForStandardForms
                    CreateNode("OriginatorDefaultDocPath", OriginatorDefaultDocPath, xmlWriter);  //Default document for manual orginator
                    CreateNode("DisplayDocFullPath", "0", xmlWriter);
                    // Defaults are automatic monitoring, polling every 3 seconds, operator-entered
                    // file names, and the "ask" print option. The signer defaults are the image
                    // idle display with 5000 ms per image and a 10-minute session timeout.
                    CreateNode("MonitoringOption", "1", xmlWriter);  
                    CreateNode("PollingTime", "3", xmlWriter);  
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("FileNaming");
                    CreateNode("FileNamingOption", "1", xmlWriter);
                    // The first-name label defaults to "File name" and the other labels are empty,
                    // so only one operator field is labelled in a new file.
                    CreateNode("FirstNameLabel", "File name", xmlWriter);
                    CreateNode("LastNameLabel", "", xmlWriter);
                    CreateNode("RoomNumberLabel", "", xmlWriter);
                    CreateNode("StandardDocName", "", xmlWriter);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("Operator");
                    CreateNode("DisplayPushPDF", "0", xmlWriter);
                    CreateNode("DisplayReceivedPDF", "0", xmlWriter);
                    CreateNode("DocumentPrintOption", "2", xmlWriter);
                    CreateNode("DisplayPrintDialog", "0", xmlWriter);
                    CreateNode("OperatorConfirmation", "1", xmlWriter);
                    CreateNode("CancelledDocument", "0", xmlWriter);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("Signer");
                    CreateNode("IdleDisplayType", "2", xmlWriter);
                    CreateNode("DisplayVideoBar", "1", xmlWriter);
                    CreateNode("TimeSpan", "5000", xmlWriter);
                    CreateNode("SigningSessionTimeOutInMinutes", "10", xmlWriter);
                    CreateNode("ImageFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\pDoc Annotator Duo\\Idle Display\\Images\\", xmlWriter);
                    // The confirmation message is on by default. Its text is stored in
                    // SignatureParam.xml, not here.
                    CreateNode("ShowConfirmationMsg", "1", xmlWriter);
                    xmlWriter.WriteEndElement();
                    // Documents is written empty. ParseConfigurationData skips it, so nothing this
                    // form saves goes there.
                    xmlWriter.WriteStartElement("Documents");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                    
                }
                // The text built by the writer is parsed again into a document before saving, so
                // the file appears only after the whole tree is complete.
                xmlDocument.LoadXml(sb.ToString());
                xmlDocument.Save(_configurationFilePath);
                return true;
                
            }
            catch (Exception e)
            {
                if (log.IsDebugEnabled)
                    log.Debug("ADMINISTRATOR::CreateConfigurationFile:EXCEPTION:" + e.Message);
                return false;
            }

        }

        /// <summary>
        /// This writes one element containing text. WriteString escapes characters such as &amp;
        /// and &lt; so paths and labels stay valid XML.
        /// </summary>
        private void CreateNode(String ElementName, String elementvalue, XmlWriter writer)
        {
            writer.WriteStartElement(ElementName);
            writer.WriteString(elementvalue);
            writer.WriteEndElement();
        }
        #endregion

        #region UpdateConfigurationDataXml
        /// <summary>
        /// Only existing child elements whose names match a key are overwritten. Keys with no
        /// element in the file are dropped silently, and no elements are created. The file must
        /// already exist, because Load throws otherwise.
        /// </summary>
        public void UpdateConfigurationDataXml(Dictionary<string, Object> ConfigValues)
        {
            if (log.IsDebugEnabled)
                log.Debug("ADMINISTRATOR:: Updating Information to xml File");

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(_configurationFilePath);

            XmlElement root = xmlDocument.DocumentElement;
            if (root != null)
            {
                // Only second-level elements are matched against the keys. Section names and the
                // root are never compared with the map.
                foreach (XmlNode element in root.ChildNodes)
                {
                    foreach (XmlNode node in element.ChildNodes)
                    {
                        // The first match is used. Dictionary keys are unique, so at most one
                        // value is found.
                        var vals = ConfigValues.Where(i => i.Key == node.Name).ToList();
                        if (vals.Count > 0)
                            node.InnerText = Convert.ToString(vals[0].Value);
                    }
                }
            // The save happens only when the root element exists.
            xmlDocument.Save(_configurationFilePath);

            if (log.IsDebugEnabled)
                log.Debug("Information Saved successfully");
            }
        }
        
        #endregion

        #endregion
        #endregion

        /// <summary>
        /// Switching to default or no scroll restores the last loaded or confirmed width, so an
        /// unconfirmed edit is discarded from the box.
        /// </summary>
        private void rdoScrollDefaultWidth_CheckedChanged(object sender, EventArgs e)
        {
            txtScrollWidth.Enabled = false;
            txtScrollWidth.Text = _prevScrollVal;
        }

        /// <summary>
        /// This does the same restore as the default-width handler, so an unconfirmed width edit is
        /// dropped when no scroll is chosen.
        /// </summary>
        private void rdoNoScroll_CheckedChanged(object sender, EventArgs e)
        {
            txtScrollWidth.Enabled = false;
            txtScrollWidth.Text = _prevScrollVal;
        }

        /// <summary>
        /// Clearing polling disables the spinner but keeps its value. SaveInformation stores that
        /// value for both monitoring options.
        /// </summary>
        private void rdbPolling_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbPolling.Checked)
             {
                 pollingNumericDropDown.Enabled = true;
             }
             else
            {
                pollingNumericDropDown.Enabled = false; 
            }
        }

        /// <summary>
        /// Manual confirmation clears and disables the cancelled-document option. Leaving manual
        /// only re-enables it and keeps it unchecked.
        /// </summary>
        private void rdoOptManual_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoOptManual.Checked)
            {
                chkCancelledDocument.Enabled = false;
                chkCancelledDocument.Checked = false;
            }
            else
            {
                chkCancelledDocument.Enabled = true;
            }
        }

        /// <summary>
        /// This only enables the document-name box. rdoOperatorEnter_CheckedChanged disables the
        /// operator fields when that option is cleared.
        /// </summary>
        private void rdoStandardName_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoStandardName.Checked)
                txtDocName.Enabled = true;
        }

        /// <summary>
        /// This disables the document-name box. The operator fields are disabled by
        /// rdoOperatorEnter_CheckedChanged when that option is cleared, or stay disabled if it was
        /// already clear.
        /// </summary>
        private void rdoOrgDocName_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoOrgDocName.Checked)
                txtDocName.Enabled = false;
        }

        #region Dispose
        /// <summary>
        /// This is the standard designer dispose pattern: it disposes the component container when
        /// disposing is true, and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// This designer-generated layout creates six tab pages and their controls. It sets limits
        /// the rest of the class relies on: both spinners run from 1 to 10, the width box holds two
        /// characters, the interval and timeout boxes three, and the name boxes 15 or 50. It wires
        /// all the event handlers and suspends layout while controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmpDocAdministrator));
            this.tabDocumentOptions = new System.Windows.Forms.TabPage();
            this.grpDocOptions = new System.Windows.Forms.GroupBox();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.pollingNumericDropDown = new System.Windows.Forms.NumericUpDown();
            this.rdbPolling = new System.Windows.Forms.RadioButton();
            this.rdbAutomaticMonitoring = new System.Windows.Forms.RadioButton();
            this.lblInputFolder = new System.Windows.Forms.Label();
            this.txtInputFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseChkAutoOperation = new System.Windows.Forms.Button();
            this.chkDocFullPath = new System.Windows.Forms.CheckBox();
            this.lblDefaultDocForOriginator = new System.Windows.Forms.Label();
            this.lblSelectionFolder = new System.Windows.Forms.Label();
            this.txtDefaultDocForOriginator = new System.Windows.Forms.TextBox();
            this.btnDefaultDocForOriginator = new System.Windows.Forms.Button();
            this.txtSelectionFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseSelectFolder = new System.Windows.Forms.Button();
            this.lblStorageFolder = new System.Windows.Forms.Label();
            this.txtSaveFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseSaveFolder = new System.Windows.Forms.Button();
            this.tabAdministrator = new System.Windows.Forms.TabControl();
            this.tabFileNaming = new System.Windows.Forms.TabPage();
            this.rdoOrgDocName = new System.Windows.Forms.RadioButton();
            this.lblDocNameMaxLimit = new System.Windows.Forms.Label();
            this.lblRoomNumMaxLimit = new System.Windows.Forms.Label();
            this.lblLastNameMaxLimit = new System.Windows.Forms.Label();
            this.lblFirstNameMaxLimit = new System.Windows.Forms.Label();
            this.lblFieldRequired = new System.Windows.Forms.Label();
            this.txtRoomNumber = new System.Windows.Forms.TextBox();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblStandardDocName = new System.Windows.Forms.Label();
            this.txtDocName = new System.Windows.Forms.TextBox();
            this.rdoStandardName = new System.Windows.Forms.RadioButton();
            this.rdoOperatorEnter = new System.Windows.Forms.RadioButton();
            this.grpConfirmation = new System.Windows.Forms.GroupBox();
            this.txtConfirmationMsg = new System.Windows.Forms.TextBox();
            this.chkConfirmationMsg = new System.Windows.Forms.CheckBox();
            this.grpPencil = new System.Windows.Forms.GroupBox();
            this.numUpDownLineWidth = new System.Windows.Forms.NumericUpDown();
            this.lblLineWidth = new System.Windows.Forms.Label();
            this.btnInkColor = new System.Windows.Forms.Button();
            this.lblLineInkColor = new System.Windows.Forms.Label();
            this.lblLineColor = new System.Windows.Forms.Label();
            this.tabIdleDisplay = new System.Windows.Forms.TabPage();
            this.grpDisplay = new System.Windows.Forms.GroupBox();
            this.txtImageFloderPath = new System.Windows.Forms.TextBox();
            this.rdoNone = new System.Windows.Forms.RadioButton();
            this.chkDisplayVideoPlayerBar = new System.Windows.Forms.CheckBox();
            this.txtImagesTimeInterval = new System.Windows.Forms.TextBox();
            this.lblDisplayTimePeriod = new System.Windows.Forms.Label();
            this.btnBrowseVideo = new System.Windows.Forms.Button();
            this.txtVideoPath = new System.Windows.Forms.TextBox();
            this.rdoVideoScreen = new System.Windows.Forms.RadioButton();
            this.btnBrowseImages = new System.Windows.Forms.Button();
            this.rdoImageScreen = new System.Windows.Forms.RadioButton();
            this.rdoInfoScreen = new System.Windows.Forms.RadioButton();
            this.tabOperator = new System.Windows.Forms.TabPage();
            this.grpOptConfirmation = new System.Windows.Forms.GroupBox();
            this.chkCancelledDocument = new System.Windows.Forms.CheckBox();
            this.rdoOptHide = new System.Windows.Forms.RadioButton();
            this.rdoOptAuto = new System.Windows.Forms.RadioButton();
            this.rdoOptManual = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.grpDocPrinting = new System.Windows.Forms.GroupBox();
            this.chkDisplayPrintDialog = new System.Windows.Forms.CheckBox();
            this.rdoPrintAlways = new System.Windows.Forms.RadioButton();
            this.rdoPrintAsk = new System.Windows.Forms.RadioButton();
            this.rdoPrintNever = new System.Windows.Forms.RadioButton();
            this.grpDocDisplayOption = new System.Windows.Forms.GroupBox();
            this.chkDisreceivedPDF = new System.Windows.Forms.CheckBox();
            this.chkDisplayPushedPDF = new System.Windows.Forms.CheckBox();
            this.tabSigner = new System.Windows.Forms.TabPage();
            this.grpScrollBarWidth = new System.Windows.Forms.GroupBox();
            this.lblReboot = new System.Windows.Forms.Label();
            this.rdoNoScroll = new System.Windows.Forms.RadioButton();
            this.txtScrollWidth = new System.Windows.Forms.TextBox();
            this.rdoScrollWidth = new System.Windows.Forms.RadioButton();
            this.rdoScrollDefaultWidth = new System.Windows.Forms.RadioButton();
            this.grpSigningSession = new System.Windows.Forms.GroupBox();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.txtSigningSessionTimeOut = new System.Windows.Forms.TextBox();
            this.lblSigningSession = new System.Windows.Forms.Label();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.grpVersionDetails = new System.Windows.Forms.GroupBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyRight = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabDocumentOptions.SuspendLayout();
            this.grpDocOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pollingNumericDropDown).BeginInit();
            this.tabAdministrator.SuspendLayout();
            this.tabFileNaming.SuspendLayout();
            this.tabOperator.SuspendLayout();
            this.grpOptConfirmation.SuspendLayout();
            this.grpDocPrinting.SuspendLayout();
            this.grpDocDisplayOption.SuspendLayout();
            this.tabSigner.SuspendLayout();
            this.grpScrollBarWidth.SuspendLayout();
            this.grpSigningSession.SuspendLayout();
            this.grpConfirmation.SuspendLayout();
            this.grpPencil.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.numUpDownLineWidth).BeginInit();
            this.tabIdleDisplay.SuspendLayout();
            this.grpDisplay.SuspendLayout();
            this.tabAbout.SuspendLayout();
            this.grpVersionDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabDocumentOptions
            // 
            this.tabDocumentOptions.Controls.Add(this.grpDocOptions);
            this.tabDocumentOptions.Location = new System.Drawing.Point(4, 22);
            this.tabDocumentOptions.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabDocumentOptions.Name = "tabDocumentOptions";
            this.tabDocumentOptions.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabDocumentOptions.Size = new System.Drawing.Size(486, 520);
            this.tabDocumentOptions.TabIndex = 0;
            this.tabDocumentOptions.Text = "Document Options";
            this.tabDocumentOptions.UseVisualStyleBackColor = true;
            // 
            // grpDocOptions
            // 
            this.grpDocOptions.Controls.Add(this.lblSeconds);
            this.grpDocOptions.Controls.Add(this.pollingNumericDropDown);
            this.grpDocOptions.Controls.Add(this.rdbPolling);
            this.grpDocOptions.Controls.Add(this.rdbAutomaticMonitoring);
            this.grpDocOptions.Controls.Add(this.lblInputFolder);
            this.grpDocOptions.Controls.Add(this.txtInputFolder);
            this.grpDocOptions.Controls.Add(this.btnBrowseChkAutoOperation);
            this.grpDocOptions.Controls.Add(this.chkDocFullPath);
            this.grpDocOptions.Controls.Add(this.lblDefaultDocForOriginator);
            this.grpDocOptions.Controls.Add(this.lblSelectionFolder);
            this.grpDocOptions.Controls.Add(this.txtDefaultDocForOriginator);
            this.grpDocOptions.Controls.Add(this.btnDefaultDocForOriginator);
            this.grpDocOptions.Controls.Add(this.txtSelectionFolder);
            this.grpDocOptions.Controls.Add(this.btnBrowseSelectFolder);
            this.grpDocOptions.Controls.Add(this.lblStorageFolder);
            this.grpDocOptions.Controls.Add(this.txtSaveFolder);
            this.grpDocOptions.Controls.Add(this.btnBrowseSaveFolder);
            this.grpDocOptions.Location = new System.Drawing.Point(16, 14);
            this.grpDocOptions.Name = "grpDocOptions";
            this.grpDocOptions.Size = new System.Drawing.Size(430, 390);
            this.grpDocOptions.TabIndex = 6;
            this.grpDocOptions.TabStop = false;
            // 
            // lblSeconds
            // 
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Location = new System.Drawing.Point(119, 299);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(46, 13);
            this.lblSeconds.TabIndex = 28;
            this.lblSeconds.Text = "seconds";
            // 
            // pollingNumericDropDown
            // 
            this.pollingNumericDropDown.Enabled = false;
            this.pollingNumericDropDown.Location = new System.Drawing.Point(83, 295);
            this.pollingNumericDropDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.pollingNumericDropDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pollingNumericDropDown.Name = "pollingNumericDropDown";
            this.pollingNumericDropDown.ReadOnly = true;
            this.pollingNumericDropDown.Size = new System.Drawing.Size(32, 21);
            this.pollingNumericDropDown.TabIndex = 27;
            this.pollingNumericDropDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // rdbPolling
            // 
            this.rdbPolling.AutoSize = true;
            this.rdbPolling.Location = new System.Drawing.Point(29, 295);
            this.rdbPolling.Name = "rdbPolling";
            this.rdbPolling.Size = new System.Drawing.Size(55, 17);
            this.rdbPolling.TabIndex = 26;
            this.rdbPolling.Text = "Polling";
            this.rdbPolling.UseVisualStyleBackColor = true;
            this.rdbPolling.CheckedChanged += new System.EventHandler(this.rdbPolling_CheckedChanged);
            // 
            // rdbAutomaticMonitoring
            // 
            this.rdbAutomaticMonitoring.AutoSize = true;
            this.rdbAutomaticMonitoring.Checked = true;
            this.rdbAutomaticMonitoring.Location = new System.Drawing.Point(29, 273);
            this.rdbAutomaticMonitoring.Name = "rdbAutomaticMonitoring";
            this.rdbAutomaticMonitoring.Size = new System.Drawing.Size(126, 17);
            this.rdbAutomaticMonitoring.TabIndex = 25;
            this.rdbAutomaticMonitoring.TabStop = true;
            this.rdbAutomaticMonitoring.Text = "Automatic monitoring";
            this.rdbAutomaticMonitoring.UseVisualStyleBackColor = true;
            // 
            // lblInputFolder
            // 
            this.lblInputFolder.AutoSize = true;
            this.lblInputFolder.Location = new System.Drawing.Point(12, 223);
            this.lblInputFolder.Name = "lblInputFolder";
            this.lblInputFolder.Size = new System.Drawing.Size(227, 13);
            this.lblInputFolder.TabIndex = 24;
            this.lblInputFolder.Text = "Input folder to check for automatic operation:";
            // 
            // txtInputFolder
            // 
            this.txtInputFolder.Location = new System.Drawing.Point(11, 244);
            this.txtInputFolder.Name = "txtInputFolder";
            this.txtInputFolder.ReadOnly = true;
            this.txtInputFolder.Size = new System.Drawing.Size(301, 21);
            this.txtInputFolder.TabIndex = 3;
            // 
            // btnBrowseChkAutoOperation
            // 
            this.btnBrowseChkAutoOperation.Location = new System.Drawing.Point(321, 243);
            this.btnBrowseChkAutoOperation.Name = "btnBrowseChkAutoOperation";
            this.btnBrowseChkAutoOperation.Size = new System.Drawing.Size(85, 23);
            this.btnBrowseChkAutoOperation.TabIndex = 4;
            this.btnBrowseChkAutoOperation.Text = "Browse";
            this.btnBrowseChkAutoOperation.UseVisualStyleBackColor = true;
            this.btnBrowseChkAutoOperation.Click += new System.EventHandler(this.btnBrowseChkAutoOperation_Click);
            // 
            // chkDocFullPath
            // 
            this.chkDocFullPath.AutoSize = true;
            this.chkDocFullPath.Location = new System.Drawing.Point(29, 188);
            this.chkDocFullPath.Name = "chkDocFullPath";
            this.chkDocFullPath.Size = new System.Drawing.Size(251, 17);
            this.chkDocFullPath.TabIndex = 9;
            this.chkDocFullPath.Text = "Display full document path in Manual Originator";
            this.chkDocFullPath.UseVisualStyleBackColor = true;
            // 
            // lblDefaultDocForOriginator
            // 
            this.lblDefaultDocForOriginator.AutoSize = true;
            this.lblDefaultDocForOriginator.Location = new System.Drawing.Point(11, 131);
            this.lblDefaultDocForOriginator.Name = "lblDefaultDocForOriginator";
            this.lblDefaultDocForOriginator.Size = new System.Drawing.Size(286, 13);
            this.lblDefaultDocForOriginator.TabIndex = 15;
            this.lblDefaultDocForOriginator.Text = "Default document in selection folder for manual operation:";
            // 
            // lblSelectionFolder
            // 
            this.lblSelectionFolder.AutoSize = true;
            this.lblSelectionFolder.Location = new System.Drawing.Point(11, 75);
            this.lblSelectionFolder.Name = "lblSelectionFolder";
            this.lblSelectionFolder.Size = new System.Drawing.Size(188, 13);
            this.lblSelectionFolder.TabIndex = 15;
            this.lblSelectionFolder.Text = "Selection folder for manual operation:";
            // 
            // txtDefaultDocForOriginator
            // 
            this.txtDefaultDocForOriginator.Location = new System.Drawing.Point(11, 155);
            this.txtDefaultDocForOriginator.Name = "txtDefaultDocForOriginator";
            this.txtDefaultDocForOriginator.ReadOnly = true;
            this.txtDefaultDocForOriginator.Size = new System.Drawing.Size(301, 21);
            this.txtDefaultDocForOriginator.TabIndex = 7;
            // 
            // btnDefaultDocForOriginator
            // 
            this.btnDefaultDocForOriginator.Location = new System.Drawing.Point(321, 154);
            this.btnDefaultDocForOriginator.Name = "btnDefaultDocForOriginator";
            this.btnDefaultDocForOriginator.Size = new System.Drawing.Size(85, 23);
            this.btnDefaultDocForOriginator.TabIndex = 8;
            this.btnDefaultDocForOriginator.Text = "Browse";
            this.btnDefaultDocForOriginator.UseVisualStyleBackColor = true;
            this.btnDefaultDocForOriginator.Click += new System.EventHandler(this.btnSelDefaultOriginator_Click);
            // 
            // txtSelectionFolder
            // 
            this.txtSelectionFolder.Location = new System.Drawing.Point(11, 96);
            this.txtSelectionFolder.Name = "txtSelectionFolder";
            this.txtSelectionFolder.ReadOnly = true;
            this.txtSelectionFolder.Size = new System.Drawing.Size(301, 21);
            this.txtSelectionFolder.TabIndex = 5;
            // 
            // btnBrowseSelectFolder
            // 
            this.btnBrowseSelectFolder.Location = new System.Drawing.Point(320, 95);
            this.btnBrowseSelectFolder.Name = "btnBrowseSelectFolder";
            this.btnBrowseSelectFolder.Size = new System.Drawing.Size(85, 23);
            this.btnBrowseSelectFolder.TabIndex = 6;
            this.btnBrowseSelectFolder.Text = "Browse";
            this.btnBrowseSelectFolder.UseVisualStyleBackColor = true;
            this.btnBrowseSelectFolder.Click += new System.EventHandler(this.btnBrowseSelectFolder_Click);
            // 
            // lblStorageFolder
            // 
            this.lblStorageFolder.AutoSize = true;
            this.lblStorageFolder.Location = new System.Drawing.Point(11, 21);
            this.lblStorageFolder.Name = "lblStorageFolder";
            this.lblStorageFolder.Size = new System.Drawing.Size(186, 13);
            this.lblStorageFolder.TabIndex = 12;
            this.lblStorageFolder.Text = "Storage folder for signed documents:";
            // 
            // txtSaveFolder
            // 
            this.txtSaveFolder.Location = new System.Drawing.Point(11, 40);
            this.txtSaveFolder.Name = "txtSaveFolder";
            this.txtSaveFolder.ReadOnly = true;
            this.txtSaveFolder.Size = new System.Drawing.Size(301, 21);
            this.txtSaveFolder.TabIndex = 1;
            // 
            // btnBrowseSaveFolder
            // 
            this.btnBrowseSaveFolder.Location = new System.Drawing.Point(320, 39);
            this.btnBrowseSaveFolder.Name = "btnBrowseSaveFolder";
            this.btnBrowseSaveFolder.Size = new System.Drawing.Size(85, 23);
            this.btnBrowseSaveFolder.TabIndex = 2;
            this.btnBrowseSaveFolder.Text = "Browse";
            this.btnBrowseSaveFolder.UseVisualStyleBackColor = true;
            this.btnBrowseSaveFolder.Click += new System.EventHandler(this.btnBrowseSaveFolder_Click);
            // 
            // tabAdministrator
            // 
            this.tabAdministrator.Controls.Add(this.tabDocumentOptions);
            this.tabAdministrator.Controls.Add(this.tabFileNaming);
            this.tabAdministrator.Controls.Add(this.tabOperator);
            this.tabAdministrator.Controls.Add(this.tabSigner);
            this.tabAdministrator.Controls.Add(this.tabIdleDisplay);
            this.tabAdministrator.Controls.Add(this.tabAbout);
            this.tabAdministrator.Location = new System.Drawing.Point(15, 9);
            this.tabAdministrator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabAdministrator.Name = "tabAdministrator";
            this.tabAdministrator.SelectedIndex = 0;
            this.tabAdministrator.Size = new System.Drawing.Size(494, 546);
            this.tabAdministrator.TabIndex = 1;
            // 
            // tabFileNaming
            // 
            this.tabFileNaming.Controls.Add(this.rdoOrgDocName);
            this.tabFileNaming.Controls.Add(this.lblDocNameMaxLimit);
            this.tabFileNaming.Controls.Add(this.lblRoomNumMaxLimit);
            this.tabFileNaming.Controls.Add(this.lblLastNameMaxLimit);
            this.tabFileNaming.Controls.Add(this.lblFirstNameMaxLimit);
            this.tabFileNaming.Controls.Add(this.lblFieldRequired);
            this.tabFileNaming.Controls.Add(this.txtRoomNumber);
            this.tabFileNaming.Controls.Add(this.txtLastName);
            this.tabFileNaming.Controls.Add(this.txtFirstName);
            this.tabFileNaming.Controls.Add(this.lblStandardDocName);
            this.tabFileNaming.Controls.Add(this.txtDocName);
            this.tabFileNaming.Controls.Add(this.rdoStandardName);
            this.tabFileNaming.Controls.Add(this.rdoOperatorEnter);
            this.tabFileNaming.Location = new System.Drawing.Point(4, 22);
            this.tabFileNaming.Name = "tabFileNaming";
            this.tabFileNaming.Size = new System.Drawing.Size(486, 520);
            this.tabFileNaming.TabIndex = 5;
            this.tabFileNaming.Text = "File Naming";
            this.tabFileNaming.UseVisualStyleBackColor = true;
            // 
            // rdoOrgDocName
            // 
            this.rdoOrgDocName.AutoSize = true;
            this.rdoOrgDocName.Location = new System.Drawing.Point(31, 316);
            this.rdoOrgDocName.Name = "rdoOrgDocName";
            this.rdoOrgDocName.Size = new System.Drawing.Size(159, 17);
            this.rdoOrgDocName.TabIndex = 41;
            this.rdoOrgDocName.Text = "Use original document name";
            this.rdoOrgDocName.UseVisualStyleBackColor = true;
            this.rdoOrgDocName.CheckedChanged += new System.EventHandler(this.rdoOrgDocName_CheckedChanged);
            // 
            // lblDocNameMaxLimit
            // 
            this.lblDocNameMaxLimit.AutoSize = true;
            this.lblDocNameMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocNameMaxLimit.Location = new System.Drawing.Point(366, 279);
            this.lblDocNameMaxLimit.Name = "lblDocNameMaxLimit";
            this.lblDocNameMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblDocNameMaxLimit.TabIndex = 40;
            this.lblDocNameMaxLimit.Text = "(max 50)";
            // 
            // lblRoomNumMaxLimit
            // 
            this.lblRoomNumMaxLimit.AutoSize = true;
            this.lblRoomNumMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoomNumMaxLimit.Location = new System.Drawing.Point(366, 165);
            this.lblRoomNumMaxLimit.Name = "lblRoomNumMaxLimit";
            this.lblRoomNumMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblRoomNumMaxLimit.TabIndex = 39;
            this.lblRoomNumMaxLimit.Text = "(max 15)";
            // 
            // lblLastNameMaxLimit
            // 
            this.lblLastNameMaxLimit.AutoSize = true;
            this.lblLastNameMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastNameMaxLimit.Location = new System.Drawing.Point(366, 127);
            this.lblLastNameMaxLimit.Name = "lblLastNameMaxLimit";
            this.lblLastNameMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblLastNameMaxLimit.TabIndex = 38;
            this.lblLastNameMaxLimit.Text = "(max 15)";
            // 
            // lblFirstNameMaxLimit
            // 
            this.lblFirstNameMaxLimit.AutoSize = true;
            this.lblFirstNameMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstNameMaxLimit.Location = new System.Drawing.Point(366, 89);
            this.lblFirstNameMaxLimit.Name = "lblFirstNameMaxLimit";
            this.lblFirstNameMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblFirstNameMaxLimit.TabIndex = 37;
            this.lblFirstNameMaxLimit.Text = "(max 15)";
            // 
            // lblFieldRequired
            // 
            this.lblFieldRequired.AutoSize = true;
            this.lblFieldRequired.Location = new System.Drawing.Point(48, 60);
            this.lblFieldRequired.Name = "lblFieldRequired";
            this.lblFieldRequired.Size = new System.Drawing.Size(155, 13);
            this.lblFieldRequired.TabIndex = 36;
            this.lblFieldRequired.Text = "Fields required to name the file";
            // 
            // txtRoomNumber
            // 
            this.txtRoomNumber.Location = new System.Drawing.Point(79, 161);
            this.txtRoomNumber.MaxLength = 15;
            this.txtRoomNumber.Name = "txtRoomNumber";
            this.txtRoomNumber.Size = new System.Drawing.Size(281, 21);
            this.txtRoomNumber.TabIndex = 4;
            this.txtRoomNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRoomNumber_KeyPress);
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(79, 123);
            this.txtLastName.MaxLength = 15;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(281, 21);
            this.txtLastName.TabIndex = 3;
            this.txtLastName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLastName_KeyPress);
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(79, 85);
            this.txtFirstName.MaxLength = 15;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(281, 21);
            this.txtFirstName.TabIndex = 2;
            this.txtFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFirstName_KeyPress);
            // 
            // lblStandardDocName
            // 
            this.lblStandardDocName.AutoSize = true;
            this.lblStandardDocName.Location = new System.Drawing.Point(48, 252);
            this.lblStandardDocName.Name = "lblStandardDocName";
            this.lblStandardDocName.Size = new System.Drawing.Size(85, 13);
            this.lblStandardDocName.TabIndex = 32;
            this.lblStandardDocName.Text = "Document Name";
            // 
            // txtDocName
            // 
            this.txtDocName.Location = new System.Drawing.Point(79, 275);
            this.txtDocName.MaxLength = 50;
            this.txtDocName.Name = "txtDocName";
            this.txtDocName.Size = new System.Drawing.Size(281, 21);
            this.txtDocName.TabIndex = 6;
            this.txtDocName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDocName_KeyPress);
            // 
            // rdoStandardName
            // 
            this.rdoStandardName.AutoSize = true;
            this.rdoStandardName.Location = new System.Drawing.Point(31, 224);
            this.rdoStandardName.Name = "rdoStandardName";
            this.rdoStandardName.Size = new System.Drawing.Size(189, 17);
            this.rdoStandardName.TabIndex = 5;
            this.rdoStandardName.Text = "Use standard name for each client";
            this.rdoStandardName.UseVisualStyleBackColor = true;
            this.rdoStandardName.CheckedChanged += new System.EventHandler(this.rdoStandardName_CheckedChanged);
            // 
            // rdoOperatorEnter
            // 
            this.rdoOperatorEnter.AutoSize = true;
            this.rdoOperatorEnter.Checked = true;
            this.rdoOperatorEnter.Location = new System.Drawing.Point(31, 31);
            this.rdoOperatorEnter.Name = "rdoOperatorEnter";
            this.rdoOperatorEnter.Size = new System.Drawing.Size(231, 17);
            this.rdoOperatorEnter.TabIndex = 1;
            this.rdoOperatorEnter.TabStop = true;
            this.rdoOperatorEnter.Text = "Operator enters information for each client";
            this.rdoOperatorEnter.UseVisualStyleBackColor = true;
            this.rdoOperatorEnter.CheckedChanged += new System.EventHandler(this.rdoOperatorEnter_CheckedChanged);
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.grpVersionDetails);
            this.tabAbout.Location = new System.Drawing.Point(4, 22);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabAbout.Size = new System.Drawing.Size(486, 520);
            this.tabAbout.TabIndex = 4;
            this.tabAbout.Text = "About";
            this.tabAbout.UseVisualStyleBackColor = true;
            // 
            // grpVersionDetails
            // 
            this.grpVersionDetails.Controls.Add(this.lblVersion);
            this.grpVersionDetails.Controls.Add(this.lblCopyRight);
            this.grpVersionDetails.Controls.Add(this.lblProductName);
            this.grpVersionDetails.Location = new System.Drawing.Point(6, 15);
            this.grpVersionDetails.Name = "grpVersionDetails";
            this.grpVersionDetails.Size = new System.Drawing.Size(440, 162);
            this.grpVersionDetails.TabIndex = 0;
            this.grpVersionDetails.TabStop = false;
            this.grpVersionDetails.Text = "Information";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.Location = new System.Drawing.Point(40, 63);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(56, 16);
            this.lblVersion.TabIndex = 4;
            this.lblVersion.Text = "Version:";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.AutoSize = true;
            this.lblCopyRight.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyRight.Location = new System.Drawing.Point(40, 88);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new System.Drawing.Size(78, 16);
            this.lblCopyRight.TabIndex = 2;
            this.lblCopyRight.Text = "lblCopyRight";
            this.lblCopyRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductName.Location = new System.Drawing.Point(40, 37);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(141, 16);
            this.lblProductName.TabIndex = 0;
            this.lblProductName.Text = "pDoc Annotator Duo";
            this.lblProductName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnApply
            // 
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnApply.Location = new System.Drawing.Point(68, 573);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(96, 28);
            this.btnApply.TabIndex = 26;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(210, 573);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(96, 28);
            this.btnOK.TabIndex = 27;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(350, 573);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 28);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabIdleDisplay
            // 
            this.tabIdleDisplay.Controls.Add(this.grpDisplay);
            this.tabIdleDisplay.Location = new System.Drawing.Point(4, 22);
            this.tabIdleDisplay.Name = "tabIdleDisplay";
            this.tabIdleDisplay.Size = new System.Drawing.Size(486, 520);
            this.tabIdleDisplay.TabIndex = 7;
            this.tabIdleDisplay.Text = "Idle Display";
            this.tabIdleDisplay.UseVisualStyleBackColor = true;
            // 
            // grpDisplay
            // 
            this.grpDisplay.Controls.Add(this.txtImageFloderPath);
            this.grpDisplay.Controls.Add(this.rdoNone);
            this.grpDisplay.Controls.Add(this.chkDisplayVideoPlayerBar);
            this.grpDisplay.Controls.Add(this.txtImagesTimeInterval);
            this.grpDisplay.Controls.Add(this.lblDisplayTimePeriod);
            this.grpDisplay.Controls.Add(this.btnBrowseVideo);
            this.grpDisplay.Controls.Add(this.txtVideoPath);
            this.grpDisplay.Controls.Add(this.rdoVideoScreen);
            this.grpDisplay.Controls.Add(this.btnBrowseImages);
            this.grpDisplay.Controls.Add(this.rdoImageScreen);
            this.grpDisplay.Controls.Add(this.rdoInfoScreen);
            this.grpDisplay.Location = new System.Drawing.Point(19, 13);
            this.grpDisplay.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpDisplay.Name = "grpDisplay";
            this.grpDisplay.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpDisplay.Size = new System.Drawing.Size(427, 263);
            this.grpDisplay.TabIndex = 4;
            this.grpDisplay.TabStop = false;
            this.grpDisplay.Text = "Idle Display";
            // 
            // txtImageFloderPath
            // 
            this.txtImageFloderPath.AcceptsReturn = true;
            this.txtImageFloderPath.BackColor = System.Drawing.SystemColors.Control;
            this.txtImageFloderPath.Enabled = false;
            this.txtImageFloderPath.Location = new System.Drawing.Point(22, 104);
            this.txtImageFloderPath.Name = "txtImageFloderPath";
            this.txtImageFloderPath.Size = new System.Drawing.Size(311, 21);
            this.txtImageFloderPath.TabIndex = 4;
            this.txtImageFloderPath.TabStop = false;
            // 
            // rdoNone
            // 
            this.rdoNone.AutoSize = true;
            this.rdoNone.Location = new System.Drawing.Point(22, 25);
            this.rdoNone.Name = "rdoNone";
            this.rdoNone.Size = new System.Drawing.Size(201, 17);
            this.rdoNone.TabIndex = 1;
            this.rdoNone.Text = "None (Default Windows Background)";
            this.rdoNone.UseVisualStyleBackColor = true;
            this.rdoNone.CheckedChanged += new System.EventHandler(this.rdoNone_CheckedChanged);
            // 
            // chkDisplayVideoPlayerBar
            // 
            this.chkDisplayVideoPlayerBar.AutoSize = true;
            this.chkDisplayVideoPlayerBar.Checked = true;
            this.chkDisplayVideoPlayerBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDisplayVideoPlayerBar.Enabled = false;
            this.chkDisplayVideoPlayerBar.Location = new System.Drawing.Point(22, 237);
            this.chkDisplayVideoPlayerBar.Name = "chkDisplayVideoPlayerBar";
            this.chkDisplayVideoPlayerBar.Size = new System.Drawing.Size(141, 17);
            this.chkDisplayVideoPlayerBar.TabIndex = 10;
            this.chkDisplayVideoPlayerBar.Text = "Display video player bar";
            this.chkDisplayVideoPlayerBar.UseVisualStyleBackColor = true;
            // 
            // txtImagesTimeInterval
            // 
            this.txtImagesTimeInterval.Location = new System.Drawing.Point(297, 136);
            this.txtImagesTimeInterval.MaxLength = 3;
            this.txtImagesTimeInterval.Name = "txtImagesTimeInterval";
            this.txtImagesTimeInterval.Size = new System.Drawing.Size(32, 21);
            this.txtImagesTimeInterval.TabIndex = 6;
            this.txtImagesTimeInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtImagesTimeInterval_KeyPress);
            // 
            // lblDisplayTimePeriod
            // 
            this.lblDisplayTimePeriod.AutoSize = true;
            this.lblDisplayTimePeriod.Location = new System.Drawing.Point(62, 139);
            this.lblDisplayTimePeriod.Name = "lblDisplayTimePeriod";
            this.lblDisplayTimePeriod.Size = new System.Drawing.Size(229, 13);
            this.lblDisplayTimePeriod.TabIndex = 13;
            this.lblDisplayTimePeriod.Text = "Time period to display each image (in seconds)";
            // 
            // btnBrowseVideo
            // 
            this.btnBrowseVideo.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnBrowseVideo.Enabled = false;
            this.btnBrowseVideo.Location = new System.Drawing.Point(344, 202);
            this.btnBrowseVideo.Name = "btnBrowseVideo";
            this.btnBrowseVideo.Size = new System.Drawing.Size(74, 25);
            this.btnBrowseVideo.TabIndex = 9;
            this.btnBrowseVideo.Text = "Browse";
            this.btnBrowseVideo.UseVisualStyleBackColor = true;
            this.btnBrowseVideo.Click += new System.EventHandler(this.btnBrowseVideo_Click);
            // 
            // txtVideoPath
            // 
            this.txtVideoPath.Enabled = false;
            this.txtVideoPath.Location = new System.Drawing.Point(22, 204);
            this.txtVideoPath.Name = "txtVideoPath";
            this.txtVideoPath.ReadOnly = true;
            this.txtVideoPath.Size = new System.Drawing.Size(311, 21);
            this.txtVideoPath.TabIndex = 8;
            this.txtVideoPath.TabStop = false;
            // 
            // rdoVideoScreen
            // 
            this.rdoVideoScreen.AutoSize = true;
            this.rdoVideoScreen.Location = new System.Drawing.Point(22, 177);
            this.rdoVideoScreen.Name = "rdoVideoScreen";
            this.rdoVideoScreen.Size = new System.Drawing.Size(51, 17);
            this.rdoVideoScreen.TabIndex = 7;
            this.rdoVideoScreen.Text = "Video";
            this.rdoVideoScreen.UseVisualStyleBackColor = true;
            this.rdoVideoScreen.CheckedChanged += new System.EventHandler(this.rdoVideoScreen_CheckedChanged);
            // 
            // btnBrowseImages
            // 
            this.btnBrowseImages.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnBrowseImages.Location = new System.Drawing.Point(344, 102);
            this.btnBrowseImages.Name = "btnBrowseImages";
            this.btnBrowseImages.Size = new System.Drawing.Size(74, 25);
            this.btnBrowseImages.TabIndex = 5;
            this.btnBrowseImages.Text = "Browse";
            this.btnBrowseImages.UseVisualStyleBackColor = true;
            this.btnBrowseImages.Click += new System.EventHandler(this.btnBrowseImages_Click);
            // 
            // rdoImageScreen
            // 
            this.rdoImageScreen.AutoSize = true;
            this.rdoImageScreen.Checked = true;
            this.rdoImageScreen.Location = new System.Drawing.Point(22, 77);
            this.rdoImageScreen.Name = "rdoImageScreen";
            this.rdoImageScreen.Size = new System.Drawing.Size(60, 17);
            this.rdoImageScreen.TabIndex = 3;
            this.rdoImageScreen.TabStop = true;
            this.rdoImageScreen.Text = "Images";
            this.rdoImageScreen.UseVisualStyleBackColor = true;
            this.rdoImageScreen.CheckedChanged += new System.EventHandler(this.rdoImageScreen_CheckedChanged);
            // 
            // rdoInfoScreen
            // 
            this.rdoInfoScreen.AutoSize = true;
            this.rdoInfoScreen.Location = new System.Drawing.Point(22, 50);
            this.rdoInfoScreen.Name = "rdoInfoScreen";
            this.rdoInfoScreen.Size = new System.Drawing.Size(117, 17);
            this.rdoInfoScreen.TabIndex = 2;
            this.rdoInfoScreen.Text = "Information Screen";
            this.rdoInfoScreen.UseVisualStyleBackColor = true;
            this.rdoInfoScreen.CheckedChanged += new System.EventHandler(this.rdoInfoScreen_CheckedChanged);
            // 
            // tabOperator
            // 
            this.tabOperator.Controls.Add(this.grpOptConfirmation);
            this.tabOperator.Controls.Add(this.grpDocPrinting);
            this.tabOperator.Controls.Add(this.grpDocDisplayOption);
            this.tabOperator.Location = new System.Drawing.Point(4, 22);
            this.tabOperator.Name = "tabOperator";
            this.tabOperator.Size = new System.Drawing.Size(486, 520);
            this.tabOperator.TabIndex = 6;
            this.tabOperator.Text = "Operator";
            this.tabOperator.UseVisualStyleBackColor = true;
            // 
            // grpOptConfirmation
            // 
            this.grpOptConfirmation.Controls.Add(this.chkCancelledDocument);
            this.grpOptConfirmation.Controls.Add(this.rdoOptHide);
            this.grpOptConfirmation.Controls.Add(this.rdoOptAuto);
            this.grpOptConfirmation.Controls.Add(this.rdoOptManual);
            this.grpOptConfirmation.Controls.Add(this.label7);
            this.grpOptConfirmation.Location = new System.Drawing.Point(15, 309);
            this.grpOptConfirmation.Name = "grpOptConfirmation";
            this.grpOptConfirmation.Size = new System.Drawing.Size(451, 182);
            this.grpOptConfirmation.TabIndex = 10;
            this.grpOptConfirmation.TabStop = false;
            this.grpOptConfirmation.Text = "Operator Confirmation";
            // 
            // chkCancelledDocument
            // 
            this.chkCancelledDocument.AutoSize = true;
            this.chkCancelledDocument.Location = new System.Drawing.Point(25, 151);
            this.chkCancelledDocument.Name = "chkCancelledDocument";
            this.chkCancelledDocument.Size = new System.Drawing.Size(322, 17);
            this.chkCancelledDocument.TabIndex = 13;
            this.chkCancelledDocument.Text = "Require manual operator confirmation of cancelled documents";
            this.chkCancelledDocument.UseVisualStyleBackColor = true;
            // 
            // rdoOptHide
            // 
            this.rdoOptHide.AutoSize = true;
            this.rdoOptHide.Location = new System.Drawing.Point(25, 113);
            this.rdoOptHide.Name = "rdoOptHide";
            this.rdoOptHide.Size = new System.Drawing.Size(368, 17);
            this.rdoOptHide.TabIndex = 12;
            this.rdoOptHide.TabStop = true;
            this.rdoOptHide.Text = "Do not display operator confirmation window, and confirm automatically";
            this.rdoOptHide.UseVisualStyleBackColor = true;
            // 
            // rdoOptAuto
            // 
            this.rdoOptAuto.AutoSize = true;
            this.rdoOptAuto.Location = new System.Drawing.Point(25, 90);
            this.rdoOptAuto.Name = "rdoOptAuto";
            this.rdoOptAuto.Size = new System.Drawing.Size(334, 17);
            this.rdoOptAuto.TabIndex = 11;
            this.rdoOptAuto.TabStop = true;
            this.rdoOptAuto.Text = "Display operator confirmation window, and confirm automatically";
            this.rdoOptAuto.UseVisualStyleBackColor = true;
            // 
            // rdoOptManual
            // 
            this.rdoOptManual.AutoSize = true;
            this.rdoOptManual.Location = new System.Drawing.Point(25, 67);
            this.rdoOptManual.Name = "rdoOptManual";
            this.rdoOptManual.Size = new System.Drawing.Size(411, 17);
            this.rdoOptManual.TabIndex = 10;
            this.rdoOptManual.TabStop = true;
            this.rdoOptManual.Text = "Display operator confirmation window, and require manual operator confirmation";
            this.rdoOptManual.UseVisualStyleBackColor = true;
            this.rdoOptManual.CheckedChanged += new System.EventHandler(this.rdoOptManual_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(22, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(409, 36);
            this.label7.TabIndex = 0;
            this.label7.Text = "When using the Automatic Originator in the case where no other operator entry is required after the signer completes the document";
            // 
            // grpDocPrinting
            // 
            this.grpDocPrinting.Controls.Add(this.chkDisplayPrintDialog);
            this.grpDocPrinting.Controls.Add(this.rdoPrintAlways);
            this.grpDocPrinting.Controls.Add(this.rdoPrintAsk);
            this.grpDocPrinting.Controls.Add(this.rdoPrintNever);
            this.grpDocPrinting.Location = new System.Drawing.Point(15, 128);
            this.grpDocPrinting.Name = "grpDocPrinting";
            this.grpDocPrinting.Size = new System.Drawing.Size(451, 163);
            this.grpDocPrinting.TabIndex = 1;
            this.grpDocPrinting.TabStop = false;
            this.grpDocPrinting.Text = "Document Printing";
            // 
            // chkDisplayPrintDialog
            // 
            this.chkDisplayPrintDialog.AutoSize = true;
            this.chkDisplayPrintDialog.Location = new System.Drawing.Point(25, 132);
            this.chkDisplayPrintDialog.Name = "chkDisplayPrintDialog";
            this.chkDisplayPrintDialog.Size = new System.Drawing.Size(190, 17);
            this.chkDisplayPrintDialog.TabIndex = 3;
            this.chkDisplayPrintDialog.Text = "Display print dialog before printing";
            this.chkDisplayPrintDialog.UseVisualStyleBackColor = true;
            // 
            // rdoPrintAlways
            // 
            this.rdoPrintAlways.AutoSize = true;
            this.rdoPrintAlways.Location = new System.Drawing.Point(25, 87);
            this.rdoPrintAlways.Name = "rdoPrintAlways";
            this.rdoPrintAlways.Size = new System.Drawing.Size(168, 17);
            this.rdoPrintAlways.TabIndex = 2;
            this.rdoPrintAlways.TabStop = true;
            this.rdoPrintAlways.Text = "Always print signed document";
            this.rdoPrintAlways.UseVisualStyleBackColor = true;
            this.rdoPrintAlways.CheckedChanged += new System.EventHandler(this.rdoPrintAlways_CheckedChanged);
            // 
            // rdoPrintAsk
            // 
            this.rdoPrintAsk.AutoSize = true;
            this.rdoPrintAsk.Location = new System.Drawing.Point(25, 60);
            this.rdoPrintAsk.Name = "rdoPrintAsk";
            this.rdoPrintAsk.Size = new System.Drawing.Size(243, 17);
            this.rdoPrintAsk.TabIndex = 1;
            this.rdoPrintAsk.TabStop = true;
            this.rdoPrintAsk.Text = "Ask Operator about printing signed document";
            this.rdoPrintAsk.UseVisualStyleBackColor = true;
            this.rdoPrintAsk.CheckedChanged += new System.EventHandler(this.rdoPrintAsk_CheckedChanged);
            // 
            // rdoPrintNever
            // 
            this.rdoPrintNever.AutoSize = true;
            this.rdoPrintNever.Location = new System.Drawing.Point(25, 32);
            this.rdoPrintNever.Name = "rdoPrintNever";
            this.rdoPrintNever.Size = new System.Drawing.Size(163, 17);
            this.rdoPrintNever.TabIndex = 0;
            this.rdoPrintNever.TabStop = true;
            this.rdoPrintNever.Text = "Never print signed document";
            this.rdoPrintNever.UseVisualStyleBackColor = true;
            // 
            // grpDocDisplayOption
            // 
            this.grpDocDisplayOption.Controls.Add(this.chkDisreceivedPDF);
            this.grpDocDisplayOption.Controls.Add(this.chkDisplayPushedPDF);
            this.grpDocDisplayOption.Location = new System.Drawing.Point(15, 15);
            this.grpDocDisplayOption.Name = "grpDocDisplayOption";
            this.grpDocDisplayOption.Size = new System.Drawing.Size(451, 92);
            this.grpDocDisplayOption.TabIndex = 0;
            this.grpDocDisplayOption.TabStop = false;
            this.grpDocDisplayOption.Text = "Document Display on Operator Screen";
            // 
            // chkDisreceivedPDF
            // 
            this.chkDisreceivedPDF.AutoSize = true;
            this.chkDisreceivedPDF.Location = new System.Drawing.Point(25, 54);
            this.chkDisreceivedPDF.Name = "chkDisreceivedPDF";
            this.chkDisreceivedPDF.Size = new System.Drawing.Size(246, 17);
            this.chkDisreceivedPDF.TabIndex = 13;
            this.chkDisreceivedPDF.Text = "Display received PDF in read-only pDoc Signer";
            this.chkDisreceivedPDF.UseVisualStyleBackColor = true;
            // 
            // chkDisplayPushedPDF
            // 
            this.chkDisplayPushedPDF.AutoSize = true;
            this.chkDisplayPushedPDF.Location = new System.Drawing.Point(25, 29);
            this.chkDisplayPushedPDF.Name = "chkDisplayPushedPDF";
            this.chkDisplayPushedPDF.Size = new System.Drawing.Size(240, 17);
            this.chkDisplayPushedPDF.TabIndex = 12;
            this.chkDisplayPushedPDF.Text = "Display pushed PDF in read-only pDoc Signer";
            this.chkDisplayPushedPDF.UseVisualStyleBackColor = true;
            // 
            // tabSigner
            // 
            this.tabSigner.Controls.Add(this.grpScrollBarWidth);
            this.tabSigner.Controls.Add(this.grpSigningSession);
            this.tabSigner.Controls.Add(this.grpConfirmation);
            this.tabSigner.Controls.Add(this.grpPencil);
            this.tabSigner.Location = new System.Drawing.Point(4, 22);
            this.tabSigner.Name = "tabSigner";
            this.tabSigner.Padding = new System.Windows.Forms.Padding(3);
            this.tabSigner.Size = new System.Drawing.Size(486, 520);
            this.tabSigner.TabIndex = 3;
            this.tabSigner.Text = "Signer";
            this.tabSigner.UseVisualStyleBackColor = true;
            // 
            // grpScrollBarWidth
            // 
            this.grpScrollBarWidth.Controls.Add(this.lblReboot);
            this.grpScrollBarWidth.Controls.Add(this.rdoNoScroll);
            this.grpScrollBarWidth.Controls.Add(this.txtScrollWidth);
            this.grpScrollBarWidth.Controls.Add(this.rdoScrollWidth);
            this.grpScrollBarWidth.Controls.Add(this.rdoScrollDefaultWidth);
            this.grpScrollBarWidth.Location = new System.Drawing.Point(20, 84);
            this.grpScrollBarWidth.Name = "grpScrollBarWidth";
            this.grpScrollBarWidth.Size = new System.Drawing.Size(427, 109);
            this.grpScrollBarWidth.TabIndex = 8;
            this.grpScrollBarWidth.TabStop = false;
            this.grpScrollBarWidth.Text = "Scroll Bar Width";
            // 
            // lblReboot
            // 
            this.lblReboot.AutoSize = true;
            this.lblReboot.Location = new System.Drawing.Point(206, 79);
            this.lblReboot.Name = "lblReboot";
            this.lblReboot.Size = new System.Drawing.Size(152, 13);
            this.lblReboot.TabIndex = 5;
            this.lblReboot.Text = "(requires restarting computer)";
            // 
            // rdoNoScroll
            // 
            this.rdoNoScroll.AutoSize = true;
            this.rdoNoScroll.Location = new System.Drawing.Point(22, 20);
            this.rdoNoScroll.Name = "rdoNoScroll";
            this.rdoNoScroll.Size = new System.Drawing.Size(189, 17);
            this.rdoNoScroll.TabIndex = 4;
            this.rdoNoScroll.TabStop = true;
            this.rdoNoScroll.Text = "No scroll bar (use scroll icons only)";
            this.rdoNoScroll.UseVisualStyleBackColor = true;
            this.rdoNoScroll.CheckedChanged += new System.EventHandler(this.rdoNoScroll_CheckedChanged);
            // 
            // txtScrollWidth
            // 
            this.txtScrollWidth.Location = new System.Drawing.Point(171, 76);
            this.txtScrollWidth.MaxLength = 2;
            this.txtScrollWidth.Name = "txtScrollWidth";
            this.txtScrollWidth.Size = new System.Drawing.Size(32, 21);
            this.txtScrollWidth.TabIndex = 2;
            this.txtScrollWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtScrollWidth_KeyPress);
            // 
            // rdoScrollWidth
            // 
            this.rdoScrollWidth.AutoSize = true;
            this.rdoScrollWidth.Location = new System.Drawing.Point(22, 78);
            this.rdoScrollWidth.Name = "rdoScrollWidth";
            this.rdoScrollWidth.Size = new System.Drawing.Size(151, 17);
            this.rdoScrollWidth.TabIndex = 1;
            this.rdoScrollWidth.TabStop = true;
            this.rdoScrollWidth.Text = "Scroll bar width (in pixels):";
            this.rdoScrollWidth.UseVisualStyleBackColor = true;
            this.rdoScrollWidth.CheckedChanged += new System.EventHandler(this.rdoScrollWidth_CheckedChanged);
            // 
            // rdoScrollDefaultWidth
            // 
            this.rdoScrollDefaultWidth.AutoSize = true;
            this.rdoScrollDefaultWidth.Location = new System.Drawing.Point(22, 48);
            this.rdoScrollDefaultWidth.Name = "rdoScrollDefaultWidth";
            this.rdoScrollDefaultWidth.Size = new System.Drawing.Size(142, 17);
            this.rdoScrollDefaultWidth.TabIndex = 0;
            this.rdoScrollDefaultWidth.TabStop = true;
            this.rdoScrollDefaultWidth.Text = "Default width (17 pixels)";
            this.rdoScrollDefaultWidth.UseVisualStyleBackColor = true;
            this.rdoScrollDefaultWidth.CheckedChanged += new System.EventHandler(this.rdoScrollDefaultWidth_CheckedChanged);
            // 
            // grpSigningSession
            // 
            this.grpSigningSession.Controls.Add(this.lblMinutes);
            this.grpSigningSession.Controls.Add(this.txtSigningSessionTimeOut);
            this.grpSigningSession.Controls.Add(this.lblSigningSession);
            this.grpSigningSession.Location = new System.Drawing.Point(20, 206);
            this.grpSigningSession.Name = "grpSigningSession";
            this.grpSigningSession.Size = new System.Drawing.Size(427, 64);
            this.grpSigningSession.TabIndex = 7;
            this.grpSigningSession.TabStop = false;
            this.grpSigningSession.Text = "Signing Session";
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(352, 29);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(44, 13);
            this.lblMinutes.TabIndex = 23;
            this.lblMinutes.Text = "Minutes";
            // 
            // txtSigningSessionTimeOut
            // 
            this.txtSigningSessionTimeOut.Location = new System.Drawing.Point(312, 25);
            this.txtSigningSessionTimeOut.MaxLength = 3;
            this.txtSigningSessionTimeOut.Name = "txtSigningSessionTimeOut";
            this.txtSigningSessionTimeOut.Size = new System.Drawing.Size(31, 21);
            this.txtSigningSessionTimeOut.TabIndex = 13;
            // 
            // lblSigningSession
            // 
            this.lblSigningSession.AutoSize = true;
            this.lblSigningSession.Location = new System.Drawing.Point(24, 29);
            this.lblSigningSession.Name = "lblSigningSession";
            this.lblSigningSession.Size = new System.Drawing.Size(288, 13);
            this.lblSigningSession.TabIndex = 22;
            this.lblSigningSession.Text = "Signing session timeout period for GemView Tablet Display:";
            // 
            // grpConfirmation
            // 
            this.grpConfirmation.Controls.Add(this.txtConfirmationMsg);
            this.grpConfirmation.Controls.Add(this.chkConfirmationMsg);
            this.grpConfirmation.Location = new System.Drawing.Point(20, 277);
            this.grpConfirmation.Name = "grpConfirmation";
            this.grpConfirmation.Size = new System.Drawing.Size(427, 114);
            this.grpConfirmation.TabIndex = 6;
            this.grpConfirmation.TabStop = false;
            this.grpConfirmation.Text = "Confirmation Message";
            // 
            // txtConfirmationMsg
            // 
            this.txtConfirmationMsg.Location = new System.Drawing.Point(16, 41);
            this.txtConfirmationMsg.MaxLength = 150;
            this.txtConfirmationMsg.Multiline = true;
            this.txtConfirmationMsg.Name = "txtConfirmationMsg";
            this.txtConfirmationMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtConfirmationMsg.Size = new System.Drawing.Size(393, 57);
            this.txtConfirmationMsg.TabIndex = 15;
            // 
            // chkConfirmationMsg
            // 
            this.chkConfirmationMsg.AutoSize = true;
            this.chkConfirmationMsg.Location = new System.Drawing.Point(16, 18);
            this.chkConfirmationMsg.Name = "chkConfirmationMsg";
            this.chkConfirmationMsg.Size = new System.Drawing.Size(320, 17);
            this.chkConfirmationMsg.TabIndex = 14;
            this.chkConfirmationMsg.Text = "Show the confirmation message when DONE button is tapped";
            this.chkConfirmationMsg.UseVisualStyleBackColor = true;
            this.chkConfirmationMsg.CheckedChanged += new System.EventHandler(this.chkConfirmationMsg_CheckedChanged);
            // 
            // grpPencil
            // 
            this.grpPencil.Controls.Add(this.numUpDownLineWidth);
            this.grpPencil.Controls.Add(this.lblLineWidth);
            this.grpPencil.Controls.Add(this.btnInkColor);
            this.grpPencil.Controls.Add(this.lblLineInkColor);
            this.grpPencil.Controls.Add(this.lblLineColor);
            this.grpPencil.Location = new System.Drawing.Point(20, 14);
            this.grpPencil.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpPencil.Name = "grpPencil";
            this.grpPencil.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpPencil.Size = new System.Drawing.Size(427, 62);
            this.grpPencil.TabIndex = 4;
            this.grpPencil.TabStop = false;
            this.grpPencil.Text = "Pencil";
            // 
            // numUpDownLineWidth
            // 
            this.numUpDownLineWidth.BackColor = System.Drawing.SystemColors.Control;
            this.numUpDownLineWidth.Location = new System.Drawing.Point(291, 25);
            this.numUpDownLineWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDownLineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownLineWidth.Name = "numUpDownLineWidth";
            this.numUpDownLineWidth.Size = new System.Drawing.Size(40, 21);
            this.numUpDownLineWidth.TabIndex = 12;
            this.numUpDownLineWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblLineWidth
            // 
            this.lblLineWidth.AutoSize = true;
            this.lblLineWidth.Location = new System.Drawing.Point(230, 29);
            this.lblLineWidth.Name = "lblLineWidth";
            this.lblLineWidth.Size = new System.Drawing.Size(61, 13);
            this.lblLineWidth.TabIndex = 15;
            this.lblLineWidth.Text = "Line Width:";
            // 
            // btnInkColor
            // 
            this.btnInkColor.Location = new System.Drawing.Point(132, 24);
            this.btnInkColor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnInkColor.Name = "btnInkColor";
            this.btnInkColor.Size = new System.Drawing.Size(53, 23);
            this.btnInkColor.TabIndex = 11;
            this.btnInkColor.Text = "Color";
            this.btnInkColor.UseVisualStyleBackColor = true;
            this.btnInkColor.Click += new System.EventHandler(this.btnInkColor_Click);
            // 
            // lblLineInkColor
            // 
            this.lblLineInkColor.BackColor = System.Drawing.Color.Blue;
            this.lblLineInkColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLineInkColor.Location = new System.Drawing.Point(90, 27);
            this.lblLineInkColor.Name = "lblLineInkColor";
            this.lblLineInkColor.Size = new System.Drawing.Size(28, 17);
            this.lblLineInkColor.TabIndex = 13;
            // 
            // lblLineColor
            // 
            this.lblLineColor.AutoSize = true;
            this.lblLineColor.Location = new System.Drawing.Point(21, 29);
            this.lblLineColor.Name = "lblLineColor";
            this.lblLineColor.Size = new System.Drawing.Size(58, 13);
            this.lblLineColor.TabIndex = 13;
            this.lblLineColor.Text = "Line Color:";
            // 
            // frmpDocAdministrator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 622);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tabAdministrator);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmpDocAdministrator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = CAPTION;
            this.Load += new System.EventHandler(this.frmAdministrator_Load);
            this.tabDocumentOptions.ResumeLayout(false);
            this.grpDocOptions.ResumeLayout(false);
            this.grpDocOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pollingNumericDropDown)).EndInit();
            this.tabAdministrator.ResumeLayout(false);
            this.tabFileNaming.ResumeLayout(false);
            this.tabFileNaming.PerformLayout();
            this.tabOperator.ResumeLayout(false);
            this.grpOptConfirmation.ResumeLayout(false);
            this.grpOptConfirmation.PerformLayout();
            this.grpDocPrinting.ResumeLayout(false);
            this.grpDocPrinting.PerformLayout();
            this.grpDocDisplayOption.ResumeLayout(false);
            this.grpDocDisplayOption.PerformLayout();
            this.tabSigner.ResumeLayout(false);
            this.grpScrollBarWidth.ResumeLayout(false);
            this.grpScrollBarWidth.PerformLayout();
            this.grpSigningSession.ResumeLayout(false);
            this.grpSigningSession.PerformLayout();
            this.grpConfirmation.ResumeLayout(false);
            this.grpConfirmation.PerformLayout();
            this.grpPencil.ResumeLayout(false);
            this.grpPencil.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLineWidth)).EndInit();
            this.tabIdleDisplay.ResumeLayout(false);
            this.grpDisplay.ResumeLayout(false);
            this.grpDisplay.PerformLayout();
            this.tabAbout.ResumeLayout(false);
            this.grpVersionDetails.ResumeLayout(false);
            this.grpVersionDetails.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

       #region Fields

            private System.ComponentModel.IContainer components;
            private TabControl tabAdministrator;
            private TabPage tabSigner;
            private TabPage tabDocumentOptions;
            private TabPage tabFileNaming;
            private GroupBox grpConfirmation;
            private GroupBox grpPencil;
            private GroupBox grpSigningSession;
            private Label lblInputFolder;
            /// <summary>
            /// This box has no KeyPress filter, so any three characters can be typed.
            /// SaveInformation rejects non-numbers and values outside 5 to 720.
            /// </summary>
            private TextBox txtSigningSessionTimeOut;
            private Label lblSigningSession;
            private TextBox txtInputFolder;
            private CheckBox chkDocFullPath;
            private Label lblDefaultDocForOriginator;
            private Label lblSelectionFolder;
            private Label lblStorageFolder;
            private TextBox txtDefaultDocForOriginator;
            private TextBox txtSelectionFolder;
            private TextBox txtSaveFolder;
            private Button btnDefaultDocForOriginator;
            private Button btnBrowseChkAutoOperation;
            private Button btnBrowseSelectFolder;
            private Button btnBrowseSaveFolder;
            private Button btnInkColor;
            /// <summary>
            /// The BackColor of this label is the pen colour that is written back. The designer
            /// starts it blue until LoadSignatureCaptureData replaces it.
            /// </summary>
            private Label lblLineInkColor;
            private Label lblLineColor;
            private Label lblMinutes;
            private GroupBox grpDocOptions;
            private TabPage tabAbout;
            private GroupBox grpVersionDetails;
            private Label lblCopyRight;
            private Label lblProductName;
            private Label lblVersion;
            /// <summary>
            /// This multiline box holds at most 150 characters. Its text is trimmed before it is
            /// written to the DONE message node.
            /// </summary>
            private TextBox txtConfirmationMsg;
            private CheckBox chkConfirmationMsg;
            private Label lblLineWidth;
            /// <summary>
            /// Its range is 1 to 10. A stored width outside that range throws during loading.
            /// </summary>
            private NumericUpDown numUpDownLineWidth;
            private GroupBox grpDocDisplayOption;
            private GroupBox grpDocPrinting;
            private RadioButton rdoPrintNever;
            private CheckBox chkDisreceivedPDF;
            private CheckBox chkDisplayPushedPDF;
            private RadioButton rdoPrintAlways;
            private RadioButton rdoPrintAsk;
            private CheckBox chkDisplayPrintDialog;
            private Button btnApply;
            private Button btnOK;
            private Button btnCancel;
            private TabPage tabOperator;
            private Label lblStandardDocName;
            /// <summary>
            /// MaxLength 50 matches the "(max 50)" label beside it.
            /// </summary>
            private TextBox txtDocName;
            private RadioButton rdoStandardName;
            private RadioButton rdoOperatorEnter;
            private Label lblDocNameMaxLimit;
            private Label lblRoomNumMaxLimit;
            private Label lblLastNameMaxLimit;
            private Label lblFirstNameMaxLimit;
            private Label lblFieldRequired;
            private TextBox txtRoomNumber;
            private TextBox txtLastName;
            /// <summary>
            /// MaxLength 15 matches the "(max 15)" labels beside this box and the last-name and
            /// room boxes.
            /// </summary>
            private TextBox txtFirstName;
            private GroupBox grpOptConfirmation;
            private RadioButton rdoOptHide;
            private RadioButton rdoOptAuto;
            private RadioButton rdoOptManual;
            private Label label7;
            /// <summary>
            /// This checkbox is disabled and cleared while manual confirmation is selected, through
            /// rdoOptManual_CheckedChanged.
            /// </summary>
            private CheckBox chkCancelledDocument;
            private TabPage tabIdleDisplay;
            private GroupBox grpDisplay;
            /// <summary>
            /// This box is editable, not read-only, so a typed folder path is saved as entered
            /// without any check that it exists.
            /// </summary>
            private TextBox txtImageFloderPath;
            private RadioButton rdoNone;
            private CheckBox chkDisplayVideoPlayerBar;
            /// <summary>
            /// MaxLength 3 and the digit filter limit typed input to 0 to 999. SaveInformation
            /// narrows it to 1 to 300.
            /// </summary>
            private TextBox txtImagesTimeInterval;
            private Label lblDisplayTimePeriod;
            private Button btnBrowseVideo;
            /// <summary>
            /// This box is read-only and filled only by the video browse handler or by
            /// LoadVideoImagePaths.
            /// </summary>
            private TextBox txtVideoPath;
            private RadioButton rdoVideoScreen;
            private Button btnBrowseImages;
            private RadioButton rdoImageScreen;
            private RadioButton rdoInfoScreen;
            private RadioButton rdoOrgDocName;
            private GroupBox grpScrollBarWidth;
            private RadioButton rdoScrollWidth;
            private RadioButton rdoScrollDefaultWidth;
            private RadioButton rdoNoScroll;
            /// <summary>
            /// The digit filter and MaxLength 2 bound what can be typed. The 17 to 85 range is
            /// checked only when the custom option is selected.
            /// </summary>
            private TextBox txtScrollWidth;
            private RadioButton rdbPolling;
            /// <summary>
            /// Automatic monitoring is checked in the designer and has no handler. Leaving it runs
            /// only the polling handler.
            /// </summary>
            private RadioButton rdbAutomaticMonitoring;
            private Label lblSeconds;
            /// <summary>
            /// The spinner text is read-only, so its value changes only through the arrows, within
            /// 1 to 10, starting at 3.
            /// </summary>
            private NumericUpDown pollingNumericDropDown;
            private Label lblReboot;
        
        #endregion
    }
}
