/*
 * Starts the Windows Forms application: it sets visual styles, then reads the target directory and
 * user language from the application settings into GeneralClient's static fields, and only then
 * runs the main form. The target directory is checked first and must be set and exist, otherwise
 * startup stops there. The language setting falls back to "SWE" when missing or empty.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace LaserScanning
{
    internal class CommonProperties
    {
        private static string m_MessageBoxCaption = "";
        public static string MessageBoxCaption
        {
            get { return m_MessageBoxCaption; }
            set { m_MessageBoxCaption = value; }
        }
    }

    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its UI thread, which this attribute
        /// gives to Main.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                InitializeTargetDir();
                InitializeLanguage();
                Application.Run(new frmMain());
            }
            catch (Exception exception)
            {
                // Any startup failure, including a bad target directory, is shown in full and then
                // ends the process with exit code 1.
                CommonFunctions.ShowMessageBox_Error(exception.ToString(), GeneralClient.Application + "-" + MethodInfo.GetCurrentMethod().Name);
                Environment.Exit(1);
            }
        }

        private static void InitializeLanguage()
        {
            string lan = ConfigurationManager.AppSettings["userlanguage"];
            // A missing key gives null and an empty value gives length 0; both use the default
            // language.
            if ((lan != null) && (lan.Length > 0))
            {
                GeneralClient.UserLanguage = lan;
            }
            else
            {
                GeneralClient.UserLanguage = "SWE";
            }
        }

        private static void InitializeTargetDir()
        {
            string dir = ConfigurationManager.AppSettings["targetDirectory"];
            // Both failures throw, so the catch in Main shows the message and ends the process
            // before the form opens.
            if ((dir != null) && (dir.Length > 0))
            {
                if (Directory.Exists(dir))
                    GeneralClient.TargetDir = dir;
                else
                {
                    string errorString = "The target directory specified in configuration file does not exists!" + Environment.NewLine +
                                         "Specified directory: [" + dir + "]";
                    throw new ApplicationException(errorString);
                }
            }
            else
            {
                string errorString = "No target directory is specified!" + Environment.NewLine +
                                         "Neither as an argument nor in the config file.";
                throw new ApplicationException(errorString);
            }
        }

    }
}
