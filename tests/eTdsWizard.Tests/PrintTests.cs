using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using eTDSWizard.GetExcelData;
using eTDSWizard.PrintModule;
using Xunit;

namespace eTdsWizard.Tests
{
    public class PrintTests
    {
        private string strAppPath;

        public PrintTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
        }

        /// <summary>
        /// The product's sample read and validated as btnPaperReturn_Click does; strAppPath is its folder.
        /// </summary>
        private DataSet ReadSample(string strProductName, string strFormNo, string strQuarter, string strSample)
        {
            string strExcel = CreateStatementTests.CopySample(strSample, strSample);
            strAppPath = Path.GetDirectoryName(strExcel);
            DataSet dsData = null;
            DataTable dtErrors = null;
            Hashtable htControl = new Hashtable();
            string strError = "";
            bool blnIsCTFFile = false;
            Assert.True(new ToGetExcelData().PutExcelDataIntoReqDatasetSchema(strProductName, "2017-18", strFormNo, strQuarter, strExcel, ref dsData, ref htControl, ref strError), strError);
            Assert.True(new DataValidation.DataValidation(strProductName, "2017-18", strQuarter, strFormNo, strAppPath).Validate(dsData, strExcel, ref dtErrors, ref blnIsCTFFile, ref strError),
                strError + string.Join(" ", dtErrors.AsEnumerable().Select(s => s["ErrorDescription"])));
            return dsData;
        }

        private string Page(string strFile)
        {
            return File.ReadAllText(Path.Combine(strAppPath, strFile));
        }

        [Theory]
        [InlineData("26Q", "Q3", false, "26Q_Q3_PaperReturn.html", "Particulars of the deductor|94J|31000.00", "Kiran Builders")]
        [InlineData("26Q", "Q3", true, "26Q_Q3_PaperReturnAnnexure.html", "Annexure: deductee-wise|Kiran Builders Private Limited|<td class=\"n\">4000.00</td>", "Annexure II")]
        [InlineData("27EQ", "Q3", true, "27EQ_Q3_PaperReturnAnnexure.html", "Particulars of the collector|collectee-wise|Metro Recyclers|7500.00", "deductor")]
        [InlineData("24Q", "Q4", false, "24Q_Q4_PaperReturn.html", "Annexure I: deductee-wise|Priya Sharma|45000.00", "Annexure II")]
        [InlineData("24Q", "Q4", true, "24Q_Q4_PaperReturnAnnexure.html", "Annexure II|1022600.00|122858.00|197039.00", "")]
        public void PaperReturnHasTheChallansAndTheAnnexuresAsked(string strFormNo, string strQuarter, bool blnWithAnnexure, string strFile, string strPresent, string strAbsent)
        {
            DataSet dsData = ReadSample("eTdsWizard", strFormNo, strQuarter, strFormNo + "_Sample.xls");
            Print printObj = new Print(strAppPath);
            Assert.True(strFormNo == "24Q" ? printObj.GeneratingForm24QReport(dsData, "", strFormNo, "eTdsWizard", "2017-18", strQuarter, blnWithAnnexure, "Y")
                : printObj.GeneratingForm26QReport(dsData, "", strFormNo, "eTdsWizard", "2017-18", strQuarter, blnWithAnnexure, "Y"));
            string strPage = Page(strFile);
            Assert.All(strPresent.Split('|'), s => Assert.Contains(s, strPage));
            Assert.True(strAbsent == "" || !strPage.Contains(strAbsent), strAbsent);
        }

        [Theory]
        [InlineData("PrintModuleForm16A", "Form16A26Q", "Form16A26Q_Q3.html", 5, "FORM NO. 16A|AAFCK1234L|Rs. 4000.00 has been deducted|01/10/2017 to 31/12/2017|2018-19")]
        [InlineData("PrintModuleForm16A", "Form16A27Q", "Form16A27Q_Q3.html", 2, "FORM NO. 16A|Globex Technologies Inc|Rs. 20600.00 has been deducted")]
        [InlineData("PrintModule27D", "27EQ", "Form27D_Q3.html", 2, "FORM NO. 27D|PAN of the collectee|Ravi Timber Traders|Rs. 2500.00 has been collected")]
        public void CertificateForEachDeducteeOfTheQuarter(string strProductName, string strFormNo, string strFile, int intCertificates, string strPresent)
        {
            DataSet dsData = ReadSample(strProductName, strFormNo, "Q3", Path.GetFileNameWithoutExtension(strFile).Replace("_Q3", "_Sample.xls"));
            Print printObj = new Print(strAppPath);
            Assert.True(strProductName == "PrintModule27D" ? printObj.GeneratingForm27DReport(dsData, "", strFormNo, strProductName, "2017-18", "Q3", "Y")
                : printObj.GeneratingTdsStatementReport(dsData, "", strFormNo, strProductName, "2017-18", "Q3", false, "Y"));
            string strPage = Page(strFile);
            Assert.Equal(intCertificates, Regex.Matches(strPage, "<div class=\"page\">").Count);
            Assert.All(strPresent.Split('|'), s => Assert.Contains(s, strPage));
        }

