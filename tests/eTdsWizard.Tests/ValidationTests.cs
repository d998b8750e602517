/*
 * Tests that DataValidation.Validate rejects a sample sheet once a single cell is broken. Each
 * case copies a sample workbook, reads it, and breaks one cell, which should give a row in
 * dtErrors and an entry in the workbook's Errors column. It then restores the cell and expects
 * Validate to pass and the Errors cell to be gone. CreateStatementTests supplies the copy and read
 * helpers.
 */
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace eTdsWizard.Tests
{
    public class ValidationTests
    {
        public ValidationTests()
        {
            // xUnit builds the class once for each case, so every case runs under the same culture
            // for any culture-dependent conversion of its dates and amounts.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
        }

        /// <summary>
        /// Each case gives the sheet, the zero-based data row, the column, the broken value and the
        /// start of the expected message.
        /// </summary>
        [Theory]
        [InlineData("BatchHeader", 0, "TaxAccountNumber", "BLR04512D", "TaxAccountNumber must be a TAN")]
        [InlineData("BatchHeader", 0, "PANofDeductor", "AAKC4512D", "PANofDeductor must be a PAN")]
        [InlineData("BatchHeader", 0, "ResponsiblePersonName", "", "ResponsiblePersonName is mandatory")]
        [InlineData("BatchHeader", 0, "DeductorPIN", "56002", "DeductorPIN must be a PIN code of 6 digits")]
        [InlineData("BatchHeader", 0, "ResponsiblePersonState", "40", "ResponsiblePersonState must be a state code")]
        [InlineData("ChallanDetails", 1, "ChallanDetailRecordNumber", "1", "ChallanDetailRecordNumber must be a whole number from 1 on, once")]
        [InlineData("ChallanDetails", 0, "ChallanSerialNo", "123456", "ChallanSerialNo must be a number of up to 5 digits")]
        [InlineData("ChallanDetails", 0, "BSRCode", "051030", "BSRCode must be 7 digits")]
        [InlineData("ChallanDetails", 2, "DateOfDeposit", "31/03/2017", "DateOfDeposit must be a date (dd/MM/yyyy) from 01/04/2017 on")]
        [InlineData("ChallanDetails", 1, "SectionCode", "92B", "SectionCode must be one of the 26Q sections")]
        [InlineData("ChallanDetails", 0, "Interest", "-10", "Interest must be a number, not negative")]
        [InlineData("ChallanDetails", 0, "TDS", "5999.99", "The deductees' TotalTaxDeposited (6000.00) is above the challan's")]
        [InlineData("DeducteeDetails", 4, "ChallanDetailRecordNumber", "9", "ChallanDetailRecordNumber must be one of the challans")]
        [InlineData("DeducteeDetails", 0, "PAN", "AAFCK1234", "PAN must be 5 letters")]
        [InlineData("DeducteeDetails", 1, "DeducteeCode", "3", "DeducteeCode must be 1 (company) or 2 (other)")]
        [InlineData("DeducteeDetails", 3, "DateOfPayment", "30/09/2017", "DateOfPayment must be a date (dd/MM/yyyy) in Q3 of 2017-18")]
        [InlineData("DeducteeDetails", 0, "AmountPaid", "2,00,000", "AmountPaid must be a number")]
        [InlineData("SalaryDetails", 1, "Category", "X", "Category must be G, W, S or O")]
        public void BrokenRuleIsWrittenBesideItsRow(string strSheet, int intRow, string strColumn, string strValue, string strExpected)
        {
            // Only the 24Q sample has a SalaryDetails sheet, so those cases run as 24Q Q4 and all
            // others as 26Q Q3.
            bool bln24Q = strSheet == "SalaryDetails";
            string strExcel = CreateStatementTests.CopySample(bln24Q ? "24Q_Sample.xls" : "26Q_Sample.xls", "Sheet.xls");
            DataSet dsData = CreateStatementTests.Read(strExcel, bln24Q ? "24Q" : "26Q", bln24Q ? "Q4" : "Q3");
            // The original value is kept so the same row can be mended afterwards.
            string strOriginal = dsData.Tables[strSheet].Rows[intRow][strColumn].ToString();
            dsData.Tables[strSheet].Rows[intRow][strColumn] = strValue;
            DataValidation.DataValidation objValidation = new DataValidation.DataValidation("eTdsWizard", "2017-18", bln24Q ? "Q4" : "Q3", bln24Q ? "24Q" : "26Q",
                Path.GetDirectoryName(strExcel));
            DataTable dtErrors = null;
            bool blnIsCTFFile = false;
            string strError = "";

            // A broken cell makes Validate return false while strError stays empty.
            Assert.False(objValidation.Validate(dsData, strExcel, ref dtErrors, ref blnIsCTFFile, ref strError));

            Assert.Equal("", strError);
            // RowNo counts the header as row 1, so data row 4 is reported as RowNo 6.
            Assert.Contains(dtErrors.AsEnumerable(), s => s["SheetName"].ToString() == strSheet && (int)s["RowNo"] == intRow + 2
                && s["ErrorDescription"].ToString().StartsWith(strExpected));
            Assert.Contains(strExpected, ErrorsCell(strExcel, strSheet, intRow).StringCellValue);
            // Mended, the sheet validates and its errors are cleared.
            dsData.Tables[strSheet].Rows[intRow][strColumn] = strOriginal;
            // The same validator and ref variables are reused for the mended data.
            Assert.True(objValidation.Validate(dsData, strExcel, ref dtErrors, ref blnIsCTFFile, ref strError));
            Assert.Null(ErrorsCell(strExcel, strSheet, intRow));
        }

        /// <summary>
        /// Reads the workbook afresh and finds the column headed "Errors" in row 0. It returns that
        /// column's cell on sheet row intRow + 1, or null when NPOI finds no such cell, which is
        /// how a cleared error shows.
        /// </summary>
        private static ICell ErrorsCell(string strExcel, string strSheet, int intRow)
        {
            ISheet shtData;
            // The stream is closed once the workbook is loaded, so the file is not held open for
            // the next Validate.
            using (FileStream fsExcel = File.OpenRead(strExcel))
                shtData = new HSSFWorkbook(fsExcel).GetSheet(strSheet);
            return shtData.GetRow(intRow + 1).GetCell(shtData.GetRow(0).Cells.Single(s => s.StringCellValue == "Errors").ColumnIndex);
        }
    }
}
