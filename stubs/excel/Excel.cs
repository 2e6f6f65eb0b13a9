// Stand-in for Excel's automation objects (Microsoft.Office.Interop.Excel), Excel being a host
// program that is not on this machine. Only the members the monitor's power info export calls:
// Application with Workbooks and Quit, Workbooks.Add, Workbook with Worksheets, SaveAs and Close,
// Sheets by number, and Worksheet.Cells, the Range interface of src/Microsoft/Office/Interop/Excel
// whose [row, column] indexer keeps each value written. SaveAs writes the first sheet's cells to
// an .xlsx file through MiniExcel: row 1 is the first row of the file, column 1 column A, a cell
// never written stays empty.
namespace Microsoft.Office.Interop.Excel
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using MiniExcelLibs;

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        // A new workbook has one empty sheet.
        public Workbook Add()
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Workbook()
        {
            Worksheets = new Sheets();
        }

        public Sheets Worksheets { get; private set; }

        public void SaveAs(object Filename)
        {
            WorksheetCells cells = (WorksheetCells)((Worksheet)Worksheets[1]).Cells;
            int rows = cells.Values.Keys.Select(k => k.Key).DefaultIfEmpty(0).Max();
            int columns = cells.Values.Keys.Select(k => k.Value).DefaultIfEmpty(0).Max();
            List<Dictionary<string, object>> sheet = new List<Dictionary<string, object>>();
            for (int r = 1; r <= rows; r++)
            {
                Dictionary<string, object> row = new Dictionary<string, object>();
                for (int c = 1; c <= columns; c++)
                {
                    object value;
                    cells.Values.TryGetValue(new KeyValuePair<int, int>(r, c), out value);
                    row[ColumnName(c)] = value;
                }
                sheet.Add(row);
            }
            MiniExcel.SaveAs(Filename.ToString(), sheet, false, "Sheet1", ExcelType.XLSX, null, true);
        }

        public void Close()
        {
        }

        // 1 -> A, 26 -> Z, 27 -> AA.
        private static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26)
            {
                name = (char)('A' + (column - 1) % 26) + name;
            }
            return name;
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet() };

        // Sheets are numbered from 1.
        public object this[object Index]
        {
            get
            {
                return sheets[System.Convert.ToInt32(Index) - 1];
            }
        }
    }

    public class Worksheet
    {
        public Worksheet()
        {
            Cells = new WorksheetCells();
        }

        public Range Cells { get; private set; }
    }

    // All cells of a sheet; Cells[row, column] reads or writes one, from row 1, column 1.
    class WorksheetCells : Range
    {
        internal readonly Dictionary<KeyValuePair<int, int>, object> Values = new Dictionary<KeyValuePair<int, int>, object>();

        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                object value;
                Values.TryGetValue(Key(RowIndex, ColumnIndex), out value);
                return value;
            }
            set
            {
                Values[Key(RowIndex, ColumnIndex)] = value;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Values.Values.GetEnumerator();
        }

        private static KeyValuePair<int, int> Key(object row, object column)
        {
            return new KeyValuePair<int, int>(System.Convert.ToInt32(row), System.Convert.ToInt32(column));
        }
    }
}
