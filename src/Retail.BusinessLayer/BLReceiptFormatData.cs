using System;
using Retail.Object.ValueObject.ITEM;

namespace Retail.BusinessLayer
{
    public class BLReceiptFormatData
    {
        public BLReceiptFormatData(BLReceiptFormatDataDocumentPrint documentPrint)
        {
        }

        public BarcodePrinterData ValueItemsBarcodeSlip { get; set; }

        public void MakeReceiptWithData(string formatCode, int count)
        {
            throw new NotImplementedException();
        }
    }
}
