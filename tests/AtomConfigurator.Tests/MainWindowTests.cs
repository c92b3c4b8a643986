/*
 * Drives the main window and its settings windows against the test detector, with one xUnit test
 * per user action. Each test seeds detector registers, opens the window through App and connects
 * so that the background poll starts. It then clicks the controls a user would and checks the log
 * text, the form's fields and the register writes the detector recorded. Message boxes and file
 * dialogs are answered with DialogDriver. Each test that opens the main window stops it in a
 * finally block, so a failed assertion still ends the poll.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace AtomConfigurator.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void ConnectFillsTheFormAndStopEndsThePoll()
        {
            using (new Detector())
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    Assert.Equal("ATOM", App.Field<TextBox>(form, "tbTypeDevice").Text);
                    Assert.Equal("12345", App.Field<TextBox>(form, "Lite_textBox_serial").Text);
                    Assert.Equal(20.0m, App.Field<NumericUpDown>(form, "Lite_numericUpDown_limit1").Value);
                    Assert.Equal(40.0m, App.Field<NumericUpDown>(form, "Lite_numericUpDown_limit2").Value);
                    Assert.Equal("Порт: " + Detector.PortName, App.Field<ToolStripStatusLabel>(form, "toolStripStatusLabel_current_com").Text);
                    // While polling, the start button reads Стоп, and clicking it is what ends the
                    // poll.
                    Assert.Equal("Стоп", App.Field<ToolStripButton>(form, "tb_start").Text);

                    App.Click(form, "tb_start");
                    // Waits up to 10 s for both the background worker to finish and the status to
                    // read Не подключено.
                    Assert.True(Detector.Wait(() => !form.backWork.IsBusy && App.Status(form) == "Не подключено", 10000));
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void ValueLogWritesEachInputPoll()
        {
            using (Detector detector = new Detector())
            {
                string file = Path.Combine(detector.Dir, "values.csv");
                // An earlier, longer file is replaced, not written over.
                File.WriteAllText(file, new string('x', 10000));
                FormMainView form = App.MainWindow(serviceUser: true);
                try
                {
                    App.Connect(form);
                    // The first queued answer is null, so the first file dialog is cancelled; the
                    // second dialog gets the file.
                    using (new DialogDriver(null, file))
                    {
                        // A cancelled choice starts nothing; the next click asks again.
                        App.Click(form, "ArhivToolStripMenuItem");
                        Assert.False(Program.hFileValueLog.logOn);
                        App.Click(form, "ArhivToolStripMenuItem");
                    }
                    Assert.True(Program.hFileValueLog.logOn);
                    // One line per poll: a time, then two values with a decimal comma, each field
                    // ending in a semicolon and each value preceded by a tab.
                    Regex line = new Regex(@"^\d\d:\d\d:\d\d;\t12,5;\t25,3;$", RegexOptions.Multiline);
                    // The log file is held open while logging; it is read once logging stops.
                    Detector.Wait(() => false, 3000);
                    App.Click(form, "ArhivToolStripMenuItem");
                    Assert.False(Program.hFileValueLog.logOn);
                    Assert.True(line.Matches(File.ReadAllText(file)).Count >= 2, File.ReadAllText(file));
                    Assert.DoesNotContain("x", File.ReadAllText(file));
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void ParameterWriteReachesTheDetectorAndIsReadBack()
        {
            // Two decimals (Config_Settings bits 8-9); measure current 4.20 mA.
            using (Detector detector = new Detector("H 4 0x0230", "H 17 420"))
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    // 1,17 × 100 is 116,99… in float: the threshold is sent rounded, not cut.
                    App.Field<NumericUpDown>(form, "Lite_numericUpDown_limit1").Value = 1.17m;
                    App.Click(form, "btn_write_param");
                    Assert.True(Detector.Wait(() => App.LogText(form).Contains("Параметры записаны"), 20000));
                    // Waits for the poll to run again, since the checks below look at what it read
                    // back from the detector.
                    App.WaitPolling(form);
                    // Register 7 gets 117, the threshold 1.17 at two decimals; register 17 keeps
                    // the 420 it was seeded with.
                    Assert.Contains(detector.Writes(), w => w.Item1 == 7 && w.Item2 == 117);
                    Assert.Contains(detector.Writes(), w => w.Item1 == 17 && w.Item2 == 420);
                    // After the read, the stored config and the field agree: 117 in the config
                    // shows as 1.17 at two decimals.
                    Assert.Equal(117, Program.hAtomConfig.Config_Limit1);
                    Assert.Equal(1.17m, App.Field<NumericUpDown>(form, "Lite_numericUpDown_limit1").Value);
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void PortWriteMovesTheDetectorToItsNewAddress()
        {
            // Software 2.10: later than 2.7, so the service view offers the BLE choice.
            using (Detector detector = new Detector("I 259 0x020A"))
            {
                FormMainView form = App.MainWindow(serviceUser: true);
                try
                {
                    App.Connect(form);
                    // With the seeded software version, the service view shows BLE_panel.
                    Assert.True(App.Field<Panel>(form, "BLE_panel").Visible);
                    App.Field<NumericUpDown>(form, "COM_numericUpDown_modbus_address").Value = 5;
                    App.Click(form, "btn_write_connections");
                    Assert.True(Detector.Wait(() => App.LogText(form).Contains("Конфигурация портов успешно записана"), 20000), App.LogText(form));
                    App.WaitPolling(form);
                    // Program.MODBUS_ADDRESS follows the detector to 5, so later requests reach it
                    // at its new address.
                    Assert.Equal(5, Program.MODBUS_ADDRESS);
                    // Register 1 is written 0x0504, with the new address 5 in its high byte, and
                    // the config read back holds the same value.
                    Assert.Contains(detector.Writes(), w => w.Item1 == 1 && w.Item2 == 0x0504);
                    Assert.Equal(0x0504, Program.hAtomConfig.Config_RS_AddressAndSpeed);
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void ModeButtonSwitchesToServiceMode()
        {
            using (Detector detector = new Detector())
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    // The button names the mode it switches to: В сервисный in working mode, В
                    // рабочий once in service mode.
                    Assert.Equal("В сервисный", App.Field<ToolStripButton>(form, "tb_mode").Text);
                    App.Click(form, "tb_mode");
                    Assert.True(Detector.Wait(() => App.Field<ToolStripButton>(form, "tb_mode").Text == "В рабочий", 20000));
                    // 0x80 sets bit 7 of register 3, the bit the hardware version test seeds to
                    // put the detector in service mode.
                    Assert.Contains(detector.Writes(), w => w.Item1 == 3 && w.Item2 == 0x80);
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void LicencedActionsNeedTheServiceLicence()
        {
            using (Detector detector = new Detector())
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    // Without the flag the reset is refused: a message is logged and register 12
                    // is never written.
                    Assert.False(form.FLAG_RENTARO_USER);
                    App.Click(form, "tbm_reset_motohours");
                    Assert.True(Detector.Wait(() => App.LogText(form).Contains("Недостаточно полномочий для сброса наработки"), 20000));
                    App.WaitPolling(form);
                    Assert.DoesNotContain(detector.Writes(), w => w.Item1 == 12);

                    // Behind the check, as the licence would leave it.
                    form.FLAG_RENTARO_USER = true;
                    // updateAdminMode applies the new flag to the window before the next click.
                    form.updateAdminMode();
                    App.Click(form, "tbm_reset_motohours");
                    Assert.True(Detector.Wait(() => App.LogText(form).Contains("Наработка была сброшена"), 20000));
                    // The reset writes 0x0770 to register 12 and must not also write 0x7A47, the
                    // code of the UID action.
                    Assert.Contains(detector.Writes(), w => w.Item1 == 12 && w.Item2 == 0x0770);
                    Assert.DoesNotContain(detector.Writes(), w => w.Item1 == 12 && w.Item2 == 0x7A47);
                    // Saving the UIDs has a code of its own.
                    App.WaitPolling(form);
                    App.Click(form, "tbm_reset_uid");
                    Assert.True(Detector.Wait(() => App.LogText(form).Contains("Новый UID был сохранен"), 20000));
                    // Only this second action writes 0x7A47, so the two codes are told apart.
                    Assert.Contains(detector.Writes(), w => w.Item1 == 12 && w.Item2 == 0x7A47);
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void SerialNumberWriteReachesTheDetector()
        {
            using (Detector detector = new Detector())
            {
                FormMainView form = App.MainWindow(serviceUser: true);
                try
                {
                    App.Connect(form);
                    // 131073 is 0x00020001: high word 2, low word 1.
                    App.Field<TextBox>(form, "Lite_textBox_serial").Text = "131073";
                    App.Click(form, "btn_write_serial");
                    Assert.True(Detector.Wait(() => App.LogText(form).Contains("Серийный номер записан в прибор"), 20000), App.LogText(form));
                    var writes = detector.Writes();
                    // Register 20 holds the high word, 21 the low word.
                    int serial = writes.FindIndex(w => w.Item1 == 20 && w.Item2 == 2);
                    // The write to register 21 must come right after the one to register 20, so
                    // the two halves go out in order.
                    Assert.True(serial >= 0 && writes[serial + 1].Equals(Tuple.Create(21, 1)), string.Join(" ", writes));
                    // The code 0xB0A0 to register 12 must follow the serial number, not come
                    // before it.
                    Assert.True(writes.FindIndex(serial, w => w.Item1 == 12 && w.Item2 == 0xB0A0) > serial);
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void FactorySettingsLoadOnlyInServiceMode()
        {
            using (Detector detector = new Detector())
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    App.Click(form, "загрузитьЗаводскиеНастройкиToolStripMenuItem");
                    Assert.Contains("Необходимо активировать сервисный режим", App.LogText(form));
                    // A one-second pause gives any stray write time to arrive before the check
                    // that none came.
                    Detector.Wait(() => false, 1000);
                    Assert.Empty(detector.Writes());

                    App.Click(form, "tb_mode");
                    Assert.True(Detector.Wait(() => App.Field<ToolStripButton>(form, "tb_mode").Text == "В рабочий", 20000));
                    // Loading writes 0xCE4B to register 12 and saving writes 0xABCE; each write is
                    // awaited for up to 20 s.
                    App.Click(form, "загрузитьЗаводскиеНастройкиToolStripMenuItem");
                    Assert.True(Detector.Wait(() => detector.Writes().Contains(Tuple.Create(12, 0xCE4B)), 20000), string.Join(" ", detector.Writes()));
                    App.WaitPolling(form);
                    App.Click(form, "сохранитьЗаводскиеНастройкиToolStripMenuItem");
                    Assert.True(Detector.Wait(() => detector.Writes().Contains(Tuple.Create(12, 0xABCE)), 20000), string.Join(" ", detector.Writes()));
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void ChannelChoiceOnATwoChannelDevice()
        {
            using (Detector detector = new Detector("H 0 0x2202", "H 115 2"))
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    // With the seeded registers, the window shows groupBox_LN and a channel box of
                    // two items.
                    Assert.True(App.Field<GroupBox>(form, "groupBox_LN").Visible);
                    ComboBox channel = App.Field<ComboBox>(form, "cbChannel");
                    Assert.Equal(2, channel.Items.Count);
                    // Choosing the second channel alone, with no button click, sends 0x2202 to
                    // register 12.
                    channel.SelectedIndex = 1;
                    Assert.True(Detector.Wait(() => detector.Writes().Contains(Tuple.Create(12, 0x2202)), 20000), string.Join(" ", detector.Writes()));
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void HardwareVersionWriteLeavesTheWindowWorking()
        {
            // Bit 7 of register 3: the detector is in service mode.
            using (Detector detector = new Detector("H 3 0x80"))
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    // Only the UI thread may touch a control: the worker reports its log lines.
                    Control.CheckForIllegalCrossThreadCalls = true;
                    // The editor shows on a double click on the hardware version.
                    typeof(FormMainView).GetMethod("label_hwdat_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form, new object[] { App.Field<Label>(form, "label_hwdat"), EventArgs.Empty });
                    // The version 12 typed in is written to register 17, followed by the code
                    // 0xABFE to register 12.
                    App.Field<MaskedTextBox>(form, "tbHWdat").Text = "12";
                    App.Click(form, "btn_write_hw");
                    Assert.True(Detector.Wait(() => App.LogText(form).Contains("Запись аппаратной версии датчика завершена"), 20000), App.LogText(form));
                    App.WaitPolling(form);
                    var writes = detector.Writes();
                    int version = writes.IndexOf(Tuple.Create(17, 12));
                    Assert.True(version >= 0 && writes.IndexOf(Tuple.Create(12, 0xABFE)) > version, string.Join(" ", writes));
                    // Checks that no error was logged while cross-thread checks were on.
                    Assert.DoesNotContain("Произошла ошибка", App.LogText(form));
                }
                finally { Control.CheckForIllegalCrossThreadCalls = false; App.Stop(form); }
            }
        }

        [Fact]
        public void AdditionalValuesShowWhatTheDetectorSends()
        {
            using (new Detector())
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    // Written by the helper thread and read only after Join.
                    string value = null;
                    // The window is modal: it is read and closed from another thread, as a user would.
                    Thread user = new Thread(() =>
                    {
                        Func<FormAdvancedConfig> shown = () => Application.OpenForms.OfType<FormAdvancedConfig>().FirstOrDefault(f => f.Visible);
                        // Waits up to 10 s for the window; if it never shows, the thread ends and
                        // value stays null.
                        Detector.Wait(() => shown() != null, 10000);
                        FormAdvancedConfig advanced = shown();
                        if (advanced == null) return;
                        // The grid reads and Close run on the window's UI thread through Invoke.
                        advanced.Invoke((MethodInvoker)delegate
                        {
                            value = App.Field<DataGridView>(advanced, "dataGridView_values").Rows.Cast<DataGridViewRow>()
                                .Where(r => (string)r.Cells[0].Value == "СЕНСОР. Напряжение 3 В").Select(r => r.Cells[1].Value.ToString()).FirstOrDefault();
                            advanced.Close();
                        });
                    });
                    user.Start();
                    // This click returns only when the modal window closes, and the helper thread
                    // is what closes it.
                    App.Click(form, "tbm_additional");
                    user.Join();
                    Assert.Equal("3000", value);
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void ClosingWhilePollingAsksFirst()
        {
            using (new Detector())
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    // AnswerNo makes the driver answer No to the question that Close asks while
                    // polling.
                    using (DialogDriver dialogs = new DialogDriver { AnswerNo = true })
                    {
                        form.Close();
                        Assert.True(dialogs.Said("Идет обмен данными"), string.Join("|", dialogs.Messages));
                    }
                    // Answering No keeps the window open.
                    Assert.True(form.Visible);
                    // The exchange goes on: a refresh is still read.
                    form.textBox_logs.Clear();
                    App.Click(form, "tb_refresh");
                    // The logged refresh shows the detector still answers after the refused close.
                    Assert.True(Detector.Wait(() => App.LogText(form).Contains("Конфигурационные значения обновлены"), 20000), App.LogText(form));
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void SilentDetectorEndsThePollAfterTheErrorLimit()
        {
            // The detector is not in a using block, so it can be disposed mid-poll; the finally
            // block disposes it again in case the test fails before that.
            Detector detector = new Detector();
            FormMainView form = App.MainWindow();
            try
            {
                App.Connect(form);
                detector.Dispose();
                // With no answers the poll counts errors up to its limit; up to 60 s is allowed
                // for that.
                Assert.True(Detector.Wait(() => !form.backWork.IsBusy && App.Status(form) == "Не подключено", 60000));
                Assert.Contains("Превышено максимальное количество допустимых ошибок", App.LogText(form));
            }
            finally { App.Stop(form); detector.Dispose(); }
        }

        [Fact]
        public void WrongModbusAddressIsRefused()
        {
            FormMainView form = App.MainWindow();
            try
            {
                // 300 does not fit in the one-byte Modbus address field.
                form.tool_textbox_modbus_id.Text = "300";
                using (DialogDriver dialogs = new DialogDriver())
                {
                    App.Click(form, "tb_modbus_id_save");
                    Assert.True(dialogs.Said("некорректный адрес"));
                }
                Assert.Equal("1", form.tool_textbox_modbus_id.Text);
                // The refused value never reaches Program.MODBUS_ADDRESS, which stays at 1.
                Assert.Equal(1, Program.MODBUS_ADDRESS);
            }
            finally { App.Stop(form); }
        }

        [Fact]
        public void SettingsWindowSavesWhatItShows()
        {
            using (new Detector())
            {
                App.UseDetectorPort();
                FormComSettings settings = new FormComSettings();
                settings.Show();
                // Processes pending window messages so that the window finishes showing before its
                // fields are read.
                Application.DoEvents();
                // The port box is expected to select the detector's port, set by UseDetectorPort
                // above.
                Assert.Equal(Detector.PortName, App.Field<ComboBox>(settings, "cbPort").SelectedItem);
                App.Field<ComboBox>(settings, "cbSpeed").SelectedItem = "19200";
                App.Field<ComboBox>(settings, "cbParity").SelectedItem = "Even";
                App.Field<ComboBox>(settings, "cbStopBits").SelectedItem = "2";
                App.Field<NumericUpDown>(settings, "nudAddress").Value = 7;
                App.Click(settings, "btnOk");
                // The saved settings are read back from storage, not from the form.
                Utils.structComSettings saved = Utils.loadComSettings();
                Assert.Equal(Detector.PortName, saved.sName);
                Assert.Equal(19200u, saved.iSpeed);
                Assert.Equal("Even", saved.sParity);
                Assert.Equal("2", saved.sSbits);
                Assert.Equal(7, saved.iAddress);
                Assert.True(Utils.checkComName());
            }
        }
    }
}
