using Retail.Object.ValueObject.ITEM;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Makes receipt documents by format code and prints them.
    /// </summary>
    public class BLReceiptFormatData
    {
        private readonly BLReceiptFormatDataDocumentPrint m_DocumentPrint;

        public BLReceiptFormatData(BLReceiptFormatDataDocumentPrint documentPrint)
        {
            m_DocumentPrint = documentPrint;
        }

        public BarcodePrinterData ValueItemsBarcodeSlip { get; set; }

        /// <summary>
        /// "BS", the barcode slip: count slips of ValueItemsBarcodeSlip with the store name, item
        /// name, price and barcode. The POS's other formats are not part of this library.
        /// </summary>
        public void MakeReceiptWithData(string formatCode, int count)
        {
            if (formatCode != "BS")
            {
                return;
            }
            BarcodePrinterData slip = ValueItemsBarcodeSlip;
            for (int i = 0; i < count; i++)
            {
                m_DocumentPrint.PrintDocument(new[] { slip.StoreName, slip.ItemName, slip.OutPrice }, slip.Barcode);
            }
        }
    }
}
