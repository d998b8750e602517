/*
 * Appends one timestamped line to a per-company daily text file and returns whether the write
 * succeeded. The folder comes from the LogDirectory app setting, or an ErrorLog folder under the
 * startup path that is created on demand. The line format and daily file name come from the shared
 * Logger helpers. Any failure is recorded through WriteLog instead.
 */
using System;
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
        public static bool WriteLogSalTdsMigration(string logMessage,string CompanyCode)
        {
            bool Status = false;
            try
            {
                //Setting Log Directory
                string LogDirectory = System.Configuration.ConfigurationManager.AppSettings["LogDirectory"];
                // Only an absent or empty setting triggers the fallback; a configured value is
                // used as given.
                if (string.IsNullOrEmpty(LogDirectory))
                {
                    LogDirectory = CheckCreateLogDirectory(Application.StartupPath + @"\ErrorLog\"); ;
                }
                DateTime currentDateTime = DateTime.Now;
                //set log message
                string logMsg = BuildLogLine(currentDateTime, logMessage);
                // With company code ABC, the file name is ABC_ followed by the day_month_year
                // stamp plus .txt, so each company gets one file per day.
                LogDirectory = LogDirectory + CompanyCode + "_" + LogFileName(DateTime.Now) + ".txt";
                // WriteLog takes the same lock, so appends from both methods within this process
                // never interleave.
                lock (typeof(Logger))
                {
                    StreamWriter logWriter = null;
                    try
                    {
                        logWriter = new StreamWriter(LogDirectory, true);
                        logWriter.WriteLine(logMsg);
                        Status = true;
                    }
                    catch (Exception ex)
                    {
                        // Status stays false here; WriteLog swallows its own errors, so this call
                        // cannot throw back out.
                        WriteLog(ex.Message);
                    }
                    finally
                    {
                        if (logWriter != null)
                        {
                            logWriter.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
            }
            return Status;
        }

    }
}
