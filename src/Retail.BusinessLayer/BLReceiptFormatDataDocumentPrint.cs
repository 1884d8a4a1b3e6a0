using Retail.Device;

namespace Retail.BusinessLayer
{
    public class BLReceiptFormatDataDocumentPrint
    {
        public BLReceiptFormatDataDocumentPrint(GenericThermalPrinter printer, bool cutPaper)
        {
        }
    }
}
