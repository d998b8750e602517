/*
 * Checks an imported statement DataSet against form rules taken from MasterConfig and the fixed
 * formats for TAN, PAN, PIN, codes, dates and amounts. Validate gathers every broken rule into an
 * error table keyed by sheet name and Excel row. It then marks the source workbook, or for
 * CTF-made sheets writes a text file. CreateControlTotal summarises the same tables into a
 * separate ControlSheet.xls. ToAmount and IsDate are static and share their number and date
 * parsing with the statement writer. The constructor fixes the product, year, quarter, form and
 * output folder that every rule uses.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using eTDSWizard.ConfigFiles;

namespace eTdsWizard.DataValidation
{
    /// <summary>
    /// Checks the sheet's data against the rules a statement must meet, and writes the control totals.
    /// </summary>
    public class DataValidation
    {
        #region Variables
        private string strProductName;
        private string strFinYear;
        private string strQuarter;
        private string strFormNo;
        private string strApplicationPath;
        /// <summary>
        /// Anchored and case-sensitive: five capital letters, four digits and a capital letter, or
        /// one of the three fixed words.
        /// </summary>
        private const string strPANPattern = "^([A-Z]{5}[0-9]{4}[A-Z]|PANNOTAVBL|PANAPPLIED|PANINVALID)$";
        #endregion

        public DataValidation(string strProductName, string strFinYear, string strQuarter, string strFormNo, string strApplicationPath)
        {
            this.strProductName = strProductName;
            this.strFinYear = strFinYear;
            this.strQuarter = strQuarter;
            this.strFormNo = strFormNo;
            this.strApplicationPath = strApplicationPath;
        }

        /// <summary>
        /// True when the data breaks no rule; else the errors are listed in dtErrors and written beside the rows at fault
        /// (for a sheet made from a CTF file, into StaticErrors.txt). strErrorMessage says why the data could not be validated at all.
        /// </summary>
        public bool Validate(DataSet dsData, string strExcelPath, ref DataTable dtErrors, ref bool blnIsCTFFile, ref string strErrorMessage)
        {
            try
            {
                // Only file names containing "SC-" (case-sensitive) are treated as made from a CTF
                // file.
                blnIsCTFFile = Path.GetFileName(strExcelPath).Contains("SC-");
                dtErrors = new DataTable("Errors");
                dtErrors.Columns.Add("SheetName");
                dtErrors.Columns.Add("RowNo", typeof(int));
                dtErrors.Columns.Add("ErrorDescription");
                // Uses the same match as the template lookup. A row with a null Active value
                // throws, and the catch reports it.
                DataRow drConfig = new LoadConfigFiles().LoadingConfigFiles("MasterConfig.xml").AsEnumerable().FirstOrDefault(s => s.Field<string>("Active").ToUpper() == "TRUE"
                    && s.Field<string>("ProductName") == strProductName && s.Field<string>("FinYear") == strFinYear && s.Field<string>("FormNo") == strFormNo);
                if (drConfig == null)
                {
                    strErrorMessage = "No active configuration for " + strProductName + " " + strFormNo + " " + strFinYear + ".";
                    return false;
                }
                // Codes are compared exactly as written, so a space after a comma becomes part of
                // the next code.
                string[] strSections = drConfig["SectionCodes"].ToString().Split(',');
                // For "2023-24" the year starts on 1 April 2023.
                DateTime dtmYearFrom = new DateTime(int.Parse(strFinYear.Substring(0, 4)), 4, 1);
                // For Q3 the quarter starts 6 months later, on 1 October 2023; the deductee check
                // below accepts dates before the same day three months on.
                DateTime dtmQuarterFrom = dtmYearFrom.AddMonths(3 * (int.Parse(strQuarter.Substring(1)) - 1));
                DateTime dtmDate;

                #region Batch header
                // A missing column in any of these checks throws and ends validation through
                // strErrorMessage, not as a row error.
                DataRow drHeader = dsData.Tables["BatchHeader"].Rows[0];
                foreach (string strColumn in new[] { "NameofEmployer", "DeductorAddress1", "DeductorType", "Mobilenumber", "ResponsiblePersonName",
                    "ResponsiblePersonDesignation", "ResponsiblePersonAddress1" })
                    AddError(dtErrors, drHeader, drHeader[strColumn].ToString() != "", strColumn + " is mandatory.");
                AddError(dtErrors, drHeader, Regex.IsMatch(drHeader["TaxAccountNumber"].ToString(), "^[A-Z]{4}[0-9]{5}[A-Z]$"),
                    "TaxAccountNumber must be a TAN: 4 letters, 5 digits and a letter.");
                AddError(dtErrors, drHeader, Regex.IsMatch(drHeader["PANofDeductor"].ToString(), "^([A-Z]{5}[0-9]{4}[A-Z]|PANNOTREQD)$"),
                    "PANofDeductor must be a PAN: 5 letters, 4 digits and a letter (PANNOTREQD for a government deductor).");
                foreach (string strPrefix in new[] { "Deductor", "ResponsiblePerson" })
                {
                    // Six digits, not starting with 0.
                    AddError(dtErrors, drHeader, Regex.IsMatch(drHeader[strPrefix + "PIN"].ToString(), "^[1-9][0-9]{5}$"), strPrefix + "PIN must be a PIN code of 6 digits.");
                    AddError(dtErrors, drHeader, Regex.IsMatch(drHeader[strPrefix + "State"].ToString(), "^(0[1-9]|[12][0-9]|3[0-6]|99)$"),
                        strPrefix + "State must be a state code from 01 to 36 (99 outside India).");
                }
                #endregion

                #region Challans
                // Form 16's sheet (TracesForm16) has neither challans nor deductees.
                DataTable dtChallan = dsData.Tables["ChallanDetails"] ?? new DataTable();
                DataTable dtDeductee = dsData.Tables["DeducteeDetails"] ?? new DataTable();
                foreach (DataRow drChallan in dtChallan.Rows)
                {
                    // The number must be positive without leading zeros. If it appears twice, both
                    // rows are flagged.
                    string strChallanNo = drChallan["ChallanDetailRecordNumber"].ToString();
                    bool blnIsNIL = drChallan["NILChallanIndicator"].ToString() == "Y";
                    AddError(dtErrors, drChallan, Regex.IsMatch(strChallanNo, "^[1-9][0-9]*$")
                        && dtChallan.AsEnumerable().Count(s => s["ChallanDetailRecordNumber"].ToString() == strChallanNo) == 1,
                        "ChallanDetailRecordNumber must be a whole number from 1 on, once in the sheet.");
                    AddError(dtErrors, drChallan, blnIsNIL || drChallan["NILChallanIndicator"].ToString() == "N", "NILChallanIndicator must be Y or N.");
                    AddError(dtErrors, drChallan, new[] { "Y", "N", "" }.Contains(drChallan["BookEntryFlag"].ToString()), "BookEntryFlag must be Y, N or blank.");
                    // NIL challans skip the serial and BSR checks but not the deposit date check.
                    AddError(dtErrors, drChallan, blnIsNIL || Regex.IsMatch(drChallan["ChallanSerialNo"].ToString(), "^[0-9]{1,5}$"),
                        "ChallanSerialNo must be a number of up to 5 digits.");
                    AddError(dtErrors, drChallan, blnIsNIL || Regex.IsMatch(drChallan["BSRCode"].ToString(), "^[0-9]{7}$"), "BSRCode must be 7 digits.");
                    // Only a lower bound is checked; a deposit date after the year is accepted.
                    AddError(dtErrors, drChallan, IsDate(drChallan["DateOfDeposit"].ToString(), out dtmDate) && dtmDate >= dtmYearFrom,
                        "DateOfDeposit must be a date (dd/MM/yyyy) from " + dtmYearFrom.ToString("dd/MM/yyyy") + " on.");
                    AddError(dtErrors, drChallan, strSections.Contains(drChallan["SectionCode"].ToString()),
                        "SectionCode must be one of the " + strFormNo + " sections: " + string.Join(",", strSections) + ".");
                    CheckAmounts(dtErrors, drChallan, "TDS", "Surcharge", "EducationCess", "Interest", "Others", "Fee");
                    // Deductees are compared with TDS, Surcharge and EducationCess only. For
                    // example, 600 + 500 = 1100 against 1000 + 0 + 40 = 1040 is an error.
                    decimal decDeducteeTotal = dtDeductee.AsEnumerable().Where(s => s["ChallanDetailRecordNumber"].ToString() == strChallanNo)
                        .Sum(s => ToAmount(s, "TotalTaxDeposited"));
                    decimal decChallanTax = ToAmount(drChallan, "TDS") + ToAmount(drChallan, "Surcharge") + ToAmount(drChallan, "EducationCess");
                    AddError(dtErrors, drChallan, decDeducteeTotal <= decChallanTax, "The deductees' TotalTaxDeposited (" + decDeducteeTotal.ToString("0.00")
                        + ") is above the challan's TDS, Surcharge and EducationCess (" + decChallanTax.ToString("0.00") + ").");
                }
                #endregion

                #region Deductees
                foreach (DataRow drDeductee in dtDeductee.Rows)
                {
                    // A deductee without a matching challan is flagged, since the statement writes
                    // only deductees matched to a challan.
                    AddError(dtErrors, drDeductee, dtChallan.AsEnumerable().Any(s => s["ChallanDetailRecordNumber"].ToString() == drDeductee["ChallanDetailRecordNumber"].ToString()),
                        "ChallanDetailRecordNumber must be one of the challans in ChallanDetails.");
                    AddError(dtErrors, drDeductee, Regex.IsMatch(drDeductee["PAN"].ToString(), strPANPattern),
                        "PAN must be 5 letters, 4 digits and a letter, or PANNOTAVBL, PANAPPLIED or PANINVALID.");
                    AddError(dtErrors, drDeductee, drDeductee["DeducteeName"].ToString() != "", "DeducteeName is mandatory.");
                    // 24Q skips the deductee code check.
                    AddError(dtErrors, drDeductee, strFormNo == "24Q" || new[] { "1", "2" }.Contains(drDeductee["DeducteeCode"].ToString()),
                        "DeducteeCode must be 1 (company) or 2 (other).");
                    AddError(dtErrors, drDeductee, IsDate(drDeductee["DateOfPayment"].ToString(), out dtmDate) && dtmDate >= dtmQuarterFrom && dtmDate < dtmQuarterFrom.AddMonths(3),
                        "DateOfPayment must be a date (dd/MM/yyyy) in " + strQuarter + " of " + strFinYear + ".");
                    // A blank deduction date is allowed.
                    AddError(dtErrors, drDeductee, drDeductee["DateOfDeduction"].ToString() == "" || IsDate(drDeductee["DateOfDeduction"].ToString(), out dtmDate),
                        "DateOfDeduction must be a date (dd/MM/yyyy).");
                    CheckAmounts(dtErrors, drDeductee, "AmountPaid", "TDS", "Surcharge", "EducationCess", "TotalTaxDeposited", "Rate");
                }
                #endregion

                #region Salary
                // The salary sheet is checked only when the DataSet has it, whatever the form or
                // quarter.
                if (dsData.Tables.Contains("SalaryDetails"))
                {
                    foreach (DataRow drSalary in dsData.Tables["SalaryDetails"].Rows)
                    {
                        AddError(dtErrors, drSalary, Regex.IsMatch(drSalary["PAN"].ToString(), strPANPattern),
                            "PAN must be 5 letters, 4 digits and a letter, or PANNOTAVBL, PANAPPLIED or PANINVALID.");
                        AddError(dtErrors, drSalary, drSalary["EmployeeName"].ToString() != "", "EmployeeName is mandatory.");
                        AddError(dtErrors, drSalary, new[] { "G", "W", "S", "O" }.Contains(drSalary["Category"].ToString()), "Category must be G, W, S or O.");
                        // Both dates must parse; their order is not checked.
                        AddError(dtErrors, drSalary, IsDate(drSalary["EmploymentFrom"].ToString(), out dtmDate) && IsDate(drSalary["EmploymentTo"].ToString(), out dtmDate),
                            "EmploymentFrom and EmploymentTo must be dates (dd/MM/yyyy).");
                        CheckAmounts(dtErrors, drSalary, "TotalSalary", "Section16ii", "Section16iii", "OtherIncome", "Section80CCE", "OtherChapterVIA",
                            "TaxOnTotalIncome", "Surcharge", "EducationCess", "Relief89", "TaxDeducted");
                    }
                }
                #endregion

                // Workbook sheets are marked even when there are no errors, so that error columns
                // from an earlier run are cleared.
                if (!blnIsCTFFile)
                {
                    WriteErrorsIntoExcel(strExcelPath, dtErrors);
                }
                else if (dtErrors.Rows.Count > 0)
                {
                    Directory.CreateDirectory(strApplicationPath);
                    File.WriteAllLines(Path.Combine(strApplicationPath, "StaticErrors.txt"), dtErrors.AsEnumerable()
                        .Select(s => s["SheetName"] + " row " + s["RowNo"] + ": " + s["ErrorDescription"]));
                }
                // The result depends only on the error count, not on how the errors were reported.
                return dtErrors.Rows.Count == 0;
            }
            catch (Exception ex)
            {
                // Errors gathered before the exception remain in dtErrors.
                strErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Writes the control totals (deductor, and counts and amounts per challan and in all) into ControlSheet.xls under the application path.
        /// </summary>
        public void CreateControlTotal(DataSet dsData, Hashtable htControlData, out string strControlSheetPath)
        {
            // FileMode.Create below replaces any earlier control sheet at this path.
            strControlSheetPath = Path.Combine(strApplicationPath, "ControlSheet.xls");
            HSSFWorkbook wbControl = new HSSFWorkbook();
            ISheet shtControl = wbControl.CreateSheet("ControlSheet");
            DataTable dtChallan = dsData.Tables["ChallanDetails"];
            DataTable dtDeductee = dsData.Tables["DeducteeDetails"];
            // A missing key gives null, which AddRow writes as an empty text cell.
            AddRow(shtControl, "Deductor", htControlData["@CompanyName"]);
            AddRow(shtControl, "TAN", htControlData["@TAN"]);
            AddRow(shtControl, "PAN", htControlData["@PAN"]);
            AddRow(shtControl, "Form", htControlData["@FormNo"]);
            AddRow(shtControl, "Financial year", htControlData["@FinYear"]);
            AddRow(shtControl, "Quarter", htControlData["@Quarter"]);
            AddRow(shtControl, "Challan records", dtChallan.Rows.Count);
            AddRow(shtControl, "Deductee records", dtDeductee.Rows.Count);
            AddRow(shtControl, "Salary records", dsData.Tables.Contains("SalaryDetails") ? dsData.Tables["SalaryDetails"].Rows.Count : 0);
            // A row with no cells separates the summary from the challan table.
            AddRow(shtControl);
            string[] strAmounts = { "TDS", "Surcharge", "EducationCess", "Interest", "Others", "Fee" };
            // The 14 headers match the 5 text values plus 9 amounts written for each challan.
            AddRow(shtControl, new object[] { "Challan", "SectionCode", "DateOfDeposit", "BSRCode", "ChallanSerialNo", "Deductee records" }
                .Concat(strAmounts).Concat(new[] { "Total deposited", "TotalTaxDeposited of deductees" }).ToArray());
            // The nine totals are the deductee count, the six amounts, the total deposited and the
            // deductees' TotalTaxDeposited.
            decimal[] decTotals = new decimal[strAmounts.Length + 3];
            foreach (DataRow drChallan in dtChallan.Rows)
            {
                DataRow[] drDeductees = dtDeductee.AsEnumerable().Where(s => s["ChallanDetailRecordNumber"].ToString() == drChallan["ChallanDetailRecordNumber"].ToString()).ToArray();
                // Position 0 holds the deductee count, so Skip(1) below sums only the six amounts.
                decimal[] decAmounts = new decimal[] { drDeductees.Length }.Concat(strAmounts.Select(s => ToAmount(drChallan, s))).ToArray();
                // Example: 2 deductees, TDS 1000, cess 40, interest 10 and fee 200 give a total of
                // 1250 and append the deductees' own sum. The result is nine values aligned with
                // decTotals.
                decAmounts = decAmounts.Concat(new[] { decAmounts.Skip(1).Sum(), drDeductees.Sum(s => ToAmount(s, "TotalTaxDeposited")) }).ToArray();
                AddRow(shtControl, new object[] { drChallan["ChallanDetailRecordNumber"], drChallan["SectionCode"], drChallan["DateOfDeposit"], drChallan["BSRCode"],
                    drChallan["ChallanSerialNo"] }.Concat(decAmounts.Cast<object>()).ToArray());
                for (int intIndex = 0; intIndex < decTotals.Length; intIndex++)
                    decTotals[intIndex] += decAmounts[intIndex];
            }
            AddRow(shtControl, new object[] { "Total", "", "", "", "" }.Concat(decTotals.Cast<object>()).ToArray());
            Directory.CreateDirectory(strApplicationPath);
            using (FileStream fsControl = new FileStream(strControlSheetPath, FileMode.Create, FileAccess.Write))
            {
                wbControl.Write(fsControl);
            }
        }

        #region Helpers
        /// <summary>
        /// The amount in the column; 0 when blank or not a number.
        /// </summary>
        public static decimal ToAmount(DataRow drData, string strColumn)
        {
            // Only digits and a decimal point parse: "12.50" gives 12.50, while "1,000", "-5" and
            // " 5" all give 0.
            decimal decAmount;
            return decimal.TryParse(drData[strColumn].ToString(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decAmount) ? decAmount : 0;
        }

        public static bool IsDate(string strDate, out DateTime dtmDate)
        {
            // Only exact dd/MM/yyyy parses: "05/04/2023" is 5 April, while "5/4/2023" fails.
            return DateTime.TryParseExact(strDate, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtmDate);
        }

        private void CheckAmounts(DataTable dtErrors, DataRow drData, params string[] strColumns)
        {
            // The parse matches ToAmount, so a negative sign, separators or spaces all fail; a
            // blank cell passes.
            decimal decAmount;
            foreach (string strColumn in strColumns)
                AddError(dtErrors, drData, drData[strColumn].ToString() == ""
                    || decimal.TryParse(drData[strColumn].ToString(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decAmount),
                    strColumn + " must be a number, not negative.");
        }

        /// <summary>
        /// Lists the error against the row's sheet and Excel row number (the data starts on row 2) when the rule is not met.
        /// </summary>
        private void AddError(DataTable dtErrors, DataRow drData, bool blnValid, string strError)
        {
            // The row's position plus 2 gives the Excel row, since the header is row 1: the first
            // data row, at index 0, is row 2.
            if (!blnValid)
                dtErrors.Rows.Add(drData.Table.TableName, drData.Table.Rows.IndexOf(drData) + 2, strError);
        }

        private void AddRow(ISheet shtData, params object[] objValues)
        {
            // Each call appends after the rows already created; decimals and ints become numeric
            // cells and all else becomes text.
            IRow rowData = shtData.CreateRow(shtData.PhysicalNumberOfRows);
            for (int intColumn = 0; intColumn < objValues.Length; intColumn++)
            {
                if (objValues[intColumn] is decimal || objValues[intColumn] is int)
                    rowData.CreateCell(intColumn).SetCellValue(Convert.ToDouble(objValues[intColumn]));
                else
                    rowData.CreateCell(intColumn).SetCellValue(Convert.ToString(objValues[intColumn]));
            }
        }

        /// <summary>
        /// Writes each row's errors into an "Errors" column after the sheet's columns, clearing the errors of an earlier run;
        /// a sheet that has neither is left as it is.
        /// </summary>
        private void WriteErrorsIntoExcel(string strExcelPath, DataTable dtErrors)
        {
            // The workbook is read fully and its stream closed before the same path is reopened
            // for writing.
            IWorkbook wbExcel;
            using (FileStream fsExcel = new FileStream(strExcelPath, FileMode.Open, FileAccess.Read))
            {
                wbExcel = Path.GetExtension(strExcelPath).ToLower() == ".xls" ? (IWorkbook)new HSSFWorkbook(fsExcel) : new XSSFWorkbook(fsExcel);
            }
            bool blnChanged = false;
            for (int intSheet = 0; intSheet < wbExcel.NumberOfSheets; intSheet++)
            {
                ISheet shtData = wbExcel.GetSheetAt(intSheet);
                IRow rowHeader = shtData.GetRow(0);
                // Errors are matched to sheets through the DataTable name, which must equal the
                // sheet name.
                DataRow[] drErrors = dtErrors.AsEnumerable().Where(s => s.Field<string>("SheetName") == shtData.SheetName).ToArray();
                // An existing "Errors" header is found by its text and reused, so repeated runs do
                // not add columns.
                ICell cellErrors = rowHeader == null ? null : rowHeader.Cells.FirstOrDefault(s => s.ToString() == "Errors");
                if (cellErrors == null && drErrors.Length == 0)
                    continue;
                blnChanged = true;
                // LastCellNum is one past the last header cell, so a new Errors column goes right
                // after the data.
                int intColumn = cellErrors == null ? rowHeader.LastCellNum : cellErrors.ColumnIndex;
                rowHeader.CreateCell(intColumn).SetCellValue("Errors");
                // Earlier error cells are cleared in every data row before the new ones are
                // written.
                for (int intRow = 1; intRow <= shtData.LastRowNum; intRow++)
                {
                    IRow rowData = shtData.GetRow(intRow);
                    if (rowData != null && rowData.GetCell(intColumn) != null)
                        rowData.RemoveCell(rowData.GetCell(intColumn));
                }
                // An Excel row n is sheet index n−1; several errors on one row are joined with
                // spaces into one cell.
                foreach (IGrouping<int, DataRow> grpRow in drErrors.GroupBy(s => s.Field<int>("RowNo")))
                    (shtData.GetRow(grpRow.Key - 1) ?? shtData.CreateRow(grpRow.Key - 1)).CreateCell(intColumn)
                        .SetCellValue(string.Join(" ", grpRow.Select(s => s.Field<string>("ErrorDescription"))));
            }
            // Unchanged workbooks are not rewritten.
            if (blnChanged)
            {
                using (FileStream fsExcel = new FileStream(strExcelPath, FileMode.Create, FileAccess.Write))
                {
                    wbExcel.Write(fsExcel);
                }
            }
        }
        #endregion
    }
}
