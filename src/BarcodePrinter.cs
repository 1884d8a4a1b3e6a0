using System.Collections.Generic;

namespace Retail.BarcodePrinter
{
    /// <summary>
    /// A saved printer profile (BarcodeType/*.xml): the device, its connection, the layout commands
    /// sent once per print and the line commands filled and sent for each item.
    /// </summary>
    public class BarcodePrinter
    {
        public enum E_DeviceName
        {
            None,
            EZDriver,
            TSCDriver
        }

        public E_DeviceName DeviceName { get; set; }
        public BarcodeConnection Connection { get; set; } = new BarcodeConnection();
        public List<string> LayoutCommandList { get; set; } = new List<string>();
        public List<string> LineCommandList { get; set; } = new List<string>();
    }
}
