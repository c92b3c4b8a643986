/*
 * Fills the dialog on Load from Utils.loadComSettings and falls back to a default wherever a saved
 * value matches no list item. On OK it builds a new settings value from the controls and passes it
 * to Utils.saveComSettings. The dialog closes with DialogResult.OK only after a save succeeds; a
 * missing port or a failed save keeps it open.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace AtomConfigurator
{
    /// <summary>
    /// Окно настроек порта: показывает Utils.structComSettings и сохраняет их через Utils.saveComSettings.
    /// </summary>
    public partial class FormComSettings : Form
    {
        public FormComSettings()
        {
            InitializeComponent();
        }

        private void FormComSettings_Load(object sender, EventArgs e)
        {
            Utils.structComSettings hComSettings = Utils.loadComSettings();

            cbPort.Items.AddRange(SerialPort.GetPortNames());
            // A saved name not in the list leaves SelectedIndex at -1, for example a port no
            // longer present, so the first port is taken instead, or none if there are no ports.
            cbPort.SelectedItem = hComSettings.sName;
            if (cbPort.SelectedIndex < 0 && cbPort.Items.Count > 0)
                cbPort.SelectedIndex = 0;
            cbSpeed.SelectedItem = hComSettings.iSpeed.ToString();
            // Speed is matched as text, so a saved 14400 matches no item and 9600 is shown.
            if (cbSpeed.SelectedIndex < 0)
                cbSpeed.SelectedItem = "9600";
            // Имя чётности сравнивается без учёта регистра: по умолчанию в настройках "NONE".
            cbParity.SelectedIndex = 0;
            foreach (object item in cbParity.Items)
                if (string.Equals((string)item, hComSettings.sParity, StringComparison.OrdinalIgnoreCase))
                    cbParity.SelectedItem = item;
            cbStopBits.SelectedItem = hComSettings.sSbits;
            if (cbStopBits.SelectedIndex < 0)
                cbStopBits.SelectedIndex = 0;
            // Value outside Minimum..Maximum throws, so saved values are clamped first: a saved
            // timeout of 0 ms becomes 50.
            nudDataBits.Value = Math.Max(nudDataBits.Minimum, Math.Min(nudDataBits.Maximum, hComSettings.iDatabits));
            nudTimeout.Value = Math.Max(nudTimeout.Minimum, Math.Min(nudTimeout.Maximum, hComSettings.iTimeout_msec));
            nudAddress.Value = hComSettings.iAddress;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (cbPort.SelectedItem == null)
            {
                MessageBox.Show("Не выбран порт", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Utils.structComSettings hComSettings = new Utils.structComSettings(1);
            hComSettings.sName = (string)cbPort.SelectedItem;
            // Load always leaves a listed speed selected, so this parses one of the fixed strings.
            hComSettings.iSpeed = uint.Parse((string)cbSpeed.SelectedItem);
            hComSettings.sParity = (string)cbParity.SelectedItem;
            hComSettings.sSbits = (string)cbStopBits.SelectedItem;
            hComSettings.iDatabits = (byte)nudDataBits.Value;
            hComSettings.iTimeout_msec = (ushort)nudTimeout.Value;
            hComSettings.iAddress = (byte)nudAddress.Value;
            if (!Utils.saveComSettings(hComSettings))
            {
                MessageBox.Show("Не удалось сохранить настройки порта", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Program.printLog("Настройки порта сохранены: " + hComSettings.sName, 0);
            // Tells the caller of ShowDialog that the settings were saved.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
