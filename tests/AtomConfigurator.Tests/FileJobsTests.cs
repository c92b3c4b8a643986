/*
 * Exercises the program's file jobs end to end. One test builds the archive journal spreadsheet
 * from raw detector memory, and others download that archive and upload a firmware image through
 * the test detector, or export and reimport the units table. The tests drive the real handlers,
 * answer their dialogs with DialogDriver, then read the written .xls back with NPOI or compare
 * what the detector recorded.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace AtomConfigurator.Tests
{
    public class FileJobsTests
    {
        /// <summary>8-byte records: stat (flag bits 10, type, hour counter), then the value, little-endian.</summary>
        private static byte[] ArchiveMemory(int size)
        {
            // All other bytes stay 0xFF, so only the three records written below carry data.
            byte[] memory = Enumerable.Repeat((byte)0xFF, size).ToArray();
            Record(memory, 0, 0x82000005, 0);                                  // Cur value, hour 5
            Record(memory, 1, 0x81000003, 7);                                  // Power ON, hour 3
            // The value word holds the raw bits of the float 1.5. The journal shows 1.5 for this
            // record, while the integer 7 of the Power ON record shows as 7.
            Record(memory, 2, 0x83000004, BitConverter.ToInt32(BitConverter.GetBytes(1.5f), 0)); // Max value, hour 4
            return memory;
        }

        private static void Record(byte[] memory, int slot, uint stat, int value)
        {
            // Record n starts at byte n×8: slot 2, for example, fills bytes 16 to 23.
            BitConverter.GetBytes(stat).CopyTo(memory, slot * 8);
            BitConverter.GetBytes(value).CopyTo(memory, slot * 8 + 4);
        }

        private static void AssertJournal(string file, int items)
        {
            ISheet sheet;
            using (FileStream fs = File.OpenRead(file))
                sheet = new HSSFWorkbook(fs).GetSheet("Журнал");
            Assert.NotNull(sheet);
            Assert.Equal("Number", sheet.GetRow(0).GetCell(0).StringCellValue);
            // From the oldest record (hour 3, slot 2) on, wrapping to slot 1.
            Assert.Equal(new object[] { 1.0, 2.0, "Power ON", 3.0, 7.0 }, Cells(sheet.GetRow(1)));
            Assert.Equal(new object[] { 2.0, 3.0, "Max value", 4.0, 1.5 }, Cells(sheet.GetRow(2)));
            // The newest record is numbered with the item count, not 3, and only its first four
            // cells are compared. The second column is the slot plus one, so slot 0 reads 1 here
            // and slot 1 reads 2 above.
            Assert.Equal(new object[] { (double)items, 1.0, "Cur value", 5.0 }, Cells(sheet.GetRow(3)).Take(4));
        }

        private static object[] Cells(IRow row)
        {
            // Reads columns 0, 1, 3, 4 and 5 and drops absent cells; numbers come back as double
            // and everything else as text.
            return new[] { 0, 1, 3, 4, 5 }.Select(c => row.GetCell(c)).Where(c => c != null)
                .Select(c => c.CellType == CellType.Numeric ? (object)c.NumericCellValue : c.StringCellValue).ToArray();
        }

        [Fact]
        public void ArchiveWritesRecordsInTimeOrder()
        {
            // GetTempFileName creates an empty file; appending .xls gives a second name, and that
            // name is the journal path.
            string file = Path.GetTempFileName() + ".xls";
            Program.archive.Create(file);
            Program.archive.num_items = 1952;
            // 1952 records of 8 bytes each, 15616 bytes in all, passed from offset 0.
            Program.archive.dataAdd(ArchiveMemory(1952 * 8), 0, 1952 * 8);
            Program.archive.write();
            AssertJournal(file, 1952);
        }

        [Fact]
        public void ArchiveDownloadFromTheDetector()
        {
            using (Detector detector = new Detector())
            {
                // Only 64 bytes, eight records, are seeded, yet the journal checked below must
                // number 1952 items.
                File.WriteAllBytes(detector.ArchiveFile, ArchiveMemory(64));
                string xls = Path.Combine(detector.Dir, "journal.xls");
                FormMainView form = App.MainWindow(serviceUser: true);
                try
                {
                    App.Connect(form);
                    using (new DialogDriver(xls))
                        App.Click(form, "RecieveLogToolStripMenuItem");
                    Assert.Contains("Файл успешно считан", App.LogText(form));
                    Assert.Contains(detector.Log(), l => l == "Archive: sent 256 blocks");
                    AssertJournal(xls, 1952);
                    App.WaitPolling(form);
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void FirmwareUploadToTheDetector()
        {
            using (Detector detector = new Detector())
            {
                string image = Path.Combine(detector.Dir, "Atom_test.bin");
                // 2500 bytes of a repeating pattern, byte i being i×7 mod 256, so a shifted or
                // dropped byte changes the content.
                byte[] data = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray();
                File.WriteAllBytes(image, data);
                FormMainView form = App.MainWindow(serviceUser: true);
                try
                {
                    App.Connect(form);
                    using (DialogDriver dialogs = new DialogDriver(image))
                    {
                        App.Click(form, "FirmwareSendToolStripMenuItem");
                        // The success message arrives in a message box; if it does not come within
                        // 30 s, the failure shows every message recorded.
                        Assert.True(Detector.Wait(() => dialogs.Said("Загрузка успешно завершена"), 30000), string.Join("|", dialogs.Messages));
                    }
                    byte[] received = File.ReadAllBytes(detector.FirmwareFile);
                    Assert.Equal(data, received.Take(data.Length));
                    // The detector's firmware file is longer than the image, and every byte past
                    // the image must be 0xFF.
                    Assert.All(received.Skip(data.Length), b => Assert.Equal(0xFF, b));
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void UnitsTableExportThenImportGivesTheSameGrid()
        {
            // A multiplier above 32767 (register 130), and a range with two decimals (register 123).
            using (Detector detector = new Detector("H 128 5", "H 129 258", "H 130 40000", "H 134 0x2301", "H 123 0x0200"))
            {
                App.UseDetectorPort();
                string file = Path.Combine(detector.Dir, "units.xls");
                FormUnitsTable units = new FormUnitsTable();
                units.Show();
                DataGridView grid = App.Field<DataGridView>(units, "dg_units");
                // Keeps the values of columns 1 to 3 in the first six rows to compare after the
                // round trip.
                object[][] before = grid.Rows.Cast<DataGridViewRow>().Take(6).Select(r => new[] { r.Cells[1].Value, r.Cells[2].Value, r.Cells[3].Value }).ToArray();
                using (DialogDriver dialogs = new DialogDriver(file))
                {
                    App.Click(units, "tb_export");
                    Assert.True(dialogs.Said("Таблица сохранена"));
                }
                // Every compared cell is set to 0, so only the import can bring the values back.
                for (int r = 0; r < 6; r++)
                    for (int c = 1; c < 4; c++)
                        grid.Rows[r].Cells[c].Value = "0";
                using (DialogDriver dialogs = new DialogDriver(file))
                {
                    App.Click(units, "tb_import");
                    Assert.True(dialogs.Said("Таблица загружена"), string.Join("|", dialogs.Messages));
                }
                for (int r = 0; r < 6; r++)
                    for (int c = 1; c < 4; c++)
                        Assert.Equal(before[r][c - 1].ToString(), grid.Rows[r].Cells[c].Value.ToString());
                // Guards against a grid that was already all zeros before export, which would let
                // the comparison pass without the import doing anything.
                Assert.NotEqual("0", grid.Rows[0].Cells[1].Value.ToString());

                // 1,17 × 100 is 116,99… in float: the range is sent rounded, not cut.
                App.Field<NumericUpDown>(units, "ValueHighMeausure").Value = 1.17m;
                App.Click(units, "btn_write_2");
                // Register 122 receives 117, the rounded value.
                Assert.Contains(Tuple.Create(122, 117), detector.Writes());
                units.Close();
            }
        }
    }
}
