/*
 * Builds HTML reports (paper returns, TDS and TCS certificates, Form 16 with 12BA, challan 281)
 * from the DataSet the Excel reader fills. It also assembles the certificate PDFs of a TRACES ZIP.
 * Each public report method passes a lambda returning file paths and page bodies to WritePages,
 * directly or through Report, which shows the reason in a message box. The lambda runs inside
 * WritePages' try, so a missing table, row or challan becomes the error message. Pages are
 * assembled with Tag, Fields and Table, which HTML-encode every value and print decimals with two
 * places. The TRACES methods extract the ZIP to a temporary folder, add text parts, run a Java
 * converter and a merge utility, and then delete that folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using eTDSWizard.ConfigFiles;
using eTDSWizard.GetExcelData;
using eTdsWizard.ErrorTracing;

namespace eTDSWizard.PrintModule
{
    /// <summary>
    /// The printed reports: each an HTML page (file name and body) written under the application path and opened.
    /// </summary>
    public class Print
    {
        /// <summary>
        /// Root for every report written here; the TRACES JAR and the merge utility are also looked
        /// up in it by name.
        /// </summary>
        private string strApplicationPath;

        /// <summary>
        /// Takes the folder that every page path and tool path is built from.
        /// </summary>
        public Print(string strApplicationPath)
        {
            this.strApplicationPath = strApplicationPath;
        }

        #region Reports
        /// <summary>
        /// The paper return of 26Q, 27Q or 27EQ, with the deductee-wise annexure when asked.
        /// </summary>
        public bool GeneratingForm26QReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            bool blnWithAnnexure, string strReEstimated)
        {
            // PaperReturn picks the wording and annexures from strFormNo; the pages are opened
            // after writing.
            return Report(() => PaperReturn(dsData, strFormNo, strProductName, strFinYear, strQuarter, blnWithAnnexure), true);
        }

        /// <summary>
        /// The paper return of 24Q with its Annexure I (deductees) and, when asked, Annexure II (salary details of Q4).
        /// </summary>
        public bool GeneratingForm24QReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            bool blnWithAnnexure, string strReEstimated)
        {
            // Shares PaperReturn with the 26Q method; 24Q differs only inside it, by always adding
            // Annexure I.
            return Report(() => PaperReturn(dsData, strFormNo, strProductName, strFinYear, strQuarter, blnWithAnnexure), true);
        }

        /// <summary>
        /// Form 16A of each deductee of the quarter (forms Form16A26Q and Form16A27Q), in one page.
        /// </summary>
        public bool GeneratingTdsStatementReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            bool blnWithAnnexure, string strReEstimated)
        {
            // "16A" selects the deductor wording; the file name carries strFormNo, e.g.
            // "Form16A26Q_Q1.html".
            return Report(() => Certificates(dsData, strFormNo, "16A", strProductName, strFinYear, strQuarter), true);
        }

        /// <summary>
        /// Form 27D (TCS certificate) of each collectee of the quarter, in one page.
        /// </summary>
        public bool GeneratingForm27DReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            string strReEstimated)
        {
            // "27D" selects the collector wording and a fixed file name "Form27D_<quarter>.html".
            return Report(() => Certificates(dsData, strFormNo, "27D", strProductName, strFinYear, strQuarter), true);
        }

        /// <summary>
        /// Form 16 Part B and Form 12BA of each employee, a page each, dated strPrintDate, in the folder given back in strFilePath (not opened: the caller offers it).
        /// </summary>
        public bool GeneratingTracesForm1612BA(DataSet dsData, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            string strAssessmentYear, string strReEstimated, string strPrintDate, ref string strFilePath)
        {
            // Set inside the lambda when it runs. If the lambda throws before the folder is known,
            // the caller gets "".
            string strFolder = "";
            bool blnRet = Report(() =>
            {
                DataRow drHeader = dsData.Tables["BatchHeader"].Rows[0];
                DataTable dtSalary = dsData.Tables["SalaryDetails"];
                // This exception is caught by WritePages, and Report then shows the message.
                if (dtSalary.Rows.Count == 0)
                    throw new ApplicationException("There is no employee in SalaryDetails: no Form 16 to print.");
                string strDescription = FormDescription(strProductName, strFinYear, strFormNo);
                strFolder = Path.Combine(strApplicationPath, "Form16_12BA_" + drHeader["TaxAccountNumber"] + "_" + strFinYear);
                // Each file is named by PAN and 1-based row position, so two rows with the same
                // PAN still get separate files and ToDictionary sees no duplicate key.
                return dtSalary.AsEnumerable().ToDictionary(s => Path.Combine(strFolder, s["PAN"] + "_" + (dtSalary.Rows.IndexOf(s) + 1) + ".html"),
                    s => Form16(drHeader, s, strDescription, strFinYear, strAssessmentYear, strPrintDate));
            }, false);
            strFilePath = strFolder;
            return blnRet;
        }

        /// <summary>
        /// Challan ITNS 281 of the one challan in strChallanTable, with the columns the form adds (TDSCode, CompanyOtherThanCompany,
        /// ChequeDrownOn, ChequeDate, PrintingDate); opened when strIsPrint is "true".
        /// </summary>
        public bool GeneratingForm281Report(DataSet dsData, string strBatchHeaderTable, string strChallanTable, string strIsPrint, ref string strErrorMessage)
        {
            // Calls WritePages directly, so the reason goes back in strErrorMessage rather than to
            // a message box.
            return WritePages(() =>
            {
                DataRow drHeader = dsData.Tables[strBatchHeaderTable].Rows[0];
                DataRow drChallan = dsData.Tables[strChallanTable].Rows[0];
                // CompanyOtherThanCompany must convert to a boolean: true prints the company code
                // 0020, false prints 0021. A MinorHead of "400" prints the regular-assessment
                // type; any other value prints 200. The pairs after Table are "label=column",
                // split to print each label beside ToAmount of that column, with a Total row.
                string strBody = Tag("h2", "CHALLAN NO./ITNS 281") + Tag("p", "T.D.S./T.C.S. TAX CHALLAN")
                    + Fields("Tax applicable", Convert.ToBoolean(drChallan["CompanyOtherThanCompany"]) ? "(0020) Company deductees" : "(0021) Non-company deductees",
                        "Assessment year", AssessmentYear(drHeader["FinancialYear"].ToString()), "Tax Deduction Account No. (TAN)", drHeader["TaxAccountNumber"],
                        "Full name", drHeader["NameofEmployer"], "Complete address with city and state", Address(drHeader, "Deductor"),
                        "Tel. No.", drHeader["DeductorSTDCode"] + " " + drHeader["DeductorTelephone"], "Type of payment", drChallan["MinorHead"].ToString() == "400"
                        ? "(400) TDS/TCS regular assessment (raised by I.T. Deptt.)" : "(200) TDS/TCS payable by taxpayer", "Nature of payment (code)", drChallan["TDSCode"])
                    + Tag("h3", "Details of payments") + Table(new[] { "", "Amount (Rs.)" }, new[] { "Income tax=TDS", "Surcharge=Surcharge", "Education cess=EducationCess",
                        "Interest=Interest", "Penalty/others=Others", "Fee under section 234E=Fee" }.Select(s => s.Split('='))
                        .Select(s => new object[] { s[0], ToAmount(drChallan, s[1]) }), true)
                    + Fields("Paid by cheque No.", drChallan["ChequeDDNo"], "Dated", drChallan["ChequeDate"],
                        "Drawn on (name of the bank and branch)", drChallan["ChequeDrownOn"], "Date", drChallan["PrintingDate"])
                    + Tag("p", "Signature of person making payment");
                // One file per challan record number, so printing the same challan again
                // overwrites its file.
                return new Dictionary<string, string> { { Path.Combine(strApplicationPath, "Challan281_" + drChallan["ChallanDetailRecordNumber"] + ".html"), strBody } };
            }, strIsPrint == "true", ref strErrorMessage);
        }
        #endregion

        #region Report parts
        /// <summary>
        /// The paper return: the form's particulars and challans, the deductee-wise annexure when asked (24Q's Annexure I always)
        /// and 24Q's Annexure II (salary details) when asked.
        /// </summary>
        private Dictionary<string, string> PaperReturn(DataSet dsData, string strFormNo, string strProductName, string strFinYear, string strQuarter, bool blnWithAnnexure)
        {
            // Only the first BatchHeader row is used, as in the Excel check.
            DataRow drHeader = dsData.Tables["BatchHeader"].Rows[0];
            // Builds the wording by suffix: "deductor"/"collector", "deduction"/"collection",
            // "deducted"/"collected", "deductee"/"collectee".
            string strWho = strFormNo == "27EQ" ? "collect" : "deduct";
            // The six amount columns, in heading order; used for the heads, the row cells and each
            // row's total.
            string[] strAmounts = { "TDS", "Surcharge", "EducationCess", "Interest", "Others", "Fee" };
            StringBuilder sbBody = new StringBuilder(Tag("h2", "Form No. " + strFormNo) + Tag("p", FormDescription(strProductName, strFinYear, strFormNo)));
            sbBody.Append(Fields("Tax Deduction and Collection Account Number (TAN)", drHeader["TaxAccountNumber"], "Permanent Account Number (PAN)",
                drHeader["PANofDeductor"], "Financial year", strFinYear, "Assessment year", AssessmentYear(strFinYear), "Quarter", strQuarter));
            sbBody.Append(Tag("h3", "Particulars of the " + strWho + "or")).Append(Fields("Name", drHeader["NameofEmployer"], "Type", drHeader["DeductorType"],
                "Branch/division", drHeader["BranchDivision"], "Address", Address(drHeader, "Deductor"), "State", drHeader["DeductorState"],
                "Telephone", drHeader["DeductorSTDCode"] + " " + drHeader["DeductorTelephone"], "Mobile", drHeader["Mobilenumber"], "E-mail", drHeader["DeductorEmailID"]));
            sbBody.Append(Tag("h3", "Particulars of the person responsible for " + strWho + "ion of tax")).Append(Fields("Name", drHeader["ResponsiblePersonName"],
                "Designation", drHeader["ResponsiblePersonDesignation"], "Address", Address(drHeader, "ResponsiblePerson"), "State", drHeader["ResponsiblePersonState"],
                "Telephone", drHeader["ResponsiblePersonSTDCode"] + " " + drHeader["ResponsiblePersonTelephone"], "E-mail", drHeader["ResponsiblePersonEmailID"]));
            // A challan row is record number, section, the six amounts, their sum, then the
            // deposit details. Table's Total row adds up every decimal column. Example: TDS 1000,
            // EducationCess 30 and Fee 200 give a total tax deposited of 1230.00.
            sbBody.Append(Tag("h3", "Details of tax " + strWho + "ed and paid to the credit of the Central Government")).Append(Table(new[] { "Sl. No.", "Section code" }
                .Concat(strAmounts).Concat(new[] { "Total tax deposited", "Cheque/DD No.", "BSR code", "Date on which tax deposited", "Challan serial No.", "By book entry" }).ToArray(),
                dsData.Tables["ChallanDetails"].AsEnumerable().Select(s => new object[] { s["ChallanDetailRecordNumber"], s["SectionCode"] }
                    .Concat(strAmounts.Select(c => (object)ToAmount(s, c))).Concat(new object[] { strAmounts.Sum(c => ToAmount(s, c)), s["ChequeDDNo"], s["BSRCode"],
                    s["DateOfDeposit"], s["ChallanSerialNo"], s["BookEntryFlag"] }).ToArray()), true));
            // 24Q prints its deductee annexure even when no annexure is asked for.
            if (blnWithAnnexure || strFormNo == "24Q")
            {
                DataTable dtDeductee = dsData.Tables["DeducteeDetails"];
                // The non-resident columns the table has (27Q templates), appended in the same
                // order to the heads and to each row.
                string[] strExtra = ToGetExcelData.strNonResidentColumns.Where(dtDeductee.Columns.Contains).ToArray();
                // Sl. No. is the 1-based position in the whole DeducteeDetails table, not within a
                // challan.
                sbBody.Append(Tag("h3", (strFormNo == "24Q" ? "Annexure I: " : "Annexure: ") + strWho + "ee-wise break-up of tax " + strWho + "ed")).Append(Table(new[] {
                    "Challan", "Sl. No.", "Code", "PAN", "Name", "Date of payment/credit", "Amount paid/credited", "TDS", "Surcharge", "Education cess",
                    "Total tax " + strWho + "ed", "Total tax deposited", "Date of " + strWho + "ion", "Rate", "Reason for non/lower " + strWho + "ion",
                    "Certificate No. (section 197)" }.Concat(strExtra).ToArray(), dtDeductee.AsEnumerable().Select(s => new object[] { s["ChallanDetailRecordNumber"],
                    dtDeductee.Rows.IndexOf(s) + 1, s["DeducteeCode"], s["PAN"], s["DeducteeName"], s["DateOfPayment"], ToAmount(s, "AmountPaid"), ToAmount(s, "TDS"),
                    ToAmount(s, "Surcharge"), ToAmount(s, "EducationCess"), TaxDeducted(s), ToAmount(s, "TotalTaxDeposited"), s["DateOfDeduction"], s["Rate"],
                    s["Remark"], s["Certificate197No"] }.Concat(strExtra.Select(c => s[c])).ToArray()), true));
            }
            // Needs both the flag and a SalaryDetails table, which only 24Q Q4 templates produce.
            if (blnWithAnnexure && dsData.Tables.Contains("SalaryDetails"))
            {
                DataTable dtSalary = dsData.Tables["SalaryDetails"];
                // The heads come from SalaryFigures of a blank row, taking its even positions
                // (labels). Each row then takes its odd positions (amounts), so the columns line
                // up.
                sbBody.Append(Tag("h3", "Annexure II: details of salary paid or credited during the financial year and of tax deducted")).Append(Table(
                    new[] { "Sl. No.", "PAN", "Name", "Category", "From", "To" }.Concat(SalaryFigures(dtSalary.NewRow()).Where((s, i) => i % 2 == 0).Cast<string>()).ToArray(),
                    dtSalary.AsEnumerable().Select(s => new object[] { dtSalary.Rows.IndexOf(s) + 1, s["PAN"], s["EmployeeName"], s["Category"], s["EmploymentFrom"],
                        s["EmploymentTo"] }.Concat(SalaryFigures(s).Where((o, i) => i % 2 == 1)).ToArray()), true));
            }
            // The return is dated today in dd/MM/yyyy.
            sbBody.Append(Verification(drHeader, "certify that all the particulars furnished above are correct and complete.", DateTime.Today.ToString("dd/MM/yyyy")));
            // e.g. "26Q_Q2_PaperReturnAnnexure.html" with the annexure, "26Q_Q2_PaperReturn.html"
            // without.
            return new Dictionary<string, string> { { Path.Combine(strApplicationPath, strFormNo + "_" + strQuarter
                + (blnWithAnnexure ? "_PaperReturnAnnexure.html" : "_PaperReturn.html")), sbBody.ToString() } };
        }

        /// <summary>
        /// The certificate (Form 16A or 27D) of each deductee (PAN and name) of the quarter: amounts paid, tax and the challans it was deposited by.
        /// </summary>
        private Dictionary<string, string> Certificates(DataSet dsData, string strFormNo, string strCertificate, string strProductName, string strFinYear, string strQuarter)
        {
            DataRow drHeader = dsData.Tables["BatchHeader"].Rows[0];
            DataTable dtChallan = dsData.Tables["ChallanDetails"];
            string strWho = strCertificate == "27D" ? "collect" : "deduct";
            string strPaid = strCertificate == "27D" ? "received/debited" : "paid/credited";
            // Quarters count from 1 April of the year's first four digits: "2017-18" with "Q3"
            // gives 1 April 2017 plus 6 months, 01/10/2017. The period then runs to 31/12/2017.
            DateTime dtmFrom = new DateTime(int.Parse(strFinYear.Substring(0, 4)), 4, 1).AddMonths(3 * (int.Parse(strQuarter.Substring(1)) - 1));
            string strDescription = FormDescription(strProductName, strFinYear, strFormNo);
            StringBuilder sbBody = new StringBuilder();
            int intCertificate = 0;
            // One certificate per PAN plus name, in order of first appearance. A PAN with two
            // spellings of the name gets two certificates.
            foreach (IGrouping<string, DataRow> grpDeductee in dsData.Tables["DeducteeDetails"].AsEnumerable().GroupBy(s => s["PAN"] + " " + s["DeducteeName"]))
            {
                // For each row of the deductee, the first challan with its record number, aligned
                // by index with the rows. With no such challan, First throws and the report fails
                // with that error.
                DataRow[] drChallans = grpDeductee.Select(s => dtChallan.AsEnumerable()
                    .First(c => c["ChallanDetailRecordNumber"].ToString() == s["ChallanDetailRecordNumber"].ToString())).ToArray();
                decimal decDeposited = grpDeductee.Sum(s => ToAmount(s, "TotalTaxDeposited"));
                // Each certificate sits in a div with page-break-after, so each one prints on its
                // own sheet.
                sbBody.Append("<div class=\"page\">" + Tag("h2", "FORM NO. " + strCertificate) + Tag("p", strDescription));
                // Certificates are numbered 1, 2, 3... in group order.
                sbBody.Append(Fields("Certificate No.", ++intCertificate, "Name and address of the " + strWho + "or", drHeader["NameofEmployer"] + ", "
                    + Address(drHeader, "Deductor"), "Name of the " + strWho + "ee", grpDeductee.First()["DeducteeName"], "PAN of the " + strWho + "or",
                    drHeader["PANofDeductor"], "TAN of the " + strWho + "or", drHeader["TaxAccountNumber"], "PAN of the " + strWho + "ee", grpDeductee.First()["PAN"],
                    "Assessment year", AssessmentYear(strFinYear), "Period", dtmFrom.ToString("dd/MM/yyyy") + " to " + dtmFrom.AddMonths(3).AddDays(-1).ToString("dd/MM/yyyy")));
                sbBody.Append(Tag("h3", "Summary of amount " + strPaid)).Append(Table(new[] { "Sl. No.", "Amount " + strPaid, "Nature (section code)", "Date of payment/credit" },
                    grpDeductee.Select((s, i) => new object[] { i + 1, ToAmount(s, "AmountPaid"), drChallans[i]["SectionCode"], s["DateOfPayment"] }), true));
                // One row for the quarter; no total row is asked for.
                sbBody.Append(Tag("h3", "Summary of tax " + strWho + "ed at source")).Append(Table(new[] { "Quarter", "Amount of tax " + strWho + "ed", "Amount of tax deposited" },
                    new[] { new object[] { strQuarter, grpDeductee.Sum(s => TaxDeducted(s)), decDeposited } }));
                sbBody.Append(Tag("h3", "Details of tax " + strWho + "ed and deposited in the Central Government account through challan")).Append(Table(new[] {
                    "Sl. No.", "Tax deposited in respect of the " + strWho + "ee", "BSR code", "Date on which tax deposited", "Challan serial No." },
                    grpDeductee.Select((s, i) => new object[] { i + 1, ToAmount(s, "TotalTaxDeposited"), drChallans[i]["BSRCode"], drChallans[i]["DateOfDeposit"],
                        drChallans[i]["ChallanSerialNo"] }), true));
                sbBody.Append(Verification(drHeader, "certify that a sum of Rs. " + decDeposited.ToString("0.00", CultureInfo.InvariantCulture) + " has been " + strWho
                    + "ed and deposited to the credit of the Central Government, and that the information given above is true, complete and correct.",
                    DateTime.Today.ToString("dd/MM/yyyy")) + "</div>");
            }
            // With no deductee rows the loop never runs, and this error is reported instead of an
            // empty page.
            if (intCertificate == 0)
                throw new ApplicationException("There is no " + strWho + "ee in DeducteeDetails: no Form " + strCertificate + " to print.");
            return new Dictionary<string, string> { { Path.Combine(strApplicationPath, (strCertificate == "27D" ? "Form27D" : strFormNo) + "_" + strQuarter + ".html"),
                sbBody.ToString() } };
        }

        /// <summary>
        /// Form 16 Part B and Form 12BA of the employee.
        /// </summary>
        private string Form16(DataRow drHeader, DataRow drSalary, string strDescription, string strFinYear, string strAssessmentYear, string strPrintDate)
        {
            // The employer line is shared by Part B and Form 12BA.
            string strEmployer = drHeader["NameofEmployer"] + ", " + Address(drHeader, "Deductor");
            decimal decTax = ToAmount(drSalary, "TaxDeducted");
            // The empty page div forces Form 12BA onto a new sheet. In 12BA, perquisites and tax
            // paid by the employer print as 0, so total tax paid equals TaxDeducted.
            return Tag("h2", "FORM NO. 16 PART B") + Tag("p", strDescription)
                + Fields("Name and address of the employer", strEmployer, "PAN of the deductor", drHeader["PANofDeductor"], "TAN of the deductor", drHeader["TaxAccountNumber"],
                    "Name of the employee", drSalary["EmployeeName"], "PAN of the employee", drSalary["PAN"], "Assessment year", strAssessmentYear,
                    "Period with the employer", drSalary["EmploymentFrom"] + " to " + drSalary["EmploymentTo"])
                + Tag("h3", "Details of salary paid and any other income and tax deducted") + Fields(SalaryFigures(drSalary))
                + Verification(drHeader, "certify that a sum of Rs. " + decTax.ToString("0.00", CultureInfo.InvariantCulture) + " has been deducted and deposited to the credit"
                    + " of the Central Government, and that the information given above is true, complete and correct and is based on the books of account, documents,"
                    + " TDS statements and other available records.", strPrintDate)
                + "<div class=\"page\"></div>" + Tag("h2", "FORM NO. 12BA")
                + Tag("p", "Statement showing particulars of perquisites, other fringe benefits or amenities and profits in lieu of salary")
                + Fields("Name and address of the employer", strEmployer, "TAN", drHeader["TaxAccountNumber"], "Name and PAN of the employee",
                    drSalary["EmployeeName"] + ", " + drSalary["PAN"], "Financial year", strFinYear, "Income under the head Salaries", ToAmount(drSalary, "TotalSalary"),
                    "Value of perquisites and profits in lieu of salary", 0m, "Tax deducted from salary of the employee under section 192(1)", decTax,
                    "Tax paid by the employer under section 192(1A)", 0m, "Total tax paid", decTax)
                + Verification(drHeader, "declare on behalf of " + drHeader["NameofEmployer"] + " that the information given above is based on the books of account,"
                    + " documents and other relevant records available with us, and is true and correct.", strPrintDate);
        }

        /// <summary>
        /// Form 16 Part B's figures of the employee, label and amount in turn, in the form's order.
        /// </summary>
        private static object[] SalaryFigures(DataRow drSalary)
        {
            // Example: TotalSalary 600000, Section16iii 2500 and OtherIncome 10000 give salaries
            // 597500 and gross 607500. With Section80CCE 150000 and OtherChapterVIA 25000, total
            // income is 432500.
            Func<string, decimal> fnAmount = s => ToAmount(drSalary, s);
            decimal decSalaries = fnAmount("TotalSalary") - fnAmount("Section16ii") - fnAmount("Section16iii");
            decimal decGross = decSalaries + fnAmount("OtherIncome");
            // Tax payable is tax plus surcharge plus cess. Net tax payable subtracts Relief89,
            // e.g. 9125 + 0 + 365 = 9490 with no relief.
            decimal decTax = fnAmount("TaxOnTotalIncome") + fnAmount("Surcharge") + fnAmount("EducationCess");
            // Sixteen label/amount pairs. Fields reads them as pairs and PaperReturn splits them
            // by even and odd index, so every label must stay directly before its amount.
            return new object[] { "1. Gross salary", fnAmount("TotalSalary"), "2(a). Entertainment allowance (section 16(ii))", fnAmount("Section16ii"),
                "2(b). Tax on employment (section 16(iii))", fnAmount("Section16iii"), "3. Income chargeable under the head Salaries", decSalaries,
                "4. Other income reported by the employee", fnAmount("OtherIncome"), "5. Gross total income", decGross,
                "6(A). Deductions under sections 80C, 80CCC and 80CCD", fnAmount("Section80CCE"), "6(B). Other deductions under Chapter VI-A", fnAmount("OtherChapterVIA"),
                "7. Total income", decGross - fnAmount("Section80CCE") - fnAmount("OtherChapterVIA"), "8. Tax on total income", fnAmount("TaxOnTotalIncome"),
                "9. Surcharge", fnAmount("Surcharge"), "10. Education cess", fnAmount("EducationCess"), "11. Tax payable", decTax,
                "12. Relief under section 89", fnAmount("Relief89"), "13. Net tax payable", decTax - fnAmount("Relief89"), "14. Tax deducted at source", fnAmount("TaxDeducted") };
        }

        /// <summary>
        /// Signed in the name and designation of the BatchHeader's responsible person.
        /// </summary>
        private static string Verification(DataRow drHeader, string strText, string strDate)
        {
            return Tag("h3", "Verification") + Tag("p", "I, " + drHeader["ResponsiblePersonName"] + ", " + drHeader["ResponsiblePersonDesignation"] + ", " + strText)
                + Tag("p", "Date: " + strDate);
        }
        #endregion

        #region HTML
        /// <summary>
        /// Writes each page made by fnPages (file and body), opening it when asked; false with the reason when a page cannot be made or written.
        /// A page that cannot be opened (no viewer) is still written: that is only logged.
        /// </summary>
        private bool WritePages(Func<Dictionary<string, string>> fnPages, bool blnOpen, ref string strErrorMessage)
        {
            // Building the pages happens inside this try as well. Pages written before a failure
            // stay on disk.
            try
            {
                foreach (KeyValuePair<string, string> kvPage in fnPages())
                {
                    // Creates folders such as the Form 16 folder; an existing folder is left as it
                    // is.
                    Directory.CreateDirectory(Path.GetDirectoryName(kvPage.Key));
                    // The title is the encoded file name. The style right-aligns amount cells
                    // (class n) and breaks pages after each page div.
                    File.WriteAllText(kvPage.Key, "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Html(Path.GetFileNameWithoutExtension(kvPage.Key))
                        + "</title><style>body{font-family:Arial;font-size:12px}table{border-collapse:collapse;margin:6px 0}td,th{border:1px solid #000;padding:3px}"
                        + "td.n{text-align:right}.page{page-break-after:always}</style></head><body>" + kvPage.Value + "</body></html>");
                    if (blnOpen)
                    {
                        try
                        {
                            // Failing to open a page is only logged; the report still counts as
                            // written.
                            Process.Start(kvPage.Key);
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteLog("Unable to open " + kvPage.Key + ": " + ex.Message);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// WritePages for the reports whose callers take no reason: it is shown here.
        /// </summary>
        private bool Report(Func<Dictionary<string, string>> fnPages, bool blnOpen)
        {
            string strErrorMessage = "";
            if (WritePages(fnPages, blnOpen, ref strErrorMessage))
                return true;
            // With no caller to pass the reason to, it is shown here and the caller gets only
            // false.
            MessageBox.Show(strErrorMessage, "eTdsWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        private static string Html(object objText)
        {
            // Invariant culture keeps the decimal point as '.'. A null or DBNull value gives "",
            // and &lt;, &gt; and &amp; are escaped.
            return WebUtility.HtmlEncode(Convert.ToString(objText, CultureInfo.InvariantCulture));
        }

        private static string Tag(string strTag, object objText)
        {
            // Only the text is encoded; the tag name is written as given.
            return "<" + strTag + ">" + Html(objText) + "</" + strTag + ">";
        }

        /// <summary>
        /// A table with the head row (when given) and the rows; amounts right-aligned with 2 decimals, and summed in a last row when asked.
        /// </summary>
        private static string Table(string[] strHeads, IEnumerable<object[]> objRows, bool blnTotal = false)
        {
            // The rows are listed once, so a lazy query is run only once and a total row can be
            // appended.
            List<object[]> lstRows = objRows.ToList();
            // The first cell of the total row says "Total". Each column whose first-row value is a
            // decimal is summed over all rows, and the other columns are left blank.
            if (blnTotal && lstRows.Count > 0)
                lstRows.Add(lstRows[0].Select((s, i) => i == 0 ? "Total" : s is decimal ? (object)lstRows.Sum(r => (decimal)r[i]) : "").ToArray());
            return "<table>" + (strHeads == null ? "" : "<tr>" + string.Concat(strHeads.Select(s => Tag("th", s))) + "</tr>")
                + string.Concat(lstRows.Select(r => "<tr>" + string.Concat(r.Select(s => s is decimal
                    ? "<td class=\"n\">" + ((decimal)s).ToString("0.00", CultureInfo.InvariantCulture) + "</td>" : Tag("td", s))) + "</tr>")) + "</table>";
        }

        /// <summary>
        /// A table of labels and their values, given in turn.
        /// </summary>
        private static string Fields(params object[] objPairs)
        {
            // Items are taken two at a time as label and value. An odd last item has no pair and
            // is dropped.
            return Table(null, Enumerable.Range(0, objPairs.Length / 2).Select(i => new[] { objPairs[2 * i], objPairs[2 * i + 1] }));
        }

        private static string Address(DataRow drHeader, string strPrefix)
        {
            return string.Join(", ", Enumerable.Range(1, 5).Select(i => drHeader[strPrefix + "Address" + i].ToString()).Where(s => s != "")) + " - " + drHeader[strPrefix + "PIN"];
        }

        private static decimal ToAmount(DataRow drData, string strColumn)
        {
            return eTdsWizard.DataValidation.DataValidation.ToAmount(drData, strColumn);
        }

        private static decimal TaxDeducted(DataRow drDeductee)
        {
            // Tax deducted is TDS plus surcharge plus cess, kept apart from the TotalTaxDeposited
            // column.
            return ToAmount(drDeductee, "TDS") + ToAmount(drDeductee, "Surcharge") + ToAmount(drDeductee, "EducationCess");
        }

        /// <summary>
        /// "2017-18" gives "2018-19".
        /// </summary>
        private static string AssessmentYear(string strFinYear)
        {
            // Needs a "yyyy-yy" year: the first four and the two characters after the dash are
            // each parsed and increased by 1. Other shapes throw.
            return (int.Parse(strFinYear.Substring(0, 4)) + 1) + "-" + (int.Parse(strFinYear.Substring(5, 2)) + 1).ToString("00");
        }

        /// <summary>
        /// The form's description in MasterConfig.
        /// </summary>
        private static string FormDescription(string strProductName, string strFinYear, string strFormNo)
        {
            // Reads MasterConfig.xml on each call. It returns the first matching description, or
            // null when none matches, and Tag prints null as "".
            return new LoadConfigFiles().LoadingConfigFiles("MasterConfig.xml").AsEnumerable().Where(s => s.Field<string>("ProductName") == strProductName
                && s.Field<string>("FinYear") == strFinYear && s.Field<string>("FormNo") == strFormNo).Select(s => s.Field<string>("FormDescription")).FirstOrDefault();
        }
        #endregion

        /// <summary>
        /// Part A comes from the TRACES ZIP. Part B of each PAN is written from SalaryDetails
        /// before conversion, so a PAN without a salary row stops the whole run.
        /// </summary>
        public bool GeneratingForm16(DataSet dsData, string strZIPFilePath, string strDeductorTAN, string strFinYear, bool blnPrepareGroupById, bool blnIsCheckedOnly,
            bool blnAllParts, string strProductName, string strFormNo, string strQuarter, string strFileName, string strOpenFinalFile, string strTracesJARName,
            string strMergeUtility, string strPassword, string strPrintDate, ref string strErrorMessage)
        {
            // Final file goes to <application path>\<TAN>_<FinYear>; per-PAN files go to a _Form16
            // subfolder when grouping by id.
            string strFinalPath = Path.Combine(strApplicationPath, strDeductorTAN + "_" + strFinYear);
            return MergeTracesCertificates(strZIPFilePath, strTracesJARName, strMergeUtility, strDeductorTAN, strFinYear, new[] { "_PartA", "_PartB" }, "_Form16.pdf",
                strFinalPath, blnPrepareGroupById ? Path.Combine(strFinalPath, strDeductorTAN + "_" + strFinYear + "_Form16") : strFinalPath, (strPAN, strBasePath) =>
                {
                    // The first SalaryDetails row with that PAN supplies Part B.
                    DataRow drSalary = dsData.Tables["SalaryDetails"].AsEnumerable().FirstOrDefault(s => s["PAN"].ToString() == strPAN);
                    if (drSalary == null)
                    {
                        return "Part B of PAN " + strPAN + " is not in the Excel sheet.";
                    }
                    // Written next to the extracted Part A with the same base name, so the JAR
                    // converts both parts into the PDF folder.
                    File.WriteAllLines(strBasePath + "_PartB.txt", PartB(dsData.Tables["BatchHeader"].Rows[0], drSalary, strFinYear, strPrintDate));
                    return "";
                }, ref strErrorMessage);
        }

        public bool GeneratingTracesForm16A(string strZIPFilePath, string strDeductorTAN, string strFinYear, bool blnPrepareGroupById, string strOpenFinalFile,
            string strTracesJARName, string strMergeUtility, string strQuarter, ref string strErrorMessage)
        {
            // Form 16A output is kept per quarter, in a subfolder named by it.
            string strFinalPath = Path.Combine(strApplicationPath, strDeductorTAN + "_" + strFinYear, strQuarter);
            // Form 16A has a single part from the ZIP, so there is nothing extra to write and
            // fnWriteParts is null.
            return MergeTracesCertificates(strZIPFilePath, strTracesJARName, strMergeUtility, strDeductorTAN, strFinYear, new[] { "_" + strQuarter + "_16A" },
                "_" + strQuarter + "_Form16A.pdf", strFinalPath, blnPrepareGroupById ? Path.Combine(strFinalPath, strDeductorTAN + "_" + strFinYear + "_Final16A") : strFinalPath,
                null, ref strErrorMessage);
        }

        #region "TRACES certificates"

        // Form 16 Part B: the labels and the Form 16 sheet's columns they show.
        private static readonly string[,] strPartBRows = { { "Gross salary", "TotalSalary" }, { "Entertainment allowance, section 16(ii)", "Section16ii" },
            { "Tax on employment, section 16(iii)", "Section16iii" }, { "Any other income reported by the employee", "OtherIncome" },
            { "Deductions under sections 80C, 80CCC and 80CCD (section 80CCE)", "Section80CCE" }, { "Other deductions under Chapter VI-A", "OtherChapterVIA" },
            { "Tax on total income", "TaxOnTotalIncome" }, { "Surcharge", "Surcharge" }, { "Education cess", "EducationCess" },
            { "Relief under section 89", "Relief89" }, { "Tax deducted", "TaxDeducted" } };

        /// <summary>
        /// The certificates of a TRACES ZIP: text files <TAN>_<PAN>_<FinYear><part>.txt, the first of the parts. Extracts them, writes the other
        /// parts of each PAN (fnWriteParts gives the reason when it can't), has the converter JAR turn them into PDFs and merges with the merge
        /// utility the parts of each PAN into <PAN>_<FinYear><suffix> in the id folder, and those into <TAN>_<FinYear><suffix> in the final folder.
        /// </summary>
        private bool MergeTracesCertificates(string strZIPFilePath, string strTracesJARName, string strMergeUtility, string strDeductorTAN, string strFinYear,
            string[] strParts, string strSuffix, string strFinalPath, string strIdPath, Func<string, string, string> fnWriteParts, ref string strErrorMessage)
        {
            // Checked in order: ZIP, converter JAR, merge utility. Only the first missing one is
            // reported.
            strErrorMessage = !File.Exists(strZIPFilePath) ? "ZIP file " + strZIPFilePath + " is not found."
                : !File.Exists(Path.Combine(strApplicationPath, strTracesJARName)) ? "Traces JAR file is missing."
                : !File.Exists(Path.Combine(strApplicationPath, strMergeUtility)) ? "File Merging utility is missing." : "";
            if (strErrorMessage != "")
            {
                return false;
            }
            // A fresh folder per run, so runs don't mix files. The finally block deletes it.
            string strWorkPath = Path.Combine(Path.GetTempPath(), "Traces" + Guid.NewGuid().ToString("N"));
            string strPDFPath = Path.Combine(strWorkPath, "PDF");
            // e.g. TAN "X", year "2017-18", first part "_PartA" gives "X_*_2017-18_PartA.txt".
            string strPattern = strDeductorTAN + "_*_" + strFinYear + strParts[0] + ".txt";
            try
            {
                ZipFile.ExtractToDirectory(strZIPFilePath, strWorkPath);
                // The PAN is the second '_'-separated field of the file name. Sorting fixes the
                // order of the per-PAN files in the final merge.
                string[] strPANs = Directory.GetFiles(strWorkPath, strPattern).Select(s => Path.GetFileName(s).Split('_')[1]).OrderBy(s => s).ToArray();
                if (strPANs.Length == 0)
                {
                    strErrorMessage = "The ZIP file has no certificates " + strPattern + ".";
                    return false;
                }
                foreach (string strPAN in strPANs)
                {
                    // The first PAN whose parts can't be written ends the run with that reason.
                    // With no fnWriteParts, the message is reset to "".
                    strErrorMessage = fnWriteParts == null ? "" : fnWriteParts(strPAN, Path.Combine(strWorkPath, strDeductorTAN + "_" + strPAN + "_" + strFinYear));
                    if (strErrorMessage != "")
                    {
                        return false;
                    }
                }
                // The JAR gets the work folder and the PDF folder, quoted. The merge step below
                // looks for "<TAN>_<PAN>_<FinYear><part>.pdf" in the PDF folder.
                strErrorMessage = new MiscTools.CommonModule().RunJAR(Path.Combine(strApplicationPath, strTracesJARName), Quote(strWorkPath) + " " + Quote(strPDFPath),
                    "Java is not installed in this machine. Install Java to convert the TRACES files.", "Traces JAR file could not convert the files.");
                if (strErrorMessage != "")
                {
                    return false;
                }
                // Creating the id folder also creates the final folder when the id folder lies
                // inside it, or when the two are the same.
                Directory.CreateDirectory(strIdPath);
                List<string> lstIdFiles = new List<string>();
                foreach (string strPAN in strPANs)
                {
                    // e.g. "<PAN>_2017-18_Form16.pdf" holds that PAN's parts in strParts order.
                    lstIdFiles.Add(Path.Combine(strIdPath, strPAN + "_" + strFinYear + strSuffix));
                    if (!MergePDF(strMergeUtility, strParts.Select(s => Path.Combine(strPDFPath, strDeductorTAN + "_" + strPAN + "_" + strFinYear + s + ".pdf")),
                        lstIdFiles.Last(), ref strErrorMessage))
                    {
                        return false;
                    }
                }
                // All per-PAN files are merged, in PAN order, into one "<TAN>_<FinYear><suffix>"
                // in the final folder.
                return MergePDF(strMergeUtility, lstIdFiles, Path.Combine(strFinalPath, strDeductorTAN + "_" + strFinYear + strSuffix), ref strErrorMessage);
            }
            finally
            {
                // Runs on every return and exception, removing the extracted text files and
                // converted PDFs.
                if (Directory.Exists(strWorkPath)) Directory.Delete(strWorkPath, true);
            }
        }

        private bool MergePDF(string strMergeUtility, IEnumerable<string> strFiles, string strOutputFile, ref string strErrorMessage)
        {
            // Arguments are the quoted input files, then "cat output" and the quoted output file.
            // A non-zero exit or a failed start gives the message.
            strErrorMessage = new MiscTools.CommonModule().RunProgram(Path.Combine(strApplicationPath, strMergeUtility),
                string.Join(" ", strFiles.Select(Quote)) + " cat output " + Quote(strOutputFile),
                "File Merging utility could not be started.", "File Merging utility could not merge the files.");
            return strErrorMessage == "";
        }

        private static string Quote(string strText)
        {
            // Wraps in double quotes so paths with spaces stay one argument.
            return "\"" + strText + "\"";
        }

        private static List<string> PartB(DataRow drHeader, DataRow drSalary, string strFinYear, string strPrintDate)
        {
            // The employer line joins the name with the non-blank address lines. The blank lines
            // separate the heading from the figures.
            List<string> lstLines = new List<string> { "FORM NO. 16", "PART B (Annexure)", "Details of salary paid and any other income and tax deducted", "",
                "Name and address of the employer: " + string.Join(", ", new[] { "NameofEmployer", "DeductorAddress1", "DeductorAddress2", "DeductorAddress3",
                    "DeductorAddress4", "DeductorAddress5" }.Select(s => drHeader[s].ToString()).Where(s => s != "")),
                "TAN of the deductor: " + drHeader["TaxAccountNumber"] + "    PAN of the deductor: " + drHeader["PANofDeductor"],
                "PAN of the employee: " + drSalary["PAN"] + "    Name of the employee: " + drSalary["EmployeeName"],
                "Period with the employer: " + drSalary["EmploymentFrom"] + " to " + drSalary["EmploymentTo"] + "    Financial year: " + strFinYear, "" };
            // Lines are numbered from 1 in strPartBRows order.
            for (int intRow = 0; intRow < strPartBRows.GetLength(0); intRow++)
            {
                // Values are written as the sheet's text, not reformatted as amounts.
                lstLines.Add((intRow + 1) + ". " + strPartBRows[intRow, 0] + ": " + drSalary[strPartBRows[intRow, 1]]);
            }
            lstLines.Add("");
            // Dated with the caller's print date, not today's.
            lstLines.Add("Date: " + strPrintDate);
            return lstLines;
        }

        #endregion
    }
}
