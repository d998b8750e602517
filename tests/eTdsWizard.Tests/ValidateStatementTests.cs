/*
 * Tests that CreateeTDSFile.ValidateWithJAR runs the file validation utility on a statement and
 * leaves the expected outputs, or a reason in its out string. Each test gets a fresh application
 * folder under the temp path, holding the statement folder and a stub utility installed by
 * StubLayout.InstallFVU. Dispose removes that whole tree. WriteStatement renders the record table
 * below into a caret-separated statement, optionally with one field changed. The tests cover an
 * accepted demo statement with its CSI file, an accepted statement without one, a statement that
 * fails a check, and the runs the utility cannot make.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eTdsWizard.CreateTextFile;
using Xunit;

namespace eTdsWizard.Tests
{
    public class ValidateStatementTests : IDisposable
    {
        // A 2017-18 24Q Q4 statement: record type, field count, then index=value of its fields.
        private static readonly string[] strRecords = {
            "FH|18|2=NS1|3=R|4=15042018|5=1|6=D|7=MUMA12345B|8=1|9=eTdsWizard",
            "BH|69|2=1|3=1|4=24Q|12=MUMA12345B|14=AAACA1234A|15=201819|16=201718|17=Q4|18=Acme Limited|45=1000.00|47=1",
            "CD|41|2=1|3=1|4=1|5=N|11=00101|13=12345|15=0510308|17=07042018|20=92B|21=1000.00|26=1000.00|28=1000.00|29=1000.00|32=1000.00|36=Y|38=0.00|39=200",
            "DD|39|2=1|3=1|4=1|5=O|9=ABCPK1234L|12=Kiran|13=1000.00|16=1000.00|18=1000.00|21=50000.00|22=31032018|23=31032018|32=92B",
            "SD|40|2=1|3=1|6=ABCPK1234L|8=Kiran",
            "S16|8|2=1|3=1|4=1|5=16(ii)|6=2500.00",
            "C6A|8|2=1|3=1|4=1|5=80CCE|6=150000.00" };
        // Named like the product's application path "C:\eTds1718" (a folder of that name under Mono).
        private readonly string strApp = Path.Combine(Path.GetTempPath(), "C:\\eTds1718" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The form folder where WriteStatement puts its file; it is set in the constructor because
        /// it is built from strApp.
        /// </summary>
        private readonly string strFolder;

        public ValidateStatementTests()
        {
            // A company-and-year folder, then the form folder, below the application path.
            strFolder = Path.Combine(strApp, "AcmeLimited201718", "24Q");
            Directory.CreateDirectory(strFolder);
            // The stub utility lives under strApp; the last test deletes strApp's FVU folder to
            // make its jar missing.
            StubLayout.InstallFVU(strApp);
        }

        public void Dispose()
        {
            // The recursive delete removes the statement, the stub utility and any outputs the
            // utility left.
            Directory.Delete(strApp, true);
        }

        // The statement with a field changed ("CD|36=N": field 36 of the CD record set to N).
        private string WriteStatement(string strChange)
        {
            // Field 0 is the 1-based line number and field 1 the record type; unset fields become
            // empty. For example, the S16 line (index 5, 8 fields) becomes
            // "6^S16^1^1^1^16(ii)^2500.00^".
            string[] strLines = strRecords.Select((r, intLine) =>
            {
                string[] strDef = r.Split('|');
                string[] strFields = new string[int.Parse(strDef[1])];
                strFields[0] = (intLine + 1).ToString();
                strFields[1] = strDef[0];
                // The change is applied after the record's own fields, so it overrides them. It
                // reaches only the record whose type followed by "|" starts it: "CD|36=N" touches
                // CD alone, and an empty change touches none.
                foreach (string strSet in strDef.Skip(2).Concat(strChange.StartsWith(strDef[0] + "|") ? new[] { strChange.Split('|')[1] } : new string[0]))
                {
                    // The value is everything after the first '=', and an index at or beyond the
                    // record's field count throws.
                    strFields[int.Parse(strSet.Split('=')[0])] = strSet.Substring(strSet.IndexOf('=') + 1);
                }
                return string.Join("^", strFields.Select(s => s ?? ""));
            }).ToArray();
            // Every call writes the same file name, overwriting the last statement.
            File.WriteAllLines(Path.Combine(strFolder, "Frm24Q4.txt"), strLines);
            return "Frm24Q4.txt";
        }

        /// <summary>
        /// Uses the demo statement and CSI file shipped beside the program, in a folder named the
        /// way the demo is laid out.
        /// </summary>
        [Fact]
        public void DemoStatementIsAcceptedWithItsCSIFileAndGoesForSubmission()
        {
            // As CreateDemoFile lays it out and btnValidateeTds_Click validates it.
            string strDemoFolder = Path.Combine(strApp, "Demo Company Corporation" + "2014-15".Replace("-", ""), "26Q");
            Directory.CreateDirectory(strDemoFolder);
            File.Copy(Path.Combine(Application.StartupPath, "DemoFVU.sys"), Path.Combine(strDemoFolder, "Form26Q3.txt"));
            File.Copy(Path.Combine(Application.StartupPath, "DemoCSI.sys"), Path.Combine(strDemoFolder, "BLRT05604E.csi"));
            CreateeTDSFile createFile = new CreateeTDSFile("eTdsWizard", strApp, "2014-15", "26Q", "Q3");

            createFile.ValidateWithJAR(strDemoFolder, "Form26Q3.txt", Path.Combine(strDemoFolder, "BLRT05604E.csi"), out string strResult);

            Assert.Equal("", strResult);
            // The submission folder gets the .fvu and the 27A PDF, and the HTML report stays
            // beside the statement.
            Assert.True(createFile.FileSubmissionFolder(strDemoFolder, "Form26Q3.fvu", strDemoFolder + "\\" + "FVU For Submission"));
            Assert.True(File.Exists(Path.Combine(strDemoFolder + "\\FVU For Submission", "27A_BLRT05604E_26Q_Q3_201415.pdf")));
            Assert.True(File.Exists(Path.Combine(strDemoFolder, "Form26Q3.html")));
            Assert.False(File.Exists(Path.Combine(strDemoFolder, "Form26Q3err.html")));
            string[] strTxt = File.ReadAllLines(Path.Combine(strDemoFolder, "Form26Q3.txt"));
            string[] strFVU = File.ReadAllLines(Path.Combine(strDemoFolder + "\\FVU For Submission", "Form26Q3.fvu"));
            // The .fvu repeats the statement except its first line.
            Assert.Equal(strTxt.Skip(1), strFVU.Skip(1));
            // TRACES reads the FVU version from the .fvu beside the statement.
            TRACES.Common common = new TRACES.Common();
            // GetData is given the .txt path but takes the version from the .fvu beside it.
            common.GetData(Path.Combine(strDemoFolder, "Form26Q3.txt"));
            Assert.Equal("FVU 5.7", common.strFVUVersion);
            Assert.Equal(3, common.dtCD.Rows.Count);
        }

        /// <summary>
        /// An empty CSI path is enough when the statement has no bank challans.
        /// </summary>
        [Fact]
        public void StatementWithoutBankChallansIsAcceptedWithoutCSIFile()
        {
            CreateeTDSFile createFile = new CreateeTDSFile("eTdsWizard", strApp, "2017-18", "24Q", "Q4");

            createFile.ValidateWithJAR(strFolder, WriteStatement(""), "", out string strResult);

            Assert.Equal("", strResult);
            // The outputs under the names btnCreateeTds_Click gives the links.
            Assert.True(File.Exists(Path.Combine(strFolder, "Frm24Q4.html")));
            Assert.True(File.Exists(Path.Combine(strFolder, "27A_MUMA12345B_24Q_Q4_" + "2017-18".Replace("-", "") + ".pdf")));
            Assert.True(File.Exists(Path.Combine(strFolder, "Frm24Q4.fvu")));
        }

        /// <summary>
        /// Both the CSI amount and CD field 36 set to N are part of the failing input.
        /// </summary>
        [Fact]
        public void StatementFailingACheckGetsTheErrorPageOnly()
        {
            string strCSIPath = Path.Combine(strFolder, "MUMA12345B.csi");
            File.WriteAllText(strCSIPath, "0510308^07042018^00101^999.00\n");
            CreateeTDSFile createFile = new CreateeTDSFile("eTdsWizard", strApp, "2017-18", "24Q", "Q4");

            createFile.ValidateWithJAR(strFolder, WriteStatement("CD|36=N"), strCSIPath, out string strResult);

            // The utility ran, so there is no reason in strResult; the failure shows only as the
            // err page.
            Assert.Equal("", strResult);
            Assert.True(File.Exists(Path.Combine(strFolder, "Frm24Q4err.html")));
            Assert.False(createFile.FileSubmissionFolder(strFolder, "Frm24Q4.fvu", strFolder + "\\" + "FVU For Submission"));
            Assert.Empty(Directory.GetFiles(strFolder, "27A_*"));
            Assert.False(File.Exists(Path.Combine(strFolder, "Frm24Q4.html")));
        }

        /// <summary>
        /// The three failures are checked in turn, each with its own message.
        /// </summary>
        [Fact]
        public void ValidateWithJARSaysWhyTheUtilityCouldNotRun()
        {
            CreateeTDSFile createFile = new CreateeTDSFile("eTdsWizard", strApp, "2017-18", "24Q", "Q4");
            string strResult;
            string strPath = Environment.GetEnvironmentVariable("PATH");
            // With PATH holding only the temp folder, java cannot be found; the finally block
            // restores PATH so later tests still find it.
            Environment.SetEnvironmentVariable("PATH", strApp);
            try
            {
                createFile.ValidateWithJAR(strFolder, WriteStatement(""), "", out strResult);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", strPath);
            }
            Assert.Equal("Java is not installed in this machine. Install Java to validate the eTds file.", strResult);

            // A statement name that was never written; the message quotes it.
            createFile.ValidateWithJAR(strFolder, "Frm24Q1.txt", "", out strResult);
            Assert.StartsWith("File Validation Utility could not validate the file. ", strResult);
            Assert.Contains("Frm24Q1.txt", strResult);

            Directory.Delete(Path.Combine(strApp, "FVU"), true);
            createFile.ValidateWithJAR(strFolder, "Frm24Q4.txt", "", out strResult);
            Assert.Equal("File Validation Utility TDS_STANDALONE_FVU_5.7.jar is missing.", strResult);
            // None of the failed runs left anything but the .txt statement.
            Assert.DoesNotContain(Directory.GetFiles(strFolder), s => !s.EndsWith(".txt"));
        }
    }
}
