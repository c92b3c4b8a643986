/*
 * Handles the main window's WinForms events for a configurator that exchanges data with a device
 * over a serial port. Reports from the background worker come in through backWork_ProgressChanged,
 * which blinks the status LED, updates the status bar and drives the calibration window. User
 * actions mostly do not talk to the device here. They set the shared CURRENT_ACTION request, often
 * with Thread.Sleep pauses around modal dialogs, and a later ReadHolds report is where this file
 * unlocks the interface. Firmware uploads first compute a CRC over the padded image with
 * feedDataCRC, then leave the open stream in Program.hFileFirmware for FormFileSend.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using AtomConfigurator.Properties;
using ExcelLibrary.SpreadSheet;
using System.Globalization;

namespace AtomConfigurator
{
    public partial class FormMainView : Form
    {
        #region Winforms events

        /// <summary>
        /// Runs for each ReportProgress call of the background worker. The progress percentage is
        /// not a percentage: it is cast to an eCodeReport code. For Error and Message, UserState
        /// carries the text to log and must not be null.
        /// </summary>
        private void backWork_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // The LED image flips on every report, so it blinks while reports keep arriving. An
            // Error report replaces the image with the alarm icon after this toggle.
            LED_TOGGLE = !LED_TOGGLE;
            if (LED_TOGGLE)
                toolStripStatusLabel_led.Image = Resources.icon_led_ok;
            else
                toolStripStatusLabel_led.Image = Resources.icon_led_off;

            switch ((eCodeReport) e.ProgressPercentage)
            {
                case eCodeReport.Disconnect:
                    changeServerStatus(eAppState.Disconnected);
                    break;
                case eCodeReport.Connect:
                    changeServerStatus(eAppState.Connected);
                    toolStripStatusLabel_message.Text = "Соединение установлено";
                    break;
                case eCodeReport.ReadInputs:
                    UpdateOperDeviceValues();
                    toolStripStatusLabel_message.Text = "Соединено";
                    break;
                // A full read of the holding registers refreshes both the live values and the
                // configuration fields. It is the only report in this file that unlocks the
                // interface that tb_mode_Click and btn_apply_mod2_Click lock.
                case eCodeReport.ReadHolds:
                    toolStripStatusLabel_message.Text = "Конфигурация обновлена";
                    UpdateOperDeviceValues();
                    UpdateConfigVals();
                    lockInterface(false);
                    break;
                case eCodeReport.Wrote_Connection:
                    Program.printLog("Параметры портов успешно записаны в прибор", 0);
                    break;

                    #region Calibr stuff

                // If the calibration window is open, its controls are reset. If it is hidden, it
                // is closed and the next request goes back to reading holding registers, so the
                // device is not left waiting in calibration.
                case eCodeReport.Calib_Opened:
                    toolStripStatusLabel_message.Text = "Открыто окно калибровки";
                    if (Program.fWindow_Calibrate.Visible)
                        Program.fWindow_Calibrate.ui_Reset();
                    else
                    {
                        Program.fWindow_Calibrate.Close();
                        CURRENT_ACTION = eAction.READ_HOLDS;
                    }
                    break;
                case eCodeReport.Calib_Wait:
                    toolStripStatusLabel_message.Text = "Ожидание в окне калибровки";
                    break;
                case eCodeReport.Calib_4mA_Start:
                    toolStripStatusLabel_message.Text = "Калибровка 4мА началась";
                    if (Program.fWindow_Calibrate.Visible)
                    {
                        Program.fWindow_Calibrate.label_status.Text = "Калибровка 4мА началась";
                        Program.fWindow_Calibrate.ui_StartCalib_4mA();
                    }
                    break;
                case eCodeReport.Calib_4mA_Stop:
                    toolStripStatusLabel_message.Text = "Калибровка 4мА завершена";
                    if (Program.fWindow_Calibrate.Visible)
                        Program.fWindow_Calibrate.label_status.Text = "Калибровка 4мА завершена";
                    break;
                case eCodeReport.Calib_20mA_Start:
                    toolStripStatusLabel_message.Text = "Калибровка 20мА началась";
                    if (Program.fWindow_Calibrate.Visible)
                    {
                        Program.fWindow_Calibrate.label_status.Text = "Калибровка 20мА началась";
                        Program.fWindow_Calibrate.ui_StartCalib_20mA();
                    }
                    break;
                // Unlike the other calibration stops, the status bar text changes here only when
                // the calibration window is visible.
                case eCodeReport.Calib_20mA_Stop:
                    if (Program.fWindow_Calibrate.Visible)
                    {
                        toolStripStatusLabel_message.Text = "Калибровка 20мА завершена";
                        Program.fWindow_Calibrate.label_status.Text = "Калибровка 20мА завершена";
                    }
                    break;
                // From here on, the concentration, zero and current-output test reports call the
                // calibration window without checking whether it is visible.
                case eCodeReport.Calib_Conc_Start:
                    toolStripStatusLabel_message.Text = "Калибровка концентрации началась";
                    Program.fWindow_Calibrate.ui_StartCalib_C();
                    break;
                case eCodeReport.Calib_Conc_Continue:
                    toolStripStatusLabel_message.Text = "Калибровка концентрации продолжается";
                    Program.fWindow_Calibrate.ui_ContinueCalib_C();
                    break;
                case eCodeReport.Calib_Conc_Stop:
                    toolStripStatusLabel_message.Text = "Калибровка концентрации завершена";
                    Program.fWindow_Calibrate.ui_FinishCalib_C();
                    break;
                case eCodeReport.Calib_Zero_Start:
                    toolStripStatusLabel_message.Text = "Калибровка нуля концентрации началась";
                    Program.fWindow_Calibrate.ui_StartCalib_Zero();
                    break;
                case eCodeReport.Calib_Zero_Continue:
                    toolStripStatusLabel_message.Text = "Калибровка нуля продолжается";
                    Program.fWindow_Calibrate.ui_ContinueCalib_Zero();
                    break;
                case eCodeReport.Calib_Zero_Stop:
                    toolStripStatusLabel_message.Text = "Калибровка нуля завершена";
                    Program.fWindow_Calibrate.ui_StopCalib_Zero();
                    break;

                    #endregion

                    #region Test Stuff

                case eCodeReport.Test_4mA:
                    toolStripStatusLabel_message.Text = "Тестирование токового выхода";
                    Program.fWindow_Calibrate.ui_StartTest_4mA();
                    break;
                case eCodeReport.Test_20mA:
                    toolStripStatusLabel_message.Text = "Тестирование токового выхода";
                    Program.fWindow_Calibrate.ui_StartTest_20mA();
                    break;
                case eCodeReport.Test_XmA:
                    toolStripStatusLabel_message.Text = "Тестирование токового выхода";
                    Program.fWindow_Calibrate.ui_StartTest_XmA();
                    break;

                    #endregion

                // Logged at level 2, while Message reports use level 0, the same level this file
                // uses for normal progress lines.
                case eCodeReport.Error:
                    toolStripStatusLabel_message.Text = "Произошла ошибка!";
                    toolStripStatusLabel_led.Image = Resources.icon_led_alarm;
                    Program.printLog(e.UserState.ToString(), 2);
                    break;
                case eCodeReport.Message:
                    Program.printLog(e.UserState.ToString(), 0);
                    break;
            }
        }

        /// <summary>
        /// Runs once the worker's loop has ended, whether it stopped normally or failed. It clears
        /// the shared error counter and the running flag, closes the calibration window, and shows
        /// the disconnected state.
        /// </summary>
        private void backWork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Program.ERROR_COUNT = 0;
            Program.IS_RUNNING = false;
            try
            {
                // Per the existing note, this can throw while the application is shutting down.
                // The exception is swallowed, so the status change below still runs.
                if (Program.fWindow_Calibrate != null && Program.fWindow_Calibrate.Visible)
                    Program.fWindow_Calibrate.Close();
            }
            catch //событие возникает при закрытии приложения
            {
            }
            changeServerStatus(eAppState.Disconnected);
        }

        /// <summary>
        /// Closing is held back only while Program.IS_RUNNING is set. Answering No sets e.Cancel,
        /// which keeps the form open.
        /// </summary>
        private void FormMainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Program.IS_RUNNING)
            {
                if (MessageBox.Show(@"Идет обмен данными с прибором. Вы уверены, что хотите прервать работу программы?",
                    @"Подтверждение выхода", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // After the flag is cleared, the UI thread blocks for half a second before the
                    // form goes on closing.
                    Program.IS_RUNNING = false; //Останавливаем обмен
                    System.Threading.Thread.Sleep(500);
                }
                else
                    e.Cancel = true;
            }
        }

        private void ctx_menu_clear_Click(object sender, EventArgs e)
        {
            textBox_logs.Clear();
        }

        /// <summary>
        /// Locks the interface first, so no other request is made until a later ReadHolds report
        /// unlocks it.
        /// </summary>
        private void tb_mode_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            toolStripStatusLabel_message.Text = "Выполняется смена режима";
            CURRENT_ACTION = eAction.CHANGE_MODE;
        }

        /// <summary>
        /// Sets WAIT before the modal table editor opens. When the editor closes, it pauses 300 ms
        /// and then asks for READ_HOLDS, so that changes made in the editor show up on the main
        /// form.
        /// </summary>
        private void tbm_correct_table_Click(object sender, EventArgs e)
        {
            Program.fWindow_Main.CURRENT_ACTION = eAction.WAIT;
            FormCorrectTables frm = new FormCorrectTables();
            frm.ShowDialog();
            System.Threading.Thread.Sleep(300);
            Program.fWindow_Main.CURRENT_ACTION = eAction.READ_HOLDS;
        }

        /// <summary>
        /// Accepts digits and control keys such as Backspace. Anything else is marked handled and
        /// never reaches the box. Pasted text is not filtered here.
        /// </summary>
        private void Lite_textBox_serial_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsControl(e.KeyChar)) && !(Char.IsDigit(e.KeyChar)))
                e.Handled = true;
        }


        private void FormMainView_Load(object sender, EventArgs e)
        {
            // Only warns. Loading goes on even when the current culture's decimal separator is not
            // a comma.
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ",")
            {
                MessageBox.Show(
                    "Неверные региональные стандарты отображения вещественных чисел. " +
                    " Измените разделитель на ','(Панель инструментов - Региональные " +
                    " стандарты - Дополнительные параметры", "Ошибка разделителя",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void tool_textbox_modbus_id_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the address box runs the same save handler as its button, passing
            // on the key event arguments.
            if (e.KeyCode == Keys.Return)
                tb_modbus_id_save_Click(sender, e);
        }

        private void загрузитьЗаводскиеНастройкиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Bit 7 of Config_State is the service-mode flag that the else message asks for. For
            // example, 0x85 & 0x80 is 0x80, which shifted right by 7 gives 1, so the request is
            // made; 0x05 gives 0, so only a warning is logged.
            if (((Program.hAtomConfig.Config_State & 0x80) >> 7) == 1)
            {
                Program.printLog("Применение заводских настроек", 0);
                CURRENT_ACTION = eAction.GET_DEFAULT;
            }
            else
                Program.printLog("Необходимо активировать сервисный режим", 1);
        }

        /// <summary>
        /// Unlike loading the defaults, saving them does not check the service-mode bit.
        /// </summary>
        private void сохранитьЗаводскиеНастройкиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.printLog("Сохранение текущих параметров в заводские настройки", 0);
            CURRENT_ACTION = eAction.SET_DEFAULT;
        }

        /// <summary>
        /// Needs the same service-mode bit as loading factory defaults.
        /// </summary>
        private void btn_write_hw_Click(object sender, EventArgs e)
        {
            if (((Program.hAtomConfig.Config_State & 0x80) >> 7) == 1)
            {
                Program.printLog("Запись аппаратной версии датчика", 0);
                // Commas are removed from the typed value before it is stored in HWver for the
                // WRITE_HW request. For example, "1,2" becomes "12".
                HWver = tbHWdat.Text.Replace(",", "");
                CURRENT_ACTION = eAction.WRITE_HW;
                // The editor and its button are hidden again after the request. Double-clicking
                // the label shows them.
                tbHWdat.Visible = false;
                btn_write_hw.Visible = false;
            }
            else
                Program.printLog("Необходимо активировать сервисный режим", 1);
        }

        private void label_hwdat_DoubleClick(object sender, EventArgs e)
        {
            tbHWdat.Visible = true;
            btn_write_hw.Visible = true;

        }

        private void обДToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void нКПРToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        
        private void help_button_Click(object sender, EventArgs e)
        {
            // The help file name is relative, so it is looked up from the process's current
            // directory.
            Help.ShowHelp(this, "help.chm");
        }

        private void groupBox_Unit_Enter(object sender, EventArgs e)
        {

        }

        private void label27_Click(object sender, EventArgs e)
        {
            // Clicking the label shows the counter_debug text, and clicking label26 puts the
            // heading back.
            label27.Text = counter_debug;
        }

        private void label26_Click(object sender, EventArgs e)
        {
            label27.Text = "Тестирование и отладка";
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }



        /// <summary>
        /// Locks the interface, then picks the unit code sent with UNIT_MOD2: 0 for volume fraction
        /// and 3 for %LEL. Both branches make the same request.
        /// </summary>
        private void btn_apply_mod2_Click(object sender, EventArgs e)
        {
            // The decimal places of the mass-unit range box follow num_DiskretMG, not nudDiscret.
            numUD_Range_mass_unit.DecimalPlaces = (int)num_DiskretMG.Value;
            lockInterface(true);
            if (rbVol.Checked)
            {
                number_mod2_unit = 0;
                Program.printLog("Применение ед. измерения: объемные доли", 0);
                CURRENT_ACTION = eAction.UNIT_MOD2;
            }
            else
            {

                number_mod2_unit = 3;
                Program.printLog("Применение ед. измерения: %НКПР", 0);
                CURRENT_ACTION = eAction.UNIT_MOD2;
            }
            // The discreteness goes to a byte, so the control's maximum has to stay below 256.
            discret_mod2 = (byte)nudDiscret.Value;
            // The upper range goes to the device as a scaled integer: 10^discreteness * range. For
            // example, discreteness 2 and range 4.5 give 450. The product has to fit in a ushort
            // (at most 65535). The product is rounded before the cast: 1.15 * 100 is 114.99… in
            // double.
            top_range_mod2 = (ushort)Math.Round((Math.Pow(10, (double)nudDiscret.Value)) * (double)nudRange.Value);
        }

        /// <summary>
        /// Only the unit label changes when a radio button changes. The unit code is chosen when
        /// the apply button is clicked.
        /// </summary>
        private void rbLel_CheckedChanged(object sender, EventArgs e)
        {
            l_mod2_unit.Text = "%НКПР";
        }

        private void rbVol_CheckedChanged(object sender, EventArgs e)
        {
            l_mod2_unit.Text = "%Об. д.";
        }

        private void nudDiscret_ValueChanged(object sender, EventArgs e)
        {
            // The range box shows as many decimals as the chosen discreteness. For example, a
            // discreteness of 2 lets 4.50 be typed, which matches the 10^2 scaling used for
            // top_range_mod2.
            nudRange.DecimalPlaces = (int)nudDiscret.Value;
        }

        /// <summary>
        /// Checks whether the device is an older model. It opens the saved COM port with 500 ms
        /// timeouts, reads holding register 0 once and closes the port. Nothing happens when the
        /// port name is "NONE" or the port fails to open.
        /// </summary>
        private void TestVersion()
        {
            short[] buf = new short[2];
            short dev_type_old_cnf = 0;
            if ((Settings.Default.COM_NAME != "NONE") && (mb.Open(Settings.Default.COM_NAME, (Int32)Settings.Default.COM_SPEED, Settings.Default.COM_DATABIT, (Parity)Enum.Parse(typeof(Parity), Settings.Default.COM_PARITY), (StopBits)Enum.Parse(typeof(StopBits), Settings.Default.COM_STOPBIT), 500, 500)))
            {
                // The expected value is built from the port settings just opened, so it matches
                // what an older device stores for the same link settings.
                dev_type_old_cnf = make_reg_mod2_old();
                mb.SendFc3(Settings.Default.COM_ADDRESS, (ushort)0, (ushort)1, ref buf, 3, "Baud");
                // Only the low byte is compared with the rebuilt register. The next test compares
                // the whole word, so if both match, the mod1 type set second wins.
                if (((buf[0] & 0xFF) == (ushort)dev_type_old_cnf))
                {
                    Program.TypeATOM = Program.typesATOM.ATOM_mod2_old;
                    // Oldmode is only ever set to true here, never cleared.
                    Oldmode = true;
                }
                if ((buf[0] == (Int16)0x835))
                {
                    Program.TypeATOM = Program.typesATOM.ATOM_mod1_old;
                    Oldmode = true;
                }
                mb.Close();
            }

        }
        /// <summary>
        /// Rebuilds the port-settings register the way older devices store it. The baud rate's
        /// index in velvemex_array_baud goes in the low bits, and the parity's index in
        /// velvemex_array_parity is shifted into bits 4 and up. If the baud rate is not in the
        /// table, the low bits stay 0.
        /// </summary>
        short make_reg_mod2_old()
        {
            short return_register = 0;
            for (int i = 0; i < velvemex_array_baud.Length; i++)
                if (velvemex_array_baud[i] == mb.sp.BaudRate)
                {
                    return_register |= (short)i;
                    break;
                }
            for (int i = 0; i < velvemex_array_parity.Length; i++)
            {
                if (velvemex_array_parity[i] == mb.sp.Parity)
                {
                    return_register |= (short)(i << 4);
                    break;
                }
            }
            // The stop bits take the top two bits of the low byte: One sets 0x40 and Two sets
            // 0x80; any other setting leaves both clear. For example, baud index 3, parity index 2
            // and one stop bit give 0x03 | 0x20 | 0x40 = 0x63.
            if (mb.sp.StopBits == StopBits.One)
                return_register |= (0x40 & 0xff);
            if (mb.sp.StopBits == StopBits.Two)
                return_register |= (0x80 & 0xFF);
            return return_register;
        }

        private void numUD_Range_mass_unit_Click(object sender, EventArgs e)
        {

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Like the correction tables, but this one also pauses 500 ms after asking for WAIT and
        /// before opening the modal editor.
        /// </summary>
        private void tbm_units_table_Click(object sender, EventArgs e)
        {
            Program.fWindow_Main.CURRENT_ACTION = eAction.WAIT;
            System.Threading.Thread.Sleep(500);
            FormUnitsTable frm = new FormUnitsTable();
            frm.ShowDialog();
            System.Threading.Thread.Sleep(300);
            Program.fWindow_Main.CURRENT_ACTION = eAction.READ_HOLDS;
        }
        
        /// <summary>
        /// Only sets the request, then blocks the UI thread for 300 ms.
        /// </summary>
        private void tbmSensorDirectMode_Click(object sender, EventArgs e)
        {
            Program.fWindow_Main.CURRENT_ACTION = eAction.SENSOR_DIRECT_MODE;
            System.Threading.Thread.Sleep(300);
        }

        /// <summary>
        /// Downloads the device log into a file. The filter index is 1-based and is matched against
        /// the RECIEVE_FILE_MODE values. The target file is created before the download request is
        /// made, and the same index is passed on to FormFileRecieve as its mode.
        /// </summary>
        private void RecieveLogToolStripMenuItem_Click(object sender, EventArgs e)
        {

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = @"Excel files (*.xls)|*.xls|Data files (*.dat)|*.dat";
            saveFileDialog.FilterIndex = 1;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                switch (saveFileDialog.FilterIndex)
                {
                    case (int)Utils.RECIEVE_FILE_MODE.EXCEL:
                        Program.archive.Create(saveFileDialog.FileName);
                        break;
                    case (int)Utils.RECIEVE_FILE_MODE.RAW:
                        Program.hFileDataLog.fs = System.IO.File.Create(saveFileDialog.FileName);
                        break;
                }
                // After asking for log transfer mode, it waits 2 s before the receive dialog
                // opens.
                Program.fWindow_Main.CURRENT_ACTION = eAction.SEND_RECIEVE_LOG_MODE;
                System.Threading.Thread.Sleep(2000);
                FormFileRecieve frm = new FormFileRecieve();
                frm.mode = saveFileDialog.FilterIndex;
                frm.ShowDialog();
                // A result of 0 logs a failure and 1 logs a success. Any other value logs nothing.
                // In every case it waits 2 s and then asks for READ_HOLDS.
                switch (frm.result)
                {
                    case 0:
                        Program.printLog("Ошибка чтения файла", 0);
                        break;
                    case 1:
                        Program.printLog("Файл успешно считан", 0);
                        break;
                }
                System.Threading.Thread.Sleep(2000);
                Program.fWindow_Main.CURRENT_ACTION = eAction.READ_HOLDS;
            }
        }
        private void ResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only sets the reset request, then blocks the UI thread for 300 ms.
            Program.fWindow_Main.CURRENT_ACTION = eAction.SEND_RESET;
            System.Threading.Thread.Sleep(300);
        }

        /// <summary>
        /// Adds one byte to the shared CRC field, most significant bit first, with polynomial
        /// 0x1021 and no reflection. With the start value of 0 that callers set, this is the XMODEM
        /// form of CRC-16. For example, feeding 0x01 into 0 gives 0x0100, which is shifted seven
        /// times to 0x8000, and the eighth step gives 0x1021.
        /// </summary>
        private void feedDataCRC(byte data)
        {
            CRC = (ushort)(CRC ^ (ushort)(data << 8));
            for (int i = 8; i != 0; i--)
            {
                if ((CRC & 0x8000) != 0)
                    CRC = (ushort)((CRC << 1) ^ 0x1021);
                else
                    CRC = (ushort)(CRC << 1);
            }
        }

        /// <summary>
        /// The high byte of Config_ID picks the file name pattern and the image size that the CRC
        /// covers. Most device families use 7 * 0x8000 = 229376 bytes; the 0x40 family uses 2 *
        /// 0x8000 = 65536.
        /// </summary>
        private void FirmwareSendToolStripMenuItem_Click(object sender, EventArgs e)
        {

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            uint file_size = 0;
            if ((Program.hAtomConfig.Config_ID >> 8) == 0x10)
            {
                openFileDialog1.Filter = @"binary files (Atom)|Atom*.bin";
                file_size = 7 * 0x8000;
            }
            else if ((Program.hAtomConfig.Config_ID >> 8) == 0x12)
            {
                openFileDialog1.Filter = @"binary files (Atom-AT)|Atom-AT*.bin";
                file_size = 7 * 0x8000;
            }
            else if ((Program.hAtomConfig.Config_ID >> 8) == 0x20)
            {
                openFileDialog1.Filter = @"binary files (Axiom)|Axiom*.bin";
                file_size = 7 * 0x8000;
            }
            else if ((Program.hAtomConfig.Config_ID >> 8) == 0x22)
            {
                openFileDialog1.Filter = @"binary files (Axiom-RD)|Axiom_RD*.bin";
                file_size = 7 * 0x8000;
            }
            else if ((Program.hAtomConfig.Config_ID >> 8) == 0x24)
            {
                openFileDialog1.Filter = @"binary files (Axiom-AT)|Axiom-AT*.bin";
                file_size = 7 * 0x8000;
            }
            else if ((Program.hAtomConfig.Config_ID >> 8) == 0x40)
            {
                openFileDialog1.Filter = @"binary files (Signal)|Signal*.bin";
                file_size = 2 * 0x8000;
            }
            else if ((Program.hAtomConfig.Config_ID >> 8) == 0x50)
            {
                openFileDialog1.Filter = @"binary files (Alpha)|Alpha*.bin";
                file_size = 7 * 0x8000;
            }
            else
            {
                // For an unknown ID, file_size stays 0, so the CRC loop does nothing and the
                // stored CRC is 0.
                openFileDialog1.Filter = @"binary files (None|None*.bin";
            }
            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Program.hFileFirmware.fs = System.IO.File.OpenRead(openFileDialog1.FileName);
                byte[] data = new byte[1];
                CRC = 0;
                // The CRC always covers exactly file_size bytes. Bytes past the end of a shorter
                // file are counted as 0xFF. For example, a 200000-byte file for a 229376-byte
                // image gets 29376 padding bytes. Bytes past file_size are left out.
                for (uint i = 0; i < file_size; i++)
                {
                    Program.hFileFirmware.fs.Seek(i, System.IO.SeekOrigin.Begin);
                    if (Program.hFileFirmware.fs.Read(data, 0, 1) == 1)
                        feedDataCRC(data[0]);
                    else
                        feedDataCRC(0xFF);
                }
                // The stream stays open after this, because the transfer window reads it through
                // Program.hFileFirmware. It is closed here only if the user cancels.
                Program.hFileFirmware.crc = CRC;

                if (MessageBox.Show(@"Загрузить программу? """ + Program.hFileFirmware.fs.Name + @"""", @"", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    Program.hFileFirmware.fs.Close();
                    return;
                }
                // The upgrade request is set before the modal send window opens. Once the window
                // closes and 2 s have passed, the request goes back to WAIT, not READ_HOLDS.
                Program.fWindow_Main.CURRENT_ACTION = eAction.SEND_DEVICE_FIRMWARE_UPGRADE_MODE;
                FormFileSend frm_fileSend = new FormFileSend();
                frm_fileSend.ShowDialog();
                System.Threading.Thread.Sleep(2000);
                Program.fWindow_Main.CURRENT_ACTION = eAction.WAIT;
            }

        }
        private void cbChannelChanged(object sender, EventArgs e)
        {
            // Masking with 3 keeps the channel in 0..3. With no selection, SelectedIndex is -1,
            // and 3 & -1 gives 3. The display-inversion box is shown only for channel 0.
            _config_ForSave.Input_Channel = (UInt16)(3 & cbChannel.SelectedIndex);
            if (_config_ForSave.Input_Channel == 0)
            {
                checkBox_DisplayInv.Visible = true;
            }
            else
            {
                checkBox_DisplayInv.Visible = false;
            }
            Program.fWindow_Main.CURRENT_ACTION = eAction.CHANNEL_NUM_SET;
        }

        /// <summary>
        /// Same flow as the device firmware upload, but with a fixed Smart*.bin pattern, a
        /// 65536-byte CRC range and the Smart upgrade request.
        /// </summary>
        private void SmartFirmwareSendToolStripMenuItem_Click(object sender, EventArgs e)
        {

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            uint file_size = 0;

            openFileDialog1.Filter = @"binary files (Smart)|Smart*.bin";
            file_size = 2 * 0x8000;
            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Program.hFileFirmware.fs = System.IO.File.OpenRead(openFileDialog1.FileName);
                byte[] data = new byte[1];
                CRC = 0;
                for (uint i = 0; i < file_size; i++)
                {
                    Program.hFileFirmware.fs.Seek(i, System.IO.SeekOrigin.Begin);
                    if (Program.hFileFirmware.fs.Read(data, 0, 1) == 1)
                        feedDataCRC(data[0]);
                    else
                        feedDataCRC(0xFF);
                }
                Program.hFileFirmware.crc = CRC;

                if (MessageBox.Show(@"Загрузить программу? """ + Program.hFileFirmware.fs.Name + @"""", @"", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    Program.hFileFirmware.fs.Close();
                    return;
                }
                Program.fWindow_Main.CURRENT_ACTION = eAction.SEND_SMART_FIRMWARE_UPGRADE_MODE;
                FormFileSend frm_fileSend = new FormFileSend();
                frm_fileSend.ShowDialog();
                System.Threading.Thread.Sleep(2000);
                Program.fWindow_Main.CURRENT_ACTION = eAction.WAIT;
            }

        }
        /// <summary>
        /// Toggles CSV value logging. The branch depends on the menu item's check state when the
        /// handler runs: anything other than Checked is taken as a request to stop. Stopping closes
        /// the stream, clears it and turns logOn off.
        /// </summary>
        private void ArhivToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = @"CSV files (*.csv)|*.csv";
            saveFileDialog.FilterIndex = 1;
            if (((ToolStripMenuItem)tb_service.DropDownItems["ArhivToolStripMenuItem"]).CheckState != CheckState.Checked)
            {
                string message = @"Останов записи архива " + Program.hFileValueLog.fs.Name;
                Program.hFileValueLog.fs.Close();
                Program.hFileValueLog.fs = null;
                Program.hFileValueLog.logOn = false;
                Program.printLog(message, 0);
                ((ToolStripMenuItem)tb_service.DropDownItems["ArhivToolStripMenuItem"]).CheckState = CheckState.Unchecked;
                return;
            }

            // Recording starts and the item is checked only if a file was chosen. An existing
            // file is emptied first.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                ((ToolStripMenuItem)tb_service.DropDownItems["ArhivToolStripMenuItem"]).CheckState = CheckState.Checked;
                string message = @"Старт запись архива " + saveFileDialog.FileName;
                Program.hFileValueLog.fs = System.IO.File.Create(saveFileDialog.FileName);
                Program.hFileValueLog.logOn = true;
                Program.printLog(message, 0);
            }
            else
                ((ToolStripMenuItem)tb_service.DropDownItems["ArhivToolStripMenuItem"]).CheckState = CheckState.Unchecked;
        }

    }
    #endregion
}
