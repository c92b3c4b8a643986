namespace AtomConfigurator
{
    partial class FormUnitsTable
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

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tb_read = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_write = new System.Windows.Forms.ToolStripButton();
            this.tb_import = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_export = new System.Windows.Forms.ToolStripButton();
            this.dg_units = new System.Windows.Forms.DataGridView();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Koef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Diskr_k = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Diskr_disp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbUnit = new System.Windows.Forms.ComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.ValueHighMeausure = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.diskrIzmer = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.FilterSize = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.cbLimit3 = new System.Windows.Forms.ComboBox();
            this.btn_write_2 = new System.Windows.Forms.Button();
            this.groupInfoChan = new System.Windows.Forms.GroupBox();
            this.numDiskrInfoChanDispl = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numDiskrInfoChan = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.nInfoChKoef = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.tbInfoChGazText = new System.Windows.Forms.TextBox();
            this.chbInfCh_en = new System.Windows.Forms.CheckBox();
            this.groupUnit2 = new System.Windows.Forms.GroupBox();
            this.cbUnit2 = new System.Windows.Forms.ComboBox();
            this.chbUnit2 = new System.Windows.Forms.CheckBox();
            this.groupSwitchToMg = new System.Windows.Forms.GroupBox();
            this.SwitchToMgValue = new System.Windows.Forms.NumericUpDown();
            this.chbSwitchToMgEnable = new System.Windows.Forms.CheckBox();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_units)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueHighMeausure)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diskrIzmer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilterSize)).BeginInit();
            this.groupInfoChan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDiskrInfoChanDispl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDiskrInfoChan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nInfoChKoef)).BeginInit();
            this.groupUnit2.SuspendLayout();
            this.groupSwitchToMg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SwitchToMgValue)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tb_read,
            this.toolStripSeparator2,
            this.tb_write,
            this.tb_import,
            this.toolStripSeparator1,
            this.tb_export});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(592, 31);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tb_read
            // 
            this.tb_read.Image = global::AtomConfigurator.Properties.Resources.view_refresh;
            this.tb_read.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_read.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_read.Name = "tb_read";
            this.tb_read.Size = new System.Drawing.Size(89, 28);
            this.tb_read.Text = "Обновить";
            this.tb_read.Click += new System.EventHandler(this.tb_read_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tb_write
            // 
            this.tb_write.Image = global::AtomConfigurator.Properties.Resources.media_burn;
            this.tb_write.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_write.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_write.Name = "tb_write";
            this.tb_write.Size = new System.Drawing.Size(85, 28);
            this.tb_write.Text = "Записать";
            this.tb_write.Click += new System.EventHandler(this.tb_write_Click);
            // 
            // tb_import
            // 
            this.tb_import.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tb_import.Image = global::AtomConfigurator.Properties.Resources.document_import;
            this.tb_import.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_import.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_import.Name = "tb_import";
            this.tb_import.Size = new System.Drawing.Size(79, 28);
            this.tb_import.Text = "Импорт";
            this.tb_import.Click += new System.EventHandler(this.tb_import_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tb_export
            // 
            this.tb_export.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tb_export.Image = global::AtomConfigurator.Properties.Resources.document_export;
            this.tb_export.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_export.Name = "tb_export";
            this.tb_export.Size = new System.Drawing.Size(80, 28);
            this.tb_export.Text = "Экспорт";
            this.tb_export.Click += new System.EventHandler(this.tb_export_Click);
            // 
            // dg_units
            // 
            this.dg_units.AllowUserToAddRows = false;
            this.dg_units.AllowUserToDeleteRows = false;
            this.dg_units.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_units.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Unit,
            this.Koef,
            this.Diskr_k,
            this.Diskr_disp});
            this.dg_units.Location = new System.Drawing.Point(12, 306);
            this.dg_units.Name = "dg_units";
            this.dg_units.Size = new System.Drawing.Size(563, 162);
            this.dg_units.TabIndex = 4;
            // 
            // Unit
            // 
            this.Unit.Frozen = true;
            this.Unit.HeaderText = "Units";
            this.Unit.MaxInputLength = 10;
            this.Unit.Name = "Unit";
            this.Unit.ReadOnly = true;
            this.Unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Unit.Width = 150;
            // 
            // Koef
            // 
            this.Koef.Frozen = true;
            this.Koef.HeaderText = "Множитель";
            this.Koef.MaxInputLength = 5;
            this.Koef.Name = "Koef";
            this.Koef.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Koef.Width = 150;
            // 
            // Diskr_k
            // 
            this.Diskr_k.Frozen = true;
            this.Diskr_k.HeaderText = "Дискр. мн.";
            this.Diskr_k.MaxInputLength = 1;
            this.Diskr_k.Name = "Diskr_k";
            this.Diskr_k.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Diskr_disp
            // 
            this.Diskr_disp.HeaderText = "Дискр. экран";
            this.Diskr_disp.MaxInputLength = 1;
            this.Diskr_disp.Name = "Diskr_disp";
            this.Diskr_disp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cbUnit
            // 
            this.cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnit.FormattingEnabled = true;
            this.cbUnit.Items.AddRange(new object[] {
            "%об.д",
            " ppm ",
            " ppb ",
            "%НКПР",
            "мг/м3",
            "мкг/м3"});
            this.cbUnit.Location = new System.Drawing.Point(138, 39);
            this.cbUnit.Name = "cbUnit";
            this.cbUnit.Size = new System.Drawing.Size(113, 21);
            this.cbUnit.TabIndex = 17;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(106, 42);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(26, 13);
            this.lblUnit.TabIndex = 18;
            this.lblUnit.Text = "Unit";
            // 
            // ValueHighMeausure
            // 
            this.ValueHighMeausure.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ValueHighMeausure.Location = new System.Drawing.Point(84, 57);
            this.ValueHighMeausure.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ValueHighMeausure.Name = "ValueHighMeausure";
            this.ValueHighMeausure.Size = new System.Drawing.Size(85, 21);
            this.ValueHighMeausure.TabIndex = 19;
            this.ValueHighMeausure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Диап. измер.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.diskrIzmer);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.FilterSize);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbLimit3);
            this.groupBox1.Controls.Add(this.btn_write_2);
            this.groupBox1.Controls.Add(this.ValueHighMeausure);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 480);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(563, 103);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            // 
            // diskrIzmer
            // 
            this.diskrIzmer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.diskrIzmer.Location = new System.Drawing.Point(84, 21);
            this.diskrIzmer.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.diskrIzmer.Name = "diskrIzmer";
            this.diskrIzmer.Size = new System.Drawing.Size(85, 21);
            this.diskrIzmer.TabIndex = 28;
            this.diskrIzmer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.diskrIzmer.ValueChanged += new System.EventHandler(this.diskrIzmer_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 13);
            this.label7.TabIndex = 29;
            this.label7.Text = "Дискр. измер.";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(224, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = "Размер фильтра";
            // 
            // FilterSize
            // 
            this.FilterSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FilterSize.Location = new System.Drawing.Point(325, 57);
            this.FilterSize.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.FilterSize.Name = "FilterSize";
            this.FilterSize.Size = new System.Drawing.Size(61, 21);
            this.FilterSize.TabIndex = 26;
            this.FilterSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(224, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Порог 3";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbLimit3
            // 
            this.cbLimit3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLimit3.FormattingEnabled = true;
            this.cbLimit3.Items.AddRange(new object[] {
            "ОТКЛ.",
            "ВКЛ."});
            this.cbLimit3.Location = new System.Drawing.Point(301, 18);
            this.cbLimit3.Name = "cbLimit3";
            this.cbLimit3.Size = new System.Drawing.Size(85, 21);
            this.cbLimit3.TabIndex = 24;
            // 
            // btn_write_2
            // 
            this.btn_write_2.Image = global::AtomConfigurator.Properties.Resources.media_burn;
            this.btn_write_2.Location = new System.Drawing.Point(434, 25);
            this.btn_write_2.Name = "btn_write_2";
            this.btn_write_2.Size = new System.Drawing.Size(111, 30);
            this.btn_write_2.TabIndex = 21;
            this.btn_write_2.Text = "Записать";
            this.btn_write_2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_write_2.UseVisualStyleBackColor = true;
            this.btn_write_2.Click += new System.EventHandler(this.btn_write_2_Click);
            // 
            // groupInfoChan
            // 
            this.groupInfoChan.Controls.Add(this.numDiskrInfoChanDispl);
            this.groupInfoChan.Controls.Add(this.label9);
            this.groupInfoChan.Controls.Add(this.numDiskrInfoChan);
            this.groupInfoChan.Controls.Add(this.label8);
            this.groupInfoChan.Controls.Add(this.label6);
            this.groupInfoChan.Controls.Add(this.nInfoChKoef);
            this.groupInfoChan.Controls.Add(this.label5);
            this.groupInfoChan.Controls.Add(this.tbInfoChGazText);
            this.groupInfoChan.Controls.Add(this.chbInfCh_en);
            this.groupInfoChan.Location = new System.Drawing.Point(10, 129);
            this.groupInfoChan.Name = "groupInfoChan";
            this.groupInfoChan.Size = new System.Drawing.Size(565, 96);
            this.groupInfoChan.TabIndex = 29;
            this.groupInfoChan.TabStop = false;
            // 
            // numDiskrInfoChanDispl
            // 
            this.numDiskrInfoChanDispl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.numDiskrInfoChanDispl.Location = new System.Drawing.Point(327, 43);
            this.numDiskrInfoChanDispl.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numDiskrInfoChanDispl.Name = "numDiskrInfoChanDispl";
            this.numDiskrInfoChanDispl.Size = new System.Drawing.Size(55, 21);
            this.numDiskrInfoChanDispl.TabIndex = 36;
            this.numDiskrInfoChanDispl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(317, 27);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 13);
            this.label9.TabIndex = 37;
            this.label9.Text = "Дискр. диспл.";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numDiskrInfoChan
            // 
            this.numDiskrInfoChan.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.numDiskrInfoChan.Location = new System.Drawing.Point(243, 44);
            this.numDiskrInfoChan.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numDiskrInfoChan.Name = "numDiskrInfoChan";
            this.numDiskrInfoChan.Size = new System.Drawing.Size(55, 21);
            this.numDiskrInfoChan.TabIndex = 34;
            this.numDiskrInfoChan.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numDiskrInfoChan.ValueChanged += new System.EventHandler(this.Diskr_InfoChan_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(233, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 13);
            this.label8.TabIndex = 35;
            this.label8.Text = "Дискр. коэф.";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(153, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 33;
            this.label6.Text = "Коэф.";
            // 
            // nInfoChKoef
            // 
            this.nInfoChKoef.DecimalPlaces = 1;
            this.nInfoChKoef.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nInfoChKoef.Location = new System.Drawing.Point(133, 44);
            this.nInfoChKoef.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.nInfoChKoef.Name = "nInfoChKoef";
            this.nInfoChKoef.Size = new System.Drawing.Size(85, 21);
            this.nInfoChKoef.TabIndex = 32;
            this.nInfoChKoef.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(405, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "Газ";
            // 
            // tbInfoChGazText
            // 
            this.tbInfoChGazText.Location = new System.Drawing.Point(436, 44);
            this.tbInfoChGazText.Name = "tbInfoChGazText";
            this.tbInfoChGazText.Size = new System.Drawing.Size(115, 20);
            this.tbInfoChGazText.TabIndex = 30;
            // 
            // chbInfCh_en
            // 
            this.chbInfCh_en.AutoSize = true;
            this.chbInfCh_en.Location = new System.Drawing.Point(24, 48);
            this.chbInfCh_en.Name = "chbInfCh_en";
            this.chbInfCh_en.Size = new System.Drawing.Size(75, 17);
            this.chbInfCh_en.TabIndex = 29;
            this.chbInfCh_en.Text = "Инф. кан.";
            this.chbInfCh_en.UseVisualStyleBackColor = true;
            // 
            // groupUnit2
            // 
            this.groupUnit2.Controls.Add(this.cbUnit2);
            this.groupUnit2.Controls.Add(this.chbUnit2);
            this.groupUnit2.Location = new System.Drawing.Point(10, 70);
            this.groupUnit2.Name = "groupUnit2";
            this.groupUnit2.Size = new System.Drawing.Size(565, 53);
            this.groupUnit2.TabIndex = 30;
            this.groupUnit2.TabStop = false;
            // 
            // cbUnit2
            // 
            this.cbUnit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnit2.FormattingEnabled = true;
            this.cbUnit2.Items.AddRange(new object[] {
            "%об.д",
            " ppm ",
            " ppb ",
            "%НКПР",
            "мг/м3",
            "мкг/м3"});
            this.cbUnit2.Location = new System.Drawing.Point(129, 17);
            this.cbUnit2.Name = "cbUnit2";
            this.cbUnit2.Size = new System.Drawing.Size(113, 21);
            this.cbUnit2.TabIndex = 25;
            // 
            // chbUnit2
            // 
            this.chbUnit2.AutoSize = true;
            this.chbUnit2.Location = new System.Drawing.Point(24, 19);
            this.chbUnit2.Name = "chbUnit2";
            this.chbUnit2.Size = new System.Drawing.Size(51, 17);
            this.chbUnit2.TabIndex = 24;
            this.chbUnit2.Text = "Unit2";
            this.chbUnit2.UseVisualStyleBackColor = true;
            // 
            // groupSwitchToMg
            // 
            this.groupSwitchToMg.Controls.Add(this.SwitchToMgValue);
            this.groupSwitchToMg.Controls.Add(this.chbSwitchToMgEnable);
            this.groupSwitchToMg.Location = new System.Drawing.Point(10, 235);
            this.groupSwitchToMg.Name = "groupSwitchToMg";
            this.groupSwitchToMg.Size = new System.Drawing.Size(565, 65);
            this.groupSwitchToMg.TabIndex = 31;
            this.groupSwitchToMg.TabStop = false;
            // 
            // SwitchToMgValue
            // 
            this.SwitchToMgValue.DecimalPlaces = 1;
            this.SwitchToMgValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.SwitchToMgValue.Location = new System.Drawing.Point(133, 24);
            this.SwitchToMgValue.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.SwitchToMgValue.Name = "SwitchToMgValue";
            this.SwitchToMgValue.Size = new System.Drawing.Size(85, 21);
            this.SwitchToMgValue.TabIndex = 33;
            this.SwitchToMgValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chbSwitchToMgEnable
            // 
            this.chbSwitchToMgEnable.AutoSize = true;
            this.chbSwitchToMgEnable.Location = new System.Drawing.Point(24, 28);
            this.chbSwitchToMgEnable.Name = "chbSwitchToMgEnable";
            this.chbSwitchToMgEnable.Size = new System.Drawing.Size(87, 17);
            this.chbSwitchToMgEnable.TabIndex = 24;
            this.chbSwitchToMgEnable.Text = "Switch to mg";
            this.chbSwitchToMgEnable.UseVisualStyleBackColor = true;
            // 
            // FormUnitsTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 598);
            this.Controls.Add(this.groupSwitchToMg);
            this.Controls.Add(this.groupUnit2);
            this.Controls.Add(this.groupInfoChan);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.cbUnit);
            this.Controls.Add(this.dg_units);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUnitsTable";
            this.ShowIcon = false;
            this.Text = "Units таблица";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_units)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueHighMeausure)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diskrIzmer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilterSize)).EndInit();
            this.groupInfoChan.ResumeLayout(false);
            this.groupInfoChan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDiskrInfoChanDispl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDiskrInfoChan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nInfoChKoef)).EndInit();
            this.groupUnit2.ResumeLayout(false);
            this.groupUnit2.PerformLayout();
            this.groupSwitchToMg.ResumeLayout(false);
            this.groupSwitchToMg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SwitchToMgValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tb_read;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tb_write;
        private System.Windows.Forms.ToolStripButton tb_import;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tb_export;
        private System.Windows.Forms.DataGridView dg_units;
        private System.Windows.Forms.ComboBox cbUnit;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Koef;
        private System.Windows.Forms.DataGridViewTextBoxColumn Diskr_k;
        private System.Windows.Forms.DataGridViewTextBoxColumn Diskr_disp;
        private System.Windows.Forms.NumericUpDown ValueHighMeausure;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btn_write_2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbLimit3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown FilterSize;
        private System.Windows.Forms.GroupBox groupInfoChan;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nInfoChKoef;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbInfoChGazText;
        private System.Windows.Forms.CheckBox chbInfCh_en;
        private System.Windows.Forms.GroupBox groupUnit2;
        private System.Windows.Forms.ComboBox cbUnit2;
        private System.Windows.Forms.CheckBox chbUnit2;
        private System.Windows.Forms.NumericUpDown diskrIzmer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numDiskrInfoChan;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numDiskrInfoChanDispl;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupSwitchToMg;
        private System.Windows.Forms.CheckBox chbSwitchToMgEnable;
        private System.Windows.Forms.NumericUpDown SwitchToMgValue;
    }
}
