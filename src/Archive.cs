/*
 * Turns a binary event log, fed in as raw bytes, into an Excel workbook with one row per record in
 * time order. Callers run Create to set the output path and reset the write position, call dataAdd
 * for each received chunk, set num_items to the record count, then call write. write decodes each
 * 8-byte little-endian record into a status word and a value, findFirstNote picks the record with
 * the smallest 24-bit counter among marked ones, and print_note emits rows walking the records
 * circularly from there. The byte buffer, the record array, the workbook and the row counter are
 * static, so all instances share them.
 */
using System;
using System.Text;

namespace AtomConfigurator
{
    class Archive
    {
        //arhiv
        private enum arc
        {
            ARCHIVE_NO_MESSAGE,
            ARCHIVE_POWER_ON,
            ARCHIVE_CURRENT_VALUE,
            ARCHIVE_MAXIMUM_VALUE,
            ARCHIVE_SET_ZERO,
            ARCHIVE_SET_CALIBR_CONST,
            ARCHIVE_SET_IOUT_OFFSET,
            ARCHIVE_SET_IOUT_GAIN,
            ARCHIVE_TEMPERATURA,
            ARCHIVE_FAIL,
            ARCHIVE_MESSAGE,
            ARCHIVE_WD_RESET,
            ARCHIVE_POROG_1,
            ARCHIVE_POROG_2,
            ARCHIVE_POROG_3,
            ARCHIVE_OVER,
            RESERV_1,
            RESERV_2,
            RESERV_3,
            RESERV_4,
            RESERV_5,
            RESERV_6,
            RESERV_7,
            RESERV_8,
            RESERV_9,
            RESERV_10,
            RESERV_11,
            RESERV_12,
            RESERV_13,
            RESERV_14,
            RESERV_15,
            RESERV_16,

            ARCHIVE_CURRENT_VALUE_CHAN_2,
            ARCHIVE_MAXIMUM_VALUE_CHAN_2,
            ARCHIVE_SET_ZERO_CHAN_2,
            ARCHIVE_SET_CALIBR_CONST_CHAN_2,
            ARCHIVE_POROG_1_CHAN_2,
            ARCHIVE_POROG_2_CHAN_2,
            ARCHIVE_POROG_3_CHAN_2,
            ARCHIVE_OVER_CHAN_2,
            RESERV_1_CHAN_2,
            RESERV_2_CHAN_2,
            RESERV_3_CHAN_2,
            RESERV_4_CHAN_2,
            RESERV_5_CHAN_2,
            RESERV_6_CHAN_2,
            RESERV_7_CHAN_2,
            RESERV_8_CHAN_2,

            ARCHIVE_CURRENT_VALUE_CHAN_3,
            ARCHIVE_MAXIMUM_VALUE_CHAN_3,
            ARCHIVE_SET_ZERO_CHAN_3,
            ARCHIVE_SET_CALIBR_CONST_CHAN_3,
            ARCHIVE_POROG_1_CHAN_3,
            ARCHIVE_POROG_2_CHAN_3,
            ARCHIVE_POROG_3_CHAN_3,
            ARCHIVE_OVER_CHAN_3,
            RESERV_1_CHAN_3,
            RESERV_2_CHAN_3,
            RESERV_3_CHAN_3,
            RESERV_4_CHAN_3,
            RESERV_5_CHAN_3,
            RESERV_6_CHAN_3,
            RESERV_7_CHAN_3,
            RESERV_8_CHAN_3,

            ARCHIVE_CURRENT_VALUE_CHAN_4,
            ARCHIVE_MAXIMUM_VALUE_CHAN_4,
            ARCHIVE_SET_ZERO_CHAN_4,
            ARCHIVE_SET_CALIBR_CONST_CHAN_4,
            ARCHIVE_POROG_1_CHAN_4,
            ARCHIVE_POROG_2_CHAN_4,
            ARCHIVE_POROG_3_CHAN_4,
            ARCHIVE_OVER_CHAN_4,
            RESERV_1_CHAN_4,
            RESERV_2_CHAN_4,
            RESERV_3_CHAN_4,
            RESERV_4_CHAN_4,
            RESERV_5_CHAN_4,
            RESERV_6_CHAN_4,
            RESERV_7_CHAN_4,
            RESERV_8_CHAN_4
        };
        /// <summary>
        /// Holds 262144 bytes, exactly 32768 records of 8 bytes, matching the size of notes.
        /// </summary>
        static byte[] raw_data = new byte[262144];

        static ExcelLibrary.SpreadSheet.Workbook workbook;
        static ExcelLibrary.SpreadSheet.Worksheet worksheet;
        private static string filename;
        /// <summary>
        /// Only Create allocates this array, so Create must run before write.
        /// </summary>
        private static note[] notes;
        /// <summary>
        /// Next free byte in raw_data; reset by Create and advanced by dataAdd.
        /// </summary>
        private int wr_d_cnt;
        /// <summary>
        /// Number of 8-byte records write decodes and prints; set by the caller, not by dataAdd.
        /// </summary>
        public int num_items;

