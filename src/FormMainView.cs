/*
 * Main configuration window for a gas sensor module. It reaches the device through a serial port
 * and a Modbus helper object. The constructor builds the controls, shows the disconnected state
 * and reads a key file into FLAG_RENTARO_USER. CreateTables then fills the device grid with one of
 * two row layouts, chosen by that flag, so the flag must be set first. parseVersion reads the
 * firmware version from the shared Program.hAtomConfig and, for versions up to 6, updates the
 * shared Program.DEVICE_DISABLE_FEATURES mask.
 */
namespace AtomConfigurator {
  using System;
  using System.ComponentModel;
  using System.Data;
  using System.Globalization;
  using System.IO.Ports;
  using System.Security.Cryptography;
  using System.Text;
  using System.Windows.Forms;

  using ExcelLibrary.SpreadSheet;

  using Microsoft.Win32;
  public partial class FormMainView : Form {
    private byte TMP_MODBUS_ADDR;
    public string VERSIA = "1.103";

    public string formtitle;

    public bool flagCalibTestCansel = false;
    private Utils.structAtomConfig _config_ForSave;
    /// <summary>
    /// Set once in the constructor from Utils.checkKeyFile(). When true, CreateTables builds the
    /// extended 30-row grid; otherwise it builds the 21-row grid.
    /// </summary>
    public bool FLAG_RENTARO_USER;

    public bool FLAG_BROADCAST_CALIB = false;
    public bool FLAG_BROADCAST_WRITE = false;
    public float VALUE_CALIB = 0f;
    public bool LED_TOGGLE = false;
    public bool mod2 = false;
    public ushort CALIB_CONC = 0;
    public bool switch_to_gaz_osnov = false;
    private bool nfirst_run = false, nfirst_start = false;
    private string counter_debug = "";
    private byte number_mod2_unit;
    private byte discret_mod2;
    private ushort top_range_mod2;
    private ushort BLE_reg_switch;
    public bool Oldmode = false;

