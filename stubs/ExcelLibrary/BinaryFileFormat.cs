// Stand-in for the ExcelLibrary library (not served by any reachable registry):
// decodes a BIFF8 "Workbook" stream with NPOI's HSSF.
using System.IO;
using ExcelLibrary.SpreadSheet;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;

namespace ExcelLibrary.BinaryFileFormat
{
    public static class WorkbookDecoder
    {
        /// <summary>Reads a Workbook stream back: numeric cells as double, the others as text.</summary>
        public static Workbook Decode(Stream stream)
        {
            // HSSF reads the stream only from inside a compound document, so one is made around it.
            var fs = new POIFSFileSystem();
            fs.CreateDocument(stream, "Workbook");
            var book = new HSSFWorkbook(fs);
            var result = new Workbook();
            for (int s = 0; s < book.NumberOfSheets; s++)
            {
                ISheet sheet = book.GetSheetAt(s);
                var ws = new Worksheet(sheet.SheetName);
                foreach (IRow row in sheet)
                    foreach (ICell cell in row)
                        ws.Cells[row.RowNum, cell.ColumnIndex] = new Cell(
                            cell.CellType == CellType.Numeric ? (object)cell.NumericCellValue : cell.ToString());
                result.Worksheets.Add(ws);
            }
            return result;
        }
    }
}
