using System;
using System.Text;

namespace Retail.Util
{
    /// <summary>
    /// Builds barcode labels in printer languages.
    /// </summary>
    public class BarcodeUtil
    {
        public static BarcodeUtil Instance { get; } = new BarcodeUtil();

        /// <summary>
        /// One ZPL label for a 203 dpi Zebra printer: the item name on up to two lines, the
        /// currency and price, and the barcode as Code 128 with its text. Dimension 2 is a
        /// 4.00 cm x 3.10 cm label; any other value a 5.90 cm x 3.81 cm one.
        /// </summary>
        public string GetZebraPrint(string itemName, string barcode, string price, string currency, int dimension)
        {
            int width = Dots(dimension == 2 ? 4.00 : 5.90);
            int height = Dots(dimension == 2 ? 3.10 : 3.81);
            int margin = 16;
            int text = height / 10;
            int barcodeY = margin + 3 * text + 12;

            StringBuilder zpl = new StringBuilder();
            zpl.AppendLine("^XA");
            zpl.AppendLine(string.Format("^PW{0}^LL{1}", width, height));
            zpl.AppendLine(string.Format("^FO{0},{0}^A0N,{1},{1}^FB{2},2,0,L^FD{3}^FS", margin, text, width - 2 * margin, itemName));
            zpl.AppendLine(string.Format("^FO{0},{1}^A0N,{2},{2}^FD{3} {4}^FS", margin, margin + 2 * text + 4, text, currency, price));
            zpl.AppendLine(string.Format("^FO{0},{1}^BY2^BCN,{2},Y,N,N^FD{3}^FS", margin, barcodeY, height - barcodeY - margin - text, barcode));
            zpl.AppendLine("^XZ");
            return zpl.ToString();
        }

        private static int Dots(double centimetres)
        {
            return (int)Math.Round(centimetres / 2.54 * 203);
        }
    }
}
