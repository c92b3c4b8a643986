namespace AtomConfigurator
{
    partial class FormConfigLoad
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
            this.btn_open = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label_file = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_device = new System.Windows.Forms.Label();
            this.btn_write = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_open
            // 
            this.btn_open.Location = new System.Drawing.Point(12, 12);
            this.btn_open.Name = "btn_open";
            this.btn_open.Size = new System.Drawing.Size(150, 23);
            this.btn_open.Text = "Открыть паспорт...";
            this.btn_open.UseVisualStyleBackColor = true;
            this.btn_open.Click += new System.EventHandler(this.btn_open_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Text = "Файл:";
            // 
            // label_file
            // 
            this.label_file.AutoSize = true;
            this.label_file.Location = new System.Drawing.Point(90, 48);
            this.label_file.Name = "label_file";
            this.label_file.Text = "не выбран";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 70);
            this.label2.Name = "label2";
            this.label2.Text = "Прибор:";
            // 
            // label_device
            // 
            this.label_device.AutoSize = true;
            this.label_device.Location = new System.Drawing.Point(90, 70);
            this.label_device.Name = "label_device";
            this.label_device.Text = "-";
            // 
            // btn_write
            // 
            this.btn_write.Enabled = false;
            this.btn_write.Location = new System.Drawing.Point(12, 100);
            this.btn_write.Name = "btn_write";
            this.btn_write.Size = new System.Drawing.Size(150, 23);
            this.btn_write.Text = "Записать в прибор";
            this.btn_write.UseVisualStyleBackColor = true;
            this.btn_write.Click += new System.EventHandler(this.btn_write_Click);
            // 
            // btn_close
            // 
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_close.Location = new System.Drawing.Point(330, 100);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(100, 23);
            this.btn_close.Text = "Закрыть";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // FormConfigLoad
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ClientSize = new System.Drawing.Size(442, 136);
            this.CancelButton = this.btn_close;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Загрузка паспорта в прибор";
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_write);
            this.Controls.Add(this.label_device);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label_file);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_open);
            this.Name = "FormConfigLoad";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btn_open;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_file;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_device;
        private System.Windows.Forms.Button btn_write;
        private System.Windows.Forms.Button btn_close;
    }
}