        /// <summary>
        /// Does not clear raw_data; bytes from an earlier run stay until new chunks overwrite them
        /// from offset zero.
        /// </summary>
        public void Create(string str)
        {
            filename = str;
            wr_d_cnt = 0;
            notes = new note[32768];
        }
        /// <summary>
        /// Appends dat[shift..shift+len) at the current write position; a running total beyond
        /// 262144 bytes throws IndexOutOfRangeException. Example: chunks of 64 and 32 bytes land at
        /// offsets 0 and 64, leaving wr_d_cnt at 96.
        /// </summary>
        public void dataAdd(byte[] dat, int shift, int len)
        {
            for (int i = 0; i < len; i++)
            {
                raw_data[wr_d_cnt + i] = dat[i + shift];
            }
            wr_d_cnt += len; 
        }
        /// <summary>
        /// Finds the oldest record: among entries whose top two status bits are 10, returns the one
        /// with the smallest low-24-bit counter. Scanning runs from the last index down, and the
        /// &gt;= test lets lower indexes win ties. If no record qualifies it returns 0. Example:
        /// counters 500, 20, 300 at indexes 0–2 give 1.
        /// </summary>
        int findFirstNote()
        {
            int i = num_items, j = 0, n, s=0x00ffffff;
            do
            {
                i--;
                // Masking with 3 after the shift isolates bits 31 and 30 whatever the sign
                // extension brings in.
                if ((((notes[i].stat >> 30) & 3) == 2))
                {
                    n = notes[i].stat & 0x00ffffff;
                    if ((s >= n) && (notes[i].stat != 0))
                    {
                        s = n; j = i;
                    }
                }
            } while (i > 0);
            return j;
        }

        /// <summary>
        /// Reinterprets the 32 bits of dat as an IEEE 754 single, with no numeric conversion, and
        /// rounds to three decimals; 0x3F800000 gives 1.0 and 0x40490FDB gives 3.142.
        /// </summary>
        double IntToDouble(int dat)
        {
            // Convert the int to an array of bytes
            byte[] intBytes = System.BitConverter.GetBytes(dat);

            // Convert the array of bytes to a float
            float result = System.BitConverter.ToSingle(intBytes, 0);
            return Math.Round(result, 3);
        }

        /// <summary>
        /// Last sheet row written; write resets it to 0 so row 0 keeps the headers.
        /// </summary>
        static int row;
        /// <summary>
        /// Writes one row for record ind_n, shown as sequence number ind+1 and storage cell
        /// ind_n+1. Bits 30–24 of stat give the type and bits 23–0 the counter written under mHour.
        /// </summary>
        void print_note(int ind, int ind_n)
        {
            int type, t;

            type = (notes[ind_n].stat >> 24) & 0x7f;
            t = notes[ind_n].stat & 0x00ffffff;
            // Records whose type field is all ones are dropped without consuming a row, so the
            // Number column can show gaps.
            if (type == 127)
                return;
            row++;
            worksheet.Cells[row, 0] = new ExcelLibrary.SpreadSheet.Cell(ind + 1);
            worksheet.Cells[row, 1] = new ExcelLibrary.SpreadSheet.Cell(ind_n + 1);
            worksheet.Cells[row, 2] = new ExcelLibrary.SpreadSheet.Cell(type);
            worksheet.Cells[row, 4] = new ExcelLibrary.SpreadSheet.Cell(t);
            // Types without a case here, such as current value for channels 2–4, thresholds, over
            // and reserved codes, still get columns 0, 1, 2 and 4 but no label or value.
            switch (type)
            {
                case (int)arc.ARCHIVE_NO_MESSAGE:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("No mes"); break;
                case (int)arc.ARCHIVE_POWER_ON:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Power ON");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(notes[ind_n].val);
                    break;
                case (int)arc.ARCHIVE_CURRENT_VALUE:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Cur value"); break;
                case (int)arc.ARCHIVE_MAXIMUM_VALUE:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Max value");
                    // Maximum values and current-output calibration points are stored as float bit
                    // patterns and pass through IntToDouble; zero and power-on values are written
                    // as plain integers.
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(IntToDouble(notes[ind_n].val)); break;
                case (int)arc.ARCHIVE_MAXIMUM_VALUE_CHAN_2:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Max value C2");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(IntToDouble(notes[ind_n].val)); break;
                case (int)arc.ARCHIVE_MAXIMUM_VALUE_CHAN_3:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Max value C3");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(IntToDouble(notes[ind_n].val)); break;
                case (int)arc.ARCHIVE_MAXIMUM_VALUE_CHAN_4:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Max value C4");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(IntToDouble(notes[ind_n].val)); break;
                case (int)arc.ARCHIVE_SET_ZERO:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Calib Zero");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(notes[ind_n].val); break;
                case (int)arc.ARCHIVE_SET_ZERO_CHAN_2:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Calib Zero C2");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(notes[ind_n].val); break;
                case (int)arc.ARCHIVE_SET_ZERO_CHAN_3:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Calib Zero C3");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(notes[ind_n].val); break;
                case (int)arc.ARCHIVE_SET_ZERO_CHAN_4:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Calib Zero C4");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(notes[ind_n].val); break;
                case (int)arc.ARCHIVE_SET_CALIBR_CONST:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Calib Span");
                    // Splits the value into two 16-bit halves, low half in column 5 and high half
                    // in column 6; 0x00030002 gives 2 and 3.
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(notes[ind_n].val & 0x0000ffff);
                    worksheet.Cells[row, 6] = new ExcelLibrary.SpreadSheet.Cell((notes[ind_n].val >> 16) & 0x0000ffff); break;
                case (int)arc.ARCHIVE_SET_CALIBR_CONST_CHAN_2:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Calib Span C2");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(notes[ind_n].val & 0x0000ffff);
                    worksheet.Cells[row, 6] = new ExcelLibrary.SpreadSheet.Cell((notes[ind_n].val >> 16) & 0x0000ffff); break;
                case (int)arc.ARCHIVE_SET_CALIBR_CONST_CHAN_3:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Calib Span C3");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(notes[ind_n].val & 0x0000ffff);
                    worksheet.Cells[row, 6] = new ExcelLibrary.SpreadSheet.Cell((notes[ind_n].val >> 16) & 0x0000ffff); break;
                case (int)arc.ARCHIVE_SET_CALIBR_CONST_CHAN_4:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Calib Span C4");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(notes[ind_n].val & 0x0000ffff);
                    worksheet.Cells[row, 6] = new ExcelLibrary.SpreadSheet.Cell((notes[ind_n].val >> 16) & 0x0000ffff); break;
                case (int)arc.ARCHIVE_SET_IOUT_OFFSET:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Iout 4ma calib");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(IntToDouble(notes[ind_n].val)); break;
                case (int)arc.ARCHIVE_SET_IOUT_GAIN:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Iout 20ma calib");
                    worksheet.Cells[row, 5] = new ExcelLibrary.SpreadSheet.Cell(IntToDouble(notes[ind_n].val)); break;
                case (int)arc.ARCHIVE_FAIL:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Fail"); break;
                case (int)arc.ARCHIVE_MESSAGE:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("Message"); break;
                case (int)arc.ARCHIVE_WD_RESET:
                    worksheet.Cells[row, 3] = new ExcelLibrary.SpreadSheet.Cell("WD Reset"); break;
                case (int)arc.ARCHIVE_TEMPERATURA:
                    // Temperature records keep the type number and counter but get no label.
                    break;
            }
        }

