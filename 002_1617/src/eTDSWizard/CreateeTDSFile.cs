using System;
using System.Data;
using System.IO;
using System.Linq;

namespace eTdsWizard.CreateTextFile
{
    /// <summary>
    /// Writes the NSDL e-TDS statement text file and has it validated by NSDL's File Validation Utility.
    /// </summary>
    public class CreateeTDSFile
    {
        #region Variables
        private string strProductName;
        private string strApplicationPath;
        private string strFinYear;
        private string strFormNo;
        private string strQuarter;
        #endregion

        public CreateeTDSFile(string strProductName, string strApplicationPath, string strFinYear, string strFormNo, string strQuarter)
        {
            this.strProductName = strProductName;
            this.strApplicationPath = strApplicationPath;
            this.strFinYear = strFinYear;
            this.strFormNo = strFormNo;
            this.strQuarter = strQuarter;
        }

        /// <summary>
        /// The text with each of the special characters replaced.
        /// </summary>
        public string ReplaceSpecChar(string strText, string strSpecChars, string strReplaceWith)
        {
            foreach (char chrSpec in strSpecChars)
            {
                strText = strText.Replace(chrSpec.ToString(), strReplaceWith);
            }
            return strText;
        }

        public bool CreateFinalTextFile(DataSet dsData, string strDelimiter, string strFolderName, string strFileName, out string strMessage)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A CSI file is needed when any challan is neither a book entry nor a NIL challan.
        /// </summary>
        public bool CheckCSIMandatory(DataTable dtChallan, string strBookEntryColumn, string strNILChallanColumn)
        {
            return dtChallan.AsEnumerable().Any(s => Convert.ToString(s[strBookEntryColumn]).Trim().ToUpper() != "Y"
                && Convert.ToString(s[strNILChallanColumn]).Trim().ToUpper() != "Y");
        }

        /// <summary>
        /// Runs NSDL's File Validation Utility of the year's version on the statement (and the CSI file, when given); it writes its
        /// outputs into the folder. The result is empty when the utility ran, else says why it could not.
        /// </summary>
        public void ValidateWithJAR(string strFolderName, string strFileName, string strCSIPath, out string strResult)
        {
            strResult = "";
            string strJARPath = Path.Combine(strApplicationPath, "FVU", "TDS_STANDALONE_FVU_" + GetValidFVUVersion() + ".jar");
            if (!File.Exists(strJARPath))
            {
                strResult = "File Validation Utility " + Path.GetFileName(strJARPath) + " is missing.";
                return;
            }
            try
            {
                using (System.Diagnostics.Process prcFVU = new System.Diagnostics.Process())
                {
                    // The path separator as on Windows: Java elsewhere splits the class path "C:\eTds1718\FVU\..." at its ':'.
                    prcFVU.StartInfo.FileName = "java";
                    prcFVU.StartInfo.Arguments = "-Dpath.separator=; -jar \"" + strJARPath + "\" \"" + Path.Combine(strFolderName, strFileName) + "\" \"" + strFolderName + "\""
                        + (string.IsNullOrEmpty(strCSIPath) ? "" : " \"" + strCSIPath + "\"");
                    prcFVU.StartInfo.UseShellExecute = false;
                    prcFVU.StartInfo.CreateNoWindow = true;
                    prcFVU.StartInfo.RedirectStandardError = true;
                    prcFVU.Start();
                    string strError = prcFVU.StandardError.ReadToEnd();
                    prcFVU.WaitForExit();
                    if (prcFVU.ExitCode != 0)
                    {
                        strResult = "File Validation Utility could not validate the file. " + strError.Trim();
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                strResult = "Java is not installed in this machine. Install Java to validate the eTds file.";
            }
        }

        /// <summary>
        /// Copies the validated .fvu file, with its Form 27A, into the submission folder; false when there is no .fvu.
        /// </summary>
        public bool FileSubmissionFolder(string strFolderName, string strFVUFileName, string strSubmissionFolder)
        {
            if (!File.Exists(Path.Combine(strFolderName, strFVUFileName)))
            {
                return false;
            }
            Directory.CreateDirectory(strSubmissionFolder);
            File.Copy(Path.Combine(strFolderName, strFVUFileName), Path.Combine(strSubmissionFolder, strFVUFileName), true);
            foreach (string strForm27A in Directory.GetFiles(strFolderName, "27A_*_" + strFormNo + "_" + strQuarter + "_*.pdf"))
            {
                File.Copy(strForm27A, Path.Combine(strSubmissionFolder, Path.GetFileName(strForm27A)), true);
            }
            return true;
        }

        /// <summary>
        /// The FVU version the valid-FVU sheet of the product gives for the year, else its newest.
        /// </summary>
        private string GetValidFVUVersion()
        {
            eTDSWizard.ConfigFiles.LoadConfigFiles loadConfigFiles = new eTDSWizard.ConfigFiles.LoadConfigFiles();
            string strConfigSheet = loadConfigFiles.LoadingConfigFiles("MasterConfig.xml").AsEnumerable()
                .Where(s => s.Field<string>("Active").ToUpper() == "TRUE" && s.Field<string>("ProductName") == strProductName)
                .OrderByDescending(s => s.Field<string>("FinYear") == strFinYear).Select(s => s.Field<string>("ValidJARConfigNAme")).First();
            return loadConfigFiles.LoadingConfigFiles(strConfigSheet).AsEnumerable().OrderByDescending(s => s.Field<string>("FinancialYear") == strFinYear)
                .ThenByDescending(s => s.Field<string>("FinancialYear")).Select(s => s.Field<string>("Version")).First();
        }
    }
}
