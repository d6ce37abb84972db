/*
 * Starts one instance of the idle home screen and shows it full-screen on a connected pen display,
 * or exits without showing it. Main sets up WinForms and log4net, quits if another process of the
 * same name runs, builds HomeScreen and applies the first argument as its minimized flag. It then
 * reads the encrypted SDK config for the tablet display list, asks PenDisplay whether one is
 * connected, picks a monitor index and fits the form to that monitor's working area.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net.NetworkInformation;
using System.Diagnostics;



using System.Reflection;
using SigUtil;
using log4net;

namespace pDocAnnotatorDuoIdleScreen
{
    static class Program
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            log4net.Config.XmlConfigurator.Configure();
            // The count includes this process, so only a second running copy makes it exceed one.
            if (ProcessFinder.GetProcessesByName("pDocAnnotatorDuoIdleScreen").Length > 1)
            {
                Application.Exit();
            }
            else
            {
                HomeScreen frmHomeScreen=new HomeScreen();
                // Arguments are applied only if the constructor left the form undisposed.
                if (!frmHomeScreen.IsDisposed)
                { 
                    if (args.Length > 0)
                    {
                        // Only the exact string "True" sets the flag; "true" or any other value
                        // clears it.
                        if (args[0] == "True")
                        {
                            frmHomeScreen._isMinimizedArg = true;
                        }
                        else
                        {
                            frmHomeScreen._isMinimizedArg = false;
                        }

                    }
                }
                

                SigUtil.PenDisplay objPenDisplay = new SigUtil.PenDisplay();
                string strAssemblyPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string strConfigFilePath = strAssemblyPath + @"\pDocSDKConfig.enc";

                // Config must be read first because the connection check below depends on the
                // TabletDisplays list it fills.
                ReadConfig objConfig = new ReadConfig();
                objConfig.ReadConfigInfo(strConfigFilePath, "CONFIG_DECRYPTION_KEY_PLACEHOLDER");
                bool isPenDisplayConnected = objPenDisplay.IsPenDisplayConnected(objConfig.TabletDisplays);


                // Stays 0 only on the not-connected branch, where it is never used.
                int valTDmonitor = 0;
                if (isPenDisplayConnected==true)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("HomeScreen Main :: Pen Display connected");
                            }
                            string filePath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Tablet\aiptbl.ini";
                            //Check if the aiptbl.ini file is present in the ProgramData folder Tablets folder, if so, then use value of dpm_paths variable to get D.P. monitor number
                            //else use hardcoded value, as 1.
                            if (File.Exists(filePath))
                            {
                                    valTDmonitor=objPenDisplay.GetTDMonitorNumber();
                            }
                            else
                            {
                                    // For example, with two screens, index 1 selects the second
                                    // entry of Screen.AllScreens.
                                    valTDmonitor = 1;
                            }
                            frmHomeScreen._enableTabletDisplay = true;
                            frmHomeScreen._TabletDisplayName = objPenDisplay.ManfacturerName;
                            Screen[] allScreen = Screen.AllScreens;
                            // The index goes straight into AllScreens, so a single-screen setup
                            // exits instead.
                            if (allScreen.Length > 1)
                            {
                                frmHomeScreen.FormBorderStyle = FormBorderStyle.None;
                                frmHomeScreen.Left = allScreen[valTDmonitor].WorkingArea.Left;
                                frmHomeScreen.Top = allScreen[valTDmonitor].WorkingArea.Top;
                                // Where no window manager applies Maximized (X without one), the
                                // size makes the form fill the monitor all the same.
                                frmHomeScreen.Size = allScreen[valTDmonitor].WorkingArea.Size;
                                // Position and size are set in Normal state with Manual start
                                // position, so the later Maximized state applies on the chosen
                                // monitor.
                                frmHomeScreen.WindowState = FormWindowState.Normal;
                                frmHomeScreen.StartPosition = FormStartPosition.Manual;
                                frmHomeScreen.WindowState = FormWindowState.Maximized;
                                // Blocks until the form closes, after which Main returns.
                                frmHomeScreen.ShowDialog();

                            }
                            else
                            {
                                Application.Exit();
                            }
            	    }
                    else
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("HomeScreen Main :: Pen Display not connected");
                        }
            	        // Recorded on the form even though it is never shown on this path.
            	        frmHomeScreen._enableTabletDisplay = false;
                        Application.Exit();
                    }
                
            }
        }
    }
}
