using System;

namespace Retail.Util
{
    public class BarcodeUtil
    {
        public static BarcodeUtil Instance { get; } = new BarcodeUtil();

        public string GetZebraPrint(string itemName, string barcode, string price, string currency, int dimension)
        {
            throw new NotImplementedException();
        }
    }
}
