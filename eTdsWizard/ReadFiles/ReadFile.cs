/*
 * Converts a validated statement text file into an Excel workbook, after checks that stop at the
 * first failure with a message. The checks run in order: the text file exists, its .fvu file is
 * beside it, the parsed batch header has rows, the flag set by Common.GetData is clear, and an
 * active config entry allows the form. Each table filled by Common.GetData becomes a sheet with a
 * header row of column names, then one row per data row. Any exception is turned into a false
 * return with a message.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using eTDSWizard.ConfigFiles;
using TRACES;

namespace eTDSWizard.ReadFiles
{
    /// <summary>
    /// Reads a statement text file, validated by the FVU (its .fvu beside it), into an Excel workbook: one sheet per table.
    /// </summary>
    public class ReadFile
    {
        /// <summary>
        /// Writes &lt;base&gt;.xls into the read folder (strFileName its name); false, with strMessage saying why, when the file can't be read.
        /// </summary>
        public bool ReadTextFile(string strProductName, string strApplicationPath, string strTextFilePath, string strConfigFileName, string strReadFolder,
            bool blnIsCorrection, ref string strFileName, ref string strMessage, bool blnReadZip)
        {
            try
            {
                // ChangeExtension replaces only the last extension, so C:\st\26Q.txt is paired
                // with C:\st\26Q.fvu.
                string strFVUPath = Path.ChangeExtension(strTextFilePath, ".fvu");
                if (!File.Exists(strTextFilePath))
                {
                    strMessage = "File " + strTextFilePath + " not found.";
                    return false;
                }
                if (!File.Exists(strFVUPath))
                {
                    strMessage = "File " + Path.GetFileName(strFVUPath) + " not found beside the text file: validate the text file with the File Validation Utility first.";
                    return false;
                }
                Common objCommon = new Common();
                // GetData fills the batch-header, challan, deductee and salary tables and the form
                // number that the later checks read.
                objCommon.GetData(strTextFilePath);
                if (objCommon.dtBH.Rows.Count == 0)
                {
                    strMessage = strTextFilePath + " is not an e-TDS statement validated by the File Validation Utility.";
                    return false;
                }
                if (objCommon.blnNoMatched)
                {
                    strMessage = Path.GetFileName(strFVUPath) + " is not the FVU file of " + Path.GetFileName(strTextFilePath) + ".";
                    return false;
                }
                // A form is allowed only by a config row whose Active is TRUE in any letter case
                // and whose ProductName and FormNo match exactly.
                if (!new LoadConfigFiles().LoadingConfigFiles(strConfigFileName).AsEnumerable().Any(s => s.Field<string>("Active").ToUpper() == "TRUE"
                    && s.Field<string>("ProductName") == strProductName && s.Field<string>("FormNo") == objCommon.strFormNo))
                {
                    strMessage = "Form " + objCommon.strFormNo + " is not read by " + strProductName + ".";
                    return false;
                }

                HSSFWorkbook wbExcel = new HSSFWorkbook();
                // Only SalaryDetails is dropped when empty; every other table gets a sheet even
                // with no rows, holding just its header.
                foreach (DataTable dtTable in new[] { objCommon.dtBH, objCommon.dtCD, objCommon.dtDD, objCommon.dtSD }.Where(s => s.Rows.Count > 0 || s.TableName != "SalaryDetails"))
                {
                    ISheet shtTable = wbExcel.CreateSheet(dtTable.TableName);
                    IRow rowHeader = shtTable.CreateRow(0);
                    for (int intCol = 0; intCol < dtTable.Columns.Count; intCol++)
                        rowHeader.CreateCell(intCol).SetCellValue(dtTable.Columns[intCol].ColumnName);
                    for (int intRow = 0; intRow < dtTable.Rows.Count; intRow++)
                    {
                        // Data rows start at sheet row 1 because row 0 holds the column names.
                        IRow rowData = shtTable.CreateRow(intRow + 1);
                        for (int intCol = 0; intCol < dtTable.Columns.Count; intCol++)
                        {
                            object objValue = dtTable.Rows[intRow][intCol];
                            TypeCode tcType = Type.GetTypeCode(dtTable.Columns[intCol].DataType);
                            // A DBNull value creates no cell, so that cell stays blank.
                            if (objValue == DBNull.Value)
                                continue;
                            // TypeCode values from SByte to Decimal cover every numeric CLR type,
                            // and these are written as numbers. Char, Boolean, DateTime and String
                            // are written as text.
                            if (tcType >= TypeCode.SByte && tcType <= TypeCode.Decimal)
                                rowData.CreateCell(intCol).SetCellValue(Convert.ToDouble(objValue));
                            else
                                rowData.CreateCell(intCol).SetCellValue(objValue.ToString());
                        }
                    }
                }
                Directory.CreateDirectory(strReadFolder);
                // strFileName is set only once the workbook is built, so an earlier failure leaves
                // the caller's value unchanged. FileMode.Create then overwrites any earlier output
                // for the same statement.
                strFileName = Path.GetFileNameWithoutExtension(strTextFilePath) + ".xls";
                using (FileStream fsExcel = new FileStream(Path.Combine(strReadFolder, strFileName), FileMode.Create, FileAccess.Write))
                {
                    wbExcel.Write(fsExcel);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Parse, config and write errors all end up here. A failed write leaves
                // strFileName already set.
                strMessage = "Unable to read " + strTextFilePath + ": " + ex.Message;
                return false;
            }
        }
    }
}
