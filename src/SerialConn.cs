/*
 * Wraps a System.IO.Ports.SerialPort that sends text to the printer. Open applies the profile's
 * port name, baud rate, data bits, stop bits and parity, closing the port first if it is already
 * open, then sets State. Write sends the text as bytes in the default ANSI encoding, but only
 * while State is true.
 */
using System;
using System.IO.Ports;
using System.Text;

namespace Retail.BarcodePrinter
{
    public class SerialConn: IConnection
    {
        private SerialPort m_SerialPort;
        
        public SerialConn()
        {
            try
            {
                m_SerialPort = new SerialPort();
            }
            catch
            {
                throw;
            }
        }

        public bool State { get; set; }

        public void Open(BarcodeConnection connection)
        {
            try
            {
                // SerialPort refuses a new PortName while it is open, so an open port is closed
                // before the settings are applied.
                if (m_SerialPort.IsOpen)
                {
                    Close();
                }

                m_SerialPort.PortName = connection.PortName;
                m_SerialPort.BaudRate = connection.BaudRate;
                m_SerialPort.DataBits = connection.DataBits;
                m_SerialPort.StopBits = connection.StopBits;
                m_SerialPort.Parity = connection.Parity;
                m_SerialPort.Open();
                // State is set to true only here and is set back to false only in Close.
                if (m_SerialPort.IsOpen)
                {
                    State = true;
                }
            }
            catch
            {
                throw;
            }
        }

        public void Close()
        {
            try
            {
                m_SerialPort.Close();
                State = false;
            }
            catch
            {
                throw;
            }
        }

        public bool Write(string sendingstring)
        {
            try
            {
                // Empty text or a false State returns false and writes nothing.
                if (sendingstring == "" || State == false)
                {
                    return false;
                }
                Byte[] buf = Encoding.GetEncoding(0).GetBytes(sendingstring);
                m_SerialPort.Write(buf, 0, buf.Length);
                return true;
            }
            catch
            {
                throw;
            }
        }
    }
}
