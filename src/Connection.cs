/*
 * Wraps a serial port so it can be opened and closed through the Modbus helpers.
 */
using System.IO.Ports;
using ModbusLib;

namespace AtomConfigurator
{
    public class Connection
    {
        public SerialPort Port { get; set; }
        
        private bool PortIsOpen
        {
            get { return Port != null && Port.IsOpen; }
        }

        public void OpenPort()
        {
            // Closing first lets OpenPort be called on an already open port.
            ClosePort();
            Modbus.OpenPort(Port);
        }

        public void ClosePort()
        {
            if (PortIsOpen)
                Modbus.ClosePort(Port);
        }
    }
}