        /// <summary>
        /// Must follow Create and the dataAdd calls, with num_items already set; the workbook is
        /// saved to the path given to Create.
        /// </summary>
        public void write()
        {
            int i, j;

            for (i = 0; i < num_items; i++)
            {
                // Each record is 8 little-endian bytes, 0–3 building stat and 4–7 building val;
                // bytes 01 00 00 83 give stat 0x83000001, whose top bits are 10, type 3 (maximum
                // value) and counter 1.
                notes[i].stat = raw_data[i * 8 + 0];
                notes[i].stat = notes[i].stat | raw_data[i * 8 + 1] << 8;
                notes[i].stat = notes[i].stat | raw_data[i * 8 + 2] << 16;
                notes[i].stat = notes[i].stat | (int)raw_data[i * 8 + 3] << 24;
                notes[i].val = raw_data[i * 8 + 4];
                notes[i].val = notes[i].val | raw_data[i * 8 + 5] << 8;
                notes[i].val = notes[i].val | raw_data[i * 8 + 6] << 16;
                notes[i].val = notes[i].val | raw_data[i * 8 + 7] << 24;
            }
            workbook = new ExcelLibrary.SpreadSheet.Workbook();
            worksheet = new ExcelLibrary.SpreadSheet.Worksheet("Журнал");
            for(i=0;i<100;i++)
                worksheet.Cells[i, 0] = new ExcelLibrary.SpreadSheet.Cell("");
            worksheet.Cells[0, 0] = new ExcelLibrary.SpreadSheet.Cell("Number");
            worksheet.Cells[0, 1] = new ExcelLibrary.SpreadSheet.Cell("Cell");
            worksheet.Cells[0, 2] = new ExcelLibrary.SpreadSheet.Cell("Type");
            // Column 2 holds the numeric type and column 3 its label, so both are headed Type;
            // column 6, used for the span's upper half, has no header.
            worksheet.Cells[0, 3] = new ExcelLibrary.SpreadSheet.Cell("Type");
            worksheet.Cells[0, 4] = new ExcelLibrary.SpreadSheet.Cell("mHour");
            worksheet.Cells[0, 5] = new ExcelLibrary.SpreadSheet.Cell("Value");

            // Starting at the oldest record and wrapping past the end prints the circular log in
            // time order; with 4 items and j = 2 the cells print as 3, 4, 1, 2 under Numbers 1–4.
            j = findFirstNote();
            row = 0;
            for (i = 0; i < num_items; i++)
            {
                print_note(i, j);
                if (j < (num_items - 1)) j++;
                else j = 0;
            }

            workbook.Worksheets.Add(worksheet);
            workbook.Save(filename);
        }
    }
}
