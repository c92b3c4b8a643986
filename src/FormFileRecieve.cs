/*
 * Downloads a file from the device over the serial line in 1029-byte blocks and keeps each block's
 * 1024-byte payload either in the archive or in a raw log file. The constructor picks the expected
 * block count from the high byte of the configuration ID, and Load starts the background worker.
 * The worker frees the application's port and opens its own link. It requests the first block with
 * X_C and acknowledges each later block with X_ACK. Progress goes to the bar, the form closes
 * itself when the worker ends, and the application connection is rebuilt afterward.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

using My_modbus;

namespace AtomConfigurator
{
    public class FormFileRecieve : Form
    {

        /// <summary>
        /// Loaded only when a COM name other than "NONE" is saved; Utils.createConnection receives
        /// it at the end either way, so otherwise it keeps its default value.
        /// </summary>
        Utils.structComSettings hCom;
        SerialPort sp;

        /// <summary>
        /// Stays 0 unless numPkt blocks were counted, and is set back to 0 if the transfer throws.
        /// </summary>
        public int result;

        /// <summary>
        /// Set by the Cancel button and by closing the form; the worker reads it only before
        /// requesting the next block.
        /// </summary>
        bool fCansel;
        /// <summary>
        /// Expected block count, used both for the progress percentage and to decide when result
        /// becomes 1.
        /// </summary>
        int numPkt;

        public int mode; // 1 -архив 2 - лог

        private IContainer components;
        private Button FileRecieveCansel_button;
        private ProgressBar FileRecieve_progressBar;
        private BackgroundWorker bworker;

        public my_modbus mbc = new my_modbus();

        public FormFileRecieve()
        {
            InitializeComponent();

            result = 0;

            // Only the high byte of Config_ID is tested: 0x40xx gives 48 blocks and 5376 archive
            // items, and any other value gives 256 and 1952.
            if (Program.hAtomConfig.Config_ID >> 8 == 0x40)
            {
                numPkt = 48;
                Program.archive.num_items= 5376; // число сохраняем для размера таблицы в окне настроек
            }
            else 
            {
                numPkt = 256;
                Program.archive.num_items = 1952;
            }
        }

        private void FormFileRecieve_Load(object sender, EventArgs e)
        {
            // Режим вызывающий задаёт после конструктора, поэтому обмен начинается при открытии окна.
            bworker.RunWorkerAsync();
        }

       

        private void bworker_DoWork(object sender, DoWorkEventArgs e)
        {

            if (!Properties.Settings.Default.COM_NAME.Equals("NONE"))
            {
                hCom = Utils.loadComSettings();
            }
            // The application's port is closed so that mbc.Open can use the same port name for the
            // transfer.
            sp = Program.hConnection.Port;
            if (sp.IsOpen)
                sp.Close();


            byte[] command = new byte[20];
            // One block is 1029 bytes: a header byte, the block number, its complement, 1024 data
            // bytes and a two-byte CRC, which is the layout FormFileSend builds.
            byte[] rx_data = new byte[1029];
            fCansel = false;

            try
            {
                if (sp.IsOpen)
                    sp.Close();
                

                if (mbc.Open(sp.PortName, 115200, 8, Parity.None, StopBits.One, 500, 500))
                {
                    int error;
                    int cnt_p = 0;

                    command[0] = (byte)FormFileSend.xm.X_C; // modbus инициализация
                    // The return value is used as the received byte count; the payload starts at
                    // offset 3 and its length is that count minus 5, so a full 1029-byte block
                    // gives 1024 bytes.
                    error = mbc.SendRcvPkt(command, 1, rx_data, 1029);
                    // Only EXCEL and RAW keep data; any other mode still runs the whole exchange
                    // but stores nothing.
                    if (mode == (int)Utils.RECIEVE_FILE_MODE.EXCEL)
                    {
                        Program.archive.dataAdd(rx_data, 3, error - 5); // сохраняем архив
                    }
                    if (mode == (int)Utils.RECIEVE_FILE_MODE.RAW)
                    {
                        Program.hFileDataLog.fs.Write(rx_data, 3, error - 5);
                    }


                    cnt_p++;
                    command[0] = (byte)FormFileSend.xm.X_ACK;

                    // Only a reply of exactly 1029 bytes keeps the loop going, so a short or
                    // failed reply ends the download.
                    while (!fCansel && error == 1029)
                    {
                        error = mbc.SendRcvPkt(command, 1, rx_data, 1029);
                        // On X_EOT, an X_ACK is sent with a reply length of 0, and the return of
                        // that call decides both what is stored and whether the loop goes on.
                        if (rx_data[0] == (byte)FormFileSend.xm.X_EOT)
                        {
                            error = mbc.SendRcvPkt(command, 1, rx_data, 0);
                        }
                        if (error != 0 && error != -1)
                        {
                            if (mode == (int)Utils.RECIEVE_FILE_MODE.EXCEL)
                            {
                                Program.archive.dataAdd(rx_data, 3, error - 5);
                            }
                            if (mode == (int)Utils.RECIEVE_FILE_MODE.RAW)
                            {
                                Program.hFileDataLog.fs.Write(rx_data, 3, error - 5);
                            }
                    

                        }
                        cnt_p++;
                        // With numPkt 48, block 24 reports 50% and block 48 sets result to 1;
                        // blocks past numPkt are still received but not reported.
                        if (cnt_p == numPkt) result = 1;
                        if (cnt_p <= numPkt) bworker.ReportProgress((100 * cnt_p) / numPkt, "");
                    }
                    mbc.Close();
                }

                // The archive is written and the raw file closed even when mbc.Open returned
                // false.
                if (mode == (int)Utils.RECIEVE_FILE_MODE.EXCEL)
                    Program.archive.write();
                if (mode == (int)Utils.RECIEVE_FILE_MODE.RAW)
                    Program.hFileDataLog.fs.Close();
            }

            catch (Exception)
            {
                result = 0;
                if (mode == (int)Utils.RECIEVE_FILE_MODE.RAW)
                    Program.hFileDataLog.fs.Close();
                mbc.Close();
            }

            // Reached after both success and an exception, so the connection used by the rest of
            // the application is restored in each case.
            Utils.createConnection(hCom);
             
        }

        private void bworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            FileRecieve_progressBar.Value = e.ProgressPercentage;
        }

        private void bworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closing on completion means the form ends itself after any outcome of the worker.
            Close();
        }

        private void FileRecieveCansel_button_Click(object sender, EventArgs e)
        {
            fCansel = true;
            Close();
        }

        private void FormFileRecieve_FormClosed(object sender, FormClosedEventArgs e)
        {
            fCansel = true;
        }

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
            FileRecieveCansel_button = new Button();
            FileRecieve_progressBar = new ProgressBar();
            bworker = new BackgroundWorker();
            SuspendLayout();

            FileRecieveCansel_button.Location = new Point(461, 33);
            FileRecieveCansel_button.Name = "FileRecieveCansel_button";
            FileRecieveCansel_button.Size = new Size(75, 23);
            FileRecieveCansel_button.TabIndex = 0;
            FileRecieveCansel_button.Text = "Cancel";
            FileRecieveCansel_button.UseVisualStyleBackColor = true;
            FileRecieveCansel_button.Click += new EventHandler(FileRecieveCansel_button_Click);

            FileRecieve_progressBar.Location = new Point(13, 33);
            FileRecieve_progressBar.Name = "FileRecieve_progressBar";
            FileRecieve_progressBar.Size = new Size(442, 23);
            FileRecieve_progressBar.TabIndex = 1;

            bworker.WorkerReportsProgress = true;
            bworker.WorkerSupportsCancellation = true;
            bworker.DoWork += new DoWorkEventHandler(bworker_DoWork);
            bworker.ProgressChanged += new ProgressChangedEventHandler(bworker_ProgressChanged);
            bworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bworker_RunWorkerCompleted);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(548, 97);
            Controls.Add(FileRecieve_progressBar);
            Controls.Add(FileRecieveCansel_button);
            Name = "FormFileRecieve";
            Text = "FormFileRecieve";
            FormClosed += new FormClosedEventHandler(FormFileRecieve_FormClosed);
            Load += new EventHandler(FormFileRecieve_Load);
            ResumeLayout(false);
        }
    }
}
