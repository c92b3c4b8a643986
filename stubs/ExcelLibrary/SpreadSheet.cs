// Stand-in for the ExcelLibrary library (not served by any reachable registry):
// only the members AtomConfigurator calls; the .xls file itself is written by NPOI's HSSF.
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Cell
    {
        public object Value { get; private set; }

        public Cell(object value)
        {
            Value = value;
        }
    }

    public class Row
    {
        private readonly Dictionary<int, Cell> cells = new Dictionary<int, Cell>();

        internal Dictionary<int, Cell> Cells { get { return cells; } }

        public Cell GetCell(int col)
        {
            Cell cell;
            return cells.TryGetValue(col, out cell) ? cell : new Cell(null);
        }
    }

    public class CellCollection
    {
        private readonly SortedDictionary<int, Row> rows = new SortedDictionary<int, Row>();

        internal SortedDictionary<int, Row> Rows { get { return rows; } }

        public Cell this[int row, int col]
        {
            get { return GetRow(row).GetCell(col); }
            set { GetRow(row).Cells[col] = value; }
        }

        public Row GetRow(int row)
        {
            Row r;
            if (!rows.TryGetValue(row, out r))
                rows[row] = r = new Row();
            return r;
        }
    }

    public class Worksheet
    {
        public string Name { get; private set; }
        public CellCollection Cells { get; private set; }

        public Worksheet(string name)
        {
            Name = name;
            Cells = new CellCollection();
        }
    }

    public class Workbook
    {
        public List<Worksheet> Worksheets { get; private set; }

        public Workbook()
        {
            Worksheets = new List<Worksheet>();
        }

        /// <summary>Writes a BIFF8 .xls file: numbers as numeric cells, everything else as text.</summary>
        public void Save(string path)
        {
            var book = new HSSFWorkbook();
            foreach (Worksheet ws in Worksheets)
            {
                var sheet = book.CreateSheet(ws.Name);
                foreach (var row in ws.Cells.Rows)
                {
                    var xlsRow = sheet.CreateRow(row.Key);
                    foreach (var cell in row.Value.Cells)
                    {
                        var xlsCell = xlsRow.CreateCell(cell.Key);
                        object v = cell.Value.Value;
                        if (v is sbyte || v is byte || v is short || v is ushort || v is int || v is uint
                            || v is long || v is ulong || v is float || v is double || v is decimal)
                            xlsCell.SetCellValue(System.Convert.ToDouble(v));
                        else
                            xlsCell.SetCellValue(v == null ? "" : v.ToString());
                    }
                }
            }
            using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                book.Write(fs);
        }
    }
}
