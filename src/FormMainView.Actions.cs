/*
 * Connects to a gas sensor over Modbus, reads and writes its settings, and drives its calibration
 * steps. The toolbar and menu handlers never talk to the device themselves. Most of them stage
 * data (_config_ForSave, BLE_reg_switch, the broadcast flags, VALUE_GAZ) and then set the shared
 * CURRENT_ACTION field. The backWork_DoWork loop runs on the worker thread, reads that field on
 * each pass, performs the matching register exchange, and usually sets the next action itself.
 * Results go back to the UI only as eCodeReport codes through ReportProgress. Program.IS_RUNNING
 * and Program.ERROR_COUNT are shared by both sides and decide when the loop stops.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using ModbusLib;
using System.IO;

namespace AtomConfigurator
{
    public partial class FormMainView : Form
    {


        #region Обработка событий интерфейса
        /// <summary>
        /// The same button both connects and disconnects. When the loop is not running, it loads
        /// the port settings, opens the connection and starts the worker. When it is running, it
        /// only clears Program.IS_RUNNING, and the worker loop ends at its next condition check.
        /// </summary>
        private void tb_start_Click(object sender, EventArgs e)
        {
            Program.TypeATOM = (Program.typesATOM)Properties.Settings.Default.TYPE_DEVICE;
            // Both buttons are disabled while a start is attempted. In this method, only the
            // early-return failure paths turn tb_start back on.
            tb_start.Enabled = false;
            tb_open_offline.Enabled = false;
            if (!Program.IS_RUNNING)
            {
                // With no usable port name, no connection is attempted on this click. The settings
                // dialog opens and the start button is re-enabled, so the user has to press it
                // again once the port is set.
                if (!Utils.checkComName())
                {
                    MessageBox.Show("Необходимо настроить порт", "Порт не настроен", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    FormComSettings s = new FormComSettings();
                    s.ShowDialog();
                    tb_start.Enabled = true;
                    return;
                }
                try
                {
                    // The loaded settings are kept in Program.hPortSettings, and the status bar
                    // shows the port name from them. A load that throws is caught below and shown
                    // with its exception message.
                    Program.hPortSettings = Utils.loadComSettings();
                    toolStripStatusLabel_current_com.Text = "Порт: " + Program.hPortSettings.sName;
                    if (!Program.createConnection(Program.hPortSettings))
                    {
                        MessageBox.Show("Невозможно создать порт с текущей конфигурацией. Проверить настройки?");
                        tb_start.Enabled = true;
                        return;
                    }
                }
                catch (Exception er)
                {
                    MessageBox.Show("Невозможно загрузить настройки " + er.Message, "Ошибка", MessageBoxButtons.OK);
                    tb_start.Enabled = true;
                    return;
                }
                tool_textbox_modbus_id.Text = Program.MODBUS_ADDRESS.ToString();
                // The worker sets nfirst_run once it finishes a READ_HOLDS pass. From then on, any
                // restart queues a full configuration re-read instead of keeping the last action.
                if (nfirst_run) CURRENT_ACTION = eAction.READ_HOLDS;
                // RunWorkerAsync throws InvalidOperationException if the worker is still busy, so
                // a worker that has not yet exited is left to run rather than restarted.
                if (!backWork.IsBusy) backWork.RunWorkerAsync();
                // nfirst_start is set at the end of every call, so a refresh click is simulated on
                // every start except the first one through this handler.
                if (nfirst_start) tb_refresh.PerformClick();
            }
            else
            {
                Program.IS_RUNNING = false;
            }
            nfirst_start = true;

        }


        /// <summary>
        /// Offline mode loads a saved passport file instead of reading a device. Its three parts
        /// replace the global config, Mipex and sensor structures before the views are refreshed.
        /// </summary>
        private void tb_open_offline_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            if (open.ShowDialog() == DialogResult.OK)
            {
                try
                {

                    // Any exception from loading or from the view updates ends in the message box.
                    // Globals assigned before the failing step keep their new values, and the
                    // state switch to OfflineMode is then skipped.
                    Utils.sPassport passportInfo = Utils.LoadPassport(open.FileName);
                    Program.hAtomConfig = passportInfo.AtomConfig;
                    Program.hMipex = passportInfo.Mipex;
                    Program.hSensor = passportInfo.Sensor;
                    UpdateConfigVals();
                    UpdateOperDeviceValues();
                    changeServerStatus(eAppState.OfflineMode);
                }
                catch (Exception io)
                {
                    MessageBox.Show("Ошибка открытия файла паспорта. " + io.Message);
                    return;
                }

            }
        }



        /// <summary>
        /// Parks the worker on WAIT, opens the modal calibration dialog, and afterwards queues
        /// either the gas-name write or a full re-read.
        /// </summary>
        private void tb_calibrate_Click(object sender, EventArgs e)
        {
            Program.fWindow_Main.CURRENT_ACTION = eAction.WAIT;
            // The pause gives the background loop time to reach the WAIT case before the
            // calibration window opens and starts setting CURRENT_ACTION itself.
            Thread.Sleep(500);
            lockInterface(true);
            Program.printLog("Открыто окно калибровки", 0);
            Program.fWindow_Calibrate = new FormCalibrate();
            Program.fWindow_Calibrate.ShowDialog();
            

            // After a disconnect during calibration, no follow-up action is queued, and
            // CURRENT_ACTION keeps whatever the dialog left there.
            if (Program.IS_RUNNING)
            {
                Program.printLog("Окно калибровки закрыто", 0);
                
                // VALUE_GAZ is what the WRITE_GAZ case sends. After that write, the worker goes on
                // to CALIB_TEST_CANCEL or CALIB_OPEN depending on flagCalibTestCansel.
                Program.fWindow_Main.VALUE_GAZ = Program.hAtomConfig.GazTarget; 
                
                if (Program.fWindow_Main.switch_to_gaz_osnov)
                {
                    CURRENT_ACTION = eAction.WRITE_GAZ;
                }
                else
                {
                    CURRENT_ACTION = eAction.READ_HOLDS;
                }
            }
        }

        /// <summary>
        /// Queues READ_HOLDS. The worker then chains READ_HOLDS, READ_HW and READ_INPUT, and
        /// READ_INPUT keeps repeating as the idle poll.
        /// </summary>
        private void tb_refresh_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            Program.printLog("Запрос на обновление конфигурационных данных", 0);
            CURRENT_ACTION = eAction.READ_HOLDS;
        }



        private void tb_service_Click(object sender, EventArgs e)
        {
            tb_service.ShowDropDown();
        }

        /// <summary>
        /// The reset UID, reset running-hours and mode-change items only queue their action. The
        /// worker checks the user flag and the device state before any write.
        /// </summary>
        private void tbm_reset_uid_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            CURRENT_ACTION = eAction.RESET_UID;
            toolStripStatusLabel_message.Text = "Выполняется сброс UID";
        }

        private void tbm_reset_motohours_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            CURRENT_ACTION = eAction.RESET_MOTOHOURS;
            toolStripStatusLabel_message.Text = "Выполняется сброс наработки";
        }

        private void tbm_service_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            toolStripStatusLabel_message.Text = "Выполняется смена режима";
            CURRENT_ACTION = eAction.CHANGE_MODE;
        }
        /// <summary>
        /// Opens the advanced parameters dialog modally without changing CURRENT_ACTION, so polling
        /// goes on while the dialog is open.
        /// </summary>
        private void tbm_additional_Click(object sender, EventArgs e)
        {
            Program.printLog("Просмотр дополнительных параметров", 1);
            FormAdvancedConfig w = new FormAdvancedConfig();
            w.ShowDialog();
        }



        private void tb_config_ButtonClick(object sender, EventArgs e)
        {
            tb_config.ShowDropDown();
        }
        /// <summary>
        /// Writes the current in-memory passport to a file. It does not talk to the device.
        /// </summary>
        private void tbmi_config_save_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Файл конфигурации (*.settings)|*.settings|All files(*.*)|*.*";
            saveFileDialog.Title = "Сохранить конфигурацию";
            // The default name has the serial number and a day-month-year_hour-minute timestamp,
            // with dashes as separators. The serial comes from BitOperations.ShortsToInteger of
            // the two serial registers, cast to uint so that it prints without a sign.
            saveFileDialog.FileName = "Passport_" + ((uint)BitOperations.ShortsToInteger(Program.hAtomConfig.Input_Serial_Hi, Program.hAtomConfig.Input_Serial_Lo)).ToString()
                + "_" + DateTime.Now.ToString("dd-MM-yy_HH-mm");

            if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

            // Checked after an OK result as well; an empty name shows a message and nothing is
            // saved.
            if (saveFileDialog.FileName == "")
            {
                MessageBox.Show("Не выбран файл для сохранения конфигурации");
                return;
            }
            try
            {

                // Save errors are only shown in a message box. The dialog choice is not kept for a
                // retry.
                Utils.SavePassport(Utils.GetPassport(), saveFileDialog.FileName);
            }
            catch (Exception er)
            {
                MessageBox.Show("Ошибка при сохранении конфигурации: " + er.Message);
            }
        }
        /// <summary>
        /// The worker is parked on WAIT for the duration of the load dialog, and a full re-read is
        /// queued once the dialog closes. The IS_RUNNING flag is not checked first.
        /// </summary>
        private void tbmi_config_load_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            CURRENT_ACTION = eAction.WAIT;
            Thread.Sleep(200);
            FormConfigLoad form = new FormConfigLoad();
            form.ShowDialog();
            CURRENT_ACTION = eAction.READ_HOLDS;
        }
        /// <summary>
        /// Parses the new address, passes it to Utils.saveModbusId, and then runs the start
        /// handler. That handler disconnects if the loop is running, or connects if it is not.
        /// </summary>
        private void tb_modbus_id_save_Click(object sender, EventArgs e)
        {
            byte _new_modbus_id = 0;
            try
            {
                // Byte.Parse rejects text that is not a number and numbers outside 0-255. For
                // example, "300" throws an OverflowException and "a1" a FormatException, and both
                // land in the catch below.
                _new_modbus_id = Byte.Parse(tool_textbox_modbus_id.Text);
            }
            catch (Exception)
            {
                // On bad input the box goes back to the current address, and nothing is saved.
                tool_textbox_modbus_id.Text = Program.MODBUS_ADDRESS.ToString();
                MessageBox.Show("Ошибка. Введен некорректный адрес устройства ", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Utils.saveModbusId(_new_modbus_id);
            Program.printLog("Новый Modbus адрес " + Program.MODBUS_ADDRESS.ToString() + " применен", 0);
            tb_start_Click(sender, e);
            // Runs after the start handler, so the box shows the parsed address whichever path
            // that handler took.
            tool_textbox_modbus_id.Text = _new_modbus_id.ToString();
        }
        private void tb_help_Click(object sender, EventArgs e)
        {

        }
        private void tb_settings_Click(object sender, EventArgs e)
        {
            FormComSettings frm = new FormComSettings();
            frm.ShowDialog();
        }
        /// <summary>
        /// Builds the value for register 0x0004 from the cached Config_Settings. Bits 14-15 come
        /// from the combo box and bit 13 from the checkbox.
        /// </summary>
        private void btn_write_connections_Click(object sender, EventArgs e)
        {
            // Bits 14-15 are cleared first, then index 1 sets bit 14 and any other index above 0
            // sets bit 15. Example: Config_Settings 0xC123 gives 0x0123 for index 0, 0x4123 for
            // index 1 and 0x8123 for index 2.
            if (cbBle.SelectedIndex == 0) { BLE_reg_switch = (ushort)(Program.hAtomConfig.Config_Settings & ~(0b11 << 14)); }
            else if (cbBle.SelectedIndex == 1) { BLE_reg_switch = (ushort)(Program.hAtomConfig.Config_Settings & ~(0b11 << 14)); BLE_reg_switch |= (1 << 14); }
            else { BLE_reg_switch = (ushort)(Program.hAtomConfig.Config_Settings & ~(0b11 << 14)); BLE_reg_switch |= (1 << 15); }

            // Bit 13 follows the checkbox. The mask unchecked((ushort)~(1 << 13)) is 0xDFFF, so
            // 0x4123 becomes 0x6123 when checked and stays 0x4123 when not.
            if (checkBox_DisplayInv.CheckState == CheckState.Checked)
                BLE_reg_switch |= (1 << 13);
            else
                BLE_reg_switch &= unchecked((ushort)~(1 << 13));

            lockInterface(true);
            // The form values are copied into _config_ForSave before CURRENT_ACTION changes. The
            // worker may read that snapshot as soon as it sees the new action.
            _config_ForSave = this.writeConfig();
            CURRENT_ACTION = eAction.WRITE_CONNECTION;
            toolStripStatusLabel_message.Text = "Идет запись параметров порта прибора";
        }
        /// <summary>
        /// The worker writes the serial number only when its user flag is set. Otherwise it reports
        /// that a service account is needed.
        /// </summary>
        private void btn_write_serial_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            _config_ForSave = this.writeConfig();
            CURRENT_ACTION = eAction.WRITE_SERIAL;
            toolStripStatusLabel_message.Text = "Идет запись заводского номера";
        }
        private void btn_write_param_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            _config_ForSave = this.writeConfig();
            CURRENT_ACTION = eAction.WRITE_PARAMS;
            toolStripStatusLabel_message.Text = "Идет запись параметров прибора";
        }
        /// <summary>
        /// Same as the normal parameter write, except the flag makes the WRITE_PARAMS case send to
        /// ModbusOperations.BROADCAST_ADDRESS.
        /// </summary>
        private void btn_ff_write_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            // The flag is set before CURRENT_ACTION, so the worker already sees it when it enters
            // WRITE_PARAMS. The worker clears it after the write.
            FLAG_BROADCAST_WRITE = true;
            _config_ForSave = this.writeConfig();
            CURRENT_ACTION = eAction.WRITE_PARAMS;
            toolStripStatusLabel_message.Text = "Идет широковещательная запись параметров прибора";
        }


        #endregion


        /// <summary>
        /// Общий метод цикличного обмена данными между клиентом АРМ-конфигуратора и сервером (датчик, с ModBus-адресом Program.MODBUS_ADDRESS)
        /// На некоторые действия есть ограничения, которые отслеживаются логическими уровнями Program.IS_RUNNING и CURRENT_ACTION
        /// 
        /// Допускается не более Program.MAX_COUNT повторений получения исключений за один цикл действия CURRENT_ACTION, но конкретное действие
        /// можно использовать н раз в цикле
        /// </summary>
        private void backWork_DoWork(object sender, DoWorkEventArgs e)
        {

            // First does one input read and one config read as a connection test, then loops over
            // CURRENT_ACTION. Cases ending in break fall through to the ERROR_COUNT reset; cases
            // ending in continue skip it.
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                // On this pass, the configuration is known only from these two reads. The
                // Config_State bit 7 checks in the write cases rely on them.
                ModbusOperations.readInputValues(ref Program.hAtomConfig, ref Program.hSensor, ref Program.hMipex);
                Thread.Sleep(20);
                ModbusOperations.readConfigValues(ref Program.hAtomConfig);
                worker.ReportProgress((int)eCodeReport.Connect);
                Program.IS_RUNNING = true;
            }
            catch (Exception er)
            {
                // A failed first exchange reports Error and returns before the loop, so IS_RUNNING
                // stays false and the worker ends.
                worker.ReportProgress((int)eCodeReport.Error, "Произошла ошибка при подключении: " + er.Message);
                Program.IS_RUNNING = false;
                return;
            }


            // The loop exits on cancellation, or when IS_RUNNING is cleared by the start button,
            // by the error limit below, or elsewhere.
            while ((!worker.CancellationPending) && Program.IS_RUNNING)
            {
                try
                {

                    // The limit is tested at the top of the next pass. With MAX_COUNT 3, the
                    // fourth failure without a reset in between stops the loop.
                    if (Program.ERROR_COUNT > Program.MAX_COUNT)
                    {
                        worker.ReportProgress((int)eCodeReport.Error, "Превышено максимальное количество допустимых ошибок...Отключение.");
                        Program.IS_RUNNING = false;
                        break;
                    }

                    // CURRENT_ACTION is written by both the UI thread and this loop. The value
                    // read here decides the whole pass, and a case's own assignment can replace a
                    // value the UI set during the pass.
                    switch (CURRENT_ACTION)
                    {
                        // The idle poll: it repeats every ~100 ms plus exchange time until another
                        // action is queued.
                        case eAction.READ_INPUT:
                            ModbusOperations.readInputValues(ref Program.hAtomConfig, ref Program.hSensor, ref Program.hMipex);
                            Thread.Sleep(100);
                            worker.ReportProgress((int)eCodeReport.ReadInputs);
                            break;
                        // Reads all configuration, the three correction tables, inputs and the gas
                        // table, then moves on to READ_HW. That in turn leads to the READ_INPUT
                        // polling.
                        case eAction.READ_HOLDS:
                            ModbusOperations.readConfigValues(ref Program.hAtomConfig);
                            ModbusOperations.readCorrectTable_Z(ref Program.hAtomConfig);
                            ModbusOperations.readCorrectTable_C(ref Program.hAtomConfig);
                            ModbusOperations.readCorrectTable_L(ref Program.hAtomConfig);
                            ModbusOperations.readInputValues(ref Program.hAtomConfig, ref Program.hSensor, ref Program.hMipex);
                            ModbusOperations.readGazTable(ref Program.hAtomConfig);
                            Thread.Sleep(100);
                            worker.ReportProgress((int)eCodeReport.ReadHolds);
                            CURRENT_ACTION = eAction.READ_HW;
                            nfirst_run = true;
                            break;
                        case eAction.WRITE_CONNECTION:
                            // Bit 7 of Config_State is treated as the service-mode flag. When it
                            // is clear, 0x0080 goes to register 0x0003, the same write CHANGE_MODE
                            // reports as entering service mode, before the device is written.
                            if (((Program.hAtomConfig.Config_State & 128) >> 7) != 1)
                            {
                                ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                                Thread.Sleep(300);
                            }
                            // Writes the staged connection values, then the BLE and display word
                            // built by btn_write_connections_Click.
                            ModbusOperations.writeConnectValues(_config_ForSave);
                            Thread.Sleep(100);
                            ModbusOperations.writeCodeToDevice(0x0004, BLE_reg_switch); //комбобокс порта
                            Thread.Sleep(100);
                            worker.ReportProgress((int)eCodeReport.Message, "Конфигурация портов успешно записана");
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            break;
                        case eAction.WRITE_SERIAL:
                            // The serial write runs only with this user flag set. Otherwise only a
                            // message is reported, and both paths return to READ_HOLDS.
                            if (FLAG_RENTARO_USER)
                            {
                                if (((Program.hAtomConfig.Config_State & 128) >> 7) != 1)
                                {
                                    ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                                    Thread.Sleep(300);
                                }
                                ModbusOperations.writeSerialValues(_config_ForSave);
                                Thread.Sleep(200);
                                worker.ReportProgress((int)eCodeReport.Message, "Серийный номер записан в прибор");
                            }
                            else
                            {
                                worker.ReportProgress((int)eCodeReport.Message, "Невозможно записать серийный номер без сервисной учетной записи...");
                            }
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            break;
                        case eAction.WRITE_PARAMS:
                            // The real address is saved only when it is not already broadcast. If
                            // writeHoldValues throws, the action stays WRITE_PARAMS and the
                            // address stays broadcast, so the retry skips this swap and
                            // TMP_MODBUS_ADDR keeps the saved address.
                            if (FLAG_BROADCAST_WRITE && Program.MODBUS_ADDRESS != ModbusOperations.BROADCAST_ADDRESS)
                            {
                                TMP_MODBUS_ADDR = Program.MODBUS_ADDRESS;
                                Program.MODBUS_ADDRESS = ModbusOperations.BROADCAST_ADDRESS;
                            }

                            if (((Program.hAtomConfig.Config_State & 128) >> 7) != 1)
                            {
                                ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                                Thread.Sleep(300);
                            }
                            worker.ReportProgress((int)eCodeReport.Message, "Запись параметров датчика");
                            ModbusOperations.writeHoldValues(_config_ForSave);
                            worker.ReportProgress((int)eCodeReport.Message, "Параметры записаны");

                            // The saved address is restored only while the broadcast address is
                            // still in use. The flag is then cleared, so the next WRITE_PARAMS is
                            // addressed to one device again.
                            if (FLAG_BROADCAST_WRITE && Program.MODBUS_ADDRESS == ModbusOperations.BROADCAST_ADDRESS) Program.MODBUS_ADDRESS = TMP_MODBUS_ADDR;
                            FLAG_BROADCAST_WRITE = false;

                            CURRENT_ACTION = eAction.READ_HOLDS;
                            break;
                        // CALIB_OPEN and CALIB_WAIT both only poll inputs every ~200 ms. They
                        // differ in the progress code the calibration window receives.
                        case eAction.CALIB_OPEN:
                            ModbusOperations.readInputValues(ref Program.hAtomConfig, ref Program.hSensor, ref Program.hMipex);
                            counter_debug += "open";
                            Thread.Sleep(200);
                            worker.ReportProgress((int)eCodeReport.Calib_Opened);
                            break;
                        case eAction.CALIB_WAIT:
                            ModbusOperations.readInputValues(ref Program.hAtomConfig, ref Program.hSensor, ref Program.hMipex);
                            worker.ReportProgress((int)eCodeReport.Calib_Wait);
                            counter_debug += "wait";
                            Thread.Sleep(200);
                            // The step keeps polling inputs every 200 ms without changing
                            // CURRENT_ACTION, so the move to the next step must come from outside
                            // this loop. Each good poll clears the error count.
                            break;
                        // The start cases put the device into service mode and send a calibration
                        // command code to register 0x000C. They then switch to CALIB_WAIT until
                        // the window queues the matching stop or continue step.
                        case eAction.CALIB_START_4mA:
                            ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                            Thread.Sleep(200);
                            ModbusOperations.writeCodeToDevice(0x000C, (ushort)Utils.SecureCode.CODE_CALIB_Iout_4mA);
                            CURRENT_ACTION = eAction.CALIB_WAIT;
                            worker.ReportProgress((int)eCodeReport.Calib_4mA_Start);
                            continue;
                        case eAction.CALIB_START_20mA:
                            ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                            Thread.Sleep(200);
                            ModbusOperations.writeCodeToDevice(0x000C, (ushort)Utils.SecureCode.CODE_CALIB_Iout_20mA);
                            CURRENT_ACTION = eAction.CALIB_WAIT;
                            worker.ReportProgress((int)eCodeReport.Calib_20mA_Start);
                            continue;
                        // Finishes output current calibration. It writes the measured value at two
                        // decimals in hundredths, saves, clears 0x000C, and then sets the 4 mA
                        // test point.
                        case eAction.CALIB_STOP_4mA:
                            // VALUE_CALIB is rounded to two decimals and scaled by 100. Example:
                            // 4.037 becomes 4.04 and then 404, and a value of 20.0 would be sent
                            // as 2000.
                            ModbusOperations.writeCodeToDevice(0x0011, (ushort)Math.Round(Math.Round(VALUE_CALIB, 2) * 100.0));
                            Thread.Sleep(300);
                            ModbusOperations.writeCodeToDevice(0x000C, (ushort)Utils.SecureCode.CODE_CALIB_SAVE);
                            Thread.Sleep(500);
                            ModbusOperations.writeCodeToDevice(0x000C, 0x0000);
                            Thread.Sleep(500);
                            VALUE_CALIB = 4.0f;
                            // VALUE_CALIB is reset to the nominal 4.0, and the test step after it
                            // drives the output to 400, the same hundredths scale.
                            CURRENT_ACTION = eAction.CALIB_TEST_4mA;
                            worker.ReportProgress((int)eCodeReport.Calib_4mA_Stop);
                            Thread.Sleep(500);
                            continue;
                        case eAction.CALIB_STOP_20mA:
                            ModbusOperations.writeCodeToDevice(0x0011, (ushort)Math.Round(Math.Round(VALUE_CALIB, 2) * 100.0));
                            Thread.Sleep(300);
                            ModbusOperations.writeCodeToDevice(0x000C, (ushort)Utils.SecureCode.CODE_CALIB_SAVE);
                            Thread.Sleep(500);
                            ModbusOperations.writeCodeToDevice(0x000C, 0x0000);
                            Thread.Sleep(500);
                            VALUE_CALIB = 20.0f;
                            CURRENT_ACTION = eAction.CALIB_TEST_20mA;
                            worker.ReportProgress((int)eCodeReport.Calib_20mA_Stop);
                            Thread.Sleep(500);
                            continue;
                        case eAction.CALIB_CONC_START:
                            // Same broadcast swap as WRITE_PARAMS. The real address is restored in
                            // the CONTINUE case, not here, so it stays broadcast through
                            // CALIB_WAIT.
                            if (FLAG_BROADCAST_CALIB && Program.MODBUS_ADDRESS != ModbusOperations.BROADCAST_ADDRESS)
                            {
                                TMP_MODBUS_ADDR = Program.MODBUS_ADDRESS;
                                Program.MODBUS_ADDRESS = ModbusOperations.BROADCAST_ADDRESS;
                            }
                            // This path writes the mode register with no Config_State check, and
                            // waits a full second before sending the calibration code.
                            ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                            Thread.Sleep(1000);
                            counter_debug += "concstart";
                            ModbusOperations.writeCodeToDevice(0x000C, (ushort)Utils.SecureCode.CODE_CALIB_GAS_CONC);
                            CURRENT_ACTION = eAction.CALIB_WAIT;
                            worker.ReportProgress((int)eCodeReport.Calib_Conc_Start);
                            continue;
                        case eAction.CALIB_ZERO_START:
                            if (FLAG_BROADCAST_CALIB && Program.MODBUS_ADDRESS != ModbusOperations.BROADCAST_ADDRESS)
                            {
                                TMP_MODBUS_ADDR = Program.MODBUS_ADDRESS;
                                Program.MODBUS_ADDRESS = ModbusOperations.BROADCAST_ADDRESS;
                            }
                            ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                            Thread.Sleep(1000);
                            ModbusOperations.writeCodeToDevice(0x000C, (ushort)Utils.SecureCode.CODE_CALIB_GAS_ZERO);
                            CURRENT_ACTION = eAction.CALIB_WAIT;
                            worker.ReportProgress((int)eCodeReport.Calib_Zero_Start);
                            continue;
                        case eAction.CALIB_CONC_CONTINUE:
                            counter_debug += "stop";

                            // Bits 8-9 of Config_Settings give the power of ten that turns the
                            // entered concentration into an integer. Example: VALUE_CALIB 2.5 with
                            // bits 8-9 equal to 2 gives 2.5 * 100 = 250. The product is rounded
                            // before the cast, so 1.17 gives 117, not 116.
                            Program.hAtomConfig.Config_Calib_Conc = (ushort)Math.Round(VALUE_CALIB * (ushort)Math.Pow(10.0, (double)((Program.hAtomConfig.Config_Settings & 0x0300) >> 8)));
                            ModbusOperations.executeCalibrate(Program.hAtomConfig);
                            // The address is restored whenever the broadcast flag is set, without
                            // the equality check WRITE_PARAMS uses.
                            if (FLAG_BROADCAST_CALIB) Program.MODBUS_ADDRESS = TMP_MODBUS_ADDR;
                            worker.ReportProgress((int)eCodeReport.Calib_Conc_Continue);
                            CURRENT_ACTION = eAction.CALIB_CONC_STOP;
                            continue;
                        // Polls about every 2 s until bit 0x0200 of Input_State_Lo clears, then
                        // reports completion and returns to CALIB_OPEN. Each poll ends in break,
                        // so it also clears ERROR_COUNT.
                        case eAction.CALIB_CONC_STOP:
                            Thread.Sleep(2000);
                            ModbusOperations.readInputValues(ref Program.hAtomConfig, ref Program.hSensor, ref Program.hMipex);
                            if ((Program.hAtomConfig.Input_State_Lo & 0x0200) == 0)
                            {
                                worker.ReportProgress((int)eCodeReport.Calib_Conc_Stop);
                                CURRENT_ACTION = eAction.CALIB_OPEN;
                            }
                            break;
                        case eAction.CALIB_ZERO_CONTINUE:
                            ModbusOperations.executeCalibrateZero();
                            if (FLAG_BROADCAST_CALIB) Program.MODBUS_ADDRESS = TMP_MODBUS_ADDR;
                            worker.ReportProgress((int)eCodeReport.Calib_Zero_Continue);
                            CURRENT_ACTION = eAction.CALIB_ZERO_STOP;
                            continue;
                        case eAction.CALIB_ZERO_STOP:
                            Thread.Sleep(2000);
                            ModbusOperations.readInputValues(ref Program.hAtomConfig, ref Program.hSensor, ref Program.hMipex);
                            // The zero calibration waits the same way on bit 0x0100 of
                            // Input_State_Lo instead of 0x0200.
                            if ((Program.hAtomConfig.Input_State_Lo & 0x0100) == 0)
                            {
                                CURRENT_ACTION = eAction.CALIB_OPEN;

                                worker.ReportProgress((int)eCodeReport.Calib_Zero_Stop);
                            }
                            break;
                        // The test steps set register 0x0011 to the current in hundredths of a mA
                        // (400 for 4 mA, 2000 for 20 mA). They then send the output test code and
                        // go back to CALIB_WAIT.
                        case eAction.CALIB_TEST_4mA:
                            if (((Program.hAtomConfig.Config_State & 128) >> 7) != 1)
                            {
                                ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                                Thread.Sleep(200);
                            }
                            ModbusOperations.writeCodeToDevice(0x0011, 400);
                            Thread.Sleep(100);
                            ModbusOperations.writeCodeToDevice(0x000C, (ushort)Utils.SecureCode.CODE_CALIB_Iout_Test);
                            CURRENT_ACTION = eAction.CALIB_WAIT;
                            worker.ReportProgress((int)eCodeReport.Test_4mA);
                            continue;
                        case eAction.CALIB_TEST_20mA:
                            if (((Program.hAtomConfig.Config_State & 128) >> 7) != 1)
                            {
                                ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                                Thread.Sleep(200);
                            }
                            ModbusOperations.writeCodeToDevice(0x0011, 2000);
                            Thread.Sleep(100);
                            ModbusOperations.writeCodeToDevice(0x000C, (ushort)Utils.SecureCode.CODE_CALIB_Iout_Test);
                            CURRENT_ACTION = eAction.CALIB_WAIT;
                            worker.ReportProgress((int)eCodeReport.Test_20mA);
                            continue;
                        case eAction.CALIB_TEST_XmA:
                            if (((Program.hAtomConfig.Config_State & 128) >> 7) != 1)
                            {
                                ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                                Thread.Sleep(200);
                            }
                            // The product is rounded to a whole number before the cast: 12.5 mA is
                            // sent as 1250, 19.9 mA as 1990.
                            ModbusOperations.writeCodeToDevice(0x0011, (ushort)Math.Round((double)VALUE_CALIB * 100.0));
                            Thread.Sleep(100);
                            ModbusOperations.writeCodeToDevice(0x000C, (ushort)Utils.SecureCode.CODE_CALIB_Iout_Test);
                            CURRENT_ACTION = eAction.CALIB_WAIT;
                            worker.ReportProgress((int)eCodeReport.Test_XmA);
                            continue;
                        // Clears the command register first, then writes 0 to register 0x0003, the
                        // value CHANGE_MODE reports as returning to user mode.
                        case eAction.CALIB_TEST_CANCEL:
                            ModbusOperations.writeCodeToDevice(0x000C, 0x0000);
                            Thread.Sleep(200);
                            ModbusOperations.writeCodeToDevice(0x0003, 0x0000);
                            Thread.Sleep(100);
                            CURRENT_ACTION = eAction.CALIB_OPEN;
                            worker.ReportProgress((int)eCodeReport.Test_Cancel);
                            continue;
                        case eAction.RESET_MOTOHOURS:
                            // Running-hours reset and UID save need this user flag. Without it,
                            // only a message is reported, and both paths go on to READ_HOLDS.
                            if (FLAG_RENTARO_USER)
                            {
                                if (((Program.hAtomConfig.Config_State & 128) >> 7) != 1)
                                    ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                                // There are no braces on the if above, so this pause runs whether
                                // or not the mode write was sent.
                                Thread.Sleep(200);
                                ModbusOperations.writeCodeToDevice(0x000C, (ushort)Utils.SecureCode.CODE_MOTOHOURS_RESET);
                                ModbusOperations.readConfigValues(ref Program.hAtomConfig);
                                Thread.Sleep(200);
                                worker.ReportProgress((int)eCodeReport.Message, "Наработка была сброшена");
                            }
                            else
                            {
                                worker.ReportProgress((int)eCodeReport.Message, "Недостаточно полномочий для сброса наработки");
                            }
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            continue;
                        case eAction.RESET_UID:
                            if (FLAG_RENTARO_USER)
                            {
                                if (((Program.hAtomConfig.Config_State & 128) >> 7) != 1)
                                    ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                                Thread.Sleep(200);
                                ModbusOperations.writeCodeToDevice(0x000C, (ushort)Utils.SecureCode.CODE_CALIB_SAVE_UID_A);
                                ModbusOperations.readConfigValues(ref Program.hAtomConfig);
                                Thread.Sleep(200);
                                worker.ReportProgress((int)eCodeReport.Message, "Новый UID был сохранен");
                            }
                            else
                            {
                                worker.ReportProgress((int)eCodeReport.Message, "Недостаточно полномочий для сохранения UID");
                            }
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            continue;
                        // Toggles the mode from the cached Config_State bit 7: 0x0080 when clear,
                        // 0x0000 when set. The following READ_HOLDS refreshes the cached bit.
                        case eAction.CHANGE_MODE:
                            if (((Program.hAtomConfig.Config_State & 128) >> 7) != 1)
                            {
                                ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                                Thread.Sleep(200);
                                worker.ReportProgress((int)eCodeReport.Message, "Прибор переведен в сервисный режим");
                            }
                            else
                            {
                                ModbusOperations.writeCodeToDevice(0x0003, 0x0000);
                                Thread.Sleep(200);
                                worker.ReportProgress((int)eCodeReport.Message, "Прибор переведен в пользовательский режим");
                            }
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            continue;
                        // HW_info is filled in place, and the loop then settles into READ_INPUT
                        // polling.
                        case eAction.READ_HW:
                            ModbusOperations.readHWInfo(ref HW_info);
                            CURRENT_ACTION = eAction.READ_INPUT;

                            continue;
                        case eAction.SET_DEFAULT:
                            ModbusOperations.writeCodeToDevice(0x000C, 0xABCE);
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            continue;
                        // This write uses the WithDelays variant, with 12000 passed as its third
                        // argument, and is then followed by a full re-read.
                        case eAction.GET_DEFAULT:
                            ModbusOperations.writeCodeToDeviceWithDelays(0x000C, 0xCE4B, 12000);
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            continue;
                        case eAction.WRITE_HW:
                            // ushort.Parse throws for text that is not a number or above 65535.
                            // The exception is caught below and the action stays WRITE_HW, so it
                            // repeats each pass until the error limit stops the loop.
                            ModbusOperations.writeCodeToDevice(0x0011, ushort.Parse(HWver));
                            Thread.Sleep(400);
                            ModbusOperations.writeCodeToDevice(0x000C, 0xABFE);
                            worker.ReportProgress((int)eCodeReport.Message, "Запись аппаратной версии датчика завершена");
                            CURRENT_ACTION = eAction.READ_HW;
                            continue;
                        case eAction.UNIT_MOD2:
                            ModbusOperations.writeCodeToDevice(0x0003, 0x0080);
                            Thread.Sleep(400);
                            // discret_mod2 goes in bits 8 and up and number_mod2_unit from bit 4.
                            // Example: 2 and 3 give 0x0200 | 0x0030 = 0x0230.
                            UInt16 val = (UInt16)(discret_mod2 << 8 | (number_mod2_unit << 4));
                            ModbusOperations.writeCodeToDevice(0x0004, val);
                            Thread.Sleep(800);
                            ModbusOperations.writeCodeToDevice(0x000C, 0xFACD);
                            Thread.Sleep(400);
                            ModbusOperations.writeCodeToDevice(0x0006, top_range_mod2);
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            continue;
                        // These mode switches end in WAIT, so polling stops after them until the
                        // UI queues another action.
                        case eAction.SENSOR_DIRECT_MODE:
                            ModbusOperations.writeSensorDirectMode(8);
                            Thread.Sleep(400);
                            CURRENT_ACTION = eAction.WAIT;
                            continue;
                        case eAction.SEND_RECIEVE_LOG_MODE:
                            ModbusOperations.writeRecieveLogMode();
                            Thread.Sleep(400);
                            CURRENT_ACTION = eAction.WAIT;
                            continue;
                        case eAction.SEND_RESET:
                            ModbusOperations.writeReset();
                            // The 6 s pause leaves the device time before the full re-read that
                            // follows the reset command.
                            Thread.Sleep(6000);
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            continue;
                        case eAction.SEND_DEVICE_FIRMWARE_UPGRADE_MODE:
                            ModbusOperations.writeFirmwareUpgradeMode();
                            Thread.Sleep(400);
                            CURRENT_ACTION = eAction.WAIT;
                            continue;
                        case eAction.SEND_SMART_FIRMWARE_UPGRADE_MODE:
                            ModbusOperations.writeSmartFirmwareUpgradeMode();
                            Thread.Sleep(400);
                            CURRENT_ACTION = eAction.WAIT;
                            continue;
                        case eAction.READ_GAZNAME_TABLE:
                            ModbusOperations.readGazTable(ref Program.hAtomConfig);
                            Thread.Sleep(1000);
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            continue;
                        case eAction.WRITE_GAZ:
                            ModbusOperations.writeTextGaz(VALUE_GAZ);

                            // The choice of next step is set by the calibration window through
                            // flagCalibTestCansel. The flag is cleared each time, so it applies to
                            // one gas write only.
                            if (flagCalibTestCansel) CURRENT_ACTION = eAction.CALIB_TEST_CANCEL;
                            else CURRENT_ACTION = eAction.CALIB_OPEN;
                            flagCalibTestCansel = false;
                            continue;
                        case eAction.CHANNEL_NUM_SET:
                            // Only the low two bits are sent: channel 6 becomes 2, and 3 stays 3.
                            ModbusOperations.SetChannel(_config_ForSave.Input_Channel & 3); //0,1,2,3
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            continue;
                        // Idles in 300 ms steps without touching the device. ERROR_COUNT is not
                        // reset here because this case ends in continue.
                        case eAction.WAIT:
                            Thread.Sleep(300);
                            continue;
                    }
                    // Only cases that end with break reach this reset, among them the repeating
                    // calibration waits. One-shot cases ending with continue leave ERROR_COUNT
                    // as it was.
                    Program.ERROR_COUNT = 0;
                }
                catch (Exception er)
                {
                    // The failing case is repeated on the next pass when it threw before setting
                    // CURRENT_ACTION. Consecutive failures build up until the limit check at the
                    // top of the loop stops it.
                    Program.ERROR_COUNT++;
                    worker.ReportProgress((int)eCodeReport.Error, "Произошла ошибка: " + er.Message);
                }

            }
        }
    }
}
