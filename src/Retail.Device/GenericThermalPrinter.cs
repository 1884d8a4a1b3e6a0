using System;
using System.IO.Ports;

namespace Retail.Device
{
    public class GenericThermalPrinter
    {
        public GenericThermalPrinter(string connectionType, int baudRate, int dataBits, StopBits stopBits, Parity parity, string portName)
        {
        }

        public void Open()
        {
            throw new NotImplementedException();
        }
    }
}