    /// <summary>
    /// Starts as READ_HOLDS before any device exchange has happened.
    /// </summary>
    public eAction CURRENT_ACTION = eAction.READ_HOLDS;
    public string VALUE_GAZ = "";
    public string HWver = "";
    /// <summary>
    /// Three-element array, all zero until filled with hardware information.
    /// </summary>
    public ushort[] HW_info = new ushort[3] { 0, 0, 0 };
    /// <summary>
    /// Modbus helper created together with the form, so it exists before any connection is made.
    /// </summary>
    public My_modbus.my_modbus mb = new My_modbus.my_modbus();
    private ushort CRC = 0;
    /// <summary>
    /// Baud rates laid out by position. Index 4 yields 9600 and index 8 yields 115200. Index 0
    /// holds 0, which is not a usable rate.
    /// </summary>
    private int[] velvemex_array_baud = { 0, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
    /// <summary>
    /// Parity laid out by position: index 0 is None, 1 is Odd and 2 is Even.
    /// </summary>
    private Parity[] velvemex_array_parity = { Parity.None, Parity.Odd, Parity.Even };

    private ToolStrip toolStrip1;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripButton tb_refresh;
    public DataGridView dataGridView_device;
    private DataGridViewTextBoxColumn Column0;
    private DataGridViewTextBoxColumn Column1;
    private GroupBox groupBox_com;
    private Button btn_write_connections;
    private NumericUpDown COM_numericUpDown_hart_address;
    private Label label3;
    private Label label1;
    private NumericUpDown COM_numericUpDown_modbus_address;
    private Label label2;
    private ComboBox COM_comboBox_portspeed;
    private Label label5;
    private ComboBox COM_comboBox_parity;
    private Label label6;
    private ComboBox COM_comboBox_sbits;
    private GroupBox groupBox_params;
    private Label label_gas_unit_7;
    private Label label_gas_unit_8;
    private Label label7;
    private Label label17;
    private Label label21;
    private Label label19;
    private Label label16;
    private NumericUpDown Lite_numericUpDown_deadzone;
    private NumericUpDown Lite_numericUpDown_MagCalib;
    private TextBox Lite_textBox_serial;
    private Button btn_write_serial;
    private NumericUpDown Lite_numericUpDown_I_service;
    private NumericUpDown Lite_numericUpDown_I_init;
    private Label label22;
    private Label label34;
    private Label label33;
    private NumericUpDown Lite_numericUpDown_timereset;
    private Label label18;
    public RichTextBox textBox_logs;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel toolStripStatusLabel_led;
    private ToolStripButton tb_calibrate;
    private ToolStripDropDownButton tb_service;
    private ToolStripMenuItem tbm_reset_uid;
    private ToolStripMenuItem tbm_reset_motohours;
    private ToolStripMenuItem tbm_additional;
    public BackgroundWorker backWork;
    private ToolStripSplitButton tb_config;
    private ToolStripMenuItem tbmi_config_save;
    private ToolStripMenuItem tbmi_config_load;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripButton tb_open_offline;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem ctx_menu_clear;
    private ToolStripMenuItem tbm_service;
    private ToolStripButton tb_mode;
    private ToolStripStatusLabel toolStripStatusLabel_message;
    private Label label_gas_unit_9;
    private Label label23;
    private Label label20;
    private NumericUpDown Lite_numericUpDown_point_20mA;
    private NumericUpDown Lite_numericUpDown_scale_coeff;
    private ToolStripMenuItem tbm_correct_table;
    private ToolStripStatusLabel toolStripStatusLabel_current_com;
    private GroupBox groupBox_info;
    private Label label9;
    private Label label8;
    private Label label_hwsens;
    private Label label_hwdat;
    private GroupBox groupBox_Unit;
    private Panel panel2;
    private RadioButton rbDoubleUnit;
    private RadioButton rbOneUnit;
    private Label label26;
    private Panel panel1;
    private RadioButton rbGaz_Unit;
    private RadioButton rbMgUnit;
    private Label label29;
    private ToolStripMenuItem сохранитьЗаводскиеНастройкиToolStripMenuItem;
    private ToolStripMenuItem загрузитьЗаводскиеНастройкиToolStripMenuItem;
    private Button btn_write_hw;
    private Button btn_write_param;
    private MaskedTextBox tbHWdat;
    private ToolStripButton tb_start;
    private Label label25;
    private Label label_swsens;
    private Label label24;
    private Label label_swdat;
    private Button btn_ff_write;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton help_button;
    private Panel panel_btn;
    private Panel top_tok;
    private NumericUpDown num_DiskretMG;
    private Label label27;
    private Panel pnlDiskretMg;
    private GroupBox groupBox_mod2;
    private Label label28;
    private NumericUpDown nudDiscret;
    private Panel panel6;
    private RadioButton rbVol;
    private RadioButton rbLel;
    private Label label31;
    private Button btn_apply_mod2;
    private Label label30;
    private NumericUpDown nudRange;
    private Label l_mod2_unit;
    private SerialPort sPort;
    private Label label36;
    private NumericUpDown numUD_Range_mass_unit;
    private Label label35;
    private Label labelBLE;
    private ComboBox cbBle;
    private Panel BLE_panel;
    private ToolStripMenuItem tbm_units_table;
    private ToolStripMenuItem tbmSensorDirectMode;
    private ToolStripMenuItem RecieveLogToolStripMenuItem;
    private Label label37;
    private NumericUpDown numericUpDown_ValueHigh;
    private Label label_gas_unit_10;
    private Label label40;
    private NumericUpDown Lite_numericUpDown_timelimit3;
    private NumericUpDown Lite_numericUpDown_hist3;
    private Label label39;
    private NumericUpDown Lite_numericUpDown_limit3;
    private Label label38;
    private Panel panel_porog3;
    private Panel panel5;
    private Label label14;
    private NumericUpDown Lite_numericUpDown_timelimit1;
    private Label label4;
    private NumericUpDown Lite_numericUpDown_hist1;
    private Label label_gas_unit_5;
    private Label label12;
    private ComboBox Lite_comboBox_limit1;
    private NumericUpDown Lite_numericUpDown_limit1;
    private Label label_gas_unit_3;
    private Label label10;
    private ComboBox Lite_comboBox_limit2;
    private Label label11;
    private NumericUpDown Lite_numericUpDown_limit2;
    private Label label15;
    private NumericUpDown Lite_numericUpDown_timelimit2;
    private Label label13;
    private NumericUpDown Lite_numericUpDown_hist2;
    private Label lbTypeDev;
    private TextBox tbTypeDevice;
    private ToolStripButton tb_settings;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripButton tb_modbus_id_save;
    public ToolStripTextBox tool_textbox_modbus_id;
    private ToolStripLabel toolStripLabel1;
    private ToolStrip toolStrip2;
    private ToolStripMenuItem ResetToolStripMenuItem;
    private ToolStripMenuItem FirmwareSendToolStripMenuItem;
    private CheckBox checkBox_DisplayInv;
    private GroupBox groupBox_LN;
    private ComboBox cbChannel;
    private Label label32;
    private NumericUpDown numericUpDown_Channel_ModBus_Address;
    private Label label41;
    private Label label42;
    private NumericUpDown numericUpDown_NumberOfChannels;
    private ToolStripMenuItem smartFirmwareUpgradeToolStripMenuItem;
    private Label label43;
    private ComboBox cbIoutType;
    private Label label44;
    private ComboBox cbIoutChannel;
    private ComboBox cbGaz;
    private Label label45;
    private ToolStripMenuItem ArhivToolStripMenuItem;

    /// <summary>
    /// The order of steps matters. InitializeComponent must create the controls before
    /// changeServerStatus and CreateTables touch them. FLAG_RENTARO_USER must be assigned before
    /// CreateTables, because CreateTables reads it to pick the grid layout.
    /// </summary>
    public FormMainView() {
      this.InitializeComponent();

      this.changeServerStatus(eAppState.Disconnected);
      this.FLAG_RENTARO_USER = Utils.checkKeyFile();
      this.CreateTables();
      // The status bar shows the port name saved in application settings, after the "Порт: "
      // prefix. It is the stored name, not a confirmed open connection.
      toolStripStatusLabel_current_com.Text = "Порт: " + AtomConfigurator.Properties.Settings.Default.COM_NAME;
    }

    /// <summary>
    /// Rebuilds the device grid from scratch. Each row has a parameter label and the placeholder
    /// value "Неизвестно", which stays until real values are written. Rows are added in a fixed
    /// order, so a row's position differs between the two layouts. For example, "Выходной ток" is
    /// row index 18 in the extended layout but index 9 in the basic one.
    /// </summary>
    private void CreateTables() {
      // Clearing first means a repeated call replaces the rows instead of appending a second set.
      dataGridView_device.Rows.Clear();
      // The extended layout adds rows for ADC limits, the short-circuit key, gain, load
      // resistance, offset, reference voltage source, zero offset and mode. It also labels the
      // measured range in mass units, where the basic layout has a plain measured range.
      if (FLAG_RENTARO_USER) {
        dataGridView_device.Rows.Add("ID модуля", "Неизвестно");
        dataGridView_device.Rows.Add("Заводской номер", "Неизвестно");
        dataGridView_device.Rows.Add("Версия ПО", "Неизвестно");
        dataGridView_device.Rows.Add("Тип газа", "Неизвестно");
        dataGridView_device.Rows.Add("Единицы измерения", "Неизвестно");
        dataGridView_device.Rows.Add("Дискретность", "Неизвестно");
        dataGridView_device.Rows.Add("Нижнее значение диапазона", "Неизвестно");
        dataGridView_device.Rows.Add("Отображаемый диапазон", "Неизвестно");
        dataGridView_device.Rows.Add("Изм. диапазон масс ед.", "Неизвестно");
        dataGridView_device.Rows.Add("АЦП нижнее", "Неизвестно");
        dataGridView_device.Rows.Add("АЦП верхнее", "Неизвестно");
        dataGridView_device.Rows.Add("Ключ КЗ", "Неизвестно");
        dataGridView_device.Rows.Add("К усиления", "Неизвестно");
        dataGridView_device.Rows.Add("R нагрузки", "Неизвестно");
        dataGridView_device.Rows.Add("Смещение", "Неизвестно");
        dataGridView_device.Rows.Add("Источник U опорн.", "Неизвестно");
        dataGridView_device.Rows.Add("Смещение нуля", "Неизвестно");
        dataGridView_device.Rows.Add("Режим", "Неизвестно");
        dataGridView_device.Rows.Add("Выходной ток", "Неизвестно");
        dataGridView_device.Rows.Add("Состояние", "Неизвестно");
        dataGridView_device.Rows.Add("Температура", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Температура", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Тип сенсора", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Тип газа", "Неизвестно");
        dataGridView_device.Rows.Add("Концентрация", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Состояние", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Версия ПО", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Версия ПО. Build", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Качество связи, %", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Масштаб. коэф.", "Неизвестно");
      } else {
        dataGridView_device.Rows.Add("ID модуля", "Неизвестно");
        dataGridView_device.Rows.Add("Заводской номер", "Неизвестно");
        dataGridView_device.Rows.Add("Версия ПО", "Неизвестно");
        dataGridView_device.Rows.Add("Тип газа", "Неизвестно");
        dataGridView_device.Rows.Add("Единицы измерения", "Неизвестно");
        dataGridView_device.Rows.Add("Дискретность", "Неизвестно");
        dataGridView_device.Rows.Add("Нижнее значение диапазона", "Неизвестно");
        dataGridView_device.Rows.Add("Отображаемый диапазон", "Неизвестно");
        dataGridView_device.Rows.Add("Измеряемый диапазон", "Неизвестно");
        dataGridView_device.Rows.Add("Выходной ток", "Неизвестно");
        dataGridView_device.Rows.Add("Состояние", "Неизвестно");
        dataGridView_device.Rows.Add("Температура", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Температура", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Тип сенсора", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Тип газа", "Неизвестно");
        dataGridView_device.Rows.Add("Концентрация", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Состояние", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Версия ПО", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Версия ПО. Build", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Качество связи, %", "Неизвестно");
        dataGridView_device.Rows.Add("СЕНСОР. Масштаб. коэф.", "Неизвестно");
      }
    }
    /// <summary>
    /// Builds a version number from Input_Version_Software and Input_Version_Build, then clears
    /// four feature fields when the number is 6 or lower. Byte 1 comes first, then the decimal
    /// separator, then byte 0, with the build number appended directly with no separator. On a
    /// little-endian machine, a software value of 0x0105 with build 3 gives "1" + "." + "5" + "3" =
    /// "1.53". That parses to 1.53, which is at most 6, so the bits are written. A value of 0x0702
    /// with build 0 gives "7.20", so the mask is left unchanged. Because the build digits are
    /// appended to the minor part, they extend the fraction rather than forming a separate
    /// component.
    /// </summary>
    private void parseVersion() {
      // The separator comes from the current culture because double.Parse below also uses the
      // current culture. A hard-coded "." would fail to parse, or parse differently, under
      // cultures that use a comma.
      string strDecSep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
      var ver1 = System.BitConverter.GetBytes(Program.hAtomConfig.Input_Version_Software)[1].ToString() + strDecSep + System.BitConverter.GetBytes(Program.hAtomConfig.Input_Version_Software)[0].ToString() + Program.hAtomConfig.Input_Version_Build.ToString();
      try {
        // double.Parse can throw, for example FormatException on a malformed string. Whatever it
        // throws reaches the caller through the catch block below.
        if (double.Parse(ver1) <= 6) {
          // Each of the four calls passes 0 as the value for one named field of the shared mask,
          // and stores the result back in Program.DEVICE_DISABLE_FEATURES. The change is therefore
          // visible to any code that reads that static field afterwards.
          Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.isOptosense, 0);
          Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 0);
          Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_HiRange, 0);
          Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_20mA, 0);
        }
      } catch (Exception) {
        // Rethrows with the original stack trace, so the caller sees the parse failure as if no
        // catch were present.
        throw;
      }
    }
  }
}