        [Fact]
        public void Form16And12BAOfEachEmployeeInOneFolder()
        {
            DataSet dsData = ReadSample("PrintModule", "TracesForm16", "Q1", "TracesForm16_Sample.xls");
            Assert.Equal(new[] { "BatchHeader", "SalaryDetails" }, dsData.Tables.Cast<DataTable>().Select(s => s.TableName));
            string strFilePath = "";
            Assert.True(new Print(strAppPath).GeneratingTracesForm1612BA(dsData, "TracesForm16", "PrintModule", "2017-18", "Q1", "2018-19", "N", "15/05/2018", ref strFilePath));
            Assert.Equal(Path.Combine(strAppPath, "Form16_12BA_BLRS04512D_2017-18"), strFilePath);
            Assert.Equal(new[] { "AFZPK7190K_1.html", "BQTPS2201H_2.html" }, Directory.GetFiles(strFilePath).Select(Path.GetFileName).OrderBy(s => s));
            string strPage = File.ReadAllText(Path.Combine(strFilePath, "AFZPK7190K_1.html"));
            foreach (string strPresent in new[] { "FORM NO. 16 PART B", "Ramesh Kumar", "1197600.00", "1022600.00", "Rs. 122858.00 has been deducted", "Date: 15/05/2018", "FORM NO. 12BA" })
                Assert.Contains(strPresent, strPage);
        }

        [Theory]
        [InlineData(true, "(0020) Company deductees")]
        [InlineData(false, "(0021) Non-company deductees")]
        public void ValidatedChallanPrintsAsITNS281(bool blnCompany, string strTaxApplicable)
        {
            DataSet dsChallanPrint = ReadSample("eTdsWizard", "26Q", "Q3", "26Q_Sample.xls");
            Assert.Equal(new[] { "1", "2", "3" }, dsChallanPrint.Tables["ChallanDetails"].AsEnumerable().Select(s => s.Field<string>("ChallanDetailRecordNumber")));
            // What btnChallanPrint_Click hands on for challan 2.
            DataTable tblChallan1 = dsChallanPrint.Tables["ChallanDetails"].AsEnumerable().Where(s => s.Field<string>("ChallanDetailRecordNumber") == "2").CopyToDataTable();
            tblChallan1.TableName = "ChallanDetails";
            foreach (string strColumn in new[] { "TDSCode", "CompanyOtherThanCompany", "ChequeDrownOn", "ChequeDate", "PrintingDate" })
                tblChallan1.Columns.Add(strColumn);
            tblChallan1.Rows[0].ItemArray = tblChallan1.Rows[0].ItemArray.Take(15).Concat(new object[] { "94J", blnCompany, "State Bank of India, MG Road", "06/12/2017", "07/12/2017" }).ToArray();
            DataSet dschallan = dsChallanPrint.Copy();
            dschallan.Tables.Remove("ChallanDetails");
            dschallan.Tables.Add(tblChallan1);
            string strErrorMess = "";
            Assert.True(new Print(strAppPath).GeneratingForm281Report(dschallan, "BatchHeader", "ChallanDetails", "true", ref strErrorMess), strErrorMess);
            string strPage = Page("Challan281_2.html");
            foreach (string strPresent in new[] { "ITNS 281", strTaxApplicable, "2018-19", "BLRS04512D", "94J", "(200) TDS/TCS payable by taxpayer",
                "State Bank of India, MG Road", "06/12/2017", "07/12/2017", "<td>Total</td><td class=\"n\">15000.00</td>" })
                Assert.Contains(strPresent, strPage);

            dschallan.Tables["ChallanDetails"].Clear();
            Assert.False(new Print(strAppPath).GeneratingForm281Report(dschallan, "BatchHeader", "ChallanDetails", "true", ref strErrorMess));
            Assert.NotEqual("", strErrorMess);
        }
    }
}
