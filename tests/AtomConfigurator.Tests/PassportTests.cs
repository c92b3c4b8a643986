/*
 * Runs three end-to-end passport and correction-table scenarios against a detector process reached
 * over a serial link. The tests share state through Program's static fields, chiefly hAtomConfig
 * and fWindow_Main. That is why they run one at a time and why each test that opens the main
 * window stops it in a finally block. Values are checked in three places: the form's controls, the
 * in-memory config after a re-read, and the register writes the detector logged.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace AtomConfigurator.Tests
{
    public class PassportTests
    {
        [Fact]
        public void SavedPassportLoadsBackIntoTheDetector()
        {
            using (Detector detector = new Detector())
            {
                // The passport goes into the per-test directory, and DialogDriver is given this
                // path for the dialogs the following click opens.
                string file = Path.Combine(detector.Dir, "passport.settings");
                FormMainView form = App.MainWindow();
                try
                {
                    // Connect waits for the first full read, so the passport is saved from values
                    // actually read from the detector.
                    App.Connect(form);
                    using (DialogDriver dialogs = new DialogDriver(file))
                    {
                        App.Click(form, "tbmi_config_save");
                        // The proposed name carries the serial as the form shows it.
                        Assert.StartsWith("Passport_12345_", dialogs.Proposed.Single());
                    }
                    Assert.True(File.Exists(file));

                    // The detector changes: threshold 1 becomes 55.0.
                    App.Park(form);
                    Program.hAtomConfig.Config_Limit1 = 550;
                    ModbusOperations.writeHoldValues(Program.hAtomConfig);
                    // Reading back confirms the detector holds 550 before the passport, which
                    // still holds the old value, is loaded.
                    ModbusOperations.readConfigValues(ref Program.hAtomConfig);
                    Assert.Equal(550, Program.hAtomConfig.Config_Limit1);

                    FormConfigLoad load = new FormConfigLoad();
                    load.Show();
                    load.loadPassport(file);
                    Assert.Contains("12345", App.Field<Label>(load, "label_device").Text);
                    // After the write, READ_HOLDS plus WaitPolling make the worker re-read the
                    // holding registers and return to input polling, so hAtomConfig reflects the
                    // detector again.
                    App.Click(load, "btn_write");
                    load.Close();
                    form.CURRENT_ACTION = FormMainView.eAction.READ_HOLDS;
                    App.WaitPolling(form);
                    // The limit is kept in tenths: the restored 200 shows in the form as 20.0,
                    // just as 550 meant 55.0.
                    Assert.Equal(200, Program.hAtomConfig.Config_Limit1);
                    Assert.Equal(20.0m, App.Field<NumericUpDown>(form, "Lite_numericUpDown_limit1").Value);
                    // The detector's log must also show register 32 written with 0x4843 during the
                    // passport write.
                    Assert.Contains(detector.Writes(), w => w.Item1 == 32 && w.Item2 == 0x4843);
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void OfflinePassportFillsTheForm()
        {
            // The temporary file is filled with 100000 zero bytes, so a save that only wrote over
            // it would stay at least that long and fail the length check.
            string file = Path.GetTempFileName();
            // An earlier, longer file is replaced, not written over.
            File.WriteAllBytes(file, new byte[100000]);
            // The later checks expect these values back: serial 777 as text, limit 123 as 12.3 and
            // U_5V 4999 in the advanced grid.
            Utils.sPassport passport = new Utils.sPassport(1);
            passport.AtomConfig.Config_ID = 0x2001;
            passport.AtomConfig.Config_Settings = 0x0130;
            passport.AtomConfig.Config_Serial_Lo = 777;
            passport.AtomConfig.Config_Limit1 = 123;
            passport.Sensor.U_5V = 4999;
            Utils.SavePassport(passport, file);
            Assert.True(new FileInfo(file).Length < 100000);

            // A file of other objects is refused before they are built, and the window says so.
            string other = Path.GetTempFileName();
            // The file holds a valid BinaryFormatter stream of another type, and LoadPassport must
            // throw SerializationException for it rather than return it.
            using (FileStream fs = File.Create(other))
                new BinaryFormatter().Serialize(fs, new ArrayList { 1 });
            Assert.IsType<SerializationException>(Record.Exception(() => Utils.LoadPassport(other)));

            FormMainView form = App.MainWindow();
            try
            {
                // Through the offline-open button the same file must produce the passport-open
                // error message instead of an exception.
                using (DialogDriver dialogs = new DialogDriver(other))
                {
                    App.Click(form, "tb_open_offline");
                    Assert.True(dialogs.Said("Ошибка открытия файла паспорта"));
                }
                using (new DialogDriver(file))
                    App.Click(form, "tb_open_offline");
                Assert.Equal("AXIOM", App.Field<TextBox>(form, "tbTypeDevice").Text);
                Assert.Equal("777", App.Field<TextBox>(form, "Lite_textBox_serial").Text);
                Assert.Equal(12.3m, App.Field<NumericUpDown>(form, "Lite_numericUpDown_limit1").Value);
                Assert.True(App.Field<ToolStripMenuItem>(form, "tbm_additional").Enabled);

                // The advanced window, opened with no connection, must list the passport's 5 V
                // sensor value.
                FormAdvancedConfig advanced = new FormAdvancedConfig();
                advanced.Show();
                DataGridView grid = App.Field<DataGridView>(advanced, "dataGridView_values");
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == "СЕНСОР. Напряжение 5 В" && r.Cells[1].Value.ToString() == "4999");
                advanced.Close();

                // Connected after the offline open, the parameter write is enabled again and writes.
                using (Detector detector = new Detector())
                {
                    // Connecting after an offline open must re-enable the parameter write button.
                    App.Connect(form);
                    Assert.True(App.Field<Button>(form, "btn_write_param").Enabled);
                    // 15.5 in the form is expected to reach register 7 as 155, the same tenths
                    // scaling.
                    App.Field<NumericUpDown>(form, "Lite_numericUpDown_limit1").Value = 15.5m;
                    App.Click(form, "btn_write_param");
                    // WaitPolling afterwards lets the worker finish and return to polling before
                    // the detector's write log is checked.
                    Assert.True(Detector.Wait(() => App.LogText(form).Contains("Параметры записаны"), 20000));
                    App.WaitPolling(form);
                    Assert.Contains(detector.Writes(), w => w.Item1 == 7 && w.Item2 == 155);
                }
            }
            finally { App.Stop(form); }
        }

        [Fact]
        public void CorrectionTableIsWrittenAndReadBack()
        {
            using (Detector detector = new Detector("H 50 7"))
            {
                // No main window is used here: UseDetectorPort opens the connection and resets
                // hAtomConfig, and the three reads fill the tables the form then shows.
                App.UseDetectorPort();
                ModbusOperations.readCorrectTable_Z(ref Program.hAtomConfig);
                ModbusOperations.readCorrectTable_C(ref Program.hAtomConfig);
                ModbusOperations.readCorrectTable_L(ref Program.hAtomConfig);
                FormCorrectTables tables = new FormCorrectTables();
                tables.Show();
                DataGridView grid = App.Field<DataGridView>(tables, "dataGridView_tables");
                // Before any edit, row 2, column 1 must show 7 as read from the detector.
                Assert.Equal("7", grid.Rows[2].Cells[1].Value.ToString());
                // Row 3, column 1 maps to CorrectTable_TempZero[3] and row 31, column 3 maps to
                // CorrectTable_Linear[31], as the assertions below expect.
                grid.Rows[3].Cells[1].Value = "1234";
                grid.Rows[31].Cells[3].Value = "4321";
                // Reading after writing refills hAtomConfig from the detector, so the assertions
                // check values that made the round trip.
                App.Click(tables, "btn_write");
                App.Click(tables, "btn_read");
                tables.Close();
                Assert.Equal(1234, Program.hAtomConfig.CorrectTable_TempZero[3]);
                Assert.Equal(4321, Program.hAtomConfig.CorrectTable_Linear[31]);
                // The write must also have sent 0x3DAF to register 12.
                Assert.Contains(detector.Writes(), w => w.Item1 == 12 && w.Item2 == 0x3DAF);
            }
        }
    }
}
