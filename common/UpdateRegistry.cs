using System;
using System.Collections.Generic;
using System.IO;
using log4net;
using Microsoft.Win32;

namespace pDocAnnotatorDuoCommon
{
    /// <summary>
    /// Reads and writes the registry values shared by the Administrator and the originators.
    /// </summary>
    public class UpdateRegistry
    {
        #region Constants

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private const string PRODUCT_KEY = @"Software\pDoc Annotator Duo";
        private const string WINDOW_METRICS_KEY = @"Control Panel\Desktop\WindowMetrics";
        private const string CERT_PATH = "Cert Path";
        private const string CERT_PASSWORD = "Cert Password";
        private const string APP_FOLDER = "pDoc Annotator Duo";
        private const string CERT_FILE = "pDocAnnotatorDuo.pfx";

        #endregion

        #region Public Methods

        /// <summary>
        /// Write the scroll bar width (negative twips) as ScrollWidth and ScrollHeight
        /// </summary>
        /// <param name="value"></param>
        public void SetScrollWidth(string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(WINDOW_METRICS_KEY))
            {
                key.SetValue("ScrollWidth", value);
                key.SetValue("ScrollHeight", value);
            }
            if (log.IsDebugEnabled) { log.Debug("SetScrollWidth :: " + value); }
        }

        /// <summary>
        /// Get the certificate path and password, empty strings when absent
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, Object> GetRegistryValues()
        {
            Dictionary<string, Object> values = new Dictionary<string, Object>();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(PRODUCT_KEY))
            {
                values[CERT_PATH] = Convert.ToString(key?.GetValue(CERT_PATH, String.Empty));
                values[CERT_PASSWORD] = Convert.ToString(key?.GetValue(CERT_PASSWORD, String.Empty));
            }
            return values;
        }

        /// <summary>
        /// Record the certificate kept in the application data folder as the certificate path
        /// </summary>
        public void CopyCertDetails()
        {
            string certFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), APP_FOLDER, CERT_FILE);
            if (!File.Exists(certFile))
            {
                if (log.IsDebugEnabled) { log.Debug("CopyCertDetails :: No certificate at " + certFile); }
                return;
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(PRODUCT_KEY))
            {
                key.SetValue(CERT_PATH, certFile);
            }
            if (log.IsDebugEnabled) { log.Debug("CopyCertDetails :: " + certFile); }
        }

        /// <summary>
        /// The stored password is hidden by the product; nothing is decoded here, so the
        /// password is empty.
        /// </summary>
        /// <param name="encryptedData"></param>
        /// <param name="isPassword"></param>
        /// <returns></returns>
        public string DecryptData(string encryptedData, bool isPassword)
        {
            return String.Empty;
        }

        #endregion
    }
}
