using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace eTDSWizard.PrintModule
{
    public class Print
    {
        private string strApplicationPath;

        public Print(string strApplicationPath)
        {
            this.strApplicationPath = strApplicationPath;
        }

        public bool GeneratingForm26QReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            bool blnWithAnnexure, string strReEstimated)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingForm24QReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            bool blnWithAnnexure, string strReEstimated)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingTdsStatementReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            bool blnWithAnnexure, string strReEstimated)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingForm27DReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            string strReEstimated)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingTracesForm1612BA(DataSet dsData, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            string strAssessmentYear, string strReEstimated, string strPrintDate, ref string strFilePath)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingForm281Report(DataSet dsData, string strBatchHeaderTable, string strChallanTable, string strIsPrint, ref string strErrorMessage)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingForm16(DataSet dsData, string strZIPFilePath, string strDeductorTAN, string strFinYear, bool blnPrepareGroupById, bool blnIsCheckedOnly,
            bool blnAllParts, string strProductName, string strFormNo, string strQuarter, string strFileName, string strOpenFinalFile, string strTracesJARName,
            string strMergeUtility, string strPassword, string strPrintDate, ref string strErrorMessage)
        {
            string strFinalPath = Path.Combine(strApplicationPath, strDeductorTAN + "_" + strFinYear);
            return MergeTracesCertificates(strZIPFilePath, strTracesJARName, strMergeUtility, strDeductorTAN, strFinYear, new[] { "_PartA", "_PartB" }, "_Form16.pdf",
                strFinalPath, blnPrepareGroupById ? Path.Combine(strFinalPath, strDeductorTAN + "_" + strFinYear + "_Form16") : strFinalPath, (strPAN, strBasePath) =>
                {
                    DataRow drSalary = dsData.Tables["SalaryDetails"].AsEnumerable().FirstOrDefault(s => s["PAN"].ToString() == strPAN);
                    if (drSalary == null)
                    {
                        return "Part B of PAN " + strPAN + " is not in the Excel sheet.";
                    }
                    File.WriteAllLines(strBasePath + "_PartB.txt", PartB(dsData.Tables["BatchHeader"].Rows[0], drSalary, strFinYear, strPrintDate));
                    return "";
                }, ref strErrorMessage);
        }

        public bool GeneratingTracesForm16A(string strZIPFilePath, string strDeductorTAN, string strFinYear, bool blnPrepareGroupById, string strOpenFinalFile,
            string strTracesJARName, string strMergeUtility, string strQuarter, ref string strErrorMessage)
        {
            string strFinalPath = Path.Combine(strApplicationPath, strDeductorTAN + "_" + strFinYear, strQuarter);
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
            strErrorMessage = !File.Exists(strZIPFilePath) ? "ZIP file " + strZIPFilePath + " is not found."
                : !File.Exists(Path.Combine(strApplicationPath, strTracesJARName)) ? "Traces JAR file is missing."
                : !File.Exists(Path.Combine(strApplicationPath, strMergeUtility)) ? "File Merging utility is missing." : "";
            if (strErrorMessage != "")
            {
                return false;
            }
            string strWorkPath = Path.Combine(Path.GetTempPath(), "Traces" + Guid.NewGuid().ToString("N"));
            string strPDFPath = Path.Combine(strWorkPath, "PDF");
            string strPattern = strDeductorTAN + "_*_" + strFinYear + strParts[0] + ".txt";
            try
            {
                ZipFile.ExtractToDirectory(strZIPFilePath, strWorkPath);
                string[] strPANs = Directory.GetFiles(strWorkPath, strPattern).Select(s => Path.GetFileName(s).Split('_')[1]).OrderBy(s => s).ToArray();
                if (strPANs.Length == 0)
                {
                    strErrorMessage = "The ZIP file has no certificates " + strPattern + ".";
                    return false;
                }
                foreach (string strPAN in strPANs)
                {
                    strErrorMessage = fnWriteParts == null ? "" : fnWriteParts(strPAN, Path.Combine(strWorkPath, strDeductorTAN + "_" + strPAN + "_" + strFinYear));
                    if (strErrorMessage != "")
                    {
                        return false;
                    }
                }
                // The path separator as on Windows: Java elsewhere splits the class path "C:\eTds1718\..." at its ':'.
                if (!RunTool("java", "-Dpath.separator=; -jar " + Quote(Path.Combine(strApplicationPath, strTracesJARName)) + " " + Quote(strWorkPath) + " " + Quote(strPDFPath),
                    "Java is not installed in this machine. Install Java to convert the TRACES files.", "Traces JAR file could not convert the files.", ref strErrorMessage))
                {
                    return false;
                }
                Directory.CreateDirectory(strIdPath);
                List<string> lstIdFiles = new List<string>();
                foreach (string strPAN in strPANs)
                {
                    lstIdFiles.Add(Path.Combine(strIdPath, strPAN + "_" + strFinYear + strSuffix));
                    if (!MergePDF(strMergeUtility, strParts.Select(s => Path.Combine(strPDFPath, strDeductorTAN + "_" + strPAN + "_" + strFinYear + s + ".pdf")),
                        lstIdFiles.Last(), ref strErrorMessage))
                    {
                        return false;
                    }
                }
                return MergePDF(strMergeUtility, lstIdFiles, Path.Combine(strFinalPath, strDeductorTAN + "_" + strFinYear + strSuffix), ref strErrorMessage);
            }
            finally
            {
                if (Directory.Exists(strWorkPath)) Directory.Delete(strWorkPath, true);
            }
        }

        private bool MergePDF(string strMergeUtility, IEnumerable<string> strFiles, string strOutputFile, ref string strErrorMessage)
        {
            return RunTool(Path.Combine(strApplicationPath, strMergeUtility), string.Join(" ", strFiles.Select(Quote)) + " cat output " + Quote(strOutputFile),
                "File Merging utility could not be started.", "File Merging utility could not merge the files.", ref strErrorMessage);
        }

        /// <summary>
        /// Runs a program and waits for it; false with the reason when it can't be started or fails.
        /// </summary>
        private static bool RunTool(string strFileName, string strArguments, string strNotStarted, string strFailed, ref string strErrorMessage)
        {
            try
            {
                using (System.Diagnostics.Process prcTool = new System.Diagnostics.Process())
                {
                    prcTool.StartInfo.FileName = strFileName;
                    prcTool.StartInfo.Arguments = strArguments;
                    prcTool.StartInfo.UseShellExecute = false;
                    prcTool.StartInfo.CreateNoWindow = true;
                    prcTool.StartInfo.RedirectStandardError = true;
                    prcTool.Start();
                    string strError = prcTool.StandardError.ReadToEnd();
                    prcTool.WaitForExit();
                    strErrorMessage = prcTool.ExitCode == 0 ? "" : strFailed + " " + strError.Trim();
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                strErrorMessage = strNotStarted;
            }
            return strErrorMessage == "";
        }

        private static string Quote(string strText)
        {
            return "\"" + strText + "\"";
        }

        private static List<string> PartB(DataRow drHeader, DataRow drSalary, string strFinYear, string strPrintDate)
        {
            List<string> lstLines = new List<string> { "FORM NO. 16", "PART B (Annexure)", "Details of salary paid and any other income and tax deducted", "",
                "Name and address of the employer: " + string.Join(", ", new[] { "NameofEmployer", "DeductorAddress1", "DeductorAddress2", "DeductorAddress3",
                    "DeductorAddress4", "DeductorAddress5" }.Select(s => drHeader[s].ToString()).Where(s => s != "")),
                "TAN of the deductor: " + drHeader["TaxAccountNumber"] + "    PAN of the deductor: " + drHeader["PANofDeductor"],
                "PAN of the employee: " + drSalary["PAN"] + "    Name of the employee: " + drSalary["EmployeeName"],
                "Period with the employer: " + drSalary["EmploymentFrom"] + " to " + drSalary["EmploymentTo"] + "    Financial year: " + strFinYear, "" };
            for (int intRow = 0; intRow < strPartBRows.GetLength(0); intRow++)
            {
                lstLines.Add((intRow + 1) + ". " + strPartBRows[intRow, 0] + ": " + drSalary[strPartBRows[intRow, 1]]);
            }
            lstLines.Add("");
            lstLines.Add("Date: " + strPrintDate);
            return lstLines;
        }

        #endregion
    }
}
