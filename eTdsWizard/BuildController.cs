/*
 * Converts a JSON file of sheets into an .xls workbook written with NPOI. WriteExcel reads the
 * whole source path given to the constructor and deserializes it. It builds every sheet in memory,
 * then creates the destination folder and writes the workbook to the Excel path. The constructor
 * only stores paths, so nothing is read or written until WriteExcel runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace eTdsWizard
{
    /// <summary>
    /// Turns a CTF file (JSON: one object whose properties are sheet names, each an array of row objects) into an .xls in the
    /// template's layout: a sheet per property, the row objects' property names in the first row, their values below.
    /// </summary>
    public class BuildController
    {
        #region Variables
        private string strSourceJsonPath;
        private string strDestDir;
        private string strExcelPath;
        #endregion

        public BuildController(string strSourceJsonPath, string strSourceDir, string strDestDir, string strExcelPath)
        {
            this.strSourceJsonPath = strSourceJsonPath;
            this.strDestDir = strDestDir;
            this.strExcelPath = strExcelPath;
        }

        public void WriteExcel()
        {
            // MaxJsonLength is raised to int.MaxValue so large files are not rejected by the
            // serializer's default length limit.
            Dictionary<string, object> dicSheets = new JavaScriptSerializer { MaxJsonLength = int.MaxValue }
                .Deserialize<Dictionary<string, object>>(File.ReadAllText(strSourceJsonPath));
            HSSFWorkbook wbExcel = new HSSFWorkbook();
            foreach (KeyValuePair<string, object> kvSheet in dicSheets)
            {
                // Each sheet's value must be a JSON array of objects; the cast throws if an
                // element is anything else.
                List<Dictionary<string, object>> lstRows = ((IEnumerable)kvSheet.Value).Cast<Dictionary<string, object>>().ToList();
                // Columns appear in first-seen order across all rows: rows {A,B} and {B,C} give
                // headers A, B, C.
                List<string> lstColumns = lstRows.SelectMany(s => s.Keys).Distinct().ToList();
                ISheet shtData = wbExcel.CreateSheet(kvSheet.Key);
                IRow rowHeader = shtData.CreateRow(0);
                for (int intColumn = 0; intColumn < lstColumns.Count; intColumn++)
                    rowHeader.CreateCell(intColumn).SetCellValue(lstColumns[intColumn]);
                for (int intRow = 0; intRow < lstRows.Count; intRow++)
                {
                    IRow rowData = shtData.CreateRow(intRow + 1);
                    // A row lacking a column leaves that cell absent, and every value is stored as
                    // invariant text, so 1.5 becomes "1.5" and null becomes an empty string.
                    foreach (KeyValuePair<string, object> kvValue in lstRows[intRow])
                        rowData.CreateCell(lstColumns.IndexOf(kvValue.Key)).SetCellValue(Convert.ToString(kvValue.Value, CultureInfo.InvariantCulture));
                }
            }
            // This is a no-op when the folder exists; FileMode.Create replaces any existing
            // workbook at the Excel path.
            Directory.CreateDirectory(strDestDir);
            using (FileStream fsExcel = new FileStream(strExcelPath, FileMode.Create, FileAccess.Write))
            {
                wbExcel.Write(fsExcel);
            }
        }
    }
}
