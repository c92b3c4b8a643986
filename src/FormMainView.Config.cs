/*
 * Moves the device configuration held in Program.hAtomConfig into the main form's controls and
 * back again, and switches the form's controls between the connected, disconnected and offline
 * states. UpdateConfigVals decodes the packed words into scaled control values. checkFields_Params
 * checks the typed text of the parameter fields. writeConfig packs the controls into a new
 * configuration structure, using the same bit layouts and the same power-of-ten scale that
 * UpdateConfigVals read, so a value that is read and then written unchanged should come back
 * equal. changeServerStatus calls lockInterface and then updateAdminMode, so the flag-driven
 * visibility is applied after the general lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AtomConfigurator;
using System.Diagnostics;
using System.Reflection;
using System.Resources;

namespace AtomConfigurator
{
    public partial class FormMainView : Form
    {
        //Обновление данных на формах согласно считанной конфигурации 
        private void UpdateConfigVals()
        {
            // Any exception in the steps below stops the update at that point and is logged at
            // level 2. The controls already set keep their new values, and the ones after the
            // failing step keep their old values.
            try
            {
                // Если опция запрещена, то изменять ее нельзя
                if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_20mA) == 1)
                {
                    Lite_numericUpDown_point_20mA.Enabled = false;
                    top_tok.Visible = false;
                }

                byte bVersion = BitConverter.GetBytes(Program.hAtomConfig.Input_Sensor_Type)[1];
                if (bVersion == 4) tbm_correct_table.Visible = false;
                else tbm_correct_table.Visible = true;
                tbm_correct_table.Visible = false;
                float mnog = 0f;
                // Bits 8-9 of Config_Settings give the number of decimal digits, mn. The device
                // stores values as integers times 10^mn. For example, mn = 2 gives mnog = 100, so
                // a raw value of 1234 is shown as 12.34.
                int mn = (int)(Program.hAtomConfig.Config_Settings & 0x0300) >> 8; // множитель
                this.nudDiscret.Value = mn;
                // Each case sets DecimalPlaces to mn on every scaled control before the values are
                // assigned, so the control can show the full fractional part of raw / mnog.
                switch (mn)
                {
                    case 0:
                        mnog = 1;
                        Lite_numericUpDown_limit1.DecimalPlaces = 0;
                        Lite_numericUpDown_limit2.DecimalPlaces = 0;
                        Lite_numericUpDown_limit3.DecimalPlaces = 0;
                        Lite_numericUpDown_hist1.DecimalPlaces = 0;
                        Lite_numericUpDown_hist2.DecimalPlaces = 0;
                        Lite_numericUpDown_hist3.DecimalPlaces = 0;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 0;
                        numericUpDown_ValueHigh.DecimalPlaces = 0;
                        Lite_numericUpDown_point_20mA.DecimalPlaces = 0;
                        nudRange.DecimalPlaces = 0;
                        break;
                    case 1:
                        mnog = 10;
                        Lite_numericUpDown_limit1.DecimalPlaces = 1;
                        Lite_numericUpDown_limit2.DecimalPlaces = 1;
                        Lite_numericUpDown_limit3.DecimalPlaces = 1;
                        Lite_numericUpDown_hist1.DecimalPlaces = 1;
                        Lite_numericUpDown_hist2.DecimalPlaces = 1;
                        Lite_numericUpDown_hist3.DecimalPlaces = 1;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 1;
                        numericUpDown_ValueHigh.DecimalPlaces = 1;
                        Lite_numericUpDown_point_20mA.DecimalPlaces = 1;
                        nudRange.DecimalPlaces = 1;
                        break;
                    case 2:
                        mnog = 100;
                        Lite_numericUpDown_limit1.DecimalPlaces = 2;
                        Lite_numericUpDown_limit2.DecimalPlaces = 2;
                        Lite_numericUpDown_limit3.DecimalPlaces = 2;
                        Lite_numericUpDown_hist1.DecimalPlaces = 2;
                        Lite_numericUpDown_hist2.DecimalPlaces = 2;
                        Lite_numericUpDown_hist3.DecimalPlaces = 2;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 2;
                        numericUpDown_ValueHigh.DecimalPlaces = 2;
                        Lite_numericUpDown_point_20mA.DecimalPlaces = 2;
                        nudRange.DecimalPlaces = 2;
                        break;
                    case 3:
                        mnog = 1000;
                        Lite_numericUpDown_limit1.DecimalPlaces = 3;
                        Lite_numericUpDown_limit2.DecimalPlaces = 3;
                        Lite_numericUpDown_limit3.DecimalPlaces = 3;
                        Lite_numericUpDown_hist1.DecimalPlaces = 3;
                        Lite_numericUpDown_hist2.DecimalPlaces = 3;
                        Lite_numericUpDown_hist3.DecimalPlaces = 3;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 3;
                        numericUpDown_ValueHigh.DecimalPlaces = 3;
                        Lite_numericUpDown_point_20mA.DecimalPlaces = 3;
                        nudRange.DecimalPlaces = 3;
                        break;
                    default:
                        MessageBox.Show("Ошибка. Некорректно указан множитель дискретности (" + ((Program.hAtomConfig.Config_Settings & 0x0300) >> 8).ToString() + "). Это значение может принимать только 0, 1 или 2", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mnog = -1;
                        break;
                }
                //Устанавливаем дискретность для отображения калибровочной концентрации газа
                Lite_numericUpDown_MagCalib.DecimalPlaces = mn;
                // nudRange is filled from the same raw word and divisor as numericUpDown_ValueHigh
                // further down.
                nudRange.Value = (decimal)(((float)Program.hAtomConfig.Config_ValueHigh / mnog));

                //остальным полям - статические значения
                COM_numericUpDown_hart_address.Text = "0";
                COM_numericUpDown_modbus_address.Text = "0";
                Lite_numericUpDown_limit1.Text = "0";
                Lite_numericUpDown_limit2.Text = "0";
                Lite_numericUpDown_limit3.Text = "0";
                Lite_numericUpDown_hist1.Text = "0";
                Lite_numericUpDown_hist2.Text = "0";
                Lite_numericUpDown_hist3.Text = "0";
                Lite_numericUpDown_timelimit1.Text = "0"; 
                Lite_numericUpDown_timelimit2.Text = "0"; 
                Lite_numericUpDown_timelimit3.Text = "0"; 
                Lite_numericUpDown_timereset.Text = "0"; 
                Lite_numericUpDown_I_init.Text = "0"; 
                Lite_numericUpDown_I_service.Text = "0";
                Lite_numericUpDown_deadzone.Text = "0"; 
                Lite_numericUpDown_scale_coeff.Text = "0";

                // This clears the red highlight that checkFields_Params puts on fields that failed
                // to parse.
                Lite_numericUpDown_limit1.BackColor = Color.White;
                Lite_numericUpDown_limit2.BackColor = Color.White;
                Lite_numericUpDown_limit3.BackColor = Color.White;
                Lite_numericUpDown_hist1.BackColor = Color.White;
                Lite_numericUpDown_hist2.BackColor = Color.White;
                Lite_numericUpDown_hist3.BackColor = Color.White;
                Lite_numericUpDown_timelimit1.BackColor = Color.White;
                Lite_numericUpDown_timelimit2.BackColor = Color.White;
                Lite_numericUpDown_timelimit3.BackColor = Color.White;
                Lite_numericUpDown_timereset.BackColor = Color.White;
                Lite_numericUpDown_I_init.BackColor = Color.White;
                Lite_numericUpDown_I_service.BackColor = Color.White;
                Lite_numericUpDown_deadzone.BackColor = Color.White;
                Lite_numericUpDown_scale_coeff.BackColor = Color.White;
                // Заполняем поля скорости, парности, БИТов и остальное по списку
                byte indx = BitOperations.ShortToBytes(Program.hAtomConfig.Config_RS_AddressAndSpeed)[1];
                COM_comboBox_parity.SelectedIndex = (indx & 0x0030) >> 4;
                // The stop-bit choice sits in bit 6, in mod2 in bits 6-7. In mod2 the list starts
                // one entry later, so 1 is subtracted here and added back in writeConfig.
                if (!mod2) COM_comboBox_sbits.SelectedIndex = ((indx & 0x0040) >> 6);
                else COM_comboBox_sbits.SelectedIndex = ((indx & 0x00C0) >> 6) - 1;
                // The speed list index is the speed code minus 2. For example, code 5 gives index
                // 3, and writeConfig adds 2 back to get 5. The & 0x07 keeps the index between 0
                // and 7.
                COM_comboBox_portspeed.SelectedIndex = (indx - 2) & 0x07;
                COM_numericUpDown_modbus_address.Value = BitOperations.ShortToBytes(Program.hAtomConfig.Config_RS_AddressAndSpeed)[0];
                COM_numericUpDown_hart_address.Value = Program.hAtomConfig.Config_HART_Address;
                // MODBUS address
                numericUpDown_Channel_ModBus_Address.Value = Program.hAtomConfig.Config_ChannelAddress;
                //Number of channels
                if ((Program.hAtomConfig.Config_NumberOfChannels >= 1) && (Program.hAtomConfig.Config_NumberOfChannels <= 4))
                    numericUpDown_NumberOfChannels.Value = Program.hAtomConfig.Config_NumberOfChannels;
                else { numericUpDown_NumberOfChannels.Value = 1; Program.hAtomConfig.Config_NumberOfChannels = 1; }

                //Character of Iput
                cbIoutType.SelectedIndex = ((int)(Program.hAtomConfig.Config_IoutType) & 0x3);
                //Channel of output
                cbIoutChannel.Items.Clear();
                // The output-channel list is rebuilt with one entry per channel. The stored
                // channel is zero-based, so an entry is selected only when that channel exists in
                // the list.
                for (int i = 1; i <= Program.hAtomConfig.Config_NumberOfChannels; i++)
                {
                    cbIoutChannel.Items.Add("Канал " + i.ToString());
                }
                if (Program.hAtomConfig.Config_IoutChannel < Program.hAtomConfig.Config_NumberOfChannels)
                    cbIoutChannel.SelectedIndex = ((int)(Program.hAtomConfig.Config_IoutChannel) & 0x3);
                // With a single channel, the output type and channel cannot be changed. With
                // several channels, the channel can be chosen only when output type index 3 is
                // selected.
                if (Program.hAtomConfig.Config_NumberOfChannels == 1)
                {
                    cbIoutType.Enabled = false;
                    cbIoutChannel.Enabled = false;
                }
                else
                {
                    cbIoutType.Enabled = true;
                    if (cbIoutType.SelectedIndex == 3) cbIoutChannel.Enabled = true;
                    else cbIoutChannel.Enabled = false;
                }

                //Вывод типа устройства
                if (Program.hAtomConfig.Config_ID >> 8 == 0x10) tbTypeDevice.Text = "ATOM";
                if (Program.hAtomConfig.Config_ID >> 8 == 0x12) tbTypeDevice.Text = "ATOM_AT";
                if (Program.hAtomConfig.Config_ID >> 8 == 0x20) tbTypeDevice.Text = "AXIOM";
                if (Program.hAtomConfig.Config_ID >> 8 == 0x24) tbTypeDevice.Text = "AXIOM-AT";
                if (Program.hAtomConfig.Config_ID >> 8 == 0x22) {
                    tbTypeDevice.Text = "AXIOM_RD";
                    groupBox_LN.Visible = true;                    
                }
                else
                    groupBox_LN.Visible = false;
                if (Program.hAtomConfig.Config_ID >> 8 == 0x30) tbTypeDevice.Text = "SPECTRE";
                if (Program.hAtomConfig.Config_ID >> 8 == 0x40) 
                {
                    tbTypeDevice.Text = "SIGNAL";
                    checkBox_DisplayInv.Visible = false;
                }
                if (Program.hAtomConfig.Config_ID >> 8 == 0x50) tbTypeDevice.Text = "ALPHA";
                
                
                // Serial
                float div;
                string unit;

                // коэффициент перевода единиц измерения
                div = (float)Math.Pow(10, Program.hAtomConfig.Config_Unit_2 >> 8);

                // The serial number is built from two 16-bit words, high word first. writeConfig
                // splits it in the reverse order.
                Lite_textBox_serial.Text = BitOperations.ShortsToInteger(Program.hAtomConfig.Config_Serial_Hi, Program.hAtomConfig.Config_Serial_Lo).ToString();
                tbHWdat.Text = HW_info[0].ToString();
                // Bit 15 of each of the first two limit words is the direction of the threshold
                // crossing, and it is used directly as the combo box index. The value itself is
                // the remaining 15 bits.
                Lite_comboBox_limit1.SelectedIndex = (int)BitOperations.getBit(Program.hAtomConfig.Config_Limit1, 15);
                Lite_comboBox_limit2.SelectedIndex = (int)BitOperations.getBit(Program.hAtomConfig.Config_Limit2, 15);
                if (Program.hAtomConfig.Config_Limit3_enable != 0) panel_porog3.Visible = true;
                else panel_porog3.Visible = false;

                // Limit words drop bit 15 before scaling. For example, 0x80FA with mnog 10 shows
                // 25.0, and the combo box shows index 1. Limit 3 has no direction bit, so it is
                // divided whole.
                Lite_numericUpDown_limit1.Value = (decimal)(((float)(Program.hAtomConfig.Config_Limit1 & ~0x8000) / mnog));
                Lite_numericUpDown_limit2.Value = (decimal)(((float)(Program.hAtomConfig.Config_Limit2 & ~0x8000) / mnog));
                Lite_numericUpDown_limit3.Value = (decimal)(((float)(Program.hAtomConfig.Config_Limit3) / mnog));
                // Hysteresis 1 and 2 share one word, with hysteresis 1 in byte 1 and hysteresis 2
                // in byte 0. Hysteresis 3 and delay 3 share Config_Limit3_param in the same way.
                // Each hysteresis therefore holds at most 255 raw steps.
                Lite_numericUpDown_hist1.Value = (decimal)((float)(BitOperations.ShortToBytes(Program.hAtomConfig.Config_Histerezis))[1] / mnog);
                Lite_numericUpDown_hist2.Value = (decimal)((float)(BitOperations.ShortToBytes(Program.hAtomConfig.Config_Histerezis))[0] / mnog);
                Lite_numericUpDown_hist3.Value = (decimal)((float)(BitOperations.ShortToBytes(Program.hAtomConfig.Config_Limit3_param))[1] / mnog);
                // The delays are stored in whole units with no scaling, one byte each.
                Lite_numericUpDown_timelimit1.Value = BitOperations.ShortToBytes(Program.hAtomConfig.Config_TimeLimit)[1];
                Lite_numericUpDown_timelimit2.Value = BitOperations.ShortToBytes(Program.hAtomConfig.Config_TimeLimit)[0];
                Lite_numericUpDown_timelimit3.Value = BitOperations.ShortToBytes(Program.hAtomConfig.Config_Limit3_param)[0];
                Lite_numericUpDown_timereset.Value = Program.hAtomConfig.Config_TimeReset;
                // The scale coefficient and the two output currents always use a fixed factor of
                // 100, whatever the setting in Config_Settings. For example, a raw value of 400 is
                // shown as 4.00.
                Lite_numericUpDown_scale_coeff.Value = (decimal)((float)Program.hAtomConfig.Config_KoeffScale / 100.0);
                Lite_numericUpDown_I_init.Value = (decimal)((float)Program.hAtomConfig.Config_Iout_Init / 100.0);
                Lite_numericUpDown_I_service.Value = (decimal)((float)Program.hAtomConfig.Config_Iout_Service / 100.0);
                Lite_numericUpDown_deadzone.Value = (decimal)((float)Program.hAtomConfig.Config_DeadZone / mnog);
                numericUpDown_ValueHigh.Value = (decimal)((float)Program.hAtomConfig.Config_ValueHigh / mnog);
                Lite_numericUpDown_point_20mA.Value = (decimal)((float)Program.hAtomConfig.Config_Point20mA / mnog);
                numUD_Range_mass_unit.Value = (decimal)((float)Program.hAtomConfig.Config_RangeMeasure / div);
                Lite_numericUpDown_MagCalib.Value = (decimal)((float)Program.hAtomConfig.Config_Calib_MagnetConc / mnog);

                // Bit 0 of Config_Unit_2 chooses between one and two units, and bit 2 chooses the
                // mass unit over the gas unit.
                if ((Program.hAtomConfig.Config_Unit_2 & 0x0001) == 0x0001)  rbDoubleUnit.Checked = true;
                else  rbOneUnit.Checked = true;
                if ((Program.hAtomConfig.Config_Unit_2 & 0x0004) > 0) 
                // если единица измерения не газовая
                {
                    rbMgUnit.Checked = true;
                    unit = "мг/м3";
                }
                else
                // если единица измерения газовая
                {
                    rbGaz_Unit.Checked = true;
                    // For gas units, bits 4-7 of Config_Settings index Utils.listUnits. An index
                    // past the end of the list throws, and the outer catch logs it.
                    unit = Utils.listUnits.ElementAt((int)(Program.hAtomConfig.Config_Settings & 0x00F0) >> 4);
                }

                //info device

                
                

               

                // В устройстве BLE =1 иначе 0
                cbBle.SelectedIndex = (int)(Program.hAtomConfig.Config_Settings & 0xc000) >> 14;
                // В устройстве используется инвертированный дисплей
                if ((Program.hAtomConfig.Config_Settings & 0x2000) != 0)
                    checkBox_DisplayInv.CheckState = CheckState.Checked;
                else
                    checkBox_DisplayInv.CheckState = CheckState.Unchecked;

             
                //На формах надпись Текущая единица измерения
                label_gas_unit_3.Text = unit;
                // The same unit text is copied to every label that shows the current unit, and to
                // the gas-unit radio button.
                label_gas_unit_5.Text = unit;
                label_gas_unit_7.Text = unit;
                l_mod2_unit.Text = unit;
                //Если единица измерения НКПР-то селистр форме НКПР, если объемная то переключатель на форме Об.доли
                if (unit.Contains("НКПР")) rbLel.Checked = true;
                else rbVol.Checked = true;
                label_gas_unit_8.Text = unit;
                rbGaz_Unit.Text = unit;
                label_gas_unit_9.Text = unit;
                label_gas_unit_10.Text = unit;
                //Если устройство Axiom RD вывести в форму информации номер какого канала мы наблюдаем
                if (Program.hAtomConfig.Config_ID >> 8 == 0x22)
                {
                    cbChannel.Items.Clear();
                    for (int i = 1; i <= Program.hAtomConfig.Config_NumberOfChannels; i++)
                    {
                        cbChannel.Items.Add("Канал " + i.ToString());
                    }
                    if (Program.hAtomConfig.Input_Channel < Program.hAtomConfig.Config_NumberOfChannels)
                        cbChannel.SelectedIndex = ((int)(Program.hAtomConfig.Input_Channel) & 0x3);
                }
                string gasNow = "";
                ushort[] tempGazMass = new ushort[8];
                cbGaz.Items.Clear();
                // Config_GasNameTable holds 32 rows of 8 words. A row whose first word is 0 or
                // 0xFFFF counts as empty and is skipped. Every other row is turned into text and
                // added to cbGaz, and gasNow ends up holding the last name that was added.
                for (int k = 0; k < 32; ++k)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        tempGazMass[i] = Program.hAtomConfig.Config_GasNameTable[k, i];
                    }
                    if ((tempGazMass[0] != 0) && (tempGazMass[0] != 0xFFFF))
                    {
                        string studyString = Utils.shortArrToAscii_Subscript(tempGazMass);
                        
                        gasNow = studyString;
                        cbGaz.Items.Add(studyString);
                    }
                }
                // When the table has no names, cbGaz is made editable and holds only the name from
                // Config_GasName, so the user can type a name. Otherwise the user must choose one
                // of the names from the table.
                if (gasNow == "")
                {
                    gasNow = Utils.shortArrToAscii_Subscript(Program.hAtomConfig.Config_GasName);
                    cbGaz.DropDownStyle = ComboBoxStyle.DropDown;
                    cbGaz.Items.Clear();
                    cbGaz.Items.Add(gasNow);
                }
                else
                    cbGaz.DropDownStyle = ComboBoxStyle.DropDownList;

                // The shown text always comes from Config_GasName. In list-only style this only
                // selects an item whose text matches.
                cbGaz.Text = Utils.shortArrToAscii_Subscript(Program.hAtomConfig.Config_GasName);
                Program.printLog("Конфигурационные значения обновлены", 0);
            }
            catch (Exception e)
            {
                Program.printLog("Ошибка обновления данных: " + e.Message + e.StackTrace, 2);
            }
        }

        //Проверка корректности введенных данных на вкладке с параметрами
        public bool checkFields_Params()
        {
            // Collects the labels of fields whose text cannot be parsed, so that they can all be
            // reported in one message.
            List<String> messageFalse = new List<string>();
            // Highlights from an earlier check are cleared first, so only the fields that fail
            // this time are marked red.
            Lite_numericUpDown_limit1.BackColor = Color.White;                
            Lite_numericUpDown_limit2.BackColor =  Color.White;
            Lite_numericUpDown_hist1.BackColor = Color.White;                
            Lite_numericUpDown_hist2.BackColor = Color.White;
            Lite_numericUpDown_timelimit1.BackColor =  Color.White;
            Lite_numericUpDown_timelimit2.BackColor = Color.White;
            Lite_numericUpDown_timereset.BackColor = Color.White;
            Lite_numericUpDown_I_init.BackColor = Color.White;
            Lite_numericUpDown_I_service.BackColor = Color.White;
            Lite_numericUpDown_deadzone.BackColor = Color.White;
            Lite_numericUpDown_scale_coeff.BackColor = Color.White;
            decimal c;
            // The check uses Text rather than Value because typed text may not be a number while
            // Value is always a decimal. A failed field is reset to "0", marked red and named in
            // the message. The parsed number c is discarded.
            if (!decimal.TryParse(Lite_numericUpDown_limit1.Text, out c))
            {
                Lite_numericUpDown_limit1.Text = "0";
                Lite_numericUpDown_limit1.BackColor = Color.Red;
                messageFalse.Add("Порог 1");
            }
            if (!decimal.TryParse(Lite_numericUpDown_limit2.Text, out c))
            {
                Lite_numericUpDown_limit2.Text = "0";
                Lite_numericUpDown_limit2.BackColor = Color.Red;
                messageFalse.Add("Порог 2");
            }
            if (!decimal.TryParse(Lite_numericUpDown_hist1.Text, out c))
            {
                Lite_numericUpDown_hist1.Text = "0";
                Lite_numericUpDown_hist1.BackColor = Color.Red;
                messageFalse.Add("Гистерезис 1");
            }
            if (!decimal.TryParse(Lite_numericUpDown_hist2.Text, out c))
            {
                Lite_numericUpDown_hist2.Text = "0";
                Lite_numericUpDown_hist2.BackColor = Color.Red;
                messageFalse.Add("Гистерезис 2");
            }
            if (!decimal.TryParse(Lite_numericUpDown_timelimit1.Text, out c))
            {
                Lite_numericUpDown_timelimit1.Text = "0";
                Lite_numericUpDown_timelimit1.BackColor = Color.Red;
                messageFalse.Add("Задержка порога 1");
            }
            if (!decimal.TryParse(Lite_numericUpDown_timelimit2.Text, out c))
            {
                Lite_numericUpDown_timelimit2.Text = "0";
                Lite_numericUpDown_timelimit2.BackColor = Color.Red;
                messageFalse.Add("Задержка порога 2");
            }
            if (!decimal.TryParse(Lite_numericUpDown_timereset.Text, out c))
            {
                Lite_numericUpDown_timereset.Text = "0";
                Lite_numericUpDown_timereset.BackColor = Color.Red;
                messageFalse.Add("T сброса аварии");
            }
            if (!decimal.TryParse(Lite_numericUpDown_I_init.Text, out c))
            {
                Lite_numericUpDown_I_init.Text = "0";
                Lite_numericUpDown_I_init.BackColor = Color.Red;
                messageFalse.Add("I при инициализации");
            }
            if (!decimal.TryParse(Lite_numericUpDown_I_service.Text, out c))
            {
                Lite_numericUpDown_I_service.Text = "0";
                Lite_numericUpDown_I_service.BackColor = Color.Red;
                messageFalse.Add("I в сервисном режиме");
            }
            if (!decimal.TryParse(Lite_numericUpDown_deadzone.Text, out c))
            {
                Lite_numericUpDown_deadzone.Text = "0";
                Lite_numericUpDown_deadzone.BackColor = Color.Red;
                messageFalse.Add("Мертвая зона");
            }
            if (!decimal.TryParse(Lite_numericUpDown_scale_coeff.Text, out c))
            {
                Lite_numericUpDown_scale_coeff.Text = "0";
                Lite_numericUpDown_scale_coeff.BackColor = Color.Red;
                messageFalse.Add("Масштабирующий коэффициент");
            }
            //Если попались некорректные записи, то сообщить пользователю и вернуть false
            if (messageFalse.Count > 0)
            {
                string stringMessage = string.Empty;
                for(int i = 0;i<messageFalse.Count;i++)
                {
                    stringMessage += messageFalse.ElementAt(i) +"\n";
                }
                MessageBox.Show("Имеются ошибки в введенных данных. Проверьте следующие поля: \n" + stringMessage, "Некорректные данные",
MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        //Запись конфигурации из формы в структуру на отправку на устройство
        public Utils.structAtomConfig writeConfig()      
        {
            // Uses the same decimal-digit setting from bits 8-9 of Config_Settings as
            // UpdateConfigVals, so the scaling done there is undone here. This relies on
            // Config_Settings not having changed in between.
            float mnog = 0;
            switch ((int)(Program.hAtomConfig.Config_Settings & 0x0300) >> 8)
            {
                
                case 0:
                    mnog = 1;
                    break;
                case 1:
                    mnog = 10;
                    break;
                case 2:
                    mnog = 100;
                    break;
                case 3:
                    mnog = 1000;
                    break;
                default:
                    mnog = -1;
                    break;
            }
             // The new structure starts empty, so any field not assigned below is written as zero.
             Utils.structAtomConfig atom = new Utils.structAtomConfig(1); //создаем структуру конфигурации
            // 1 для заполнения нулями
            byte indx = 0;
            byte temp_reg = 0;

            // Сохраняем в AtomConfig  BITы чётности и скорости порта
            COM_comboBox_sbits.Invoke((MethodInvoker)delegate { temp_reg = (byte)COM_comboBox_sbits.SelectedIndex; });
            if (!mod2) indx = (byte)((temp_reg & 0x03) << 6);
            else indx = (byte)(((temp_reg + 1) & 0x03) << 6);
            COM_comboBox_parity.Invoke((MethodInvoker)delegate { temp_reg = (byte)COM_comboBox_parity.SelectedIndex; });
            indx |= (byte)((temp_reg & 0x03) << 4);
            COM_comboBox_portspeed.Invoke((MethodInvoker)delegate { temp_reg = (byte)COM_comboBox_portspeed.SelectedIndex; });
            indx |= (byte)(((temp_reg + 2) & 0x0F));
            // The Modbus address becomes the low byte and the serial-settings byte the high byte.
            // This matches how UpdateConfigVals reads them back.
            atom.Config_RS_AddressAndSpeed = BitOperations.BytesToShort((byte)COM_numericUpDown_modbus_address.Value, indx);
            //MODBUS address
            atom.Config_ChannelAddress = (ushort)numericUpDown_Channel_ModBus_Address.Value;
            //Number Of channels
            atom.Config_NumberOfChannels = (ushort)numericUpDown_NumberOfChannels.Value;
            //Character of Iout
            atom.Config_IoutType = (ushort)(cbIoutType.SelectedIndex & 0x3);
            //Channel of Iout
            if (cbIoutChannel.SelectedIndex > (atom.Config_NumberOfChannels - 1))
                cbIoutChannel.SelectedIndex = atom.Config_NumberOfChannels - 1;
            atom.Config_IoutChannel = (ushort) (cbIoutChannel.SelectedIndex & 0x3);

            atom.Config_HART_Address = (ushort)COM_numericUpDown_hart_address.Value;
            //запись остальных полей без изменений
            atom.Config_State = Program.hAtomConfig.Config_State;
            atom.Config_Settings = Program.hAtomConfig.Config_Settings;

            //Сохраняем в AtomConfig введенные данные  
            // Each scaled product is rounded before the cast: with two decimals 1.17 * 100 is
            // 116.99… in float and would be cut to 116.
            atom.Config_Limit1 = (ushort)Math.Round(((float)(Lite_numericUpDown_limit1.Value) * mnog));
            atom.Config_Limit2 = (ushort)Math.Round(((float)(Lite_numericUpDown_limit2.Value) * mnog));
            atom.Config_Limit3 = (ushort)Math.Round(((float)(Lite_numericUpDown_limit3.Value) * mnog));
            //Направление превышения порога(0-больше, 1-меньше)
            atom.Config_Limit1 = (ushort)BitOperations.setBit((uint)(atom.Config_Limit1), 15, (byte)(Lite_comboBox_limit1.SelectedIndex));
            atom.Config_Limit2 = (ushort)BitOperations.setBit((uint)atom.Config_Limit2, 15, (byte)Lite_comboBox_limit2.SelectedIndex);
            // Both bytes are filled in the order used by UpdateConfigVals: hysteresis 2 goes to
            // byte 0 and hysteresis 1 to byte 1. Each scaled value must fit in a byte.
            atom.Config_Histerezis = BitOperations.BytesToShort((byte)Math.Round((float)(Lite_numericUpDown_hist2.Value) * mnog), (byte)Math.Round((float)(Lite_numericUpDown_hist1.Value) * mnog));
            atom.Config_TimeLimit = BitOperations.BytesToShort((byte)(Lite_numericUpDown_timelimit2.Value), ((byte)Lite_numericUpDown_timelimit1.Value));
            atom.Config_Limit3_param = BitOperations.BytesToShort((byte)(Lite_numericUpDown_timelimit3.Value), (byte)Math.Round((float)(Lite_numericUpDown_hist3.Value) * mnog));
            atom.Config_TimeReset = (ushort)Lite_numericUpDown_timereset.Value;
            // These products are decimal, so 12.34 * 100 is exactly 1234. The cast drops any
            // digits beyond the second decimal place.
            atom.Config_KoeffScale = (ushort)((Lite_numericUpDown_scale_coeff.Value) * 100);
            atom.Config_Iout_Init = (ushort)((Lite_numericUpDown_I_init.Value) * 100);
            atom.Config_Iout_Service = (ushort)((Lite_numericUpDown_I_service.Value) * 100);
            // The measured output current and the calibration mode and concentration are passed
            // through from the last read configuration. Only the magnet calibration concentration
            // comes from the form.
            atom.Config_Iout_Measure = Program.hAtomConfig.Config_Iout_Measure;
            // Остальные поля
            atom.Config_Calib_Mode = Program.hAtomConfig.Config_Calib_Mode;
            atom.Config_Calib_MagnetConc = (ushort)Math.Round((float)(Lite_numericUpDown_MagCalib.Value) * mnog);
            atom.Config_Calib_Conc = Program.hAtomConfig.Config_Calib_Conc;

            // записываем пороги
            atom.Config_DeadZone = (ushort)Math.Round(((float)(Lite_numericUpDown_deadzone.Value) * mnog));
            atom.Config_ValueHigh = (ushort)Math.Round(((float)(numericUpDown_ValueHigh.Value) * mnog));
            atom.Config_Point20mA = (int)Math.Round(((float)(Lite_numericUpDown_point_20mA.Value) * mnog));
            //перевод диапазона в корректную единицу измерения
            float div = 0;
            div = (float)Math.Pow(10, Program.hAtomConfig.Config_Unit_2 >> 8);
            // This multiplies by the same power of ten that UpdateConfigVals divided by. For
            // example, with div = 100, an entry of 50 stores 5000.
            atom.Config_RangeMeasure = (int)Math.Round(((float)(numUD_Range_mass_unit.Value) * div));
            // записываем серийник
            UInt32 serial = UInt32.Parse(Lite_textBox_serial.Text);
            // The serial is split with the high word in element 0 and the low word in element 1.
            // This is the reverse of ShortsToInteger(Hi, Lo) on read.
            atom.Config_Serial_Lo = BitOperations.IntegerToShorts((int)serial)[1];
            atom.Config_Serial_Hi = BitOperations.IntegerToShorts((int)serial)[0];
            atom.Config_Unit_2 = Program.hAtomConfig.Config_Unit_2;
            // The gas name is taken from the combo box text, so in the editable style a name the
            // user typed is sent as well.
            atom.GazTarget = cbGaz.Text;
            return atom;
        }

        //Действие при нажатии на кнопку запуска сканирования 
        //state-состояние при котором изменяем интерфейс программы
        public void changeServerStatus(eAppState State)
        {


            try
            {
                bool connected = false; //начальное состояние(отключено от устройства)
                // Only Connected sets connected to true. Disconnected and any other state not
                // listed leave it false. OfflineMode sets its own control states and returns
                // before any of the shared steps below run.
                switch (State)
                {
                    case eAppState.Disconnected:
                        connected = false;
                        break;
                    case eAppState.Connected:
                        connected = true;
                        break;
                    case eAppState.OfflineMode:
                        tb_start.Enabled = true; //Старт\Стоп
                        tb_settings.Enabled = true; //Настройки
                        tb_refresh.Enabled = false; //Обновление 
                        tb_calibrate.Enabled = false;//Калибровка
                        tb_config.Enabled = false;//запись настроек
                        tb_service.Enabled = true;//сервисный режим
                        btn_ff_write.Enabled = false;
                        btn_write_connections.Enabled = false;
                        btn_write_param.Enabled = false;
                        btn_write_serial.Enabled = false;
                        tb_mode.Enabled = false;
                        tbm_reset_motohours.Enabled = false;
                        tbm_additional.Enabled = true;
                        tbm_reset_uid.Enabled = false;
                        tbm_service.Enabled = false;
                        tbmi_config_load.Enabled = false;
                        return;
                }
                //Интерфейс кнопок программы
                tb_mode.Enabled = !connected;
                tb_open_offline.Visible = !connected;

                // OTHERS
                tbm_additional.Enabled = true; 
                tbm_reset_motohours.Enabled = true;
                tbm_reset_uid.Enabled = true;
                tbm_service.Enabled = true;
                tbmi_config_load.Enabled = true;
                btn_ff_write.Enabled = true;
                btn_write_connections.Enabled = true;
                btn_write_param.Enabled = true;
                btn_write_serial.Enabled = true;
                tb_open_offline.Enabled = true;

                // блокировка некоторых элементов управления, если установлен офлайн режим
                lockInterface(!connected);
                updateAdminMode();

                tool_textbox_modbus_id.Enabled = !connected;
                tb_modbus_id_save.Enabled = !connected;
                tb_settings.Enabled = !connected;
                tb_refresh.Enabled = connected;

              
              

                // The start button switches between Stop with the stop icon while connected and
                // Start with the start icon otherwise. Only the disconnected branch resets the
                // status text and the status LED.
                if (connected)
                {
                    tb_start.Text = "Стоп";
                    tb_start.Image = AtomConfigurator.Properties.Resources.media_stop;
                    
                }
                else //Если программа в состоянии ожидания(устройство не подключено)
                {

                    lockInterface(true);
                    tb_start.Enabled = true;
                    tb_start.Text = "Старт";
                    tb_start.Image = AtomConfigurator.Properties.Resources.media_start;
                    toolStripStatusLabel_message.Text = "Не подключено";
                    toolStripStatusLabel_led.Image = AtomConfigurator.Properties.Resources.icon_led_off;
                 
                }
                tb_start.Enabled = true;

            }
            catch (Exception)
            {
            }
        }

        public void updateAdminMode()
        {
            // The flag field switches the controls that only a service user may see or edit: the
            // serial field and its write button, the service button, the data grid and the
            // editable scale coefficient.
            btn_ff_write.Visible = FLAG_RENTARO_USER;
            Lite_textBox_serial.Enabled = FLAG_RENTARO_USER;
            btn_write_serial.Visible = FLAG_RENTARO_USER;
            tb_service.Visible = FLAG_RENTARO_USER;
            pnlDiskretMg.Visible = FLAG_RENTARO_USER;
            Lite_numericUpDown_scale_coeff.ReadOnly = !FLAG_RENTARO_USER;
            btn_write_serial.Visible = FLAG_RENTARO_USER;
            dataGridView_device.Visible = FLAG_RENTARO_USER;
            // The narrow window size leaves out the wider service area of the form. The title
            // names the mode and ends with VERSIA.
            if (!FLAG_RENTARO_USER){
                this.Size = new Size(515, 740);
                this.Text = "Пользовательский конфигуратор RENTARO v"+ VERSIA;
            }
            else{
                this.Size = new Size(865, 740);
                this.Text = "Сервисный конфигуратор RENTARO v" + VERSIA;
            }
        }

        // IFACE -------------------------------------------------------------------------------------

        // IFACE PANEL Блокировка недоступных во время режимов операций на верной панели
        public void lockInterface(bool locked)
        {
            // 1. панель Mode
            lbTypeDev.Enabled = !locked;
            tbTypeDevice.Enabled = !locked;

            // 2. панель управления формами(кнопки-переключатели)
            tb_start.Enabled = !locked;
            tb_calibrate.Enabled = !locked;
            tb_service.Enabled = !locked;
            tb_refresh.Enabled = !locked;
            tb_config.Enabled = !locked;

            //3. панели форм
            groupBox_com.Enabled = !locked;
            groupBox_params.Enabled = !locked;
            groupBox_info.Enabled = !locked;
            groupBox_Unit.Enabled = !locked;
            groupBox_mod2.Enabled = !locked;

            // 4. кнопки настроек
            tb_mode.Enabled = !locked;

            // 5. панель с кнопкой
            panel_btn.Enabled = !locked;

        }
    }
}
