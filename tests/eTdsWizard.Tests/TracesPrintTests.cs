/*
 * Tests of the print module turning TRACES certificate ZIPs into PDFs. Form 16 merges each
 * employee's Part A text from the ZIP with Part B built from salary rows. Form 16A converts the
 * quarter's certificates into one PDF per deductee plus a merged file. Each test instance gets its
 * own root folder, with the converter JAR and a pdftk link laid out under the application path,
 * and Dispose removes it all. PDFs are read as Latin-1 text so their page objects and text
 * operators can be searched directly.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using eTDSWizard.GetExcelData;
using eTDSWizard.PrintModule;
using Xunit;

namespace eTdsWizard.Tests
{
    public class TracesPrintTests : IDisposable
    {
        private const string strTAN = "MUMA12345B";
        /// <summary>
        /// The folder is unique per instance, and everything the tests create, including output
        /// under strFinal, lives under it.
        /// </summary>
        private readonly string strRoot = Path.Combine(Path.GetTempPath(), "TracesPrint" + Guid.NewGuid().ToString("N"));
        // Named like the product's application path "C:\eTds1718" (a folder of that name under Mono).
        private readonly string strApp;
        private readonly string strFinal;
        private readonly Print printObj;

        public TracesPrintTests()
        {
            strApp = Path.Combine(strRoot, "C:\\eTds1718");
            // This is the output folder, named from the TAN and the financial year; both
            // generators write under it.
            strFinal = Path.Combine(strApp, strTAN + "_2017-2018");
            // As run.sh lays them out: the converter JAR, and pdftk under the name the form checks and the one Mono starts.
            foreach (string strDir in new[] { strApp, Path.Combine(strRoot, "C:", "eTds1718") })
            {
                Directory.CreateDirectory(strDir);
                // ln -s links the system pdftk under the expected name, so ln and pdftk must be on
                // the machine. WaitForExit makes sure the link exists before Print is constructed.
                Process.Start("ln", "-s /usr/bin/pdftk \"" + Path.Combine(strDir, "pdftk.exe") + "\"").WaitForExit();
            }
            File.Copy(StubLayout.StubPath("TracesPdfConverter", "bin", "TRACES-PDF-CONVERTERV1.4L.jar"),
                Path.Combine(strApp, "TRACES-PDF-CONVERTERV1.4L.jar"));
            // Print takes the application path; the error test shows it looks there for the JAR
            // and pdftk.exe under the names passed to each call.
            printObj = new Print(strApp);
        }

        public void Dispose()
        {
            Directory.Delete(strRoot, true);
        }

        // A ZIP as downloaded from TRACES: one text file per certificate.
        private string MakeZIP(params string[] strNames)
        {
            string strZIP = Path.Combine(strRoot, "Traces.zip");
            // The old file is deleted first, because opening an existing file in Create mode
            // throws.
            File.Delete(strZIP);
            using (ZipArchive zip = ZipFile.Open(strZIP, ZipArchiveMode.Create))
            {
                foreach (string strName in strNames)
                {
                    using (StreamWriter sw = new StreamWriter(zip.CreateEntry(strName).Open()))
                    {
                        // Each entry's text names its own file, so a PDF can be searched to see
                        // which certificate went into it.
                        sw.Write("FORM NO. 16 / 16A\nCertificate " + strName + "\n");
                    }
                }
            }
            return strZIP;
        }

        // The Form 16 sheet as ToGetExcelData reads it.
        private static DataSet MakeForm16Data()
        {
            DataSet dsData = new DataSet();
            DataTable dtHeader = dsData.Tables.Add("BatchHeader");
            DataTable dtSalary = dsData.Tables.Add("SalaryDetails");
            Array.ForEach(ToGetExcelData.strBatchHeaderColumns, s => dtHeader.Columns.Add(s));
            Array.ForEach(ToGetExcelData.strSalaryColumns, s => dtSalary.Columns.Add(s));
            DataRow drHeader = dtHeader.Rows.Add();
            drHeader["TaxAccountNumber"] = strTAN;
            drHeader["NameofEmployer"] = "Acme Limited";
            drHeader["DeductorAddress1"] = "1 Main Road";
            foreach (string strPAN in new[] { "BCDPL2345M", "ABCPK1234L" })
            {
                // Values are added by position and must follow the order of strSalaryColumns. The
                // two employees get the same figures and differ only by PAN and name.
                dtSalary.Rows.Add(strPAN, "Employee " + strPAN, "G", "01/04/2017", "31/03/2018", "600000.00", "0.00", "2500.00", "0.00", "150000.00",
                    "0.00", "34750.00", "0.00", "1043.00", "0.00", "35793.00");
            }
            return dsData;
        }

        private static string ReadPDF(string strFile)
        {
            // Latin-1 maps each byte to one character, so binary PDF content reads without loss
            // and searches see the raw operators.
            return File.ReadAllText(strFile, Encoding.GetEncoding("ISO-8859-1"));
        }

        private static int Pages(string strFile)
        {
            // The \b keeps /Pages objects out of the count, so only page objects are counted.
            return Regex.Matches(ReadPDF(strFile), @"/Type\s*/Page\b").Count;
        }

        [Fact]
        public void Form16MergesPartAOfTheZIPWithPartBOfTheSheetPerEmployee()
        {
            string strError = "";

            // The ZIP holds Part A for both PANs in the sheet. The error test shows that a Part A
            // whose PAN is missing from the sheet makes the call fail instead.
            Assert.True(printObj.GeneratingForm16(MakeForm16Data(), MakeZIP(strTAN + "_ABCPK1234L_2017-2018_PartA.txt", strTAN + "_BCDPL2345M_2017-2018_PartA.txt"),
                strTAN, "2017-2018", true, true, true, "PrintModule", "TracesForm16", "Q1", "Form16.xls", "N", "TRACES-PDF-CONVERTERV1.4L.jar", "pdftk.exe", "",
                "15/04/2018", ref strError), strError);

            // Grouped by id: one PDF per employee in the folder the form hands to DSLite, the whole beside it.
            string strGroup = Path.Combine(strFinal, strTAN + "_2017-2018_Form16");
            Assert.Equal(new[] { "ABCPK1234L_2017-2018_Form16.pdf", "BCDPL2345M_2017-2018_Form16.pdf" }, Directory.GetFiles(strGroup).Select(Path.GetFileName).OrderBy(s => s));
            // GetFiles lists files only, so the merged PDF is the sole file at the top level,
            // beside the per-employee folder.
            Assert.Equal(new[] { strTAN + "_2017-2018_Form16.pdf" }, Directory.GetFiles(strFinal).Select(Path.GetFileName));
            string strPDF = ReadPDF(Path.Combine(strGroup, "ABCPK1234L_2017-2018_Form16.pdf"));
            // Each employee's PDF has two pages: the Part A certificate, then Part B.
            Assert.Equal(2, Pages(Path.Combine(strGroup, "ABCPK1234L_2017-2018_Form16.pdf")));
            int intPartA = strPDF.IndexOf("(Certificate " + strTAN + "_ABCPK1234L_2017-2018_PartA.txt) Tj");
            // The Part A text must come before the Part B line naming the employee, which fixes
            // the order of the merge.
            Assert.InRange(intPartA, 0, strPDF.IndexOf("(PAN of the employee: ABCPK1234L    Name of the employee: Employee ABCPK1234L) Tj"));
            // Parentheses inside PDF string literals are escaped with backslashes, hence \\( and
            // \\) in the expected text.
            Assert.Contains("(3. Tax on employment, section 16\\(iii\\): 2500.00) Tj", strPDF);
            Assert.Contains("(Name and address of the employer: Acme Limited, 1 Main Road) Tj", strPDF);
            Assert.DoesNotContain("BCDPL2345M", strPDF);
            // The merged file holds two pages for each of the two employees.
            Assert.Equal(4, Pages(Path.Combine(strFinal, strTAN + "_2017-2018_Form16.pdf")));
        }

        [Fact]
        public void Form16AOfTheQuarterIsMadeAPDFPerDeducteeAndMerged()
        {
            string strError = "";

            // Of the four entries, only the two Q1 16A files are used; the Q2 certificate and the
            // Part A file are left out.
            Assert.True(printObj.GeneratingTracesForm16A(MakeZIP(strTAN + "_BCDPL2345M_2017-2018_Q1_16A.txt", strTAN + "_ABCPK1234L_2017-2018_Q1_16A.txt",
                strTAN + "_CDEPM3456N_2017-2018_Q2_16A.txt", strTAN + "_ABCPK1234L_2017-2018_PartA.txt"), strTAN, "2017-2018", false, "N",
                "TRACES-PDF-CONVERTERV1.4L.jar", "pdftk.exe", "Q1", ref strError), strError);

            string strQuarter = Path.Combine(strFinal, "Q1");
            // GetFileSystemEntries lists folders as well as files, so the quarter folder holds
            // exactly the two per-deductee PDFs and the merged one.
            Assert.Equal(new[] { "ABCPK1234L_2017-2018_Q1_Form16A.pdf", "BCDPL2345M_2017-2018_Q1_Form16A.pdf", strTAN + "_2017-2018_Q1_Form16A.pdf" },
                Directory.GetFileSystemEntries(strQuarter).Select(Path.GetFileName).OrderBy(s => s));
            string strPDF = ReadPDF(Path.Combine(strQuarter, strTAN + "_2017-2018_Q1_Form16A.pdf"));
            Assert.Equal(2, Pages(Path.Combine(strQuarter, strTAN + "_2017-2018_Q1_Form16A.pdf")));
            // The merged order follows the PANs, not the ZIP, which lists the other deductee
            // first.
            Assert.InRange(strPDF.IndexOf("_ABCPK1234L_2017-2018_Q1_16A.txt) Tj"), 0, strPDF.IndexOf("_BCDPL2345M_2017-2018_Q1_16A.txt) Tj"));
            Assert.DoesNotContain("CDEPM3456N", strPDF);
        }

        [Fact]
        public void TracesPrintSaysWhyTheCertificatesCannotBeMade()
        {
            string strError = "";
            // The ZIP has a Q1 certificate and a Part A for a PAN that is not in MakeForm16Data's
            // sheet.
            string strZIP = MakeZIP(strTAN + "_ABCPK1234L_2017-2018_Q1_16A.txt", strTAN + "_EFGPN4567P_2017-2018_PartA.txt");
            Func<string, bool> Form16A = strQuarter => printObj.GeneratingTracesForm16A(strZIP, strTAN, "2017-2018", true, "N",
                "TRACES-PDF-CONVERTERV1.4L.jar", "pdftk.exe", strQuarter, ref strError);

            Assert.False(Form16A("Q3"));
            // The message gives the file-name pattern searched for, with * in place of the PAN.
            Assert.Equal("The ZIP file has no certificates " + strTAN + "_*_2017-2018_Q3_16A.txt.", strError);

            Assert.False(printObj.GeneratingForm16(MakeForm16Data(), strZIP, strTAN, "2017-2018", true, true, true, "PrintModule", "TracesForm16", "Q1", "Form16.xls",
                "N", "TRACES-PDF-CONVERTERV1.4L.jar", "pdftk.exe", "", "15/04/2018", ref strError));
            Assert.Equal("Part B of PAN EFGPN4567P is not in the Excel sheet.", strError);

            string strPath = Environment.GetEnvironmentVariable("PATH");
            // With PATH holding only the root folder, java cannot be found. PATH is restored in
            // finally because it applies to the whole process.
            Environment.SetEnvironmentVariable("PATH", strRoot);
            try
            {
                Assert.False(Form16A("Q1"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", strPath);
            }
            Assert.Equal("Java is not installed in this machine. Install Java to convert the TRACES files.", strError);
            // The Java check fails before the output folder is made.
            Assert.False(Directory.Exists(strFinal));

            // The deletions accumulate, so each later case also lacks the earlier files yet
            // reports only the newest. This shows the ZIP is checked before the JAR, and the JAR
            // before pdftk.
            File.Delete(Path.Combine(strApp, "pdftk.exe"));
            Assert.False(Form16A("Q1"));
            Assert.Equal("File Merging utility is missing.", strError);

            File.Delete(Path.Combine(strApp, "TRACES-PDF-CONVERTERV1.4L.jar"));
            Assert.False(Form16A("Q1"));
            Assert.Equal("Traces JAR file is missing.", strError);

            File.Delete(strZIP);
            Assert.False(Form16A("Q1"));
            Assert.Equal("ZIP file " + strZIP + " is not found.", strError);
        }
    }
}
