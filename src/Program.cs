/*
 * Global state and entry point for the configurator. Main creates the main window, applies its
 * admin mode and runs the message loop. The remaining static fields hold state that other code
 * reads and replaces: the serial connection, the Modbus address, the device configuration structs
 * and the log file handles. printLog and writeValuesLog both append to the same log file stream
 * when logging is on. createConnection replaces hConnection, and GetLinkerTime reads the build
 * timestamp from the assembly's PE header.
 */
#region using

using System;
using System.Windows.Forms;
using System.Drawing;

using System.Reflection;
using System.IO;

#endregion

namespace AtomConfigurator
{
    static class Program
    {
        public enum typesATOM
        {
            ATOM_curreently = 0,
            ATOM_mod1_old = 1,
            ATOM_mod2_old = 2,
            ATOM_smart = 3
        };

        #region Глобальные переменные

        public static bool IS_RUNNING = false;

        public static int ERROR_COUNT = 0;
        public static int MAX_COUNT = 10;

        /// <summary>
        /// Set by createConnection. If building the connection throws, the assignment never runs
        /// and the previous value stays.
        /// </summary>
        public static Connection hConnection = null;

        public static byte MODBUS_ADDRESS = 0x01;
        public static uint DEVICE_DISABLE_FEATURES = 0;

        public static Utils.structAtomConfig hAtomConfig = new Utils.structAtomConfig(1);
        public static Utils.structSensorUsage hSensor = new Utils.structSensorUsage(1);
        public static Utils.structMipexUsage hMipex = new Utils.structMipexUsage(1);

        public static Utils.structComSettings hPortSettings = new Utils.structComSettings(1);

        public static Utils.structFileDataLog hFileDataLog = new Utils.structFileDataLog(1);
        public static Utils.structFileFirmware hFileFirmware = new Utils.structFileFirmware(1);
        public static Utils.structFileValueLog hFileValueLog = new Utils.structFileValueLog(1);

        public static Archive archive = new Archive();

        public static typesATOM TypeATOM = typesATOM.ATOM_curreently;

        #endregion

        public const string SYSTEMSTRING = "RENTARO";

        #region Глобальные окна

        public static FormMainView fWindow_Main = null;

        public static FormCalibrate fWindow_Calibrate = null;
        #endregion

        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            fWindow_Main = new FormMainView();

            fWindow_Main.updateAdminMode();

            Application.Run(fWindow_Main);
        }

        private static void showMessagePortError(string sMessage)
        {
        }

        /// <summary>
        /// Печать в лог. 
        /// </summary>
        /// <param name="sMessage">Текст сообщения в лог</param>
        /// <param name="iCode">Код сообщения</param>
        public static void printLog(string sMessage, int iCode)
        {
            DateTime dNow = DateTime.Now;
            Color colorUse = Color.Black;

            // The console gets every message, even when no window exists yet.
            Console.WriteLine(sMessage);

            // Code 0 is a normal message, 1 a warning and 2 an error. Any other code is shown in
            // dark blue as a service message.
            switch (iCode)
            {
                case 0: colorUse = Color.Black; break;//Обычное сообщение
                case 1: colorUse = Color.DarkOrange; break;//Предупреждение
                case 2: colorUse = Color.DarkRed; break;//Ошибка
                default: colorUse = Color.DarkBlue; break;//Сервисные сообщения
            }

            try
            {
                // Returning here also skips the file log, so messages logged before the main
                // window exists reach only the console.
                if (fWindow_Main == null) return;

                // Putting a zero-length selection at the end makes SelectionColor apply to the
                // text appended next. The color is reset to ForeColor afterwards so later typing
                // is not tinted.
                fWindow_Main.textBox_logs.SelectionStart = fWindow_Main.textBox_logs.TextLength;
                fWindow_Main.textBox_logs.SelectionLength = 0;
                fWindow_Main.textBox_logs.SelectionColor = colorUse;
                fWindow_Main.textBox_logs.AppendText(
                    "[" + dNow.ToString("HH:mm:ss") + "] " + sMessage + "\n");
                fWindow_Main.textBox_logs.SelectionColor = fWindow_Main.textBox_logs.ForeColor;
                fWindow_Main.textBox_logs.ScrollToCaret();

                if (hFileValueLog.logOn)
                {
                    string sOut = dNow.ToString("HH:mm:ss");
                    sOut += ";\t";
                    sOut += sMessage;
                    sOut += "\n";
                    // The true flag only affects GetPreamble. GetBytes emits no byte order mark,
                    // so each appended line is plain UTF-8.
                    byte[] info = new System.Text.UTF8Encoding(true).GetBytes(sOut);

                    // The stream is shared with writeValuesLog, so it seeks to the end before
                    // every write to append no matter where the position was left.
                    hFileValueLog.fs.Seek(0, SeekOrigin.End);
                    hFileValueLog.fs.Write(info, 0, info.Length);
                }
            }
            catch (Exception) { }
        }

