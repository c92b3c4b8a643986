namespace AtomConfigurator
{
    partial class FormCalibrate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label_status = new System.Windows.Forms.Label();
            this.groupBox_values = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label_conc = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_current = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label_state = new System.Windows.Forms.Label();
            this.groupBox_current = new System.Windows.Forms.GroupBox();
            this.btn_start_4mA = new System.Windows.Forms.Button();
            this.btn_start_20mA = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.nud_measured = new System.Windows.Forms.NumericUpDown();
            this.btn_apply_current = new System.Windows.Forms.Button();
            this.groupBox_gas = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cb_gas = new System.Windows.Forms.ComboBox();
            this.btn_switch_gas = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.nud_gas_conc = new System.Windows.Forms.NumericUpDown();
            this.chk_broadcast = new System.Windows.Forms.CheckBox();
            this.btn_calib_conc = new System.Windows.Forms.Button();
            this.btn_continue_conc = new System.Windows.Forms.Button();
            this.btn_calib_zero = new System.Windows.Forms.Button();
            this.btn_continue_zero = new System.Windows.Forms.Button();
            this.groupBox_test = new System.Windows.Forms.GroupBox();
            this.btn_test_4mA = new System.Windows.Forms.Button();
            this.btn_test_20mA = new System.Windows.Forms.Button();
            this.btn_test_cancel = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.nud_test_current = new System.Windows.Forms.NumericUpDown();
            this.btn_test_XmA = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.groupBox_values.SuspendLayout();
            this.groupBox_current.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_measured)).BeginInit();
            this.groupBox_gas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_gas_conc)).BeginInit();
            this.groupBox_test.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_test_current)).BeginInit();
            this.SuspendLayout();
            // 
            // label_status
            // 
            this.label_status.AutoSize = true;
            this.label_status.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_status.Location = new System.Drawing.Point(12, 10);
            this.label_status.Name = "label_status";
            this.label_status.Text = "Ожидание";
            // 
            // groupBox_values
            // 
            this.groupBox_values.Controls.Add(this.label1);
            this.groupBox_values.Controls.Add(this.label_conc);
            this.groupBox_values.Controls.Add(this.label2);
            this.groupBox_values.Controls.Add(this.label_current);
            this.groupBox_values.Controls.Add(this.label3);
            this.groupBox_values.Controls.Add(this.label_state);
            this.groupBox_values.Location = new System.Drawing.Point(12, 30);
            this.groupBox_values.Name = "groupBox_values";
            this.groupBox_values.Size = new System.Drawing.Size(440, 66);
            this.groupBox_values.TabStop = false;
            this.groupBox_values.Text = "Текущие значения";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Концентрация:";
            // 
            // label_conc
            // 
            this.label_conc.AutoSize = true;
            this.label_conc.Location = new System.Drawing.Point(110, 20);
            this.label_conc.Name = "label_conc";
            this.label_conc.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(230, 20);
            this.label2.Name = "label2";
            this.label2.Text = "Выходной ток:";
            // 
            // label_current
            // 
            this.label_current.AutoSize = true;
            this.label_current.Location = new System.Drawing.Point(330, 20);
            this.label_current.Name = "label_current";
            this.label_current.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 42);
            this.label3.Name = "label3";
            this.label3.Text = "Состояние:";
            // 
            // label_state
            // 
            this.label_state.AutoSize = true;
            this.label_state.Location = new System.Drawing.Point(110, 42);
            this.label_state.Name = "label_state";
            this.label_state.Text = "-";
            // 
            // groupBox_current
            // 
            this.groupBox_current.Controls.Add(this.btn_start_4mA);
            this.groupBox_current.Controls.Add(this.btn_start_20mA);
            this.groupBox_current.Controls.Add(this.label4);
            this.groupBox_current.Controls.Add(this.nud_measured);
            this.groupBox_current.Controls.Add(this.btn_apply_current);
            this.groupBox_current.Location = new System.Drawing.Point(12, 100);
            this.groupBox_current.Name = "groupBox_current";
            this.groupBox_current.Size = new System.Drawing.Size(440, 80);
            this.groupBox_current.TabStop = false;
            this.groupBox_current.Text = "Калибровка токового выхода";
            // 
            // btn_start_4mA
            // 
            this.btn_start_4mA.Location = new System.Drawing.Point(10, 20);
            this.btn_start_4mA.Name = "btn_start_4mA";
            this.btn_start_4mA.Size = new System.Drawing.Size(110, 23);
            this.btn_start_4mA.Text = "Начать 4 мА";
            this.btn_start_4mA.UseVisualStyleBackColor = true;
            this.btn_start_4mA.Click += new System.EventHandler(this.btn_start_4mA_Click);
            // 
            // btn_start_20mA
            // 
            this.btn_start_20mA.Location = new System.Drawing.Point(125, 20);
            this.btn_start_20mA.Name = "btn_start_20mA";
            this.btn_start_20mA.Size = new System.Drawing.Size(110, 23);
            this.btn_start_20mA.Text = "Начать 20 мА";
            this.btn_start_20mA.UseVisualStyleBackColor = true;
            this.btn_start_20mA.Click += new System.EventHandler(this.btn_start_20mA_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 53);
            this.label4.Name = "label4";
            this.label4.Text = "Измеренный ток, мА:";
            // 
            // nud_measured
            // 
            this.nud_measured.DecimalPlaces = 2;
            this.nud_measured.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nud_measured.Location = new System.Drawing.Point(140, 50);
            this.nud_measured.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nud_measured.Name = "nud_measured";
            this.nud_measured.Size = new System.Drawing.Size(80, 20);
            // 
            // btn_apply_current
            // 
            this.btn_apply_current.Location = new System.Drawing.Point(230, 48);
            this.btn_apply_current.Name = "btn_apply_current";
            this.btn_apply_current.Size = new System.Drawing.Size(100, 23);
            this.btn_apply_current.Text = "Применить";
            this.btn_apply_current.UseVisualStyleBackColor = true;
            this.btn_apply_current.Click += new System.EventHandler(this.btn_apply_current_Click);
            // 
            // groupBox_gas
            // 
            this.groupBox_gas.Controls.Add(this.label5);
            this.groupBox_gas.Controls.Add(this.cb_gas);
            this.groupBox_gas.Controls.Add(this.btn_switch_gas);
            this.groupBox_gas.Controls.Add(this.label6);
            this.groupBox_gas.Controls.Add(this.nud_gas_conc);
            this.groupBox_gas.Controls.Add(this.chk_broadcast);
            this.groupBox_gas.Controls.Add(this.btn_calib_conc);
            this.groupBox_gas.Controls.Add(this.btn_continue_conc);
            this.groupBox_gas.Controls.Add(this.btn_calib_zero);
            this.groupBox_gas.Controls.Add(this.btn_continue_zero);
            this.groupBox_gas.Location = new System.Drawing.Point(12, 184);
            this.groupBox_gas.Name = "groupBox_gas";
            this.groupBox_gas.Size = new System.Drawing.Size(440, 134);
            this.groupBox_gas.TabStop = false;
            this.groupBox_gas.Text = "Калибровка по газу";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 23);
            this.label5.Name = "label5";
            this.label5.Text = "Газ:";
            // 
            // cb_gas
            // 
            this.cb_gas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_gas.FormattingEnabled = true;
            this.cb_gas.Location = new System.Drawing.Point(140, 20);
            this.cb_gas.Name = "cb_gas";
            this.cb_gas.Size = new System.Drawing.Size(140, 21);
            // 
            // btn_switch_gas
            // 
            this.btn_switch_gas.Location = new System.Drawing.Point(290, 18);
            this.btn_switch_gas.Name = "btn_switch_gas";
            this.btn_switch_gas.Size = new System.Drawing.Size(110, 23);
            this.btn_switch_gas.Text = "Выбрать газ";
            this.btn_switch_gas.UseVisualStyleBackColor = true;
            this.btn_switch_gas.Click += new System.EventHandler(this.btn_switch_gas_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 50);
            this.label6.Name = "label6";
            this.label6.Text = "Концентрация ПГС:";
            // 
            // nud_gas_conc
            // 
            this.nud_gas_conc.DecimalPlaces = 2;
            this.nud_gas_conc.Location = new System.Drawing.Point(140, 47);
            this.nud_gas_conc.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nud_gas_conc.Name = "nud_gas_conc";
            this.nud_gas_conc.Size = new System.Drawing.Size(80, 20);
            // 
            // chk_broadcast
            // 
            this.chk_broadcast.AutoSize = true;
            this.chk_broadcast.Location = new System.Drawing.Point(235, 48);
            this.chk_broadcast.Name = "chk_broadcast";
            this.chk_broadcast.Text = "Широковещательно";
            this.chk_broadcast.UseVisualStyleBackColor = true;
            // 
            // btn_calib_conc
            // 
            this.btn_calib_conc.Location = new System.Drawing.Point(10, 76);
            this.btn_calib_conc.Name = "btn_calib_conc";
            this.btn_calib_conc.Size = new System.Drawing.Size(130, 23);
            this.btn_calib_conc.Text = "Калибровка";
            this.btn_calib_conc.UseVisualStyleBackColor = true;
            this.btn_calib_conc.Click += new System.EventHandler(this.btn_calib_conc_Click);
            // 
            // btn_continue_conc
            // 
            this.btn_continue_conc.Location = new System.Drawing.Point(145, 76);
            this.btn_continue_conc.Name = "btn_continue_conc";
            this.btn_continue_conc.Size = new System.Drawing.Size(130, 23);
            this.btn_continue_conc.Text = "Газ подан";
            this.btn_continue_conc.UseVisualStyleBackColor = true;
            this.btn_continue_conc.Click += new System.EventHandler(this.btn_continue_conc_Click);
            // 
            // btn_calib_zero
            // 
            this.btn_calib_zero.Location = new System.Drawing.Point(10, 104);
            this.btn_calib_zero.Name = "btn_calib_zero";
            this.btn_calib_zero.Size = new System.Drawing.Size(130, 23);
            this.btn_calib_zero.Text = "Калибровка нуля";
            this.btn_calib_zero.UseVisualStyleBackColor = true;
            this.btn_calib_zero.Click += new System.EventHandler(this.btn_calib_zero_Click);
            // 
            // btn_continue_zero
            // 
            this.btn_continue_zero.Location = new System.Drawing.Point(145, 104);
            this.btn_continue_zero.Name = "btn_continue_zero";
            this.btn_continue_zero.Size = new System.Drawing.Size(130, 23);
            this.btn_continue_zero.Text = "Продолжить";
            this.btn_continue_zero.UseVisualStyleBackColor = true;
            this.btn_continue_zero.Click += new System.EventHandler(this.btn_continue_zero_Click);
            // 
            // groupBox_test
            // 
            this.groupBox_test.Controls.Add(this.btn_test_4mA);
            this.groupBox_test.Controls.Add(this.btn_test_20mA);
            this.groupBox_test.Controls.Add(this.btn_test_cancel);
            this.groupBox_test.Controls.Add(this.label7);
            this.groupBox_test.Controls.Add(this.nud_test_current);
            this.groupBox_test.Controls.Add(this.btn_test_XmA);
            this.groupBox_test.Location = new System.Drawing.Point(12, 322);
            this.groupBox_test.Name = "groupBox_test";
            this.groupBox_test.Size = new System.Drawing.Size(440, 80);
            this.groupBox_test.TabStop = false;
            this.groupBox_test.Text = "Тест токового выхода";
            // 
            // btn_test_4mA
            // 
            this.btn_test_4mA.Location = new System.Drawing.Point(10, 20);
            this.btn_test_4mA.Name = "btn_test_4mA";
            this.btn_test_4mA.Size = new System.Drawing.Size(80, 23);
            this.btn_test_4mA.Text = "4 мА";
            this.btn_test_4mA.UseVisualStyleBackColor = true;
            this.btn_test_4mA.Click += new System.EventHandler(this.btn_test_4mA_Click);
            // 
            // btn_test_20mA
            // 
            this.btn_test_20mA.Location = new System.Drawing.Point(95, 20);
            this.btn_test_20mA.Name = "btn_test_20mA";
            this.btn_test_20mA.Size = new System.Drawing.Size(80, 23);
            this.btn_test_20mA.Text = "20 мА";
            this.btn_test_20mA.UseVisualStyleBackColor = true;
            this.btn_test_20mA.Click += new System.EventHandler(this.btn_test_20mA_Click);
            // 
            // btn_test_cancel
            // 
            this.btn_test_cancel.Location = new System.Drawing.Point(290, 20);
            this.btn_test_cancel.Name = "btn_test_cancel";
            this.btn_test_cancel.Size = new System.Drawing.Size(130, 23);
            this.btn_test_cancel.Text = "Отменить тест";
            this.btn_test_cancel.UseVisualStyleBackColor = true;
            this.btn_test_cancel.Click += new System.EventHandler(this.btn_test_cancel_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 53);
            this.label7.Name = "label7";
            this.label7.Text = "Ток, мА:";
            // 
            // nud_test_current
            // 
            this.nud_test_current.DecimalPlaces = 2;
            this.nud_test_current.Location = new System.Drawing.Point(95, 50);
            this.nud_test_current.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nud_test_current.Name = "nud_test_current";
            this.nud_test_current.Size = new System.Drawing.Size(80, 20);
            this.nud_test_current.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // btn_test_XmA
            // 
            this.btn_test_XmA.Location = new System.Drawing.Point(180, 48);
            this.btn_test_XmA.Name = "btn_test_XmA";
            this.btn_test_XmA.Size = new System.Drawing.Size(100, 23);
            this.btn_test_XmA.Text = "Установить";
            this.btn_test_XmA.UseVisualStyleBackColor = true;
            this.btn_test_XmA.Click += new System.EventHandler(this.btn_test_XmA_Click);
            // 
            // btn_close
            // 
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_close.Location = new System.Drawing.Point(352, 410);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(100, 23);
            this.btn_close.Text = "Закрыть";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // FormCalibrate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ClientSize = new System.Drawing.Size(464, 445);
            this.CancelButton = this.btn_close;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Калибровка";
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.groupBox_test);
            this.Controls.Add(this.groupBox_gas);
            this.Controls.Add(this.groupBox_current);
            this.Controls.Add(this.groupBox_values);
            this.Controls.Add(this.label_status);
            this.Name = "FormCalibrate";
            this.Shown += new System.EventHandler(this.FormCalibrate_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCalibrate_FormClosing);
            this.groupBox_values.ResumeLayout(false);
            this.groupBox_values.PerformLayout();
            this.groupBox_current.ResumeLayout(false);
            this.groupBox_current.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_measured)).EndInit();
            this.groupBox_gas.ResumeLayout(false);
            this.groupBox_gas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_gas_conc)).EndInit();
            this.groupBox_test.ResumeLayout(false);
            this.groupBox_test.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_test_current)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label label_status;
        private System.Windows.Forms.GroupBox groupBox_values;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_conc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_current;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_state;
        private System.Windows.Forms.GroupBox groupBox_current;
        private System.Windows.Forms.Button btn_start_4mA;
        private System.Windows.Forms.Button btn_start_20mA;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nud_measured;
        private System.Windows.Forms.Button btn_apply_current;
        private System.Windows.Forms.GroupBox groupBox_gas;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cb_gas;
        private System.Windows.Forms.Button btn_switch_gas;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nud_gas_conc;
        private System.Windows.Forms.CheckBox chk_broadcast;
        private System.Windows.Forms.Button btn_calib_conc;
        private System.Windows.Forms.Button btn_continue_conc;
        private System.Windows.Forms.Button btn_calib_zero;
        private System.Windows.Forms.Button btn_continue_zero;
        private System.Windows.Forms.GroupBox groupBox_test;
        private System.Windows.Forms.Button btn_test_4mA;
        private System.Windows.Forms.Button btn_test_20mA;
        private System.Windows.Forms.Button btn_test_cancel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nud_test_current;
        private System.Windows.Forms.Button btn_test_XmA;
        private System.Windows.Forms.Button btn_close;
    }
}
