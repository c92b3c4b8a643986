namespace AtomConfigurator
{
    partial class FormAdvancedConfig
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
            this.dataGridView_values = new System.Windows.Forms.DataGridView();
            this.Column_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_values)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_values
            // 
            this.dataGridView_values.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_name,
            this.Column_value});
            this.dataGridView_values.AllowUserToAddRows = false;
            this.dataGridView_values.AllowUserToDeleteRows = false;
            this.dataGridView_values.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_values.Location = new System.Drawing.Point(12, 12);
            this.dataGridView_values.Name = "dataGridView_values";
            this.dataGridView_values.ReadOnly = true;
            this.dataGridView_values.RowHeadersVisible = false;
            this.dataGridView_values.Size = new System.Drawing.Size(400, 520);
            // 
            // Column_name
            // 
            this.Column_name.HeaderText = "Параметр";
            this.Column_name.Name = "Column_name";
            this.Column_name.Width = 250;
            // 
            // Column_value
            // 
            this.Column_value.HeaderText = "Значение";
            this.Column_value.Name = "Column_value";
            this.Column_value.Width = 130;
            // 
            // btn_close
            // 
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_close.Location = new System.Drawing.Point(312, 540);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(100, 23);
            this.btn_close.Text = "Закрыть";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // FormAdvancedConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ClientSize = new System.Drawing.Size(424, 575);
            this.CancelButton = this.btn_close;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Дополнительные параметры";
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.dataGridView_values);
            this.Name = "FormAdvancedConfig";
            this.Load += new System.EventHandler(this.FormAdvancedConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_values)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_values;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_value;
        private System.Windows.Forms.Button btn_close;
    }
}
