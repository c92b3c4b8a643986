/*
 * Reads and writes a gas detector's configuration, live measurements, name tables and correction
 * tables over Modbus through Program.hConnection and the Modbus helper. Each public method opens
 * the port, performs one or more register reads or writes against Program.MODBUS_ADDRESS, and
 * closes the port again in a finally block. Reads decode the shared static buffer aReadedRegs into
 * the ref structs the caller passes, and writes pack caller values into aReadedRegs or a local
 * array first. When the address is the broadcast value 0, failed transfers are swallowed because
 * no device replies. Optional register blocks that fail set bits in
 * Program.DEVICE_DISABLE_FEATURES instead of throwing, and several writes go to register 12 in
 * timed sequences that end with 0.
 */
using System;
using System.Threading;
using ModbusLib;

namespace AtomConfigurator
{
    /// <summary>
    /// Работа с modbus.
    /// </summary>
    public static class ModbusOperations
    {
        /// <summary>
        /// Буфер для временного чтения с порта modbus.
        /// </summary>
        private static ushort[] aReadedRegs;

        /// <summary>Широковещательный адрес modbus.</summary>
        public const byte BROADCAST_ADDRESS = 0;

        /// <summary>
        /// Чтение конфигурационной информации с порта modbus.
        /// </summary>
        /// <param name="sCurrentValues">Выходные параметры, структура данных о конфигурации датчика.</param>
        public static void readConfigValues(ref Utils.structAtomConfig sCurrentValues)
        {

            // The outer try exists so that the finally below closes the port on every path,
            // including a rethrown read failure; its catch only rethrows.
            try
            {
                // The port is opened and closed inside this method, so the caller does not need to
                // hold it open. The same holds for every method in this class.
                Program.hConnection.OpenPort();

                //---ID, номер порта, адрес и скорость, состояние датчика, настройки... 16-ти битные, Holding Регистры---
                try
                {
                    // One request fetches 48 holding registers starting at register 0. Array index
                    // k below is register k, so indexes 0..47 map one-to-one to register numbers.
                    aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 0, 48);
                }
                catch (Exception)
                {
                    // With the broadcast address no device replies, so the failed read is ignored
                    // and nothing left from an earlier read is decoded. For any other address the
                    // failure goes to the caller.
                    aReadedRegs = null;
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                // The buffer is null only when the broadcast read failed and was swallowed. In
                // that case every field of this block keeps the value the caller passed in.
                if (aReadedRegs != null)
                {
                    // Each register is copied as a raw 16-bit value, with no scaling, range check
                    // or bit splitting in this block.
                    sCurrentValues.Config_ID = aReadedRegs[0];                          // 0    чтение
                    sCurrentValues.Config_RS_AddressAndSpeed = aReadedRegs[1];// 1    запись код 01 и код 10
                    sCurrentValues.Config_HART_Address = aReadedRegs[2];				// 2    запись код 01 и код 10
                    sCurrentValues.Config_State = aReadedRegs[3];						// 3    чтение и запись 08,09
                    sCurrentValues.Config_Settings = aReadedRegs[4];					// 4    запись 01
                    sCurrentValues.Config_ValueLow = aReadedRegs[5];					// 5    запись 01 и  08,09 (не работает)

                    sCurrentValues.Config_ValueHigh = aReadedRegs[6];					// 6    запись 01 и  08,09(не работает)
                    sCurrentValues.Config_Limit1 = aReadedRegs[7];						// 7
                    sCurrentValues.Config_Limit2 = aReadedRegs[8];						// 8
                    sCurrentValues.Config_Histerezis = aReadedRegs[9];					// 9
                    sCurrentValues.Config_TimeLimit = aReadedRegs[10];					// 10
                    sCurrentValues.Config_TimeReset = aReadedRegs[11];					// 11
                    sCurrentValues.Config_Calib_Mode = aReadedRegs[12];				// 12
                    sCurrentValues.Config_Calib_Conc = aReadedRegs[13];				// 13
                    sCurrentValues.Config_Calib_MagnetConc = aReadedRegs[14];	// 14
                    sCurrentValues.Config_Iout_Init = aReadedRegs[15];					// 15
                    sCurrentValues.Config_Iout_Service = aReadedRegs[16];			// 16
                    sCurrentValues.Config_Iout_Measure = aReadedRegs[17];			// 17
                    sCurrentValues.Config_DeadZone = aReadedRegs[18];					// 18
                    sCurrentValues.Config_KoeffScale = aReadedRegs[19];				// 19
                    sCurrentValues.Config_Serial_Hi = aReadedRegs[20];			// 20   запись код 10
                    sCurrentValues.Config_Serial_Lo = aReadedRegs[21];			// 21   запись код 10,  Управление режимом 45216

                    // The index jumps from 21 to 24, so registers 22 and 23 are fetched but not
                    // stored in any field.
                    sCurrentValues.Config_KoeffScale_Sensor = aReadedRegs[24];// 24 коэффициент шкалы сенсора
                    sCurrentValues.Config_ADC_Lo = aReadedRegs[25];
                    sCurrentValues.Config_ADC_Hi = aReadedRegs[26];
                    sCurrentValues.Config_SensorType = aReadedRegs[27];
                    sCurrentValues.Config_Ky_Rn = aReadedRegs[28];
                    sCurrentValues.Config_Bias = aReadedRegs[29];
                    sCurrentValues.Config_Source_IntZ = aReadedRegs[30];
                    sCurrentValues.Config_Mode_FET = aReadedRegs[31];

                    // Config_GasName must already be an array of at least 8 elements. This code
                    // writes its elements and never allocates it, so a null array throws a
                    // NullReferenceException that reaches the caller.
                    sCurrentValues.Config_GasName[0] = aReadedRegs[32];       //32-39       наименование газа
                    sCurrentValues.Config_GasName[1] = aReadedRegs[33];
                    sCurrentValues.Config_GasName[2] = aReadedRegs[34];
                    sCurrentValues.Config_GasName[3] = aReadedRegs[35];
                    sCurrentValues.Config_GasName[4] = aReadedRegs[36];
                    sCurrentValues.Config_GasName[5] = aReadedRegs[37];
                    sCurrentValues.Config_GasName[6] = aReadedRegs[38];
                    sCurrentValues.Config_GasName[7] = aReadedRegs[39];

                    // Config_About has the same precondition: it must be allocated with at least 8
                    // elements before this call.
                    sCurrentValues.Config_About[0] = aReadedRegs[40];	       //40-47       Версия и тд...
                    sCurrentValues.Config_About[1] = aReadedRegs[41];
                    sCurrentValues.Config_About[2] = aReadedRegs[42];
                    sCurrentValues.Config_About[3] = aReadedRegs[43];
                    sCurrentValues.Config_About[4] = aReadedRegs[44];
                    sCurrentValues.Config_About[5] = aReadedRegs[45];
                    sCurrentValues.Config_About[6] = aReadedRegs[46];
                    sCurrentValues.Config_About[7] = aReadedRegs[47];			// 47
                }
                //---Канал выдачи концентрации газа, условия работы режима, 2*16битные и 7*8битных, Holding Регистры---
                try
                {
                    // The second block covers holding registers 112..116, and index k is register
                    // 112+k. Any exception in this try, whether from the read or from decoding,
                    // goes to the catch below and is never rethrown, even for a non-broadcast
                    // address.
                    aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 112, 5);
                    // Only the low byte of register 112 is kept as the channel address. The upper
                    // byte is masked off.
                    sCurrentValues.Config_ChannelAddress               = (ushort)((aReadedRegs[0] & 0xFF));              // 112  112[7]-[0]
                    // The 32-bit value is built from register 114 (index 2) as the high word and
                    // register 113 (index 1) as the low word. For example, [1]=0x0010 and
                    // [2]=0x0002 give 0x00020010 = 131088. writeHoldValues splits it back in the
                    // same order.
                    sCurrentValues.Config_Point20mA                    = (int)(aReadedRegs[2] << 16) + aReadedRegs[1]; // 113	112[15]-[8], 113[15]-[0]  2 регистра

                    // Register 116 (index 4) is a bit field: bits 0-1 are the current output type
                    // and bits 4-5 are the output channel. For example, 0x0021 gives type 1 and
                    // channel 2.
                    sCurrentValues.Config_IoutType                     = (ushort)((aReadedRegs[4]) & 0x0003);                  // 114	114[1]-[0]
                    sCurrentValues.Config_IoutChannel                  = (ushort)((aReadedRegs[4] >> 4) & 0x0003);              // 114	114[5]-[4] 
                    // Register 115 (index 3) is accepted as the channel count only if it lies in
                    // 1..4. A value of 0, or anything above 4 such as 7, is replaced by 1.
                    if ((aReadedRegs[3] >= 1) && (aReadedRegs[3] <= 4))
                        sCurrentValues.Config_NumberOfChannels = aReadedRegs[3];                // 115	115[15]-[0]. Допустимый диапазон 1..4
                    else
                        sCurrentValues.Config_NumberOfChannels = 1;
                }
                catch (Exception)
                {
                    // After a failure in the 112 block, fields not assigned before the exception
                    // keep their previous values, and two feature groups are flagged as disabled.
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_20mA, 1);	// выводим из работы переменные удаленных устройств Канал, Выбор токового выхода, Выбор канала для тока выхода
                    // setBit is called with value 1, and no method in this class ever clears a bit
                    // in DEVICE_DISABLE_FEATURES. Once a group is flagged here, it stays flagged
                    // for later calls.
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_HiRange, 1);	// выводим из работы переменные удаленных устройств 4-х каналов
                }

                
                //-------------------Limit3, полезно для узнания какого мама доступен интерфейс limit3----------------
                try
                {
                    // Holding registers 125..127 hold the Limit3 enable word, the Limit3 value and
                    // its parameter. These are the same three registers that writeHoldValues
                    // writes together.
                    aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 125, 3);
                    sCurrentValues.Config_Limit3_enable                = aReadedRegs[0];        // 125
                    sCurrentValues.Config_Limit3                       = aReadedRegs[1];            // 126 канал выдачи концентрации G 
                    sCurrentValues.Config_Limit3_param                 = aReadedRegs[2];         // 127 канал выдачи концентрации Config_Iout_Measure
                }
                catch (Exception)
                {
                    // If the read fails, all three fields are zeroed. A zero enable word is the
                    // disabled state, the same one writeHoldValues writes when Limit3 is off, and
                    // no disable bit is set.
                    sCurrentValues.Config_Limit3_enable                = 0;        // 125
                    sCurrentValues.Config_Limit3                       = 0;            // 126 канал выдачи концентрации G 
                    sCurrentValues.Config_Limit3_param                 = 0;         // 127 канал выдачи концентрации Config_Iout_Measure
                }
                //--------------химическое имя и работа инфоканала-------------
                try
                {
                    // Twelve holding registers 148..159 are read: 148-155 hold the info-channel
                    // gas name, 156 holds packed flags, 157 the coefficient, 158 the mg switch
                    // flag and 159 its value. writeInfoChanAndSwitchToMgParam writes the same
                    // block.
                    aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 148, 12);

                    // The eight name registers are copied raw, with no character decoding here.
                    // Config_InfoChan_GazName must be allocated with at least 8 elements.
                    sCurrentValues.Config_InfoChan_GazName[0]         = aReadedRegs[0];//148-155   Инфоканал имя газа
                    sCurrentValues.Config_InfoChan_GazName[1]         = aReadedRegs[1];
                    sCurrentValues.Config_InfoChan_GazName[2]         = aReadedRegs[2];
                    sCurrentValues.Config_InfoChan_GazName[3]         = aReadedRegs[3];
                    sCurrentValues.Config_InfoChan_GazName[4]         = aReadedRegs[4];
                    sCurrentValues.Config_InfoChan_GazName[5]         = aReadedRegs[5];
                    sCurrentValues.Config_InfoChan_GazName[6]         = aReadedRegs[6];
                    sCurrentValues.Config_InfoChan_GazName[7]         = aReadedRegs[7];

                    // Register 156 packs three fields: bit 0 is Enable, bits 8-9 are Diskreet and
                    // bits 12-13 are DiskreetDisplay. For example, 0x2101 gives Enable 1, Diskreet
                    // 1 and DiskreetDisplay 2.
                    sCurrentValues.Config_InfoChan_Enable             =(ushort)( aReadedRegs[8]       & 0b0001);
                    sCurrentValues.Config_InfoChan_Diskreet           =(ushort)((aReadedRegs[8] >> 8 )& 0x0003);
                    sCurrentValues.Config_InfoChan_DiskreetDisplay    =(ushort)((aReadedRegs[8] >> 12)& 0x0003);    
                    sCurrentValues.Config_InfoChan_koef               = aReadedRegs[9];

                    // Only bit 0 of register 158 is kept as the mg switch flag. The other bits are
                    // masked away.
                    sCurrentValues.Config_SwitchToMg_Enable           = (ushort)(aReadedRegs[10] & 0b0001);
                    sCurrentValues.Config_SwitchToMg_Value            = aReadedRegs[11];          // значения в /мг
                }
                catch (Exception)
                {
                    // On failure only the name, Enable and koef are reset to zero. Diskreet,
                    // DiskreetDisplay and both SwitchToMg fields keep whatever value they held
                    // before the call.
                    sCurrentValues.Config_InfoChan_GazName[0] = 0;
                    sCurrentValues.Config_InfoChan_GazName[1] = 0;
                    sCurrentValues.Config_InfoChan_GazName[2] = 0;
                    sCurrentValues.Config_InfoChan_GazName[3] = 0;
                    sCurrentValues.Config_InfoChan_GazName[4] = 0;
                    sCurrentValues.Config_InfoChan_GazName[5] = 0;
                    sCurrentValues.Config_InfoChan_GazName[6] = 0;
                    sCurrentValues.Config_InfoChan_GazName[7] = 0;

                    sCurrentValues.Config_InfoChan_Enable     = 0;
                    sCurrentValues.Config_InfoChan_koef       = 0;
                }
                // This explicit close on the success path is followed by the close in finally, so
                // ClosePort runs twice. The class relies on ClosePort tolerating a port that is
                // already closed.
                Program.hConnection.ClosePort();                
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace. The exception still passes through
                // finally, which closes the port.
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Читать входные параметры устройства и датчика.
        /// </summary>
        /// <param name="sCurrentValues">Параметры устройства.</param>
        /// <param name="sCurrentSensor">Параметры датчика.</param>
        /// <param name="sCurrentMipex">Параметры мипекса.</param>
        public static void readInputValues(ref Utils.structAtomConfig sCurrentValues, ref Utils.structSensorUsage sCurrentSensor, ref Utils.structMipexUsage sCurrentMipex)
        {
            // The outer try/finally closes the port whatever happens. The inner blocks decide
            // which failures reach the caller.
            try
            {
                Program.hConnection.OpenPort();
                try
                {
                    // Eighty input registers are read starting at 256, and array index k is input
                    // register 256+k.
                    aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, 256, 80);
                }
                catch (Exception)
                {
                    // This follows the same broadcast rule as readConfigValues: the buffer is
                    // nulled so no stale data is decoded, and the exception is rethrown unless the
                    // address is 0.
                    aReadedRegs = null;
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                // The port is closed right after the main read, so decoding and logging run with
                // it closed. The second block below reopens it.
                Program.hConnection.ClosePort();

                // A null buffer, after a swallowed broadcast failure, skips both the decoding and
                // the log call.
                if (aReadedRegs != null)
                {
                    // Register 256 (index 0) fills both Input_DeviceID and Input_Channel.
                    // readHWInfo also reads register 256 on its own.
                    sCurrentValues.Input_DeviceID = aReadedRegs[0];	        	// 0
                    sCurrentValues.Input_Channel = aReadedRegs[0];	        	// 0
                    sCurrentValues.Input_Serial_Hi = aReadedRegs[1];						// 1
                    sCurrentValues.Input_Serial_Lo = aReadedRegs[2];						// 2
                    sCurrentValues.Input_Version_Software = aReadedRegs[3]; 	  	// 3
                    sCurrentValues.Input_Version_Build = aReadedRegs[4];				// 4
                    sCurrentValues.Input_I_out = aReadedRegs[5];						// 5
                    sCurrentValues.Input_State_Lo = aReadedRegs[6];	        			// 6
                    sCurrentValues.Input_State_Hi = aReadedRegs[7];	        			// 7
                    // The two temperature registers are cast to short bit for bit, so they are
                    // read as signed values. For example, 0xFFF6 becomes -10.
                    sCurrentValues.Input_Temp = (short)aReadedRegs[8];					// 8
                    sCurrentValues.Input_Sensor_Temp = (short)aReadedRegs[9];		// 9
                    sCurrentValues.Input_Sensor_Type = aReadedRegs[10];					// 10
                    sCurrentValues.Input_Sensor_Conc = aReadedRegs[11];					// 11
                    sCurrentValues.Input_Sensor_State = aReadedRegs[12];				// 12
                    sCurrentValues.Input_Sensor_Version_Software = aReadedRegs[13];										// 13
                    sCurrentValues.Input_Sensor_Version_Build = aReadedRegs[14];		// 14
                    sCurrentValues.Input_Sensor_LevelConnect = aReadedRegs[15];			// 15
                    sCurrentValues.Input_Sensor_Unit       = aReadedRegs[18];           //  18 - Единица измерения концентрации
                    sCurrentValues.Input_Conc = aReadedRegs[16];                  // 16 -- Регистр концентрации
                    sCurrentValues.Input_U_3V = aReadedRegs[17];                  // 17 -- Регистр напрожения 3В
                    sCurrentValues.Input_Sensor_Unit   = aReadedRegs[18];	        //  18
                    sCurrentValues.Input_U_heat = aReadedRegs[19];		            //  19
                    sCurrentValues.Input_I_out_A = aReadedRegs[20];		                // 20
                    sCurrentValues.Input_U_out_V = aReadedRegs[21];	        			// 21                    

                    //22-24 не заполнены

                    sCurrentValues.Input_DAC_Status = aReadedRegs[25];                                // 25
                    sCurrentValues.Input_Iout_4mA_Value = aReadedRegs[26];	      //26  Фактическое значение выходного токового сигнала (4-20мА), оценка концентрации. В мкА.
                    sCurrentValues.Input_Iout_4mA_DAC = aReadedRegs[27];      //27  Код ЦАП установится в это значение на выходе токового сигнала (4-20мА)
                    sCurrentValues.Input_Iout_4mA_ADC = aReadedRegs[28];      //28  Код АЦП соответствующий фактическому выходному токовому сигналу (4-20мА)
                    sCurrentValues.Input_Iout_20mA_Value = aReadedRegs[29];   //29  Фактическое значение выходного токового сигнала (4-20мА), оценка концентрации. В мкА.
                    sCurrentValues.Input_Iout_20mA_DAC = aReadedRegs[30];     //30  Код ЦАП установится в это значение на выходе токового сигнала (4-20мА)
                    sCurrentValues.Input_Iout_20mA_ADC = aReadedRegs[31];     //31  Код АЦП соответвующий фактическому выходному глковому сигналу (4-20мА)

                    // The layout continues by range: indexes 32-47 go to the sensor struct, 48-73
                    // to the Mipex struct, 74-77 are not stored, and 78-79 are gas numbers.
                    sCurrentSensor.Value = aReadedRegs[32];            //32  Значение первого датчика концентрации   
                    sCurrentSensor.State = aReadedRegs[33];            //33  Состояние сенсора
                    sCurrentSensor.Temp = aReadedRegs[34];             //34  Температура сенсора по 1-ой шине
                    sCurrentSensor.U_3V = aReadedRegs[35];             //35  3.0 В
                    sCurrentSensor.U_5V = aReadedRegs[36];             //36  5.0 В
                    sCurrentSensor.U_Sens = aReadedRegs[37];           //37  Напряжение датчика[16 - 17x16 - 18](мВ) = [37] z 64
                    sCurrentSensor.U_Bridge1 = aReadedRegs[38];         //38  Напряжение моста[29] [16 - 17x16 - 29](мВ)
                    sCurrentSensor.U_Bridge2 = aReadedRegs[39];        //39  (мВ)
                    sCurrentSensor.U_Pellistor = aReadedRegs[40];      //40  Знач sense -датчика(мВ)
                    sCurrentSensor.U_Heat = aReadedRegs[41];           //41  Знач heat - датчика(мВ)
                    // The raw ADC value is kept as two separate 16-bit words, low and high, and is
                    // not combined into one number here.
                    sCurrentSensor.ADC_Lo = aReadedRegs[42];           //42  Сырое значение АЦП 16 bit(младшие)
                    sCurrentSensor.ADC_Hi = aReadedRegs[43];           //43  Сырое значение АЦП 16 bit(старшие)
                    sCurrentSensor.Work_Time1 = aReadedRegs[44];       //44  Начальное время(сек)
                    sCurrentSensor.Work_Time2 = aReadedRegs[45];       //45  Конечное время(сек)
                    sCurrentSensor.Work_Conc1 = aReadedRegs[46];       //46  Нач концентрация
                    sCurrentSensor.Work_Conc2 = aReadedRegs[47];       //47  КОН концентрация

                    // Mipex values are stored raw. The scaling named in the register comments,
                    // such as ×100 for temperature and ×10 for concentration, is not undone here.
                    sCurrentMipex.Termo = aReadedRegs[48];   //48 Телттература мипекса умноженная на 100
                    sCurrentMipex.St    = aReadedRegs[49];   //49 Ток накала, Значение тока накала упраляющего светодиода. Это значение опеределяется автоматически, обеспечивая постоянные илучения излучения светодиода
                    sCurrentMipex.Us    = aReadedRegs[50];   //50 Сигнал со шсификатора S
                    sCurrentMipex.Uref  = aReadedRegs[51];   //51 Опорное напряжение УРС
                    sCurrentMipex.S     = aReadedRegs[52];   //52 Значение сигнала
                    sCurrentMipex.Stz   = aReadedRegs[53];   //53 СТЗ
                    sCurrentMipex.Stzkt = aReadedRegs[54];   //54 СТЗКТ = 32768 * ((S – KH * NFR) / Uref)
                    sCurrentMipex.Conc1 = aReadedRegs[55];   //55 Концентрация, ppm
                    sCurrentMipex.Conc  = aReadedRegs[56];   //56 Концентрация, умноженная на 10, ppm
                    sCurrentMipex.Status = aReadedRegs[57];  //57 Слово состояния (см. таблицу)
                    // Serial, Type and Ver_SW must already be arrays of at least 4, 3 and 6
                    // elements. This code only writes their elements.
                    sCurrentMipex.Serial[0] = aReadedRegs[58];   //58-61 Серийный номер индикатора
                    sCurrentMipex.Serial[1] = aReadedRegs[59];   
                    sCurrentMipex.Serial[2] = aReadedRegs[60];   
                    sCurrentMipex.Serial[3] = aReadedRegs[61];   
                    sCurrentMipex.Character = aReadedRegs[62];  //62 Ограничения индикатора
                    sCurrentMipex.Type[0] = aReadedRegs[63];    //63,64,65 Тип индикатора
                    sCurrentMipex.Type[1] = aReadedRegs[64]; 
                    sCurrentMipex.Type[2] = aReadedRegs[65]; 
                    sCurrentMipex.Ver_SW[0] = aReadedRegs[66]; //66-71 Версия ПО индикатора
                    sCurrentMipex.Ver_SW[1] = aReadedRegs[67];
                    sCurrentMipex.Ver_SW[2] = aReadedRegs[68];
                    sCurrentMipex.Ver_SW[3] = aReadedRegs[69];
                    sCurrentMipex.Ver_SW[4] = aReadedRegs[70];
                    sCurrentMipex.Ver_SW[5] = aReadedRegs[71];
                    sCurrentMipex.Serial_Hi = aReadedRegs[72];  //72-73 Серийный номер сигнализатра
                    sCurrentMipex.Serial_Lo = aReadedRegs[73];

                    // Indexes 78 and 79 are input registers 334 and 335.
                    sCurrentValues.GazNum        = aReadedRegs[78];// 78                                    
                    sCurrentValues.GazNumOsnovn = aReadedRegs[79];// 79

                    // The log call runs only after a successful main read, once all three structs
                    // hold the new values, and it receives them by ref.
                    Program.writeValuesLog(ref sCurrentValues,ref sCurrentSensor,ref sCurrentMipex);

                }
                // In the second block, any failure, whatever the address, is turned into the
                // DISABLE_Conc_mg feature bit instead of an exception.
                try
                {
                    // The port must be reopened here because it was closed right after the main
                    // read.
                    Program.hConnection.OpenPort();
                    // Input, мг/м3

                    aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 115, 3);
                    // Holding registers 115..117 hold the mg concentration low word, the high
                    // word, and the second unit. Register 117 is the one writeUnit2 writes.
                    sCurrentValues.Input_Conc_mg_Lo              = aReadedRegs[0];                   //115
                    sCurrentValues.Input_Conc_mg_Hi              = aReadedRegs[1];                   //116
                    sCurrentValues.Config_Unit_2                 = aReadedRegs[2];                     //117


                    // A single input register, 351, is read on the same open port and gives the
                    // discrete output state.
                    aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, 351, 1);
                    sCurrentSensor.Diskret                       = aReadedRegs[0];                      // Диcкретный выход

                    // The port is closed here on success, and both finally blocks then close it
                    // again.
                    Program.hConnection.ClosePort();
                }
                catch (Exception)
                {
                    // If only the 351 read fails, the three fields from registers 115..117 have
                    // already been updated, and only Diskret keeps its previous value.
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Conc_mg, 1);	// выводим из работы переменные мг и дискретного выхода
                }
                finally
                {
                    Program.hConnection.ClosePort();
                }
            }
            catch (Exception)
            {
                // Only a non-broadcast failure of the main read can reach this catch, because the
                // second block swallows its own errors.
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Читать таблицу значений единиц измерения из устройства по modbus.
        /// </summary>
        /// <param name="sCurrentValues">Выходной параметр, структура данных об единицах измерения.</param>
        public static void readUnitsTable(ref Utils.structAtomConfig sCurrentValues)
        {
            try
            {
                // The port is opened before the single nine-register read below.
                Program.hConnection.OpenPort();
                //---Единицы измерения, 9*16битных, Holding Регистры---
                aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 128, 9);

                // The nine holding registers from 128 hold six unit coefficients (128-133)
                // followed by three diskret words (134-136). writeUnitsTable writes back exactly
                // this layout.
                for (ushort i = 0; i < 6; i++)
                {
                    // UnitKoef must be allocated with at least 6 elements. The loop index i is the
                    // offset from register 128.
                    sCurrentValues.UnitKoef[i] = aReadedRegs[i];                               // 128-133   Data
                }
                // Registers 134..136 are stored raw, one 16-bit word per field.
                sCurrentValues.diskret_1_2 = aReadedRegs[6];                                   // 134
                sCurrentValues.diskret_3_4 = aReadedRegs[7];                                   // 135
                sCurrentValues.diskret_5_6 = aReadedRegs[8];                                   // 136
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                // Every failure is absorbed here and never rethrown. For a real address it sets
                // DISABLE_Tables; in broadcast mode it does nothing. Fields assigned before the
                // failure keep their new values.
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);	// выводим из работы переменные удаленных устройств лимитов, единиц измерения и имени газа
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Читать таблицу имен газов из устройства по modbus.
        /// </summary>
        /// <param name="sCurrentValues">Выходной параметр, структура данных об имени газов.</param>
        public static void readGazTable(ref Utils.structAtomConfig sCurrentValues)
        {
            try
            {
                // The table is read with the port opened once for all four requests.
                Program.hConnection.OpenPort();
                //---Таблица имен газов, 4*64 16битных, Input Регистры---
                for (ushort block = 0; block < 4; block++)
                {
                    // The gas-name table spans input registers 384..639 and is read in four
                    // requests of 64 registers, starting at 384, 448, 512 and 576.
                    aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, (ushort)(384 + block * 64), 64);

                    // Each 64-register block holds 8 names of 8 registers each, so the four blocks
                    // fill 32 rows. Config_GasNameTable must be at least [32, 8].
                    for (int i = 0; i < 8; i++)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            // Register i*8+j of the block goes to row i+block*8, column j. For
                            // example, block 2, i=3, j=5 gives row 19, column 5, filled from
                            // register 384+128+29 = 541.
                            sCurrentValues.Config_GasNameTable[i + block * 8, j] = aReadedRegs[i * 8 + j];       // 384-639 Data
                        }
                    }
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception) 
            {
                // If block n fails, rows from earlier blocks keep the new data and later rows keep
                // the old data. The shared DISABLE_Tables bit is set unless the address is
                // broadcast.
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    Program.DEVICE_DISABLE_FEATURES     = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);	// выводим из работы переменные удаленных устройств лимитов, единиц измерения и имени газа
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }


        /// <summary>
        /// Чтение ValueHighMeausure настройки верхней границы шкалы, мамсимальной измеряемой концентрации газа датчика.
        /// </summary>
        /// <param name="sCurrentValues">Выходной параметр, структура данных о конфигурации датчика.</param>
        public static void readValueHighMeausure_readLimit3Enable(ref Utils.structAtomConfig sCurrentValues)
        {
            try
            {
                // Four consecutive holding registers are read: 122 is written by
                // writeValueHighMeausure together with 123, 124 by writeFilterParam, and 125 by
                // writeLimit3_enable.
                Program.hConnection.OpenPort();
                //122 ValueHighMeausure, 123 MeausureOptions, 124 FilterParam,  125  Limit3_enable

                aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 122, 4);
                sCurrentValues.ValueHighMeausure = aReadedRegs[0];       // 122 
                sCurrentValues.MeausureOptions   = aReadedRegs[1];       // 123 
                sCurrentValues.FilterParam       = aReadedRegs[2];       // 124 
                sCurrentValues.Config_Limit3_enable = aReadedRegs[3];    // 125
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                // A failure here sets the same DISABLE_Tables bit as the table reads and is never
                // rethrown.
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);	// выводим из работы переменные удаленных устройств лимитов, единиц измерения и имени газа
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }


        /// <summary>
        /// Чтение CorrectTable_Z таблицы коректировки от нуля.
        /// </summary>
        /// <param name="sCurrentValues">Выходной параметр, структура данных о конфигурации датчика.</param>
        public static void readCorrectTable_Z(ref Utils.structAtomConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();
                //48...63 CorrectTable_TempZero

                aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 48, 16);
                // The struct gets the array reference itself, not a copy. Every method in this
                // class assigns aReadedRegs a new array before writing elements into it, so the
                // stored array is not overwritten by this class.
                sCurrentValues.CorrectTable_TempZero = aReadedRegs;
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);	// выводим из работы переменные удаленных устройств лимитов, единиц измерения и имени газа 
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Чтение CorrectTable_C таблицы коректировки концентрации.
        /// </summary>
        /// <param name="sCurrentValues">Выходной параметр, структура данных о конфигурации датчика.</param>
        public static void readCorrectTable_C(ref Utils.structAtomConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();
                //64...79 CorrectTable_TempConc

                aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 64, 16);
                // Registers 64..79 are stored by reference, under the same rules as the
                // zero-correction table. The length of 16 matches writeCorrectTable_C.
                sCurrentValues.CorrectTable_TempConc = aReadedRegs;
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);	// выводим из работы переменные удаленных устройств лимитов, единиц измерения и имени газа 
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Чтение CorrectTable_L таблицы линиаризации.
        /// </summary>
        /// <param name="sCurrentValues">Выходной параметр, структура данных о конфигурации датчика.</param>
        public static void readCorrectTable_L(ref Utils.structAtomConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();
                //80...111 CorrectTable_Linear

                aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 80, 32);
                // The linearisation table is 32 registers, 80..111, stored by reference.
                // writeCorrectTable_L requires exactly 32 values.
                sCurrentValues.CorrectTable_Linear = aReadedRegs;

                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);	// выводим из работы переменные удаленных устройств лимитов, единиц измерения и имени газа 
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Записать таблицу значений единиц измерения в устройство по modbus.
        /// </summary>
        /// <param name="arr_table">Входной параметр, таблица значений единиц измерения.</param>
        public static void writeUnitsTable(ushort[] arr_table)
        {
            try
            {
                // The length check runs before the port is opened. A table of any other length,
                // for example 8, throws an Exception that names the length and goes to the caller
                // even in broadcast mode.
                if (arr_table.Length != 9)
                    throw new Exception("Длина таблицы units не совпадает (" + arr_table.Length.ToString() + ")");

                Program.hConnection.OpenPort();
                try
                {
                    // All nine values go to registers 128..136 in one request, in the order
                    // readUnitsTable decodes them.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 128, arr_table);
                }
                catch (Exception)
                {
                    // A failed write to the broadcast address is ignored, and any other failure
                    // goes to the caller.
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// безопасная запись Unit (Единиц измерения).
        /// </summary>
        /// <param name="unit">ushort - сделан такой тип для того чтобы передавать величину в регистр modbus</param>
        public static void writeUnit(ushort unit)
        {
            try
            {
                Program.hConnection.OpenPort();
                try
                {
                    // A single value is written to holding register 4, which readConfigValues
                    // reads back as Config_Settings.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 4, new ushort[] { unit });
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// безопасная запись Unit (Единиц измерения) номер два.
        /// </summary>
        /// <param name="unit">ushort - сделан такой тип для того чтобы передавать величину в регистр modbus</param>
        public static void writeUnit2(ushort unit)
        {
            try
            {
                Program.hConnection.OpenPort();
                try
                {
                    // A single value is written to holding register 117, which readInputValues
                    // reads back as Config_Unit_2.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 117, new ushort[] { unit });
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// безопасная запись инфоканала и в мг.
        /// </summary>
        /// <param name="arr_table">таблица ushort[] 12</param>
        public static void writeInfoChanAndSwitchToMgParam(ushort[] arr_table)
        {
            try
            {
                // The table must hold exactly 12 values, matching registers 148..159. A wrong
                // length throws before the port is opened.
                if (arr_table.Length != 12)
                    throw new Exception("Длина таблицы infoChan не совпадает (" + arr_table.Length.ToString() + ")");
                
                Program.hConnection.OpenPort();
                try
                {
                    // The caller must pack register 156 the way readConfigValues unpacks it:
                    // Enable in bit 0, Diskreet in bits 8-9 and DiskreetDisplay in bits 12-13.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 148, arr_table);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// запись верхнего порога измерения.
        /// </summary>
        /// <param name="value">Значение</param>
        /// <param name="options">Обрезать или не обрезать параметр</param>
        public static void writeValueHighMeausure(ushort value, ushort options)
        {
            // Both values are sent in one request, value to register 122 and options to 123, the
            // same order readValueHighMeausure_readLimit3Enable reads them.
            ushort[] temp_array = new ushort[2];
            temp_array[0] = value;
            temp_array[1] = options;
            try
            {
                Program.hConnection.OpenPort();
                try
                {
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 122, temp_array);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Запись периода опроса концентрации. 
        /// </summary>
        /// <param name="value">значение параметра фильтра (регистр 124)</param>
        public static void writeFilterParam(ushort value)
        {
            try
            {
                Program.hConnection.OpenPort();
                try
                {
                    // This writes only register 124. Registers 122, 123 and 125 are left
                    // unchanged.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 124, new ushort[] { value});
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }
        
        /// <summary>
        /// запись Limit3_enable (регистр 125)
        /// </summary>
        /// <param name="value">Limit3_enable</param>
        public static void writeLimit3_enable(ushort value)
        {
            try
            {
                Program.hConnection.OpenPort();
                try
                {
                    // This writes only register 125. writeHoldValues, by contrast, writes 125..127
                    // together.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 125, new ushort[] { value });
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// запись имени газа
        /// </summary>
        /// <param name="textGaz">текст</param>
        public static void writeTextGaz(string textGaz)
        {
            // The name is packed two characters per register, the first in the low byte. For
            // example, "CH4" has length 3: aux[0] = 'C' + ('H' << 8) = 0x4843, and the odd last
            // character gives aux[1] = '4' = 0x0034.
            int b = 0;
            char[] buffer = new char[16];
            // A null textGaz throws a NullReferenceException here, before the port is opened.
            buffer = textGaz.ToCharArray();
            b = textGaz.ToCharArray().Length;
            ushort[] aux = new ushort[8];

            for (int i = 0; i < 8; i++)
                aux[i] = 0;
            // The length is capped at 11 characters, so at most 6 registers carry text. aux[6] and
            // aux[7] always stay 0.
            if (b > 11) b = 11;
            // Full pairs fill aux[0] through aux[b/2 - 1]. For 7 characters that is aux[0..2].
            for (int i = 0; i < (b / 2); i++)
                aux[i] = (ushort)(buffer[i * 2] + (buffer[i * 2 + 1] << 8));
            // With an odd length, the last character goes alone into the low byte of the next
            // register, and its high byte is 0.
            if (((b & 1) != 0) && (b < 16))
                aux[(b - 1) / 2] = buffer[b - 1];

            try
            {
                Program.hConnection.OpenPort();
                try
                {
                    // The eight words go to registers 32..39, the gas-name block that
                    // readConfigValues reads into Config_GasName.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 32, aux);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }
 
        /// <summary>
        /// Запись режима прямого управления сенсором 
        /// </summary>
        /// <param name="unit"> ushort - сделан такой тип для того чтобы передавать величину в регистр modbus</param>
        public static void writeSensorDirectMode(ushort unit)
        {
            try
            {
                Program.hConnection.OpenPort();
              
                try
                {
                    // A fixed code is written to holding register 12. Register 12 receives every
                    // mode and command code in this class, and readConfigValues reads it back as
                    // Config_Calib_Mode.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0xBC53);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Для приёма лога архива, ошибок
        /// </summary>
        public static void writeRecieveLogMode()
        {
            try
            {
                Program.hConnection.OpenPort();

                try
                {
                    // This is another fixed code written to register 12, with the same broadcast
                    // rule for failures.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0xADB0);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Отправка кода Reset. Это режим в котором корректно перезагружает.
        /// Сигнализатор переходит в сервисный режим.. код 0x55A8
        /// </summary>
        public static void writeReset()
        {
            try
            {
                Program.hConnection.OpenPort();

                int tempValue = Modbus.AttemptsModbus;       // запоминаем прошлое количество попыток отправки посылок

                Modbus.AttemptsModbus = 0;                   // ставим ноль, т.к. при перезагрузке сделается задержка в 1секунда, когда значение не равно нулю.

                try
                {
                    // This write runs while AttemptsModbus is 0, for the reason given in the
                    // comment above it.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0x55A8);
                }
                catch (Exception)
                {
                    // The saved retry count is restored before the rethrow, so a failed reset does
                    // not leave later calls running with zero attempts.
                    Modbus.AttemptsModbus = tempValue;
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                // Restores the caller's retry count, as the catch above does on a failed write, so
                // only the reset write runs with zero attempts.
                Modbus.AttemptsModbus = tempValue;

                // The success path closes the port here, and finally closes it again.
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Запись режима прошивки контроллера
        /// </summary>
        public static void writeFirmwareUpgradeMode()
        {
            try
            {
                Program.hConnection.OpenPort();

                try
                {
                    // This writes a fixed code to register 12, handled the same way as the other
                    // mode writes.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0x5A5A);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Запись умного режима прошивки контроллера
        /// </summary>
        public static void writeSmartFirmwareUpgradeMode()
        {
            try
            {
                Program.hConnection.OpenPort();

                try
                {
                    // This writes a different fixed code to register 12, with the same
                    // single-write pattern.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0x9A4C);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }
        
        /// <summary>
        /// Запись таблицы коррекции нуля в устройство по modbus.
        /// </summary>
        /// <param name="arr_table">Входной параметр, таблица температурной коррекции.</param>
        public static void writeCorrectTable_Z(ushort[] arr_table)
        {
            try
            {
                // Exactly 16 values are required, matching registers 48..63. Any other length
                // throws before any traffic is sent.
                if (arr_table.Length != 16)
                    throw new Exception("Длина таблицы коррекции нуля не совпадает (" + arr_table.Length.ToString() + ")");

                Program.hConnection.OpenPort();
                try
                {
                    // The write runs as a four-step sequence on one open port: a code to register
                    // 12, the table, a save code, then 0. For a real address a failed step throws
                    // and stops the sequence; in broadcast mode every step is attempted.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0xFACD);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                // The 100 ms pause separates the first code from the table write. The code does
                // not check the device state in between.
                Thread.Sleep(100);                                                                         // Задержка

                try
                {
                    // The table goes to registers 48..63, the range readCorrectTable_Z reads back.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 48, arr_table);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                try
                {
                    // The save code is taken from Utils.SecureCode and written to the same
                    // register 12.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, (ushort)Utils.SecureCode.CODE_CALIB_tTAB_Z_SAVE);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                // The code waits 400 ms after the save code before resetting register 12.
                Thread.Sleep(400); // Задержка

                try
                {
                    // Writing 0 to register 12 ends the sequence. Each table-write and calibration
                    // method in this class finishes this way.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        
        /// <summary>
        /// Запись таблицы корректировки концентрации в устройство по modbus.
        /// </summary>
        /// <param name="arr_table">Входной параметр, таблица корректировки концентрации.</param>
        public static void writeCorrectTable_C(ushort[] arr_table)
        {
            try
            {
                // Exactly 16 values are required, matching registers 64..79.
                if (arr_table.Length != 16)
                    throw new Exception("Длина таблицы корректировки концентрации не совпадает (" + arr_table.Length.ToString() + ")");

                Program.hConnection.OpenPort();
                try
                {
                    // This follows the same code, table, save, 0 sequence as writeCorrectTable_Z,
                    // with the same pauses. Only the target range and the save code differ.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0xFACD);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                Thread.Sleep(100);                                                                         // Задержка

                try
                {
                    // The table goes to registers 64..79, the range readCorrectTable_C reads back.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 64, arr_table);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                try
                {
                    // CODE_CALIB_tTAB_C_SAVE is the save step for this table.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, (ushort)Utils.SecureCode.CODE_CALIB_tTAB_C_SAVE);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                Thread.Sleep(400);                                                                         // Задержка

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Запись таблицы линеаризации в устройство по modbus.
        /// </summary>
        /// <param name="arr_table">Входной параметр, таблица линиаризации.</param>
        public static void writeCorrectTable_L(ushort[] arr_table)
        {
            try
            {
                // Exactly 32 values are required, matching registers 80..111.
                if (arr_table.Length != 32)
                    throw new Exception("Длина таблицы корректировки концентрации не совпадает (" + arr_table.Length.ToString() + ")");

                Program.hConnection.OpenPort();
                try
                {
                    // This uses the same four-step sequence as the other table writes, starting
                    // with the same code to register 12.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0xFACD);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                Thread.Sleep(100);                                                                         // Задержка

                try
                {
                    // All 32 values go to registers 80..111 in one request.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 80, arr_table);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                try
                {
                    // The step after the data write uses CODE_LINEAR_ADD rather than a tTAB save
                    // code.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, (ushort)Utils.SecureCode.CODE_LINEAR_ADD);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                Thread.Sleep(400);                                                                         // Задержка

                try
                {
                    // Writing 0 to register 12 finishes the sequence after the 400 ms pause.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Чтение значений которые приходят от мипекса, до обработки в абсолютной концентраци по калибровочной скорости
        /// </summary>
        /// <param name="sCurrentValues">Параметры мипекса.</param>
        public static void readMipexValues(ref Utils.structMipexUsage sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();

                aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, 26, 32);
                
                Program.hConnection.ClosePort();
 
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Чтение НАРАБОТОК
        /// </summary>
        public static void readHWInfo(ref ushort[] value)
        {
            try
            {
                Program.hConnection.OpenPort();
                aReadedRegs = new ushort[2];
                // Input registers 366 and 367 go to value[0] and value[1], and register 256 then
                // goes to value[2]. The caller's array must hold at least 3 elements; only its
                // elements are written, and the reference is not replaced.
                aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, 366, 2);
                value[0] = aReadedRegs[0];
                value[1] = aReadedRegs[1];

                aReadedRegs = new ushort[1];
                // Register 256 is the same register readInputValues stores as Input_DeviceID and
                // Input_Channel.
                aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, 256, 1);
                value[2] = aReadedRegs[0];
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                // A failure is never rethrown. Elements filled before it keep the new values, and
                // DISABLE_Tables is set unless the address is broadcast.
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);	// выводим из работы переменные удаленных устройств лимитов, единиц измерения и имени газа 
             }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Безопасная запись кодов команд в устройство по modbus.
        /// </summary>
        /// <param name="Address"> Адрес записи код команды</param>
        /// <param name="codeMode">Код записываемой команды.</param>
        public static void writeCodeToDevice(byte Address, ushort codeMode)
        {
            try
            {
                // Address is a holding-register number, limited to 0..255 by its byte type, not a
                // device address. The device is always Program.MODBUS_ADDRESS.
                Program.hConnection.OpenPort();
                Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, Address, codeMode);
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                // Failures from opening the port as well as from the write are swallowed only in
                // broadcast mode.
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    throw;
            }
            finally
            {
                // The method opens and closes the port itself. A caller that had the port open,
                // such as writeSerialValues or executeCalibrateZero, has it closed once this
                // returns.
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// This works like writeCodeToDevice but calls WriteRegisterWithDelay with the caller's
        /// Delays value. It takes a ushort register number, so registers above 255 can be
        /// addressed.
        /// </summary>
        public static void writeCodeToDeviceWithDelays(ushort Address, ushort codeMode, int Delays) 
        {
            try
            {
                Program.hConnection.OpenPort();
                Modbus.WriteRegisterWithDelay(Program.hConnection.Port, Program.MODBUS_ADDRESS, Address, codeMode, Delays);
                Program.hConnection.ClosePort();
            }
            catch (Exception)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }
        
        /// <summary>
        /// Безопасная запись установленных адресов и скоростей в устройство по modbus.
        /// </summary>
        /// <param name="sCurrentValues">Входной параметр, структура данных о конфигурации датчика.</param>
        public static void writeConnectValues(Utils.structAtomConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();
                //Registry
                aReadedRegs = new ushort[2];
                // Registers 1 and 2 are written together in one request, in the order
                // readConfigValues reads them.
                aReadedRegs[0] = sCurrentValues.Config_RS_AddressAndSpeed;
                aReadedRegs[1] = sCurrentValues.Config_HART_Address;
                Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 1, aReadedRegs);

                Program.hConnection.ClosePort();

                // This runs only if the write returned without an exception. A swallowed broadcast
                // failure skips it. The value saved is element [0] of ShortToBytes for
                // Config_RS_AddressAndSpeed.
                Utils.saveModbusId(BitOperations.ShortToBytes(sCurrentValues.Config_RS_AddressAndSpeed)[0]);   // пересохраняем адрес устройства в ini файл
           }
            catch (Exception)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Безопасная запись серийного номера в устройство по modbus.
        /// </summary>
        /// <param name="sCurrentValues">Входной параметр, структура данных о конфигурации датчика.</param>
        public static void writeSerialValues(Utils.structAtomConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();
                try
                {
                    //Registry
                    aReadedRegs = new ushort[2];
                    // Register 20 takes the high word and 21 the low word, as readConfigValues reads them.
                    aReadedRegs[0] = sCurrentValues.Config_Serial_Hi;
                    aReadedRegs[1] = sCurrentValues.Config_Serial_Lo;
                    // Both words go to registers 20 and 21 in one request.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 20, aReadedRegs);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                //Debug
                try
                {
                    // writeCodeToDevice opens and closes the port itself, so the port opened above
                    // is closed after this call. It also swallows broadcast failures, so this
                    // catch only sees non-broadcast errors.
                    writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_SET_SERIAL_NUMBER);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                // At this point the port has already been closed by writeCodeToDevice. This call
                // and the finally close a port that is closed, which depends on ClosePort
                // tolerating that.
                Program.hConnection.ClosePort();
            }   
            catch (Exception)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Безопасная запись измерительного диапазона в датчик по modbus.
        /// </summary>
        private static void writeThreshold(Utils.structAtomConfig sCurrentValues)
        {
            //----  value low
            try
            {
                // The same code that starts the table-write sequences is sent through
                // writeCodeToDevice, which closes the port afterwards. The code then waits 1 s
                // before reopening the port.
                writeCodeToDevice(12, 0xFACD);
                Thread.Sleep(1000);
                
                Program.hConnection.OpenPort();    
                // Register 5, ValueLow, and register 6, ValueHigh, are written as two
                // single-register writes 200 ms apart on one open port.
                Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 5, sCurrentValues.Config_ValueLow);
                Thread.Sleep(200);
                Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 6, sCurrentValues.Config_ValueHigh);
                Program.hConnection.ClosePort();

                // The save code is sent only after the port is closed, because writeCodeToDevice
                // opens the port itself. A 300 ms pause follows.
                writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_SAVE);
                Thread.Sleep(300);
            }
            catch (Exception)
            {
                // Non-broadcast failures go back up to WriteValueLowAndHigh, the only caller in
                // this class.
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }
        
        /// <summary>
        /// Безопасная запись двух 16-ти битных и 7-ми 8-ми битных регистров в устройство по modbus.
        /// </summary>
        /// <param name="sCurrentValues">Входной параметр, структура данных о конфигурации датчика.</param>
        public static void writeHoldValues(Utils.structAtomConfig sCurrentValues)
        {
            try
            {
                // One open port serves all six writes below, and the finally is the only place it
                // is closed.
                Program.hConnection.OpenPort();
                //---06---

                //Data 7-19, 13*16бит
                aReadedRegs = new ushort[13];
                // The 13 values go to registers 7..19, so index k is register 7+k. This matches
                // the positions readConfigValues reads for these fields.
                aReadedRegs[0]  = sCurrentValues.Config_Limit1;
                aReadedRegs[1]  = sCurrentValues.Config_Limit2;
                aReadedRegs[2]  = sCurrentValues.Config_Histerezis;
                aReadedRegs[3]  = sCurrentValues.Config_TimeLimit;
                aReadedRegs[4]  = sCurrentValues.Config_TimeReset;
                aReadedRegs[5]  = sCurrentValues.Config_Calib_Mode;
                aReadedRegs[6]  = sCurrentValues.Config_Calib_Conc;
                aReadedRegs[7]  = sCurrentValues.Config_Calib_MagnetConc;
                aReadedRegs[8]  = sCurrentValues.Config_Iout_Init;
                aReadedRegs[9]  = sCurrentValues.Config_Iout_Service;
                aReadedRegs[10] = sCurrentValues.Config_Iout_Measure;
                aReadedRegs[11] = sCurrentValues.Config_DeadZone;
                aReadedRegs[12] = sCurrentValues.Config_KoeffScale;

                try
                {
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 7, aReadedRegs);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                //----------------------
                aReadedRegs = new ushort[8];

                // A null GazTarget throws a NullReferenceException here, after registers 7..19
                // have already been written, and the exception reaches the caller.
                string GasName = sCurrentValues.GazTarget;        // Название газа, строка char длинной 10
                int nByteNameGazIndex = 0;
                char[] buffer = new char[16];        

                buffer = GasName.ToCharArray();
                nByteNameGazIndex = GasName.ToCharArray().Length;

                ushort[] aux = new ushort[8];

                for (int i = 0; i < 8; i++) 
                    aux[i] = 0;
                // The name is packed exactly as in writeTextGaz: capped at 11 characters, two per
                // register with the low byte first, and an odd last character alone. For example,
                // "CO" becomes aux[0] = 0x4F43.
                if (nByteNameGazIndex > 11) nByteNameGazIndex = 11;
                for (int i = 0; i < (nByteNameGazIndex / 2); i++)
                    aux[i] = (ushort)(buffer[i * 2] + (buffer[i * 2 + 1] << 8));
                if (((nByteNameGazIndex & 1) != 0) && (nByteNameGazIndex < 16))
                    aux[(nByteNameGazIndex - 1) / 2] = buffer[nByteNameGazIndex - 1];

                try
                {
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 32, aux);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                //----------------------
                aReadedRegs = new ushort[5];
                // Only the low byte of the channel address is sent in register 112, mirroring the
                // read side, which keeps only that byte.
                aReadedRegs[0] = (ushort)((sCurrentValues.Config_ChannelAddress    ) & 0x00FF);
                // The 32-bit Point20mA is split into its low word for register 113 and its high
                // word for register 114. For example, 131088 becomes 0x0010 and 0x0002, the
                // reverse of readConfigValues.
                aReadedRegs[1] = (ushort)((sCurrentValues.Config_Point20mA         ) & 0xFFFF);
                aReadedRegs[2] = (ushort)((sCurrentValues.Config_Point20mA    >> 16) & 0xFFFF);

                // The channel count is masked to 3 bits, so 0..7 can be written. readConfigValues
                // accepts only 1..4, so a written 5 reads back as 1.
                aReadedRegs[3] = (ushort)((sCurrentValues.Config_NumberOfChannels  ) & 0x0007);
                aReadedRegs[4] = (ushort)((sCurrentValues.Config_IoutType          ) & 0x0003);
                // The shift binds tighter than &, and & tighter than |, so the channel is shifted
                // into bits 4-5 and masked before it is ORed with the type. For example, type 1
                // and channel 2 give 0x0021.
                aReadedRegs[4] = (ushort)((aReadedRegs[4]                           | (sCurrentValues.Config_IoutChannel      << 4)& 0x0030));
                try
                {
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 112, aReadedRegs);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                //-----Input, мг/м3           
                aReadedRegs = new ushort[1];
                // Register 6 is written again here, alone, without the code and save sequence that
                // writeThreshold wraps around it.
                aReadedRegs[0] = sCurrentValues.Config_ValueHigh;
                try
                {
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 6, aReadedRegs);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }

                //-----Input, единица измерения мг/м3
                aReadedRegs = new ushort[1];
                // This writes register 117 with the same value writeUnit2 would send.
                aReadedRegs[0] = sCurrentValues.Config_Unit_2;
                try
                {
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 117, aReadedRegs);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                //-------------------------

                aReadedRegs = new ushort[3];

                // The enable test reads Program.hAtomConfig, not the sCurrentValues argument. When
                // enabled, a 1 is written whatever the stored nonzero value; for example, a stored
                // 5 is sent as 1.
                if (Program.hAtomConfig.Config_Limit3_enable != 0)
                {
                    aReadedRegs[0] = 1;
                    aReadedRegs[1] = sCurrentValues.Config_Limit3;
                    aReadedRegs[2] = sCurrentValues.Config_Limit3_param;
                }
                else
                {
                    aReadedRegs[0] = 0;
                    aReadedRegs[1] = 0;
                    aReadedRegs[2] = 0;
               }

                try
                {                                                                                                //125 
                    // Registers 125..127 are written together in one request. When Limit3 is
                    // disabled, all three are zeroed.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 125, aReadedRegs);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
            }
            catch (Exception)
            {
                // Non-broadcast failures in any write above reach the caller. Writes before the
                // failing one have already been sent.
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Безопасное выполнение команды калибровки нуля в устройстве по modbus.
        /// </summary>
        public static void executeCalibrateZero()
        {
            try
            {
                Program.hConnection.OpenPort();

                //Data(0), write 0 в регистр 13
                try
                {
                    // Zero is written to register 13, the register readConfigValues reads as
                    // Config_Calib_Conc and executeCalibrate loads with the calibration
                    // concentration.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 13, 0);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Thread.Sleep(1000);
                
                //Debug, выполнить команду 'Управление режимом калибровки' с параметром COMMAND_GAS_ZERO_CALIBRATE
                try
                {
                    // writeCodeToDevice closes the port opened above. The following
                    // writeCodeToDevice call opens and closes it again on its own.
                    writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_SAVE);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Thread.Sleep(1000);

                //Debug, выполнить нормальную работу
                try
                {
                    writeCodeToDevice(12, 0);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
            }
            catch (Exception)
            {
                // The outer catch uses the same broadcast rule as the inner ones, so in broadcast
                // mode no failure of this sequence reaches the caller.
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Безопасное выполнение команды калибровки по газу в устройстве по modbus.
        /// </summary>
        public static void executeCalibrate(Utils.structAtomConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();

                //Data, запись концентрации калибровки в регистр 13
                try
                {
                    // Every write here goes straight to Modbus on the one port opened above,
                    // unlike executeCalibrateZero, which reopens the port through
                    // writeCodeToDevice.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 13, sCurrentValues.Config_Calib_Conc);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Thread.Sleep(300);
                //Debug, выполнить команду 'Подготовка режима калибровки' с параметром COMMAND_GAS_PREP_CALIBRATE
                try
                {
                    // The concentration code comes 300 ms after the concentration value and is
                    // followed by a 1 s pause.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, (ushort)Utils.SecureCode.CODE_CALIB_GAS_CONC);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Thread.Sleep(1000);

                //Debug, выполнить команду 'Управление режимом калибровки' с параметром COMMAND_GAS_CALIBRATE
                try
                {
                    // The save code is followed by the longest pause in this class, 3 s, so the
                    // whole sequence blocks the calling thread for about 4.3 s.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, (ushort)Utils.SecureCode.CODE_CALIB_SAVE);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
                Thread.Sleep(3000);

                //Debug, выполнить нормальную работу
                try
                {
                    // Writing 0 to register 12 ends the calibration sequence.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0);
                }
                catch (Exception)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        throw;
                }
            }
            catch (Exception)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Безопасная запись ValueLow и ValueHigh в устройство по modbus.
        /// </summary>
        public static void WriteValueLowAndHigh(Utils.structAtomConfig sCurrentValues)
        {
            try
            {
                // Nothing is sent unless FLAG_RENTARO_USER is set, and no error is raised in that
                // case.
                if (Program.fWindow_Main.FLAG_RENTARO_USER)
                {
                    // This tests bit 7 of register 3 as cached in Program.hAtomConfig, not in the
                    // argument. For example, 0x0085 has the bit set and skips the write, while
                    // 0x0005 lacks it and gets 0x0080 written first.
                    if ((((Program.hAtomConfig.Config_State) >> 7) & 0x01) != 1)
                    {
                        writeCodeToDevice(3, 0x0080);
                        Thread.Sleep(300);
                    }
                    // writeThreshold sends the code, ValueLow, ValueHigh and save steps. Its
                    // broadcast failures are swallowed inside it.
                    writeThreshold(sCurrentValues);

                    // отжимаем калибровочк, чтобы сигнализатор переходил на экран измерения
                    Thread.Sleep(300);
                    writeCodeToDevice(12, 0);
                    Thread.Sleep(300);
                    // Register 3 is cleared and then set to 128 (0x0080), 300 ms apart, so bit 7
                    // ends set whatever the starting state was.
                    writeCodeToDevice(3, 0);
                    Thread.Sleep(300);
                    writeCodeToDevice(3, 128);
                    Thread.Sleep(300);
                }
            }
            catch (Exception)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }
        
        /// <summary>
        /// Безопасная SetChannel в устройство по modbus.
        /// </summary>
        public static void SetChannel(int chan)
        {
            try
            {
                // Channels 0..3 map to the codes 0x2201..0x2204, that is chan + 0x2201, written to
                // register 12. Any other value sends nothing and returns without error.
                switch (chan)
                {
                    case 0:
                        writeCodeToDevice(12, 0x2201);
                        break;
                    case 1:
                        writeCodeToDevice(12, 0x2202);
                        break;
                    case 2:
                        writeCodeToDevice(12, 0x2203);
                        break;
                    case 3:
                        writeCodeToDevice(12, 0x2204);
                        break;
                }
            }
            catch (Exception)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    throw;
            }
            finally
            {
                // writeCodeToDevice has already closed the port, so this close runs on a closed
                // port.
                Program.hConnection.ClosePort();
            }
        }
    }
}
