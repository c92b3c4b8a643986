namespace AtomConfigurator
{
    partial class FormCorrectTables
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
            this.dataGridView_tables = new System.Windows.Forms.DataGridView();
            this.Column_index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_zero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_conc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_linear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_read = new System.Windows.Forms.Button();
            this.btn_write = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_tables)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_tables
            // 
            this.dataGridView_tables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_index,
            this.Column_zero,
            this.Column_conc,
            this.Column_linear});
            this.dataGridView_tables.AllowUserToAddRows = false;
            this.dataGridView_tables.AllowUserToDeleteRows = false;
            this.dataGridView_tables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_tables.Location = new System.Drawing.Point(12, 12);
            this.dataGridView_tables.Name = "dataGridView_tables";
            this.dataGridView_tables.Size = new System.Drawing.Size(440, 480);
            // 
            // Column_index
            // 
            this.Column_index.HeaderText = "№";
            this.Column_index.Name = "Column_index";
            this.Column_index.ReadOnly = true;
            this.Column_index.Width = 40;
            // 
            // Column_zero
            // 
            this.Column_zero.HeaderText = "Темп. коррекция нуля";
            this.Column_zero.Name = "Column_zero";
            this.Column_zero.Width = 120;
            // 
            // Column_conc
            // 
            this.Column_conc.HeaderText = "Темп. коррекция конц.";
            this.Column_conc.Name = "Column_conc";
            this.Column_conc.Width = 120;
            // 
            // Column_linear
            // 
            this.Column_linear.HeaderText = "Линеаризация";
            this.Column_linear.Name = "Column_linear";
            this.Column_linear.Width = 120;
            // 
            // btn_read
            // 
            this.btn_read.Location = new System.Drawing.Point(12, 500);
            this.btn_read.Name = "btn_read";
            this.btn_read.Size = new System.Drawing.Size(100, 23);
            this.btn_read.Text = "Считать";
            this.btn_read.UseVisualStyleBackColor = true;
            this.btn_read.Click += new System.EventHandler(this.btn_read_Click);
            // 
            // btn_write
            // 
            this.btn_write.Location = new System.Drawing.Point(118, 500);
            this.btn_write.Name = "btn_write";
            this.btn_write.Size = new System.Drawing.Size(100, 23);
            this.btn_write.Text = "Записать";
            this.btn_write.UseVisualStyleBackColor = true;
            this.btn_write.Click += new System.EventHandler(this.btn_write_Click);
            // 
            // btn_close
            // 
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_close.Location = new System.Drawing.Point(352, 500);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(100, 23);
            this.btn_close.Text = "Закрыть";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // FormCorrectTables
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ClientSize = new System.Drawing.Size(464, 535);
            this.CancelButton = this.btn_close;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Таблицы коррекции";
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_write);
            this.Controls.Add(this.btn_read);
            this.Controls.Add(this.dataGridView_tables);
            this.Name = "FormCorrectTables";
            this.Load += new System.EventHandler(this.FormCorrectTables_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_tables)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_tables;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_index;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_zero;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_conc;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_linear;
        private System.Windows.Forms.Button btn_read;
        private System.Windows.Forms.Button btn_write;
        private System.Windows.Forms.Button btn_close;
    }
}
