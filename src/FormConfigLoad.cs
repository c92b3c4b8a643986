using System;
using System.Windows.Forms;

namespace AtomConfigurator
{
    /// <summary>
    /// Загрузка паспорта (*.settings, как его пишет tbmi_config_save) и запись его конфигурации в
    /// подключённый прибор. Опрос главного окна стоит в WAIT, пока окно открыто.
    /// </summary>
    public partial class FormConfigLoad : Form
    {
        private Utils.sPassport passport;

        public FormConfigLoad()
        {
            InitializeComponent();
        }

        private void btn_open_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "Файл конфигурации (*.settings)|*.settings|All files(*.*)|*.*";
            open.Title = "Открыть паспорт";
            if (open.ShowDialog() != DialogResult.OK) return;
            try
            {
                loadPassport(open.FileName);
            }
            catch (Exception er)
            {
                MessageBox.Show("Ошибка открытия файла паспорта. " + er.Message);
            }
        }

        /// <summary>Читает паспорт и показывает, из какого он файла и прибора.</summary>
        public void loadPassport(string filename)
        {
            passport = Utils.LoadPassport(filename);
            // Имя газа пишется в прибор из GazTarget; в паспорте оно хранится в Config_GasName.
            if (string.IsNullOrEmpty(passport.AtomConfig.GazTarget))
                passport.AtomConfig.GazTarget = Utils.shortArrToAscii(passport.AtomConfig.Config_GasName).TrimEnd('\0');
            label_file.Text = filename;
            label_device.Text = "ID " + passport.AtomConfig.Config_ID.ToString("X4") + ", заводской номер " +
                ((uint)BitOperations.ShortsToInteger(passport.AtomConfig.Config_Serial_Hi, passport.AtomConfig.Config_Serial_Lo)) +
                ", газ " + passport.AtomConfig.GazTarget;
            btn_write.Enabled = true;
        }

        private void btn_write_Click(object sender, EventArgs e)
        {
            try
            {
                ModbusOperations.writeHoldValues(passport.AtomConfig);
                Program.printLog("Конфигурация из паспорта записана в прибор", 0);
            }
            catch (Exception er)
            {
                MessageBox.Show("Ошибка при записи конфигурации: " + er.Message);
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
