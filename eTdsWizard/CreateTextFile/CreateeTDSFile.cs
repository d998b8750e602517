/*
 * Builds the delimited e-TDS statement from a DataSet with BatchHeader, ChallanDetails and
 * DeducteeDetails tables, and SalaryDetails for 24Q in Q4. It then prepares the statement for
 * validation and submission. The constructor fixes product, year, form and quarter; these choose
 * the records written and the File Validation Utility version. CreateFinalTextFile collects
 * records as string arrays through NewRecord. Because NewRecord returns the same array it stores,
 * totals can be filled in after later records are added. CheckCSIMandatory, ValidateWithJAR and
 * FileSubmissionFolder then work on the files in the output folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace eTdsWizard.CreateTextFile
{
    /// <summary>
    /// Writes the NSDL e-TDS statement text file and has it validated by NSDL's File Validation Utility.
    /// </summary>
    public class CreateeTDSFile
    {
        #region Variables
        /// <summary>
        /// The product name goes into the file header and selects the MasterConfig rows that give
        /// the FVU version.
        /// </summary>
        private string strProductName;
        private string strApplicationPath;
        private string strFinYear;
        private string strFormNo;
        private string strQuarter;
        #endregion

        public CreateeTDSFile(string strProductName, string strApplicationPath, string strFinYear, string strFormNo, string strQuarter)
        {
            this.strProductName = strProductName;
            this.strApplicationPath = strApplicationPath;
            this.strFinYear = strFinYear;
            this.strFormNo = strFormNo;
            this.strQuarter = strQuarter;
        }

        /// <summary>
        /// The text with each of the special characters replaced.
        /// </summary>
        public string ReplaceSpecChar(string strText, string strSpecChars, string strReplaceWith)
        {
            // Each character is replaced on its own, so "^\r\n" with " " turns "a^b\r\nc" into "a
            // b  c".
            foreach (char chrSpec in strSpecChars)
            {
                strText = strText.Replace(chrSpec.ToString(), strReplaceWith);
            }
            return strText;
        }

        /// <summary>
        /// Writes the statement (FH, BH, each challan's CD with its DD records, and for 24Q Q4 each SD with its S16 and C6A records)
        /// into the folder; the message says what was written, or why it could not be.
        /// </summary>
        public bool CreateFinalTextFile(DataSet dsData, string strDelimiter, string strFolderName, string strFileName, out string strMessage)
        {
            try
            {
                // A missing header row or table throws and is reported through the catch as a
                // false result.
                DataRow drHeader = dsData.Tables["BatchHeader"].Rows[0];
                DataTable dtChallan = dsData.Tables["ChallanDetails"];
                DataTable dtDeductee = dsData.Tables["DeducteeDetails"];
                // For other forms or quarters an empty table makes the salary loop, counts and BH
                // totals come out as zero or blank.
                DataTable dtSalary = strFormNo == "24Q" && strQuarter == "Q4" ? dsData.Tables["SalaryDetails"] : new DataTable();
                List<string[]> lstRecords = new List<string[]>();
                // A missing column gives "". Delimiter and line-break characters become spaces so
                // that a value cannot split a field or a record.
                Func<DataRow, string, string> Text = (dr, strColumn) => dr.Table.Columns.Contains(strColumn)
                    ? ReplaceSpecChar(dr[strColumn].ToString(), strDelimiter + "\r\n", " ") : "";
                // ToAmount gives 0 for blank or unparsable values, so such amounts add nothing to
                // the totals.
                Func<DataRow, string, decimal> Amount = eTdsWizard.DataValidation.DataValidation.ToAmount;
                // Invariant two-decimal text, for example 1234.5 becomes "1234.50", whatever the
                // machine's culture.
                Func<decimal, string> Format = decAmount => decAmount.ToString("0.00", CultureInfo.InvariantCulture);

                #region File and batch header
                // FH's field 2 overwrites the "1" that NewRecord puts there.
                string[] strFH = NewRecord(lstRecords, 18, "FH");
                strFH[2] = "NS1";
                strFH[3] = "R";
                strFH[4] = DateTime.Now.ToString("ddMMyyyy");
                strFH[5] = "1";
                strFH[6] = "D";
                strFH[7] = Text(drHeader, "TaxAccountNumber");
                strFH[8] = "1";
                strFH[9] = strProductName;
                string[] strBH = NewRecord(lstRecords, 69, "BH");
                // Counts every challan row, which matches the number of CD records written below.
                strBH[3] = dtChallan.Rows.Count.ToString();
                strBH[4] = strFormNo;
                strBH[12] = strFH[7];
                strBH[14] = Text(drHeader, "PANofDeductor");
                // For "2023-24": 2023+1 and 24+1 give "202425"; the year is assumed to be in
                // yyyy-yy form.
                strBH[15] = (int.Parse(strFinYear.Substring(0, 4)) + 1).ToString() + (int.Parse(strFinYear.Substring(5, 2)) + 1).ToString("00");
                // For "2023-24" this gives "202324".
                strBH[16] = strFinYear.Replace("-", "");
                strBH[17] = strQuarter;
                // These fill strBH[18] to strBH[44] in order. The blank names yield "" because no
                // column is named "", leaving slots 30 and 42 empty.
                string[] strHeaderColumns = { "NameofEmployer", "BranchDivision", "DeductorAddress1", "DeductorAddress2", "DeductorAddress3", "DeductorAddress4",
                    "DeductorAddress5", "DeductorState", "DeductorPIN", "DeductorEmailID", "DeductorSTDCode", "DeductorTelephone", "", "DeductorType",
                    "ResponsiblePersonName", "ResponsiblePersonDesignation", "ResponsiblePersonAddress1", "ResponsiblePersonAddress2", "ResponsiblePersonAddress3",
                    "ResponsiblePersonAddress4", "ResponsiblePersonAddress5", "ResponsiblePersonState", "ResponsiblePersonPIN", "ResponsiblePersonEmailID", "",
                    "ResponsiblePersonSTDCode", "ResponsiblePersonTelephone" };
                for (int intIndex = 0; intIndex < strHeaderColumns.Length; intIndex++)
                    strBH[18 + intIndex] = Text(drHeader, strHeaderColumns[intIndex]);
                // Slot 30 is the blank left by the header loop above.
                strBH[30] = "N";
                strBH[46] = Text(drHeader, "Mobilenumber");
                strBH[47] = dtSalary.Rows.Count.ToString();
                #endregion

                #region Challans and their deductees
                // The batch total is known only after every challan, so it is written into the BH
                // array at the end. The array is already in the list, so the value still reaches
                // the file.
                decimal decBatchTotal = 0;
                for (int intChallan = 0; intChallan < dtChallan.Rows.Count; intChallan++)
                {
                    DataRow drChallan = dtChallan.Rows[intChallan];
                    // Deductees are linked to their challan by the record number compared as text,
                    // in table order; unmatched deductees are never written.
                    DataRow[] drDeductees = dtDeductee.AsEnumerable().Where(s => s["ChallanDetailRecordNumber"].ToString() == drChallan["ChallanDetailRecordNumber"].ToString()).ToArray();
                    // Only an exact "Y" counts, since Text neither trims nor changes case.
                    bool blnIsBookEntry = Text(drChallan, "BookEntryFlag") == "Y";
                    string[] strCD = NewRecord(lstRecords, 41, "CD");
                    strCD[3] = (intChallan + 1).ToString();
                    strCD[4] = drDeductees.Length.ToString();
                    strCD[5] = Text(drChallan, "NILChallanIndicator");
                    // A book-entry challan's serial number goes into field 13, any other into
                    // field 11.
                    strCD[blnIsBookEntry ? 13 : 11] = Text(drChallan, "ChallanSerialNo");
                    strCD[15] = Text(drChallan, "BSRCode");
                    // Dates are expected as dd/MM/yyyy; removing the slashes gives ddMMyyyy.
                    strCD[17] = Text(drChallan, "DateOfDeposit").Replace("/", "");
                    strCD[20] = Text(drChallan, "SectionCode");
                    string[] strAmountColumns = { "TDS", "Surcharge", "EducationCess", "Interest", "Others" };
                    for (int intIndex = 0; intIndex < strAmountColumns.Length; intIndex++)
                        strCD[21 + intIndex] = Format(Amount(drChallan, strAmountColumns[intIndex]));
                    strCD[38] = Format(Amount(drChallan, "Fee"));
                    // The sum of all six amounts, for example TDS 1000 + Surcharge 0 + Cess 40 +
                    // Interest 10 + Others 0 + Fee 200 gives 1250.
                    decimal decChallanTotal = strAmountColumns.Concat(new[] { "Fee" }).Sum(s => Amount(drChallan, s));
                    decBatchTotal += decChallanTotal;
                    strCD[26] = Format(decChallanTotal);
                    strCD[28] = Format(drDeductees.Sum(s => Amount(s, "TotalTaxDeposited")));
                    strCD[29] = Format(drDeductees.Sum(s => Amount(s, "TDS")));
                    strCD[30] = Format(drDeductees.Sum(s => Amount(s, "Surcharge")));
                    strCD[31] = Format(drDeductees.Sum(s => Amount(s, "EducationCess")));
                    strCD[32] = Format(drDeductees.Sum(s => Amount(s, "TDS") + Amount(s, "Surcharge") + Amount(s, "EducationCess")));
                    // strCD[24] and strCD[25] hold the Interest and Others amounts written by the
                    // loop above.
                    strCD[33] = strCD[24];
                    strCD[34] = strCD[25];
                    strCD[35] = Text(drChallan, "ChequeDDNo");
                    strCD[36] = blnIsBookEntry ? "Y" : "N";
                    strCD[39] = Text(drChallan, "MinorHead");
                    // DD serial numbers restart at 1 for each challan, and field 3 repeats the
                    // challan's CD serial to tie them together.
                    for (int intDeductee = 0; intDeductee < drDeductees.Length; intDeductee++)
                    {
                        DataRow drDeductee = drDeductees[intDeductee];
                        string[] strDD = NewRecord(lstRecords, 39, "DD");
                        strDD[3] = strCD[3];
                        strDD[4] = (intDeductee + 1).ToString();
                        strDD[5] = "O";
                        strDD[7] = Text(drDeductee, "DeducteeCode");
                        strDD[9] = Text(drDeductee, "PAN");
                        strDD[12] = Text(drDeductee, "DeducteeName");
                        strDD[13] = Format(Amount(drDeductee, "TDS"));
                        strDD[14] = Format(Amount(drDeductee, "Surcharge"));
                        strDD[15] = Format(Amount(drDeductee, "EducationCess"));
                        strDD[16] = Format(Amount(drDeductee, "TDS") + Amount(drDeductee, "Surcharge") + Amount(drDeductee, "EducationCess"));
                        strDD[18] = Format(Amount(drDeductee, "TotalTaxDeposited"));
                        strDD[21] = Format(Amount(drDeductee, "AmountPaid"));
                        strDD[22] = Text(drDeductee, "DateOfPayment").Replace("/", "");
                        strDD[23] = Text(drDeductee, "DateOfDeduction").Replace("/", "");
                        // A blank rate stays blank; any other text is written with four decimals,
                        // and text that is not a number becomes "0.0000".
                        strDD[25] = Text(drDeductee, "Rate") == "" ? "" : Amount(drDeductee, "Rate").ToString("0.0000", CultureInfo.InvariantCulture);
                        strDD[29] = Text(drDeductee, "Remark");
                        // The deductee's section code is taken from its challan, not from the
                        // deductee row.
                        strDD[32] = strCD[20];
                        strDD[33] = Text(drDeductee, "Certificate197No");
                        strDD[34] = Text(drDeductee, "RateAsPerDTAA");
                        strDD[35] = Text(drDeductee, "NatureOfRemittance");
                        strDD[36] = Text(drDeductee, "Form15CAAckNo");
                        strDD[37] = Text(drDeductee, "CountryCode");
                    }
                }
                strBH[45] = Format(decBatchTotal);
                #endregion

                #region Salary details
                decimal decGrossIncomeTotal = 0;
                for (int intSalary = 0; intSalary < dtSalary.Rows.Count; intSalary++)
                {
                    DataRow drSalary = dtSalary.Rows[intSalary];
                    // Example: TotalSalary 600000, 16(ii) 50000 and 16(iii) 2500 give 52500; with
                    // OtherIncome 10000, gross income is 557500.
                    decimal decTotal16 = Amount(drSalary, "Section16ii") + Amount(drSalary, "Section16iii");
                    decimal decGrossIncome = Amount(drSalary, "TotalSalary") - decTotal16 + Amount(drSalary, "OtherIncome");
                    decimal decTotalVIA = Amount(drSalary, "Section80CCE") + Amount(drSalary, "OtherChapterVIA");
                    // Example: tax 6625 + surcharge 0 + cess 265 − relief 0 = 6890; with
                    // TaxDeducted 6000, field 29 gets 890.
                    decimal decNetTax = Amount(drSalary, "TaxOnTotalIncome") + Amount(drSalary, "Surcharge") + Amount(drSalary, "EducationCess") - Amount(drSalary, "Relief89");
                    decGrossIncomeTotal += decGrossIncome;
                    string[] strSD = NewRecord(lstRecords, 40, "SD");
                    strSD[3] = (intSalary + 1).ToString();
                    strSD[4] = "A";
                    strSD[6] = Text(drSalary, "PAN");
                    strSD[8] = Text(drSalary, "EmployeeName");
                    strSD[9] = Text(drSalary, "Category");
                    strSD[10] = Text(drSalary, "EmploymentFrom").Replace("/", "");
                    strSD[11] = Text(drSalary, "EmploymentTo").Replace("/", "");
                    strSD[12] = Format(Amount(drSalary, "TotalSalary"));
                    strSD[14] = "2";
                    strSD[15] = Format(decTotal16);
                    strSD[16] = Format(Amount(drSalary, "TotalSalary") - decTotal16);
                    strSD[17] = Format(Amount(drSalary, "OtherIncome"));
                    strSD[18] = Format(decGrossIncome);
                    strSD[20] = "2";
                    strSD[21] = Format(decTotalVIA);
                    // Continuing the example, a VIA total of 175000 leaves 382500 taxable.
                    strSD[22] = Format(decGrossIncome - decTotalVIA);
                    strSD[23] = Format(Amount(drSalary, "TaxOnTotalIncome"));
                    strSD[24] = Format(Amount(drSalary, "Surcharge"));
                    strSD[25] = Format(Amount(drSalary, "EducationCess"));
                    strSD[26] = Format(Amount(drSalary, "Relief89"));
                    strSD[27] = Format(decNetTax);
                    strSD[28] = Format(Amount(drSalary, "TaxDeducted"));
                    strSD[29] = Format(decNetTax - Amount(drSalary, "TaxDeducted"));
                    string[,] strDeductions = { { "S16", "16(ii)", "Section16ii" }, { "S16", "16(iii)", "Section16iii" }, { "C6A", "80CCE", "Section80CCE" }, { "C6A", "OTHERS", "OtherChapterVIA" } };
                    // Four records follow each SD; intIndex % 2 + 1 numbers them 1, 2 within each
                    // type, so S16 gets 1, 2 and C6A gets 1, 2.
                    for (int intIndex = 0; intIndex < 4; intIndex++)
                    {
                        string[] strDeduction = NewRecord(lstRecords, 8, strDeductions[intIndex, 0]);
                        strDeduction[3] = strSD[3];
                        strDeduction[4] = (intIndex % 2 + 1).ToString();
                        strDeduction[5] = strDeductions[intIndex, 1];
                        strDeduction[6] = Format(Amount(drSalary, strDeductions[intIndex, 2]));
                    }
                }
                // The gross income total is filled into the BH record only when salary records
                // exist.
                if (dtSalary.Rows.Count > 0)
                    strBH[48] = Format(decGrossIncomeTotal);
                #endregion

                Directory.CreateDirectory(strFolderName);
                // Each record is joined with the delimiter and ended by CRLF. The file is written
                // as UTF-8 without a byte-order mark and replaces any existing file.
                File.WriteAllText(Path.Combine(strFolderName, strFileName), string.Concat(lstRecords.Select(s => string.Join(strDelimiter, s) + "\r\n")), new UTF8Encoding(false));
                strMessage = "The statement " + Path.Combine(strFolderName, strFileName) + " is created: " + dtChallan.Rows.Count + " challan(s), "
                    + dtDeductee.Rows.Count + " deductee record(s)" + (dtSalary.Rows.Count > 0 ? ", " + dtSalary.Rows.Count + " salary record(s)." : ".");
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing table or a malformed year, leaves a partly built
                // list unwritten and returns false.
                strMessage = "Unable to create the statement: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// A new record of the type, added to the list: its line number and batch number set, its other fields blank.
        /// </summary>
        private string[] NewRecord(List<string[]> lstRecords, int intFields, string strRecordType)
        {
            // Starting every field as "" leaves positions that are never set empty between
            // delimiters. Field 0 numbers the lines across all record types in the order they are
            // written.
            string[] strRecord = Enumerable.Repeat("", intFields).ToArray();
            strRecord[0] = (lstRecords.Count + 1).ToString();
            strRecord[1] = strRecordType;
            strRecord[2] = "1";
            lstRecords.Add(strRecord);
            return strRecord;
        }

        /// <summary>
        /// A CSI file is needed when any challan is neither a book entry nor a NIL challan.
        /// </summary>
        public bool CheckCSIMandatory(DataTable dtChallan, string strBookEntryColumn, string strNILChallanColumn)
        {
            // The comparison trims and ignores case, and a null cell reads as "". An empty table
            // returns false.
            return dtChallan.AsEnumerable().Any(s => Convert.ToString(s[strBookEntryColumn]).Trim().ToUpper() != "Y"
                && Convert.ToString(s[strNILChallanColumn]).Trim().ToUpper() != "Y");
        }

        /// <summary>
        /// Runs NSDL's File Validation Utility of the year's version on the statement (and the CSI file, when given); it writes its
        /// outputs into the folder. The result is empty when the utility ran, else says why it could not.
        /// </summary>
        public void ValidateWithJAR(string strFolderName, string strFileName, string strCSIPath, out string strResult)
        {
            // GetValidFVUVersion is called outside any try, so a missing or empty configuration
            // throws from here.
            string strJARPath = Path.Combine(strApplicationPath, "FVU", "TDS_STANDALONE_FVU_" + GetValidFVUVersion() + ".jar");
            if (!File.Exists(strJARPath))
            {
                strResult = "File Validation Utility " + Path.GetFileName(strJARPath) + " is missing.";
                return;
            }
            // The arguments are the statement path, then the output folder, then the CSI path when
            // one is given, each quoted so that spaces survive.
            strResult = new MiscTools.CommonModule().RunJAR(strJARPath, "\"" + Path.Combine(strFolderName, strFileName) + "\" \"" + strFolderName + "\""
                + (string.IsNullOrEmpty(strCSIPath) ? "" : " \"" + strCSIPath + "\""), "Java is not installed in this machine. Install Java to validate the eTds file.",
                "File Validation Utility could not validate the file.");
        }

        /// <summary>
        /// Copies the validated .fvu file, with its Form 27A, into the submission folder; false when there is no .fvu.
        /// </summary>
        public bool FileSubmissionFolder(string strFolderName, string strFVUFileName, string strSubmissionFolder)
        {
            // The .fvu file name is given by the caller and is looked for in the statement's
            // folder.
            if (!File.Exists(Path.Combine(strFolderName, strFVUFileName)))
            {
                return false;
            }
            Directory.CreateDirectory(strSubmissionFolder);
            // Existing copies in the submission folder are overwritten.
            File.Copy(Path.Combine(strFolderName, strFVUFileName), Path.Combine(strSubmissionFolder, strFVUFileName), true);
            // For 24Q and Q4 the pattern is "27A_*_24Q_Q4_*.pdf"; every matching PDF is copied.
            foreach (string strForm27A in Directory.GetFiles(strFolderName, "27A_*_" + strFormNo + "_" + strQuarter + "_*.pdf"))
            {
                File.Copy(strForm27A, Path.Combine(strSubmissionFolder, Path.GetFileName(strForm27A)), true);
            }
            return true;
        }

        /// <summary>
        /// The FVU version the valid-FVU sheet of the product gives for the year, else its newest.
        /// </summary>
        private string GetValidFVUVersion()
        {
            eTDSWizard.ConfigFiles.LoadConfigFiles loadConfigFiles = new eTDSWizard.ConfigFiles.LoadConfigFiles();
            // Sorting on the boolean in descending order puts the active product rows for this
            // exact year first. Otherwise the first other active row is used, and First throws
            // when there are none.
            string strConfigSheet = loadConfigFiles.LoadingConfigFiles("MasterConfig.xml").AsEnumerable()
                .Where(s => s.Field<string>("Active").ToUpper() == "TRUE" && s.Field<string>("ProductName") == strProductName)
                .OrderByDescending(s => s.Field<string>("FinYear") == strFinYear).Select(s => s.Field<string>("ValidJARConfigNAme")).First();
            // The exact year wins; otherwise the largest FinancialYear text is used, which is the
            // latest when years share one format.
            return loadConfigFiles.LoadingConfigFiles(strConfigSheet).AsEnumerable().OrderByDescending(s => s.Field<string>("FinancialYear") == strFinYear)
                .ThenByDescending(s => s.Field<string>("FinancialYear")).Select(s => s.Field<string>("Version")).First();
        }
    }
}
