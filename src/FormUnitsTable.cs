/*
 * Shows and edits the device's unit settings kept in Program.hAtomConfig: a six-row table of
 * multipliers and decimal digits, main and second unit choice, measuring range with its decimals,
 * threshold 3, filter size, the info channel and the switch-to-mg value. The constructor and
 * tb_read_Click read registers through ModbusOperations, then updateTable unpacks their bit fields
 * into the controls. tb_write_Click and btn_write_2_Click pack control values back into register
 * words and write them. Excel import and export move only the grid's three numeric columns, so an
 * import reaches the device only after a later write.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ExcelLibrary.CompoundDocumentFormat;
using ExcelLibrary.SpreadSheet;
using ExcelLibrary.BinaryFileFormat;
using ExcelLibrary;

namespace AtomConfigurator
{
    public partial class FormUnitsTable : Form
    {
        public FormUnitsTable()
        {
            InitializeComponent();
            // The three reads fill Program.hAtomConfig before updateTable runs, because every
            // control value below is derived from it.
            ModbusOperations.readUnitsTable(ref Program.hAtomConfig);
            ModbusOperations.readValueHighMeausure_readLimit3Enable(ref Program.hAtomConfig);
            ModbusOperations.readGazTable(ref Program.hAtomConfig);
            
            if (Program.hAtomConfig.Config_Limit3_enable != 0)
            {
                cbLimit3.SelectedIndex = 1;
            }
            else
            {
                cbLimit3.SelectedIndex = 0;
            }

            this.updateTable();
            
            // The second-unit and info-channel groups stay editable only for configurations with
            // at most one channel, 0 included.
            if (Program.hAtomConfig.Config_NumberOfChannels <= 1)
            {
                groupUnit2.Enabled = true;
                groupInfoChan.Enabled = true;
            }
            else
            {
                groupUnit2.Enabled = false;
                groupInfoChan.Enabled = false;
            }

            
        }

        /// <summary>
        /// Rebuilds all controls from Program.hAtomConfig. Each diskret word holds two rows: the
        /// lower row in bits 0-3 (multiplier digit) and 4-7 (display digit), the upper row in bits
        /// 8-11 and 12-15. For example, diskret_1_2 = 0x3012 gives row 0 the digits 2 and 1, and
        /// row 1 the digits 0 and 3.
        /// </summary>
        private void updateTable()
        {
            // The six rows are re-added in lstUnits order, so row i always means unit i.
            // tb_write_Click and the Excel methods address rows by that index.
            dg_units.Rows.Clear();
            dg_units.Rows.Add(new object[]{lstUnits[0], 
                                    Program.hAtomConfig.UnitKoef[0],
                                    (Program.hAtomConfig.diskret_1_2 & 15),
                                    (Program.hAtomConfig.diskret_1_2>>(4)) & 15
                                    });

            dg_units.Rows.Add(new object[]{lstUnits[1], 
                                    Program.hAtomConfig.UnitKoef[1],
                                    (Program.hAtomConfig.diskret_1_2>>8) & 15,
                                    (Program.hAtomConfig.diskret_1_2>>8>>4) & 15
                                    });

            dg_units.Rows.Add(new object[]{lstUnits[2], 
                                    Program.hAtomConfig.UnitKoef[2],
                                    Program.hAtomConfig.diskret_3_4 & 15,
                                    (Program.hAtomConfig.diskret_3_4 >> 4) & 15
                                    });

            dg_units.Rows.Add(new object[]{lstUnits[3], 
                                    Program.hAtomConfig.UnitKoef[3],
                                    (Program.hAtomConfig.diskret_3_4>>8) & 15,
                                    (Program.hAtomConfig.diskret_3_4>>8>>4) & 15
                                    });

            dg_units.Rows.Add(new object[]{lstUnits[4], 
                                    Program.hAtomConfig.UnitKoef[4],
                                    Program.hAtomConfig.diskret_5_6 & 15,
                                    (Program.hAtomConfig.diskret_5_6 >> 4) & 15
                                    });

            dg_units.Rows.Add(new object[]{lstUnits[5], 
                                    Program.hAtomConfig.UnitKoef[5],
                                    (Program.hAtomConfig.diskret_5_6>>8) & 15,
                                    (Program.hAtomConfig.diskret_5_6>>8>>4) & 15
                                    });

            // Only units with a nonzero multiplier are offered, and unit_lst_idx[j] records which
            // table row the j-th combo entry stands for. If rows 0, 1 and 4 are nonzero, the
            // mapping starts 0, 1, 4. Entries past the last one keep their earlier values.
            cbUnit.Items.Clear();
            cbUnit2.Items.Clear();
            int j = 0;
            for (int i = 0; i < 6; i++)
            {
                if (uint.Parse(dg_units.Rows[i].Cells[1].Value.ToString()) != 0)
                {
                    cbUnit.Items.Add(lstUnits[i]);
                    cbUnit2.Items.Add(lstUnits[i]);
                    unit_lst_idx[j] = i;
                    j++;
                }
            }
            // Shift binds tighter than &, so this takes bits 4-6 of Config_Settings. The % 6 keeps
            // the index inside lstUnits: a code of 6 or 7 shows units 0 or 1.
            cbUnit.Text = lstUnits[(7 & Program.hAtomConfig.Config_Settings >> 4) % 6];

            cbUnit2.Text = lstUnits[(7 & Program.hAtomConfig.Config_Unit_2 >> 4) % 6];
           

            // Bit 0 of Config_Unit_2 is the second-unit enable flag. tb_write_Click sets it again
            // from chbUnit2.
            if ((Program.hAtomConfig.Config_Unit_2 & 1) == 1)
            {
                chbUnit2.CheckState = CheckState.Checked;
            }
            else
            {
                chbUnit2.CheckState = CheckState.Unchecked;
            }
            float ValueHighMeausur = 0;
            // Bits 8-9 of MeausureOptions give the decimal count d (0-3). The raw range is shown
            // divided by 10^d, so a raw 1234 with d = 2 appears as 12.34.
            int diskr_izmer = (Program.hAtomConfig.MeausureOptions & 0x300) >> 8;
            // Setting this value can fire diskrIzmer_ValueChanged, which rescales the old display
            // value. The next three lines then overwrite both the decimals and the value, so the
            // handler's result is discarded.
            diskrIzmer.Value = diskr_izmer;
            ValueHighMeausur = Convert.ToInt32(Math.Pow(10, diskr_izmer));
            ValueHighMeausure.DecimalPlaces = diskr_izmer;
            ValueHighMeausure.Value = (decimal)(Program.hAtomConfig.ValueHighMeausure / ValueHighMeausur);
            
            FilterSize.Value = (decimal)(Program.hAtomConfig.FilterParam & 0xff);
           
            #region инфо канал

            if (Program.hAtomConfig.Config_InfoChan_Enable != 0)
                chbInfCh_en.CheckState = CheckState.Checked;
            else
                chbInfCh_en.CheckState = CheckState.Unchecked;

            int diskr_izmer_infCh = Program.hAtomConfig.Config_InfoChan_Diskreet & 3;
            numDiskrInfoChan.Value = diskr_izmer_infCh;
            nInfoChKoef.DecimalPlaces = diskr_izmer_infCh;
            int koef_infCh = Convert.ToInt32(Math.Pow(10, diskr_izmer_infCh));
            // Dividing by a float keeps the fraction: a raw 15 with one decimal shows as 1.5.
            nInfoChKoef.Value = (decimal)(Program.hAtomConfig.Config_InfoChan_koef / (float)koef_infCh);

            int diskr_izmer_infChDispl = Program.hAtomConfig.Config_InfoChan_DiskreetDisplay & 3;
            numDiskrInfoChanDispl.Value = diskr_izmer_infChDispl;

            tbInfoChGazText.Text = Utils.shortArrToAscii_Subscript(Program.hAtomConfig.Config_InfoChan_GazName);
            #endregion

            // Switch To Mg
            if ((Program.hAtomConfig.Config_ID >> 8) == 34 && (7 & Program.hAtomConfig.Config_Settings >> 4) == 3)
            {
                groupSwitchToMg.Enabled = true;

                if (Program.hAtomConfig.Config_SwitchToMg_Enable != 0)
                    chbSwitchToMgEnable.CheckState = CheckState.Checked;
                else
                    chbSwitchToMgEnable.CheckState = CheckState.Unchecked;

                // The value's decimals come from bits 8-9 of Config_Settings, which tb_write_Click
                // fills from the main unit's display digit.
                int diskr_izmer_switchToMg = (Program.hAtomConfig.Config_Settings & 0x300) >> 8;
                double koef_switchToMg = Math.Pow(10, diskr_izmer_switchToMg);
                SwitchToMgValue.DecimalPlaces = diskr_izmer_switchToMg;
                SwitchToMgValue.Value = (decimal)((float)Program.hAtomConfig.Config_SwitchToMg_Value / koef_switchToMg);

            }
            else
            {
                groupSwitchToMg.Enabled = false;
                chbSwitchToMgEnable.CheckState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// The order is fixed: the position in this list is the grid row, the unit code in bits 4-6
        /// of the settings words and the Excel row minus one.
        /// </summary>
        static public List<String> lstUnits = new List<String>(new string[] { "%об.д", " ppm ", " ppb ", "%НКПР", "мг/м3", "мкг/м3" });

        /// <summary>
        /// Maps combo positions to table rows. updateTable fills it and tb_write_Click reads it. It
        /// is only as current as the last updateTable call.
        /// </summary>
        public int[] unit_lst_idx = new int[6];

        /// <summary>
        /// Kept as a field so the finally block in ImportFromExcel can close it.
        /// </summary>
        ExcelLibrary.CompoundDocumentFormat.CompoundDocument doc;

        /// <summary>
        /// Rereads inputs, config, units table, range and threshold 3 from the device, then redraws
        /// every control, discarding unsaved edits.
        /// </summary>
        private void tb_read_Click(object sender, EventArgs e)
        {
            ModbusOperations.readInputValues(ref Program.hAtomConfig, ref Program.hSensor, ref Program.hMipex);
            ModbusOperations.readConfigValues(ref Program.hAtomConfig);
            ModbusOperations.readUnitsTable(ref Program.hAtomConfig);
            ModbusOperations.readValueHighMeausure_readLimit3Enable(ref Program.hAtomConfig);
            cbLimit3.SelectedIndex = Program.hAtomConfig.Config_Limit3_enable != 0 ? 1 : 0;
            this.updateTable();
        }

        /// <summary>
        /// Writes three register groups in order: units table, main unit word, second unit word,
        /// then the info-channel and switch-to-mg block. Grid cells must parse as uint, or
        /// uint.Parse throws before any write.
        /// </summary>
        private void tb_write_Click(object sender, EventArgs e)
        {
            ushort[] ba = new ushort[9];
            ushort[] baInfChan_SwitchToMg = new ushort[12];
            ushort unitKoef;

            for (int i = 0; i < 6; i++)
            {
                // The cast keeps only the low 16 bits, so a typed 70000 is stored as 4464.
                Program.hAtomConfig.UnitKoef[i] = (ushort)uint.Parse(dg_units.Rows[i].Cells[1].Value.ToString());
            }

            // Each digit is masked to 0-3 and placed in its nibble, the inverse of the unpacking
            // in updateTable. Row 0 with digits 2 and 1 plus row 1 with 0 and 3 packs to 0x3012.
            unitKoef = (ushort)((uint.Parse(dg_units.Rows[0].Cells[2].Value.ToString())) & 3);
            unitKoef |= (ushort)((uint.Parse(dg_units.Rows[0].Cells[3].Value.ToString()) & 3) << 4);
            unitKoef |= (ushort)((uint.Parse(dg_units.Rows[1].Cells[2].Value.ToString()) & 3) << 8);
            unitKoef |= (ushort)((uint.Parse(dg_units.Rows[1].Cells[3].Value.ToString()) & 3) << 12);
            Program.hAtomConfig.diskret_1_2 = unitKoef;

            unitKoef = (ushort)((uint.Parse(dg_units.Rows[2].Cells[2].Value.ToString())) & 3);
            unitKoef |= (ushort)((uint.Parse(dg_units.Rows[2].Cells[3].Value.ToString()) & 3) << 4);
            unitKoef |= (ushort)((uint.Parse(dg_units.Rows[3].Cells[2].Value.ToString()) & 3) << 8);
            unitKoef |= (ushort)((uint.Parse(dg_units.Rows[3].Cells[3].Value.ToString()) & 3) << 12);
            Program.hAtomConfig.diskret_3_4 = unitKoef;

            unitKoef = (ushort)((uint.Parse(dg_units.Rows[4].Cells[2].Value.ToString())) & 3);
            unitKoef |= (ushort)((uint.Parse(dg_units.Rows[4].Cells[3].Value.ToString()) & 3) << 4);
            unitKoef |= (ushort)((uint.Parse(dg_units.Rows[5].Cells[2].Value.ToString()) & 3) << 8);
            unitKoef |= (ushort)((uint.Parse(dg_units.Rows[5].Cells[3].Value.ToString()) & 3) << 12);
            Program.hAtomConfig.diskret_5_6 = unitKoef;

            // Register block layout: six multipliers followed by the three packed digit words,
            // nine words in all.
            for (int i = 0; i < 6; i++)
            {
                ba[i] = Program.hAtomConfig.UnitKoef[i];
            }
            ba[6] = Program.hAtomConfig.diskret_1_2;
            ba[7] = Program.hAtomConfig.diskret_3_4;
            ba[8] = Program.hAtomConfig.diskret_5_6;

            ModbusOperations.writeUnitsTable(ba);

            // SelectedIndex is -1 when nothing is selected, so any out-of-range index falls back
            // to the first combo entry before being mapped to its table row.
            int idx = cbUnit.SelectedIndex;
            if (idx < 0 || idx > 5) idx = 0;
            idx = unit_lst_idx[idx] % 6;
            // Only bits 13-15 survive. Bits 4-6 get the unit code and bits from 8 up get that
            // row's display digit, which the switch-to-mg scaling below then reads back.
            Program.hAtomConfig.Config_Settings &= (0xE000);
            Program.hAtomConfig.Config_Settings |= (ushort)(idx << 4);
            Program.hAtomConfig.Config_Settings |= (ushort)((uint.Parse(dg_units.Rows[idx].Cells[3].Value.ToString())) << 8);

            ModbusOperations.writeUnit(Program.hAtomConfig.Config_Settings);

            idx = cbUnit2.SelectedIndex;
            if (idx < 0 || idx > 5) idx = 0;
            idx = unit_lst_idx[idx] % 6;

            // Config_Unit_2 is rebuilt from zero, so earlier bits in it are dropped. Its layout
            // mirrors Config_Settings.
            Program.hAtomConfig.Config_Unit_2 = (ushort)(idx << 4);

            Program.hAtomConfig.Config_Unit_2 |= (ushort)((uint.Parse(dg_units.Rows[idx].Cells[3].Value.ToString())) << 8);

            // An enabled info channel forces the second unit off, so bit 0 stays clear whenever
            // chbInfCh_en is checked.
            if (chbInfCh_en.CheckState == CheckState.Checked)
            {
                chbUnit2.CheckState = CheckState.Unchecked;
            }

            if (chbUnit2.CheckState == CheckState.Checked)
            {
                Program.hAtomConfig.Config_Unit_2 |= 0x1;
            }

            ModbusOperations.writeUnit2(Program.hAtomConfig.Config_Unit_2);

            #region инфо канал

            // Words 0-7 (16 bytes) of the block hold the gas name as returned by
            // Utils.AsciiToShortArr.
            Buffer.BlockCopy(Utils.AsciiToShortArr(tbInfoChGazText.Text), 0, baInfChan_SwitchToMg, 0, 16);

            

            if (chbInfCh_en.CheckState == CheckState.Checked)
                baInfChan_SwitchToMg[8] = 1;
            else
                baInfChan_SwitchToMg[8] = 0;

            // Word 8 packs the enable flag in bit 0, the coefficient decimals in bits 8-9 and the
            // display decimals in bits 12-13, matching what updateTable unpacks.
            baInfChan_SwitchToMg[8] |= (ushort)(((ushort)numDiskrInfoChan.Value & 3) << 8);
            baInfChan_SwitchToMg[8] |= (ushort)(((ushort)numDiskrInfoChanDispl.Value & 3) << 12);


            int diskr_izmer_infCh = (int)numDiskrInfoChan.Value & 3;
            int koef_infCh = (int)Math.Pow(10, diskr_izmer_infCh);
            // Adding 0.5 rounds the scaled coefficient to the nearest integer: 1.5 with one
            // decimal is stored as 15.
            baInfChan_SwitchToMg[9] = (ushort)(0.5 + (float)nInfoChKoef.Value * koef_infCh);


            #endregion
            #region Switch To Mg

            if (chbSwitchToMgEnable.CheckState == CheckState.Checked)
                baInfChan_SwitchToMg[10] = 1;
            else
                baInfChan_SwitchToMg[10] = 0;

            // This uses Config_Settings as just rebuilt above, so the scale follows the main
            // unit's new display digit, not the value read from the device.
            int diskr_izmer_switchToMg = (Program.hAtomConfig.Config_Settings & 0x300) >> 8;
            double koef_switchToMg = Math.Pow(10, diskr_izmer_switchToMg);
            baInfChan_SwitchToMg[11] = (ushort)(0.5 + (float)SwitchToMgValue.Value * koef_switchToMg);

            #endregion

            ModbusOperations.writeInfoChanAndSwitchToMgParam(baInfChan_SwitchToMg);
        }

        //для вывода данных в Excel 

        void ExportToExcel()
        {
            // Builds a sheet with a header row and one row per unit in lstUnits order. The file is
            // written only if the save dialog returns OK; any exception is shown in a message box.
            Workbook wb = new Workbook();
            Worksheet ws = new Worksheet("Unit коэффициенты");
            try
            {
                ws.Cells[0, 0] = new Cell("");
                ws.Cells[0, 1] = new Cell("Множитель");
                ws.Cells[0, 2] = new Cell("Дискр. мн.");
                ws.Cells[0, 3] = new Cell("Дискр. экран");
                for (int i = 0; i < 6; i++)
                {
                    ws.Cells[i + 1, 0] = new Cell(lstUnits[i]);
                    // Multipliers go out as int, so 40000 is saved as 40000.
                    ws.Cells[i + 1, 1] = new Cell((int)uint.Parse(dg_units.Rows[i].Cells[1].Value.ToString()));
                    // Decimal digits are written as short, next to the int multiplier column.
                    ws.Cells[i + 1, 2] = new Cell((short)uint.Parse(dg_units.Rows[i].Cells[2].Value.ToString()));
                    ws.Cells[i + 1, 3] = new Cell((short)uint.Parse(dg_units.Rows[i].Cells[3].Value.ToString()));
                }

                wb.Worksheets.Add(ws);

                SaveFileDialog SD = new SaveFileDialog();
                SD.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*";
                SD.FilterIndex = 1;
                if (SD.ShowDialog() == DialogResult.OK)
                {
                    wb.Save(SD.FileName);
                    MessageBox.Show("Таблица сохранена");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Reads the first worksheet of an .xls file and copies columns 1-3 of rows 1-6 into the
        /// grid. The unit-name column is ignored, so the file's rows must follow lstUnits order.
        /// Values are not checked here; tb_write_Click parses them later.
        /// </summary>
        void ImportFromExcel()
        {

            OpenFileDialog OD = new OpenFileDialog();
            OD.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*";
            if (OD.ShowDialog() != DialogResult.OK)
                return;
            string fileName = OD.FileName;

            try
            {
                doc = CompoundDocument.Open(fileName);

                //Извлекаем Workbook
                byte[] Workbook_Stream = doc.GetStreamData("Workbook");
                // The return still runs the finally block, so the opened document is closed.
                if (Workbook_Stream == null)
                {
                    MessageBox.Show("Ошибка открытия потока");
                    return;
                }
                // Раскодируем данные
            Workbook workbook = WorkbookDecoder.Decode(new System.IO.MemoryStream(Workbook_Stream));
            Worksheet worksheet = workbook.Worksheets[0];

            Cell cell;
                for (int r = 0; r < 6; r++)
                {
                    Row row = worksheet.Cells.GetRow(r + 1);
                    cell = row.GetCell(1); dg_units.Rows[r].Cells[1].Value = cell.Value;
                    cell = row.GetCell(2); dg_units.Rows[r].Cells[2].Value = cell.Value;
                    cell = row.GetCell(3); dg_units.Rows[r].Cells[3].Value = cell.Value;
                }
                MessageBox.Show("Таблица загружена");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (doc != null)
                    doc.Close();
            }
        }
        private void tb_export_Click(object sender, EventArgs e)
        {
            ExportToExcel();
        }

        private void tb_import_Click(object sender, EventArgs e)
        {
            ImportFromExcel();
        }

        /// <summary>
        /// Writes the measuring range, threshold 3 and filter size. The decimal count is sent as d
        /// &lt;&lt; 8, the same bits 8-9 that updateTable reads from MeausureOptions.
        /// </summary>
        private void btn_write_2_Click(object sender, EventArgs e)
        {
            int diskr_izmer = (int)diskrIzmer.Value;

            ValueHighMeausure.DecimalPlaces = (int)diskrIzmer.Value;
            int diskr_value = Convert.ToInt32(Math.Pow(10, diskr_izmer));
            ushort diskr = (ushort)(diskr_izmer << 8);
            // A range that would overflow one register is clamped to the largest representable
            // value. With d = 1, 7000.0 scales to 70000, so the field becomes 6553.5.
            if ((uint)(ValueHighMeausure.Value * diskr_value) > 65535)
            {
                ValueHighMeausure.Value = (decimal)(65535.0 / diskr_value);
            }
            // Adding 0.5 rounds to nearest, as for the info-channel coefficient: 1.17 at d = 2 is 117.
            ModbusOperations.writeValueHighMeausure((ushort)(0.5 + (float)ValueHighMeausure.Value * diskr_value), diskr);
            // The combo index is the flag itself: 0 for off, 1 for on.
            ModbusOperations.writeLimit3_enable((ushort)cbLimit3.SelectedIndex);
            ModbusOperations.writeFilterParam((ushort)((int)FilterSize.Value & 0xFF));
        }

        /// <summary>
        /// Keeps the raw integer and moves only the decimal point. 12.34 at two decimals is raw
        /// 1234; switching to three decimals shows 1.234. A result above Maximum leaves the value
        /// unchanged.
        /// </summary>
        private void diskrIzmer_ValueChanged(object sender, EventArgs e)
        {
            float num = (float)ValueHighMeausure.Value * (int)(Math.Pow(10, ValueHighMeausure.DecimalPlaces));
            ValueHighMeausure.DecimalPlaces = (int)diskrIzmer.Value;
            decimal newValue = (decimal)(num / Math.Pow(10, (int)diskrIzmer.Value));
            if (newValue <= ValueHighMeausure.Maximum)
                ValueHighMeausure.Value = newValue;
        }

        /// <summary>
        /// Same rescaling as diskrIzmer_ValueChanged, for the info-channel coefficient. 65536 and
        /// above are not applied.
        /// </summary>
        private void Diskr_InfoChan_ValueChanged(object sender, EventArgs e)
        {
            float num = (float)nInfoChKoef.Value * (int)(Math.Pow(10, nInfoChKoef.DecimalPlaces));
        
            nInfoChKoef.DecimalPlaces = (int)numDiskrInfoChan.Value;

            decimal dtm = (decimal)(num / Math.Pow(10, (int)numDiskrInfoChan.Value));
            if(dtm<65536)
                nInfoChKoef.Value = dtm;
        }

        
        
    }

}