        public static void writeValuesLog(ref Utils.structAtomConfig sCurrentValues,
                                          ref Utils.structSensorUsage sCurrentSensor,
                                          ref Utils.structMipexUsage sCurrentMipex)
        {
            if (!hFileValueLog.logOn)
                return;

            float tmp = 0;

            // Bits 8–9 of Config_Settings select the divisor for the raw concentration. For
            // example, 0x0200 gives 2, so the divisor is 100 and an Input_Conc of 1234 is written
            // as 12.34. The mask limits the value to 0..3.
            switch ((sCurrentValues.Config_Settings & 0x300) >> 8)
            {
                case 0x00: tmp = 1f; break;
                case 0x01: tmp = 10f; break;
                case 0x02: tmp = 100f; break;
                case 0x03: tmp = 1000f; break;
                default: tmp = -1f; break;

            }

            DateTime dNow = DateTime.Now;

            string sOut = dNow.ToString("HH:mm:ss");
            sOut += ";\t";
            // float.ToString uses the current culture, so the decimal separator may be a comma.
            // Fields are separated by ';'.
            sOut += ((float)sCurrentValues.Input_Conc / tmp).ToString();
            sOut += ";\t";
            // Temp is stored in tenths of a degree, so 235 is written as 23.5.
            sOut += ((float)sCurrentSensor.Temp / 10).ToString();
            sOut += ";";
            sOut += "\n";
            byte[] info = new System.Text.UTF8Encoding(true).GetBytes(sOut);

            hFileValueLog.fs.Seek(0, SeekOrigin.End);
            hFileValueLog.fs.Write(info, 0, info.Length);
        }
        /// <summary>
        /// Задать настройки соединения из структуры
        /// </summary>
        public static bool createConnection(Utils.structComSettings hComSettings)
        {
            int Sbits = 0;

            // The numbers match the StopBits enum values One=1, Two=2 and OnePointFive=3. An
            // unrecognized string gives 0 (None), which the SerialPort setter rejects, so the
            // catch below reports it.
            switch (hComSettings.sSbits)
            {
                case "1":
                    Sbits = 1;
                    break;
                case "1.5":
                    Sbits = 3;
                    break;
                case "2":
                    Sbits = 2;
                    break;
                default:
                    Sbits = 0;
                    break;
            }

            try
            {
                // The port is only configured here, not opened.
                hConnection = new Connection
                {
                    Port = new System.IO.Ports.SerialPort
                    {
                        PortName = hComSettings.sName,
                        BaudRate = (int)hComSettings.iSpeed,
                        DataBits = (int)hComSettings.iDatabits,
                        ReadTimeout = (int)hComSettings.iTimeout_msec,
                        WriteTimeout = (int)hComSettings.iTimeout_msec,
                        Parity = (System.IO.Ports.Parity)(System.Enum.Parse(typeof(System.IO.Ports.Parity), hComSettings.sParity)),
                        StopBits = (System.IO.Ports.StopBits)Sbits
                    }
                };
            }
            catch (Exception e)
            {
                Program.printLog("Ошибка создания соединения: " + e.Message, 2);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Extension method on Assembly. It reads the first 2048 bytes of the assembly file.
        /// </summary>
        public static DateTime GetLinkerTime(this Assembly assembly, TimeZoneInfo target = null)
        {
            var filePath = assembly.Location;
            const int cPeHeaderOffset = 60;
            const int cLinkerTimestampOffset = 8;

            var buffer = new byte[2048];

            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                stream.Read(buffer, 0, 2048);

            // Offset 60 holds the file offset of the PE signature. The 32-bit value 8 bytes after
            // it is the COFF TimeDateStamp, read as seconds since 1970 UTC.
            var offset = BitConverter.ToInt32(buffer, cPeHeaderOffset);
            var secondsSince1970 = BitConverter.ToInt32(buffer, offset + cLinkerTimestampOffset);
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            var linkTimeUtc = epoch.AddSeconds(secondsSince1970);

            // When no target zone is given, the result is converted to the machine's local time
            // zone.
            var tz = target ?? TimeZoneInfo.Local;
            var localTime = TimeZoneInfo.ConvertTimeFromUtc(linkTimeUtc, tz);

            return localTime;
        }



    }
}
