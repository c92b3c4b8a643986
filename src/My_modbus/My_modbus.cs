/*
 * Talks to field devices over a serial port using Modbus RTU framing and, for register reads and
 * writes, over UDP with a Modbus TCP style header. Most RTU methods build a byte frame, append the
 * CRC from GetCRC, write it through the shared SerialPort sp, read a reply of a fixed expected
 * length with GetResponse and verify it with CheckResponse. Results come back as a bool or a byte
 * count, and a text description is left in modbusStatus for the caller to read afterwards. Open
 * must succeed before the RTU methods can exchange data; writelog and readlog keep the latest
 * frames for printMessageW and printMessageR. The UDP methods share UDPServer, endp and the
 * id_transaction counter, and replace the client on every call.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.Text;

namespace My_modbus
{
    public class my_modbus
    {
        /// <summary>
        /// Replaced by each UDP call whose udp flag is true: the previous client is closed and a
        /// new one created, so this field holds at most one open socket at a time.
        /// </summary>
        public UdpClient UDPServer;
        /// <summary>
        /// Endpoint of the latest UDP call; Receive overwrites it through ref with the address the
        /// reply came from.
        /// </summary>
        public IPEndPoint endp;
        /// <summary>
        /// The only serial port used by the RTU methods. Its settings are applied only by Open, and
        /// only while it is closed.
        /// </summary>
        public SerialPort sp = new SerialPort();
        /// <summary>
        /// Text of the latest outcome, meant to be read by the caller after a method returns.
        /// Several success paths, such as ReadReg, settime, CheckMB and TestSGM130, do not write
        /// it, so it can still hold the text of an earlier call.
        /// </summary>
        public string modbusStatus;
        /// <summary>
        /// SendFc3 makes this field point at the reply buffer of that call, so its length then
        /// becomes 5 + 2 × registers of that read rather than 100.
        /// </summary>
        byte[] readlog = new byte[100];
        /// <summary>
        /// Null until the first frame is sent. SendFc16, both write1reg overloads, SendFc3,
        /// SendInt32, ReadInt32 and SendFc33 set it only after sp.Write returns, so a failed write
        /// leaves the previous frame here.
        /// </summary>
        byte[] writelog;
        /// <summary>
        /// SendFc55 treats a reported file size equal to this value as meaning the file does not
        /// exist.
        /// </summary>
        public const uint UINT_MAX = 0xffffffff;		// max value for unsigned int
        /// <summary>
        /// Сколько ждать ответа по UDP, мс.
        /// </summary>
        public const int UdpReceiveTimeout = 1000;
        /// <summary>
        /// Written big-endian into bytes 0-1 of every UDP request and then incremented. Being a
        /// ushort, in an unchecked context it wraps from 65535 back to 0.
        /// </summary>
        public ushort id_transaction;

        public my_modbus()
        {
        }


        ~my_modbus()
        { }

        //**************************Open()******************************
        //
        //This will open selected port
        //
        //**************************************************************
        public bool Open(string portName, int baudRate, int databits, Parity parity, StopBits stopBits, int read, int write)
        {
            

			// Settings are applied only while the port is closed. If it is already open, none of
			// the arguments take effect, even when they differ from the current ones. The read and
			// write values are SerialPort timeouts in milliseconds, and ReadTimeout limits how
			// long each byte in GetResponse may take.
			if (!(this.sp.IsOpen))
			{
				sp.PortName = portName;			//portNames that .net found in string array
				sp.BaudRate = baudRate;
				sp.DataBits = databits;
				sp.Parity = parity;
				sp.StopBits = stopBits;
				sp.ReadTimeout = read;
				sp.WriteTimeout = write;
				try
				{
                    // Open can throw, for example when the name does not exist or the port is in
                    // use. The port then stays closed, but the properties assigned above remain on
                    // sp.
                    sp.Open();						//Open com port
				}
				catch (System.Exception err)
				{
					modbusStatus = "Ошибка открытия " + portName +": "+ err.Message;
                    return false;
				}
				modbusStatus = portName + " успешно открыт";
				return true;


			}
			else
			{
				// A port that is already open is reported as a failure, so a caller that only
				// needs the port open must check sp.IsOpen rather than the return value.
				modbusStatus = portName + " уже октрыт";
                return false;
        }
        }
        //**************************Close()****************************
        //
        //This will close port
        //
        //***************************************************************
        public bool Close()
        {
			// Returns false when the port was not open, so a second Close in a row reports
			// failure.
			if (sp.IsOpen)
			{
				try
				{
					sp.Close();
				}
				catch (System.Exception err)
				{
                    modbusStatus = "Ошибка закрытия " + sp.PortName +": "+ err.Message;
					return false;
			}
				modbusStatus = sp.PortName + " успешно закрыт";
				return true;
			}
			else
			{
				modbusStatus = sp.PortName + " не был открыт";
                return false;
        }
        }



        //********************GetCRC()**********************************
        //
        //This will return CRC for message
        //
        //***************************************************************
        public void GetCRC(byte[] message, ref byte[] CRC)
        {
            // Computes the CRC-16 used by Modbus RTU: it starts at 0xFFFF and processes bytes
            // lowest bit first with the reflected polynomial. Example: for the frame 01 03 00 00
            // 00 01 plus two spare bytes, the result is 0x840A, which is stored as CRC[0]=0x84 and
            // CRC[1]=0x0A.
            ushort CRCFull = 0xFFFF;
            byte CRCHigh = 0xFF, CRCLow = 0xFF;
            // The last two bytes are excluded because callers pass the whole frame including the
            // CRC slot. The same call therefore serves both to build a request and to check a
            // reply. An array shorter than 3 bytes runs no iterations and leaves 0xFFFF.
            for (int i = 0; i < (message.Length) - 2; i++)
            {
                CRCFull = (ushort)(CRCFull ^ message[i]);
                for (int j = 0; j < 8; j++)
                {
                    // The lowest bit is taken before the shift. When it was 1, the shifted value
                    // is XORed with 0xA001, the bit-reversed form of the polynomial 0x8005.
                    ushort CRCLSB = (ushort)(CRCFull & 0x0001);
                    CRCFull = (ushort)((CRCFull >> 1) & 0x7FFF);
                    if (CRCLSB == 1)
                        CRCFull = (ushort)(CRCFull ^ 0xA001);

                }
            }
            // The low byte goes to CRC[0] and the high byte to CRC[1]. Every caller writes CRC[0]
            // first, giving the low-byte-first order on the wire.
            CRC[1] = CRCHigh = (byte)((CRCFull >> 8) & 0xFF);
            CRC[0] = CRCLow = (byte)(CRCFull & 0xFF);
        }
        //***********************BulidMessage()**************************
        //
        //This will build a valid modbus RTU message  
        //
        //***************************************************************
        private void BuildMessage(byte address, byte type, ushort start, ushort registers, ref byte[] message)
        {

            // Fills bytes 0-5 with address, function and the big-endian start and count, then
            // writes the CRC into the last two bytes. Any byte count or data placed after byte 5
            // must already be in the array, because the CRC covers it. The array needs at least 8
            // bytes.
            byte[] CRC = new byte[2];
            message[0] = address;
            message[1] = type;
            message[2] = (byte)(start >> 8);
            message[3] = (byte)start;
            message[4] = (byte)(registers >> 8);
            message[5] = (byte)registers;
            GetCRC(message, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];


        }
        //***********************BulidMessage()**************************
        //
        //This will build a valid modbus RTU message  
        //
        //***************************************************************
        private void Build1Message(byte address, byte type, ushort start, ref byte[] message)
        {

            // Writes only bytes 0-3, so a value the caller placed in bytes 4-5 beforehand survives
            // and is covered by the CRC. Used for the 8-byte function 6 frame.
            byte[] CRC = new byte[2];
            message[0] = address;
            message[1] = type;
            message[2] = (byte)(start >> 8);
            message[3] = (byte)start;
            GetCRC(message, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];


        }


        //*************************checkresponse()***********************
        //
        //This will check responses CRC
        //
        //***************************************************************
        private Boolean CheckResponse(byte[] response)
        {
            //Perform a basic CRC check:
            byte[] CRC = new byte[2];
            // Only the trailing two bytes are compared with a CRC recomputed over the rest. A
            // reply that arrived with the right length but for another request still passes if its
            // own CRC is consistent.
            GetCRC(response, ref CRC);
            if (CRC[0] == response[response.Length - 2] && CRC[1] == response[response.Length - 1])
                return true;
            else
                return false;
        }
        //***************************GetResponse()***********************
        //
        //This will get data from port
        //
        //***************************************************************
        private void GetResponse(ref byte[] response)
        {
            //Read response into buffer

            for (int i = 0; i < response.Length; i++)
            {
                // Reads exactly response.Length bytes, one blocking ReadByte at a time. If fewer
                // bytes arrive, ReadByte throws once ReadTimeout passes, and the callers turn that
                // into a false result with the exception text in modbusStatus.
                response[i] = (byte)(sp.ReadByte());
            }

        }

        //**************************SendFc16()***************************
        //
        //This function will send FC16 to slave.  Writes group of  
        //
        //register.  Slave array must contain 0->65535 values.
        //***************************************************************
        public bool SendFc16(byte address, ushort start, ushort registers, short[] values, string name)   //функция отправки 16
        {
            // Frame layout: address, 16, start (2 bytes), count (2), byte count, data big-endian
            // from byte 7, CRC. Its length is 9 + 2 × registers: for 2 registers, 13 bytes with
            // byte count 4. The data is written before BuildMessage so that the CRC covers it.
            // values must hold at least registers entries.
            if (sp.IsOpen)
            {
                // Clearing both buffers drops stale bytes, so the fixed-length read that follows
                // starts at this request's reply.
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] Outmessage = new byte[9 + 2 * registers];
                byte[] message = new byte[8];
                //Function 16 response is a 8 byte message

                Outmessage[6] = (byte)(registers * 2);
                for (int i = 0; i < registers; i++)
                {
                    Outmessage[7 + 2 * i] = (byte)(values[i] >> 8);
                    Outmessage[8 + 2 * i] = (byte)(values[i]);
                }

                BuildMessage(address, 16, start, registers, ref Outmessage); //(byte, byte, start Address, num of registers, array to put message in)
                try
                {
                    sp.Write(Outmessage, 0, Outmessage.Length);
                    writelog = Outmessage;
                    // No reply is awaited for address 0 or 0xFF. For these the method reports
                    // success as soon as the write completes, without any reply check.
                    if (address != 0 && address != 0xFF)
                    {
                        GetResponse(ref message);
                    }
                }
                catch (System.Exception err)
                {
                    modbusStatus = "Ошибка при записи группы регистров: " + err.Message;
                    return false;

                }
                if (address == 0 || address == 0xFF)
                {
                    modbusStatus = "Отправлен " + name;
                    return true;
                }

                // The 8-byte reply to function 16 echoes address, function, start and count, but
                // only its CRC is checked here.
                if (CheckResponse(message))
                {
                    modbusStatus = "Группа регистров '" + name + "' успешно записана";
                    return true;
                }
                else
                {
                    modbusStatus = "CRC ошибка при получении ответа записи группы регистров";
                    return false;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }

        }
        /// <summary>
        /// Sends function 6, writing one register. The frame is address, 6, start (2 bytes), value
        /// (2 bytes, high byte first), CRC, for 8 bytes in all. Addresses 0 and 0xFF are sent
        /// without waiting for a reply, as in SendFc16.
        /// </summary>
        public bool write1reg(byte address, ushort start, short value, string name)   //функция отправки 6
        {
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                // Bytes 4-5 are filled before Build1Message, which leaves them untouched and then
                // includes them in the CRC.
                byte[] Outmessage = new byte[8];
                byte[] message = new byte[8];
                //Function 6 response is a 8 byte message

                Outmessage[4] = (byte)(value >> 8);
                Outmessage[5] = (byte)(value);


                Build1Message(address, 6, start, ref Outmessage); //(byte, byte, start Address, array to put message in)
                try
                {
                    sp.Write(Outmessage, 0, Outmessage.Length);
                    writelog = Outmessage;
                    if (address != 0 && address != 0xFF)
                    {
                        GetResponse(ref message);
                    }
                }
                catch (System.Exception err)
                {
                    modbusStatus = "Ошибка при записи события: " + err.Message + " | пакет";
                    // On failure the sent frame is appended to the status as decimal byte values,
                    // each wrapped in colons, for example ":1::6:".
                    for (int i = 0; i < Outmessage.Length; i++) { modbusStatus += ":" + Outmessage[i] + ":"; }
                    return false;
                }
                if (address == 0 || address == 0xFF) { modbusStatus = "Отправлен " + name; return true; }
                if (CheckResponse(message))
                {
                    modbusStatus = "Успешено записан регистр " + name;
                    return true;
                }
                else { modbusStatus = "CRC ошибка"; return false; }
            }
            else {modbusStatus = "Порт не открыт"; return false; }

        }

        /// <summary>
        /// Same exchange as the short overload. A ushort and a short with the same bit pattern,
        /// such as 65535 and -1, produce identical frame bytes.
        /// </summary>
        public bool write1reg(byte address, ushort start, ushort value, string name)   //функция отправки 6
        {
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] Outmessage = new byte[8];
                byte[] message = new byte[8];
                //Function 6 response is a 8 byte message

                Outmessage[4] = (byte)(value >> 8);
                Outmessage[5] = (byte)(value);


                Build1Message(address, 6, start, ref Outmessage); //(byte, byte, start Address, array to put message in)
                try
                {
                    sp.Write(Outmessage, 0, Outmessage.Length);
                    writelog = Outmessage;
                    if (address != 0 && address != 0xFF)
                    {
                        GetResponse(ref message);
                    }
                }
                catch (System.Exception err)
                {
                    modbusStatus = "Ошибка при записи события: " + err.Message + " | пакет";
                    for (int i = 0; i < Outmessage.Length; i++) { modbusStatus += ":" + Outmessage[i] + ":"; }
                    return false;
                }
                if (address == 0 || address == 0xFF) { modbusStatus = "Отправлен " + name; return true; }
                if (CheckResponse(message))
                {
                    modbusStatus = "Успешено записан регистр " + name;
                    return true;
                }
                else { modbusStatus = "CRC ошибка"; return false; }
            }
            else { modbusStatus = "Порт не открыт"; return false; }

        }

        //**************************SendFc3()***************************
        //
        //This function will send FC3 to slave.  Reads group of  
        //
        //registers.  Slave array must contain 0->65535 values.
        //***************************************************************
        public bool SendFc3(byte address, ushort start, ushort registers, ref short[] values, int holdin, string name)
        {

            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] message = new byte[8];
                // The expected reply length is 5 + 2 × registers: address, function, byte count,
                // the data and the CRC. A shorter reply, such as a 5-byte Modbus exception reply,
                // leaves GetResponse waiting until the timeout, and the call then fails.
                byte[] InMessage = new byte[5 + 2 * registers];
                // holdin supplies the function code, so the same method can issue read requests
                // for different register tables. For example, 3 and 4 are the standard read
                // functions.
                BuildMessage(address, (byte)holdin, start, registers, ref message); //(byte, byte, start Address, num of registers, array to put message in)

                try
                {
                    sp.Write(message, 0, message.Length);
                    writelog = message;
                    GetResponse(ref InMessage);
                    // readlog is set before the CRC check, so printMessageR also shows replies
                    // that then fail the check.
                    readlog = InMessage;
                }
                catch (System.Exception err)
                {
                    modbusStatus = "Ошибка при чтении " + name + ":" + err.Message +" | пакет";
                    for (int i = 0; i < message.Length; i++) { modbusStatus += ":" + message[i] + ":"; }
                    return false;
                }
                if (CheckResponse(InMessage))
                {
                    //Response is good
                    for (int i = 0; i < (InMessage.Length - 5) / 2; i++)
                    {
                        // Each value is rebuilt big-endian within short arithmetic; the compound
                        // operators cast back to short. Bytes 0x12 0x34 give 4660, and 0xFF 0xFE
                        // give -2. values must have room for registers entries.
                        values[i] = InMessage[2 * i + 3];
                        values[i] <<= 8;
                        values[i] += InMessage[2 * i + 4];
                    }
                    modbusStatus = "Чтение получилось"; return true;
                }
                else { modbusStatus = "CRC ошибка"; return false; }
            }
            else { modbusStatus = "Порт не открыт"; return false; }
        }
       
        /// <summary>
        /// Sends a prebuilt frame and collects up to InLen reply bytes without adding or checking a
        /// CRC. It returns the number of bytes stored, 0 when InLen is 0, and -1 when the port is
        /// closed or any exception occurs. The -1 return also applies to a timeout partway through,
        /// even though InPkt already holds the bytes received.
        /// </summary>
        public int SendRcvPkt(byte[] Outpkt, ushort OutLen,
               byte[] InPkt, ushort InLen)
        {
            int Index;
            if (sp.IsOpen)
            {
            sp.DiscardOutBuffer();
            sp.DiscardInBuffer();
    		try
    		{ 
    			// With OutLen 0 nothing is sent, so the call only reads.
    			if(OutLen!=0)
					sp.Write(Outpkt, 0, OutLen);

            Index = 0;
    		if (InLen==0) //Don't wait for response
    		{
    			return 0;
    		}
    		// Wait for start of response msg - discard everything until we 
    		// get some data from other device
            int read=sp.ReadByte();    //Wait for reply msg - blocking Read
    		// This loop body ends in break, so it stores at most the one byte just read and sets
    		// Index to 1.
    		while (read!=-1){
    			InPkt[Index] = (byte)read;
    			Index++;
    			break;
    		}
		    //If we are here we have got the start of response msg	and blocking
    		//read with a timeout is fine to receive the rest of message.
    		while (read != -1 && Index < InLen)
    		{
    			// Reading stops once Index reaches InLen, so InPkt needs at least InLen bytes.
    			// Each byte may take up to ReadTimeout to arrive.
    			read = sp.ReadByte();
    			InPkt[Index] = (byte)read;
    			Index++;
    		}
    		}
    		catch(System.Exception)
    		{
    			return -1;
			}
			} else { modbusStatus = "Порт не открыт"; return -1; }	
    		// Index counts stored bytes. For example, InLen 8 with a full reply returns 8.
    		return Index; //bytes read
    	}  
        /***************************---INT32---*****************************/
        public bool SendInt32(byte address, ushort start, int value, string name, bool inverse)
        {
            // Writes one 32-bit value as two registers with function 16: a 13-byte frame with byte
            // count 4 and data in bytes 7-10. Unlike SendFc16, the reply is always awaited,
            // whatever the address.
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] Outmessage = new byte[13];
                byte[] message = new byte[8];
                byte[] Datagr = new byte[4];
                // BitConverter returns the bytes in machine order, which is lowest byte first on
                // little-endian hosts. Example: 0x11223344 gives 44 33 22 11.
                Datagr = BitConverter.GetBytes(value);
                Outmessage[6] = 4;
                // When inverse is false, the low word goes first, each word high byte first:
                // 0x11223344 is sent as 33 44 11 22. When inverse is true, the whole value goes
                // high byte first: 11 22 33 44.
                if (inverse==false)
                {
                Outmessage[7+3] = Datagr[2];
                Outmessage[7+2] = Datagr[3];
                Outmessage[7+1] = Datagr[0];
                Outmessage[7+0] = Datagr[1];}
                else
                {
                for(int i=0;i<4;i++) Outmessage[7+i] = Datagr[3-i];
                }

                // The count passed is 2 registers, matching the 4 data bytes already in place.
                // BuildMessage fills the header and then computes the CRC over them.
                BuildMessage(address, 16, start, 2, ref Outmessage); //(byte, byte, start Address, num of registers, array to put message in)
                try
                {
                    sp.Write(Outmessage, 0, Outmessage.Length);
                    writelog = Outmessage;
                    GetResponse(ref message);
                }
                catch (System.Exception err)
                {
                    modbusStatus = "Ошибка при записи числа Int: " + err.Message;
                    return false;

                }

                if (CheckResponse(message))
                {
                    modbusStatus = "Значение'" + name + "' успешно записано";
                    return true;
                }
                else
                {
                    modbusStatus = "CRC ошибка при получении ответа записи группы регистров";
                    return false;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }

        }
        /// <summary>
        /// Reads two registers and combines them into an int, undoing SendInt32's two byte orders.
        /// The 9-byte reply is address, function, byte count, 4 data bytes and the CRC. holdin
        /// supplies the function code, as in SendFc3.
        /// </summary>
        public bool ReadInt32(byte address, ushort start, ref int value, int holdin, bool inverse, string name)
        {
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] message = new byte[8];
                byte[] InMessage = new byte[9];
                byte[] Datagr = new byte[4];
                // The request asks for exactly 2 registers, because the 9-byte reply buffer has
                // room for exactly 4 data bytes.
                BuildMessage(address, (byte)holdin, start, 2, ref message); //(byte, byte, start Address, num of registers, array to put message in)

                try
                {
                    sp.Write(message, 0, message.Length);
                    writelog = message;
                    GetResponse(ref InMessage);
                }
                catch (System.Exception err)
                {
                    modbusStatus = "Ошибка при чтении " + name + " типа Long:" + err.Message + " | пакет";
                    for (int i = 0; i < message.Length; i++) { modbusStatus += ":" + message[i] + ":"; }
                    return false;
                }
                if (CheckResponse(InMessage))
                {
                    //Response is good
                    if (inverse==false)
                    {
                        // For inverse false, reply data 33 44 11 22 becomes Datagr 44 33 22 11, so
                        // the first register is the low word. ToInt32 then yields 0x11223344 on a
                        // little-endian host.
                        Datagr[3] =InMessage[5];
                        Datagr[2] =InMessage[6];
                        Datagr[1] =InMessage[3];
                        Datagr[0] =InMessage[4];}
                        else {for (int i=6;i>3;i--)
                        {
                        // For inverse true, reply data 11 22 33 44 is reversed into 44 33 22 11.
                        // Each pass of the surrounding loop assigns the same bytes, so the result
                        // is the same as a single pass.
                        Datagr[3] = InMessage[3];
                        Datagr[2] = InMessage[4];
                        Datagr[1] = InMessage[5];
                        Datagr[0] = InMessage[6];
                        }}

                    // value is written only when the CRC matched. On any failure the caller's
                    // variable keeps its previous content.
                    value = BitConverter.ToInt32(Datagr, 0);
                    modbusStatus = "Чтение Int получилось"; return true;
                }
                else { modbusStatus = "CRC ошибка"; return false; }
            }
            else { modbusStatus = "Порт не открыт"; return false; }
        }
        /*********************************************************************/
        //**************************SendFc16()***************************
        //
        //This function will send FC16 to slave.  Writes group of  
        //
        //register.  Slave array must contain 0->65535 values.
        //***************************************************************
        public bool SendFc16(byte address, ushort start, ushort registers, ushort[] values, string name)   //функция отправки 16
        {
            // Unsigned counterpart of the short SendFc16. The frame layout, broadcast handling and
            // status texts are the same. Values above 32767 are sent unchanged, for example 0xFFFF
            // as FF FF.
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] Outmessage = new byte[9 + 2 * registers];
                byte[] message = new byte[8];
                //Function 16 response is a 8 byte message

                Outmessage[6] = (byte)(registers * 2);
                for (int i = 0; i < registers; i++)
                {
                    Outmessage[7 + 2 * i] = (byte)(values[i] >> 8);
                    Outmessage[8 + 2 * i] = (byte)(values[i]);
                }

                BuildMessage(address, 16, start, registers, ref Outmessage); //(byte, byte, start Address, num of registers, array to put message in)
                try
                {
                    sp.Write(Outmessage, 0, Outmessage.Length);
                    writelog = Outmessage;
                    if (address != 0 && address != 0xFF) {GetResponse(ref message);}
                    
                }
                catch (System.Exception err)
                {
                    modbusStatus = "Ошибка при записи группы регистров: " + err.Message;
                    return false;

                }
                if (address == 0 || address == 0xFF) { modbusStatus = "Отправлен " + name; return true; }
                if (CheckResponse(message))
                {
                    modbusStatus = "Группа регистров '" + name + "' успешно записана";
                    return true;
                }
                else
                {
                    modbusStatus = "CRC ошибка при получении ответа записи группы регистров";
                    return false;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }

        }
        //**************************SendFc33()***************************
        //
        //This function will send FC33 to slave.  Writes group of  
        //
        //register.  Slave array must contain 0->65535 values.
        //***************************************************************
        public bool SendFc33(byte address, byte channal, byte group, byte offset, byte registers, short[] values, string name)   //функция отправки 33
        {
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] CRC = new byte[2];
                // Function 33 frame: address, 33, channal, group, offset, register count (one
                // byte), data big-endian from byte 6, CRC. Its length is 8 + 2 × registers: for 3
                // registers, 14 bytes. The register count is a byte, so at most 255 registers fit.
                byte[] Outmessage = new byte[8 + 2 * registers];
                byte[] InMessage = new byte[8];
                //Function 33 
                Outmessage[0] = address; Outmessage[1] = 33;
                 
                Outmessage[2] = channal;
                Outmessage[3] = group;
                Outmessage[4] = offset;
                Outmessage[5] = registers;
                for (int i = 0; i < registers; i++)
                {
                    Outmessage[6 + 2 * i] = (byte)(values[i] >> 8);
                    Outmessage[7 + 2 * i] = (byte)(values[i]);
                }
                // The CRC is computed here directly rather than through BuildMessage, because this
                // layout puts single bytes, not 16-bit fields, in bytes 2-5.
                GetCRC(Outmessage, ref CRC);
                Outmessage[Outmessage.Length - 2] = CRC[0];
                Outmessage[Outmessage.Length - 1] = CRC[1];

                try
                {
                    sp.Write(Outmessage, 0, Outmessage.Length);
                    writelog = Outmessage;
                    // As with function 16, no reply is read for addresses 0 and 0xFF. Otherwise an
                    // 8-byte reply is expected and only its CRC is checked.
                    if (address != 0 && address != 0xFF) { GetResponse(ref InMessage); }
                    
                }
                catch (System.Exception err)
                {
                    modbusStatus = "Ошибка при канальной записи  : " + err.Message;
                    return false;

                }
                if (address == 0 || address == 0xFF) { modbusStatus = "Отправлен " + name; return true; }
                if (CheckResponse(InMessage))
                {
                    modbusStatus = "Данные для канала: '" + name + "' успешно записаны";
                    return true;
                }
                else
                {
                    modbusStatus = "CRC ошибка при получении ответа канальной записи";
                    return false;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }

        }

        //************************printMessageR()*************************
        //
        //Enter a base and this will print out last message that was
        //read
        //****************************************************************
        public String printMessageR(int basa)
        {
            // Hex output pads each byte to two digits. Decimal and binary output do not pad.
            // Example: bytes 0x0A and 0xFF give "0A FF " in base 16 and "10 255 " in base 10. Any
            // other basa value produces only spaces.
            String message = "";
            try
            {
                // readlog holds the last reply SendFc3 read; before any, 100 zero bytes.
                for (int i = 0; i < readlog.Length; i++)
                {
                    // The padding condition checks basa itself, so "0" is added only for hex
                    // output.
                    if ((readlog[i] < 16) && (basa==16)) message += "0";
                    if (basa == 16) { message += readlog[i].ToString("X"); }
                    if(basa == 10) {message += readlog[i].ToString();}
                    if(basa == 2) message += Convert.ToString(readlog[i], 2);
		            message += " ";
                }
                return message;
           }
           catch
           {
                message = "таймаут";
                return message;
           }
        }
        /// <summary>
        /// Formats the last frame sent, using the same rules as printMessageR. writelog is null
        /// until some send has set it. The Length access then throws, and the catch returns the
        /// fallback text instead.
        /// </summary>
        public String printMessageW(int basa)
        {
            String message = "";
            try
            {
                for (int i = 0; i < writelog.Length; i++)
                {
                    if ((writelog[i] < 16) && (basa == 16)) message += "0";
                    if (basa == 16) { message += writelog[i].ToString("X"); }
                    if (basa == 10) { message += writelog[i].ToString(); }
                    if (basa == 2) message += Convert.ToString(writelog[i], 2);
                    message += " ";
                }
                return message;
            }
            catch
            {
                message = "таймаут";
                return message;
            }
        }
        public void clearMessage()
        {
        }
        //************************ my_modbus.restart() *********************/
        public void restart(byte adres)
        {
            byte[] CRC = new byte[2];
            // Four-byte frame: address, 92, CRC. No reply is read, and no check is made that the
            // port is open. Any failure is reported only through modbusStatus, since the method
            // returns nothing.
            byte[] Outmessage = new byte[4];
            Outmessage[0] = adres;
            Outmessage[1] = 92;

            GetCRC(Outmessage, ref CRC);
            Outmessage[Outmessage.Length - 2] = CRC[0];
            Outmessage[Outmessage.Length - 1] = CRC[1];

            try
            {
                // The method returns as soon as the write completes, so its end says nothing about
                // whether the device acted on the frame.
                sp.Write(Outmessage, 0, Outmessage.Length);
            }
            catch (System.Exception err)
            {
                modbusStatus = "Ошибка при перезапуске: " + err.Message;
            }
        }
        //************************ my_modbus.settime() *********************/
        public bool settime(byte adres, DateTime sTime)
        {
            // Frame layout: address, 0x6F, two zero bytes, second, minute, hour, day, month, year
            // low byte, year high byte, CRC at bytes 11-12. Each time part is cast to one byte.
            // The port state is not checked before writing.
            byte[] Outmessage = new byte[13];
            byte[] message = new byte[4];

            Outmessage[0] = adres;
            Outmessage[1] = 0x6F;
            Outmessage[2] = 0;
            Outmessage[3] = 0;
            Outmessage[4] = (byte)sTime.Second;
            Outmessage[5] = (byte)sTime.Minute;
            Outmessage[6] = (byte)sTime.Hour;
            Outmessage[7] = (byte)sTime.Day;
            Outmessage[8] = (byte)sTime.Month;
            // The year is split low byte at index 9, high byte at index 10, so the wire order is
            // low byte first.
            Outmessage[10] = (byte)(sTime.Year >> 8);
            Outmessage[9] = (byte)sTime.Year;
            byte[] CRC = new byte[2];
            GetCRC(Outmessage, ref CRC);
            Outmessage[Outmessage.Length - 2] = CRC[0];
            Outmessage[Outmessage.Length - 1] = CRC[1];
            try
            {
                sp.Write(Outmessage, 0, Outmessage.Length);
                // Four reply bytes are read without a CRC check. Success means only that the
                // second byte echoes 0x6F.
                GetResponse(ref message);
            }
            catch (System.Exception err)
            {
                modbusStatus = "Ошибка при записи времени: " + err.Message;
                return false;
            }
            if (message[1] == 0x6F)
                return true;
            return false;
        }
        //************************ my_modbus.CheckMB() *********************/
        public bool CheckMB(byte adres, ushort registr, byte fc)
        {
            sp.DiscardOutBuffer();
            sp.DiscardInBuffer();
            byte[] CRC = new byte[2];
            // Builds a request for one register at registr with the caller's function code:
            // address, fc, start big-endian, count 0x0001, CRC.
            byte[] Outmessage = new byte[8];
            byte[] message = new byte[2];
            Outmessage[0] = adres;
           
            Outmessage[1] = fc;
            Outmessage[2] = (byte)(registr >> 8);
            Outmessage[3] = (byte)(registr);
            Outmessage[4] = 0;
            Outmessage[5] = 1;
            GetCRC(Outmessage, ref CRC);
            Outmessage[6] = CRC[0];
            Outmessage[7] = CRC[1];
            try
            {
                sp.Write(Outmessage, 0, Outmessage.Length);
                // Only 2 reply bytes are read, and anything else the device sends stays in the
                // input buffer. The next request method discards it before sending.
                GetResponse(ref message);
            }
            catch (System.Exception err)
            {
                modbusStatus = "Ошибка при отправке сообщения: " + err.Message + " | пакет";
                for (int i = 0; i < Outmessage.Length; i++) { modbusStatus += ":" + Outmessage[i] + ":"; }
                return false;
            }
            // A device counts as present when the first reply byte equals the address asked for.
            // The function byte and CRC are not examined.
            if (message[0] == adres)
            { return true; }
            return false;
        }
        /***************************---SendFc55---****************************/
        public bool SendFc55(byte address, byte bytes_file, string filename, ref UInt32 size_file, string name)
        {
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                // Frame: address, 0x55, name length, the name characters, a zero byte, CRC. The
                // length is 6 + bytes_file: for a 5-character name, 11 bytes. filename must have
                // at least bytes_file characters.
                byte[] Outmessage = new byte[6 + bytes_file];
                byte[] message = new byte[8];
                byte[] CRC = new byte[2];
                Outmessage[0] = address;
                Outmessage[1] = 0x55;
                Outmessage[2] = bytes_file;
                for (int i = 0; i < bytes_file; i++)
                    Outmessage[3 + i] = (byte)filename[i];
                Outmessage[3 + bytes_file] = 0x00;
                GetCRC(Outmessage, ref CRC);
                Outmessage[Outmessage.Length - 2] = CRC[0];
                Outmessage[Outmessage.Length - 1] = CRC[1];
                try
                {
                    sp.Write(Outmessage, 0, Outmessage.Length);
                    // An 8-byte reply is expected. Its bytes 2-5 carry the file size, lowest byte
                    // first.
                    GetResponse(ref message);}
                catch (System.Exception err)
                {
                    modbusStatus = "Ошибка при чтении файла " + name + ":" + err.Message + " | пакет";
                    for (int i = 0; i < Outmessage.Length; i++) { modbusStatus += ":" + Outmessage[i] + ":"; }
                    return false;
                }
                if (CheckResponse(message))
                {
                    //Response is good
                    size_file=Convert.ToUInt32(message[5].ToString("X2")+ message[4].ToString("X2")+ message[3].ToString("X2") + message[2].ToString("X2"),16);
                    // The size is assembled through a hex string with byte 5 as most significant.
                    // Bytes 10 27 00 00 give "00002710", which is 10000. size_file is updated even
                    // when the result is UINT_MAX, which reports a missing file.
                    if(size_file!= UINT_MAX)
                    {
                    modbusStatus = "Чтение файла '" + filename + "' прошло успешно. Длинна файла: " + size_file.ToString() + " байт (" + name + ")";  return true;
                    }
                    else
                    {
                    modbusStatus = "Файла '" + filename + "' не существует.(" + name + ")";  return false;
                    }
                }
                else { modbusStatus = "CRC ошибка"; return false; }
            }
            else { modbusStatus = "Порт не открыт"; return false; }
        }
        /****************************---read_arhive---*************************/
        public bool read_arhive(byte adress, ref string[] result, int porc_size)
        {

            // Reads the archive in chunks of up to 192 bytes. Each request is address, 0x5A, the
            // chunk index big-endian, CRC. Each reply carries a 6-byte header followed by the
            // chunk data. Every record parsed is turned into one text line in result, so result
            // must have room for all records across all chunks.
            Int16 bytes = 192;
            // porc_size / bytes is integer division, so the value is already whole before
            // Math.Ceiling. For example, porc_size 500 gives 2 full chunks and byte_fin 500 - 384
            // = 116, for three requests in all.
            int add_bytes = (int)(Math.Ceiling((double)(porc_size / bytes)));
            int byte_fin = porc_size - add_bytes * bytes;
            byte[] Outmessage = new byte[6];
            byte[] CRC = new byte[2];
            Int16 out_i = 0;
            try
            {
                for (int i = 0; i < add_bytes + 1; i++)
                {
                    // The final pass asks for byte_fin bytes. When porc_size is an exact multiple
                    // of 192, such as 384, byte_fin is 0. The last reply buffer is then just the
                    // 6-byte header, and the parsing loop below is skipped.
                    if (i == add_bytes) { bytes = (Int16)byte_fin; }
                    byte[] InMessage = new byte[6 + bytes];
                    Outmessage[0] = adress;
                    Outmessage[1] = 0x5A;
                    // Bytes 2-3 carry the chunk number, high byte first. The CRC covers bytes 0-3
                    // because GetCRC excludes the last two.
                    Outmessage[3] = (byte)i;
                    Outmessage[2] = (byte)(i >> 8);
                    GetCRC(Outmessage, ref CRC);
                    Outmessage[Outmessage.Length - 2] = CRC[0];
                    Outmessage[Outmessage.Length - 1] = CRC[1];
                    try
                    {
                        sp.Write(Outmessage, 0, Outmessage.Length);
                        GetResponse(ref InMessage);
                    }
                    catch { modbusStatus = "Ошибка чтения порции " + (i + 1); return false; }
                    byte[] message = new byte[bytes];
                    // Strips the 6-byte reply header, so the record offsets below are relative to
                    // the chunk data.
                    for (int j = 6; j < 6 + bytes; j++) message[j - 6] = InMessage[j];
                    bool cont = false;
                    int mes_id = 0;
                   
                    // Parses 16-byte records. Each record holds a packed time at offset 2, a
                    // channel byte at 6, a concentration Int16 at 8 and a status byte at 10.
                    // Parsing stops at a record whose byte 15 is not 0 or whose byte 14 is not
                    // 0x20.
                    while (cont == false && InMessage.Length > 6)
                    {

                        mes_id += 2;
                        // The 32-bit time is read in machine byte order starting at offset 2 of
                        // the record and decoded by Time_toStringSGM.
                        int time_raw = BitConverter.ToInt32(message, mes_id);
                        string time_str = Time_toStringSGM(time_raw);
                        result[out_i] = " ["+time_str+"]";
                        mes_id +=4;
                        result[out_i] += " Канал: " + (message[mes_id]+1).ToString();
                        mes_id +=2;
                        // The raw value is in tenths: 1234 is shown as 123.4. The channel printed
                        // on the line above is the stored byte plus one.
                        result[out_i] += ". Концентрация: "+((float)BitConverter.ToInt16(message, mes_id)/10).ToString();
                        mes_id +=2;
                        // Status values 1-4 append a text. Any other value appends nothing.
                        if(message[mes_id]==1){result[out_i] += ". Обрыв датчика";}
                        else if(message[mes_id]==2){result[out_i] += ". Порог 1";}
                        else if(message[mes_id]==3){result[out_i] += ". Порог 2";}
                        else if(message[mes_id]==4){result[out_i] += ". Превышение сигнала";}
                        // Advances from the status byte at offset 10 to offset 15, the marker
                        // checked next. The increment after the check moves to the start of the
                        // next record at 16.
                        mes_id +=5;
                        out_i +=1;                        
                        if(message[mes_id]!=0 || message[mes_id-1]!=0x20) cont=true;
                        mes_id++;
                    }
                    modbusStatus = "Считана порция " + (i + 1);
                    // The chunk size for the next request comes from reply bytes 2-3, high byte
                    // first. A value of 0 ends reading early. On the final planned pass, byte_fin
                    // overrides this value.
                    bytes = Convert.ToInt16(InMessage[2].ToString("X2") + InMessage[3].ToString("X2"),16);
                    if (bytes == 0) break;
                }
                modbusStatus = "Файл считан";
            }
            catch (System.Exception err)
            {
                modbusStatus = "Ошибка чтения: " + err.Message;
                return false;
            }
            return true;
        }
        /*************************---close_arhc---*********************/
        public bool close_arhc(byte adress)
        {
            // Four-byte frame: address, 0x57, CRC. No reply is read, and success means only that
            // the write did not throw.
            byte[] Outmessage = new byte[4];
            byte[] CRC = new byte[2];
            // out_i stays 1, so the failure text always ends in "1".
            Int16 out_i = 1;
            Outmessage[0] = adress;
            Outmessage[1] = 0x57;
            GetCRC(Outmessage, ref CRC);
            Outmessage[Outmessage.Length - 2] = CRC[0];
            Outmessage[Outmessage.Length - 1] = CRC[1];
            try
            {
                sp.Write(Outmessage, 0, Outmessage.Length);
            }
            catch { modbusStatus = "Ошибка закрытия файла"+ out_i.ToString(); return false;}
            return true;
        }
        /***********************---read_id_device---**************************/
        public bool read_id_device(byte adress, byte type_interface, byte id_category, byte id_string, ref string[] Value)
        {
            // Function 0x2B request: address, 0x2B, type_interface, id_category, id_string, CRC. A
            // fixed 9-byte header is read first, and its byte 7 gives the number of strings that
            // follow.
            byte[] Outmessage = new byte[7];
            byte[] InMessage = new byte[9];
            byte[] CRC = new byte[2];
            sp.DiscardInBuffer();
            sp.DiscardOutBuffer();
            Outmessage[0] = adress;
            Outmessage[1] = 0x2B;
            Outmessage[2] = type_interface;
            Outmessage[3] = id_category;
            Outmessage[4] = id_string;
            GetCRC(Outmessage, ref CRC);
            Outmessage[Outmessage.Length - 2] = CRC[0];
            Outmessage[Outmessage.Length - 1] = CRC[1];
            byte length_i=0;
            try
            {
                sp.Write(Outmessage, 0, Outmessage.Length);
                GetResponse(ref InMessage);
                // Value must have room for InMessage[7] strings. The reply CRC is not checked.
                for (int i = 0; i < InMessage[7]; i++)
                {
                    // Each item is a length byte followed by that many bytes, decoded as ASCII. A
                    // length of 0 gives an empty string.
                    length_i =(byte) sp.ReadByte();
                    byte[] buf_2 = new byte[length_i];
                    for (int j2 = 0; j2 < length_i; j2++) { buf_2[j2] = (byte)(sp.ReadByte()); }
                    Value[i] = System.Text.Encoding.ASCII.GetString(buf_2, 0, length_i);
                    // One more byte is read after each string and dropped, so the next iteration
                    // starts at the next length byte.
                    sp.ReadByte();
                }
            }
            catch { modbusStatus = "Ошибка чтения идентификатора";return false; }
            modbusStatus = "Идентификатор успешно считан";
            return true;
        }
        /// <summary>
        /// Sends address, 0x5C, CRC, the same bytes as restart, since 0x5C is 92. This method
        /// reports failure through its return value, while restart uses only modbusStatus.
        /// </summary>
        public bool Restart_MCU(byte MBAdress)
        {
            byte[] Outmessage = new byte[4];
            byte[] CRC = new byte[2];
            Outmessage[0] = MBAdress;
            Outmessage[1] = 0x5C;
            GetCRC(Outmessage, ref CRC);
            Outmessage[Outmessage.Length - 2] = CRC[0];
            Outmessage[Outmessage.Length - 1] = CRC[1];
            try
            {
                sp.Write(Outmessage, 0, Outmessage.Length);
            }
            catch { modbusStatus = "Ошибка перезагрузки"; return false; }
            return true;
        }
        public bool TestSGM130(byte adr)
        {
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                // Five-byte frame: address, 8, 0xAA, CRC. The reply must also be exactly 5 bytes.
                byte[] Outmessage = new byte[5];
                byte[] InMessage = new byte[5];
                byte[] CRC = new byte[2];
                Outmessage[0] = adr;
                Outmessage[1] = 8;
                Outmessage[2] = 0xAA;
                GetCRC(Outmessage, ref CRC);
                Outmessage[Outmessage.Length - 2] = CRC[0];
                Outmessage[Outmessage.Length - 1] = CRC[1];
                try
                {
                    sp.Write(Outmessage, 0, Outmessage.Length);
                    GetResponse(ref InMessage);
                    // Success means the reply's last two bytes equal the request's CRC, which
                    // holds when the reply repeats the same first three bytes.
                    if (Outmessage[3] == InMessage[3] && Outmessage[4] == InMessage[4])
                    {
                        return true;
                    }
                    else {return false;}
                }
                catch (System.Exception err)
                {
                    modbusStatus = err.Message;
                    return false;
                }

            }
            else { modbusStatus = "Порт не открыт"; return false; }
        }
        /// <summary>
        /// Reads registers over UDP with a Modbus TCP style frame and no CRC. When udp is false
        /// nothing is sent, values is left unchanged and the method still returns true.
        /// </summary>
        public bool ReadReg(string IPaddress, int ports, byte adres, ushort start, ushort registers, ref short[] values, int holdin, string name, bool udp)
        {
            try
            {
                // This buffer is only a placeholder. Receive below replaces it with an array sized
                // to the datagram.
                byte[] InMessage = new byte[10 + registers * 2];
                if (udp)
                {
                    // The constructor sets a default remote host. Connect below replaces it with
                    // IPaddress:ports, so datagrams go there. The previous client is closed first.
                    if (UDPServer != null) UDPServer.Close();
                    UDPServer = new UdpClient("192.168.0.5", 5002);
                    endp = new IPEndPoint(IPAddress.Parse(IPaddress), ports);
                    // The 12-byte request has a 7-byte header (transaction id, protocol 0, length,
                    // unit address), then the function code from holdin and the start and count,
                    // each big-endian.
                    byte[] OutMessage = new byte[12];
                    OutMessage[0] = (byte)(id_transaction >> 8);
                    OutMessage[1] = (byte)(id_transaction);
                    OutMessage[2] = 0;
                    OutMessage[3] = 0;
                    OutMessage[4] = 0;
                    // Length 6 counts the bytes after this field: unit, function, start (2) and
                    // count (2).
                    OutMessage[5] = 6;
                    OutMessage[6] = adres;
                    OutMessage[7] = (byte)holdin;
                    OutMessage[8] = (byte)(start >> 8);
                    OutMessage[9] = (byte)(start);
                    OutMessage[10] = (byte)(registers >> 8);
                    OutMessage[11] = (byte)(registers);
                    // The counter moves on before sending, so a failed send still consumes one id.
                    id_transaction++;
                    UDPServer.Connect(endp);
                    UDPServer.Send(OutMessage, OutMessage.Length);
                    byte j = 0;
                    // Receive waits at most ReceiveTimeout, then throws. The array allocated above
                    // is replaced by the received one.
                    UDPServer.Client.ReceiveTimeout = UdpReceiveTimeout;
                    InMessage = UDPServer.Receive(ref endp);
                    // Register data starts at byte 9, after the 7-byte header, the function code
                    // and the byte count. Each pair is big-endian, high byte first. values needs
                    // room for (length - 9) / 2 entries.
                    for (int i = 9; i < InMessage.Length; i+=2)
                    {
                        values[j] = (short)((InMessage[i] << 8) | InMessage[i + 1]);
                        j++;
                    }
                }
                // Reached when a datagram arrived within the timeout. The reply's function code
                // and byte count are not compared with the request.
                return true;
            }
            catch (System.Exception err)
            {
                modbusStatus = "Ошибка при чтении по ip:"+IPaddress+"  " + err.Message;
                return false;
            }
        }
        /// <summary>
        /// Writes registers over UDP as a function 16 frame with a Modbus TCP style header. The
        /// frame is 13 + 2 × registers bytes long. As in ReadReg, udp false makes it return true
        /// without sending anything.
        /// </summary>
        public bool WriteReg(string IPaddress, int ports, byte adres, ushort start, ushort registers, short[] values, bool udp)
        {
            try
            {
                // The frame has a 7-byte header, then function 16, start (2), count (2) and byte
                // count (1), then the data. For 3 registers it is 19 bytes.
                byte[] OutMessage = new byte[13 + 2 * registers];
                if (udp)
                {
                    // The constructor sets IPaddress:ports as the default remote host, which Send
                    // without an endpoint uses. The previous client is closed first.
                    if (UDPServer != null) UDPServer.Close();
                    UDPServer = new UdpClient(IPaddress, ports);
                    endp = new IPEndPoint(System.Net.IPAddress.Parse(IPaddress), ports);
                    // идентификатор транзакции 
                    OutMessage[0] = (byte)(id_transaction >> 8);
                    OutMessage[1] = (byte)(id_transaction);
                    // идентификатор протокола 
                    OutMessage[2] = 0;
                    OutMessage[3] = 0;
                    // длина пакета байт 
                    OutMessage[4] = (byte)((7 + 2 * registers) >> 8);
                    // The length field counts unit, function, start, count and byte count (7
                    // bytes) plus the data. For 3 registers it is 13.
                    OutMessage[5] = (byte)(7 + 2 * registers);
                    // адрес устройства 
                    OutMessage[6] = adres;
                    // функция 16: запись группы регистров
                    OutMessage[7] = 16;
                    // номер регистра 
                    OutMessage[8] = (byte)(start >> 8);
                    OutMessage[9] = (byte)(start);
                    // и требуемое количество регистров 
                    OutMessage[10] = (byte)(registers >> 8);
                    OutMessage[11] = (byte)(registers);
                    OutMessage[12] = (byte)(registers * 2);
                    for (int i = 0; i < registers; i++)
                    {
                        OutMessage[13 + 2 * i] = (byte)(values[i] >> 8);
                        OutMessage[14 + 2 * i] = (byte)(values[i]);
                    }
                    id_transaction++;
                    // The send size equals the array length, so the whole frame goes out in one
                    // datagram.
                    UDPServer.Send(OutMessage, 13 + 2 * registers);
                    byte[] InMessage = new byte[12];
                    // The reply content is not examined; any datagram counts as success, none
                    // within ReceiveTimeout as a failure.
                    UDPServer.Client.ReceiveTimeout = UdpReceiveTimeout;
                    InMessage = UDPServer.Receive(ref endp);
                }
                return true;
            }
            catch (System.Exception err)
            {
                modbusStatus = "Ошибка при записи по ip:"+IPaddress+"  " + err.Message;
                return false;
            }
        }
        /// <summary>
        /// Builds and sends the same frame as WriteReg, with the same timeout and reply handling.
        /// For the same arguments the two methods put identical bytes on the wire.
        /// </summary>
        public bool WriteGroupReg(string IPaddress, int ports, byte adres, ushort start, ushort registers, short[] values, bool udp)   //функция отправки 16
        {

                try
            {
                byte[] OutMessage = new byte[13 + 2 * registers];
                if (udp)
                {
                    if (UDPServer != null) UDPServer.Close();
                    UDPServer = new UdpClient(IPaddress, ports);
                    endp = new IPEndPoint(System.Net.IPAddress.Parse(IPaddress), ports);
                    // идентификатор транзакции 
                    OutMessage[0] = (byte)(id_transaction >> 8);
                    OutMessage[1] = (byte)(id_transaction);
                    // идентификатор протокола 
                    OutMessage[2] = 0;
                    OutMessage[3] = 0;
                    // длина пакета байт 
                    OutMessage[4] = (byte)((7 + 2 * registers) >> 8);
                    OutMessage[5] = (byte)(7 + 2 * registers);
                    // адрес устройства 
                    OutMessage[6] = adres;
                    // функция 16: запись группы регистров
                    OutMessage[7] = 16;
                    // номер регистра 
                    OutMessage[8] = (byte)(start >> 8);
                    OutMessage[9] = (byte)(start);
                    // и требуемое количество регистров 
                    OutMessage[10] = (byte)(registers >> 8);
                    OutMessage[11] = (byte)(registers);
                    OutMessage[12] = (byte)(registers*2);
                    for (int i = 0; i < registers; i++)
                    {
                        OutMessage[13 + 2 * i] = (byte)(values[i] >> 8);
                        OutMessage[14 + 2 * i] = (byte)(values[i]);
                    }
                    id_transaction++;
                    UDPServer.Send(OutMessage, 13 + 2 * registers);
                    byte[] InMessage = new byte[12];
                    UDPServer.Client.ReceiveTimeout = UdpReceiveTimeout;
                    InMessage = UDPServer.Receive(ref endp);
                }
                return true;
            }
                catch (System.Exception err)
            {
                    modbusStatus = "Ошибка при записи по ip:"+IPaddress+"  " + err.Message;
                    return false;
            }

        }
       
       
        /***********************---Time_toStringSGM---********************/
        string Time_toStringSGM(int time)
        {

        // Unpacks bit fields from the lowest bits upward, with widths 6, 6, 5, 5, 4 and 6. Each
        // field is printed as at least two digits.
        string[] date = new string[6];
        // Appending to a null element yields just the formatted text, so the fields start without
        // any leading content.
        date[0] +=(time & 0x3F).ToString("D2");
        time >>= 6;
        date[1] +=(time & 0x3F).ToString("D2");
        time >>= 6;
        date[2] +=(time & 0x1F).ToString("D2");
        time >>= 5;
        date[3] +=(time & 0x1F).ToString("D2");
        time >>= 5;
        date[4] +=(time & 0x0F).ToString("D2");
        time >>= 4;
        date[5] +=(time & 0x3F).ToString("D2");

        // The order is date[2]:date[1]:date[0] date[3].date[4].date[5]. Example: time = 1 | (2 <<
        // 6) | (3 << 12) gives "03:02:01 00.00.00".
        string result = date[2] + ":" + date[1] + ":" + date[0] + " " + date[3] + "." + date[4] + "." + date[5];
        return result;
    }
    }
}
