/*
 * Uploads the firmware file to the device with XMODEM-1K-style framing over a link opened on the
 * application's serial port. The constructor starts the worker at once. The worker waits two
 * seconds, closes the application's port and polls until the device sends X_C. It then sends
 * 1024-byte blocks with a CRC-16, resending each one on a NAK or on no reply, until ERR_MAX
 * failures in a row. After X_EOT it reads a two-byte checksum from the device, compares it with
 * Program.hFileFirmware.crc and shows the result in a message box. Closing the form shuts the
 * link, restores the application connection and closes the firmware file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

using My_modbus;

namespace AtomConfigurator
{
    public class FormFileSend : Form
    {

        /// <summary>
        /// XMODEM control bytes; X_C is ASCII 'C', which a receiver sends to ask for CRC-checked
        /// blocks, and FormFileRecieve uses the same values.
        /// </summary>
        public enum xm
        {
            X_SOH = 0x01,
            X_STX = 0x02,
            X_EOT = 0x04,
            X_ACK = 0x06,
            X_NAK = 0x15,
            X_CAN = 0x18,
            X_C = 0x43
        }

        Utils.structComSettings hCom;
        SerialPort sp;

        public int result;

        /// <summary>
        /// Number of NAKs or missing replies in a row after which the upload stops without sending
        /// X_EOT.
        /// </summary>
        public const int ERR_MAX = 3;

        private IContainer components;
        private ProgressBar FileSend_progressBar;
        private BackgroundWorker bworker;

        public my_modbus mbc_s = new my_modbus();

        public FormFileSend()
        {
            InitializeComponent();

            // The worker starts in the constructor, so the upload begins as soon as the form
            // object is created.
            bworker.RunWorkerAsync();
            result = 0;
        }


        /// <summary>
        /// CRC-16 with polynomial 0x1021 and initial value 0, processed most significant bit first
        /// as in XMODEM-CRC: each byte is XORed into the high byte and then shifted out over eight
        /// steps. A count of 0 returns 0.
        /// </summary>
        private UInt16 calcrc(byte[] ptr, int count)
        {
            UInt16 crc;
            int i;
            int n = 0;
            crc = 0;
            while ((--count) >= 0)
            {
                crc = (UInt16)(crc ^ (UInt16)ptr[n++] << 8);
                for (i = 8; i > 0; --i) if ((crc & 0x8000) != 0) crc = (UInt16)(crc << 1 ^ 0x1021); else crc <<= 1;
            }
            return crc;
        }

        private void bworker_DoWork(object sender, DoWorkEventArgs e)
        {

            Thread.Sleep(2000);
            if (!Properties.Settings.Default.COM_NAME.Equals("NONE"))
            {
                hCom = Utils.loadComSettings();
            }
            sp = Program.hConnection.Port;
            if (sp.IsOpen)
                sp.Close();

                 
            byte[] command = new byte[20];
            byte[] fileBuf = new byte[1029];
            byte[] txBuf = new byte[1029];

            try
            {
                if (sp.IsOpen)
                    sp.Close();
                

                if (mbc_s.Open(sp.PortName, 115200, 8, Parity.None, StopBits.One, 12000, 5000))
                {
                    int error;

                    int cnt = 0, nakCnt;
                    int i, len;
                    UInt16 crc;
                    // One less than the block count: 2500 bytes gives 2 here and blocks 1 to 3 go
                    // out, 2048 bytes gives 1 and blocks 1 and 2.
                    int num_pkt = (int)(Program.hFileFirmware.fs.Length - 1) / 1024;

                    // Each pass sends nothing and reads one byte, and the loop repeats until that
                    // byte is X_C.
                    do
                    {
                        error = mbc_s.SendRcvPkt(txBuf, 0, command, 1);
                    } while ((error != 1) || (command[0] != (byte)xm.X_C));

                    nakCnt = 0;
                    do
                    {
                        cnt++;
                        do
                        {
                            txBuf[0] = (byte)xm.X_STX;
                            // Block numbers wrap at 256 and are followed by their complement:
                            // block 1 gives 0x01, 0xFE, and block 256 gives 0x00, 0xFF.
                            txBuf[1] = (byte)(cnt & 0xFF);
                            txBuf[2] = (byte)(0xFF - ((byte)(cnt & 0xFF)));

                            // Each attempt reads the block again from offset 1024 × (cnt − 1), so
                            // a resend carries the same data.
                            Program.hFileFirmware.fs.Seek(1024 * (cnt - 1), System.IO.SeekOrigin.Begin);
                            len = Program.hFileFirmware.fs.Read(fileBuf, 0, 1024);
                            // A short last block is padded with 0xFF: in a 2500-byte file, block 3
                            // reads 452 bytes and 572 filler bytes follow.
                            if (len < 1024)
                            {
                                for (i = len; i < 1024; i++)
                                { fileBuf[i] = 0xFF; }
                            }

                            for (i = 0; i < 1024; i++)
                            {
                                txBuf[i + 3] = fileBuf[i];
                            }


                            // The CRC covers only the 1024 data bytes, not the three header bytes,
                            // and is stored high byte first.
                            crc = calcrc(fileBuf, 1024);
                            txBuf[1027] = (byte)(0xFF & (crc >> 8));
                            txBuf[1028] = (byte)(0xFF & (crc));

                            error = mbc_s.SendRcvPkt(txBuf, 1029, command, 1);
                            // No reply counts as a NAK, so the block is sent again.
                            if (error != 1) command[0] = (byte)xm.X_NAK;
                            // A reply that is neither ACK nor NAK leaves nakCnt unchanged and ends
                            // the retry loop, so the next block goes out.
                            if (command[0] == (byte)xm.X_NAK) nakCnt++;
                            if (command[0] == (byte)xm.X_ACK) nakCnt = 0;

                        } while ((nakCnt < ERR_MAX) && (command[0] == (byte)xm.X_NAK));

                        // The final block is not reported. A file of 1024 bytes or less gives
                        // num_pkt 0 and no report at all, so the division never uses zero. A
                        // 2500-byte file reports 50% and 100% for blocks 1 and 2.
                        if (cnt <= num_pkt) bworker.ReportProgress((100 * cnt) / num_pkt, "");

                    } while ((nakCnt < ERR_MAX) && (cnt <= num_pkt));

                    // Skipped when some block reached ERR_MAX failures, so no X_EOT or checksum
                    // check follows.
                    if (nakCnt < ERR_MAX)
                    {
                        txBuf[0] = (byte)xm.X_EOT;
                        // The reply to X_EOT goes into command and is overwritten by the checksum
                        // read that follows.
                        error = mbc_s.SendRcvPkt(txBuf, 1, command, 1);

                        error = mbc_s.SendRcvPkt(txBuf, 0, command, 2);
                        // The two checksum bytes are combined low byte first: 0x34 then 0x12 gives
                        // 0x1234.
                        if (((UInt16)(command[0] | (UInt16)(command[1] << 8))) == Program.hFileFirmware.crc)
                        {
                            MessageBox.Show("Загрузка успешно завершена", " ", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                        }
                        else
                        {
                            MessageBox.Show("Ошибка записи", " ", MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                      

                        }

                    }
                    mbc_s.Close();
                }
                Program.hFileFirmware.fs.Close();

            }

            catch (Exception er)
            {
                // An exception from the port or the file shows a message box with its text, and
                // the form then closes through RunWorkerCompleted.
                MessageBox.Show("Ошибка записи: " + er.Message, " ", MessageBoxButtons.OK,
            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
        }

        private void bworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            FileSend_progressBar.Value = e.ProgressPercentage;
        }

        private void bworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Close();
        }

        private void FileRecieveCansel_button_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormFileSend_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The transfer link is released before Utils.createConnection reopens the application
            // connection with the settings loaded in DoWork.
            mbc_s.Close();
            if (sp != null && sp.IsOpen)
                sp.Close();

            Utils.createConnection(hCom);
            Program.hFileFirmware.fs.Close();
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
            FileSend_progressBar = new ProgressBar();
            bworker = new BackgroundWorker();
            SuspendLayout();

            FileSend_progressBar.Location = new Point(22, 46);
            FileSend_progressBar.Name = "FileSend_progressBar";
            FileSend_progressBar.Size = new Size(757, 23);
            FileSend_progressBar.TabIndex = 2;

            bworker.WorkerReportsProgress = true;
            bworker.WorkerSupportsCancellation = true;
            bworker.DoWork += new DoWorkEventHandler(bworker_DoWork);
            bworker.ProgressChanged += new ProgressChangedEventHandler(bworker_ProgressChanged);
            bworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bworker_RunWorkerCompleted);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(813, 120);
            Controls.Add(FileSend_progressBar);
            Name = "FormFileSend";
            Text = "FormFileSend";
            FormClosed += new FormClosedEventHandler(FormFileSend_FormClosed);
            ResumeLayout(false);
        }
    }
}
