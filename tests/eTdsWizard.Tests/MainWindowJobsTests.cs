/*
 * Exercises the main window's own handlers after an unlicensed start, checking what each one
 * writes, shows or launches. Each test instance gets a unique temporary root holding a fake
 * application path. Every file that the test or the form creates is added to lstFiles, so Dispose
 * removes it, then removes the root. Handlers are invoked by name through Click and their returned
 * texts compared, while program starts are observed through Launched, which waits for the
 * launcher's record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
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
    /// The main window's own jobs after the (refused) start. The programs it starts are the launcher stand-in, which records its
    /// name and arguments in Launched.txt; where the code names them under the application path, that is "&lt;temp&gt;/C:\eTds1718"
    /// (Mono would start "C:\eTds1718\X" as /eTds1718/X).
    /// </summary>
    public class MainWindowJobsTests : IDisposable
    {
        /// <summary>
        /// These fixed paths are read and written by the form itself. They are deleted both before
        /// and after each test so that one run's settings or recorded version cannot leak into the
        /// next.
        /// </summary>
        private const string strParameterXML = "C:\\eTds1718\\Parameters.xml";
        private const string strNewFeatures = "C:\\eTds1718\\txtCheckNewFeatures.txt";
        /// <summary>
        /// A fresh Guid per instance keeps repeated or overlapping runs from sharing the same
        /// temporary files.
        /// </summary>
        private readonly string strRoot = Path.Combine(Path.GetTempPath(), "MainJobs" + Guid.NewGuid().ToString("N"));
        private readonly string strApp;
        /// <summary>
        /// Launched.txt is the launcher's record. Installed programs and downloaded files are
        /// appended to this list as the tests create them.
        /// </summary>
        private readonly List<string> lstFiles = new List<string> { strParameterXML, strNewFeatures, "Launched.txt" };
        private frmMainForm fm;

        public MainWindowJobsTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            Program.strApplicationVersion = "17.07";
            // On Windows, Path.Combine with a rooted second part returns that part alone; only
            // where the drive-lettered name is not rooted does it become a folder under strRoot.
            strApp = Path.Combine(strRoot, "C:\\eTds1718");
            Directory.CreateDirectory(strApp);
            // Clears leftovers from an earlier run, so each test starts with no parameters file,
            // no recorded version and no launch record.
            lstFiles.ForEach(File.Delete);
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            foreach (string s in lstFiles)
            {
                // Some entries are folders, such as the upgrade path, so each entry is removed
                // according to its kind.
                if (Directory.Exists(s)) Directory.Delete(s, true);
                else File.Delete(s);
            }
            Directory.Delete(strRoot, true);
        }

        private void Open()
        {
            fm = StartUnlicensed();
        }

        private T Get<T>(string strName)
        {
            return (T)Field(fm, strName);
        }

        // The launcher under the name the code checks and, '\' made '/', the name Mono starts.
        private void Install(string strPath)
        {
            foreach (string s in new[] { strPath, strPath.Replace('\\', '/') })
            {
                // The parent folder is created first so copies into subfolders such as Correction
                // succeed. Overwriting lets a path be installed more than once.
                Directory.CreateDirectory(Path.GetDirectoryName(s));
                File.Copy("Launcher.exe", s, true);
                // Both copies are recorded so Dispose deletes them.
                lstFiles.Add(s);
            }
        }

        private static string Launched()
        {
            // Polls up to 100 times at 100 ms, about ten seconds, until the record exists and ends
            // in a newline. That newline marks the launcher as finished writing.
            for (int i = 0; i < 100 && !(File.Exists("Launched.txt") && File.ReadAllText("Launched.txt").EndsWith("\n")); i++) Thread.Sleep(100);
            string strLine = File.ReadAllText("Launched.txt").TrimEnd('\n');
            // Deleting the record after reading it means the next call sees only the next launch.
            File.Delete("Launched.txt");
            return strLine;
        }

        /// <summary>
        /// Writes a one-row parameters file with every value fixed except the DNF setting, in the
        /// column order that SavedParameters returns.
        /// </summary>
        private static void WriteParameters(string strDNFSetting)
        {
            using (DataSet ds = new DataSet())
            {
                DataTable dt = ds.Tables.Add();
                foreach (string c in new[] { "AutoBackUp", "VerifyPAN", "ListPANName", "LateFiling", "DNFSetting", "Cert197Validate" }) dt.Columns.Add(c);
                dt.Rows.Add("Backup", "True", "False", "True", strDNFSetting, "False");
                ds.WriteXml(strParameterXML);
            }
        }

        private static string SavedParameters()
        {
            using (DataSet ds = new DataSet())
            {
                ds.ReadXml(strParameterXML);
                // Returns the row's values joined with commas in column order, for example
                // Backup,True,False,True,True,False.
                return string.Join(",", ds.Tables[0].Rows[0].ItemArray);
            }
        }

        [Theory]
        [InlineData("C:\\Data\\BLRT05604E.csi")]
        [InlineData("")]
        public void FastForwardFillsTheLastSelectionFromLastFileAndClearsIt(string strCSI)
        {
            Open();
            // Uses the form's own last-file path so the test writes where fast forward reads, and
            // registers that path for deletion.
            string strLastFile = Get<string>("strLastFilePath");
            lstFiles.Add(strLastFile);
            // As btnCreateeTds_Click and DownloadCSI write it: lines ending in Environment.NewLine.
            File.WriteAllLines(strLastFile, new[] { "2017-18", "26Q", "Q3", "C:\\Data\\26Q.xls" }.Concat(strCSI == "" ? new string[0] : new[] { strCSI }));
            string[] strFields = { "cmbFY", "cmbFormNo", "cmbQuarter", "txtExcelFilePath", "txtCSIFile" };
            // Ticking sets the static Program.blnFastForward and fills the five fields from the
            // file's lines in order.
            Get<CheckBox>("chkFastForward").Checked = true;
            Assert.True(Program.blnFastForward);
            Assert.Equal(new[] { "2017-18", "26Q", "Q3", "C:\\Data\\26Q.xls", strCSI }, strFields.Select(s => Get<Control>(s).Text));
            // Unticking clears all five fields again.
            Get<CheckBox>("chkFastForward").Checked = false;
            Assert.Equal(new[] { "", "", "", "", "" }, strFields.Select(s => Get<Control>(s).Text));
        }

        [Fact]
        public void ParametersAreWrittenTheFirstTimeThenUpdatedAndReadBack()
        {
            Open();
            Get<TextBox>("txtAutoBackUpPath").Text = "Backup";
            Get<CheckBox>("chkVerifyPanITD").Checked = true;
            Get<CheckBox>("chkLateFees").Checked = true;
            Assert.Equal(new[] { "Updated successfully!!!" }, Click(fm, "btnParameterUpdate_Click"));
            // Updating turns the eTdsDNF setting on.
            Assert.Equal("Backup,True,False,True,True,False", SavedParameters());
            Get<CheckBox>("chkVerifyPanITD").Checked = false;
            Get<CheckBox>("chk197CertValidation").Checked = true;
            Click(fm, "btnParameterUpdate_Click");
            // The second update rewrites the same row: VerifyPAN becomes False and Cert197Validate
            // becomes True.
            Assert.Equal("Backup,False,False,True,True,True", SavedParameters());

            fm.Dispose();
            // A new form reads the saved file back. The five boxes follow VerifyPAN, ListPANName,
            // LateFiling, DNFSetting and Cert197Validate in that order.
            Open();
            Assert.Equal("Backup", Get<TextBox>("txtAutoBackUpPath").Text);
            Assert.Equal(new[] { false, false, true, true, true },
                new[] { "chkVerifyPanITD", "chkListPanTRACES", "chkLateFees", "chkeTdsDNFSettingPopup", "chk197CertValidation" }.Select(s => Get<CheckBox>(s).Checked));
            // The back-up folder browse, cancelled, empties the path.
            Assert.Empty(Click(fm, "txtAutoBackUpBrowse_Click"));
            Assert.Equal("", Get<TextBox>("txtAutoBackUpPath").Text);
        }

        [Fact]
        public void LogShowsTheSuccessLogNewestFirstWithItsCount()
        {
            Open();
            // Points the form at the temporary application path, so the success log is looked for
            // there.
            SetField(fm, "strApplicationPath", strApp);
            TabControl tabControl1 = Get<TabControl>("tabControl1");
            TabPage tbLog = Get<TabPage>("tbLog");
            // With no success log, selecting the tab gives this single message and a count of 0.
            Assert.Equal(new[] { "FVU file has not been generated yet." }, Answer(() => tabControl1.SelectedTab = tbLog));
            Assert.Equal("0", Get<Label>("lblTotatLogCount").Text);

            // Each line holds date and time, name, TAN, financial year, form and quarter,
            // separated by commas. The grid reorders these into its six columns.
            File.WriteAllLines(strApp + "\\Interop.eTdsSuccess.dll", new[] {
                "05/06/2017 10:15:00,Demo Company Corporation,BLRT05604E,2017-18,26Q,Q1",
                "20/01/2018 16:40:12,Acme Limited,MUMA12345B,2017-18,24Q,Q3",
                "12/10/2017 09:05:30,Demo Company Corporation,BLRT05604E,2017-18,26Q,Q2" });
            // Leaving the tab and selecting it again reloads the log from the new file.
            tabControl1.SelectedIndex = 0;
            tabControl1.SelectedTab = tbLog;
            DataGridView dgLogs = Get<DataGridView>("dgLogs");
            Assert.Equal(new[] { "Date", "Form No", "Quarter", "Name", "TAN", "Fin Year" }, dgLogs.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            // Rows are ordered newest first by the parsed date, not by file order. The later-dated
            // 24Q line comes first even though it is second in the file.
            Assert.Equal(new[] { "24Q Q3 Acme Limited", "26Q Q2 Demo Company Corporation", "26Q Q1 Demo Company Corporation" },
                dgLogs.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[2].Value + " " + r.Cells[3].Value));
            // The first cell holds a DateTime value rather than the text from the file.
            Assert.Equal(new DateTime(2018, 1, 20, 16, 40, 12), dgLogs.Rows[0].Cells[0].Value);
            // The count label shows the number of log lines.
            Assert.Equal("3", Get<Label>("lblTotatLogCount").Text);
        }

        [Theory]
        [InlineData(null, true)]
        [InlineData("17.06", true)]
        [InlineData("17.07", false)]
        public void NewFeaturesShowUntilTheVersionIsRecorded(string strRecorded, bool blnShown)
        {
            // No recorded version, or an older one, keeps the panel visible. Only a recording of
            // the current 17.07 hides it.
            if (strRecorded != null) File.WriteAllText(strNewFeatures, strRecorded + Environment.NewLine);
            Open();
            Assert.Equal(blnShown, Get<GroupBox>("grpNewFeatures").Visible);
            // Starting leaves any recorded value untouched. With nothing recorded, the form still
            // creates the file, and it is empty after trimming.
            Assert.Equal(strRecorded ?? "", File.ReadAllText(strNewFeatures).Trim());
        }

        [Fact]
        public void NewFeaturesBoxRecordsTheVersionAndCloseHidesThePanel()
        {
            Open();
            CheckBox chkNewFeatures = Get<CheckBox>("chkNewFeatures");
            // Ticking writes the current version and unticking empties the file. Neither action
            // hides the panel; only the close handler does.
            chkNewFeatures.Checked = true;
            Assert.Equal("17.07", File.ReadAllText(strNewFeatures).Trim());
            chkNewFeatures.Checked = false;
            Assert.Equal("", File.ReadAllText(strNewFeatures).Trim());
            Assert.True(Get<GroupBox>("grpNewFeatures").Visible);
            Click(fm, "btnFeatureClose_Click");
            Assert.False(Get<GroupBox>("grpNewFeatures").Visible);
        }

        // {0} the application path, {1} the program's folder (Application.StartupPath).
        [Theory]
        [InlineData("btnCorrectionLaunch_Click", "{0}/Correction\\eTdsCorrection.exe", "", "eTdsCorrection.exe\tTrue")]
        [InlineData("btn15GH_Click", "{0}/C:\\ITRWizard1718\\ITRWizard.exe", "", "ITRWizard.exe\tTrue")]
        [InlineData("btnCheckJava_Click", "{0}\\CheckJava.bat", "Batch utility is missing.", "CheckJava.bat\t")]
        [InlineData("btnReadJustification_Click", "{1}\\ReadFVUConsol.exe", "Excel sheet you are requesting not found!", "ReadFVUConsol.exe\t")]
        [InlineData("lblTeamViewer_Click", "{1}\\QS.exe", "{1}\\QS.exe application is missing", "QS.exe\t")]
        [InlineData("pbShowMyPC_Click", "{1}\\ShowMyPC.exe", "{1}\\ShowMyPC.exe application is missing", "ShowMyPC.exe\t")]
        public void ProgramsStartWithTheirArgumentsOrAreSaidMissing(string strHandler, string strPath, string strMissing, string strLaunched)
        {
            // Each case clicks once with nothing installed, then installs the launcher at the
            // expected place and clicks again.
            Open();
            SetField(fm, "strApplicationPath", strApp);
            Get<RadioButton>("optReadJusti").Checked = true;
            // The handler's texts are joined and the startup folder is replaced by {1}, so the
            // expected message can name it. The first two cases say nothing and start nothing.
            Assert.Equal(strMissing, string.Concat(Click(fm, strHandler)).Replace(Application.StartupPath, "{1}"));
            Assert.False(File.Exists("Launched.txt"));
            // The placeholders are filled with the temporary application path and the startup
            // folder before the launcher is copied there.
            Install(string.Format(strPath, strApp, Application.StartupPath));
            Assert.Empty(Click(fm, strHandler));
            // The record is the started program's file name, a tab, then its arguments. Only the
            // two wizard launches pass True; the others pass nothing.
            Assert.Equal(strLaunched, Launched());
        }

        [Fact]
        public void DnfScansTheValidatedStatementWithItsCsiFileAndTheParameterFlags()
        {
            // With the DNF setting saved as True, the click goes ahead instead of sending the user
            // to the parameters tab.
            WriteParameters("True");
            Open();
            string strDNF = Path.Combine(strRoot, "eTdsDNF1718.exe");
            SetField(fm, "strDNFApplication", strDNF);
            SetField(fm, "strFolderName", "AcmeLimited201718/24Q");
            SetField(fm, "strFileName", "Frm24Q4.txt");
            Get<TextBox>("txtCSIFile").Text = "AcmeLimited201718/24Q/MUMA12345B.csi";
            Get<DateTimePicker>("dtpSubmittedDate").Value = new DateTime(2018, 5, 31);
            // While strDNFApplication names a missing file, the click only reports that the
            // program is not installed.
            Assert.Equal(new[] { "eTdsDNF1718 application is not installed on your machine." }, Click(fm, "btnDNF_Click"));
            Install(strDNF);
            Assert.Empty(Click(fm, "btnDNF_Click"));
            // Arguments are joined with ~: the folder and file name joined by /, three True flags,
            // the submitted date in en-GB general format with time, the CSI path, then two more
            // flags.
            Assert.Equal("eTdsDNF1718.exe\tAcmeLimited201718/24Q/Frm24Q4.txt~True~True~True~31/05/2018 00:00:00~AcmeLimited201718/24Q/MUMA12345B.csi~False~True", Launched());
            // After the launch the form returns to the first tab.
            Assert.Equal(0, Get<TabControl>("tabControl1").SelectedIndex);
        }

        [Theory]
        [InlineData(null, false)]
        [InlineData("False", true)]
        [InlineData("True", false)]
        public void DnfSettingOffSendsTheUserToTheParametersTab(string strDNFSetting, bool blnTicked)
        {
            // Every case ends with the DNF popup setting off in effect: no file and box unticked,
            // a saved False with the box ticked, or a saved True with the box then unticked. Each
            // one silently opens the parameters tab.
            if (strDNFSetting != null) WriteParameters(strDNFSetting);
            Open();
            Get<CheckBox>("chkeTdsDNFSettingPopup").Checked = blnTicked;
            Assert.Empty(Click(fm, "btnDNF_Click"));
            Assert.Equal(Get<TabPage>("tbParameters"), Get<TabControl>("tabControl1").SelectedTab);
        }

        [Fact]
        public void UpgradeIsDownloadedWithTheProgressBarThenStarted()
        {
            Open();
            // Before anything is downloaded, the release-notes link reports the notes missing.
            Assert.Equal(new[] { "Release Notes missing" }, Click(fm, "lnkeTdsReleasenote_LinkClicked"));
            // strStarted is the upgrade path with backslashes turned to forward slashes.
            string strUpgrade = Get<string>("strUpgradePath"), strStarted = strUpgrade.Replace('\\', '/');
            lstFiles.AddRange(new[] { strUpgrade, strUpgrade + "\\Upgrade.exe", strStarted });
            // A copy of the launcher served as the vendor's upgrade, and where Mono starts it (run.sh links it there).
            SetField(fm, "strUpgradeURL", new Uri(Path.GetFullPath("Launcher.exe")).AbsoluteUri);
            Directory.CreateDirectory(strStarted);
            File.Copy("Launcher.exe", strStarted + "/Upgrade.exe");
            Assert.Equal(new[] { "Download Completed!" }, Click(fm, "btnDownloadeTds_Click"));
            // The saved Upgrade.exe matches the source byte for byte, and the progress bar's
            // maximum equals the source's length in bytes.
            Assert.Equal(File.ReadAllBytes("Launcher.exe"), File.ReadAllBytes(strUpgrade + "\\Upgrade.exe"));
            Assert.Equal(File.ReadAllBytes("Launcher.exe").Length, Get<ProgressBar>("progressBar1").Maximum);
            // After downloading, the handler starts Upgrade.exe with no arguments.
            Assert.Equal("Upgrade.exe\t", Launched());
        }

        [Fact]
        public void UsefulToolsAndSupportPagesAreShippedUnderTheApplicationPath()
        {
            Open();
            // Indexes 5 and 6 are tbUsefulTool and tbSupport in the tab order, so both pages are
            // shown before their browsers' handlers run.
            Get<TabControl>("tabControl1").SelectedIndex = 5;
            Get<TabControl>("tabControl1").SelectedIndex = 6;
            string[][] strPages = {
                new[] { "wbIncomeCalc_Navigating", "Income Tax Calculator.htm" }, new[] { "wbTDSCalc_Navigating", "TDS Calculator.htm" },
                new[] { "wbTDSRateChart_Navigating", "TDS RATE CHART.htm" }, new[] { "wbTCSRateChart_Navigating", "TCS RATE CHART.htm" },
                new[] { "wbFilingDates_Navigating", "Filing Dates.htm" }, new[] { "wbFilingFees_Navigating", "FILING FEES.htm" },
                new[] { "wbUsefulLinks_Navigating", "Useful Links.htm" }, new[] { "wbSupports_Navigating", "Support.htm" } };
            foreach (string[] strPage in strPages)
            {
                // Each page must ship in the output's HTML folder and start with <html>.
                // Navigating to its address under C:\eTds1718\HTML must not be cancelled by its
                // handler.
                Assert.StartsWith("<html>", File.ReadAllText(Path.Combine("HTML", strPage[1])));
                WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(new Uri("C:\\eTds1718\\HTML\\" + strPage[1]), "");
                Click(fm, strPage[0], e);
                Assert.False(e.Cancel);
            }
        }

        [Fact]
        public void ReadFilesAndPrintOptionsSwitchTheirControls()
        {
            Open();
            // As licensed: demo mode disables these tabs.
            foreach (string s in new[] { "tbReadFiles", "tbPaperPrint", "tbTracesPrint" }) Get<TabPage>(s).Enabled = true;
            string[] strReadGroups = { "grpReadFVU", "grpReadCorrection", "grpReadJusti" };
            foreach (string strOption in new[] { "optReadCorrection", "optReadJusti", "optReadFVU" })
            {
                Get<RadioButton>(strOption).Checked = true;
                // Each read option enables only its own group, in the order FVU, correction,
                // justification.
                Assert.Equal(new[] { strOption == "optReadFVU", strOption == "optReadCorrection", strOption == "optReadJusti" }, strReadGroups.Select(s => Get<GroupBox>(s).Enabled));
            }

            Get<TabControl>("tabControl1").SelectedTab = Get<TabPage>("tbPrint");
            // The challan option relabels the button Validate, shows the challan parameters and
            // offers the single demo year.
            Get<RadioButton>("optChallan").Checked = true;
            Assert.Equal("Validate", Get<Button>("btnPaperReturn").Text);
            Assert.True(Get<GroupBox>("grpChallanParameter").Visible);
            Assert.Equal(new[] { "2017-18" }, Get<ComboBox>("cmbFY1").Items.Cast<string>());
            // Form 16 with 12BA prints without a form number but with a print date.
            Get<RadioButton>("optForm1612BA").Checked = true;
            Assert.Equal("Print", Get<Button>("btnPaperReturn").Text);
            Assert.False(Get<GroupBox>("grpChallanParameter").Visible);
            Assert.False(Get<ComboBox>("cmbFormNo1").Enabled);
            Assert.True(Get<DateTimePicker>("dtpPrintDate").Visible);
            // 27D switches the product to PrintModule27D, enables the form number and hides the
            // print date.
            Get<RadioButton>("optForm27D").Checked = true;
            Assert.Equal("PrintModule27D", Get<string>("strProductName"));
            Assert.True(Get<ComboBox>("cmbFormNo1").Enabled);
            Assert.False(Get<DateTimePicker>("dtpPrintDate").Visible);

            Get<TabControl>("tabControl3").SelectedTab = Get<TabPage>("tbTracesPrint");
            Get<TextBox>("txtTAN").Text = "BLRT05604E";
            // Choosing 16A clears the TAN, disables the Excel browse and enables the quarter. Form
            // 16 reverses all three and shows the date.
            Get<RadioButton>("optTraces16A").Checked = true;
            Assert.Equal("", Get<TextBox>("txtTAN").Text);
            Assert.Equal(new[] { false, true, false }, new[] { Get<Button>("btnBrowseTracesExcel").Enabled, Get<ComboBox>("cmbTracesQuarter").Enabled, Get<DateTimePicker>("dtpPrintDateTraces").Visible });
            Get<RadioButton>("optTraces16").Checked = true;
            Assert.Equal(new[] { true, false, true }, new[] { Get<Button>("btnBrowseTracesExcel").Enabled, Get<ComboBox>("cmbTracesQuarter").Enabled, Get<DateTimePicker>("dtpPrintDateTraces").Visible });
        }

        [Theory]
        [InlineData(DrawItemState.Selected, true)]
        [InlineData(DrawItemState.None, false)]
        public void TabHeadersAreDrawnWithTheSelectedOneInRed(DrawItemState state, bool blnRed)
        {
            Open();
            using (Bitmap bmp = new Bitmap(300, 60))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Gray);
                // Draws header 0 across the whole 300 by 60 grey bitmap.
                Click(fm, "tabControl1_DrawItem", new DrawItemEventArgs(g, SystemFonts.DefaultFont, new Rectangle(0, 0, 300, 60), 0, state, Color.Black, Color.Gray));
                List<Color> lstPixels = Enumerable.Range(0, 300 * 60).Select(i => bmp.GetPixel(i % 300, i / 300)).ToList();
                // A selected header has strong red and pure white pixels and no near-black. An
                // unselected header has near-black text and neither red nor white.
                Assert.Equal(blnRed, lstPixels.Any(c => c.R > 200 && c.G < 80 && c.B < 80));
                Assert.Equal(blnRed, lstPixels.Any(c => c.ToArgb() == Color.White.ToArgb()));
                Assert.Equal(!blnRed, lstPixels.Any(c => c.R < 80 && c.G < 80 && c.B < 80));
            }
        }

        [Fact]
        public void UseThemeStylesTheFormAndItsTextBoxesLabelsAndButtons()
        {
            using (Form f = new Form())
            {
                TextBox txt = new TextBox();
                Label lbl = new Label { ForeColor = Color.Blue };
                Button btn = new Button();
                CheckBox chk = new CheckBox { BackColor = Color.Blue, Size = new Size(40, 40) };
                f.Controls.AddRange(new Control[] { txt, lbl, btn, chk });
                // The form becomes 500 by 500, white with black text, and Arial 10 is applied to
                // the form, text box, label and button.
                FormStyle.UseTheme(f);
                Assert.Equal(new object[] { new Size(500, 500), Color.White, Color.Black }, new object[] { f.Size, f.BackColor, f.ForeColor });
                Assert.All(new Control[] { f, txt, lbl, btn }, c => Assert.Equal(new Font("Arial", 10), c.Font));
                // The label loses its blue, and the button becomes white on #FF9900 at 100 by 25.
                Assert.Equal(Color.Black, lbl.ForeColor);
                Assert.Equal(new object[] { Color.White, ColorTranslator.FromHtml("#FF9900"), new Size(100, 25) }, new object[] { btn.ForeColor, btn.BackColor, btn.Size });
                // The check box keeps its own colour and size.
                Assert.Equal(new object[] { Color.Blue, new Size(40, 40) }, new object[] { chk.BackColor, chk.Size });
            }
        }
    }
}
