/*
 * Collects static helpers for a device configuration tool. It snapshots the device structs held in
 * `Program` into a passport and writes or reads it as a `BinaryFormatter` stream; on load, a
 * binder limits the types the file may name. It converts 16-bit register arrays to and from text,
 * including a byte-to-subscript mapping. It stores serial-port settings in
 * `Properties.Settings.Default` and builds `Program.hConnection` from them. It checks a licence
 * file that spends a stored service-run counter. Several methods write shared state
 * (`Program.MODBUS_ADDRESS`, `ADMIN_COUNTER`, the port settings), and the lists and enums further
 * down are looked up by position, so their order is part of their meaning.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Media;
using System.Linq;
using System.Data;
using System.Text;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;



namespace AtomConfigurator
{
    /// <summary>
    /// Static and stateless itself: every persistent effect goes through `Program`'s static fields
    /// or `Properties.Settings.Default`, so calls from different forms see and change the same
    /// values.
    /// </summary>
    public static class Utils
    {

        /////////////////////////////////////////////////////////////////////////////////    
        //  Паспорт устройства
        public static Utils.sPassport GetPassport()
        {
            try
            {
                // The `(1)` constructor allocates every array member of the nested structs; the
                // three assignments below then replace those members with the structs currently
                // held in `Program`.
                Utils.sPassport hPassport = new Utils.sPassport(1);
                hPassport.AtomConfig = Program.hAtomConfig;
                hPassport.Sensor = Program.hSensor;
                hPassport.Mipex = Program.hMipex;

                return hPassport;
            }
            catch (Exception)
            {
                // Пересылка исключения на обработку выше
                throw;
            }
        }
        /// <summary>
        /// Writes `passport` as one serialized object graph; every nested struct carries
        /// `[Serializable]`, which `BinaryFormatter` needs for each type it writes.
        /// </summary>
        public static void SavePassport( Utils.sPassport passport, string filename )
        {
            try
            {
                // `File.Create` makes the file or empties an existing one before anything is
                // written, and the using block closes the stream whether or not `Serialize`
                // succeeds.
                using (FileStream fs = File.Create(filename))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize( fs, passport );
                }
            }
            catch (Exception)
            {
                // Пересылка исключения на обработку выше
                throw;
            }
        }
        /// <summary>
        /// Reverse of `SavePassport`; any I/O, binder or format error reaches the caller unchanged
        /// through the rethrow below.
        /// </summary>
        public static Utils.sPassport LoadPassport( string filename )
        {
            try
            {
                using (FileStream fs = File.OpenRead(filename))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The binder must be set before `Deserialize`, because each type name in the
                    // stream is resolved through it as it is read.
                    bf.Binder = new PassportBinder();
                    // The root object is unboxed to `sPassport`; if the stream's root is another
                    // allowed type, such as a bare string, the cast throws `InvalidCastException`.
                    return (Utils.sPassport)bf.Deserialize(fs);
                }
            }
            catch (Exception)
            {
                // Пересылка исключения на обработку выше
                throw;
            }
        }
        /// <summary>
        /// Паспорт читается только из своих типов: структуры паспорта, строки и массивы UInt16.
        /// </summary>
        private sealed class PassportBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Matching uses only `FullName`, so the assembly name stored in the file is ignored. A
            /// passport written by another build of this assembly still binds, as long as the
            /// nested type names are unchanged. Any type added to the passport structs must be
            /// listed here, or loading will reject it.
            /// </summary>
            private static readonly Type[] allowed = { typeof(Utils.sPassport), typeof(Utils.structAtomConfig),
                typeof(Utils.structSensorUsage), typeof(Utils.structMipexUsage), typeof(string), typeof(UInt16[]), typeof(UInt16[,]) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // `FirstOrDefault` yields null when nothing matches, and that null is turned into
                // the exception below rather than returned to the formatter.
                Type type = allowed.FirstOrDefault(t => t.FullName == typeName);
                if (type == null)
                    throw new System.Runtime.Serialization.SerializationException("Недопустимый тип в файле паспорта: " + typeName);
                return type;
            }
        }
        /////////////////////////////////////////////////////////////////////////////////    

        /////////////////////////////////////////////////////////////////////////////////    
        //  Преобразование Массива данных Short в Ansi строку

        public static string shortArrToAscii_Subscript( ushort[] array )
        {
            // When bit `isOptosense` of `Program.DEVICE_DISABLE_FEATURES` reads 1, each word of
            // the caller's array is passed through `SwapUInt16` in place before its bytes are
            // taken.
            if( BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)eDisablesFields.isOptosense) == 1 )
            {
                for( int i = 0; i < array.Length; i++ )
                {
                    array[i] = BitOperations.SwapUInt16( array[i] );
                }
            }

            // Two bytes per word in memory order. On a little-endian machine the low byte comes
            // first, so the word `0x4241` yields bytes `0x41`, `0x42`, and the text "AB".
            byte[] arr = new byte[array.Length * 2];
            System.Buffer.BlockCopy( array, 0, arr, 0, arr.Length );

            // Built by concatenation, one character per byte, so an 8-word array always gives 16
            // characters, including any zero bytes as '\0'.
            String lsString = "";

            for( int i = 0; i < arr.Length; i++ )
            { 	
                // Each byte is mapped on its own. The twelve codes in `eSubscriptCode` pick the
                // `listSubscriptLetters` entry at the position written in each case, and every
                // other byte is decoded as ASCII.
                switch (arr[i])
                {
                    // The index in each case must match the position of the wanted glyph in
                    // `listSubscriptLetters`; reordering that list changes the output. For
                    // example, byte `0x0C` gives `ElementAt(4)`, which is '₂'.
                    case (int)eSubscriptCode.SubscriptX:		    // x
                        lsString += listSubscriptLetters.ElementAt(0).ToString();
                        break;
                    case (int)eSubscriptCode.SubscriptY:		    // y
                        lsString += listSubscriptLetters.ElementAt(1).ToString();
                        break;
                    case (int)eSubscriptCode.Subscript0:		    // 0
                        lsString += listSubscriptLetters.ElementAt(2).ToString();
                        break;
                    case (int)eSubscriptCode.Subscript1:		    // 1
                        lsString += listSubscriptLetters.ElementAt(3).ToString();
                        break;
                    case (int)eSubscriptCode.Subscript2:		    // 2
                        lsString += listSubscriptLetters.ElementAt(4).ToString();
                        break;
                    case (int)eSubscriptCode.Subscript3:		    // 3
                        lsString += listSubscriptLetters.ElementAt(5).ToString();
                        break;
                    case (int)eSubscriptCode.Subscript4:		    // 4
                        lsString += listSubscriptLetters.ElementAt(6).ToString();
                        break;
                    case (int)eSubscriptCode.Subscript5:		    // 5
                        lsString += listSubscriptLetters.ElementAt(7).ToString();
                        break;
                    case (int)eSubscriptCode.Subscript6:		    // 6
                        lsString += listSubscriptLetters.ElementAt(8).ToString();
                        break;
                    case (int)eSubscriptCode.Subscript7:		    // 7
                        lsString += listSubscriptLetters.ElementAt(9).ToString();
                        break;
                    case (int)eSubscriptCode.Subscript8:		    // 8
                        lsString += listSubscriptLetters.ElementAt(10).ToString();
                        break;
                    case (int)eSubscriptCode.Subscript9:		    // 9
                        lsString += listSubscriptLetters.ElementAt(11).ToString();
                        break;
                    // `Encoding.ASCII` turns bytes above `0x7F` into '?', and control bytes not
                    // listed above pass through unchanged.
                    default:
                        lsString += Encoding.ASCII.GetString( new byte[] { arr[i] } );
                        break;
                }
            }

            // The same per-word pass runs again over the caller's array after the text has been
            // built; the text itself comes from the words as they stood after the first pass.
            if( BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)eDisablesFields.isOptosense) == 1 )
            {
                for( int i = 0; i < array.Length; i++ )
                {
                    array[i] = BitOperations.SwapUInt16( array[i] );
                }
            }

            return lsString;
        }

        /// <summary>
        /// Plain variant with no feature-bit swap and no subscript mapping; the same byte order
        /// rule applies, so `{0x4241}` gives "AB" on a little-endian machine.
        /// </summary>
        public static string shortArrToAscii( ushort[] array )
        {
            byte[] arr = new byte[array.Length * 2];
            System.Buffer.BlockCopy( array, 0, arr, 0, arr.Length );

            // Zero bytes are kept as '\0' characters, so a half-filled name comes back with
            // trailing nulls rather than being cut short.
            return Encoding.ASCII.GetString( arr );
        }
        /////////////////////////////////////////////////////////////////////////////////    

        /////////////////////////////////////////////////////////////////////////////////    
        //  Преобразование Ansi строки в массив данных Short

        public static ushort[] AsciiToShortArr( string str ) 
        {
            char[] charArray = new char[16];

            charArray = str.ToCharArray();

            int len = str.ToCharArray().Length;
            
            // The result is always 8 words (16 bytes), all zero to start, whatever the input
            // length; an empty string returns eight zeros, and a null one throws from
            // `ToCharArray`.
            ushort[] arr = new ushort[8];
            for ( int i = 0; i < 8; i++ )
            {
                arr[i] = 0;
            }

            // At most 11 characters are packed, filling words 0 to 5; words 6 and 7 stay zero.
            if( len > 11 )
                len = 11;

            // Two characters per word: the first goes in the low byte and the second is shifted
            // into the high byte. For "CH4", word 0 = `0x43 + (0x48 << 8)` = `0x4843`. Each
            // character is taken as its UTF-16 code, so only codes up to `0xFF` fit their byte.
            for ( int i = 0; i < (len / 2); i++ )
            {
                arr[i] = (ushort)( charArray[i*2] + (charArray[i*2+1]<<8) );
            }

            // An odd-length tail character sits alone in the low byte of the next word. For "CH4",
            // word 1 = '4' = `0x34`; for 11 characters, character 10 lands in word 5. On a
            // little-endian machine `shortArrToAscii` reads these back in the same order.
            if ( ( len % 2 ) != 0 )
            {
                if( len < 16 )
                    arr[( len - 1 ) / 2] = charArray[len-1];
            }

            return arr;
        }
        /////////////////////////////////////////////////////////////////////////////////    

        /////////////////////////////////////////////////////////////////////////////////    
        //  Проверка на наличие выбранного порта, запись названия по умолчанию
        public static bool checkComName()
        { 
            // Returns false as soon as any stored setting holds its unset value: speed 0, data
            // bits 0, or parity or stop bits equal to "NONE".
            if( Properties.Settings.Default.COM_SPEED == 0 )
                return false;
            // The comparison is ordinal and case-sensitive, so the "None" parity default of
            // `structComSettings` does not match this test.
            if( Properties.Settings.Default.COM_PARITY == "NONE" )
                return false;
            if( Properties.Settings.Default.COM_STOPBIT == "NONE" )
                return false;
            if( Properties.Settings.Default.COM_DATABIT == 0 )
                return false;

            // Port names are read from the system at call time, so the result reflects ports
            // present right now.
            string[] hPorts = SerialPort.GetPortNames();

            // `COM_NAME` must equal one of the reported names exactly, case included; if no such
            // port is currently reported, the method returns false.
            if ( Array.FindAll(hPorts, delegate(string s) { return s.Equals(Properties.Settings.Default.COM_NAME); }).Length == 0 )
            {
                return false;
            }

            return true;
        }
        /////////////////////////////////////////////////////////////////////////////////    

        public static bool saveModbusId( byte ModbusID )
        {
            try
            {
                // Запись адреса в переменную, и в локальные настройки программы
                Program.MODBUS_ADDRESS = ModbusID;
                // The runtime address is set before the settings are saved. If `Save` throws, the
                // method returns false with `Program.MODBUS_ADDRESS` already changed and the
                // stored address possibly not.
                Properties.Settings.Default.COM_ADDRESS = ModbusID;
                Properties.Settings.Default.Save();  // Сохраняем измененные настройки приложения

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when a file holding exactly 33 characters passes the hash test and the
        /// stored counter allows a run; every other path, including exceptions, returns false after
        /// at most one log line.
        /// </summary>
        public static bool checkKeyFile()
        {
            try
            {
                // A relative name, so the file is looked for in the process's current working
                // directory.
                string filename = "lic.key";

                // Проверка наличия файла лицензии
                if( File.Exists( filename ) == false )
                {
                    Program.printLog("Отсутствует файл лицензии", 0);

                    return false;
                }
                Program.printLog("Файл лицензии найден", 0);

                // Подсчёт хэша от входной строки
                string md5hash = ComputeMD5Checksum( "RENTARO" );

                // Чтение строки из файла
                string str = File.ReadAllText( filename );

                // Если длина строки не равна 33, файл некорректен
                if( str.Length != 33 )
                {
                    // `ReadAllText` keeps line endings, so a file ending in a newline is 34
                    // characters long and fails here.
                    return false;
                }

                // Проверка совпадения хэша
                if( str.Substring(0, 32) == md5hash )
                {
                    // The first 32 characters must equal the lowercase hex text from
                    // `ComputeMD5Checksum` exactly; the comparison is case-sensitive, so an
                    // uppercase hex file does not match.
                    Program.printLog("Хэш совпадает", 0);

                    // The 33rd character is the run cost. A non-digit makes `uint.Parse` throw
                    // outside the inner try, so the outer handler logs it and returns false.
                    uint counter = uint.Parse( str.Substring( 32, 1) );

                    try
                    {
                        // Service mode needs the stored counter to be strictly greater than the
                        // file digit; the digit is then subtracted and saved. With a counter of 5
                        // and digit 2, 3 is stored and true returned. With a counter of 2 and
                        // digit 2, nothing changes and false is returned.
                        if( Properties.Settings.Default.ADMIN_COUNTER > counter )
                        {
                            Properties.Settings.Default.ADMIN_COUNTER = Properties.Settings.Default.ADMIN_COUNTER - counter;        
                            Properties.Settings.Default.Save();  // Сохраняем измененные настройки приложения

                            // A digit of 0 grants service mode whenever the counter is above zero
                            // and leaves the counter as it was, so only the first message applies.
                            if( counter == 0 )
                                Program.printLog("Программа работает в сервисном режиме", 1);
                            else
                                Program.printLog("Программа работает в сервисном режиме. (Осталось " + Properties.Settings.Default.ADMIN_COUNTER + ")", 1);
                            return true;
                        }
                        else
                        {
                            Program.printLog("Программа работает в обычном режиме. Сервисный режим недоступен", 1);
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                // The hash did not match; no log line is written for this case.
                return false;
            }
            catch (Exception ex)
            {
                // Reached for read errors and for a bad counter digit; the other failure paths
                // return without logging an error.
                Program.printLog("Ошибка: " + ex.Message, 2);
                return false;
            } 
        }

        /// <summary>
        /// Returns 32 lowercase hex characters, two per byte of the 16-byte digest; a byte `0x0A`
        /// becomes "0a".
        /// </summary>
        public static string ComputeMD5Checksum( string StringForMd5 )
        {
            // `Encoding.ASCII` replaces characters outside ASCII with '?' before hashing, so such
            // inputs hash as if they contained '?'.
            byte[] bytesOfStringForMd5 = Encoding.ASCII.GetBytes( StringForMd5 );
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash( bytesOfStringForMd5 );

            string s9 = "";
            foreach (byte item in hash)
            {
                s9 += item.ToString("x2");
            }
            return s9;
        }

        /// <summary>
        /// The counterpart of the subtraction in `checkKeyFile`: it adds one run, saves at once and
        /// logs it, with no upper limit or condition.
        /// </summary>
        public static void AddServiceCounter()
        {
            Program.printLog("Добавлен 1 сервисный запуск", 1);
            Properties.Settings.Default.ADMIN_COUNTER = Properties.Settings.Default.ADMIN_COUNTER + 1;        
            Properties.Settings.Default.Save();  // Сохраняем измененные настройки приложения
        }

        /////////////////////////////////////////////////////////////////////////////////    
        //  Сохранение и загрузка настроек порта
        public static bool saveComSettings( Utils.structComSettings hComSettings )
        {
            try
            {
                // Every field of the struct is copied, and the timeout, narrowed to `ushort` in
                // the struct, is stored as it is.
                Properties.Settings.Default.COM_NAME = hComSettings.sName;
                Properties.Settings.Default.COM_SPEED = hComSettings.iSpeed;
                Properties.Settings.Default.COM_PARITY = hComSettings.sParity;
                Properties.Settings.Default.COM_STOPBIT = hComSettings.sSbits;
                Properties.Settings.Default.COM_DATABIT = hComSettings.iDatabits;
                Properties.Settings.Default.COM_TIMEOUT = hComSettings.iTimeout_msec;
                Properties.Settings.Default.COM_ADDRESS = hComSettings.iAddress;
                // The Modbus address is also applied to the running program here, as in
                // `saveModbusId`, before `Save` is attempted.
                Program.MODBUS_ADDRESS = hComSettings.iAddress;
                Properties.Settings.Default.Save();  // Сохраняем измененные настройки приложения

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static Utils.structComSettings loadComSettings()
        {
            // The `(1)` defaults are all overwritten below; on any exception the method rethrows,
            // so those defaults are never returned on their own.
            Utils.structComSettings hComSettings = new Utils.structComSettings(1);

            try
            {
                hComSettings.sName = Properties.Settings.Default.COM_NAME;
                hComSettings.iSpeed = Properties.Settings.Default.COM_SPEED;
                hComSettings.sParity = Properties.Settings.Default.COM_PARITY;
                hComSettings.sSbits = Properties.Settings.Default.COM_STOPBIT;
                hComSettings.iDatabits = Properties.Settings.Default.COM_DATABIT;
                // The stored timeout is narrowed to `ushort`. In the default unchecked context, a
                // value above 65535 keeps only its low 16 bits, so 70000 becomes 4464.
                hComSettings.iTimeout_msec = (ushort)Properties.Settings.Default.COM_TIMEOUT;
                hComSettings.iAddress = Properties.Settings.Default.COM_ADDRESS;
                // Loading also changes the live Modbus address, so calling this method has a side
                // effect beyond returning the struct.
                Program.MODBUS_ADDRESS = hComSettings.iAddress;
            }
            catch (Exception)
            {
                // Пересылка исключения на обработку выше
                throw;
            }

            return hComSettings;
        }

        /////////////////////////////////////////////////////////////////////////////////    
        //  Создание соединения по выбранным настройкам порта
        public static bool createConnection( Utils.structComSettings hComSettings )
        {
            // Stop-bit text maps as "1", "1.5" and "2"; anything else, "NONE" included, becomes
            // `StopBits.None`, which the `SerialPort` setter rejects with an exception.
            StopBits stopBits;

            switch( hComSettings.sSbits )
            {
                case "1":
                    stopBits = StopBits.One;
                    break;
                case "1.5":
                    stopBits = StopBits.OnePointFive;
                    break;
                case "2":
                    stopBits = StopBits.Two;
                    break;
                // Falling through to `None` lets the property setter raise the error, which the
                // catch below turns into a logged false.
                default:
                    stopBits = StopBits.None;
                    break;
            }

            try
            {
                // Only builds the port object and does not open it. If any initializer throws, the
                // assignment never happens and `Program.hConnection` keeps its previous value.
                Program.hConnection = new Connection()
                {
                    Port = new SerialPort()
                    {
                        PortName = hComSettings.sName,
                        BaudRate = (int)hComSettings.iSpeed,
                        DataBits = hComSettings.iDatabits,
                        ReadTimeout = 1000,
                        WriteTimeout = 1000,
                        Parity = (Parity)Enum.Parse( typeof(Parity), hComSettings.sParity ),
                        StopBits = stopBits
                    }
                };
            }
            catch (Exception ex)
            {
                // Reached, for example, when parity text is not an exact `Parity` member name,
                // since `Enum.Parse` here is case-sensitive ("None" parses, "NONE" does not), or
                // when stop bits are `None`.
                Program.printLog("Ошибка создания соединения: " + ex.Message, 2);
                return false;
            }

            return true;
        }
        /////////////////////////////////////////////////////////////////////////////////    

        public struct structComSettings
        {
            /// <summary>
            /// Parity and stop bits are kept as text and converted to `SerialPort` enums only in
            /// `createConnection`.
            /// </summary>
            public string sName;
            public uint iSpeed;
            public string sParity;
            public string sSbits;
            public byte iDatabits;
            public UInt16 iTimeout_msec;
            public byte iAddress;

            /// <summary>
            /// A struct cannot declare its own parameterless constructor here, so the unused byte
            /// argument selects this one; it gives 9600 baud, 8 data bits, parity "None", 1 stop
            /// bit, 1000 ms and address 1.
            /// </summary>
            public structComSettings( byte b ) 
            {
                sName = "None";
                iSpeed = 9600;
                sParity = "None";
                sSbits = "1";
                iDatabits = 8;
                iTimeout_msec = 1000;
                iAddress = 1;
            }
        }
        
        /////////////////////////////////////////////////////////////////////////////////    
        //  Структура хранения переменных ATOM
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        [Serializable()]
        public struct structAtomConfig
        {
            // Универсальные параметры
            public UInt16   Config_ID;
            public UInt16   Config_RS_AddressAndSpeed;
            public UInt16   Config_ChannelAddress;
            public UInt16   Config_NumberOfChannels;
            public UInt16   Config_IoutType;
            public UInt16   Config_IoutChannel;
            public UInt16   Config_HART_Address;
            public UInt16   Config_State;
            public UInt16   Config_Settings;

            public UInt16   Config_ValueLow;
            public UInt16   Config_ValueHigh;
            
            public UInt16   Config_Limit1;
            public UInt16   Config_Limit2;
            public UInt16   Config_Limit3;
            public UInt16   Config_Histerezis;
            public UInt16   Config_TimeLimit;
            public UInt16   Config_Limit3_param;
            public UInt16   Config_Limit3_enable;
            public UInt16   Config_TimeReset;

            public UInt16   Config_Calib_Mode;
            public UInt16   Config_Calib_Conc;
            public UInt16   Config_Calib_MagnetConc;

            public UInt16   Config_Iout_Init;
            public UInt16   Config_Iout_Service;
            public UInt16   Config_Iout_Measure;

            public UInt16   Config_DeadZone;
            public UInt16   Config_KoeffScale;
            public UInt16   Config_KoeffScale_Sensor;

            /// <summary>
            /// The array members are allocated only by the `(1)` constructor; a `default` or `new
            /// structAtomConfig()` instance leaves all of them null.
            /// </summary>
            public UInt16[] Config_About;

            public UInt16   Config_SensorType;

            public UInt16   Config_Ky_Rn;
            public UInt16   Config_Bias;
            public UInt16   Config_ADC_Lo;
            public UInt16   Config_ADC_Hi;
            public UInt16   Config_Source_IntZ;
            public UInt16   Config_Mode_FET;
            
            public UInt16[] Config_GasName;

            public UInt16   Config_Serial_Lo;
            public UInt16   Config_Serial_Hi;

            public UInt16[] Config_CorrectZero;
            
            public Int32   Config_Point20mA;
            public Int32   Config_RangeMeasure;

            public UInt16[] Config_InfoChan_GazName;
            public UInt16   Config_InfoChan_Enable;
            public UInt16   Config_InfoChan_koef;
            public UInt16   Config_InfoChan_Diskreet;
            public UInt16   Config_InfoChan_DiskreetDisplay;

            public UInt16   Config_SwitchToMg_Enable;
            public UInt16   Config_SwitchToMg_Value;

            public UInt16[] CorrectTable_TempZero;
            public UInt16[] CorrectTable_TempConc;
            public UInt16[] CorrectTable_Linear;

            public UInt16[] UnitKoef;

            public UInt16   diskret_1_2;
            public UInt16   diskret_3_4;
            public UInt16   diskret_5_6;

            public UInt16   Config_Unit_2;
            public UInt16   ValueHighMeausure;

            public UInt16   MeausureOptions;
            public UInt16   FilterParam;

            public UInt16   GazNum;
            public UInt16   GazNumTarget;
            /// <summary>
            /// The only string member, which is why `string` appears in `PassportBinder`'s allowed
            /// list.
            /// </summary>
            public string   GazTarget;
            public UInt16   GazNumOsnovn;
            public UInt16[] NameGazTarget;
            public UInt16[] NameGazOsnovn;

            /// <summary>
            /// 32 rows of 8 words each; each row has the same 8-word size as the name arrays and
            /// the output of `AsciiToShortArr`.
            /// </summary>
            public UInt16[,] Config_GasNameTable;
            /////////////////////////////////////////////////
            //  Входные данные
            /////////////////////////////////////////////////
            public UInt16   Input_DeviceID;
            public UInt16   Input_Channel;
            public UInt16   Input_Serial_Lo;
            public UInt16   Input_Serial_Hi;
            public UInt16   Input_Version_Software;
            public UInt16   Input_Version_Build;
            public UInt16   Input_I_out;
            public UInt16   Input_State_Lo;
            public UInt16   Input_State_Hi;
            /// <summary>
            /// The two temperatures are signed, unlike the surrounding words, so negative readings
            /// keep their sign.
            /// </summary>
            public Int16    Input_Temp;
            public UInt16   Input_Conc;
            public Int16    Input_Sensor_Temp;
            public UInt16   Input_Sensor_Type;
            public UInt16   Input_Sensor_Conc;
            public UInt16   Input_Sensor_State;
            public UInt16   Input_Sensor_Version_Software;
            public UInt16   Input_Sensor_Version_Build;
            public UInt16   Input_Sensor_LevelConnect;
            public UInt16   Input_Sensor_Unit;
            public UInt16   Input_U_24V;
            public UInt16   Input_U_3V;
            public UInt16   Input_U_5V;
            public UInt16   Input_U_heat;
            public UInt16   Input_I_out_A;
            public UInt16   Input_U_out_V;
            public UInt16   Input_DAC_Status;
            public UInt16   Input_Iout_4mA_Value;
            public UInt16   Input_Iout_4mA_DAC;
            public UInt16   Input_Iout_4mA_ADC;
            public UInt16   Input_Iout_20mA_Value;
            public UInt16   Input_Iout_20mA_DAC;
            public UInt16   Input_Iout_20mA_ADC;

            public UInt16   Input_Conc_mg_Lo;
            public UInt16   Input_Conc_mg_Hi;

            /// <summary>
            /// Every field is assigned, in a different order from the declarations. A new field
            /// needs a line here as well; depending on the compiler's rules, leaving it out is
            /// either a compile error or leaves it at zero.
            /// </summary>
            public structAtomConfig( byte b )
            {
                Config_ID                       = 0;
                Config_RS_AddressAndSpeed       = 0;
                Config_ChannelAddress           = 0;
                Config_NumberOfChannels         = 1;
                Config_IoutType                 = 0;
                Config_IoutChannel              = 0;
                Config_HART_Address             = 0;
                Config_State                    = 0;
                Config_Settings                 = 0;
                Config_ValueLow                 = 0;
                Config_ValueHigh                = 0;
                Config_Limit1                   = 0;
                Config_Limit2                   = 0;
                Config_Limit3                   = 0;
                Config_Limit3_enable            = 0;
                Config_Limit3_param             = 0;
                Config_Histerezis               = 0;
                Config_TimeLimit                = 0;
                Config_TimeReset                = 0;
                Config_Calib_Mode               = 0;
                Config_Calib_Conc               = 0;
                Config_Calib_MagnetConc         = 0;
                Config_Iout_Init                = 0;
                Config_Iout_Service             = 0;
                Config_Iout_Measure             = 0;
                Config_DeadZone                 = 0;
                Config_KoeffScale               = 0;
                Config_KoeffScale_Sensor        = 0;
                // Eight words hold 16 bytes, the size `AsciiToShortArr` produces and
                // `shortArrToAscii` turns into 16 characters; the other name arrays use the same
                // size.
                Config_About                    = new UInt16[8];
                Config_SensorType               = 0;
                Config_Ky_Rn                    = 0;
                Config_Bias                     = 0;
                Config_Source_IntZ              = 0;
                Config_Mode_FET                 = 0;
                Config_GasName                  = new UInt16[8];
                GazTarget                       = "";
                Config_Serial_Lo                = 0;
                Config_Serial_Hi                = 0;
                Config_CorrectZero              = new UInt16[13];
                Config_Point20mA                = 0;
                Config_RangeMeasure             = 0;
                Config_InfoChan_GazName         = new UInt16[8];
                Config_InfoChan_Enable          = 0;
                Config_InfoChan_koef            = 0;
                Config_InfoChan_Diskreet        = 0;
                Config_InfoChan_DiskreetDisplay = 0;
                Config_SwitchToMg_Enable        = 0;
                Config_SwitchToMg_Value         = 0;
                CorrectTable_TempZero           = new UInt16[16];
                CorrectTable_TempConc           = new UInt16[16];
                CorrectTable_Linear             = new UInt16[32];
                UnitKoef                        = new UInt16[6];
                diskret_1_2                     = 0;
                diskret_3_4                     = 0;
                diskret_5_6                     = 0;
                Config_Unit_2                   = 0;
                ValueHighMeausure               = 0;
                MeausureOptions                 = 0;
                FilterParam                     = 0;
                GazNum                          = 0;
                GazNumTarget                    = 0;
                GazNumOsnovn                    = 0;
                NameGazTarget                   = new UInt16[8];
                NameGazOsnovn                   = new UInt16[8];
                // Allocated as a rectangular array, so `GetLength(0)` is 32 and `GetLength(1)` is
                // 8.
                Config_GasNameTable             = new UInt16[32, 8];
                Input_DeviceID                  = 0;
                Input_Channel                   = 0;
                Input_Serial_Lo                 = 0;
                Input_Serial_Hi                 = 0;
                Input_Version_Software          = 0;
                Input_Version_Build             = 0;
                Input_I_out                     = 0;
                Input_State_Lo                  = 0;
                Input_State_Hi                  = 0;
                Input_Temp                      = 0;
                Input_Conc                      = 0;
                Input_Sensor_Temp               = 0;
                Input_Sensor_Type               = 0;
                Input_Sensor_Conc               = 0;
                Input_Sensor_State              = 0;
                Input_Sensor_Version_Software   = 0;
                Input_Sensor_Version_Build      = 0;
                Input_Sensor_LevelConnect       = 0;
                Input_Sensor_Unit               = 0;
                Input_U_24V                     = 0;
                Input_U_3V                      = 0;
                Input_U_5V                      = 0;
                Input_U_heat                    = 0;
                Input_I_out_A                   = 0;
                Input_U_out_V                   = 0;
                Input_DAC_Status                = 0;
                Input_Iout_4mA_Value            = 0;
                Input_Iout_4mA_DAC              = 0;
                Input_Iout_4mA_ADC              = 0;
                Input_Iout_20mA_Value           = 0;
                Input_Iout_20mA_DAC             = 0;
                Input_Iout_20mA_ADC             = 0;
                Input_Conc_mg_Hi                = 0;
                Input_Conc_mg_Lo                = 0;
                Config_ADC_Lo                   = 0;
                Config_ADC_Hi                   = 0;
            }
        }
        /////////////////////////////////////////////////////////////////////////////////    

        /////////////////////////////////////////////////////////////////////////////////    
        //  Структура состояния сенсора
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        [Serializable()]
        public struct structSensorUsage
        {
            /// <summary>
            /// All members are plain words, so only the `[Serializable]` attribute is needed for it
            /// to take part in the passport.
            /// </summary>
            public UInt16   Value;          // Концентрация (int)
            public UInt16   State;          // Регистр состояния (uint)

            public UInt16   Temp;           // Температура сенсора (Частное от деления) (int)
            public UInt16   U_3V;           // Напряжение 3В (Частное от деления) (float*100)
            public UInt16   U_5V;           // Напряжение 5В (Частное от деления) (float*100)
            public UInt16   U_Sens;         // Напряжение на чувствительном элементе (Частное от деления) (float*100)
            public UInt16   U_Bridge1;      // Напряжение на R14 (Частное от деления) (float*100)
            public UInt16   U_Bridge2;      // Напряжение на R13 (Частное от деления) (float*100)
            public UInt16   U_Pellistor;    // Напряжение на пеллиноре (Частное от деления) (float*100)
            public UInt16   U_Heat;         // Напряжение на нагревателе (Частное от деления) (float*100)
            public UInt16   ADC_Lo;
            public UInt16   ADC_Hi;

            public UInt16   Work_Time1;     // Время наработки прибора (Целые часы) (by Period)
            public UInt16   Work_Time2;     // Время наработки прибора (Целые часы) (By PID)
            public UInt16   Work_Conc1;     // Концентрация с учётом времени наработки (ФИД) (by Period)
            public UInt16   Work_Conc2;     // Концентрация с учётом времени наработки (Фотосенс) (By PID)

            public UInt16   Diskret;

            /// <summary>
            /// Same dummy-argument pattern; every member is zeroed and no arrays are allocated,
            /// since this struct has none.
            /// </summary>
            public structSensorUsage( byte b )
            {
                Value           = 0;
                State           = 0;
                Temp            = 0;
                U_3V            = 0;
                U_5V            = 0;
                U_Sens          = 0;
                U_Bridge1       = 0;
                U_Bridge2       = 0;
                U_Pellistor     = 0;
                U_Heat          = 0;
                ADC_Lo          = 0;
                ADC_Hi          = 0;
                Work_Time1      = 0;
                Work_Time2      = 0;
                Work_Conc1      = 0;
                Work_Conc2      = 0;
                Diskret         = 0;
            }
        }
        /////////////////////////////////////////////////////////////////////////////////    

        /////////////////////////////////////////////////////////////////////////////////    
        //  Структура состояния сенсора
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        [Serializable()]
        public struct structMipexUsage
        {
            /// <summary>
            /// The scalar words at the top are zeroed by the constructor; the arrays further down
            /// have fixed sizes set there.
            /// </summary>
            public UInt16 Termo;
            public UInt16 St;
            public UInt16 Us;
            public UInt16 Uref;
            public UInt16 S;
            public UInt16 Stz;
            public UInt16 Stzkt;
            public UInt16 Conc1;
            public UInt16 Conc;
            public UInt16 Status;

            // Версия ПО мипекс (Представляется в виде текста X.XX.XXX.X.XXXX.XX.XXX)
            public UInt16[] Serial;       // Серийный номер
            /// <summary>
            /// The three arrays around this field hold 4, 3 and 6 words, that is 8, 6 and 12 bytes,
            /// when read through `shortArrToAscii`.
            /// </summary>
            public UInt16 Character;      // Каракнер датчика
            public UInt16[] Type;         // Газ
            public UInt16[] Ver_SW;       // Версия ПО X.XX.XXX.X.XXXX.XX.XXX
            public UInt16 Serial_Hi;
            public UInt16 Serial_Lo;

            /// <summary>
            /// Only this constructor allocates `Serial`, `Type` and `Ver_SW`; a default instance
            /// has them null.
            /// </summary>
            public structMipexUsage( byte b )
            {
                Termo            = 0;
                St               = 0;
                Us               = 0;
                Uref             = 0;
                S                = 0;
                Stz              = 0;
                Stzkt            = 0;
                Conc1            = 0;
                Conc             = 0;
                Status           = 0;

                Serial             = new ushort[4];
                Character          = 0;
                Type               = new ushort[3];
                Ver_SW             = new ushort[6];
                Serial_Hi          = 0;
                Serial_Lo          = 0;
            }
        }

        /// <summary>
        /// Combines the three device structs into the single object that `SavePassport` writes and
        /// `LoadPassport` reads back.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        [Serializable()]
        public struct sPassport
        {
            public Utils.structAtomConfig AtomConfig;
            public Utils.structSensorUsage Sensor;
            public Utils.structMipexUsage Mipex;

            /// <summary>
            /// Calls each member's allocating constructor, so a fresh passport has no null arrays
            /// even before `GetPassport` fills it.
            /// </summary>
            public sPassport( byte b )
            {
                AtomConfig      = new Utils.structAtomConfig(1);
                Sensor          = new Utils.structSensorUsage(1);
                Mipex           = new Utils.structMipexUsage(1);
            }

        }

        /// <summary>
        /// Holds a stream opened elsewhere; null until then, and closing it is the holder's job.
        /// </summary>
        public struct structFileDataLog
        {
            public FileStream fs;

            public structFileDataLog( byte b )
            {
                fs = null;
            }
        }

        /// <summary>
        /// Groups a log stream with its on/off flag and file name; the constructor leaves it
        /// closed, disabled and without a name.
        /// </summary>
        public struct structFileValueLog
        {
            public FileStream fs;
            public bool logOn;
            public string filename;

            public structFileValueLog( byte b )
            {
                fs = null;
                logOn = false;
                filename = null;
            }
        }

        /// <summary>
        /// Pairs a firmware file stream with a 16-bit check value, both empty or zero until set
        /// elsewhere.
        /// </summary>
        public struct structFileFirmware
        {
            public FileStream fs;
            public UInt16 crc;

            public structFileFirmware( byte b )
            {
                fs = null;
                crc = 0;
            }
        }

        /// <summary>
        /// Members start at 1, so `default(RECIEVE_FILE_MODE)`, which is 0, is not a named member.
        /// </summary>
        public enum RECIEVE_FILE_MODE
        {
            EXCEL = 1,
            RAW = 2
        }
        /////////////////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////////////////
        //  Списки
        public static List<string> listStatusMipex = new List<string>() 
        {
            "Инициализация модуля",
            "Рабочий цикл запущен",
            "Сервисный режим",
            "Признак наличия каких либо неисправностей",
            "Превышение сигнала",
            "Нет связи с ОУ",
            "Нет связи с датчиком температуры",
            "Нет связи с АЦП",
            "Питание 3.3В не в допуске",
            "Питание 5.0В не в допуске (внешнее)",
            "Питание нагревателя не в допуске",
            "Питание измерительного моста не в допуске",
            "Нет подключенного сенсора либо сенсор повреждён"
        };

        /// <summary>
        /// Sixteen entries, indexes 0 to 15. The first thirteen follow `StatusMessages` by
        /// position, index 14 is empty, and 15 has its own text; `listStatusMipex` above has only
        /// the first thirteen.
        /// </summary>
        public static List<string> listSensorStatus = new List<string>() 
        {
            "Инициализация модуля",
            "Рабочий цикл запущен",
            "Cервисный режим",
            "Признак наличия каких либо неисправностей",
            "Превышение сигнала",
            "Нет связи с ОУ",
            "Нет связи с датчиком температуры",
            "Нет связи с АЦП",
            "Питание 3.3В не в допуске",
            "Питание 5.0В не в допуске (внешнее)",
            "Питание нагревателя не в допуске",
            "Питание измерительного моста не в допуске",
            "Нет подключенного сенсора либо сенсор повреждён",
            "Проблемы с памятью AT25",
            "",
            "Питание ФИД включено"
        };

        /// <summary>
        /// Implicit values 0 to 12, the same count and order as the `listStatusMipex` texts, so a
        /// member's value can serve as an index there.
        /// </summary>
        public enum StatusMessages
        {
            STATUS_BIT_MAIN_INIT,              
            STATUS_BIT_MAIN_RUN,               
            STATUS_BIT_MAIN_MODE,              
            STATUS_BIT_MAIN_ERROR,             
            STATUS_BIT_ERROR_OVER,    
            STATUS_BIT_ERROR_LMP,    
            STATUS_BIT_ERROR_STLM,             
            STATUS_BIT_ERROR_ADS,              
            STATUS_BIT_ERROR_STU_3V,              
            STATUS_BIT_ERROR_STU_5V,              
            STATUS_BIT_ERROR_STU_HEAT,              
            STATUS_BIT_ERROR_STU_BRIDGE,              
            STATUS_BIT_NO_SENSOR,
        }

        /// <summary>
        /// Values 0 to 5 line up with the six entries of `listMode`.
        /// </summary>
        public enum eModeSensor
        {
            MODE_Sleep,
            MODE_2Lead,
            MODE_Standby,
            MODE_3Lead,
            MODE_Temp_Mess1,
            MODE_Temp_Mess2,
        }

        public enum eModeCalib
        {
            Нет,
            Подача_4мА,
            Подача_20мА,
            Калибровка_4мА,
            Калибровка_20мА,
            Подача_концентрации,   
            Подача_нуля,           
            Калибровка_концентрации,
            Калибровка_нуля,
            Тестирование_4мА,
            Тестирование_20мА,
            Тестирование_ХмА,
            Тестирование_Отмена,
            Подача_концентрации_FF,
            Калибровка_концентрации_FF,
            Ожидание
            
        }

        public enum eUnitsATOM
        {
            Об_Д,
            PPM,
            PPB,
            НКПР,
            mg_m3,
            mkg_m3,
        }

        public enum eGasType
        {
            Польз_Пеллистор,  
            Польз_Электрохимия,
            Польз_Кислород,    
            Газ_CH,          
            Газ_O2,          
            Газ_H2S,          
            Газ_NO,        
            Газ_NO2,       
            Газ_CL2,          
            Газ_NH3,
            Газ_CO,
            Газ_CO2
        }

        public enum eBiasSign
        {
            Negative,
            Positive
        }

        public enum eFET
        {
            Disabled,
            Enabled
        }

        public enum eBias
        {
            BIAS_0,
            BIAS_1,
            BIAS_2,
            BIAS_4,
            BIAS_6,
            BIAS_8,
            BIAS_10,
            BIAS_12,
            BIAS_14,
            BIAS_16,
            BIAS_18,
            BIAS_20,
            BIAS_22,
            BIAS_24
        }

        public enum eGain
        {
            GAIN_ExtR,
            GAIN_2_75k,
            GAIN_3_5k,
            GAIN_7k,
            GAIN_14k,
            GAIN_35k,
            GAIN_120k,
            GAIN_350k
        }

        public enum eRLoad
        {
            RLOAD_10R,
            RLOAD_33R,
            RLOAD_50R,
            RLOAD_100R
        }

        /// <summary>
        /// All twelve codes are distinct and below `0x20`, so they never collide with printable
        /// ASCII in `shortArrToAscii`. A tab (`0x09`) or form feed (`0x0C`) byte is therefore shown
        /// as a subscript digit, not passed through.
        /// </summary>
        public enum eSubscriptCode
        {
            SubscriptX   = 0x07,    // x
            SubscriptY   = 0x08,    // y
            Subscript0   = 0x1D,    // 0
            Subscript1   = 0x1C,    // 1
            Subscript2   = 0x0C,    // 2
            Subscript3   = 0x0E,    // 3
            Subscript4   = 0x09,    // 4
            Subscript5   = 0x10,    // 5
            Subscript6   = 0x14,    // 6
            Subscript7   = 0x15,    // 7
            Subscript8   = 0x17,    // 8
            Subscript9   = 0x1A,    // 9
        }
        
        /// <summary>
        /// Order matters: `shortArrToAscii` reads positions 0 to 11 by fixed index, x and y first
        /// and then digits 0 to 9.
        /// </summary>
        public static List<char> listSubscriptLetters = new List<char>() 
        {
            'x',
            'y',
            '₀',
            '₁',
            '₂',
            '₃',
            '₄',
            '₅',
            '₆',
            '₇',
            '₈',
            '₉',
        };

        /// <summary>
        /// Eighteen entries in an order unlike `eGasType`: index 5 here is "Cl₂" while `eGasType`
        /// value 5 is `Газ_H2S`. The two cannot be used interchangeably by index.
        /// </summary>
        public static List<string> listGasType = new List<string>() 
        {
            "Польз.",  
            "Польз.",  
            "Польз.",   
            "CxHy",          
            "O₂",    
            "Cl₂",         
            "CO",        
            "H₂S",          
            "NO₂",         
            "NO",      
            "SO₂",       
            "Cl",         
            "HN",           
            "NH₃",
            "CO₂",
            "Hx",
            "O₃",
            "O₂",
        };

        /// <summary>
        /// Sixteen texts, indexes 0 to 15, one per position of a 16-bit word.
        /// </summary>
        public static List<string> listStatus = new List<string>() 
        {
            "Всегда 0",                            
            "Порог 1",                             
            "Порог 2",                             
            "Отсутствует сенсор либо он повреждён",
            "Порог 3",                             
            "Превышение сигнала",                  
            "Идёт инициализация модуля",           
            "Режим 0 – рабочий, 1 - сервисный",    
            "Предупреждение",         
            "Нет связи с сенсором",     
            "Авария (проблемы с сенсором)",       
            "Не соответствует UID микроконтроллера",    
            "Не соответствует UID сенсора", 
            "DAC. Нет связи", 
            "DAC. Не устанавливается ток. Возможно обрыв линии",       
            "Признак наличия магнита",      
        };

        /// <summary>
        /// Implicit values 0 to 4 are used as bit indexes; `shortArrToAscii` tests bit 4
        /// (`isOptosense`) of `Program.DEVICE_DISABLE_FEATURES`.
        /// </summary>
        public enum eDisablesFields
        {
            DISABLE_20mA,
            DISABLE_Conc_mg,
            DISABLE_HiRange,
            DISABLE_Tables,
            isOptosense
        }

        /// <summary>
        /// The first six entries follow `eUnitsATOM` by position; indexes 6 to 9 give an empty
        /// string instead of throwing.
        /// </summary>
        public static List<string> listUnits = new List<string>() 
        {
            "%Об.д",
            "ppm",  
            "ppb", 
            "%НКПР",
            "мг/м3", 
            "мкг/м3",  
            "",  
            "",  
            "",  
            ""
        };

        /// <summary>
        /// Values run from 0 (`Отключен`) to 10 (`Пеллистор`) in declaration order, so inserting a
        /// member shifts every later value.
        /// </summary>
        public enum eSensorType
        {
            Отключен,
            Электрохимия,
            Электрохимия_O2,
            Cubic,
            Мипекс,  
            Фид,
            Smart_Cubic,
            Smart_Belead,
            Smart_Belead_BLRM,
            Smart_IRNET,
            Пеллистор,
        };

        public enum eZeroOffset
        {
            INTZ_20,
            INTZ_50,
            INTZ_67,
            INTZ_ByPass
        }

        /// <summary>
        /// Values 0 to 18 are implicit; the last three are fixed at 98, 99 and 100, so members
        /// added before `LED_ON` do not move them.
        /// </summary>
        public enum eCodeReport
        {
            READED_INPUT,
            CONNECTED,
            READED_CONFIG,
            WRITED_CONNECTION,
            WRITED_SERIAL,
            WRITED_PARAMS,
            WRITED_ALL,
            CHANGED_MODE,
            CAL_START_4mA,
            CAL_START_20mA,
            CAL_END_4mA,
            CAL_END_20mA,
            CAL_TEST_4mA,
            CAL_TEST_20mA,
            CAL_TEST_XmA,
            CAL_TEST_CANCEL,
            CAL_START_C,
            CAL_END_C,
            SAVE_UIDS,
            LED_ON = 98,
            LED_OFF = 99,
            FAILED = 100
        };

        public enum eVrefSource
        {
            REF_SRC_Int,
            REF_SRC_Ext
        }
        #region LMPx ( convert register to string )
        /// <summary>
        /// Eight texts, matching the eight `eGain` members by position.
        /// </summary>
        public static List<string> listKy = new List<string>() 
        {
            "External resistance (default)",
            "2.75k",           
            "3.5k",          
            "7k",          
            "14k",        
            "35k",         
            "120k",      
            "350k",  
        };

        /// <summary>
        /// Four texts matching `eRLoad` by position.
        /// </summary>
        public static List<string> listRn = new List<string>() 
        {
            "10R",
            "33R",   
            "50R",    
            "100R (default)",     
        };

        /// <summary>
        /// Fourteen texts matching the fourteen `eBias` members, including the uneven step from 1%
        /// to 2% and then 4%.
        /// </summary>
        public static List<string> listBias = new List<string>() 
        {
            "0% (default)",            
            "1%",           
            "2%",           
            "4%",           
            "6%",           
            "8%",           
            "10%",          
            "12%",          
            "14%",          
            "16%",          
            "18%", 
            "20%", 
            "22%",                 
            "24%",    
        };

        /// <summary>
        /// Four texts matching `eZeroOffset` by position, the last being the bypass choice.
        /// </summary>
        public static List<string> listIntZ = new List<string>() 
        {
            "20%",    
            "50%",    
            "67%",    
            "ByPass для O2"
        };

        /// <summary>
        /// Six texts matching `eModeSensor` by position.
        /// </summary>
        public static List<string> listMode = new List<string>() 
        {
            "Deep Sleep",
            "2-lead ground referred galvanic cell",
            "Standby",
            "3-lead amperometric cell",
            "Temperature measurement (TIA OFF)",
            "Temperature measurement (TIA ON)",
        };
        #endregion LMPx
        #region Registers Codes
        // Регистры
        public enum SecureCode
        {
            /// <summary>
            /// Several values appear under more than one name: `0xFACD` here and in
            /// `CODE_OPTION_SENSOR`, `0xBC53` in two members, and `0x2000` to `0x2006` in both LMP
            /// groups. For a shared value, `ToString()` may return either name.
            /// </summary>
            DEF_CODE_MODE_UNLOCK          = 0xFACD,     //  - Разблокировка сервисного режима
            DEF_CODE_MODE_LOCK            = 0x0000,     //  - Блокировка сервисного режима

            /// <summary>
            /// The `0` value of `DEF_CODE_MODE_LOCK` is also `default(SecureCode)`, so an unset
            /// variable of this type holds that member.
            /// </summary>
            CODE_CALIB_GAS_CONC_AC        = 0x64DE,
            CODE_MODE_INIT_MIPEX          = 0x939E,
            CODE_MODE_DIRECT_MIPEX        = 0xBC53,


        // Calibration LMPx
            CODE_LMP_SET_RLoad            = 0x2000,
            /// <summary>
            /// These seven values are repeated one-for-one by the `uc` group below, so either name
            /// sends the same number.
            /// </summary>
            CODE_LMP_SET_Gain             = 0x2001,
            CODE_LMP_SET_Bias             = 0x2002,
            CODE_LMP_SET_BiasSign         = 0x2003,
            CODE_LMP_SET_IntZ             = 0x2004,
            CODE_LMP_SET_Source           = 0x2005,
            CODE_LMP_SET_FET              = 0x2006,

            CODE_CALIB_GAS_ZERO           = 0x185D,
            CODE_CALIB_GAS_CONC           = 0x64C4,
            CODE_CALIB_Iout_4mA           = 0x5530,
            CODE_CALIB_Iout_20mA          = 0x55C3,
            CODE_CALIB_Iout_Test          = 0x3535,
            CODE_CALIB_SAVE               = 0x7294,
    // Calibration UIDs
            CODE_OPTION_SENSOR            = 0xFACD,
            CODE_DIRECT_PORT              = 0xBC53,
            CODE_CALIB_SAVE_UID_M         = 0x1285,
            CODE_CALIB_SAVE_UID_S         = 0xBF38,
            CODE_CALIB_SAVE_UID_A         = 0x7A47,

        // Calibration table
            CODE_LMP_SET_ucRLoad            = 0x2000,
            /// <summary>
            /// The group repeats the earlier LMP values and adds `CODE_LMP_SET_ucMode` at `0x2007`,
            /// which has no counterpart above.
            /// </summary>
            CODE_LMP_SET_ucGain             = 0x2001,
            CODE_LMP_SET_ucBias             = 0x2002,
            CODE_LMP_SET_ucBiasSign         = 0x2003,
            CODE_LMP_SET_ucIntZ             = 0x2004,
            CODE_LMP_SET_ucSource           = 0x2005,
            CODE_LMP_SET_ucFET              = 0x2006,
            CODE_LMP_SET_ucMode             = 0x2007,
    // time
            CODE_MOTOHOURS_RESET          = 0x0770,

            CODE_MANUAL_HEAT              = 0x7EED,

            CODE_SET_SERIAL_NUMBER        = 0xB0A0,

            /// <summary>
            /// The table codes come in pairs that share a high byte within each table, such as
            /// `0x5580` and `0x558F` for the zero table and `0x6580` and `0x658F` for the
            /// concentration table.
            /// </summary>
            CODE_CALIB_tTAB_Z_SAVE        = 0x3DAF,          // (сброс)
            CODE_CALIB_tTAB_Z_PUT         = 0x5580,          // (добавить температурную точку)
            CODE_CALIB_tTAB_Z_CLR         = 0x558F,          // (очистить таблицу)
            CODE_CALIB_tTAB_C_SAVE        = 0x3D59,          // (сброс)
            CODE_CALIB_tTAB_C_PUT         = 0x6580,          // (добавить температурную точку)
            CODE_CALIB_tTAB_C_CLR         = 0x658F,          // (очистить таблицу)

            /// <summary>
            /// The last member has no trailing comma; a new code added after it needs one first.
            /// </summary>
            CODE_LINEAR_ADD               = 0x2508,       // Добавить точку
            CODE_LINEAR_CLEAR             = 0xDEAD,     // Очистить точки
            CODE_LINEAR_SAVE              = 0x7AB1      // Сохранить
        }
        #endregion Registers Codes
    }
}
