// Stand-in for Microsoft.Office.Interop.Excel, the COM interop of Microsoft Excel (a host program
// that is not available here). It holds only the members TRACES' UpdateExcelFile calls, and does
// their work on the workbook file (.xls or .xlsx) through NPOI: Open loads it, Cells writes cells,
// Borders and BorderAround draw thin and medium cell borders, AutoFit sizes the columns, Save
// writes the workbook back to its file, and Close and Quit release it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Carries out the interop calls on an in-memory NPOI copy of the workbook file, which Open
    /// reads and Save rewrites in full.
    /// </summary>
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlBorderWeight { xlMedium = -4138 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105 }

    public class Application
    {
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        public void Quit() { Workbooks.Close(); }
    }

    public class Workbooks
    {
        readonly List<Workbook> books = new List<Workbook>();
        public Workbook Open(string Filename)
        {
            if (!File.Exists(Filename)) throw new FileNotFoundException("Excel file not found", Filename);
            Workbook book = new Workbook(Filename);
            books.Add(book);
            return book;
        }
        public void Close()
        {
            books.ForEach(b => b.Close(false, Type.Missing, Type.Missing));
            books.Clear();
        }
    }

    public class Workbook
    {
        readonly string file;
        IWorkbook book;
        internal Workbook(string Filename)
        {
            file = Filename;
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(Filename))) book = WorkbookFactory.Create(ms);
        }
        public Workbook Sheets { get { return this; } }
        public object this[object Index]
        {
            get
            {
                // Any index, a number included, is taken as a sheet name here, unlike Excel, which
                // reads a number as a one-based position.
                ISheet sheet = book.GetSheet(Index.ToString());
                if (sheet == null) throw new COMException("Invalid index. (Exception from HRESULT: 0x8002000B (DISP_E_BADINDEX))", unchecked((int)0x8002000B));
                return new Worksheet(sheet);
            }
        }
        public void Save()
        {
            using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write)) book.Write(fs, false);
        }
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (book == null) return;
            if (true.Equals(SaveChanges)) Save();
            book.Close();
            book = null;
        }
    }

    public class Worksheet
    {
        readonly ISheet sheet;
        internal Worksheet(ISheet Sheet) { sheet = Sheet; }
        public Range Cells { get { return new Range(sheet, null); } }
        public Range Columns { get { return Cells; } }
        public Range get_Range(object Cell1, object Cell2) { return new Range(sheet, CellRangeAddress.ValueOf(Cell1 + ":" + Cell2)); }
    }

    /// <summary>
    /// Cells of a sheet: those of the address, or the whole sheet when it has none.
    /// </summary>
    public class Range
    {
        readonly ISheet sheet;
        readonly CellRangeAddress address;
        internal Range(ISheet Sheet, CellRangeAddress Address) { sheet = Sheet; address = Address; }
        public object this[object RowIndex, object ColumnIndex]
        {
            set
            {
                int col = ColumnIndex is string ? CellReference.ConvertColStringToIndex((string)ColumnIndex) : Convert.ToInt32(ColumnIndex) - 1;
                IRow row = sheet.GetRow(Convert.ToInt32(RowIndex) - 1) ?? sheet.CreateRow(Convert.ToInt32(RowIndex) - 1);
                ICell cell = row.GetCell(col) ?? row.CreateCell(col);
                if (value is string || value == null) cell.SetCellValue((string)value);
                else cell.SetCellValue(Convert.ToDouble(value));
            }
        }
        public Borders Borders { get { return new Borders(this); } }
        public Range Cells { get { return this; } }
        internal void Draw(BorderStyle style, BorderExtent extent)
        {
            PropertyTemplate pt = new PropertyTemplate();
            pt.DrawBorders(address, style, extent);
            pt.applyBorders(sheet);
        }
        public object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color)
        {
            // All four arguments are ignored here, while Excel draws the border with the style,
            // weight and colour given.
            Draw(BorderStyle.Medium, BorderExtent.OUTSIDE);
            return true;
        }
        public object AutoFit()
        {
            int last = 0;
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++) last = Math.Max(last, sheet.GetRow(r) == null ? 0 : sheet.GetRow(r).LastCellNum);
            for (int c = address == null ? 0 : address.FirstColumn; c < (address == null ? last : address.LastColumn + 1); c++) sheet.AutoSizeColumn(c);
            return true;
        }
    }

    public class Borders
    {
        readonly Range range;
        internal Borders(Range Range) { range = Range; }
        /// <summary>
        /// The value set is ignored and thin borders are drawn, unlike Excel, which applies that
        /// line style.
        /// </summary>
        public object LineStyle { set { range.Draw(BorderStyle.Thin, BorderExtent.ALL); } }
    }
}
