// Stand-in for SigUtil.PenDisplay of the pen display utility library (a device): a pen display is
// connected when the desktop has a second screen. Its name, serial number and monitor number come
// from SigUtil.ini beside SigUtil.dll; the monitor number from dpm_paths in
// CommonApplicationData\Tablet\aiptbl.ini when that file is present.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SigUtil
{
    /// <summary>
    /// Treats a pen display as connected whenever the desktop has two or more screens, ignoring the
    /// TabletDisplays argument; name, serial and monitor number come from key=value ini lines, with
    /// monitor number 1 when missing or unparsable.
    /// </summary>
    public class PenDisplay
    {
        private static readonly string SettingFile = Path.Combine(Path.GetDirectoryName(typeof(PenDisplay).Assembly.Location), "SigUtil.ini");

        public string ManfacturerName { get; private set; }
        public string UniqueID { get; private set; }

        public bool IsPenDisplayConnected(TabletDisplays tabletDisplays)
        {
            if (Screen.AllScreens.Length < 2)
            {
                return false;
            }
            Dictionary<string, string> setting = ReadIni(SettingFile);
            ManfacturerName = setting.TryGetValue("name", out string name) ? name : string.Empty;
            UniqueID = setting.TryGetValue("serial", out string serial) ? serial : string.Empty;
            return true;
        }

        public int GetTDMonitorNumber()
        {
            string tabletIni = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Tablet", "aiptbl.ini");
            Dictionary<string, string> values = File.Exists(tabletIni) ? ReadIni(tabletIni) : new Dictionary<string, string>();
            if (!values.ContainsKey("dpm_paths"))
            {
                values = ReadIni(SettingFile);
            }
            string number = values.TryGetValue("dpm_paths", out string paths) ? paths : values.TryGetValue("monitor", out string monitor) ? monitor : "1";
            return int.TryParse(number, out int monitorNumber) ? monitorNumber : 1;
        }

        private static Dictionary<string, string> ReadIni(string path)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0 && !line.TrimStart().StartsWith(";"))
                    {
                        values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                    }
                }
            }
            return values;
        }
    }
}
