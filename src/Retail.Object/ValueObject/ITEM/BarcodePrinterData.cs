/*
 * Plain holder of one item's label fields, all strings, PrintCount and the price included, so
 * callers must convert numbers from text themselves.
 */
namespace Retail.Object.ValueObject.ITEM
{
    /// <summary>
    /// One item to print on barcode labels.
    /// </summary>
    public class BarcodePrinterData
    {
        public string StoreName { get; set; }
        public string ItemName { get; set; }
        public string Barcode { get; set; }
        public string OutPrice { get; set; }
        public string PrintCount { get; set; }
        public string DESC1 { get; set; }
        public string BatchNo { get; set; }
        public string Item_CODE { get; set; }
        public string BatchExpiryDate { get; set; }
    }
}
