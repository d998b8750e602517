/*
 * Starts the Windows Forms wizard and holds process-wide settings in public static fields that its
 * forms read and set. Main checks that the program runs from the fixed year folder and that the
 * system date is day-first. It then builds version strings from the running assembly and from a
 * correction executable beside it, shows a wait form and runs the license form. CheckDateFormat
 * can rewrite the system short-date pattern, after which the user must start the program again.
 * The other helpers launch programs, read a customer code from an XML license file, and open mail
 * or web targets.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using eTdsWizard.ErrorTracing;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Data;
namespace eTDSWizard.WinForm
{

    public static class Program
    {

        public static bool blnIsDemoVersion = true;
        /// <summary>
        /// Main joins this value into the required install folder name, so changing it changes the
        /// startup path the program insists on.
        /// </summary>
        public static string strFinYear = "1718";
        public static string strFinancialYear = "2017-2018";
        /// <summary>
        /// Main fills this with the major version, a dot, then the minor and revision digits run
        /// together.
        /// </summary>
        public static string strApplicationVersion = "";
        public static string strCorrectionVersion = "";

        public static string streTdsWebVersion = "";
        public static string strCorrectionWebVersion = "";

        public static string strReleaseDate = "";
        public static bool blnIsValidVersion = false;
        public static bool blnIsCorrectionValidVersion = false;

        public static string strDogSrNo = "";
    
        /// <summary>
        /// Paths built from Application.StartupPath are computed once, when the class is first
        /// used.
        /// </summary>
        public static string strShowMyPC = Application.StartupPath + "\\ShowMyPC.exe";
        public static string strTeamViewer = Application.StartupPath + "\\QS.exe";

        public static string strLICDetailXMLFile = Application.StartupPath + "\\SLDetails.xml";

        public static string strTReTdsEmailId = "etds@support.example";

        public static string strQuaviLioSite = "www.productsite.example";
        public static string streTDSActivationKey = Application.StartupPath + "\\activation.dll";
        /// <summary>
        /// These paths point at a fixed folder on drive C, not at the startup path.
        /// </summary>
        public static string strDNFActivationKey = "C:\\eTdsDNF1718\\activation.dll";
        public static string strDNFLICDetailXMLFile = "C:\\eTdsDNF1718\\SLDetails.xml";
        public static string strDNFApplicationPath = "C:\\eTdsDNF1718";

        public static string strComboProductCode = "E030";
        public static string streTds1LacProductCode = "E041";
        public static string strMasterComboPCode = "E039";
        public static string strCurrentApplicationProductCode = "";

        public static string DogData;
        public static bool blnIsInternetConnected;
        public static string strCustomerCode;
        public static SoftLicensingLib.LicenseNote binNote;
        public static int intDaysRemain;

        public static bool blnFastForward = false;

        public static string strCustomerRegistrationLink = "http://licensing.example/SLCustomer/Register/Index";
        public static string strCustomerLoginLink = "http://licensing.example/SLCustomer/";
        public static string strActivationURL =  "http://licensing.example/SLCustomer/Register/Index";

        [DllImport("kernel32")]
        static extern int GetSystemDefaultLCID();

        [DllImport("kernel32", SetLastError = true)]
        static extern bool SetLocaleInfo(int Locale, int LCType, string lpLCData);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // On Windows the volume separator is a colon, so the check applies there. The startup
            // path is uppercased because the expected name is written in uppercase. If the check
            // fails, no form is shown and Main ends.
            if (Path.VolumeSeparatorChar == ':' && Application.StartupPath.ToUpper() != "C:\\ETDS" + strFinYear)
            {
                MessageBox.Show("Please run the application from C:\\eTDS" + strFinYear + " folder.", "eTdsWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();                
            }
            else
            {
                // A false result means the date format was wrong, whether or not it was then
                // changed, and Main stops without showing a form.
                if (!CheckDateFormat())
                {
                    return;
                }

                strApplicationVersion = Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() +
                    Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString();

                //=============================get release date from Assembly = Description
                strReleaseDate = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttributes(Assembly.GetExecutingAssembly()).GetValue(4)).Description.ToString();
                FileVersionInfo objFVI;

                // The correction version stays empty when the executable is absent. When present,
                // it is built the same way from the file's major, minor and private parts.
                if (File.Exists(Application.StartupPath + "\\Correction\\eTdsCorrection.exe"))
                {
                    objFVI = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\Correction\\eTdsCorrection.exe");
                    strCorrectionVersion = objFVI.FileMajorPart.ToString() + "." + objFVI.FileMinorPart.ToString() + objFVI.FilePrivatePart.ToString();
                }

                // The wait form is shown before the message loop starts. The license form becomes
                // the main form, and closing it ends Application.Run.
                eTDSWizard1617.frmWait.Instance.Show();

                Application.Run(new eTDSWizard1617.frmLicense());
            }
        }

        /// <summary>
        /// Detects a day-first format by parsing the start of DateTime.Now.ToString() and comparing
        /// it with today's day. On the seventh of March, "07/03/..." parses to 7 and passes, while
        /// "03/07/..." gives 3 and fails. For "7/3/..." the two-character parse of "7/" fails, so
        /// the first character is used instead.
        /// </summary>
        private static bool CheckDateFormat()
        {
            bool blnResult = true;

            int intToday;

            bool blnIsNumber = int.TryParse(DateTime.Now.ToString().Substring(0, 2), out intToday);
            if (!blnIsNumber)
            {
                blnIsNumber = int.TryParse(DateTime.Now.ToString().Substring(0, 1), out intToday);
            }

            // If both parses fail, intToday stays 0, which never equals a day, so the format is
            // treated as wrong.
            if (intToday != DateTime.Now.Day)
            {
                blnResult = false;
                // Choosing No asks the application to exit, and the method still returns false.
                if (MessageBox.Show("Please Change Your Date Regional Settings to 'dd/mm/yyyy'" + Environment.NewLine + "Do You Want to Change it Now?", "eTdsWizard", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    Application.Exit();
                }
                else
                {
                    try
                    {
                        int lcid = GetSystemDefaultLCID();
                        // 0x1F selects the short-date setting of the system default locale. A
                        // false return becomes a Win32Exception carrying the last error code,
                        // which SetLastError = true keeps available.
                        if (!SetLocaleInfo(lcid, 0x0000001F, "dd/MM/yyyy"))
                            throw new System.ComponentModel.Win32Exception();
                        MessageBox.Show("Date Format Changed Successfully. Please run application again.", "eTdsWizard", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    catch (Exception exe)
                    {
                        // The log line holds the message, the full type name and the method name
                        // followed by parentheses.
                        Logger.WriteLog(exe.Message + " " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName.ToString() + " " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()");
                        MessageBox.Show(exe.Message, "eTdsWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
            return blnResult;
        }

        /// <summary>
        /// Starts the given program only if the file exists. A missing file produces a message
        /// instead of an exception.
        /// </summary>
        public static void CallApplication(string strApplication)
        {
            try
            {
                if (File.Exists(strApplication))
                {
                    Process.Start(strApplication);
                }
                else
                {
                    MessageBox.Show(strApplication + " application is missing", "eTdsWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exe)
            {
                Logger.WriteLog(exe.Message + " " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName.ToString() + " " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()");
                MessageBox.Show(exe.Message, "eTdsWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads CustomerCode from the first row of the first table in the license XML. A missing
        /// file sets the code to empty. A read error, or a missing table, row or column, keeps the
        /// previous value and shows the error.
        /// </summary>
        public static void ReadCustomerCode()
        {
            try
            {
                if (File.Exists(strLICDetailXMLFile))
                {
                    using (DataSet objDS = new DataSet())
                    {
                        objDS.ReadXml(strLICDetailXMLFile);
                        strCustomerCode = objDS.Tables[0].Rows[0]["CustomerCode"].ToString();
                    }
                }
                else
                {
                    strCustomerCode = "";
                }
              
            }
            catch (Exception exe)
            {
                Logger.WriteLog(exe.Message + " " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName.ToString() + " " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()");
                MessageBox.Show(exe.Message, "eTdsWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void OpenOutLook()
        {
            
            try
            {
                // The mailto URI is handed to whichever program the system registers for mail.
                Process.Start(string.Format("mailto:{0}", strTReTdsEmailId));
             }
            catch (Exception exe)
            {
                Logger.WriteLog(exe.Message + " " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName.ToString() + " " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()");
                MessageBox.Show(exe.Message, "eTdsWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void OpenWebLink()
        {
            // There is no catch here, so a failure to open the site reaches the caller.
            Process.Start(strQuaviLioSite);
        }



    }
}
