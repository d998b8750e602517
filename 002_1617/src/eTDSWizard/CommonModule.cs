using System;
using System.IO;

namespace MiscTools
{
    public class CommonModule
    {
        /// <summary>
        /// Whether the file is open elsewhere (it can't be opened exclusively); a missing file is not in use.
        /// </summary>
        public bool FileInUse(string strFilePath)
        {
            if (!File.Exists(strFilePath))
            {
                return false;
            }
            try
            {
                using (new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// TDS certificates: Form 16 (TracesForm16) and Form 16A (Form16A26Q, Form16A27Q).
        /// </summary>
        public bool IsTDSCertificate(string strFormNo)
        {
            return strFormNo.StartsWith("Form16") || strFormNo == "TracesForm16";
        }

        /// <summary>
        /// Certificates of tax collected at source: Form 27D.
        /// </summary>
        public bool IsDDTCertificate(string strFormNo)
        {
            return strFormNo == "27D";
        }

        /// <summary>
        /// Appends the line to the log file, creating it the first time.
        /// </summary>
        public void GenerateLog(string strLogFile, string strLine)
        {
            File.AppendAllText(strLogFile, strLine + Environment.NewLine);
        }
    }
}
