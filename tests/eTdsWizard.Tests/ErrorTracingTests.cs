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

            foreach (string strFile in new[] { strDir + "Log" + strDay + ".txt", strDir + "CO1_" + strDay + ".txt" })
            {
                string[] strLines = File.ReadAllLines(strFile);
                string strLine = Array.Find(strLines, l => l.EndsWith("\t" + strMessage));
                Assert.NotNull(strLine);
                Assert.Equal(DateTime.Now.ToString("dd-MM-yyyy"), strLine.Substring(0, 10));
            }
        }
    }
}
