using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AtomConfigurator.Tests
{
    public class CalibrationTests
    {
        /// <summary>
        /// Opens the calibration window over a parked main form. It returns once the first poll has
        /// shown: the 4 mA start button is enabled and the concentration reads 12,5 with a decimal
        /// comma.
        /// </summary>
        private static FormCalibrate OpenCalibration(FormMainView form)
        {
            App.Park(form);
            Program.fWindow_Calibrate = new FormCalibrate();
            Program.fWindow_Calibrate.Show();
            Assert.True(Detector.Wait(() => App.Field<Button>(Program.fWindow_Calibrate, "btn_start_4mA").Enabled
                && App.Field<Label>(Program.fWindow_Calibrate, "label_conc").Text == "12,5 %НКПР", 10000));
            return Program.fWindow_Calibrate;
        }

        /// <summary>
        /// Gives the position of the first write of value to register at or after from, or -1. from
        /// must lie in 0..writes.Count; passing a -1 from an earlier failed lookup throws instead
        /// of returning -1.
        /// </summary>
        private static int Index(List<Tuple<int, int>> writes, int register, int value, int from = 0)
        {
            return writes.FindIndex(from, w => w.Item1 == register && w.Item2 == value);
        }

        [Fact]
        public void CurrentCalibrationAndItsTest()
        {
            using (Detector detector = new Detector())
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    FormCalibrate calib = OpenCalibration(form);
                    App.Click(calib, "btn_start_20mA");
                    Assert.True(Detector.Wait(() => App.Field<Button>(calib, "btn_apply_current").Enabled, 10000));
                    Assert.StartsWith("Калибровка 20мА началась", calib.label_status.Text);
                    // Errors met earlier do not add up over a long wait: each good poll clears them.
                    Program.ERROR_COUNT = Program.MAX_COUNT;
                    Assert.True(Detector.Wait(() => Program.ERROR_COUNT == 0, 5000));
                    // 19,90 × 100 is 1989,99… in float: the current is sent rounded, not cut.
                    App.Field<NumericUpDown>(calib, "nud_measured").Value = 19.90m;
                    App.Click(calib, "btn_apply_current");
                    // Then the worker runs the 20 mA output test.
                    Assert.True(Detector.Wait(() => App.Field<Button>(calib, "btn_test_cancel").Enabled, 20000));
                    Assert.Equal("Тест: на выходе 20 мА", calib.label_status.Text);
                    var writes = detector.Writes();
                    // The order is checked: the start code on register 12, then 1990 on register
                    // 17, then the save code on register 12. Each search begins where the previous
                    // one matched.
                    int start = Index(writes, 12, 0x55C3), value = Index(writes, 17, 1990, start), save = Index(writes, 12, 0x7294, value);
                    Assert.True(start >= 0 && value > start && save > value, string.Join(" ", writes));
                    // The output test that follows puts 2000 on register 17, which is 20,00 × 100.
                    Assert.True(Index(writes, 17, 2000, save) > save);

                    App.Click(calib, "btn_test_cancel");
                    Assert.True(Detector.Wait(() => App.Field<Button>(calib, "btn_start_20mA").Enabled, 10000));
                    writes = detector.Writes();
                    // Cancel writes 0 to register 12 after the save, and register 3 is cleared
                    // after that.
                    int cancel = Index(writes, 12, 0, save + 1);
                    Assert.True(Index(writes, 3, 0, cancel) > 0, string.Join(" ", writes));

                    // A test current of 19,90 goes out as 1990 too.
                    App.Field<NumericUpDown>(calib, "nud_test_current").Value = 19.90m;
                    App.Click(calib, "btn_test_XmA");
                    Assert.True(Detector.Wait(() => App.Field<Button>(calib, "btn_test_cancel").Enabled, 20000));
                    // Searching from the cancel skips the 1990 written during calibration, so only
                    // the test current counts.
                    Assert.True(Index(detector.Writes(), 17, 1990, cancel) > cancel, string.Join(" ", detector.Writes()));
                    calib.Close();
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void GasCalibrationWritesTheScaledConcentration()
        {
            // Two decimals (Config_Settings bits 8-9 = 2); the concentration reads 12,50.
            using (Detector detector = new Detector("H 4 0x0230", "I 272 1250"))
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    FormCalibrate calib = OpenCalibration(form);
                    App.Field<NumericUpDown>(calib, "nud_gas_conc").Value = 16.05m;
                    App.Click(calib, "btn_calib_conc");
                    Assert.True(Detector.Wait(() => App.Field<Button>(calib, "btn_continue_conc").Enabled, 10000));
                    App.Click(calib, "btn_continue_conc");
                    Assert.True(Detector.Wait(() => calib.label_status.Text == "Калибровка концентрации завершена", 20000), calib.label_status.Text);
                    var writes = detector.Writes();
                    // 16,05 × 100 is 1604,99… in float: it goes as 1605, not cut to 1604.
                    Assert.True(Index(writes, 13, 1605, Index(writes, 12, 0x64C4)) > 0, string.Join(" ", writes));
                    calib.Close();
                }
                finally { App.Stop(form); }
            }
        }

        [Fact]
        public void GasSwitchWritesTheChosenGasThenTheMainGasBack()
        {
            // The detector's gas table holds "CO" and "H2S"; its own gas is "CH4".
            using (Detector detector = new Detector("I 384 0x4F43", "I 392 0x3248", "I 393 0x0053"))
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    // The calibration window is modal: it is driven from another thread, as a user would.
                    Thread user = new Thread(() =>
                    {
                        // Ready once the first calibration poll has shown the live values.
                        Detector.Wait(() => Program.fWindow_Calibrate != null && Program.fWindow_Calibrate.Visible
                            && App.Field<Label>(Program.fWindow_Calibrate, "label_conc").Text != "-", 20000);
                        FormCalibrate calib = Program.fWindow_Calibrate;
                        calib.Invoke((MethodInvoker)delegate
                        {
                            // Index 0 is the first gas of the detector's table, not the detector's
                            // own gas.
                            App.Field<ComboBox>(calib, "cb_gas").SelectedIndex = 0;
                            App.Click(calib, "btn_switch_gas");
                        });
                        // The window is closed only after the chosen gas has reached register 32.
                        Detector.Wait(() => detector.Writes().Contains(Tuple.Create(32, 0x4F43)), 20000);
                        calib.Invoke((MethodInvoker)calib.Close);
                    });
                    user.Start();
                    App.Click(form, "tb_calibrate");
                    user.Join();
                    // Closing the window leaves the detector's own gas as the target. Register 32
                    // gets it back after the chosen gas, so the search starts at that write.
                    Assert.Equal("CH4", Program.hAtomConfig.GazTarget);
                    Assert.True(Detector.Wait(() => detector.Writes().Contains(Tuple.Create(32, 0x4843)), 20000));
                    var writes = detector.Writes();
                    Assert.True(Index(writes, 32, 0x4843, Index(writes, 32, 0x4F43)) > 0, string.Join(" ", writes));
                }
                finally { App.Stop(form); }
            }
        }
    }
}
