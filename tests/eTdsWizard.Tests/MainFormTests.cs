/*
 * Drives frmMainForm, frmLicense and CommonModule through their private fields and public methods.
 * Each test starts under the en-GB culture with application version 17.07 and no recorded
 * new-features file, and every open form is disposed afterwards. WithMasterConfig gives a form a
 * hand-built MasterConfig table, so the year, form and quarter lookups are checked against known
 * rows. Other tests start the form unlicensed and inspect its tabs, selections and licence page.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using eTDSWizard.WinForm;
using eTDSWizard1617;
using MiscTools;
using Xunit;
using static eTdsWizard.Tests.WindowDriver;

namespace eTdsWizard.Tests
{
    public class MainFormTests : IDisposable
    {
        public MainFormTests()
        {
            // Fixes the culture so parsing and formatting inside the forms behave the same on
            // every machine.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            Program.strApplicationVersion = "17.07";
            File.Delete("C:\\eTds1718\\txtCheckNewFeatures.txt");
        }

        public void Dispose()
        {
            // The forms are copied to a list first, because disposing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }

        private static frmMainForm WithMasterConfig(params string[][] strRows)
        {
            frmMainForm fm = new frmMainForm();
            DataTable dt = new DataTable("MasterConfig");
            // The columns are untyped, so each row supplies strings in exactly this column order.
            foreach (string c in new[] { "ProductName", "FinYear", "Active", "FormNo", "Q1", "Q2", "Q3", "Q4" }) dt.Columns.Add(c);
            foreach (string[] r in strRows) dt.Rows.Add(r);
            ((DataSet)Field(fm, "dsConfig")).Tables.Add(dt);
            return fm;
        }

        [Fact]
        public void StartRefusedByTheLicenceGoesOnInDemoToTheMainWindow()
        {
            // This is cleared first, so the next assertion shows that showing the refused licence
            // window is what switches on demo mode, without opening the main window.
            Program.blnIsDemoVersion = false;
            new frmLicense().Show();
            Assert.True(Program.blnIsDemoVersion);
            Assert.Null(Application.OpenForms["frmMainForm"]);

            frmMainForm fm = StartUnlicensed();
            // There are eleven pages in this order, so the licence tab is index 8 in later tests.
            Assert.Equal(new[] { "tbCreateeTds", "tbReadFiles", "tbPrint", "tbCorrection", "tbParameters", "tbUsefulTool", "tbSupport", "tbUpgrade", "tbLicense", "tbLog", "tb15G15H" },
                ((TabControl)Field(fm, "tabControl1")).TabPages.Cast<TabPage>().Select(t => t.Name));
            Assert.Equal(new[] { "2017-18" }, ((ComboBox)Field(fm, "cmbFY")).Items.Cast<string>());
            Assert.Equal("17.07", ((Label)Field(fm, "lblExistingVersion")).Text);
            Assert.Equal("17.07", ((Label)Field(fm, "lblLatestVersion")).Text);
            Assert.True(((TabPage)Field(fm, "tbCreateeTds")).Enabled);
            // Demo mode keeps Create eTds usable and disables the parameters page.
            Assert.False(((TabPage)Field(fm, "tbParameters")).Enabled);
            Assert.True(((GroupBox)Field(fm, "grpNewFeatures")).Visible);
            // Tab captions are looked up in the English resource set embedded in the form's
            // assembly.
            Assert.Equal("Log", new ResourceManager("eTDSWizard.WinForm.ResourceFiles.English", typeof(frmMainForm).Assembly).GetString("tbLog"));
        }

        [Fact]
        public void CreateeTdsYearAndFormFillTheirSelections()
        {
            frmMainForm fm = StartUnlicensed();
            ((ComboBox)Field(fm, "cmbFY")).SelectedIndex = 0;
            // Picking 2017-18 gives the assessment year one span later, 2018-19, along with the
            // FVU label and four form numbers.
            Assert.Equal("2018-19", ((TextBox)Field(fm, "txtAY")).Text);
            Assert.Equal("FVU Version : 5.7", ((Label)Field(fm, "lblFVUVersion")).Text);
            ComboBox cmbFormNo = (ComboBox)Field(fm, "cmbFormNo");
            Assert.Equal(new[] { "24Q", "26Q", "27Q", "27EQ" }, cmbFormNo.Items.Cast<string>());

            // Index 1 is 26Q. It fills the quarters, the description, the sections, and the
            // template, sample and nil-sample names, each starting with 26Q, under
            // C:\eTds1718\Templates.
            cmbFormNo.SelectedIndex = 1;
            Assert.Equal(new[] { "Q1", "Q2", "Q3", "Q4" }, ((ComboBox)Field(fm, "cmbQuarter")).Items.Cast<string>());
            Assert.EndsWith("in respect of payments other than salary", ((Label)Field(fm, "lblFormDesc")).Text);
            Assert.StartsWith("Sections : 193,194,94A,", ((Label)Field(fm, "lblSection")).Text);
            Assert.Equal(Path.Combine("C:\\eTds1718", "Templates"), Field(fm, "strTemplatePath"));
            Assert.Equal("26Q_Template.xls", Field(fm, "strTemplateFileName"));
            Assert.Equal("26Q_Sample.xls", Field(fm, "strSampleFileName"));
            Assert.Equal("26Q_NILSample.xls", Field(fm, "strSampleNilTemplate"));
        }

        [Fact]
        public void LicenseTabShowsNotFoundGroupThenTheSavedDetails()
        {
            // Program.strLICDetailXMLFile is static and shared with other tests, so its value is
            // saved here and restored in finally.
            string strSaved = Program.strLICDetailXMLFile, strFile = Path.GetFullPath("SLDetailsTest.xml");
            File.Delete(strFile);
            frmMainForm fm = StartUnlicensed();
            TabControl tabControl1 = (TabControl)Field(fm, "tabControl1");
            // Index 8 is tbLicense. With no details file, its not-found group shows instead of the
            // details.
            tabControl1.SelectedIndex = 8;
            Assert.True(((GroupBox)Field(fm, "grpLicNotFound")).Visible);
            Assert.False(((GroupBox)Field(fm, "grpLicDetails")).Visible);

            // Storing this key reports failure and creates no file, so the details file is written
            // by hand next.
            Assert.False(new frmLicense("AB12-CD34-EF56-GH78").StoreLicenseDetails(strFile, "AB12-CD34-EF56-GH78", null));
            Assert.False(File.Exists(strFile));

            File.WriteAllText(strFile, "<SLDetails><License><CustomerCode>C001</CustomerCode><DealerCode>D01</DealerCode><EmailId>a@b.example</EmailId>" +
                "<RegKey>R1</RegKey><ProductKey>AB12-CD34-EF56-GH78</ProductKey><ProductCode>E030</ProductCode><SerialNo>S1</SerialNo></License></SLDetails>");
            try
            {
                Program.strLICDetailXMLFile = strFile;
                // Leaving and re-entering the tab makes it read the file that
                // Program.strLICDetailXMLFile now names.
                tabControl1.SelectedIndex = 0;
                tabControl1.SelectedIndex = 8;
                Assert.Equal("C001", ((TextBox)Field(fm, "txtCustCode")).Text);
                Assert.Equal("E030", ((TextBox)Field(fm, "txtProductCode")).Text);
                Assert.Equal("Customer Code : C001", ((Label)Field(fm, "lblCustomerCode")).Text);
            }
            finally
            {
                Program.strLICDetailXMLFile = strSaved;
            }
        }

        [Fact]
        public void YearsFormsAndQuartersComeFromActiveRowsOfTheProduct()
        {
            frmMainForm fm = WithMasterConfig(
                new[] { "eTdsWizard", "2017-18", "true", "26Q", "Y", "Y", "Y", "Y" },
                new[] { "eTdsWizard", "2016-17", "false", "24Q", "Y", "Y", "Y", "Y" },
                new[] { "eTdsWizard", "2016-17", "TRUE", "26Q", "N", "Y", "N", "Y" },
                new[] { "PrintModule27D", "2015-16", "true", "27EQ", "Y", "Y", "Y", "Y" });
            // Only active rows of the named product count, with Active matching true in any letter
            // case. The inactive 24Q row drops out, so 2016-17 offers only 26Q, and that row's N
            // in Q1 and Q3 leaves Q2 and Q4.
            Assert.Equal(new[] { "2017-18", "2016-17" }, fm.LaodFinYear("eTdsWizard"));
            Assert.Equal(new[] { "26Q" }, fm.LoadFormType("2016-17", "eTdsWizard"));
            // A year that exists only under another product yields no forms for this one.
            Assert.Empty(fm.LoadFormType("2015-16", "eTdsWizard"));
            Assert.Equal(new[] { "27EQ" }, fm.LoadFormType("2015-16", "PrintModule27D"));
            Assert.Equal(new[] { "Q2", "Q4" }, fm.LoadQuarter("2016-17", "26Q", "eTdsWizard"));
            // An empty form number matches no row, so no quarters come back.
            Assert.Empty(fm.LoadQuarter("2016-17", "", "eTdsWizard"));
        }

        [Fact]
        public void AssessmentYearFollowsTheFinancialYear()
        {
            frmMainForm fm = WithMasterConfig();
            ComboBox cmbFY1 = (ComboBox)Field(fm, "cmbFY1");
            cmbFY1.Items.Add("2099-00");
            cmbFY1.SelectedIndex = 0;
            // Each part of the year moves on by one, and the second part keeps two digits: 2099-00
            // becomes 2100-01.
            Assert.Equal("2100-01", ((TextBox)Field(fm, "txtAY1")).Text);
            fm.Dispose();
        }

        [Theory]
        [InlineData("AB12-CD34-EF56-GH78", true)]
        [InlineData("AB12-CD34-EF56", false)]
        public void ProductKeyFormat(string strKey, bool blnValid)
        {
            // The four-group key passes and the three-group key fails.
            Assert.Equal(blnValid, frmLicense.IsValidKey(strKey));
        }

        [Fact]
        public void FileInUseOnlyWhileOpenElsewhereAndGenerateLogAppends()
        {
            CommonModule cm = new CommonModule();
            string strFile = Path.GetFullPath("InUseTest.txt");
            File.Delete(strFile);
            // A missing file is not in use. GenerateLog then appends one line per call, creating
            // the file on the first call.
            Assert.False(cm.FileInUse(strFile));
            cm.GenerateLog(strFile, "a,b");
            cm.GenerateLog(strFile, "c,d");
            Assert.Equal(new[] { "a,b", "c,d" }, File.ReadAllLines(strFile));
            Assert.False(cm.FileInUse(strFile));
            // Another open handle with read-write access makes FileInUse true, even though that
            // handle shares reading and writing.
            using (new FileStream(strFile, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                Assert.True(cm.FileInUse(strFile));
            }
        }

        [Theory]
        [InlineData("Form16A26Q", true, false)]
        [InlineData("TracesForm16", true, false)]
        [InlineData("27D", false, true)]
        [InlineData("26Q", false, false)]
        public void CertificatesByFormNo(string strFormNo, bool blnTDS, bool blnDDT)
        {
            // Both Form 16 names count as TDS certificates, 27D as a DDT certificate, and a plain
            // return form such as 26Q as neither.
            Assert.Equal(blnTDS, new CommonModule().IsTDSCertificate(strFormNo));
            Assert.Equal(blnDDT, new CommonModule().IsDDTCertificate(strFormNo));
        }
    }
}
