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

        public void ValidateWithJAR(string strFolderName, string strFileName, string strCSIPath, out string strResult)
        {
            throw new NotImplementedException();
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
    }
}
