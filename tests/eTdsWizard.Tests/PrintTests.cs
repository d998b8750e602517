/*
 * Runs the print tab's jobs on a shown frmMainForm, setting the options and selections through its
 * fields. The Excel path points at a fresh copy of a sample, and the handlers are then called.
 * Reports are read back from C:\eTds1718 and deleted, so each run checks only its own output.
 * Missing choices are checked by the message each one gives.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using eTDSWizard.GetExcelData;
using eTDSWizard.WinForm;
using Xunit;
using static eTdsWizard.Tests.WindowDriver;

namespace eTdsWizard.Tests
{
    /// <summary>
    /// Windows of the tests in it run alone: other tests close every open window.
    /// </summary>
    [CollectionDefinition("Print window", DisableParallelization = true)]
    public class PrintWindowCollection
    {
    }

    /// <summary>
    /// The Paper Print jobs of the Print tab, chosen and clicked on the main window as a user does (the tab is the licensed one:
    /// its handlers are called directly); the reports are written under the application path "C:\eTds1718" in the current folder.
    /// </summary>
    [Collection("Print window")]
    public class PrintTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own shown form.
        /// </summary>
        private frmMainForm fm = new frmMainForm();

        public PrintTests()
        {
            // The culture fixes how picker dates are formatted in reports and arguments.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            fm.Show();
        }

        public void Dispose()
        {
            fm.Dispose();
        }

        /// <summary>
        /// Chooses the option, the year 2017-18, the form and quarter (when given) and a copy of the sample, and clicks Print (Validate for the challan).
        /// </summary>
        private string[] PrintSample(string strOption, string strFormNo, string strQuarter, string strSample)
        {
            ((RadioButton)Field(fm, strOption)).Checked = true;
            ((ComboBox)Field(fm, "cmbFY1")).SelectedItem = "2017-18";
            ((ComboBox)Field(fm, "cmbFormNo1")).SelectedItem = strFormNo;
            ((ComboBox)Field(fm, "cmbQuarter1")).SelectedItem = strQuarter;
            ((TextBox)Field(fm, "txtExcelPathPrint")).Text = CreateStatementTests.CopySample(strSample, strSample);
            // An empty result is what every successful print case below expects.
            return Click(fm, "btnPaperReturn_Click");
        }

        private static string Page(string strFile)
        {
            // The report is deleted after reading, so a later run cannot pass on a stale file.
            string strPage = File.ReadAllText(Path.Combine("C:\\eTds1718", strFile));
            File.Delete(Path.Combine("C:\\eTds1718", strFile));
            return strPage;
        }

        [Theory]
        [InlineData("optPaperReturn", "26Q", "Q3", "26Q_Q3_PaperReturn.html", "Particulars of the deductor|94J|31000.00", "Kiran Builders")]
        [InlineData("optPaperReturnAnnexure", "26Q", "Q3", "26Q_Q3_PaperReturnAnnexure.html", "Annexure: deductee-wise|Kiran Builders Private Limited|<td class=\"n\">4000.00</td>", "Annexure II")]
        [InlineData("optPaperReturnAnnexure", "27EQ", "Q3", "27EQ_Q3_PaperReturnAnnexure.html", "Particulars of the collector|collectee-wise|Metro Recyclers|7500.00", "deductor")]
        [InlineData("optPaperReturn", "24Q", "Q4", "24Q_Q4_PaperReturn.html", "Annexure I: deductee-wise|Priya Sharma|45000.00", "Annexure II")]
        [InlineData("optPaperReturnAnnexure", "24Q", "Q4", "24Q_Q4_PaperReturnAnnexure.html", "Annexure II|1022600.00|122858.00|197039.00", "")]
        [InlineData("optTDSStatement", "Form16A26Q", "Q3", "Form16A26Q_Q3.html", "FORM NO. 16A|AAFCK1234L|Rs. 4000.00 has been deducted|01/10/2017 to 31/12/2017|2018-19", "")]
        [InlineData("optTDSStatement", "Form16A27Q", "Q3", "Form16A27Q_Q3.html", "FORM NO. 16A|Globex Technologies Inc|Rs. 20600.00 has been deducted", "")]
        [InlineData("optForm27D", "27EQ", "Q3", "Form27D_Q3.html", "FORM NO. 27D|PAN of the collectee|Ravi Timber Traders|Rs. 2500.00 has been collected", "deductee")]
        public void ReportOfTheSampleShowsItsFigures(string strOption, string strFormNo, string strQuarter, string strFile, string strPresent, string strAbsent)
        {
            // The 27D option prints from its own Form27D_Sample.xls; every other option uses the
            // form number followed by _Sample.xls.
            string strSample = (strOption == "optForm27D" ? "Form27D" : strFormNo) + "_Sample.xls";
            Assert.Empty(PrintSample(strOption, strFormNo, strQuarter, strSample));
            string strPage = Page(strFile);
            // Every |-separated text must appear, and the absent text, when one is given, must
            // not. For example, the 27EQ annexure speaks of the collector, never the deductor.
            Assert.All(strPresent.Split('|'), s => Assert.Contains(s, strPage));
            Assert.True(strAbsent == "" || !strPage.Contains(strAbsent), strAbsent);
            if (strFile.StartsWith("Form"))
                Assert.Equal(strOption == "optForm27D" || strFormNo == "Form16A27Q" ? 2 : 5, Regex.Matches(strPage, "<div class=\"page\">").Count);
        }

        [Fact]
        public void Form16And12BAOfEachEmployeeInTheFolderOffered()
        {
            // The TracesForm16 sheet map holds BatchHeader, then SalaryDetails.
            Assert.Equal(new[] { "BatchHeader", "SalaryDetails" }, ToGetExcelData.GetSheetColumns("TracesForm16", "Q1").Keys);
            string strFolder = Path.Combine("C:\\eTds1718", "Form16_12BA_BLRS04512D_2017-18");
            // An earlier run's output folder is removed, so only this run's files are counted.
            if (Directory.Exists(strFolder))
                Directory.Delete(strFolder, true);
            DateTimePicker dtpPrintDate = (DateTimePicker)Field(fm, "dtpPrintDate");
            dtpPrintDate.Value = new DateTime(2018, 5, 15);
            Assert.Equal(new[] { "Successfully Exported. Do you want to open Path?" }, PrintSample("optForm1612BA", null, null, "TracesForm16_Sample.xls"));
            // One file is written per employee, each named by a PAN, an underscore and a running
            // number.
            Assert.Equal(new[] { "AFZPK7190K_1.html", "BQTPS2201H_2.html" }, Directory.GetFiles(strFolder).Select(Path.GetFileName).OrderBy(s => s));
            string strPage = File.ReadAllText(Path.Combine(strFolder, "AFZPK7190K_1.html"));
            // The date line uses the picker's displayed text, so it follows the culture set for
            // the test.
            Assert.All(new[] { "FORM NO. 16 PART B", "Ramesh Kumar", "2018-19", "1197600.00", "1022600.00", "Rs. 122858.00 has been deducted",
                "Date: " + dtpPrintDate.Text, "FORM NO. 12BA" }, s => Assert.Contains(s, strPage));
        }

        [Fact]
        public void ChallanValidatedThenPrintedAndPaid()
        {
            // Validating the 26Q sample fills challan numbers 1 to 3 and the section codes in the
            // listed order.
            Assert.Equal(new[] { "Successfully validated." }, PrintSample("optChallan", "26Q", "Q3", "26Q_Sample.xls"));
            ComboBox cmbChallanNo = (ComboBox)Field(fm, "cmbChallanNo");
            ComboBox cmbTDSCode = (ComboBox)Field(fm, "cmbTDSCode");
            Assert.Equal(new[] { "1", "2", "3" }, cmbChallanNo.Items.Cast<string>());
            Assert.Equal("193,194,94A,94B,4BB,94C,94D,4DA,94E,4EE,94F,94G,94H,4IA,4IB,9IA,94J,94K,4LA,LBA,LBB,LBC", string.Join(",", cmbTDSCode.Items.Cast<string>()));
            // Printing checks its choices one at a time, challan number, then TDS code, then
            // company type, each giving its own message.
            Assert.Equal(new[] { "Select Challan Number" }, Click(fm, "btnChallanPrint_Click"));
            cmbChallanNo.SelectedItem = "2";
            Assert.Equal(new[] { "Select TDS Code" }, Click(fm, "btnChallanPrint_Click"));
            cmbTDSCode.SelectedItem = "94J";
            Assert.Equal(new[] { "Select option from Companies and Other than Companies " }, Click(fm, "btnChallanPrint_Click"));
            ((RadioButton)Field(fm, "optOtherCompanies")).Checked = true;
            ((TextBox)Field(fm, "txtBankName")).Text = "State Bank of India, MG Road";
            Assert.Empty(Click(fm, "btnChallanPrint_Click"));
            // The page is named after the chosen challan, so challan 2 gives Challan281_2.html.
            // Picking other-than-companies shows code 0021.
            string strPage = Page("Challan281_2.html");
            Assert.All(new[] { "ITNS 281", "(0021) Non-company deductees", "2018-19", "BLRS04512D", "94J", "(200) TDS/TCS payable by taxpayer",
                "State Bank of India, MG Road", ((DateTimePicker)Field(fm, "dtpChequeDate")).Text, "<td>Total</td><td class=\"n\">15000.00</td>" }, s => Assert.Contains(s, strPage));

            // e-Payment starts ePayment.exe (the launcher stand-in) from beside the program, as Mono finds it.
            string strLauncher = Path.Combine(Application.StartupPath, "Launcher.exe");
            // Copies go to both the backslash-joined name and the Path.Combine name, so the
            // handler's path finds the launcher on either kind of system.
            File.Copy(strLauncher, Application.StartupPath + "\\ePayment.exe", true);
            File.Copy(strLauncher, Path.Combine(Application.StartupPath, "ePayment.exe"), true);
            // The record is cleared so the assertion sees only this launch.
            File.Delete("Launched.txt");
            ((RadioButton)Field(fm, "optCompanies")).Checked = true;
            Assert.Empty(Click(fm, "btnePayment_Click"));
            // Switching to companies makes the first argument 0020. The rest follow, joined with
            // ~: section, assessment year, TAN, the deductor's details from the sample, the bank
            // name and the contacts.
            Assert.Equal("ePayment.exe\t0020~94J~2018-19~BLRS04512D~Sunrise Software Services Private Limited~No. 12, 3rd Floor~Residency Road~Shanthala Nagar"
                + "~Bangalore~Karnataka~15~560025~State Bank of India, MG Road~accounts@sunrise.example~9845012345", File.ReadAllText("Launched.txt").TrimEnd());
        }

        [Theory]
        [InlineData("", "Select options for print")]
        [InlineData("optPaperReturn", "Select Excel File")]
        [InlineData("optPaperReturn,txtExcelPathPrint", "Select Financial Year ")]
        [InlineData("optPaperReturn,txtExcelPathPrint,cmbFY1", "Select Form No ")]
        [InlineData("optPaperReturn,txtExcelPathPrint,cmbFY1,cmbFormNo1", "Select Quarter ")]
        [InlineData("optForm27D,txtExcelPathPrint,cmbFY1", "Select Quarter ")]
        public void PrintWithAChoiceMissingSaysWhich(string strChoices, string strMessage)
        {
            // Each named field is filled according to its kind: a radio button is ticked, a text
            // box gets the sample name, and a combo box takes its first item.
            foreach (object objControl in strChoices.Split(',').Where(s => s != "").Select(s => Field(fm, s)))
            {
                if (objControl is RadioButton)
                    ((RadioButton)objControl).Checked = true;
                else if (objControl is TextBox)
                    ((TextBox)objControl).Text = "26Q_Sample.xls";
                else
                    ((ComboBox)objControl).SelectedIndex = 0;
            }
            // The message names the first missing choice. For 27D the form number is not required,
            // so the quarter is the next one missing.
            Assert.Equal(new[] { strMessage }, Click(fm, "btnPaperReturn_Click"));
        }
    }
}
