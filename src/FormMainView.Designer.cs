namespace AtomConfigurator
{
    public partial class FormMainView : System.Windows.Forms.Form
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every value is numbered explicitly, so a new action needs an unused number rather than
        /// taking a position, or existing numbers would shift.
        /// </summary>
        public enum eAction
        {
            READ_INPUT = 0,
            READ_HOLDS = 1,
            WRITE_CONNECTION = 2,
            WRITE_SERIAL = 3,
            WRITE_PARAMS = 4,
            CALIB_OPEN = 5,
            CALIB_WAIT = 6,
            CALIB_START_4mA = 7,
            CALIB_START_20mA = 8,
            CALIB_STOP_4mA = 9,
            CALIB_STOP_20mA = 10,
            CALIB_CONC_START_FF = 11,
            CALIB_CONC_START = 12,
            CALIB_ZERO_START = 13,
            CALIB_CONC_STOP_FF = 14,
            CALIB_CONC_CONTINUE = 15,
            CALIB_CONC_STOP = 16,
            CALIB_ZERO_CONTINUE = 17,
            CALIB_ZERO_STOP = 18,
            CALIB_TEST_4mA = 19,
            CALIB_TEST_20mA = 20,
            CALIB_TEST_XmA = 21,
            CALIB_TEST_CANCEL = 22,
            RESET_UID = 23,
            RESET_MOTOHOURS = 24,
            CHANGE_MODE = 25,
            WAIT = 26,
            READ_HW = 27,
            SET_DEFAULT = 28,
            GET_DEFAULT = 29,
            WRITE_HW = 30,
            UNIT_MOD2 = 31,
            CHANNEL_NUM_SET = 32,
            SENSOR_DIRECT_MODE = 33,
            SEND_RECIEVE_LOG_MODE = 34,
            SEND_RESET = 35,
            SEND_DEVICE_FIRMWARE_UPGRADE_MODE = 36,
            SEND_SMART_FIRMWARE_UPGRADE_MODE = 37,
            READ_GAZNAME_TABLE = 38,
            WRITE_GAZ = 39,
        }

        /// <summary>
        /// Exactly three states, numbered explicitly.
        /// </summary>
        public enum eAppState
        {
            Disconnected = 0,
            Connected = 1,
            OfflineMode = 2,
        }

        /// <summary>
        /// Numbered explicitly like eAction; the two enums do not share numbers, so a report code
        /// is not the matching action's value.
        /// </summary>
        public enum eCodeReport
        {
            Disconnect = 0,
            Connect = 1,
            ReadInputs = 2,
            ReadHolds = 3,
            Wrote_Connection = 4,
            Wrote_Serial = 5,
            Wrote_Params = 6,
            Calib_Opened = 7,
            Calib_Wait = 8,
            Calib_4mA_Start = 9,
            Calib_4mA_Stop = 10,
            Calib_20mA_Start = 11,
            Calib_20mA_Stop = 12,
            Calib_Conc_Start = 13,
            Calib_Conc_Continue = 14,
            Calib_Conc_Stop = 15,
            Calib_Zero_Start = 16,
            Calib_Zero_Continue = 17,
            Calib_Zero_Stop = 18,
            Calib_Error = 19,
            Test_4mA = 20,
            Test_20mA = 21,
            Test_XmA = 22,
            Test_Cancel = 23,
            Message = 24,
            Error = 25,
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is only created in InitializeComponent, so it can still be null here;
            // when disposing is false, managed components are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form must always be disposed, even when there is no container or disposing
            // is false.
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tb_start = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_refresh = new System.Windows.Forms.ToolStripButton();
            this.tb_calibrate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_config = new System.Windows.Forms.ToolStripSplitButton();
            this.tbmi_config_save = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmi_config_load = new System.Windows.Forms.ToolStripMenuItem();
            this.сохранитьЗаводскиеНастройкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.загрузитьЗаводскиеНастройкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tb_mode = new System.Windows.Forms.ToolStripButton();
            this.tb_service = new System.Windows.Forms.ToolStripDropDownButton();
            this.tbm_service = new System.Windows.Forms.ToolStripMenuItem();
            this.tbm_additional = new System.Windows.Forms.ToolStripMenuItem();
            this.tbm_correct_table = new System.Windows.Forms.ToolStripMenuItem();
            this.tbm_units_table = new System.Windows.Forms.ToolStripMenuItem();
            this.tbm_reset_uid = new System.Windows.Forms.ToolStripMenuItem();
            this.tbm_reset_motohours = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmSensorDirectMode = new System.Windows.Forms.ToolStripMenuItem();
            this.ResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RecieveLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ArhivToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FirmwareSendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smartFirmwareUpgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_open_offline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_settings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.help_button = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tool_textbox_modbus_id = new System.Windows.Forms.ToolStripTextBox();
            this.tb_modbus_id_save = new System.Windows.Forms.ToolStripButton();
            this.lbTypeDev = new System.Windows.Forms.Label();
            this.tbTypeDevice = new System.Windows.Forms.TextBox();
            this.groupBox_info = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label_swdat = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label_hwdat = new System.Windows.Forms.Label();
            this.tbHWdat = new System.Windows.Forms.MaskedTextBox();
            this.btn_write_hw = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.label_swsens = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label_hwsens = new System.Windows.Forms.Label();
            this.groupBox_com = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.COM_numericUpDown_modbus_address = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.COM_numericUpDown_hart_address = new System.Windows.Forms.NumericUpDown();
            this.checkBox_DisplayInv = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.COM_comboBox_portspeed = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.COM_comboBox_parity = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.COM_comboBox_sbits = new System.Windows.Forms.ComboBox();
            this.BLE_panel = new System.Windows.Forms.Panel();
            this.labelBLE = new System.Windows.Forms.Label();
            this.cbBle = new System.Windows.Forms.ComboBox();
            this.btn_write_connections = new System.Windows.Forms.Button();
            this.groupBox_params = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.Lite_textBox_serial = new System.Windows.Forms.TextBox();
            this.btn_write_serial = new System.Windows.Forms.Button();
            this.label45 = new System.Windows.Forms.Label();
            this.cbGaz = new System.Windows.Forms.ComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.Lite_comboBox_limit1 = new System.Windows.Forms.ComboBox();
            this.Lite_numericUpDown_limit1 = new System.Windows.Forms.NumericUpDown();
            this.label_gas_unit_3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_hist1 = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_timelimit1 = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.Lite_comboBox_limit2 = new System.Windows.Forms.ComboBox();
            this.Lite_numericUpDown_limit2 = new System.Windows.Forms.NumericUpDown();
            this.label_gas_unit_5 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_hist2 = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_timelimit2 = new System.Windows.Forms.NumericUpDown();
            this.panel_porog3 = new System.Windows.Forms.Panel();
            this.label38 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_limit3 = new System.Windows.Forms.NumericUpDown();
            this.label_gas_unit_10 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_hist3 = new System.Windows.Forms.NumericUpDown();
            this.label40 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_timelimit3 = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_timereset = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_I_init = new System.Windows.Forms.NumericUpDown();
            this.label33 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_I_service = new System.Windows.Forms.NumericUpDown();
            this.label34 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_scale_coeff = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_deadzone = new System.Windows.Forms.NumericUpDown();
            this.label_gas_unit_7 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_MagCalib = new System.Windows.Forms.NumericUpDown();
            this.label_gas_unit_8 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.numericUpDown_ValueHigh = new System.Windows.Forms.NumericUpDown();
            this.top_tok = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_point_20mA = new System.Windows.Forms.NumericUpDown();
            this.label_gas_unit_9 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.cbIoutType = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.cbIoutChannel = new System.Windows.Forms.ComboBox();
            this.panel_btn = new System.Windows.Forms.Panel();
            this.btn_write_param = new System.Windows.Forms.Button();
            this.btn_ff_write = new System.Windows.Forms.Button();
            this.groupBox_LN = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cbChannel = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.numericUpDown_Channel_ModBus_Address = new System.Windows.Forms.NumericUpDown();
            this.label42 = new System.Windows.Forms.Label();
            this.numericUpDown_NumberOfChannels = new System.Windows.Forms.NumericUpDown();
            this.groupBox_Unit = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbGaz_Unit = new System.Windows.Forms.RadioButton();
            this.rbMgUnit = new System.Windows.Forms.RadioButton();
            this.label26 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbOneUnit = new System.Windows.Forms.RadioButton();
            this.rbDoubleUnit = new System.Windows.Forms.RadioButton();
            this.pnlDiskretMg = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.num_DiskretMG = new System.Windows.Forms.NumericUpDown();
            this.label35 = new System.Windows.Forms.Label();
            this.numUD_Range_mass_unit = new System.Windows.Forms.NumericUpDown();
            this.label36 = new System.Windows.Forms.Label();
            this.groupBox_mod2 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rbVol = new System.Windows.Forms.RadioButton();
            this.rbLel = new System.Windows.Forms.RadioButton();
            this.label28 = new System.Windows.Forms.Label();
            this.nudDiscret = new System.Windows.Forms.NumericUpDown();
            this.label31 = new System.Windows.Forms.Label();
            this.nudRange = new System.Windows.Forms.NumericUpDown();
            this.l_mod2_unit = new System.Windows.Forms.Label();
            this.btn_apply_mod2 = new System.Windows.Forms.Button();
            this.textBox_logs = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctx_menu_clear = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView_device = new System.Windows.Forms.DataGridView();
            this.Column0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_led = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_message = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_current_com = new System.Windows.Forms.ToolStripStatusLabel();
            this.sPort = new System.IO.Ports.SerialPort(this.components);
            this.backWork = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.groupBox_info.SuspendLayout();
            this.groupBox_com.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.COM_numericUpDown_modbus_address)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.COM_numericUpDown_hart_address)).BeginInit();
            this.BLE_panel.SuspendLayout();
            this.groupBox_params.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_limit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_hist1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timelimit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_limit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_hist2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timelimit2)).BeginInit();
            this.panel_porog3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_limit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_hist3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timelimit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timereset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_I_init)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_I_service)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_scale_coeff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_deadzone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_MagCalib)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ValueHigh)).BeginInit();
            this.top_tok.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_point_20mA)).BeginInit();
            this.panel_btn.SuspendLayout();
            this.groupBox_LN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Channel_ModBus_Address)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NumberOfChannels)).BeginInit();
            this.groupBox_Unit.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlDiskretMg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_DiskretMG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_Range_mass_unit)).BeginInit();
            this.groupBox_mod2.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiscret)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRange)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_device)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tb_start,
            this.toolStripSeparator1,
            this.tb_config,
            this.tb_refresh,
            this.tb_calibrate,
            this.toolStripSeparator2,
            this.tb_mode,
            this.tb_service,
            this.toolStripSeparator3,
            this.tb_open_offline,
            this.toolStripSeparator4,
            this.tb_settings,
            this.help_button});
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(849, 31);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // tb_start
            // 
            this.tb_start.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tb_start.Image = global::AtomConfigurator.Properties.Resources.media_start;
            this.tb_start.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_start.Name = "tb_start";
            this.tb_start.Text = "Старт";
            this.tb_start.Click += new System.EventHandler(this.tb_start_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tb_refresh
            // 
            this.tb_refresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tb_refresh.Image = global::AtomConfigurator.Properties.Resources.view_refresh;
            this.tb_refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_refresh.Name = "tb_refresh";
            this.tb_refresh.Text = "Обновить";
            this.tb_refresh.Click += new System.EventHandler(this.tb_refresh_Click);
            // 
            // tb_calibrate
            // 
            this.tb_calibrate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tb_calibrate.Image = global::AtomConfigurator.Properties.Resources.calibrate;
            this.tb_calibrate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_calibrate.Name = "tb_calibrate";
            this.tb_calibrate.Text = "Калибровка";
            this.tb_calibrate.Click += new System.EventHandler(this.tb_calibrate_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tb_config
            // 
            this.tb_config.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbmi_config_save,
            this.tbmi_config_load,
            this.toolStripSeparator6,
            this.сохранитьЗаводскиеНастройкиToolStripMenuItem,
            this.загрузитьЗаводскиеНастройкиToolStripMenuItem});
            this.tb_config.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tb_config.Image = global::AtomConfigurator.Properties.Resources.document_properties;
            this.tb_config.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_config.Name = "tb_config";
            this.tb_config.Text = "Паспорт";
            this.tb_config.ButtonClick += new System.EventHandler(this.tb_config_ButtonClick);
            // 
            // tbmi_config_save
            // 
            this.tbmi_config_save.Name = "tbmi_config_save";
            this.tbmi_config_save.Text = "Сохранить паспорт...";
            this.tbmi_config_save.Click += new System.EventHandler(this.tbmi_config_save_Click);
            // 
            // tbmi_config_load
            // 
            this.tbmi_config_load.Name = "tbmi_config_load";
            this.tbmi_config_load.Text = "Загрузить паспорт в прибор...";
            this.tbmi_config_load.Click += new System.EventHandler(this.tbmi_config_load_Click);
            // 
            // сохранитьЗаводскиеНастройкиToolStripMenuItem
            // 
            this.сохранитьЗаводскиеНастройкиToolStripMenuItem.Name = "сохранитьЗаводскиеНастройкиToolStripMenuItem";
            this.сохранитьЗаводскиеНастройкиToolStripMenuItem.Text = "Сохранить заводские настройки";
            this.сохранитьЗаводскиеНастройкиToolStripMenuItem.Click += new System.EventHandler(this.сохранитьЗаводскиеНастройкиToolStripMenuItem_Click);
            // 
            // загрузитьЗаводскиеНастройкиToolStripMenuItem
            // 
            this.загрузитьЗаводскиеНастройкиToolStripMenuItem.Name = "загрузитьЗаводскиеНастройкиToolStripMenuItem";
            this.загрузитьЗаводскиеНастройкиToolStripMenuItem.Text = "Загрузить заводские настройки";
            this.загрузитьЗаводскиеНастройкиToolStripMenuItem.Click += new System.EventHandler(this.загрузитьЗаводскиеНастройкиToolStripMenuItem_Click);
            // 
            // tb_mode
            // 
            this.tb_mode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tb_mode.Image = global::AtomConfigurator.Properties.Resources.mode_work;
            this.tb_mode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_mode.Name = "tb_mode";
            this.tb_mode.Text = "В сервисный";
            this.tb_mode.Click += new System.EventHandler(this.tb_mode_Click);
            // 
            // tb_service
            // 
            this.tb_service.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbm_service,
            this.tbm_additional,
            this.tbm_correct_table,
            this.tbm_units_table,
            this.tbm_reset_uid,
            this.tbm_reset_motohours,
            this.tbmSensorDirectMode,
            this.ResetToolStripMenuItem,
            this.toolStripSeparator7,
            this.RecieveLogToolStripMenuItem,
            this.ArhivToolStripMenuItem,
            this.FirmwareSendToolStripMenuItem,
            this.smartFirmwareUpgradeToolStripMenuItem});
            this.tb_service.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tb_service.Image = global::AtomConfigurator.Properties.Resources.system_run;
            this.tb_service.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_service.Name = "tb_service";
            this.tb_service.Text = "Сервис";
            this.tb_service.Click += new System.EventHandler(this.tb_service_Click);
            // 
            // tbm_service
            // 
            this.tbm_service.Name = "tbm_service";
            this.tbm_service.Text = "Сервисный / рабочий режим";
            this.tbm_service.Click += new System.EventHandler(this.tbm_service_Click);
            // 
            // tbm_additional
            // 
            this.tbm_additional.Name = "tbm_additional";
            this.tbm_additional.Text = "Дополнительные параметры";
            this.tbm_additional.Click += new System.EventHandler(this.tbm_additional_Click);
            // 
            // tbm_correct_table
            // 
            this.tbm_correct_table.Name = "tbm_correct_table";
            this.tbm_correct_table.Text = "Таблицы коррекции";
            this.tbm_correct_table.Click += new System.EventHandler(this.tbm_correct_table_Click);
            // 
            // tbm_units_table
            // 
            this.tbm_units_table.Name = "tbm_units_table";
            this.tbm_units_table.Text = "Таблица единиц измерения";
            this.tbm_units_table.Click += new System.EventHandler(this.tbm_units_table_Click);
            // 
            // tbm_reset_uid
            // 
            this.tbm_reset_uid.Name = "tbm_reset_uid";
            this.tbm_reset_uid.Text = "Сохранить UID";
            this.tbm_reset_uid.Click += new System.EventHandler(this.tbm_reset_uid_Click);
            // 
            // tbm_reset_motohours
            // 
            this.tbm_reset_motohours.Name = "tbm_reset_motohours";
            this.tbm_reset_motohours.Text = "Сбросить наработку";
            this.tbm_reset_motohours.Click += new System.EventHandler(this.tbm_reset_motohours_Click);
            // 
            // tbmSensorDirectMode
            // 
            this.tbmSensorDirectMode.Name = "tbmSensorDirectMode";
            this.tbmSensorDirectMode.Text = "Режим прямых команд сенсора";
            this.tbmSensorDirectMode.Click += new System.EventHandler(this.tbmSensorDirectMode_Click);
            // 
            // ResetToolStripMenuItem
            // 
            this.ResetToolStripMenuItem.Name = "ResetToolStripMenuItem";
            this.ResetToolStripMenuItem.Text = "Сброс прибора";
            this.ResetToolStripMenuItem.Click += new System.EventHandler(this.ResetToolStripMenuItem_Click);
            // 
            // RecieveLogToolStripMenuItem
            // 
            this.RecieveLogToolStripMenuItem.Name = "RecieveLogToolStripMenuItem";
            this.RecieveLogToolStripMenuItem.Text = "Считать архив...";
            this.RecieveLogToolStripMenuItem.Click += new System.EventHandler(this.RecieveLogToolStripMenuItem_Click);
            // 
            // ArhivToolStripMenuItem
            // 
            this.ArhivToolStripMenuItem.CheckOnClick = true;
            this.ArhivToolStripMenuItem.Name = "ArhivToolStripMenuItem";
            this.ArhivToolStripMenuItem.Text = "Запись значений в файл...";
            this.ArhivToolStripMenuItem.Click += new System.EventHandler(this.ArhivToolStripMenuItem_Click);
            // 
            // FirmwareSendToolStripMenuItem
            // 
            this.FirmwareSendToolStripMenuItem.Name = "FirmwareSendToolStripMenuItem";
            this.FirmwareSendToolStripMenuItem.Text = "Обновить ПО прибора...";
            this.FirmwareSendToolStripMenuItem.Click += new System.EventHandler(this.FirmwareSendToolStripMenuItem_Click);
            // 
            // smartFirmwareUpgradeToolStripMenuItem
            // 
            this.smartFirmwareUpgradeToolStripMenuItem.Name = "smartFirmwareUpgradeToolStripMenuItem";
            this.smartFirmwareUpgradeToolStripMenuItem.Text = "Обновить ПО сенсора...";
            this.smartFirmwareUpgradeToolStripMenuItem.Click += new System.EventHandler(this.SmartFirmwareSendToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tb_open_offline
            // 
            this.tb_open_offline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tb_open_offline.Image = global::AtomConfigurator.Properties.Resources.document_open;
            this.tb_open_offline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_open_offline.Name = "tb_open_offline";
            this.tb_open_offline.Text = "Открыть";
            this.tb_open_offline.Click += new System.EventHandler(this.tb_open_offline_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // tb_settings
            // 
            this.tb_settings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tb_settings.Image = global::AtomConfigurator.Properties.Resources.ff;
            this.tb_settings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_settings.Name = "tb_settings";
            this.tb_settings.Text = "Порт";
            this.tb_settings.Click += new System.EventHandler(this.tb_settings_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // help_button
            // 
            this.help_button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.help_button.Name = "help_button";
            this.help_button.Text = "Справка";
            this.help_button.Click += new System.EventHandler(this.help_button_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tool_textbox_modbus_id,
            this.tb_modbus_id_save});
            this.toolStrip2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Location = new System.Drawing.Point(0, 31);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(849, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "Modbus адрес:";
            // 
            // tool_textbox_modbus_id
            // 
            this.tool_textbox_modbus_id.Name = "tool_textbox_modbus_id";
            this.tool_textbox_modbus_id.Size = new System.Drawing.Size(50, 25);
            this.tool_textbox_modbus_id.Text = "1";
            this.tool_textbox_modbus_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tool_textbox_modbus_id_KeyDown);
            // 
            // tb_modbus_id_save
            // 
            this.tb_modbus_id_save.Name = "tb_modbus_id_save";
            this.tb_modbus_id_save.Text = "Применить адрес";
            this.tb_modbus_id_save.Click += new System.EventHandler(this.tb_modbus_id_save_Click);
            // 
            // lbTypeDev
            // 
            this.lbTypeDev.AutoSize = true;
            this.lbTypeDev.Location = new System.Drawing.Point(6, 63);
            this.lbTypeDev.Name = "lbTypeDev";
            this.lbTypeDev.Text = "Тип прибора:";
            // 
            // tbTypeDevice
            // 
            this.tbTypeDevice.Location = new System.Drawing.Point(100, 60);
            this.tbTypeDevice.Name = "tbTypeDevice";
            this.tbTypeDevice.ReadOnly = true;
            this.tbTypeDevice.Size = new System.Drawing.Size(150, 20);
            this.tbTypeDevice.TabIndex = 2;
            // 
            // groupBox_info
            // 
            this.groupBox_info.Controls.Add(this.label8);
            this.groupBox_info.Controls.Add(this.label_swdat);
            this.groupBox_info.Controls.Add(this.label9);
            this.groupBox_info.Controls.Add(this.label_hwdat);
            this.groupBox_info.Controls.Add(this.tbHWdat);
            this.groupBox_info.Controls.Add(this.btn_write_hw);
            this.groupBox_info.Controls.Add(this.label24);
            this.groupBox_info.Controls.Add(this.label_swsens);
            this.groupBox_info.Controls.Add(this.label25);
            this.groupBox_info.Controls.Add(this.label_hwsens);
            this.groupBox_info.Location = new System.Drawing.Point(6, 86);
            this.groupBox_info.Name = "groupBox_info";
            this.groupBox_info.Size = new System.Drawing.Size(487, 62);
            this.groupBox_info.TabIndex = 3;
            this.groupBox_info.TabStop = false;
            this.groupBox_info.Text = "Информация";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 18);
            this.label8.Name = "label8";
            this.label8.Text = "Версия ПО:";
            // 
            // label_swdat
            // 
            this.label_swdat.AutoSize = true;
            this.label_swdat.Location = new System.Drawing.Point(130, 18);
            this.label_swdat.Name = "label_swdat";
            this.label_swdat.Text = "-";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 40);
            this.label9.Name = "label9";
            this.label9.Text = "Аппаратная версия:";
            // 
            // label_hwdat
            // 
            this.label_hwdat.AutoSize = true;
            this.label_hwdat.Location = new System.Drawing.Point(130, 40);
            this.label_hwdat.Name = "label_hwdat";
            this.label_hwdat.Text = "-";
            this.label_hwdat.DoubleClick += new System.EventHandler(this.label_hwdat_DoubleClick);
            // 
            // tbHWdat
            // 
            this.tbHWdat.Location = new System.Drawing.Point(175, 37);
            this.tbHWdat.Name = "tbHWdat";
            this.tbHWdat.Size = new System.Drawing.Size(55, 20);
            this.tbHWdat.Visible = false;
            // 
            // btn_write_hw
            // 
            this.btn_write_hw.Location = new System.Drawing.Point(233, 35);
            this.btn_write_hw.Name = "btn_write_hw";
            this.btn_write_hw.Size = new System.Drawing.Size(70, 23);
            this.btn_write_hw.Text = "Записать";
            this.btn_write_hw.UseVisualStyleBackColor = true;
            this.btn_write_hw.Visible = false;
            this.btn_write_hw.Click += new System.EventHandler(this.btn_write_hw_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(310, 18);
            this.label24.Name = "label24";
            this.label24.Text = "ПО сенсора:";
            // 
            // label_swsens
            // 
            this.label_swsens.AutoSize = true;
            this.label_swsens.Location = new System.Drawing.Point(420, 18);
            this.label_swsens.Name = "label_swsens";
            this.label_swsens.Text = "-";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(310, 40);
            this.label25.Name = "label25";
            this.label25.Text = "Аппар. сенсора:";
            // 
            // label_hwsens
            // 
            this.label_hwsens.AutoSize = true;
            this.label_hwsens.Location = new System.Drawing.Point(420, 40);
            this.label_hwsens.Name = "label_hwsens";
            this.label_hwsens.Text = "-";
            // 
            // groupBox_com
            // 
            this.groupBox_com.Controls.Add(this.label1);
            this.groupBox_com.Controls.Add(this.COM_numericUpDown_modbus_address);
            this.groupBox_com.Controls.Add(this.label3);
            this.groupBox_com.Controls.Add(this.COM_numericUpDown_hart_address);
            this.groupBox_com.Controls.Add(this.checkBox_DisplayInv);
            this.groupBox_com.Controls.Add(this.label2);
            this.groupBox_com.Controls.Add(this.COM_comboBox_portspeed);
            this.groupBox_com.Controls.Add(this.label5);
            this.groupBox_com.Controls.Add(this.COM_comboBox_parity);
            this.groupBox_com.Controls.Add(this.label6);
            this.groupBox_com.Controls.Add(this.COM_comboBox_sbits);
            this.groupBox_com.Controls.Add(this.BLE_panel);
            this.groupBox_com.Controls.Add(this.btn_write_connections);
            this.groupBox_com.Location = new System.Drawing.Point(6, 150);
            this.groupBox_com.Name = "groupBox_com";
            this.groupBox_com.Size = new System.Drawing.Size(487, 90);
            this.groupBox_com.TabIndex = 4;
            this.groupBox_com.TabStop = false;
            this.groupBox_com.Text = "Параметры порта прибора";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 21);
            this.label1.Name = "label1";
            this.label1.Text = "Адрес Modbus";
            // 
            // COM_numericUpDown_modbus_address
            // 
            this.COM_numericUpDown_modbus_address.Location = new System.Drawing.Point(92, 18);
            this.COM_numericUpDown_modbus_address.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.COM_numericUpDown_modbus_address.Name = "COM_numericUpDown_modbus_address";
            this.COM_numericUpDown_modbus_address.Size = new System.Drawing.Size(53, 20);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(155, 21);
            this.label3.Name = "label3";
            this.label3.Text = "Адрес HART";
            // 
            // COM_numericUpDown_hart_address
            // 
            this.COM_numericUpDown_hart_address.Location = new System.Drawing.Point(230, 18);
            this.COM_numericUpDown_hart_address.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.COM_numericUpDown_hart_address.Name = "COM_numericUpDown_hart_address";
            this.COM_numericUpDown_hart_address.Size = new System.Drawing.Size(65, 20);
            // 
            // checkBox_DisplayInv
            // 
            this.checkBox_DisplayInv.AutoSize = true;
            this.checkBox_DisplayInv.Location = new System.Drawing.Point(320, 20);
            this.checkBox_DisplayInv.Name = "checkBox_DisplayInv";
            this.checkBox_DisplayInv.Text = "Инверсия дисплея";
            this.checkBox_DisplayInv.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 47);
            this.label2.Name = "label2";
            this.label2.Text = "Скорость";
            // 
            // COM_comboBox_portspeed
            // 
            this.COM_comboBox_portspeed.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.COM_comboBox_portspeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_comboBox_portspeed.FormattingEnabled = true;
            this.COM_comboBox_portspeed.Location = new System.Drawing.Point(90, 44);
            this.COM_comboBox_portspeed.Name = "COM_comboBox_portspeed";
            this.COM_comboBox_portspeed.Size = new System.Drawing.Size(70, 21);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(170, 47);
            this.label5.Name = "label5";
            this.label5.Text = "Чётность";
            // 
            // COM_comboBox_parity
            // 
            this.COM_comboBox_parity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even"});
            this.COM_comboBox_parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_comboBox_parity.FormattingEnabled = true;
            this.COM_comboBox_parity.Location = new System.Drawing.Point(230, 44);
            this.COM_comboBox_parity.Name = "COM_comboBox_parity";
            this.COM_comboBox_parity.Size = new System.Drawing.Size(70, 21);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(315, 47);
            this.label6.Name = "label6";
            this.label6.Text = "Стоп-бит";
            // 
            // COM_comboBox_sbits
            // 
            this.COM_comboBox_sbits.Items.AddRange(new object[] {
            "1",
            "2"});
            this.COM_comboBox_sbits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_comboBox_sbits.FormattingEnabled = true;
            this.COM_comboBox_sbits.Location = new System.Drawing.Point(375, 44);
            this.COM_comboBox_sbits.Name = "COM_comboBox_sbits";
            this.COM_comboBox_sbits.Size = new System.Drawing.Size(50, 21);
            // 
            // BLE_panel
            // 
            this.BLE_panel.Controls.Add(this.labelBLE);
            this.BLE_panel.Controls.Add(this.cbBle);
            this.BLE_panel.Location = new System.Drawing.Point(3, 64);
            this.BLE_panel.Name = "BLE_panel";
            this.BLE_panel.Size = new System.Drawing.Size(250, 24);
            this.BLE_panel.Visible = false;
            // 
            // labelBLE
            // 
            this.labelBLE.AutoSize = true;
            this.labelBLE.Location = new System.Drawing.Point(5, 5);
            this.labelBLE.Name = "labelBLE";
            this.labelBLE.Text = "Порт BLE";
            // 
            // cbBle
            // 
            this.cbBle.Items.AddRange(new object[] {
            "Выключен",
            "Включен",
            "Только BLE"});
            this.cbBle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBle.FormattingEnabled = true;
            this.cbBle.Location = new System.Drawing.Point(87, 1);
            this.cbBle.Name = "cbBle";
            this.cbBle.Size = new System.Drawing.Size(150, 21);
            // 
            // btn_write_connections
            // 
            this.btn_write_connections.Location = new System.Drawing.Point(380, 63);
            this.btn_write_connections.Name = "btn_write_connections";
            this.btn_write_connections.Size = new System.Drawing.Size(100, 23);
            this.btn_write_connections.Text = "Записать";
            this.btn_write_connections.UseVisualStyleBackColor = true;
            this.btn_write_connections.Click += new System.EventHandler(this.btn_write_connections_Click);
            // 
            // groupBox_params
            // 
            this.groupBox_params.Controls.Add(this.label16);
            this.groupBox_params.Controls.Add(this.Lite_textBox_serial);
            this.groupBox_params.Controls.Add(this.btn_write_serial);
            this.groupBox_params.Controls.Add(this.label45);
            this.groupBox_params.Controls.Add(this.cbGaz);
            this.groupBox_params.Controls.Add(this.panel5);
            this.groupBox_params.Controls.Add(this.panel_porog3);
            this.groupBox_params.Controls.Add(this.label17);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_timereset);
            this.groupBox_params.Controls.Add(this.label7);
            this.groupBox_params.Controls.Add(this.label18);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_I_init);
            this.groupBox_params.Controls.Add(this.label33);
            this.groupBox_params.Controls.Add(this.label19);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_I_service);
            this.groupBox_params.Controls.Add(this.label34);
            this.groupBox_params.Controls.Add(this.label20);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_scale_coeff);
            this.groupBox_params.Controls.Add(this.label21);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_deadzone);
            this.groupBox_params.Controls.Add(this.label_gas_unit_7);
            this.groupBox_params.Controls.Add(this.label22);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_MagCalib);
            this.groupBox_params.Controls.Add(this.label_gas_unit_8);
            this.groupBox_params.Controls.Add(this.label37);
            this.groupBox_params.Controls.Add(this.numericUpDown_ValueHigh);
            this.groupBox_params.Controls.Add(this.top_tok);
            this.groupBox_params.Controls.Add(this.label43);
            this.groupBox_params.Controls.Add(this.cbIoutType);
            this.groupBox_params.Controls.Add(this.label44);
            this.groupBox_params.Controls.Add(this.cbIoutChannel);
            this.groupBox_params.Controls.Add(this.panel_btn);
            this.groupBox_params.Location = new System.Drawing.Point(6, 242);
            this.groupBox_params.Name = "groupBox_params";
            this.groupBox_params.Size = new System.Drawing.Size(487, 296);
            this.groupBox_params.TabIndex = 5;
            this.groupBox_params.TabStop = false;
            this.groupBox_params.Text = "Параметры прибора";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 19);
            this.label16.Name = "label16";
            this.label16.Text = "Заводской номер";
            // 
            // Lite_textBox_serial
            // 
            this.Lite_textBox_serial.Location = new System.Drawing.Point(112, 16);
            this.Lite_textBox_serial.Name = "Lite_textBox_serial";
            this.Lite_textBox_serial.Size = new System.Drawing.Size(100, 20);
            this.Lite_textBox_serial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Lite_textBox_serial_KeyPress);
            // 
            // btn_write_serial
            // 
            this.btn_write_serial.Location = new System.Drawing.Point(215, 14);
            this.btn_write_serial.Name = "btn_write_serial";
            this.btn_write_serial.Size = new System.Drawing.Size(80, 23);
            this.btn_write_serial.Text = "Записать";
            this.btn_write_serial.UseVisualStyleBackColor = true;
            this.btn_write_serial.Click += new System.EventHandler(this.btn_write_serial_Click);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(305, 19);
            this.label45.Name = "label45";
            this.label45.Text = "Газ";
            // 
            // cbGaz
            // 
            this.cbGaz.FormattingEnabled = true;
            this.cbGaz.Location = new System.Drawing.Point(335, 16);
            this.cbGaz.Name = "cbGaz";
            this.cbGaz.Size = new System.Drawing.Size(145, 21);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label12);
            this.panel5.Controls.Add(this.label10);
            this.panel5.Controls.Add(this.Lite_comboBox_limit1);
            this.panel5.Controls.Add(this.Lite_numericUpDown_limit1);
            this.panel5.Controls.Add(this.label_gas_unit_3);
            this.panel5.Controls.Add(this.label4);
            this.panel5.Controls.Add(this.Lite_numericUpDown_hist1);
            this.panel5.Controls.Add(this.label14);
            this.panel5.Controls.Add(this.Lite_numericUpDown_timelimit1);
            this.panel5.Controls.Add(this.label11);
            this.panel5.Controls.Add(this.Lite_comboBox_limit2);
            this.panel5.Controls.Add(this.Lite_numericUpDown_limit2);
            this.panel5.Controls.Add(this.label_gas_unit_5);
            this.panel5.Controls.Add(this.label13);
            this.panel5.Controls.Add(this.Lite_numericUpDown_hist2);
            this.panel5.Controls.Add(this.label15);
            this.panel5.Controls.Add(this.Lite_numericUpDown_timelimit2);
            this.panel5.Location = new System.Drawing.Point(3, 40);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(481, 70);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(5, 0);
            this.label12.Name = "label12";
            this.label12.Text = "Пороги: направление, значение, гистерезис, задержка (с)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 21);
            this.label10.Name = "label10";
            this.label10.Text = "Порог 1";
            // 
            // Lite_comboBox_limit1
            // 
            this.Lite_comboBox_limit1.Items.AddRange(new object[] {
            "больше",
            "меньше"});
            this.Lite_comboBox_limit1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Lite_comboBox_limit1.FormattingEnabled = true;
            this.Lite_comboBox_limit1.Location = new System.Drawing.Point(60, 18);
            this.Lite_comboBox_limit1.Name = "Lite_comboBox_limit1";
            this.Lite_comboBox_limit1.Size = new System.Drawing.Size(70, 21);
            // 
            // Lite_numericUpDown_limit1
            // 
            this.Lite_numericUpDown_limit1.Location = new System.Drawing.Point(135, 18);
            this.Lite_numericUpDown_limit1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_limit1.Name = "Lite_numericUpDown_limit1";
            this.Lite_numericUpDown_limit1.Size = new System.Drawing.Size(70, 20);
            // 
            // label_gas_unit_3
            // 
            this.label_gas_unit_3.AutoSize = true;
            this.label_gas_unit_3.Location = new System.Drawing.Point(208, 21);
            this.label_gas_unit_3.Name = "label_gas_unit_3";
            this.label_gas_unit_3.Text = "ед.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(255, 21);
            this.label4.Name = "label4";
            this.label4.Text = "Гист. 1";
            // 
            // Lite_numericUpDown_hist1
            // 
            this.Lite_numericUpDown_hist1.Location = new System.Drawing.Point(300, 18);
            this.Lite_numericUpDown_hist1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_hist1.Name = "Lite_numericUpDown_hist1";
            this.Lite_numericUpDown_hist1.Size = new System.Drawing.Size(60, 20);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(365, 21);
            this.label14.Name = "label14";
            this.label14.Text = "Задерж. 1";
            // 
            // Lite_numericUpDown_timelimit1
            // 
            this.Lite_numericUpDown_timelimit1.Location = new System.Drawing.Point(430, 18);
            this.Lite_numericUpDown_timelimit1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.Lite_numericUpDown_timelimit1.Name = "Lite_numericUpDown_timelimit1";
            this.Lite_numericUpDown_timelimit1.Size = new System.Drawing.Size(45, 20);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(5, 47);
            this.label11.Name = "label11";
            this.label11.Text = "Порог 2";
            // 
            // Lite_comboBox_limit2
            // 
            this.Lite_comboBox_limit2.Items.AddRange(new object[] {
            "больше",
            "меньше"});
            this.Lite_comboBox_limit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Lite_comboBox_limit2.FormattingEnabled = true;
            this.Lite_comboBox_limit2.Location = new System.Drawing.Point(60, 44);
            this.Lite_comboBox_limit2.Name = "Lite_comboBox_limit2";
            this.Lite_comboBox_limit2.Size = new System.Drawing.Size(70, 21);
            // 
            // Lite_numericUpDown_limit2
            // 
            this.Lite_numericUpDown_limit2.Location = new System.Drawing.Point(135, 44);
            this.Lite_numericUpDown_limit2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_limit2.Name = "Lite_numericUpDown_limit2";
            this.Lite_numericUpDown_limit2.Size = new System.Drawing.Size(70, 20);
            // 
            // label_gas_unit_5
            // 
            this.label_gas_unit_5.AutoSize = true;
            this.label_gas_unit_5.Location = new System.Drawing.Point(208, 47);
            this.label_gas_unit_5.Name = "label_gas_unit_5";
            this.label_gas_unit_5.Text = "ед.";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(255, 47);
            this.label13.Name = "label13";
            this.label13.Text = "Гист. 2";
            // 
            // Lite_numericUpDown_hist2
            // 
            this.Lite_numericUpDown_hist2.Location = new System.Drawing.Point(300, 44);
            this.Lite_numericUpDown_hist2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_hist2.Name = "Lite_numericUpDown_hist2";
            this.Lite_numericUpDown_hist2.Size = new System.Drawing.Size(60, 20);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(365, 47);
            this.label15.Name = "label15";
            this.label15.Text = "Задерж. 2";
            // 
            // Lite_numericUpDown_timelimit2
            // 
            this.Lite_numericUpDown_timelimit2.Location = new System.Drawing.Point(430, 44);
            this.Lite_numericUpDown_timelimit2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.Lite_numericUpDown_timelimit2.Name = "Lite_numericUpDown_timelimit2";
            this.Lite_numericUpDown_timelimit2.Size = new System.Drawing.Size(45, 20);
            // 
            // panel_porog3
            // 
            this.panel_porog3.Controls.Add(this.label38);
            this.panel_porog3.Controls.Add(this.Lite_numericUpDown_limit3);
            this.panel_porog3.Controls.Add(this.label_gas_unit_10);
            this.panel_porog3.Controls.Add(this.label39);
            this.panel_porog3.Controls.Add(this.Lite_numericUpDown_hist3);
            this.panel_porog3.Controls.Add(this.label40);
            this.panel_porog3.Controls.Add(this.Lite_numericUpDown_timelimit3);
            this.panel_porog3.Location = new System.Drawing.Point(3, 110);
            this.panel_porog3.Name = "panel_porog3";
            this.panel_porog3.Size = new System.Drawing.Size(481, 26);
            this.panel_porog3.Visible = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(5, 6);
            this.label38.Name = "label38";
            this.label38.Text = "Порог 3";
            // 
            // Lite_numericUpDown_limit3
            // 
            this.Lite_numericUpDown_limit3.Location = new System.Drawing.Point(135, 3);
            this.Lite_numericUpDown_limit3.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_limit3.Name = "Lite_numericUpDown_limit3";
            this.Lite_numericUpDown_limit3.Size = new System.Drawing.Size(70, 20);
            // 
            // label_gas_unit_10
            // 
            this.label_gas_unit_10.AutoSize = true;
            this.label_gas_unit_10.Location = new System.Drawing.Point(208, 6);
            this.label_gas_unit_10.Name = "label_gas_unit_10";
            this.label_gas_unit_10.Text = "ед.";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(255, 6);
            this.label39.Name = "label39";
            this.label39.Text = "Гист. 3";
            // 
            // Lite_numericUpDown_hist3
            // 
            this.Lite_numericUpDown_hist3.Location = new System.Drawing.Point(300, 3);
            this.Lite_numericUpDown_hist3.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_hist3.Name = "Lite_numericUpDown_hist3";
            this.Lite_numericUpDown_hist3.Size = new System.Drawing.Size(60, 20);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(365, 6);
            this.label40.Name = "label40";
            this.label40.Text = "Задерж. 3";
            // 
            // Lite_numericUpDown_timelimit3
            // 
            this.Lite_numericUpDown_timelimit3.Location = new System.Drawing.Point(430, 3);
            this.Lite_numericUpDown_timelimit3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.Lite_numericUpDown_timelimit3.Name = "Lite_numericUpDown_timelimit3";
            this.Lite_numericUpDown_timelimit3.Size = new System.Drawing.Size(45, 20);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 143);
            this.label17.Name = "label17";
            this.label17.Text = "Время сброса";
            // 
            // Lite_numericUpDown_timereset
            // 
            this.Lite_numericUpDown_timereset.Location = new System.Drawing.Point(150, 140);
            this.Lite_numericUpDown_timereset.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_timereset.Name = "Lite_numericUpDown_timereset";
            this.Lite_numericUpDown_timereset.Size = new System.Drawing.Size(70, 20);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(223, 143);
            this.label7.Name = "label7";
            this.label7.Text = "с";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 167);
            this.label18.Name = "label18";
            this.label18.Text = "Ток инициализации";
            // 
            // Lite_numericUpDown_I_init
            // 
            this.Lite_numericUpDown_I_init.DecimalPlaces = 2;
            this.Lite_numericUpDown_I_init.Location = new System.Drawing.Point(150, 164);
            this.Lite_numericUpDown_I_init.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_I_init.Name = "Lite_numericUpDown_I_init";
            this.Lite_numericUpDown_I_init.Size = new System.Drawing.Size(70, 20);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(223, 167);
            this.label33.Name = "label33";
            this.label33.Text = "мА";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 191);
            this.label19.Name = "label19";
            this.label19.Text = "Ток сервисный";
            // 
            // Lite_numericUpDown_I_service
            // 
            this.Lite_numericUpDown_I_service.DecimalPlaces = 2;
            this.Lite_numericUpDown_I_service.Location = new System.Drawing.Point(150, 188);
            this.Lite_numericUpDown_I_service.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_I_service.Name = "Lite_numericUpDown_I_service";
            this.Lite_numericUpDown_I_service.Size = new System.Drawing.Size(70, 20);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(223, 191);
            this.label34.Name = "label34";
            this.label34.Text = "мА";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 215);
            this.label20.Name = "label20";
            this.label20.Text = "Коэф. масштаба";
            // 
            // Lite_numericUpDown_scale_coeff
            // 
            this.Lite_numericUpDown_scale_coeff.DecimalPlaces = 2;
            this.Lite_numericUpDown_scale_coeff.Location = new System.Drawing.Point(150, 212);
            this.Lite_numericUpDown_scale_coeff.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_scale_coeff.Name = "Lite_numericUpDown_scale_coeff";
            this.Lite_numericUpDown_scale_coeff.Size = new System.Drawing.Size(70, 20);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(250, 143);
            this.label21.Name = "label21";
            this.label21.Text = "Зона нечувств.";
            // 
            // Lite_numericUpDown_deadzone
            // 
            this.Lite_numericUpDown_deadzone.Location = new System.Drawing.Point(365, 140);
            this.Lite_numericUpDown_deadzone.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_deadzone.Name = "Lite_numericUpDown_deadzone";
            this.Lite_numericUpDown_deadzone.Size = new System.Drawing.Size(70, 20);
            // 
            // label_gas_unit_7
            // 
            this.label_gas_unit_7.AutoSize = true;
            this.label_gas_unit_7.Location = new System.Drawing.Point(438, 143);
            this.label_gas_unit_7.Name = "label_gas_unit_7";
            this.label_gas_unit_7.Text = "ед.";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(250, 167);
            this.label22.Name = "label22";
            this.label22.Text = "Магн. калибровка";
            // 
            // Lite_numericUpDown_MagCalib
            // 
            this.Lite_numericUpDown_MagCalib.Location = new System.Drawing.Point(365, 164);
            this.Lite_numericUpDown_MagCalib.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_MagCalib.Name = "Lite_numericUpDown_MagCalib";
            this.Lite_numericUpDown_MagCalib.Size = new System.Drawing.Size(70, 20);
            // 
            // label_gas_unit_8
            // 
            this.label_gas_unit_8.AutoSize = true;
            this.label_gas_unit_8.Location = new System.Drawing.Point(438, 167);
            this.label_gas_unit_8.Name = "label_gas_unit_8";
            this.label_gas_unit_8.Text = "ед.";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(250, 191);
            this.label37.Name = "label37";
            this.label37.Text = "Верх диапазона";
            // 
            // numericUpDown_ValueHigh
            // 
            this.numericUpDown_ValueHigh.Location = new System.Drawing.Point(365, 188);
            this.numericUpDown_ValueHigh.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_ValueHigh.Name = "numericUpDown_ValueHigh";
            this.numericUpDown_ValueHigh.Size = new System.Drawing.Size(70, 20);
            // 
            // top_tok
            // 
            this.top_tok.Controls.Add(this.label23);
            this.top_tok.Controls.Add(this.Lite_numericUpDown_point_20mA);
            this.top_tok.Controls.Add(this.label_gas_unit_9);
            this.top_tok.Location = new System.Drawing.Point(247, 209);
            this.top_tok.Name = "top_tok";
            this.top_tok.Size = new System.Drawing.Size(237, 26);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(3, 6);
            this.label23.Name = "label23";
            this.label23.Text = "Точка 20 мА";
            // 
            // Lite_numericUpDown_point_20mA
            // 
            this.Lite_numericUpDown_point_20mA.Location = new System.Drawing.Point(118, 3);
            this.Lite_numericUpDown_point_20mA.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.Lite_numericUpDown_point_20mA.Name = "Lite_numericUpDown_point_20mA";
            this.Lite_numericUpDown_point_20mA.Size = new System.Drawing.Size(70, 20);
            // 
            // label_gas_unit_9
            // 
            this.label_gas_unit_9.AutoSize = true;
            this.label_gas_unit_9.Location = new System.Drawing.Point(191, 6);
            this.label_gas_unit_9.Name = "label_gas_unit_9";
            this.label_gas_unit_9.Text = "ед.";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(8, 243);
            this.label43.Name = "label43";
            this.label43.Text = "Тип вых. тока";
            // 
            // cbIoutType
            // 
            this.cbIoutType.Items.AddRange(new object[] {
            "Концентрация",
            "Максимум",
            "Минимум",
            "Канал"});
            this.cbIoutType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIoutType.FormattingEnabled = true;
            this.cbIoutType.Location = new System.Drawing.Point(100, 240);
            this.cbIoutType.Name = "cbIoutType";
            this.cbIoutType.Size = new System.Drawing.Size(130, 21);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(250, 243);
            this.label44.Name = "label44";
            this.label44.Text = "Канал вых. тока";
            // 
            // cbIoutChannel
            // 
            this.cbIoutChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIoutChannel.FormattingEnabled = true;
            this.cbIoutChannel.Location = new System.Drawing.Point(360, 240);
            this.cbIoutChannel.Name = "cbIoutChannel";
            this.cbIoutChannel.Size = new System.Drawing.Size(115, 21);
            // 
            // panel_btn
            // 
            this.panel_btn.Controls.Add(this.btn_write_param);
            this.panel_btn.Controls.Add(this.btn_ff_write);
            this.panel_btn.Location = new System.Drawing.Point(247, 264);
            this.panel_btn.Name = "panel_btn";
            this.panel_btn.Size = new System.Drawing.Size(237, 28);
            // 
            // btn_write_param
            // 
            this.btn_write_param.Location = new System.Drawing.Point(3, 2);
            this.btn_write_param.Name = "btn_write_param";
            this.btn_write_param.Size = new System.Drawing.Size(110, 23);
            this.btn_write_param.Text = "Записать";
            this.btn_write_param.UseVisualStyleBackColor = true;
            this.btn_write_param.Click += new System.EventHandler(this.btn_write_param_Click);
            // 
            // btn_ff_write
            // 
            this.btn_ff_write.Location = new System.Drawing.Point(120, 2);
            this.btn_ff_write.Name = "btn_ff_write";
            this.btn_ff_write.Size = new System.Drawing.Size(110, 23);
            this.btn_ff_write.Text = "Записать всем";
            this.btn_ff_write.UseVisualStyleBackColor = true;
            this.btn_ff_write.Click += new System.EventHandler(this.btn_ff_write_Click);
            // 
            // groupBox_LN
            // 
            this.groupBox_LN.Controls.Add(this.label32);
            this.groupBox_LN.Controls.Add(this.cbChannel);
            this.groupBox_LN.Controls.Add(this.label41);
            this.groupBox_LN.Controls.Add(this.numericUpDown_Channel_ModBus_Address);
            this.groupBox_LN.Controls.Add(this.label42);
            this.groupBox_LN.Controls.Add(this.numericUpDown_NumberOfChannels);
            this.groupBox_LN.Location = new System.Drawing.Point(6, 540);
            this.groupBox_LN.Name = "groupBox_LN";
            this.groupBox_LN.Size = new System.Drawing.Size(487, 66);
            this.groupBox_LN.TabIndex = 6;
            this.groupBox_LN.TabStop = false;
            this.groupBox_LN.Text = "Многоканальный прибор";
            this.groupBox_LN.Visible = false;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(8, 21);
            this.label32.Name = "label32";
            this.label32.Text = "Канал";
            // 
            // cbChannel
            // 
            this.cbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChannel.FormattingEnabled = true;
            this.cbChannel.Location = new System.Drawing.Point(110, 18);
            this.cbChannel.Name = "cbChannel";
            this.cbChannel.Size = new System.Drawing.Size(100, 21);
            this.cbChannel.SelectedIndexChanged += new System.EventHandler(this.cbChannelChanged);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(230, 21);
            this.label41.Name = "label41";
            this.label41.Text = "Адрес канала";
            // 
            // numericUpDown_Channel_ModBus_Address
            // 
            this.numericUpDown_Channel_ModBus_Address.Location = new System.Drawing.Point(320, 18);
            this.numericUpDown_Channel_ModBus_Address.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_Channel_ModBus_Address.Name = "numericUpDown_Channel_ModBus_Address";
            this.numericUpDown_Channel_ModBus_Address.Size = new System.Drawing.Size(60, 20);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(8, 44);
            this.label42.Name = "label42";
            this.label42.Text = "Число каналов";
            // 
            // numericUpDown_NumberOfChannels
            // 
            this.numericUpDown_NumberOfChannels.Location = new System.Drawing.Point(110, 41);
            this.numericUpDown_NumberOfChannels.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDown_NumberOfChannels.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_NumberOfChannels.Name = "numericUpDown_NumberOfChannels";
            this.numericUpDown_NumberOfChannels.Size = new System.Drawing.Size(60, 20);
            // 
            // groupBox_Unit
            // 
            this.groupBox_Unit.Controls.Add(this.label29);
            this.groupBox_Unit.Controls.Add(this.panel1);
            this.groupBox_Unit.Controls.Add(this.label26);
            this.groupBox_Unit.Controls.Add(this.panel2);
            this.groupBox_Unit.Controls.Add(this.pnlDiskretMg);
            this.groupBox_Unit.Controls.Add(this.label35);
            this.groupBox_Unit.Controls.Add(this.numUD_Range_mass_unit);
            this.groupBox_Unit.Controls.Add(this.label36);
            this.groupBox_Unit.Location = new System.Drawing.Point(6, 540);
            this.groupBox_Unit.Name = "groupBox_Unit";
            this.groupBox_Unit.Size = new System.Drawing.Size(487, 66);
            this.groupBox_Unit.TabIndex = 7;
            this.groupBox_Unit.TabStop = false;
            this.groupBox_Unit.Text = "Единицы измерения";
            this.groupBox_Unit.Visible = false;
            this.groupBox_Unit.Enter += new System.EventHandler(this.groupBox_Unit_Enter);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 19);
            this.label29.Name = "label29";
            this.label29.Text = "Единица:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbGaz_Unit);
            this.panel1.Controls.Add(this.rbMgUnit);
            this.panel1.Location = new System.Drawing.Point(70, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(160, 22);
            // 
            // rbGaz_Unit
            // 
            this.rbGaz_Unit.AutoSize = true;
            this.rbGaz_Unit.Location = new System.Drawing.Point(3, 2);
            this.rbGaz_Unit.Name = "rbGaz_Unit";
            this.rbGaz_Unit.Text = "газ";
            this.rbGaz_Unit.UseVisualStyleBackColor = true;
            // 
            // rbMgUnit
            // 
            this.rbMgUnit.AutoSize = true;
            this.rbMgUnit.Location = new System.Drawing.Point(80, 2);
            this.rbMgUnit.Name = "rbMgUnit";
            this.rbMgUnit.Text = "мг/м3";
            this.rbMgUnit.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(240, 19);
            this.label26.Name = "label26";
            this.label26.Text = "Количество:";
            this.label26.Click += new System.EventHandler(this.label26_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbOneUnit);
            this.panel2.Controls.Add(this.rbDoubleUnit);
            this.panel2.Location = new System.Drawing.Point(315, 14);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(165, 22);
            // 
            // rbOneUnit
            // 
            this.rbOneUnit.AutoSize = true;
            this.rbOneUnit.Location = new System.Drawing.Point(3, 2);
            this.rbOneUnit.Name = "rbOneUnit";
            this.rbOneUnit.Text = "одна";
            this.rbOneUnit.UseVisualStyleBackColor = true;
            // 
            // rbDoubleUnit
            // 
            this.rbDoubleUnit.AutoSize = true;
            this.rbDoubleUnit.Location = new System.Drawing.Point(80, 2);
            this.rbDoubleUnit.Name = "rbDoubleUnit";
            this.rbDoubleUnit.Text = "две";
            this.rbDoubleUnit.UseVisualStyleBackColor = true;
            // 
            // pnlDiskretMg
            // 
            this.pnlDiskretMg.Controls.Add(this.label27);
            this.pnlDiskretMg.Controls.Add(this.num_DiskretMG);
            this.pnlDiskretMg.Location = new System.Drawing.Point(3, 38);
            this.pnlDiskretMg.Name = "pnlDiskretMg";
            this.pnlDiskretMg.Size = new System.Drawing.Size(230, 24);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(5, 5);
            this.label27.Name = "label27";
            this.label27.Text = "Дискретность мг:";
            this.label27.Click += new System.EventHandler(this.label27_Click);
            // 
            // num_DiskretMG
            // 
            this.num_DiskretMG.Location = new System.Drawing.Point(130, 2);
            this.num_DiskretMG.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.num_DiskretMG.Name = "num_DiskretMG";
            this.num_DiskretMG.Size = new System.Drawing.Size(50, 20);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(240, 43);
            this.label35.Name = "label35";
            this.label35.Text = "Диапазон:";
            // 
            // numUD_Range_mass_unit
            // 
            this.numUD_Range_mass_unit.Location = new System.Drawing.Point(315, 40);
            this.numUD_Range_mass_unit.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numUD_Range_mass_unit.Name = "numUD_Range_mass_unit";
            this.numUD_Range_mass_unit.Size = new System.Drawing.Size(100, 20);
            this.numUD_Range_mass_unit.Click += new System.EventHandler(this.numUD_Range_mass_unit_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(420, 43);
            this.label36.Name = "label36";
            this.label36.Text = "мг/м3";
            // 
            // groupBox_mod2
            // 
            this.groupBox_mod2.Controls.Add(this.label30);
            this.groupBox_mod2.Controls.Add(this.panel6);
            this.groupBox_mod2.Controls.Add(this.label28);
            this.groupBox_mod2.Controls.Add(this.nudDiscret);
            this.groupBox_mod2.Controls.Add(this.label31);
            this.groupBox_mod2.Controls.Add(this.nudRange);
            this.groupBox_mod2.Controls.Add(this.l_mod2_unit);
            this.groupBox_mod2.Controls.Add(this.btn_apply_mod2);
            this.groupBox_mod2.Location = new System.Drawing.Point(6, 540);
            this.groupBox_mod2.Name = "groupBox_mod2";
            this.groupBox_mod2.Size = new System.Drawing.Size(487, 66);
            this.groupBox_mod2.TabIndex = 8;
            this.groupBox_mod2.TabStop = false;
            this.groupBox_mod2.Text = "Единицы измерения (mod2)";
            this.groupBox_mod2.Visible = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(8, 19);
            this.label30.Name = "label30";
            this.label30.Text = "Единица:";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.rbVol);
            this.panel6.Controls.Add(this.rbLel);
            this.panel6.Location = new System.Drawing.Point(70, 14);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(170, 22);
            // 
            // rbVol
            // 
            this.rbVol.AutoSize = true;
            this.rbVol.Location = new System.Drawing.Point(3, 2);
            this.rbVol.Name = "rbVol";
            this.rbVol.Text = "%Об. д.";
            this.rbVol.UseVisualStyleBackColor = true;
            this.rbVol.CheckedChanged += new System.EventHandler(this.rbVol_CheckedChanged);
            // 
            // rbLel
            // 
            this.rbLel.AutoSize = true;
            this.rbLel.Location = new System.Drawing.Point(85, 2);
            this.rbLel.Name = "rbLel";
            this.rbLel.Text = "%НКПР";
            this.rbLel.UseVisualStyleBackColor = true;
            this.rbLel.CheckedChanged += new System.EventHandler(this.rbLel_CheckedChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(250, 19);
            this.label28.Name = "label28";
            this.label28.Text = "Дискретность";
            // 
            // nudDiscret
            // 
            this.nudDiscret.Location = new System.Drawing.Point(340, 16);
            this.nudDiscret.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudDiscret.Name = "nudDiscret";
            this.nudDiscret.Size = new System.Drawing.Size(50, 20);
            this.nudDiscret.ValueChanged += new System.EventHandler(this.nudDiscret_ValueChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(8, 43);
            this.label31.Name = "label31";
            this.label31.Text = "Диапазон";
            // 
            // nudRange
            // 
            this.nudRange.Location = new System.Drawing.Point(70, 40);
            this.nudRange.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudRange.Name = "nudRange";
            this.nudRange.Size = new System.Drawing.Size(80, 20);
            // 
            // l_mod2_unit
            // 
            this.l_mod2_unit.AutoSize = true;
            this.l_mod2_unit.Location = new System.Drawing.Point(155, 43);
            this.l_mod2_unit.Name = "l_mod2_unit";
            this.l_mod2_unit.Text = "ед.";
            // 
            // btn_apply_mod2
            // 
            this.btn_apply_mod2.Location = new System.Drawing.Point(380, 38);
            this.btn_apply_mod2.Name = "btn_apply_mod2";
            this.btn_apply_mod2.Size = new System.Drawing.Size(100, 23);
            this.btn_apply_mod2.Text = "Применить";
            this.btn_apply_mod2.UseVisualStyleBackColor = true;
            this.btn_apply_mod2.Click += new System.EventHandler(this.btn_apply_mod2_Click);
            // 
            // textBox_logs
            // 
            this.textBox_logs.ContextMenuStrip = this.contextMenuStrip1;
            this.textBox_logs.Location = new System.Drawing.Point(6, 608);
            this.textBox_logs.Name = "textBox_logs";
            this.textBox_logs.ReadOnly = true;
            this.textBox_logs.Size = new System.Drawing.Size(487, 68);
            this.textBox_logs.TabIndex = 9;
            this.textBox_logs.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctx_menu_clear});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(127, 26);
            // 
            // ctx_menu_clear
            // 
            this.ctx_menu_clear.Name = "ctx_menu_clear";
            this.ctx_menu_clear.Text = "Очистить";
            this.ctx_menu_clear.Click += new System.EventHandler(this.ctx_menu_clear_Click);
            // 
            // dataGridView_device
            // 
            this.dataGridView_device.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column0,
            this.Column1});
            this.dataGridView_device.AllowUserToAddRows = false;
            this.dataGridView_device.AllowUserToDeleteRows = false;
            this.dataGridView_device.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_device.Location = new System.Drawing.Point(500, 60);
            this.dataGridView_device.Name = "dataGridView_device";
            this.dataGridView_device.ReadOnly = true;
            this.dataGridView_device.RowHeadersVisible = false;
            this.dataGridView_device.Size = new System.Drawing.Size(340, 616);
            this.dataGridView_device.TabIndex = 10;
            // 
            // Column0
            // 
            this.Column0.HeaderText = "Параметр";
            this.Column0.Name = "Column0";
            this.Column0.Width = 160;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Значение";
            this.Column1.Name = "Column1";
            this.Column1.Width = 160;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_led,
            this.toolStripStatusLabel_message,
            this.toolStripStatusLabel_current_com});
            this.statusStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.statusStrip1.Location = new System.Drawing.Point(0, 679);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(849, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_led
            // 
            this.toolStripStatusLabel_led.Image = global::AtomConfigurator.Properties.Resources.icon_led_off;
            this.toolStripStatusLabel_led.Name = "toolStripStatusLabel_led";
            this.toolStripStatusLabel_led.Size = new System.Drawing.Size(16, 17);
            // 
            // toolStripStatusLabel_message
            // 
            this.toolStripStatusLabel_message.Name = "toolStripStatusLabel_message";
            this.toolStripStatusLabel_message.Size = new System.Drawing.Size(700, 17);
            this.toolStripStatusLabel_message.Spring = true;
            this.toolStripStatusLabel_message.Text = "Не подключено";
            this.toolStripStatusLabel_message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel_current_com
            // 
            this.toolStripStatusLabel_current_com.Name = "toolStripStatusLabel_current_com";
            this.toolStripStatusLabel_current_com.Size = new System.Drawing.Size(80, 17);
            this.toolStripStatusLabel_current_com.Text = "Порт:";
            // 
            // sPort
            // 
            // 
            // backWork
            // 
            this.backWork.WorkerReportsProgress = true;
            this.backWork.WorkerSupportsCancellation = true;
            this.backWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backWork_DoWork);
            this.backWork.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backWork_ProgressChanged);
            this.backWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backWork_RunWorkerCompleted);
            // 
            // FormMainView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ClientSize = new System.Drawing.Size(849, 701);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Конфигуратор";
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dataGridView_device);
            this.Controls.Add(this.textBox_logs);
            this.Controls.Add(this.groupBox_mod2);
            this.Controls.Add(this.groupBox_Unit);
            this.Controls.Add(this.groupBox_LN);
            this.Controls.Add(this.groupBox_params);
            this.Controls.Add(this.groupBox_com);
            this.Controls.Add(this.groupBox_info);
            this.Controls.Add(this.tbTypeDevice);
            this.Controls.Add(this.lbTypeDev);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormMainView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainView_FormClosing);
            this.Load += new System.EventHandler(this.FormMainView_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.groupBox_info.ResumeLayout(false);
            this.groupBox_info.PerformLayout();
            this.groupBox_com.ResumeLayout(false);
            this.groupBox_com.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.COM_numericUpDown_modbus_address)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.COM_numericUpDown_hart_address)).EndInit();
            this.BLE_panel.ResumeLayout(false);
            this.BLE_panel.PerformLayout();
            this.groupBox_params.ResumeLayout(false);
            this.groupBox_params.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_limit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_hist1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timelimit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_limit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_hist2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timelimit2)).EndInit();
            this.panel_porog3.ResumeLayout(false);
            this.panel_porog3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_limit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_hist3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timelimit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timereset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_I_init)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_I_service)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_scale_coeff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_deadzone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_MagCalib)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ValueHigh)).EndInit();
            this.top_tok.ResumeLayout(false);
            this.top_tok.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_point_20mA)).EndInit();
            this.panel_btn.ResumeLayout(false);
            this.panel_btn.PerformLayout();
            this.groupBox_LN.ResumeLayout(false);
            this.groupBox_LN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Channel_ModBus_Address)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NumberOfChannels)).EndInit();
            this.groupBox_Unit.ResumeLayout(false);
            this.groupBox_Unit.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlDiskretMg.ResumeLayout(false);
            this.pnlDiskretMg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_DiskretMG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_Range_mass_unit)).EndInit();
            this.groupBox_mod2.ResumeLayout(false);
            this.groupBox_mod2.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiscret)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRange)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_device)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
