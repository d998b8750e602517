/*
 * Exercises the path from an Excel sheet to a TDS statement and back. Read loads a sheet into the
 * form's DataSet through ToGetExcelData and fails the test with the reader's own error. CopySample
 * gives each test its own folder, so generated outputs never collide. The main test validates the
 * 24Q sample, writes its control sheet and the caret-separated statement, reads the statement back
 * through the TRACES reader, and uses AssertSame to compare each read column with the sheet column
 * it came from. Other tests cover a CTF-file round trip through BuildController, refusal of sheets
 * that don't match the chosen form or year, and when a CSI file is needed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using eTDSWizard.GetExcelData;
using eTdsWizard.CreateTextFile;
using TRACES;
using Xunit;

namespace eTdsWizard.Tests
{
    public class CreateStatementTests
    {
        public CreateStatementTests()
        {
            // Dates and numbers in the samples are parsed under en-GB; xUnit makes a new instance
            // per test, so each test sets it again.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
        }

        /// <summary>
        /// A new folder holding a copy of the sample, named strCopyAs.
        /// </summary>
        public static string CopySample(string strSample, string strCopyAs)
        {
            // A fresh GUID folder under the temp path keeps tests apart, since statements, control
            // sheets and error files are written beside the copy.
            string strDir = Path.Combine(Path.GetTempPath(), "eTdsWizardTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            // Samples are looked up in a Samples folder beside the test assembly.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", strSample), Path.Combine(strDir, strCopyAs));
            return Path.Combine(strDir, strCopyAs);
        }

        public static DataSet Read(string strExcel, string strFormNo, string strQuarter, Hashtable htControl = null)
        {
            DataSet dsData = null;
            string strError = "";
            // Callers that don't need the control totals may pass null; a fresh table is made
            // because the reader takes it by reference.
            htControl = htControl ?? new Hashtable();
            // The year is fixed at 2017-18, and the reader's error text becomes the assertion
            // message, so a failure says why.
            Assert.True(new ToGetExcelData().PutExcelDataIntoReqDatasetSchema("eTdsWizard", "2017-18", strFormNo, strQuarter, strExcel,
                ref dsData, ref htControl, ref strError), strError);
            return dsData;
        }

        /// <summary>
        /// Each "ReadColumn=SheetColumn" pair holds the same value (dates without '/', whole amounts where TRACES keeps whole numbers).
        /// </summary>
        private static void AssertSame(DataRow drRead, DataRow drSheet, params string[] strPairs)
        {
            foreach (string[] strPair in strPairs.Select(s => s.Split('=')))
            {
                // Slashes are stripped, so a sheet date 07/11/2017 becomes 07112017 for
                // comparison.
                string strExpected = drSheet[strPair[1]].ToString().Replace("/", "");
                decimal decExpected;
                // Only non-string read columns are normalised: the sheet value is parsed
                // invariantly, rounded for uint columns and formatted with at most two decimals.
                // For example, 1234.56 becomes 1235 for a uint column and stays 1234.56 otherwise,
                // and 6000.00 becomes 6000.
                if (drRead.Table.Columns[strPair[0]].DataType != typeof(string) && decimal.TryParse(strExpected, NumberStyles.Number, CultureInfo.InvariantCulture, out decExpected))
                    strExpected = (drRead.Table.Columns[strPair[0]].DataType == typeof(uint) ? Math.Round(decExpected) : decExpected).ToString("0.##", CultureInfo.InvariantCulture);
                // Both sides are compared as invariant strings; the message names the read column
                // and both values.
                Assert.True(strExpected == Convert.ToString(drRead[strPair[0]], CultureInfo.InvariantCulture), strPair[0] + ": " + strExpected + " <> " + drRead[strPair[0]]);
            }
        }

        [Fact]
        public async Task SampleSheetBecomesAStatementThatTracesReadsBack()
        {
            // The copy's folder also serves as the application path for validation and all
            // outputs.
            string strExcel = CopySample("24Q_Sample.xls", "24Q_Sample.xls");
            string strAppPath = Path.GetDirectoryName(strExcel);
            Hashtable htControl = new Hashtable();
            DataSet dsData = Read(strExcel, "24Q", "Q4", htControl);
            DataValidation.DataValidation objValidation = new DataValidation.DataValidation("eTdsWizard", "2017-18", "Q4", "24Q", strAppPath);
            DataTable dtErrors = null;
            bool blnIsCTFFile = true;
            string strError = "";
            // blnIsCTFFile starts true, so the false check below proves Validate cleared it for an
            // ordinary sheet.
            Assert.True(objValidation.Validate(dsData, strExcel, ref dtErrors, ref blnIsCTFFile, ref strError), strError);
            Assert.False(blnIsCTFFile);
            string strControlSheet;
            // The control sheet is written into the application path as ControlSheet.xls.
            objValidation.CreateControlTotal(dsData, htControl, out strControlSheet);
            Assert.Equal(Path.Combine(strAppPath, "ControlSheet.xls"), strControlSheet);
            Assert.True(File.Exists(strControlSheet));

            CreateeTDSFile objFile = new CreateeTDSFile("eTdsWizard", strAppPath, "2017-18", "24Q", "Q4");
            // The output folder is the company name with the listed characters and spaces removed,
            // followed by 201718, with a 24Q subfolder.
            string strFolder = Path.Combine(strAppPath, objFile.ReplaceSpecChar(htControl["@CompanyName"].ToString(), "\\/:*?\"<>| ", "") + "201718", "24Q");
            string strMessage;
            // The caret is the statement's field separator; the message reports the counts checked
            // here.
            Assert.True(objFile.CreateFinalTextFile(dsData, "^", strFolder, "Frm24Q4.txt", out strMessage), strMessage);
            Assert.Contains("3 challan(s), 6 deductee record(s), 2 salary record(s)", strMessage);

            // The FVU's output: the statement with its version in FH[11].
            string strText = Path.Combine(strFolder, "Frm24Q4.txt");
            // Only the first line, the file header, is changed in the copy.
            string[] strLines = File.ReadAllLines(strText);
            string[] strFH = strLines[0].Split('^');
            strFH[11] = "FVU 5.7";
            strLines[0] = string.Join("^", strFH);
            // The .fvu copy sits beside the .txt under the same name, while GetData is still given
            // the .txt path.
            File.WriteAllLines(Path.ChangeExtension(strText, ".fvu"), strLines);
            Common objCommon = new Common();
            // en-GB is set again inside the task, so the reader parses under it on whatever pool
            // thread runs it.
            Task tskRead = Task.Run(() => { Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB"); objCommon.GetData(strText); });
            // WhenAny returns the read task only if it finishes within 60 seconds; otherwise the
            // delay wins and the test fails instead of hanging.
            Assert.Same(tskRead, await Task.WhenAny(tskRead, Task.Delay(60000)));

            DataRow drBH = objCommon.dtBH.Rows[0];
            // Builds pairs from Add1=DeductorAddress1 and RAdd1=ResponsiblePersonAddress1 through
            // Add5 and RAdd5.
            string[] strAddress = Enumerable.Range(1, 5).SelectMany(s => new[] { "Add" + s + "=DeductorAddress" + s, "RAdd" + s + "=ResponsiblePersonAddress" + s }).ToArray();
            AssertSame(drBH, dsData.Tables["BatchHeader"].Rows[0], strAddress.Concat(new[] { "Form=FormNo", "TAN=TaxAccountNumber", "PAN=PANofDeductor",
                "Name=NameofEmployer", "Branch=BranchDivision", "StCode=DeductorState", "Pin=DeductorPIN", "Email=DeductorEmailID", "STD=DeductorSTDCode",
                "Phone=DeductorTelephone", "Status=DeductorType", "ResPerson=ResponsiblePersonName", "Design=ResponsiblePersonDesignation",
                "RStCode=ResponsiblePersonState", "RPin=ResponsiblePersonPIN", "REmail=ResponsiblePersonEmailID", "RSTD=ResponsiblePersonSTDCode",
                "RPhone=ResponsiblePersonTelephone", "Mobile No=Mobilenumber" }).ToArray());
            // Totals the statement derives: three challans of 15000 give 45000.00, and assessment
            // year 201819 follows financial year 201718.
            Assert.Equal(new object[] { "3", "201819", "201718", "Q4", "45000.00", "2", "2095200.00" },
                new[] { "TotChaln", "Ass. Yr", "Fin Yr", "Period", "TotChlnAmt", "SalRdCnt", "TotSTrnAmt" }.Select(s => drBH[s]).ToArray());

            DataTable dtChallan = dsData.Tables["ChallanDetails"];
            DataTable dtDeductee = dsData.Tables["DeducteeDetails"];
            // Counts must match before rows are paired by index.
            Assert.Equal(dtChallan.Rows.Count, objCommon.dtCD.Rows.Count);
            Assert.Equal(dtDeductee.Rows.Count, objCommon.dtDD.Rows.Count);
            for (int intRow = 0; intRow < dtChallan.Rows.Count; intRow++)
            {
                DataRow drCD = objCommon.dtCD.Rows[intRow];
                AssertSame(drCD, dtChallan.Rows[intRow], "NILInd=NILChallanIndicator", "ChlnNo=ChallanSerialNo", "BSR=BSRCode", "ChlnDT=DateOfDeposit",
                    "Section=SectionCode", "Tds=TDS", "Surcharge=Surcharge", "EduCess=EducationCess", "Interest=Interest", "Others=Others", "Fees=Fee",
                    "IntAmt=Interest", "Others1=Others", "Book Entry=BookEntryFlag", "MinorHead=MinorHead");
                // Each challan is numbered from 1 and carries two deductee records, with 15000 in
                // Total, TotDedPaid and TotDedTax.
                Assert.Equal(new object[] { (ushort)(intRow + 1), 2u, 15000u, 15000u, 15000u }, new[] { "ChlnSrNo", "CntDedRd", "Total", "TotDedPaid", "TotDedTax" }.Select(s => drCD[s]).ToArray());
            }
            for (int intRow = 0; intRow < dtDeductee.Rows.Count; intRow++)
            {
                DataRow drDD = objCommon.dtDD.Rows[intRow];
                AssertSame(drDD, dtDeductee.Rows[intRow], "ChlnSrNo=ChallanDetailRecordNumber", "PAN=PAN", "Name=DeducteeName", "Tds=TDS", "Sur=Surcharge",
                    "Cess=EducationCess", "Deposit=TotalTaxDeposited", "DocAmt=AmountPaid", "DatePayment=DateOfPayment", "DateDeducted=DateOfDeduction",
                    "Remark1=Remark", "AOCertNo=Certificate197No");
                // Record numbers alternate 1, 2 (row index modulo 2 plus 1), every row has section
                // 92B, and TotTds is Tds plus Cess.
                Assert.Equal(new object[] { (uint)(intRow % 2 + 1), "92B", (double)drDD["Tds"] + (double)drDD["Cess"] }, new[] { "Record", "Section", "TotTds" }.Select(s => drDD[s]).ToArray());
            }
            // Only the sample's two salary rows are compared.
            for (int intRow = 0; intRow < 2; intRow++)
                AssertSame(objCommon.dtSD.Rows[intRow], dsData.Tables["SalaryDetails"].Rows[intRow], "PAN=PAN", "Name=EmployeeName", "Category=Category",
                    "FromDt=EmploymentFrom", "ToDt=EmploymentTo", "TotSalAmt=TotalSalary", "16(ii)=Section16ii", "16(iii)=Section16iii", "OthrInc=OtherIncome",
                    "80CCE=Section80CCE", "OTHERS=OtherChapterVIA", "GrossTax=TaxOnTotalIncome", "Surcharge=Surcharge", "Educess=EducationCess",
                    "Relief89=Relief89", "FYearTax=TaxDeducted");
            // These figures for the first employee are derived by the reader rather than copied
            // from a sheet column, and are compared as doubles.
            Assert.Equal(new object[] { 2400.0, 1022600.0, 122858.0, 0.0 }, new[] { "Tot 16", "TotIncome", "NetTax", "Shortfall/Excess" }.Select(s => objCommon.dtSD.Rows[0][s]).ToArray());
            Assert.Equal(45000, objCommon.dblTotTaxDeducted);
        }

        [Fact]
        public void CtfFileBecomesTheTemplateSheetAndItsErrorsGoToStaticErrors()
        {
            // The 26Q sample read for Q3 supplies the JSON: each table name maps to its rows, and
            // each row to its column values.
            string strSample = CopySample("26Q_Sample.xls", "26Q_Sample.xls");
            string strDir = Path.GetDirectoryName(strSample);
            DataSet dsSample = Read(strSample, "26Q", "Q3");
            // The JSON goes into a file named SC-26Q.xlsx, and BuildController is given that path.
            string strJson = Path.Combine(strDir, "SC-26Q.xlsx");
            File.WriteAllText(strJson, new JavaScriptSerializer().Serialize(dsSample.Tables.Cast<DataTable>().ToDictionary(t => t.TableName,
                t => t.AsEnumerable().Select(r => t.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => r[c])).ToArray())));
            string strDestDir = Path.Combine(strDir, "Controlsheet");
            string strExcel = Path.Combine(strDestDir, "SC-26Q.xls");

            // Builds the template sheet SC-26Q.xls in a Controlsheet subfolder.
            new BuildController(strJson, strDir, strDestDir, strExcel).WriteExcel();

            DataSet dsData = Read(strExcel, "26Q", "Q3");
            // Reading the built sheet back must give every table row for row and value for value.
            foreach (DataTable dtSample in dsSample.Tables)
                Assert.Equal(dtSample.AsEnumerable().Select(s => s.ItemArray), dsData.Tables[dtSample.TableName].AsEnumerable().Select(s => s.ItemArray));
            // The second deductee's PAN is changed so that validation fails for that row.
            dsData.Tables["DeducteeDetails"].Rows[1]["PAN"] = "ABCP5678K";
            DataTable dtErrors = null;
            bool blnIsCTFFile = false;
            string strError = "";
            // blnIsCTFFile starts false, and Validate sets it for this sheet.
            Assert.False(new DataValidation.DataValidation("eTdsWizard", "2017-18", "Q3", "26Q", strDir).Validate(dsData, strExcel, ref dtErrors, ref blnIsCTFFile, ref strError));
            Assert.Equal("", strError);
            Assert.True(blnIsCTFFile);
            // A CTF sheet's errors go to StaticErrors.txt in the application path while strError
            // stays empty; data row index 1 is reported as row 3.
            Assert.StartsWith("DeducteeDetails row 3: PAN must be", File.ReadAllText(Path.Combine(strDir, "StaticErrors.txt")));
        }

        /// <summary>
        /// Each case reads a sample under settings that don't match it, and the reader's error must
        /// name the mismatch: a missing sheet, missing columns, another form or year, or an .xlsx
        /// extension.
        /// </summary>
        [Theory]
        [InlineData("26Q_Sample.xls", "26Q.xls", "24Q", "Q4", "2017-18", "sheet SalaryDetails is missing")]
        [InlineData("26Q_Sample.xls", "26Q.xls", "27Q", "Q3", "2017-18", "lacks the columns RateAsPerDTAA, NatureOfRemittance, Form15CAAckNo, CountryCode")]
        [InlineData("27Q_Sample.xls", "27Q.xls", "26Q", "Q3", "2017-18", "says 27Q of 2017-18")]
        [InlineData("26Q_Sample.xls", "26Q.xls", "26Q", "Q3", "2016-17", "says 26Q of 2017-18")]
        [InlineData("26Q_Sample.xls", "26Q.xlsx", "26Q", "Q3", "2017-18", "Select an Excel file (*.xls)")]
        public void SheetOfAnotherFormOrYearIsRefused(string strSample, string strCopyAs, string strFormNo, string strQuarter, string strFinYear, string strExpected)
        {
            DataSet dsData = null;
            Hashtable htControl = new Hashtable();
            string strError = "";
            Assert.False(new ToGetExcelData().PutExcelDataIntoReqDatasetSchema("eTdsWizard", strFinYear, strFormNo, strQuarter, CopySample(strSample, strCopyAs),
                ref dsData, ref htControl, ref strError));
            Assert.Contains(strExpected, strError);
        }

        /// <summary>
        /// Each challan is a BookEntryFlag,NILChallanIndicator pair, and challans are split by ';'.
        /// A CSI file is needed when any challan has Y, of either case, in neither field: N,N needs
        /// one, y,N and N,Y do not, and n with a blank indicator does.
        /// </summary>
        [Theory]
        [InlineData("N,N", true)]
        [InlineData("y,N;N,Y", false)]
        [InlineData("Y,N;n, ", true)]
        public void CsiFileIsNeededWhenAChallanIsNeitherBookEntryNorNil(string strChallans, bool blnExpected)
        {
            DataTable dtChallan = new DataTable();
            dtChallan.Columns.Add("BookEntryFlag");
            dtChallan.Columns.Add("NILChallanIndicator");
            foreach (string strChallan in strChallans.Split(';'))
                dtChallan.Rows.Add(strChallan.Split(','));
            // An empty application path suffices because only the flag check runs.
            Assert.Equal(blnExpected, new CreateeTDSFile("eTdsWizard", "", "2017-18", "26Q", "Q3").CheckCSIMandatory(dtChallan, "BookEntryFlag", "NILChallanIndicator"));
        }
    }
}
