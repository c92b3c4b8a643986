using System;
using System.IO.Ports;
using System.Threading;

namespace ModbusLib
{
    /// <summary>
    /// Modbus RTU master over a SerialPort: functions 3, 4, 6 and 16.
    /// </summary>
    public static class Modbus
    {
        /// <summary>
        /// Сколько раз повторить неудачный обмен; перед каждой новой попыткой пауза 1 с.
        /// 0 — одна попытка без паузы.
        /// </summary>
        public static int AttemptsModbus = 1;

        /// <summary>
        /// Пауза после широковещательного кадра, мс (Modbus по последовательной линии: 100–200 мс).
        /// </summary>
        private const int TurnaroundDelay = 200;

        private static readonly My_modbus.my_modbus crc = new My_modbus.my_modbus();

        public static void OpenPort(SerialPort port)
        {
            port.Open();
        }

        public static void ClosePort(SerialPort port)
        {
            port.Close();
        }

        public static ushort[] ReadRegistersHOLD(SerialPort port, byte address, ushort start, ushort count)
        {
            return ReadRegisters(port, address, 3, start, count);
        }

        public static ushort[] ReadRegistersINPUT(SerialPort port, byte address, ushort start, ushort count)
        {
            return ReadRegisters(port, address, 4, start, count);
        }

        public static void WriteRegister(SerialPort port, byte address, ushort register, ushort value)
        {
            WriteRegisterWithDelay(port, address, register, value, port.ReadTimeout);
        }

        /// <summary>
        /// Функция 6, ответ ждём delay мс (прибор отвечает на некоторые коды только после их исполнения).
        /// </summary>
        public static void WriteRegisterWithDelay(SerialPort port, byte address, ushort register, ushort value, int delay)
        {
            byte[] data = { (byte)(register >> 8), (byte)register, (byte)(value >> 8), (byte)value };
            Exchange(port, address, 6, data, delay);
        }

        public static void WriteRegisters(SerialPort port, byte address, ushort start, ushort[] values)
        {
            byte[] data = new byte[5 + values.Length * 2];
            data[0] = (byte)(start >> 8);
            data[1] = (byte)start;
            data[2] = (byte)(values.Length >> 8);
            data[3] = (byte)values.Length;
            data[4] = (byte)(values.Length * 2);
            for (int i = 0; i < values.Length; i++)
            {
                data[5 + i * 2] = (byte)(values[i] >> 8);
                data[6 + i * 2] = (byte)values[i];
            }
            Exchange(port, address, 16, data, port.ReadTimeout);
        }

        private static ushort[] ReadRegisters(SerialPort port, byte address, byte function, ushort start, ushort count)
        {
            byte[] data = { (byte)(start >> 8), (byte)start, (byte)(count >> 8), (byte)count };
            byte[] reply = Exchange(port, address, function, data, port.ReadTimeout);
            if (reply == null)
                return null;
            if (reply[2] != count * 2)
                throw new Exception("Modbus: неверная длина ответа (" + reply[2] + " байт вместо " + count * 2 + ")");
            ushort[] regs = new ushort[count];
            for (int i = 0; i < count; i++)
                regs[i] = (ushort)((reply[3 + i * 2] << 8) | reply[4 + i * 2]);
            return regs;
        }

        /// <summary>
        /// Отправляет кадр и возвращает проверенный ответ; для широковещательного адреса 0 — null.
        /// </summary>
        private static byte[] Exchange(SerialPort port, byte address, byte function, byte[] data, int timeout)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    return Transaction(port, address, function, data, timeout);
                }
                catch (Exception)
                {
                    if (attempt >= AttemptsModbus)
                        throw;
                    Thread.Sleep(1000);
                }
            }
        }

        private static byte[] Transaction(SerialPort port, byte address, byte function, byte[] data, int timeout)
        {
            byte[] frame = new byte[data.Length + 4];
            frame[0] = address;
            frame[1] = function;
            Array.Copy(data, 0, frame, 2, data.Length);
            byte[] crcBytes = new byte[2];
            crc.GetCRC(frame, ref crcBytes);
            frame[frame.Length - 2] = crcBytes[0];
            frame[frame.Length - 1] = crcBytes[1];

            port.DiscardInBuffer();
            port.Write(frame, 0, frame.Length);
            if (address == 0)
            {
                // Ответа нет: ждём, пока кадр уйдёт (до 11 бит на байт), и задержку разворота,
                // чтобы следующий кадр начался после паузы, которой прибор отделяет кадры.
                Thread.Sleep(frame.Length * 11 * 1000 / port.BaudRate + TurnaroundDelay);
                return null;
            }

            int oldTimeout = port.ReadTimeout;
            port.ReadTimeout = timeout;
            try
            {
                byte[] head = ReadBytes(port, 3);
                int length;
                if ((head[1] & 0x80) != 0)
                    length = 5;
                else if (head[1] == 3 || head[1] == 4)
                    length = 5 + head[2];
                else
                    length = 8;
                byte[] reply = new byte[length];
                Array.Copy(head, reply, 3);
                Array.Copy(ReadBytes(port, length - 3), 0, reply, 3, length - 3);

                crc.GetCRC(reply, ref crcBytes);
                if (crcBytes[0] != reply[length - 2] || crcBytes[1] != reply[length - 1])
                    throw new Exception("Modbus: ошибка CRC в ответе");
                if (reply[0] != address)
                    throw new Exception("Modbus: ответ от другого адреса (" + reply[0] + ")");
                if (reply[1] == (function | 0x80))
                    throw new Exception("Modbus: исключение " + reply[2] + " на функцию " + function);
                if (reply[1] != function)
                    throw new Exception("Modbus: неверная функция в ответе (" + reply[1] + ")");
                return reply;
            }
            catch (TimeoutException)
            {
                throw new TimeoutException("Modbus: нет ответа от устройства " + address);
            }
            finally
            {
                port.ReadTimeout = oldTimeout;
            }
        }

        private static byte[] ReadBytes(SerialPort port, int count)
        {
            byte[] buf = new byte[count];
            for (int i = 0; i < count; i++)
                buf[i] = (byte)port.ReadByte();
            return buf;
        }
    }
}
