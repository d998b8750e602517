/*
 * Turns an Excel workbook built from a form's template into a DataSet of string columns, and fills
 * a few control values for the caller. GetSheetColumns decides which sheets and header columns a
 * form and quarter need. PutExcelDataIntoReqDatasetSchema opens the workbook with NPOI and checks
 * that each required sheet has those headers. It then copies data rows up to the first blank row
 * and checks the BatchHeader's FormNo and FinancialYear against the caller's values. GetCellText
 * reduces every cell to text, which is why every DataTable column is a string. Any failure,
 * including an exception, comes back as false with strErrorMessage set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using eTDSWizard.WinForm;

namespace eTDSWizard.GetExcelData
{
    /// <summary>
    /// Reads a filled template: one sheet per table, the column names in the first row, the data from the second row
    /// to the first blank row. The BatchHeader row names the form and financial year the sheet is for.
    /// </summary>
    public class ToGetExcelData
    {
        #region Columns
        /// <summary>
        /// The header names the BatchHeader sheet must have. GetSheetColumns hands out these arrays
        /// themselves, not copies, and Print reads strNonResidentColumns, so an edit here changes
        /// both what a template must contain and what is printed.
        /// </summary>
        public static readonly string[] strBatchHeaderColumns = { "FormNo", "FinancialYear", "TaxAccountNumber", "PANofDeductor", "NameofEmployer",
            "BranchDivision", "DeductorAddress1", "DeductorAddress2", "DeductorAddress3", "DeductorAddress4", "DeductorAddress5", "DeductorState",
            "DeductorPIN", "DeductorEmailID", "DeductorSTDCode", "DeductorTelephone", "Mobilenumber", "DeductorType", "ResponsiblePersonName",
            "ResponsiblePersonDesignation", "ResponsiblePersonAddress1", "ResponsiblePersonAddress2", "ResponsiblePersonAddress3",
            "ResponsiblePersonAddress4", "ResponsiblePersonAddress5", "ResponsiblePersonState", "ResponsiblePersonPIN", "ResponsiblePersonEmailID",
            "ResponsiblePersonSTDCode", "ResponsiblePersonTelephone" };
        public static readonly string[] strChallanColumns = { "ChallanDetailRecordNumber", "NILChallanIndicator", "SectionCode", "TDS", "Surcharge",
            "EducationCess", "Interest", "Others", "Fee", "ChallanSerialNo", "BSRCode", "DateOfDeposit", "BookEntryFlag", "ChequeDDNo", "MinorHead" };
        public static readonly string[] strDeducteeColumns = { "ChallanDetailRecordNumber", "DeducteeCode", "PAN", "DeducteeName", "AmountPaid",
            "DateOfPayment", "DateOfDeduction", "TDS", "Surcharge", "EducationCess", "TotalTaxDeposited", "Rate", "Remark", "Certificate197No" };
        /// <summary>
        /// Added to the deductee columns for any form ending in "27Q" (27Q and Form16A27Q). Print
        /// shows whichever of these the DeducteeDetails table actually has.
        /// </summary>
        public static readonly string[] strNonResidentColumns = { "RateAsPerDTAA", "NatureOfRemittance", "Form15CAAckNo", "CountryCode" };
        public static readonly string[] strSalaryColumns = { "PAN", "EmployeeName", "Category", "EmploymentFrom", "EmploymentTo", "TotalSalary",
            "Section16ii", "Section16iii", "OtherIncome", "Section80CCE", "OtherChapterVIA", "TaxOnTotalIncome", "Surcharge", "EducationCess",
            "Relief89", "TaxDeducted" };
        #endregion

        /// <summary>
        /// The sheets of the form, each with the columns it must have. Form 16A (Form16A26Q, Form16A27Q) has its statement's sheets;
        /// Form 16 (TracesForm16) has the batch header and the salary details only.
        /// </summary>
        public static Dictionary<string, string[]> GetSheetColumns(string strFormNo, string strQuarter)
        {
            // Insertion order is the order the sheets are checked and added to the DataSet, so
            // BatchHeader is read first.
            Dictionary<string, string[]> dicSheets = new Dictionary<string, string[]>();
            dicSheets.Add("BatchHeader", strBatchHeaderColumns);
            // Form 16 returns early with only two sheets; challans and deductees are not read for
            // it.
            if (strFormNo == "TracesForm16")
            {
                dicSheets.Add("SalaryDetails", strSalaryColumns);
                return dicSheets;
            }
            dicSheets.Add("ChallanDetails", strChallanColumns);
            // Concat builds a new array, leaving the shared deductee array untouched; for "27Q"
            // the sheet needs 14 + 4 = 18 columns.
            dicSheets.Add("DeducteeDetails", strFormNo.EndsWith("27Q") ? strDeducteeColumns.Concat(strNonResidentColumns).ToArray() : strDeducteeColumns);
            // Only 24Q in Q4 needs salary details; 24Q in Q1 to Q3 needs three sheets.
            if (strFormNo == "24Q" && strQuarter == "Q4")
                dicSheets.Add("SalaryDetails", strSalaryColumns);
            return dicSheets;
        }

        /// <summary>
        /// Replaces dsData with a new DataSet holding one table per required sheet, and writes six
        /// entries into htControlData, which must already exist because it is indexed, not created.
        /// Returns false with the reason for a wrong extension, a missing sheet or column, a
        /// BatchHeader naming another form or year, or any exception.
        /// </summary>
        public bool PutExcelDataIntoReqDatasetSchema(string strProductName, string strFinYear, string strFormNo, string strQuarter, string strExcelPath,
            ref DataSet dsData, ref Hashtable htControlData, ref string strErrorMessage)
        {
            try
            {
                string strExtension = Path.GetExtension(strExcelPath).ToLower();
                // .xls is accepted in every case; .xlsx only when Program.streTds1LacProductCode
                // equals Program.strCurrentApplicationProductCode.
                if (strExtension != ".xls" && !(strExtension == ".xlsx" && Program.streTds1LacProductCode == Program.strCurrentApplicationProductCode))
                {
                    strErrorMessage = "Select an Excel file (*.xls) made from the " + strFormNo + " template.";
                    return false;
                }
                IWorkbook wbExcel;
                using (FileStream fsExcel = new FileStream(strExcelPath, FileMode.Open, FileAccess.Read))
                {
                    // The workbook is built from the stream inside the using block, so the file is
                    // closed before the sheets are read.
                    wbExcel = strExtension == ".xls" ? (IWorkbook)new HSSFWorkbook(fsExcel) : new XSSFWorkbook(fsExcel);
                }
                dsData = new DataSet();
                // The first sheet that is missing or short of columns ends the call, leaving
                // dsData holding the sheets already read.
                foreach (KeyValuePair<string, string[]> kvSheet in GetSheetColumns(strFormNo, strQuarter))
                {
                    ISheet shtData = wbExcel.GetSheet(kvSheet.Key);
                    IRow rowHeader = shtData == null ? null : shtData.GetRow(0);
                    Dictionary<string, int> dicColumnIndex = new Dictionary<string, int>();
                    // Blank headers, an "Errors" column and repeated names are skipped, so the
                    // first column with a given name wins. Headers beyond the required ones are
                    // kept and become extra columns.
                    foreach (ICell cell in rowHeader == null ? new List<ICell>() : rowHeader.Cells)
                    {
                        string strColumn = GetCellText(cell);
                        if (strColumn != "" && strColumn != "Errors" && !dicColumnIndex.ContainsKey(strColumn))
                            dicColumnIndex.Add(strColumn, cell.ColumnIndex);
                    }
                    // Lists the required names not found, e.g. "Fee, MinorHead"; an empty string
                    // means the sheet is complete.
                    string strMissing = string.Join(", ", kvSheet.Value.Where(s => !dicColumnIndex.ContainsKey(s)));
                    if (shtData == null || strMissing != "")
                    {
                        strErrorMessage = "The Excel sheet is not the " + strFormNo + " template of " + strFinYear + ": "
                            + (shtData == null ? "sheet " + kvSheet.Key + " is missing." : "sheet " + kvSheet.Key + " lacks the columns " + strMissing + ".");
                        return false;
                    }
                    DataTable dtData = dsData.Tables.Add(kvSheet.Key);
                    foreach (string strColumn in dicColumnIndex.Keys)
                        dtData.Columns.Add(strColumn, typeof(string));
                    // Row 0 holds the headers. LastRowNum is a zero-based index, hence the <=.
                    for (int intRow = 1; intRow <= shtData.LastRowNum; intRow++)
                    {
                        IRow rowData = shtData.GetRow(intRow);
                        // A row NPOI has no record of reads as all blanks, which ends the sheet
                        // like an empty row.
                        string[] strValues = dicColumnIndex.Values.Select(s => rowData == null ? "" : GetCellText(rowData.GetCell(s))).ToArray();
                        // The first row whose read columns are all blank ends the sheet; filled
                        // rows below it are ignored.
                        if (strValues.All(s => s == ""))
                            break;
                        dtData.Rows.Add(strValues);
                    }
                }
                DataTable dtBatchHeader = dsData.Tables["BatchHeader"];
                // Only the first BatchHeader row counts, and it must match the caller's values
                // exactly as text, e.g. "24Q" and "2017-18".
                if (dtBatchHeader.Rows.Count == 0 || dtBatchHeader.Rows[0]["FormNo"].ToString() != strFormNo
                    || dtBatchHeader.Rows[0]["FinancialYear"].ToString() != strFinYear)
                {
                    strErrorMessage = "The Excel sheet is not the " + strFormNo + " template of " + strFinYear + ": its BatchHeader says "
                        + (dtBatchHeader.Rows.Count == 0 ? "nothing" : dtBatchHeader.Rows[0]["FormNo"] + " of " + dtBatchHeader.Rows[0]["FinancialYear"]) + ".";
                    return false;
                }
                // These keys overwrite any values the caller's hashtable already had.
                htControlData["@CompanyName"] = dtBatchHeader.Rows[0]["NameofEmployer"].ToString();
                htControlData["@TAN"] = dtBatchHeader.Rows[0]["TaxAccountNumber"].ToString();
                htControlData["@PAN"] = dtBatchHeader.Rows[0]["PANofDeductor"].ToString();
                htControlData["@FormNo"] = strFormNo;
                htControlData["@FinYear"] = strFinYear;
                htControlData["@Quarter"] = strQuarter;
                return true;
            }
            catch (Exception ex)
            {
                // Covers a locked or missing file, a file that is not a workbook, and other read
                // errors, with the path in the message.
                strErrorMessage = "Unable to read " + strExcelPath + ": " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The cell as text: dates as dd/MM/yyyy, numbers without grouping, formulas by their value.
        /// </summary>
        private string GetCellText(ICell cell)
        {
            // An absent cell reads as "", so it counts as blank for the end-of-data test.
            if (cell == null)
                return "";
            // A formula is read by its cached result and is not recalculated.
            CellType ctType = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            // A date-formatted number gives dd/MM/yyyy. Other numbers use invariant text, so
            // 1234.5 gives "1234.5" whatever the machine's culture.
            if (ctType == CellType.Numeric)
                return DateUtil.IsCellDateFormatted(cell) ? cell.DateCellValue.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)
                    : cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
            // Booleans become "Y" or "N"; error and blank cells fall through to "".
            if (ctType == CellType.Boolean)
                return cell.BooleanCellValue ? "Y" : "N";
            return ctType == CellType.String ? cell.StringCellValue.Trim() : "";
        }
    }
}
