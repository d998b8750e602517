// Stand-in for Microsoft.Office.Interop.Excel, the COM interop of Microsoft Excel (a host program
// that is not available here). It holds only the members TRACES' UpdateExcelFile calls: cells are
// kept in memory, and Save, Close and Quit do nothing, so the calling code can run without Excel.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlBorderWeight { xlMedium = -4138 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105 }

    public class Application
    {
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename)
        {
            if (!File.Exists(Filename)) throw new FileNotFoundException("Excel file not found", Filename);
            return new Workbook();
        }
        public void Close() { }
    }

    public class Workbook
    {
        readonly Dictionary<string, Worksheet> sheets = new Dictionary<string, Worksheet>();
        public Workbook Sheets { get { return this; } }
        public object this[object name]
        {
            get
            {
                Worksheet ws;
                if (!sheets.TryGetValue(name.ToString(), out ws)) sheets[name.ToString()] = ws = new Worksheet();
                return ws;
            }
        }
        public void Save() { }
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range();
        public Range Columns { get { return Cells; } }
        public Range get_Range(object Cell1, object Cell2) { return Cells; }
    }

    public class Range
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public object this[object RowIndex, object ColumnIndex]
        {
            get { object v; values.TryGetValue(RowIndex + ":" + ColumnIndex, out v); return v; }
            set { values[RowIndex + ":" + ColumnIndex] = value; }
        }
        public Borders Borders { get; } = new Borders();
        public Range Cells { get { return this; } }
        public object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color) { return null; }
        public object AutoFit() { return null; }
    }

    public class Borders
    {
        public object LineStyle { get; set; }
    }
}
