/*
 * Shows the connected device's settings and live readings on the main form, using the values held
 * in Program.hAtomConfig and Program.hSensor. UpdateOperDeviceValues decodes packed bit fields
 * (range divisor, unit index, version bytes, feature-disable flags) and writes formatted text into
 * labels, the mode button and fixed rows of dataGridView_device. FLAG_RENTARO_USER picks between a
 * longer grid layout, reaching row 29 with ADC and sensor-parameter rows, and a shorter one
 * reaching row 20. A row index therefore only has meaning within its branch. Any exception stops
 * the update part way and is logged with its stack trace.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using AtomConfigurator.Properties;

namespace AtomConfigurator
{
    /// <summary>
    /// Main view form, derived from Form
    /// </summary>
    public partial class FormMainView : Form
    {
        /// <summary>
        /// Rebuilds every device field in one pass from the current configuration snapshot. Rows
        /// are addressed by fixed index, so the grid must already hold enough rows in the order
        /// this method assumes, or an index error ends the update.
        /// </summary>
        private void UpdateOperDeviceValues()
        {
            try
            {
                float div = 0;

                // Bits 8 and 9 of Config_Settings give a decimal scale from 0 to 3. Example:
                // 0x0245 & 0x0300 = 0x0200, shifted right by 8 gives 2, so div is 100 and a raw
                // 1234 later shows as 12.34.
                int range = (Program.hAtomConfig.Config_Settings & 0x0300) >> 8;

                switch (range)
                {
                    case 0:
                        div = 1.0f;
                        break;
                    case 1:
                        div = 10.0f;
                        break;
                    case 2:
                        div = 100.0f;
                        break;
                    case 3:
                        div = 1000.0f;
                        break;
                    default:
                        div = -1.0f;
                        break;
                }

                // Called before HW_info is read, so whatever it prepares is in place for the two
                // hardware labels below.
                parseVersion();

                // The hardware number is split into dotted groups from the right. Example: 1020304
                // becomes "10203.04" after the first insert, then "102.03.04" after the second. A
                // value with three to five digits gets one dot, as 305 becomes "3.05", and one or
                // two digits stay as they are.
                label_hwdat.Text = HW_info[0].ToString();

                if (label_hwdat.Text.Length > 2)
                {
                    label_hwdat.Text = label_hwdat.Text.Insert(label_hwdat.Text.Length - 2, ".");
                }

                // This check runs after the first dot is inserted, so the length already counts
                // that dot.
                if (label_hwdat.Text.Length > 5)
                {
                    label_hwdat.Text = label_hwdat.Text.Insert(label_hwdat.Text.Length - 5, ".");
                }

                label_hwsens.Text = HW_info[1].ToString();

                if (label_hwsens.Text.Length > 2)
                {
                    label_hwsens.Text = label_hwsens.Text.Insert(label_hwsens.Text.Length - 2, ".");
                }

                if (label_hwsens.Text.Length > 5)
                {
                    label_hwsens.Text = label_hwsens.Text.Insert(label_hwsens.Text.Length - 5, ".");
                }

                // On a little-endian machine byte 1 is bits 8 to 15 and byte 0 is bits 0 to 7.
                // Example: 0x0206 with build 8 gives "2.6.8". The minor number is not padded here,
                // unlike the comparison string built further down.
                string sw_version = BitConverter.GetBytes(Program.hAtomConfig.Input_Version_Software)[1].ToString() + "." +
                        BitConverter.GetBytes(Program.hAtomConfig.Input_Version_Software)[0].ToString() + "."
                    + Program.hAtomConfig.Input_Version_Build.ToString();

                // Both group boxes are hidden on every refresh. Nothing in this method shows them
                // again.
                groupBox_mod2.Visible = false;
                groupBox_Unit.Visible = false;

                label_swdat.Text = sw_version;
                label_swsens.Text = BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Version_Software)[1].ToString() + "." +
                    BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Version_Software)[0].ToString() + "."
                + Program.hAtomConfig.Input_Sensor_Version_Build.ToString();

                //added to Data Grid Table
                dataGridView_device.Rows[0].Cells[1].Value = string.Format("{0:x4}" + " ",Program.hAtomConfig.Input_DeviceID);
                // The serial number is assembled from its high and low 16-bit halves.
                dataGridView_device.Rows[1].Cells[1].Value = BitOperations.ShortsToInteger(Program.hAtomConfig.Input_Serial_Hi, Program.hAtomConfig.Input_Serial_Lo);
                dataGridView_device.Rows[2].Cells[1].Value = sw_version;
                // The low byte of Config_SensorType is an index into listGasType. An index past
                // the end of the list throws and ends the update.
                dataGridView_device.Rows[3].Cells[1].Value = Utils.listGasType.ElementAt(BitConverter.GetBytes(Program.hAtomConfig.Config_SensorType)[0]);

                // Bit 2 (value 4) of Config_Unit_2 forces the mg/m3 label. Otherwise bits 4 to 7
                // of Config_Settings index listUnits, so 0x0245 selects entry 4.
                if ((Program.hAtomConfig.Config_Unit_2 & 4) > 0)
                {
                    dataGridView_device.Rows[4].Cells[1].Value = "мг/м3";
                }
                else
                {
                    dataGridView_device.Rows[4].Cells[1].Value = Utils.listUnits.ElementAt((Program.hAtomConfig.Config_Settings & 0x00F0) >> 4);
                }

                // Shows the raw divisor (1, 10, 100 or 1000) rather than a description of the
                // range.
                dataGridView_device.Rows[5].Cells[1].Value = div;
                // The upper byte of Config_Unit_2 is a power of ten for the measuring range.
                // Example: 0x0204 gives 10^2 = 100, so a range of 5000 shows as 50 mg/m3.
                float divTwo  = (float)Math.Pow(10, (Program.hAtomConfig.Config_Unit_2 >> 8));

                // The unit is read back from row 4 as text. The threshold rows and the mg/m3 check
                // below depend on that text.
                string unit = (dataGridView_device.Rows[4].Cells[1].Value).ToString();

                // A set DISABLE_HiRange bit marks the measuring-range row as unsupported and greys
                // it out. Thresholds are shown in both cases.
                if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_HiRange) == 1)
                {
                    // The float quotient is cast to decimal, which keeps at most seven significant
                    // digits, so 1234 / 100 shows as 12.34 rather than a long binary fraction.
                    dataGridView_device.Rows[6].Cells[1].Value = (decimal)((Program.hAtomConfig.Config_ValueLow) / div) + " " + unit;
                    dataGridView_device.Rows[7].Cells[1].Value = (decimal)((Program.hAtomConfig.Config_ValueHigh) / div) + " " + unit;
                    dataGridView_device.Rows[8].Cells[1].Value = "Не поддерживается в этой версии прибора";
                    dataGridView_device.Rows[8].Cells[1].Style.ForeColor = Color.Gray;
                }
                else
                {
                    dataGridView_device.Rows[6].Cells[1].Value = (decimal)((Program.hAtomConfig.Config_ValueLow) / div) + " " + unit;
                    dataGridView_device.Rows[7].Cells[1].Value = (decimal)((Program.hAtomConfig.Config_ValueHigh) / div) + " " + unit;
                    // The range uses divTwo from Config_Unit_2, not div from Config_Settings, and
                    // is always labelled mg/m3 whatever unit row 4 shows.
                    dataGridView_device.Rows[8].Cells[1].Value = ((decimal)(Program.hAtomConfig.Config_RangeMeasure / divTwo)).ToString() + " мг/м3";
                    dataGridView_device.Rows[8].Cells[1].Style.ForeColor = Color.Black;
                }

                // This string comparison must match, character for character, the text written to
                // row 4, either the literal above or the listUnits entry.
                if (unit == "мг/м3")
                {
                    // In mg/m3 mode row 7 is overwritten, in either branch above, with a 32-bit
                    // value combined from two 16-bit halves. Example: Hi 1 and Lo 34464 give
                    // 100000, which shows as 1000 when div is 100.
                    dataGridView_device.Rows[7].Cells[1].Value = (decimal)(((Program.hAtomConfig.Input_Conc_mg_Hi<<16 | Program.hAtomConfig.Input_Conc_mg_Lo) / div)) + " " + unit;
                }

                string status_str = string.Empty;

                // Bit 0 is skipped. Each set bit from 1 to 15 adds its listStatus text on its own
                // line, and the string stays empty when none is set. Example: 0x0006 adds entries
                // 1 and 2.
                for (byte i = 1; i < 16; i++)
                {
                    if (BitOperations.getBit(Program.hAtomConfig.Input_State_Lo, i) == 1)
                    {
                        status_str = status_str + Utils.listStatus.ElementAt(i) + "\n";
                    }
                }

                // The extended layout moves current, status and temperature rows from 9 to 12 down
                // to 18 to 21, so that rows 9 and 10 can hold ADC values.
                if (FLAG_RENTARO_USER)
                {
                    // For sensor type 10 the ADC values are narrowed to a signed 16-bit number. In
                    // C#'s default unchecked context a raw 65526 then shows as -10.
                    if ((BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Type)[1]) == 10)
                    {
                        dataGridView_device.Rows[9].Cells[1].Value = (Int16) Program.hSensor.ADC_Lo;
                        dataGridView_device.Rows[10].Cells[1].Value = (Int16) Program.hSensor.ADC_Hi;
                    }
                    else
                    {
                        dataGridView_device.Rows[9].Cells[1].Value = Program.hSensor.ADC_Lo;
                        dataGridView_device.Rows[10].Cells[1].Value = Program.hSensor.ADC_Hi;
                    }

                    // Rows 11 to 17 describe sensor parameters that are decoded only for sensor
                    // type 1. For other types they are greyed out and marked unused.
                    if ((BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Type)[1]) == (byte)1)
                    {
                        dataGridView_device.Rows[11].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView_device.Rows[12].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView_device.Rows[13].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView_device.Rows[14].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView_device.Rows[15].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView_device.Rows[16].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView_device.Rows[17].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;

                        // Only an exact 0x01 in the low byte counts as on. Any other value shows
                        // as off.
                        if (BitConverter.GetBytes(Program.hAtomConfig.Config_Mode_FET)[0] == 0x01)
                        {
                            dataGridView_device.Rows[11].Cells[1].Value = "Включен";
                        }
                        else
                        {
                            dataGridView_device.Rows[11].Cells[1].Value = "Выключен";
                        }


                        // The masks bound the indexes, 0 to 7 into listKy and 0 to 3 into listRn.
                        // Those lists need that many entries, or ElementAt throws.
                        dataGridView_device.Rows[12].Cells[1].Value = Utils.listKy.ElementAt((BitConverter.GetBytes(Program.hAtomConfig.Config_Ky_Rn)[0] & 0x07 )); //& 00000111
                        dataGridView_device.Rows[13].Cells[1].Value = Utils.listRn.ElementAt((BitConverter.GetBytes(Program.hAtomConfig.Config_Ky_Rn)[1] & 0x03));  //00000011

                        // A zero low byte means a negative bias. The magnitude index is the low
                        // nibble of byte 1, folded by % 14 into 0 to 13, so 14 maps to 0 and 15 to
                        // 1.
                        if ((BitConverter.GetBytes(Program.hAtomConfig.Config_Bias)[0] == 0))
                        {
                            dataGridView_device.Rows[14].Cells[1].Value = "- " + Utils.listBias.ElementAt((((BitConverter.GetBytes(Program.hAtomConfig.Config_Bias)[1]) & 0x0F) % 14)); // & 00001111
                        }
                        else
                        {
                            dataGridView_device.Rows[14].Cells[1].Value = "+ " + Utils.listBias.ElementAt((((BitConverter.GetBytes(Program.hAtomConfig.Config_Bias)[1]) & 0x0F) % 14)); // & 00001111
                        }

                        // A zero low byte means an internal source and any other value means an
                        // external one. Byte 1, masked to 0 to 3, picks the listIntZ entry below.
                        if (BitConverter.GetBytes(Program.hAtomConfig.Config_Source_IntZ)[0] == 0)
                        {
                            dataGridView_device.Rows[15].Cells[1].Value = "Внутренний";
                        }
                        else
                        {
                            dataGridView_device.Rows[15].Cells[1].Value = "Внешний";
                        }

                        dataGridView_device.Rows[16].Cells[1].Value = Utils.listIntZ.ElementAt(((BitConverter.GetBytes(Program.hAtomConfig.Config_Source_IntZ)[1]) & 0x03));
                        // Three bits give 0 to 7, and % 6 folds 6 and 7 back to 0 and 1, so the
                        // index always falls within the first six listMode entries.
                        dataGridView_device.Rows[17].Cells[1].Value = Utils.listMode.ElementAt((((BitConverter.GetBytes(Program.hAtomConfig.Config_Mode_FET)[1]) & 0x07) % 6));
                    }
                    else
                    {
                        dataGridView_device.Rows[11].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView_device.Rows[12].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView_device.Rows[13].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView_device.Rows[14].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView_device.Rows[15].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView_device.Rows[16].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView_device.Rows[17].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;

                        dataGridView_device.Rows[11].Cells[1].Value = "Не используется";
                        dataGridView_device.Rows[12].Cells[1].Value = "Не используется";
                        dataGridView_device.Rows[13].Cells[1].Value = "Не используется";
                        dataGridView_device.Rows[14].Cells[1].Value = "Не используется";
                        dataGridView_device.Rows[15].Cells[1].Value = "Не используется";
                        dataGridView_device.Rows[16].Cells[1].Value = "Не используется";
                        dataGridView_device.Rows[17].Cells[1].Value = "Не используется";
                    }

                    // Output current is stored in hundredths of a milliamp, so 1234 shows as
                    // "12.34 мА".
                    dataGridView_device.Rows[18].Cells[1].Value = (Program.hAtomConfig.Input_I_out / 100.0f) + " мА";
                    dataGridView_device.Rows[19].Cells[1].Value = status_str;

                    // A set isOptosense bit means temperatures arrive in hundredths of a degree,
                    // otherwise in tenths. Example: 2350 and 235 both show 23.5.
                    if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.isOptosense) == 1)
                    {
                        dataGridView_device.Rows[20].Cells[1].Value = Program.hAtomConfig.Input_Temp / 100.0f;
                        dataGridView_device.Rows[21].Cells[1].Value = Program.hAtomConfig.Input_Sensor_Temp / 100.0f;
                    }
                    else
                    {
                        dataGridView_device.Rows[20].Cells[1].Value = Program.hAtomConfig.Input_Temp / 10.0f;
                        dataGridView_device.Rows[21].Cells[1].Value = Program.hAtomConfig.Input_Sensor_Temp / 10.0f;
                    }
                    // Casting the type byte to the enum means a value with no named member prints
                    // as its number.
                    dataGridView_device.Rows[22].Cells[1].Value = ((Utils.eSensorType)BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Type)[1]).ToString();
                    dataGridView_device.Rows[23].Cells[1].Value = Utils.listGasType.ElementAt(BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Type)[0]) + " " + Utils.shortArrToAscii_Subscript(Program.hAtomConfig.Config_GasName);

                    // The string is built with the current culture's decimal separator so that
                    // float.Parse also works where the separator is a comma. The minor number takes
                    // two digits, so 2.10 stays above 2.7. Example: 0x0206 becomes "2.06" or
                    // "2,06", and parses to 2.06.
                    Char decimalSeparator = (Thread.CurrentThread.CurrentCulture.NumberFormat).NumberDecimalSeparator[0];
                    sw_version = BitConverter.GetBytes(Program.hAtomConfig.Input_Version_Software)[1].ToString() + decimalSeparator + BitConverter.GetBytes(Program.hAtomConfig.Input_Version_Software)[0].ToString("D2");

                    // float.Parse uses the current culture, the same one whose separator built the
                    // string, so the pair stays consistent. A parse failure would fall into the
                    // catch below.
                    float sw_version_of_program = float.Parse(sw_version);
                    // The BLE panel appears for firmware 2.06 from build 8 on, and for 2.07 and
                    // later. This method only ever shows the panel, so once shown it stays
                    // visible. The check runs only in the extended layout.
                    if ((sw_version_of_program == 2.06f && Program.hAtomConfig.Input_Version_Build >= 8) || (sw_version_of_program >= 2.07f))
                    {
                        BLE_panel.Visible = true;
                    }

                    // Current concentration, scaled by the same div as the thresholds.
                    dataGridView_device.Rows[24].Cells[1].Value = (Program.hAtomConfig.Input_Conc / div) + " " + unit;
                    // The sensor state is shown as four hex digits, for example 0x1A as "001a".
                    dataGridView_device.Rows[25].Cells[1].Value = string.Format("{0:x4}", Program.hAtomConfig.Input_Sensor_State)+" ";
                    dataGridView_device.Rows[26].Cells[1].Value = BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Version_Software)[1].ToString() + "." +
                    BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Version_Software)[0].ToString() + "." + Program.hAtomConfig.Input_Sensor_Version_Build.ToString();
                    dataGridView_device.Rows[27].Cells[1].Value = Program.hAtomConfig.Input_Sensor_Version_Build;
                    dataGridView_device.Rows[28].Cells[1].Value = Program.hAtomConfig.Input_Sensor_LevelConnect.ToString() + "%";
                    // The scale coefficient is stored in hundredths, so 150 shows as 1.5.
                    dataGridView_device.Rows[29].Cells[1].Value = Program.hAtomConfig.Config_KoeffScale_Sensor / 100.0f;
                }
                else
                {
                    // The short layout has no ADC or sensor-parameter rows, so current, status and
                    // temperatures take rows 9 to 12.
                    dataGridView_device.Rows[9].Cells[1].Value = (Program.hAtomConfig.Input_I_out / 100.0f) + " мА";
                    dataGridView_device.Rows[10].Cells[1].Value = status_str;

                    if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.isOptosense) == 1)
                    {
                        dataGridView_device.Rows[11].Cells[1].Value = Program.hAtomConfig.Input_Temp / 100.0f;
                        dataGridView_device.Rows[12].Cells[1].Value = Program.hAtomConfig.Input_Sensor_Temp / 100.0f;
                    }
                    else
                    {
                        dataGridView_device.Rows[11].Cells[1].Value = Program.hAtomConfig.Input_Temp / 10.0f;
                        dataGridView_device.Rows[12].Cells[1].Value = Program.hAtomConfig.Input_Sensor_Temp / 10.0f;
                    }

                    // The remaining rows here sit at indexes 13 to 20, nine lower than the
                    // matching rows of the extended layout.
                    dataGridView_device.Rows[13].Cells[1].Value = ((Utils.eSensorType)BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Type)[1]).ToString();
                    dataGridView_device.Rows[14].Cells[1].Value = Utils.listGasType.ElementAt(BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Type)[0]) + " " + Utils.shortArrToAscii_Subscript(Program.hAtomConfig.Config_GasName);

                    // With the DISABLE_Conc_mg bit clear and a unit index of 1 or more, the mg/m3
                    // value is appended. It is always divided by 100, unlike row 7, which uses div.
                    if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Conc_mg) == 1)
                    {
                        if (((Program.hAtomConfig.Config_Settings & 0x00F0) >> 4) >= 1)
                        {
                            dataGridView_device.Rows[15].Cells[1].Value = (Program.hAtomConfig.Input_Sensor_Conc / div) + " " + Utils.listUnits.ElementAt((Program.hAtomConfig.Config_Settings & 0x00F0) >> 4) + "; ";
                        }
                        else
                        {
                            dataGridView_device.Rows[15].Cells[1].Value = (Program.hAtomConfig.Input_Sensor_Conc / div) + " " + Utils.listUnits.ElementAt((Program.hAtomConfig.Config_Settings & 0x00F0) >> 4);
                        }
                    }
                    else
                    {
                        if (((Program.hAtomConfig.Config_Settings & 0x00F0) >> 4) >= 1)
                        {
                            dataGridView_device.Rows[15].Cells[1].Value = (Program.hAtomConfig.Input_Sensor_Conc / div) + " " + Utils.listUnits.ElementAt((Program.hAtomConfig.Config_Settings & 0x00F0) >> 4) + "; " +
                                                                    (BitOperations.ShortsToInteger(Program.hAtomConfig.Input_Conc_mg_Hi, Program.hAtomConfig.Input_Conc_mg_Lo) / 100.0f) + " мг/м3";
                        }
                        else
                        {
                            dataGridView_device.Rows[15].Cells[1].Value = (Program.hAtomConfig.Input_Sensor_Conc / div) + " " + Utils.listUnits.ElementAt((Program.hAtomConfig.Config_Settings & 0x00F0) >> 4);
                        }
                    }
                    // Unlike the hex code in the extended layout, the state here is a list index,
                    // and a state beyond the list's end throws.
                    dataGridView_device.Rows[16].Cells[1].Value = Utils.listSensorStatus.ElementAt(Program.hAtomConfig.Input_Sensor_State);
                    dataGridView_device.Rows[17].Cells[1].Value = BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Version_Software)[1].ToString() + "." +
                        BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Version_Software)[0].ToString() + "." + Program.hAtomConfig.Input_Sensor_Version_Build.ToString();
                    dataGridView_device.Rows[18].Cells[1].Value = Program.hAtomConfig.Input_Sensor_Version_Build;
                    dataGridView_device.Rows[19].Cells[1].Value = Program.hAtomConfig.Input_Sensor_LevelConnect.ToString() + "%";
                    dataGridView_device.Rows[20].Cells[1].Value = Program.hAtomConfig.Config_KoeffScale_Sensor / 100.0f;
                }

                
                // Bit 7 of Config_State selects the mode button's text and image. Clear gives "В
                // сервисный" with the work image, set gives "В рабочий" with the service image.
                if (((Program.hAtomConfig.Config_State & 0x0080) >> 7) != 1)
                {
                    tb_mode.Text = "В сервисный";
                    tb_mode.Image = Resources.mode_work;
                }
                else
                {
                    tb_mode.Text = "В рабочий";
                    tb_mode.Image = Resources.mode_service;
                }
             
            }
            catch (Exception ex)
            {
                // Rows written before the failure keep their new values and later rows keep old
                // ones. The log gets only the stack trace, at level 2.
                Program.printLog("Ошибка обновления данных с прибора: " + ex.StackTrace, 2);
            }
        }
    }
}
