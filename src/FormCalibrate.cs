/*
 * Drives calibration and output-current tests without talking to the device itself. Each button
 * writes its inputs (VALUE_CALIB, VALUE_GAZ, FLAG_BROADCAST_CALIB) into the main window and then
 * sets CURRENT_ACTION, which the main window's worker carries out. Before each request the button
 * calls setButtons(false), so no second request can be made while one is pending. The ui_* methods
 * are then called back to switch on only the buttons that fit the next step, or to return to idle
 * through ui_Reset and setIdle. Two steps share state across calls: calib4mA links the start of a
 * current calibration to its apply, and testRunning links a started test to its cancel or to
 * closing the window.
 */
using System;
using System.Windows.Forms;

namespace AtomConfigurator
{
    /// <summary>
    /// Окно калибровки. Управляет рабочим потоком главного окна только через
    /// Program.fWindow_Main (CURRENT_ACTION, VALUE_CALIB, флаги); backWork_ProgressChanged вызывает
    /// методы ui_* после каждого шага.
    /// </summary>
    public partial class FormCalibrate : Form
    {
        /// <summary>Какая точка токового выхода калибруется: true - 4 мА, false - 20 мА.</summary>
        private bool calib4mA = true;
        /// <summary>Идёт тест токового выхода.</summary>
        private bool testRunning = false;
        /// <summary>Газ прибора уже сохранён в GazTarget перед первым переключением.</summary>
        private bool gasSaved = false;

        /// <summary>
        /// The gas list is filled before setIdle, because setIdle enables the gas controls only
        /// when the list has entries.
        /// </summary>
        public FormCalibrate()
        {
            InitializeComponent();
            fillGasList();
            setIdle();
        }

        /// <summary>
        /// Each access reads Program.fWindow_Main again, so every handler talks to whatever main
        /// window is current at that moment.
        /// </summary>
        private static FormMainView main { get { return Program.fWindow_Main; } }

        /// <summary>
        /// CALIB_OPEN is requested on Shown, not in the constructor, so the request is made only
        /// once the window is on screen.
        /// </summary>
        private void FormCalibrate_Shown(object sender, EventArgs e)
        {
            main.CURRENT_ACTION = FormMainView.eAction.CALIB_OPEN;
        }

        private void FormCalibrate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A test started from this window is flagged for cancelling when the window closes
            // mid-test, because no cancel button will be reachable afterwards.
            if (testRunning)
                main.flagCalibTestCansel = true;
        }

        /// <summary>Список газов из таблицы прибора; пустые строки (0 или 0xFFFF) пропускаются.</summary>
        private void fillGasList()
        {
            // The one buffer is refilled for each of the 32 rows of 8 words in
            // Config_GasNameTable.
            ushort[] row = new ushort[8];
            for (int k = 0; k < 32; k++)
            {
                for (int i = 0; i < 8; i++)
                    row[i] = Program.hAtomConfig.Config_GasNameTable[k, i];
                // A row counts as empty when its first word is 0 or 0xFFFF. Trailing '\0' padding
                // is trimmed from each name that is kept.
                if (row[0] != 0 && row[0] != 0xFFFF)
                    cb_gas.Items.Add(Utils.shortArrToAscii_Subscript(row).TrimEnd('\0'));
            }
            // With an empty table nothing is selected, and setIdle then keeps the gas controls
            // disabled.
            if (cb_gas.Items.Count > 0)
                cb_gas.SelectedIndex = 0;
        }

        /// <summary>Кнопки в исходном состоянии; введённые значения не трогаются.</summary>
        private void setIdle()
        {
            testRunning = false;
            setButtons(true);
            btn_apply_current.Enabled = false;
            btn_continue_conc.Enabled = false;
            btn_continue_zero.Enabled = false;
            btn_test_cancel.Enabled = false;
            // The gas picker is re-enabled here only if at least one gas was found.
            cb_gas.Enabled = btn_switch_gas.Enabled = cb_gas.Items.Count > 0;
        }

