using System;
using System.ComponentModel;
using System.Diagnostics;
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
                // An exclusive open fails with IOException while another process holds the file.
                // Other exceptions, such as denied access, reach the caller.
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
            // "TracesForm16" does not start with "Form16", so it is tested by name.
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
            // The file is created when missing, but its folder must already exist.
            File.AppendAllText(strLogFile, strLine + Environment.NewLine);
        }

        /// <summary>
        /// Runs a program and waits for it: "" when it ran, else strNotStarted when it can't be started, or strFailed and its error output when it fails.
        /// </summary>
        public string RunProgram(string strFileName, string strArguments, string strNotStarted, string strFailed)
        {
            try
            {
                using (Process prcProgram = new Process())
                {
                    prcProgram.StartInfo.FileName = strFileName;
                    prcProgram.StartInfo.Arguments = strArguments;
                    // Redirecting the error output needs UseShellExecute off.
                    prcProgram.StartInfo.UseShellExecute = false;
                    prcProgram.StartInfo.CreateNoWindow = true;
                    prcProgram.StartInfo.RedirectStandardError = true;
                    prcProgram.Start();
                    // The error output is read to the end before waiting. Waiting first can hang
                    // once the program fills the pipe.
                    string strError = prcProgram.StandardError.ReadToEnd();
                    prcProgram.WaitForExit();
                    return prcProgram.ExitCode == 0 ? "" : strFailed + " " + strError.Trim();
                }
            }
            catch (Win32Exception)
            {
                // Win32Exception means the program could not be found or started at all.
                return strNotStarted;
            }
        }

        /// <summary>
        /// Runs the Java program (java -jar) with the arguments, as RunProgram does.
        /// </summary>
        public string RunJAR(string strJARPath, string strArguments, string strNotStarted, string strFailed)
        {
            // The path separator as on Windows: Java elsewhere splits the class path "C:\eTds1718\..." at its ':'.
            return RunProgram("java", "-Dpath.separator=; -jar \"" + strJARPath + "\" " + strArguments, strNotStarted, strFailed);
        }
    }
}
