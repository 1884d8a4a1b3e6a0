using System;
using System.IO.Ports;
using Retail.BarcodePrinter.Device;

namespace Retail.Device
{
    /// <summary>
    /// A receipt printer that takes ESC/POS. With connection "USB" the port name is the name of an
    /// installed printer, and what is printed goes to it raw through the spooler.
    /// </summary>
    public class GenericThermalPrinter
    {
        public GenericThermalPrinter(string connection, int baudRate, int dataBits, StopBits stopBits, Parity parity, string portName)
        {
            Connection = connection;
            BaudRate = baudRate;
            DataBits = dataBits;
            StopBits = stopBits;
            Parity = parity;
            PortName = portName;
        }

        public string Connection { get; }
        public int BaudRate { get; }
        public int DataBits { get; }
        public StopBits StopBits { get; }
        public Parity Parity { get; }
        public string PortName { get; }

        /// <summary>
        /// Readies the printer: ESC @ clears its buffer and restores its default modes.
        /// </summary>
        public void Open()
        {
            if (!Connection.Equals("USB", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only USB receipt printers are supported here, not " + Connection);
            }
            Print(new byte[] { 0x1B, 0x40 });
        }

        /// <summary>
        /// Sends the ESC/POS bytes to the printer as one document.
        /// </summary>
        public void Print(byte[] data)
        {
            RawPrinterHelper.SendBytesToPrinter(PortName, data, "Receipt");
        }
    }
}
