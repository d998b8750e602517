/*
 * Checks that Logger.WriteLog and Logger.WriteLogSalTdsMigration each append a dated,
 * tab-separated line to today's file under the configured LogDirectory. It also checks that both
 * return false, rather than throwing, when that file cannot be opened.
 */
using System;
using System.Configuration;
using System.IO;
using eTdsWizard.ErrorTracing;
using Xunit;

namespace eTdsWizard.Tests
{
    public class ErrorTracingTests
    {
        [Fact]
        public void WriteLogAndMigrationLogAppendDatedLineToTodaysFile()
        {
            string strDir = ConfigurationManager.AppSettings["LogDirectory"];
            Directory.CreateDirectory(strDir);
            string strDay = DateTime.Now.ToString("dd_MM_yyyy");
            string strMessage = "log " + Guid.NewGuid();

            Assert.True(Logger.WriteLog(strMessage));
            Assert.True(Logger.WriteLogSalTdsMigration(strMessage, "CO1"));

            // The file names are plain concatenations, so LogDirectory must end in a separator.
            // The migration log takes its prefix from the second argument: CO1 gives CO1_ plus the
            // day.
            foreach (string strFile in new[] { strDir + "Log" + strDay + ".txt", strDir + "CO1_" + strDay + ".txt" })
            {
                string[] strLines = File.ReadAllLines(strFile);
                // A fresh Guid in the message picks out this run's line even when today's files
                // already hold earlier lines.
                string strLine = Array.Find(strLines, l => l.EndsWith("\t" + strMessage));
                Assert.NotNull(strLine);
                // The first 10 characters are today's date as dd-MM-yyyy, with hyphens rather than
                // the underscores used in the file name.
                Assert.Equal(DateTime.Now.ToString("dd-MM-yyyy"), strLine.Substring(0, 10));
            }

            // Today's log cannot be opened (a folder holds its name): both say so, and go on.
            string strCurrent = Directory.GetCurrentDirectory();
            string strTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(strTemp, "Log" + strDay + ".txt"));
            Directory.SetCurrentDirectory(strTemp);
            try
            {
                Assert.False(Logger.WriteLog(strMessage));
                Assert.False(Logger.WriteLogSalTdsMigration(strMessage, "Missing/CO1"));
            }
            finally
            {
                Directory.SetCurrentDirectory(strCurrent);
                Directory.Delete(strTemp, true);
            }
        }
    }
}