        private void setButtons(bool enabled)
        {
            btn_start_4mA.Enabled = btn_start_20mA.Enabled = enabled;
            btn_calib_conc.Enabled = btn_calib_zero.Enabled = enabled;
            btn_test_4mA.Enabled = btn_test_20mA.Enabled = btn_test_XmA.Enabled = enabled;
            // Whatever value enabled is, every follow-up control is switched off here, so callers
            // switch on just the one they need afterwards.
            btn_apply_current.Enabled = btn_continue_conc.Enabled = btn_continue_zero.Enabled = false;
            btn_test_cancel.Enabled = false;
            cb_gas.Enabled = btn_switch_gas.Enabled = false;
        }

        #region Вызовы из backWork_ProgressChanged

        public void ui_Reset()
        {
            // Bits 9-8 of Config_Settings give the number of decimal places, and bits 7-4 index
            // the unit list. For example, settings 0x0210 give div = 100 and listUnits[1], so
            // Input_Conc 1234 is shown as 12.34.
            float div = (float)Math.Pow(10, (Program.hAtomConfig.Config_Settings & 0x0300) >> 8);
            string unit = Utils.listUnits[(Program.hAtomConfig.Config_Settings & 0x00F0) >> 4];
            label_conc.Text = (Program.hAtomConfig.Input_Conc / div) + " " + unit;
            // Input_I_out is divided by 100 to give mA, so 1200 is shown as 12 mA.
            label_current.Text = (Program.hAtomConfig.Input_I_out / 100.0f) + " мА";
            // Bit 0x80 of Config_State chooses between service mode and working mode.
            label_state.Text = ((Program.hAtomConfig.Config_State & 0x80) != 0 ? "сервисный режим" : "рабочий режим")
                + ", состояние " + Program.hAtomConfig.Input_State_Lo.ToString("X4");
            setIdle();
        }

        /// <summary>
        /// The 4 mA and 20 mA starts behave the same here. Which point is being calibrated is kept
        /// in calib4mA, set by the button that started it.
        /// </summary>
        public void ui_StartCalib_4mA()
        {
            startCurrentCalib();
        }

        public void ui_StartCalib_20mA()
        {
            startCurrentCalib();
        }

        private void startCurrentCalib()
        {
            setButtons(false);
            btn_apply_current.Enabled = true;
            // The hint is appended, not assigned, so whatever text label_status already shows
            // stays in front of it.
            label_status.Text += ". Введите измеренный ток и нажмите «Применить»";
        }

        public void ui_StartCalib_C()
        {
            setButtons(false);
            btn_continue_conc.Enabled = true;
            label_status.Text = "Подайте газ и нажмите «Газ подан»";
        }

        public void ui_ContinueCalib_C()
        {
            setButtons(false);
            label_status.Text = "Идёт калибровка концентрации...";
        }

        public void ui_FinishCalib_C()
        {
            label_status.Text = "Калибровка концентрации завершена";
        }

        public void ui_StartCalib_Zero()
        {
            setButtons(false);
            btn_continue_zero.Enabled = true;
            label_status.Text = "Подайте нулевой газ и нажмите «Продолжить»";
        }

        public void ui_ContinueCalib_Zero()
        {
            setButtons(false);
            label_status.Text = "Идёт калибровка нуля...";
        }

        public void ui_StopCalib_Zero()
        {
            label_status.Text = "Калибровка нуля завершена";
        }

        public void ui_StartTest_4mA()
        {
            startTest("Тест: на выходе 4 мА");
        }

        public void ui_StartTest_20mA()
        {
            startTest("Тест: на выходе 20 мА");
        }

        public void ui_StartTest_XmA()
        {
            // The value shown is the one btn_test_XmA_Click stored in VALUE_CALIB.
            startTest("Тест: на выходе " + main.VALUE_CALIB + " мА");
        }

        private void startTest(string text)
        {
            setButtons(false);
            // testRunning is set here, when the start is reported back, not when the button is
            // clicked.
            testRunning = true;
            btn_test_cancel.Enabled = true;
            label_status.Text = text;
        }

        #endregion

        #region Кнопки

