/*
 * Tests the Modbus layer directly, without a window. ModbusOperations reads and writes the
 * detector's registers into Program.hAtomConfig. The tests check decoding, write-then-read round
 * trips, broadcast writes, and the errors on silence, exception replies and bad CRCs. FakeDevice
 * replaces the test detector when a reply must be one the detector would not give: socat links a
 * pseudo-terminal at Detector.PortName to one the test reads, and a background thread answers each
 * read with a frame built from a callback.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace AtomConfigurator.Tests
{
    public class ModbusTests
    {
        [Fact]
        public void ReadConfigValuesDecodesTheSeed()
        {
            // Register 114 is seeded with 1, so Point20mA gains 65536 on top of the 1000 in
            // register 113; registers 25 and 26 give the ADC values 6 and 7.
            using (new Detector("H 114 1", "H 25 6", "H 26 7"))
            {
                App.UseDetectorPort();
                ModbusOperations.readConfigValues(ref Program.hAtomConfig);
                Assert.Equal(0x1002, Program.hAtomConfig.Config_ID);
                Assert.Equal(6, Program.hAtomConfig.Config_ADC_Lo);
                Assert.Equal(7, Program.hAtomConfig.Config_ADC_Hi);
                Assert.Equal(200, Program.hAtomConfig.Config_Limit1);
                Assert.Equal(0x4843, Program.hAtomConfig.Config_GasName[0]);
                // Registers 113 (low) and 114 (high) form one 32-bit value.
                Assert.Equal(65536 + 1000, Program.hAtomConfig.Config_Point20mA);
            }
        }

        [Fact]
        public void WrittenParametersAreReadBack()
        {
            using (new Detector())
            {
                App.UseDetectorPort();
                ModbusOperations.readConfigValues(ref Program.hAtomConfig);
                // The changes are made on config and written from it; Program.hAtomConfig is then
                // refilled by the read.
                Utils.structAtomConfig config = Program.hAtomConfig;
                config.Config_Limit2 = 333;
                config.Config_DeadZone = 7;
                config.GazTarget = "CO";
                ModbusOperations.writeHoldValues(config);
                ModbusOperations.readConfigValues(ref Program.hAtomConfig);
                Assert.Equal(333, Program.hAtomConfig.Config_Limit2);
                Assert.Equal(7, Program.hAtomConfig.Config_DeadZone);
                // GazTarget CO reads back as 0x4F43: C (0x43) in the low byte, O (0x4F) in the
                // high byte.
                Assert.Equal(0x4F43, Program.hAtomConfig.Config_GasName[0]);

                // The serial number 0x00020001 keeps its halves.
                config.Config_Serial_Hi = 2;
                config.Config_Serial_Lo = 1;
                ModbusOperations.writeSerialValues(config);
                ModbusOperations.readConfigValues(ref Program.hAtomConfig);
                Assert.Equal(2, Program.hAtomConfig.Config_Serial_Hi);
                Assert.Equal(1, Program.hAtomConfig.Config_Serial_Lo);
            }
        }

        [Fact]
        public void BroadcastWriteReturnsWithoutReply()
        {
            using (Detector detector = new Detector())
            {
                App.UseDetectorPort(2000);
                ModbusOperations.readConfigValues(ref Program.hAtomConfig);
                Program.hAtomConfig.GazTarget = "CH4";
                // At the broadcast address the write expects no reply, so it must not wait out a
                // reply timeout for each block.
                Program.MODBUS_ADDRESS = ModbusOperations.BROADCAST_ADDRESS;
                Stopwatch sw = Stopwatch.StartNew();
                // Six blocks, each followed by a silence so that the detector sees six frames.
                ModbusOperations.writeHoldValues(Program.hAtomConfig);
                Assert.True(sw.ElapsedMilliseconds < 4000);
                // The detector may still be handling the last frames when the call returns, so the
                // writes are polled for up to 3 s. Register 7 carries the Limit1 value 200 read at
                // the start.
                Assert.True(Detector.Wait(() => detector.Writes().Any(w => w.Item1 == 7 && w.Item2 == 200)
                    && detector.Writes().Any(w => w.Item1 == 125), 3000), string.Join(" ", detector.Writes()));
            }
        }

        [Fact]
        public void SilentDetectorEndsInTimeout()
        {
            // A null callback makes the device read requests and never answer.
            using (FakeDevice device = new FakeDevice(null))
            {
                App.UseDetectorPort();
                Exception e = Assert.ThrowsAny<Exception>(() => ModbusOperations.readConfigValues(ref Program.hAtomConfig));
                Assert.IsType<TimeoutException>(e);
                Assert.Contains("нет ответа", e.Message);

                // A reset that gets no answer leaves the retry count as it found it.
                ModbusLib.Modbus.AttemptsModbus = 1;
                // AttemptsModbus was set to 1 just above, so the check below shows whether
                // writeReset changed it while ending in a timeout.
                Assert.Throws<TimeoutException>(() => ModbusOperations.writeReset());
                Assert.Equal(1, ModbusLib.Modbus.AttemptsModbus);
            }
        }

        [Fact]
        public void ExceptionReplyEndsInItsCode()
        {
            // The device answers every request with exception 02 (illegal data address).
            using (FakeDevice device = new FakeDevice(request => new byte[] { request[0], (byte)(request[1] | 0x80), 2 }))
            {
                App.UseDetectorPort();
                Exception e = Assert.ThrowsAny<Exception>(() => ModbusOperations.readConfigValues(ref Program.hAtomConfig));
                // The exception code 2 from the reply must reach the error message.
                Assert.Contains("исключение 2", e.Message);
            }
        }

        [Fact]
        public void ReplyWithBadCrcIsRejected()
        {
            // The reply answers a read of one register (function 3, byte count 2, value 1), with
            // its first CRC byte inverted.
            using (FakeDevice device = new FakeDevice(request => new byte[] { request[0], 3, 2, 0, 1 }, corruptCrc: true))
            {
                App.UseDetectorPort();
                Exception e = Assert.ThrowsAny<Exception>(() => ModbusOperations.readConfigValues(ref Program.hAtomConfig));
                Assert.Contains("CRC", e.Message);
            }
        }
    }

    /// <summary>
    /// A device end the test answers itself on Detector.PortName: null answers nothing.
    /// </summary>
    public sealed class FakeDevice : IDisposable
    {
        private readonly Process socat;
        private readonly FileStream stream;

        /// <summary>
        /// answer gets the read buffer and returns the reply without CRC; corruptCrc inverts the
        /// first CRC byte of each reply.
        /// </summary>
        public FakeDevice(Func<byte[], byte[]> answer, bool corruptCrc = false)
        {
            string device = Path.Combine(Path.GetTempPath(), "atomtest-fake-" + Guid.NewGuid().ToString("N"));
            // socat joins two raw pseudo-terminals with echo off, linked at device and at
            // Detector.PortName; bytes the program writes to the port arrive on device.
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + device + " pty,raw,echo=0,link=" + Detector.PortName) { UseShellExecute = false });
            // socat creates the links asynchronously, so the stream is opened only once both
            // exist, or after 5 s.
            Detector.Wait(() => File.Exists(device) && File.Exists(Detector.PortName), 5000);
            // A one-byte buffer keeps replies from sitting in the FileStream buffer.
            stream = new FileStream(device, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            Thread t = new Thread(() =>
            {
                byte[] buf = new byte[256];
                try
                {
                    int n;
                    // Each read is taken as one whole request; the loop ends when a read returns 0
                    // or throws.
                    while ((n = stream.Read(buf, 0, buf.Length)) > 0)
                    {
                        if (answer == null) continue;
                        byte[] pdu = answer(buf);
                        byte[] frame = new byte[pdu.Length + 2];
                        Array.Copy(pdu, frame, pdu.Length);
                        byte[] crc = new byte[2];
                        new My_modbus.my_modbus().GetCRC(frame, ref crc);
                        // The CRC goes into the two bytes after the PDU, crc[0] first; with
                        // corruptCrc that byte is XORed with 0xFF.
                        frame[pdu.Length] = (byte)(crc[0] ^ (corruptCrc ? 0xFF : 0));
                        frame[pdu.Length + 1] = crc[1];
                        stream.Write(frame, 0, frame.Length);
                        stream.Flush();
                    }
                }
                catch (Exception) { }
            });
            // As a background thread it does not keep the test process alive if a read never
            // returns.
            t.IsBackground = true;
            t.Start();
        }

        public void Dispose()
        {
            // Killing socat ends the link; any failure while killing or waiting is ignored.
            try { socat.Kill(); socat.WaitForExit(2000); } catch (Exception) { }
        }
    }
}
