/*
 * Tests of reading a validated e-TDS text statement back. Most tests first build a statement from
 * a sample workbook, write it out and validate it with the FVU JAR. They then read it with
 * ReadFile into a workbook, with Common into DataTables, or through the TRACES form's PAN
 * verification and export. SetField edits one caret-separated field in place, so a test can vary
 * the .fvu file or the statement after validation. xUnit makes a new instance per test, so each
 * test gets its own application folder with the FVU JAR, and Dispose deletes that folder; tests
 * that write files beside the program delete those themselves.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using eTDSWizard.ReadFiles;
using eTdsWizard.CreateTextFile;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using TRACES;
using Xunit;
using static eTdsWizard.Tests.WindowDriver;

namespace eTdsWizard.Tests
{
    public class ReadStatementTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each test instance its own folder. On Windows, Path.Combine returns a
        /// rooted second argument alone, so this is a folder directly on C:. Where backslash is not
        /// a separator, the whole string is one folder name under the temp path.
        /// </summary>
        private readonly string strApp = Path.Combine(Path.GetTempPath(), "C:\\eTds1718" + Guid.NewGuid().ToString("N"));
        private readonly string strReadFolder;

        public ReadStatementTests()
        {
            // Day-first en-GB is fixed here so that date and number parsing in the code under test
            // does not depend on the machine's culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            // ReadTextFile writes its workbook here. FileThatCannotBeReadGetsItsMessage checks
            // that a failed read leaves this folder uncreated.
            strReadFolder = Path.Combine(strApp, "bin\\ReadFVU");
            // ValidateWithJAR in MakeStatement looks for the FVU JAR under the application folder,
            // so the JAR must be installed before any statement is made.
            StubLayout.InstallFVU(strApp);
        }

        public void Dispose()
        {
            // The recursive delete removes the sample copy, the statement folder and the read
            // folder together.
            Directory.Delete(strApp, true);
        }

        /// <summary>
        /// The sample's statement (its first challan with a fee of 200, its first deductee at a lower rate under 197), accepted by the FVU.
        /// </summary>
        private string MakeStatement(string strFormNo, string strQuarter, out DataSet dsData)
        {
            string strExcel = Path.Combine(strApp, strFormNo + "_Sample.xls");
            // The sample is copied into the application folder, overwriting any earlier copy, so
            // only the copy is opened by the code under test.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", strFormNo + "_Sample.xls"), strExcel, true);
            dsData = CreateStatementTests.Read(strExcel, strFormNo, strQuarter);
            // Later tests look for these three edits: the fee comes back as lngFee and the Fees
            // column, the remark as Remark1, and the certificate number as AOCert in
            // dtCertValidation.
            dsData.Tables["ChallanDetails"].Rows[0]["Fee"] = "200";
            dsData.Tables["DeducteeDetails"].Rows[0]["Remark"] = "A";
            dsData.Tables["DeducteeDetails"].Rows[0]["Certificate197No"] = "1234567890";
            // strApp is passed as the application path, the same folder the constructor installed
            // the FVU JAR under.
            CreateeTDSFile objFile = new CreateeTDSFile("eTdsWizard", strApp, "2017-18", strFormNo, strQuarter);
            string strFolder = Path.Combine(strApp, "Statement");
            // For 26Q and Q3, Substring(1) drops the Q and gives Frm26Q3.txt, the name the
            // expected messages in FileThatCannotBeReadGetsItsMessage use.
            string strName = "Frm" + strFormNo + strQuarter.Substring(1) + ".txt";
            string strMessage;
            Assert.True(objFile.CreateFinalTextFile(dsData, "^", strFolder, strName, out strMessage), strMessage);
            // This builds the challan file for the FVU. Each statement line whose second field is
            // CD becomes one caret-joined line of its fields 15, 17, 11 and 26, in that order.
            File.WriteAllLines(Path.Combine(strFolder, "TAN.csi"), File.ReadAllLines(Path.Combine(strFolder, strName)).Select(s => s.Split('^'))
                .Where(s => s[1] == "CD").Select(s => string.Join("^", s[15], s[17], s[11], s[26])));
            // Validation leaves beside the text file the .fvu file that the reading code requires;
            // an empty message counts as a pass.
            objFile.ValidateWithJAR(strFolder, strName, Path.Combine(strFolder, "TAN.csi"), out strMessage);
            Assert.Equal("", strMessage);
            return Path.Combine(strFolder, strName);
        }

        /// <summary>
        /// Replaces one caret-separated field of one line, with both indexes zero-based, and
        /// rewrites the whole file. For example, SetField(fvu, 0, 11, "FVU 3.7") changes the
        /// twelfth field of the first line. An index past the line or field count throws.
        /// </summary>
        private static void SetField(string strFile, int intLine, int intField, string strValue)
        {
            string[] strLines = File.ReadAllLines(strFile);
            string[] strFields = strLines[intLine].Split('^');
            strFields[intField] = strValue;
            strLines[intLine] = string.Join("^", strFields);
            File.WriteAllLines(strFile, strLines);
        }

        /// <summary>
        /// One statement per form is checked. The 24Q workbook gets a SalaryDetails sheet that the
        /// 26Q workbook lacks, and the sheets must appear in the order given.
        /// </summary>
        [Theory]
        [InlineData("26Q", "Q3", "BatchHeader,ChallanDetails,DeducteeDetails")]
        [InlineData("24Q", "Q4", "BatchHeader,ChallanDetails,DeducteeDetails,SalaryDetails")]
        public void StatementIsReadIntoAWorkbookInTheReadFolder(string strFormNo, string strQuarter, string strSheets)
        {
            DataSet dsData;
            string strText = MakeStatement(strFormNo, strQuarter, out dsData);
            string strFileName = null, strMessage = null;

            // The output workbook's name comes back through the ref argument, and the message is
            // shown only if the read fails.
            Assert.True(new ReadFile().ReadTextFile("eTdsWizard", strApp, strText, "MasterConfig.xml", strReadFolder, false, ref strFileName, ref strMessage, false), strMessage);

            // For Frm26Q3.txt the workbook is Frm26Q3.xls inside the read folder.
            Assert.Equal(Path.GetFileNameWithoutExtension(strText) + ".xls", strFileName);
            IWorkbook wbExcel;
            using (FileStream fsExcel = File.OpenRead(Path.Combine(strReadFolder, strFileName)))
                wbExcel = new HSSFWorkbook(fsExcel);
            Assert.Equal(strSheets.Split(','), Enumerable.Range(0, wbExcel.NumberOfSheets).Select(wbExcel.GetSheetName));
            // Finds the column by its header text in row 0 and reads rows 1 to LastRowNum;
            // LastRowNum is zero-based, so it is the last data row. Missing cells give an empty
            // string, and numeric cells are formatted invariantly, so 1500 reads as "1500". First
            // throws if the header is absent.
            Func<string, string, string[]> Column = (strSheet, strColumn) =>
            {
                ISheet shtData = wbExcel.GetSheet(strSheet);
                int intCol = shtData.GetRow(0).Cells.First(s => s.StringCellValue == strColumn).ColumnIndex;
                return Enumerable.Range(1, shtData.LastRowNum).Select(r => shtData.GetRow(r).GetCell(intCol)).Select(s => s == null ? ""
                    : s.CellType == CellType.Numeric ? s.NumericCellValue.ToString(CultureInfo.InvariantCulture) : s.StringCellValue).ToArray();
            };
            // The DataSet values are taken with slashes removed, so a date written with slashes
            // compares equal to the sheet's value, which has none.
            Func<string, string, string[]> Data = (strTable, strColumn) => dsData.Tables[strTable].AsEnumerable().Select(s => s[strColumn].ToString().Replace("/", "")).ToArray();
            Assert.Equal(Data("BatchHeader", "TaxAccountNumber"), Column("BatchHeader", "TAN"));
            Assert.Equal(new[] { strFormNo }, Column("BatchHeader", "Form"));
            Assert.Equal(Data("ChallanDetails", "BSRCode"), Column("ChallanDetails", "BSR"));
            Assert.Equal(Data("ChallanDetails", "DateOfDeposit"), Column("ChallanDetails", "ChlnDT"));
            Assert.Equal("200", Column("ChallanDetails", "Fees")[0]);
            Assert.Equal(Data("DeducteeDetails", "PAN"), Column("DeducteeDetails", "PAN"));
            // "0.##" gives the same text a numeric cell gives: 1500.00 becomes 1500 and 1500.50
            // becomes 1500.5.
            Assert.Equal(Data("DeducteeDetails", "AmountPaid").Select(s => decimal.Parse(s, CultureInfo.InvariantCulture).ToString("0.##", CultureInfo.InvariantCulture)),
                Column("DeducteeDetails", "DocAmt"));
            Assert.Equal("A", Column("DeducteeDetails", "Remark1")[0]);
            // Only the 24Q sample has salary rows to compare.
            if (dsData.Tables.Contains("SalaryDetails"))
                Assert.Equal(Data("SalaryDetails", "EmployeeName"), Column("SalaryDetails", "Name"));
        }

        /// <summary>
        /// The version written into the twelfth field of the .fvu's first line sets the layout.
        /// With FVU 5.7 the challan table has a Fees column. With FVU 3.7 it has none, and a
        /// trailing blank line is added to the statement; the row counts below show that line adds
        /// no row.
        /// </summary>
        [Theory]
        [InlineData("FVU 5.7", true, false)]
        [InlineData("FVU 3.7", false, true)]
        public void GetDataFillsTheTablesAndSumsFeeAndTax(string strVersion, bool blnHasFees, bool blnBlankLine)
        {
            DataSet dsData;
            string strText = MakeStatement("26Q", "Q3", out dsData);
            SetField(Path.ChangeExtension(strText, ".fvu"), 0, 11, strVersion);
            if (blnBlankLine)
                File.AppendAllText(strText, "\r\n");
            Common objCommon = new Common();

            // GetData fills the tables and totals from the text file and the .fvu beside it.
            objCommon.GetData(strText);

            Assert.Equal(strVersion, objCommon.strFVUVersion);
            Assert.False(objCommon.blnNoMatched);
            Assert.Equal(blnHasFees, objCommon.dtCD.Columns.Contains("Fees"));
            DataTable dtDeductee = dsData.Tables["DeducteeDetails"];
            // Expected row counts: one batch header, one per challan, one per deductee, no salary
            // rows for 26Q, one deductee record per deductee, and one certificate row, since only
            // the first deductee has a section 197 number.
            Assert.Equal(new[] { 1, dsData.Tables["ChallanDetails"].Rows.Count, dtDeductee.Rows.Count, 0, dtDeductee.Rows.Count, 1 },
                new[] { objCommon.dtBH, objCommon.dtCD, objCommon.dtDD, objCommon.dtSD, objCommon.dtDDRec, objCommon.dtCertValidation }.Select(s => s.Rows.Count));
            // The fee is 200 under both versions, even when the table has no Fees column.
            Assert.Equal(200, objCommon.lngFee);
            // Tax deducted is TDS, surcharge and education cess summed over every deductee, with
            // ToAmount reading each value.
            Assert.Equal((double)dtDeductee.AsEnumerable().Sum(s => new[] { "TDS", "Surcharge", "EducationCess" }.Sum(c => eTdsWizard.DataValidation.DataValidation.ToAmount(s, c))),
                objCommon.dblTotTaxDeducted);
            // The certificate row pairs the first deductee's name and PAN with the number set in
            // MakeStatement and the financial year.
            Assert.Equal(new object[] { dtDeductee.Rows[0]["DeducteeName"], "1234567890", dtDeductee.Rows[0]["PAN"], "2017-18" },
                new[] { "DeducteeName", "AOCert", "PAN", "FY" }.Select(s => objCommon.dtCertValidation.Rows[0][s]));
        }

        [Fact]
        public void GetDataSaysWhyTheStatementIsNotReadInFull()
        {
            DataSet dsData;
            string strText = MakeStatement("26Q", "Q3", out dsData);
            SetField(Path.ChangeExtension(strText, ".fvu"), 0, 11, "FVU 3.7");
            // Under FVU 3.7, field 38 of the third line gets letters O in place of zeros, so the
            // value cannot be parsed as a number.
            SetField(strText, 2, 38, "2OO");

            // The only message expected is the standard FormatException text.
            Assert.Equal(new[] { "Input string was not in a correct format." }, Answer(() => new Common().GetData(strText)));
        }

        [Fact]
        public void PansVerifiedBeforeAreMarkedInDNFMode()
        {
            DataSet dsData;
            Common objCommon = new Common();
            objCommon.GetData(MakeStatement("26Q", "Q3", out dsData));
            // The sample must have at least two distinct PANs, since the first two get different
            // entries below.
            string[] strPANs = objCommon.dtDDRec.AsEnumerable().Select(s => s["PAN"].ToString()).Distinct().ToArray();
            // As PanVerification writes it: the status of a PAN once verified Active is kept.
            string strFile = Path.Combine(strApp, "BLRS04512D_PanVerification.txt");
            // The first PAN appears Active and then again, under another name, as Deleted; the
            // expected result keeps the Active record's name with Already Verified. The second PAN
            // is Invalid. PANs absent from the file get an empty name and status.
            File.WriteAllText(strFile, "Date;PAN;Name;Status;\r\n01/01/2018 00:00:00;" + strPANs[0] + ";TRACES NAME;Active;\r\n01/01/2018 00:00:00;" + strPANs[0]
                + ";OTHER;Deleted;\r\n01/01/2018 00:00:00;" + strPANs[1] + ";NAME;Invalid;\r\n");

            // The verification file is loaded before the grid is checked against it.
            objCommon.UpdateDeducteeRecordData(strFile);
            // A BindingContext lets a grid that sits on no form build its rows from dtDDRec. Cell
            // indexes follow the table's columns, as the export test's header shows: 3 is PAN, 5
            // is TracesName and 6 is Status.
            DataGridView grdPanVerify = new DataGridView { BindingContext = new BindingContext(), DataSource = objCommon.dtDDRec };
            // Rows.Count includes the grid's new-row placeholder, hence the Count - 1 bound here
            // and the + 1 check below.
            for (int intRow = 0; intRow < grdPanVerify.Rows.Count - 1; intRow++)
                objCommon.procCheckPANVal(grdPanVerify, intRow, grdPanVerify.Rows[intRow].Cells[3].Value.ToString(), "ACCESS", "DNF");

            Assert.Equal(objCommon.dtDDRec.Rows.Count + 1, grdPanVerify.Rows.Count);
            for (int intRow = 0; intRow < grdPanVerify.Rows.Count - 1; intRow++)
            {
                string strPAN = grdPanVerify.Rows[intRow].Cells[3].Value.ToString();
                Assert.Equal(strPAN == strPANs[0] ? "TRACES NAME|Already Verified" : strPAN == strPANs[1] ? "NAME|Invalid" : "|",
                    grdPanVerify.Rows[intRow].Cells[5].Value + "|" + grdPanVerify.Rows[intRow].Cells[6].Value);
            }
        }

        [Fact]
        public void VerifyInDNFModeWritesThePanSheetOfTheExcelFile()
        {
            DataSet dsData;
            string strText = MakeStatement("26Q", "Q3", out dsData);
            // This is an empty workbook with the two sheets the verification writes into; the PAN
            // Verification sheet is read back afterwards.
            string strExcel = Path.Combine(strApp, "BLRS04512D.xls");
            HSSFWorkbook wbNew = new HSSFWorkbook();
            wbNew.CreateSheet("Deductees");
            wbNew.CreateSheet("PAN Verification");
            using (FileStream fsExcel = File.Create(strExcel))
                wbNew.Write(fsExcel);
            // The verified-PAN file is read from beside the program, outside the folder Dispose
            // removes.
            string strVerified = Path.Combine(Application.StartupPath, "BLRS04512D_PanVerification.txt");
            string[] strMessages;
            using (frmTRACES frmTraces = new frmTRACES())
            {
                // As the DNF start and the login leave it: the arguments, and the statement's deductees in the PAN grid.
                WindowDriver.SetField(frmTraces, "AppName", "DNF");
                WindowDriver.SetField(frmTraces, "strTAN", "BLRS04512D");
                WindowDriver.SetField(frmTraces, "strOpConn", "ACCESS~" + strText + "~" + strExcel + "~Windows~user~password~2017-18~BLRS04512D~DNF~001");
                WindowDriver.SetField(frmTraces, "ExcelFileNm", strExcel);
                Common objCommon = (Common)Field(frmTraces, "c");
                objCommon.GetData(strText);
                ((DataGridView)Field(frmTraces, "dtGridPanVerify")).DataSource = objCommon.dtDDRec;
                // Every PAN verified Active before: none is asked of the portal.
                File.WriteAllLines(strVerified, new[] { "Date;PAN;Name;Status;" }.Concat(objCommon.dtDDRec.AsEnumerable().Select(s => s["PAN"].ToString()).Distinct()
                    .Select(s => "01/01/2018 00:00:00;" + s + ";TRACES " + s + ";Active;")));
                try
                {
                    strMessages = Click(frmTraces, "btnVerify_Click");
                }
                finally
                {
                    // Both files beside the program are deleted even if the click throws, since
                    // they would otherwise outlive the test.
                    File.Delete(strVerified);
                    File.Delete(Path.Combine(Application.StartupPath, "MSG_BLRS04512D_PanVerification.txt"));
                }
            }

            // The message ends with a space and must match exactly.
            Assert.Equal(new[] { "Verification Complete " }, strMessages);
            ISheet shtPAN;
            using (FileStream fsExcel = File.OpenRead(strExcel))
                shtPAN = new HSSFWorkbook(fsExcel).GetSheet("PAN Verification");
            Func<int, string> Row = intRow => string.Join("|", shtPAN.GetRow(intRow).Cells.Select(c => c.ToString()));
            DataTable dtDeductee = dsData.Tables["DeducteeDetails"];
            // Row 0 heads the counts and row 1 holds them: every deductee already verified, none
            // missing from ITD and none newly verified. Row 2 is not checked.
            Assert.Equal("Already Verify PAN|PAN not in ITD|Verified", Row(0));
            Assert.Equal(dtDeductee.Rows.Count + "|0|0", Row(1));
            Assert.Equal("PAN|PAN Name in deductee|PAN Name in Traces|Status", Row(3));
            // Row 3 is the header, then there is one row per deductee in statement order, each
            // with the deductee name, the name from the file and Already Verified.
            Assert.Equal(dtDeductee.AsEnumerable().Select(s => s["PAN"] + "|" + s["DeducteeName"] + "|TRACES " + s["PAN"] + "|Already Verified"),
                Enumerable.Range(4, dtDeductee.Rows.Count).Select(Row));
            // LastRowNum is the zero-based index of the last row. With five deductees the data
            // fills rows 4 to 8, so LastRowNum is 8, the count plus three.
            Assert.Equal(dtDeductee.Rows.Count + 3, shtPAN.LastRowNum);
        }

        [Theory]
        [InlineData("Frm26Q1.txt", "eTdsWizard", "File {0}Frm26Q1.txt not found.")]
        [InlineData("no .fvu", "eTdsWizard", "File Frm26Q3.fvu not found beside the text file: validate the text file with the File Validation Utility first.")]
        [InlineData("notes", "eTdsWizard", "{0}Frm26Q3.txt is not an e-TDS statement validated by the File Validation Utility.")]
        [InlineData("FH[7] of the .fvu", "eTdsWizard", "Frm26Q3.fvu is not the FVU file of Frm26Q3.txt.")]
        [InlineData("", "PrintModuleForm16A", "Form 26Q is not read by PrintModuleForm16A.")]
        public void FileThatCannotBeReadGetsItsMessage(string strChange, string strProductName, string strExpected)
        {
            DataSet dsData;
            string strText = MakeStatement("26Q", "Q3", out dsData);
            string strFVU = Path.ChangeExtension(strText, ".fvu");
            // Each case breaks one thing. A .txt name points at a file never written; "no .fvu"
            // removes the validation output; "notes" replaces the statement with plain text; the
            // FH[7] case writes a different value into field 7 of the .fvu's first line; the empty
            // case changes only the product name.
            if (strChange.EndsWith(".txt"))
                strText = Path.Combine(Path.GetDirectoryName(strText), strChange);
            else if (strChange == "no .fvu")
                File.Delete(strFVU);
            else if (strChange == "notes")
                File.WriteAllText(strText, "Notes\r\n");
            else if (strChange != "")
                SetField(strFVU, 0, 7, "MUMA12345B");
            string strFileName = null, strMessage = null;

            Assert.False(new ReadFile().ReadTextFile(strProductName, strApp, strText, "MasterConfig.xml", strReadFolder, false, ref strFileName, ref strMessage, false));

            // {0} becomes the statement's folder with a trailing separator, so the message names
            // the full path.
            Assert.Equal(string.Format(strExpected, Path.GetDirectoryName(strText) + Path.DirectorySeparatorChar), strMessage);
            // Whichever check stops the read, no read folder is created.
            Assert.False(Directory.Exists(strReadFolder));
        }

        [Fact]
        public void ExportWritesThePanGridTabSeparatedBesideTheProgram()
        {
            DataSet dsData;
            Common objCommon = new Common();
            objCommon.GetData(MakeStatement("26Q", "Q3", out dsData));
            // The export goes beside the program under a fixed name. It is deleted right after
            // reading, so a failed assertion does not leave it behind.
            string strExport = Path.Combine(Application.StartupPath, "PANVerifiedData.xls");
            using (frmTRACES frmTraces = new frmTRACES())
            {
                ((DataGridView)Field(frmTraces, "dtGridPanVerify")).DataSource = objCommon.dtDDRec;
                Click(frmTraces, "btnExportExcel_Click");
            }

            string[] strLines = File.ReadAllLines(strExport);
            File.Delete(strExport);
            // The header and each row end with a tab after every column, and row values follow the
            // table's column order.
            Assert.Equal("Line\tName\tFormNo\tPAN\tVerify\tTracesName\tStatus\tFinYear\t", strLines[0]);
            Assert.Equal(objCommon.dtDDRec.AsEnumerable().Select(s => string.Concat(s.ItemArray.Select(v => v + "\t"))), strLines.Skip(1));
            // One header line plus one line per deductee: the grid's placeholder row is not
            // exported.
            Assert.Equal(dsData.Tables["DeducteeDetails"].Rows.Count + 1, strLines.Length);
        }

        [Fact]
        public void RsaEncryptedStringComesBackOnlyWithItsKey()
        {
            string strKey, strOtherKey;
            // ToXmlString(true) includes the private parameters, so each string can both encrypt
            // and decrypt; the second key makes a mismatched pair.
            using (RSACryptoServiceProvider rsaKey = new RSACryptoServiceProvider(1024))
                strKey = rsaKey.ToXmlString(true);
            using (RSACryptoServiceProvider rsaKey = new RSACryptoServiceProvider(1024))
                strOtherKey = rsaKey.ToXmlString(true);
            string strText = string.Concat(Enumerable.Repeat("ABCPK1234L;Kiran Kumar;Active;", 3));
            Common objCommon = new Common();

            string strCipher = objCommon.EncryptString(strText, 1024, strKey);

            // A word of the plain text must not appear in the cipher.
            Assert.DoesNotContain("Kiran", strCipher);
            Assert.Equal(strText, objCommon.DecryptString(strCipher, 1024, strKey));
            // Decrypting with a different private key throws a CryptographicException rather than
            // returning other text.
            Assert.ThrowsAny<CryptographicException>(() => objCommon.DecryptString(strCipher, 1024, strOtherKey));
        }
    }
}
