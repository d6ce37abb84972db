// Stand-in for AxWMPLib.AxWindowsMediaPlayer, the media player ActiveX control (a renderer, not
// rebuilt): a plain control that shows the name of the file it would play.
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Label, ISupportInitialize
    {
        private string _url = string.Empty;

        public AxWindowsMediaPlayer()
        {
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        public AxHost.State OcxState { get; set; }
        public string uiMode { get; set; }
        public bool stretchToFit { get; set; }
        public Settings settings { get; } = new Settings();

        public string URL
        {
            get { return _url; }
            set { _url = value ?? string.Empty; Text = Path.GetFileName(_url); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public class Settings
        {
            public void setMode(string mode, bool value)
            {
            }
        }
    }
}
