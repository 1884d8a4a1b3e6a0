using System.IO.Ports;

namespace Retail.BarcodePrinter
{
    /// <summary>
    /// How a profile reaches its printer: connection mode ("P" parallel, else serial), the port
    /// and the serial settings.
    /// </summary>
    public class BarcodeConnection
    {
        public string ConnectionMode { get; set; } = "";
        public string PortName { get; set; }
        public int BaudRate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public StopBits StopBits { get; set; } = StopBits.One;
        public Parity Parity { get; set; } = Parity.None;
    }
}