        private void btn_start_4mA_Click(object sender, EventArgs e)
        {
            // calib4mA is remembered so that Apply later sends the matching stop action,
            // CALIB_STOP_4mA or CALIB_STOP_20mA.
            calib4mA = true;
            setButtons(false);
            main.CURRENT_ACTION = FormMainView.eAction.CALIB_START_4mA;
        }

        private void btn_start_20mA_Click(object sender, EventArgs e)
        {
            calib4mA = false;
            setButtons(false);
            main.CURRENT_ACTION = FormMainView.eAction.CALIB_START_20mA;
        }

        private void btn_apply_current_Click(object sender, EventArgs e)
        {
            setButtons(false);
            // The measured current in mA, with two decimals and at most 25, is stored before
            // CURRENT_ACTION is set, so it is already in place when the action is read.
            main.VALUE_CALIB = (float)nud_measured.Value;
            main.CURRENT_ACTION = calib4mA ? FormMainView.eAction.CALIB_STOP_4mA : FormMainView.eAction.CALIB_STOP_20mA;
        }

        private void btn_switch_gas_Click(object sender, EventArgs e)
        {
            // Only the first switch stores the device's own gas name in GazTarget. Later switches
            // leave that first name in place.
            if (!gasSaved)
            {
                Program.hAtomConfig.GazTarget = Utils.shortArrToAscii_Subscript(Program.hAtomConfig.Config_GasName).TrimEnd('\0');
                gasSaved = true;
            }
            setButtons(false);
            main.VALUE_GAZ = cb_gas.Text;
            main.switch_to_gaz_osnov = true;
            main.CURRENT_ACTION = FormMainView.eAction.WRITE_GAZ;
            // The status line changes as soon as the request is made, without waiting for the
            // write to finish.
            label_status.Text = "Выбран газ " + cb_gas.Text;
        }

        private void btn_calib_conc_Click(object sender, EventArgs e)
        {
            setButtons(false);
            main.VALUE_CALIB = (float)nud_gas_conc.Value;
            // The broadcast choice is read at the start of calibration only; the continue step
            // does not send it again.
            main.FLAG_BROADCAST_CALIB = chk_broadcast.Checked;
            main.CURRENT_ACTION = FormMainView.eAction.CALIB_CONC_START;
        }

        private void btn_continue_conc_Click(object sender, EventArgs e)
        {
            setButtons(false);
            // The concentration is sent again here, so an edit made while the gas was being
            // supplied is used.
            main.VALUE_CALIB = (float)nud_gas_conc.Value;
            main.CURRENT_ACTION = FormMainView.eAction.CALIB_CONC_CONTINUE;
        }

        private void btn_calib_zero_Click(object sender, EventArgs e)
        {
            setButtons(false);
            main.FLAG_BROADCAST_CALIB = chk_broadcast.Checked;
            main.CURRENT_ACTION = FormMainView.eAction.CALIB_ZERO_START;
        }

        private void btn_continue_zero_Click(object sender, EventArgs e)
        {
            setButtons(false);
            main.CURRENT_ACTION = FormMainView.eAction.CALIB_ZERO_CONTINUE;
        }

        private void btn_test_4mA_Click(object sender, EventArgs e)
        {
            setButtons(false);
            main.CURRENT_ACTION = FormMainView.eAction.CALIB_TEST_4mA;
        }

        private void btn_test_20mA_Click(object sender, EventArgs e)
        {
            setButtons(false);
            main.CURRENT_ACTION = FormMainView.eAction.CALIB_TEST_20mA;
        }

        private void btn_test_XmA_Click(object sender, EventArgs e)
        {
            setButtons(false);
            main.VALUE_CALIB = (float)nud_test_current.Value;
            main.CURRENT_ACTION = FormMainView.eAction.CALIB_TEST_XmA;
        }

        private void btn_test_cancel_Click(object sender, EventArgs e)
        {
            setButtons(false);
            // testRunning is cleared here straight away, so closing the window afterwards does not
            // flag a second cancel.
            testRunning = false;
            main.CURRENT_ACTION = FormMainView.eAction.CALIB_TEST_CANCEL;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
