/*
 * Appends timestamped lines to a daily general log file and reports success as a bool; no
 * exception ever leaves WriteLog. The folder comes from the LogDirectory app setting, or a Log
 * folder under the startup path created on demand by CheckCreateLogDirectory. BuildLogLine and
 * LogFileEntryDateTime format each line, and LogFileName supplies the day stamp.
 * WriteLogSalTdsMigration shares these helpers and the same lock, and hands its own failures to
 * WriteLog.
 */
using System;
using System.Text;
using System.IO;
using System.Configuration;
using System.Windows.Forms;
namespace eTdsWizard.ErrorTracing
{
    public static partial class Logger
    {
        /// <summary> 
        ///This function  Write log messages(LogMessage) to Log text file
        /// </summary>
        /// <param name="logMessage"></param>
        public static bool WriteLog(string logMessage)
        {
            bool Status = false;
            try
            {
                //Setting Log Directory
                string LogDirectory = System.Configuration.ConfigurationManager.AppSettings["LogDirectory"];
                if (string.IsNullOrEmpty(LogDirectory))
                {
                    // This is a different folder from the ErrorLog folder used by the
                    // company-specific logger.
                    LogDirectory = CheckCreateLogDirectory(Application.StartupPath + @"\Log\"); ;
                } 
                DateTime currentDateTime = DateTime.Now; 
                //set log message
                string logMsg = BuildLogLine(currentDateTime, logMessage);
                // The prefix and date are joined with no separator, giving a file named Log
                // followed by dd_MM_yyyy and .txt; a new file starts each calendar day.
                LogDirectory = LogDirectory + "Log" + LogFileName(DateTime.Now) + ".txt";
                    lock (typeof(Logger))
                    {
                        StreamWriter logWriter = null;
                        try
                        {
                            // Append mode creates the file if it is missing, otherwise writes to
                            // its end.
                            logWriter = new StreamWriter(LogDirectory, true);
                            logWriter.WriteLine(logMsg);
                            Status = true;
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // Closing in finally releases the file handle even when WriteLine
                            // throws, so the next call can open the file again.
                            if (logWriter != null)
                            {
                                logWriter.Close();
                            }
                        }
                    }
            }
            catch (Exception)
            {
            }
            return Status;
        }

        /// <summary>
        /// Check Log directory exist or not
        /// </summary>
        ///<param name="logPath"></param>
        ///<returns></returns>
        static string CheckCreateLogDirectory(string logPath)
        {
            // The same path is returned whether or not creation succeeded; if the folder is still
            // missing, opening the log file fails later and the caller returns false.
            DirectoryInfo diLogDirecory = new DirectoryInfo(logPath);
            //Check if directory exist;
            if (!diLogDirecory.Exists)
            {
                try {
                //Create Directory
                Directory.CreateDirectory(logPath);
                }
                catch (UnauthorizedAccessException e)
                {
                    // Only access denial is shown to the user; other IO or general errors are
                    // ignored.
                    MessageBox.Show(e.Message);
                }
                catch (IOException)
                { }
                catch (Exception)
                { }
            }
            return logPath;
            
        }
        /// <summary>
        /// Build Log Line 
        /// </summary>
        /// <param name="currentDateTime"></param>
        /// <param name="logMessage"></param>
        /// <returns></returns>
        static string BuildLogLine(DateTime currentDateTime, string logMessage)
        {
            StringBuilder loglineBuilder = new StringBuilder();
            // A line reads as the timestamp, a tab, then the message, for example 07-03-2024
            // 14:05:09, a tab, and the text.
            loglineBuilder.Append(LogFileEntryDateTime(currentDateTime));
            loglineBuilder.Append("\t");
            loglineBuilder.Append(logMessage);
            return loglineBuilder.ToString();

        }
        /// <summary>
        /// Log Line Date and Time 
        /// </summary>
        /// <param name="currentDateTime"></param>
        /// <returns></returns>
        public static string LogFileEntryDateTime(DateTime currentDateTime)
        {
            // HH gives a 24-hour clock, so afternoon entries read 13 through 23 with no AM or PM
            // marker.
            return currentDateTime.ToString("dd-MM-yyyy HH:mm:ss");
        }

        //Log File Name
        static string LogFileName(DateTime currentDateTime)
        {
            // Underscores rather than the dashes of the entry timestamp keep this stamp usable
            // inside a file name.
            return currentDateTime.ToString("dd_MM_yyyy");
        }
    }
}
