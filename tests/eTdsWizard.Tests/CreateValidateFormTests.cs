/*
 * Drives the main window's Create and Validate handlers as a user's clicks would, collecting the
 * messages each click shows. The constructor lays out the validation utility under a fresh
 * application folder, starts the program unlicensed, points the window at that folder, and fills
 * in 2017-18, 26Q, Q3 and a copy of the 26Q sample. Dispose restores demo mode, disposes every
 * open form and deletes the folder. The tests cover the demo statement and its validation, a
 * licensed statement from CSI rejection to accepted submission with back-up and success log, and
 * the links and panels that open each output or say it is missing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using eTDSWizard.WinForm;
using eTDSWizard1617;
using Xunit;
using static eTdsWizard.Tests.WindowDriver;

namespace eTdsWizard.Tests
{
    /// <summary>
    /// Create eTds and Validate on the main window as a user clicks them after the (refused) start, the application path being a
    /// folder named "C:\eTds1718" under a new temporary folder; the licensed branches with Program.blnIsDemoVersion set.
    /// </summary>
    public class CreateValidateFormTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own root folder, which Dispose removes.
        /// </summary>
        private readonly string strRoot = Path.Combine(Path.GetTempPath(), "CreateValidate" + Guid.NewGuid().ToString("N"));
        private readonly string strApp;
        private readonly frmMainForm fm;

        public CreateValidateFormTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            strApp = Path.Combine(strRoot, "C:\\eTds1718");
            // The validation utility is installed before the window starts.
            StubLayout.InstallFVU(strApp);
            // As run.sh lays them out: Application.StartupPath + "\DemoCS.sys" is a file of that name beside the program's folder.
            foreach (string strDemo in new[] { "DemoCS.sys", "DemoCSI.sys" })
                File.Copy(Path.Combine(Application.StartupPath, strDemo), Application.StartupPath + "\\" + strDemo, true);
            // The application path field is overridden after start-up, so every output lands under
            // the test's folder.
            fm = StartUnlicensed();
            SetField(fm, "strApplicationPath", strApp);
            ((ComboBox)Field(fm, "cmbFY")).SelectedItem = "2017-18";
            ((ComboBox)Field(fm, "cmbFormNo")).SelectedItem = "26Q";
            ((ComboBox)Field(fm, "cmbQuarter")).SelectedItem = "Q3";
            ((TextBox)Field(fm, "txtExcelFilePath")).Text = CreateStatementTests.CopySample("26Q_Sample.xls", "26Q_Sample.xls");
        }

        public void Dispose()
        {
            // Demo mode is the state the refused start leaves, so the licensed test's change
            // doesn't reach later tests.
            Program.blnIsDemoVersion = true;
            // The list is copied first because disposing a form removes it from OpenForms during
            // the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            Directory.Delete(strRoot, true);
        }

        [Fact]
        public void DemoCreateCopiesTheDemoStatementAndValidateAcceptsIt()
        {
            // In demo mode Create writes a copy of DemoFVU.sys and the demo CSI file into a demo
            // company's folder, dated 201415, instead of a statement from the sheet.
            Assert.Equal(new[] { "Demo Version.... Sample eTds file will get created.", "File successfully created" }, Click(fm, "btnCreateeTds_Click"));
            string strFolder = Path.Combine(strApp, "Demo Company Corporation201415", "26Q");
            Assert.Equal(File.ReadAllText(Path.Combine(Application.StartupPath, "DemoFVU.sys")), File.ReadAllText(Path.Combine(strFolder, "Form26Q3.txt")));
            TextBox txtCSIFile = (TextBox)Field(fm, "txtCSIFile");
            Assert.Equal(Path.Combine(strFolder, "BLRT05604E.csi"), txtCSIFile.Text);
            Assert.Equal(File.ReadAllText(Path.Combine(Application.StartupPath, "DemoCSI.sys")), File.ReadAllText(txtCSIFile.Text));
            // Download CSI does nothing in demo mode.
            Assert.Empty(Click(fm, "btnDownloadCSI_Click"));
            Assert.Equal(Path.Combine(strFolder, "BLRT05604E.csi"), txtCSIFile.Text);
            // The utility missing: Validate says so and gives the statement's links back.
            string strJar = Path.Combine(strApp, "FVU", "TDS_STANDALONE_FVU_5.7.jar");
            // With the jar renamed, Validate reports it missing but still enables the link to the
            // statement; it is renamed back before the real validation.
            File.Move(strJar, strJar + ".bak");
            Assert.Equal(new[] { "File Validation Utility TDS_STANDALONE_FVU_5.7.jar is missing." }, Click(fm, "btnValidateeTds_Click"));
            Assert.True(((LinkLabel)Field(fm, "lnkFindeTds")).Enabled);
            File.Move(strJar + ".bak", strJar);

            // A clean validation shows no message and places the .fvu file and the Form 27A PDF in
            // FVU For Submission.
            Assert.Empty(Click(fm, "btnValidateeTds_Click"));
            Assert.True(File.Exists(Path.Combine(strFolder + "\\FVU For Submission", "Form26Q3.fvu")));
            Assert.True(File.Exists(Path.Combine(strFolder + "\\FVU For Submission", "27A_BLRT05604E_26Q_Q3_201415.pdf")));
            // The control sheet is the demo one, byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Application.StartupPath, "DemoCS.sys")), File.ReadAllBytes(Path.Combine(strFolder, "Form26Q3_ControlSheet.xls")));
            Assert.True(((Button)Field(fm, "btnDNF")).Enabled);
            Assert.True(((LinkLabel)Field(fm, "lnkOpen27A")).Enabled);
            Assert.Equal("Open Response File", ((LinkLabel)Field(fm, "lnkOpenErrorFile")).Text);
            // Demo validation writes no success log.
            Assert.False(File.Exists(strApp + "\\Interop.eTdsSuccess.dll"));
        }

        [Fact]
        public void LicensedCreateWritesTheSheetsStatementAndValidateBacksUpAndLogsIt()
        {
            // The licensed branches run by clearing demo mode directly.
            Program.blnIsDemoVersion = false;
            string strBackup = Path.Combine(strRoot, "Backup");
            Directory.CreateDirectory(strBackup);
            ((TextBox)Field(fm, "txtAutoBackUpPath")).Text = strBackup;
            string strFolder = Path.Combine(strApp, "SunriseSoftwareServicesPrivateLimited201718", "26Q");

            // The folder name is the sheet's company name without spaces plus 201718.
            Assert.Equal(new[] { "The statement " + Path.Combine(strFolder, "Frm26Q3.txt") + " is created: 3 challan(s), 5 deductee record(s)." }, Click(fm, "btnCreateeTds_Click"));
            // Its challans are paid in the bank: the CSI file is asked for.
            Assert.True(((Button)Field(fm, "btnBrowseCSI")).Enabled);
            // Validate refuses to run until a CSI file is chosen.
            Assert.Equal(new[] { "Please select CSI file." }, Click(fm, "btnValidateeTds_Click"));
            string strCSI = Path.Combine(strRoot, "BLRS04512D.csi");
            ((TextBox)Field(fm, "txtCSIFile")).Text = strCSI;
            // Rejected by the FVU (a challan not in the CSI file): no copy for submission, no back-up, no success log.
            File.WriteAllText(strCSI, "0510308^07112017^00123^6000.00\n");
            // The rejection shows no message box and appears only as the error-file link.
            Assert.Empty(Click(fm, "btnValidateeTds_Click"));
            Assert.Equal("Open Error File", ((LinkLabel)Field(fm, "lnkOpenErrorFile")).Text);
            Assert.False(Directory.Exists(strFolder + "\\FVU For Submission"));
            Assert.Empty(Directory.GetFileSystemEntries(strBackup));
            Assert.False(File.Exists(strApp + "\\Interop.eTdsSuccess.dll"));
            // With all three challans listed, the next validation succeeds.
            File.WriteAllText(strCSI, "0510308^07112017^00123^6000.00\n0004329^07122017^00456^15000.00\n0510308^05012018^00789^10000.00\n");

            Assert.Empty(Click(fm, "btnValidateeTds_Click"));
            Assert.True(File.Exists(Path.Combine(strFolder + "\\FVU For Submission", "Frm26Q3.fvu")));
            // The control sheet written into the application path by Create is copied beside the
            // statement under the statement's name.
            Assert.Equal(File.ReadAllBytes(Path.Combine(strApp, "ControlSheet.xls")), File.ReadAllBytes(Path.Combine(strFolder, "Frm26Q3_ControlSheet.xls")));
            // The back-up folder is named from TAN, year and quarter under the chosen back-up
            // path.
            Assert.True(File.Exists(strBackup + "\\BLRS04512D_2017-18_Q3\\FVU For Submission\\Frm26Q3.fvu"));
            // One success line is written, ending with company, TAN, year, form and quarter.
            Assert.EndsWith(",Sunrise Software Services Private Limited,BLRS04512D,2017-18,26Q,Q3", File.ReadAllLines(strApp + "\\Interop.eTdsSuccess.dll").Single());
        }

        [Fact]
        public void OutputLinksAndPanelsOpenTheValidationsOutputs()
        {
            // The one-challan CSI file makes the first validation fail, so only the error file
            // exists.
            Click(fm, "btnCreateeTds_Click");
            string strFolder = Path.Combine(strApp, "Demo Company Corporation201415", "26Q");
            File.WriteAllText(Path.Combine(strFolder, "BLRT05604E.csi"), "0510308^07112014^00123^6000.00\n");
            Click(fm, "btnValidateeTds_Click");
            Assert.Equal("Open Error File", ((LinkLabel)Field(fm, "lnkOpenErrorFile")).Text);
            Assert.False(((LinkLabel)Field(fm, "lnkOpen27A")).Enabled);
            // The response panel opens the error file without a message.
            Assert.Empty(Click(fm, "pnlResponseClick"));
            File.Delete(Path.Combine(strFolder, "Form26Q3err.html"));
            Assert.Equal(new[] { "Error file is not yet created" }, Click(fm, "lnkOpenErrorFile_LinkClicked"));

            // Restoring the demo CSI file lets the second validation succeed, so every output
            // exists.
            File.Copy(Path.Combine(Application.StartupPath, "DemoCSI.sys"), Path.Combine(strFolder, "BLRT05604E.csi"), true);
            Click(fm, "btnValidateeTds_Click");
            // Found, each output is opened (Form 27A after asking for Adobe Reader); gone, each link says so.
            string[][] strOutputs = {
                new[] { "lnkFindeTds_LinkClicked", "pnleTdsClick", "", "eTDS File is not yet created" },
                new[] { "lnkOpenControlSheet_LinkClicked", "pnlControlClick", "Form26Q3_ControlSheet.xls", "Control Sheet is not created" },
                new[] { "lnkOpenErrorFile_LinkClicked", "pnlResponseClick", "Form26Q3.html", "Response file is not yet created" },
                new[] { "lnkOpen27A_LinkClicked", "pnlForm27AClick", "27A_BLRT05604E_26Q_Q3_201415.pdf", "Form27A is not yet created" } };
            string[] strAsk = { "This file requires Adobe Reader. Do you have the required application on your machine?", "Do you want to download Adobe Reader?" };
            foreach (string[] strOutput in strOutputs)
            {
                // Only the Form 27A PDF asks these two questions before it opens.
                string[] strOpened = strOutput[2].StartsWith("27A_") ? strAsk : new string[0];
                Assert.Equal(strOpened, Click(fm, strOutput[0]));
                Assert.Equal(strOpened, Click(fm, strOutput[1]));
            }
            // Outputs are removed in reverse order with the statement folder last, so each earlier
            // file still exists until its turn.
            foreach (string[] strOutput in strOutputs.Reverse())
            {
                // An empty name stands for the statement, which is removed by deleting the whole
                // folder.
                if (strOutput[2] == "") Directory.Delete(strFolder, true);
                else File.Delete(Path.Combine(strFolder, strOutput[2]));
                Assert.Equal(new[] { strOutput[3] }, Click(fm, strOutput[0]));
                Assert.Equal(new[] { strOutput[3] }, Click(fm, strOutput[1]));
            }
        }
    }
}
