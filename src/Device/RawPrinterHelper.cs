using System;

namespace Retail.BarcodePrinter.Device
{
    public class RawPrinterHelper
    {
        public static bool SendStringToPrinter(string printerName, string text, string documentName)
        {
            throw new NotImplementedException();
        }
    }
}
