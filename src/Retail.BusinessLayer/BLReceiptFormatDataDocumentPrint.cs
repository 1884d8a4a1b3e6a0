using System.Collections.Generic;
using System.Text;
using Retail.Device;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Prints receipt documents on a thermal printer in ESC/POS, each document as one job.
    /// </summary>
    public class BLReceiptFormatDataDocumentPrint
    {
        private const byte LF = 0x0A;
        private const byte GS = 0x1D;

        private readonly GenericThermalPrinter m_Printer;
        private readonly bool m_CutPaper;

        /// <summary>
        /// cutPaper: the paper is cut after each document.
        /// </summary>
        public BLReceiptFormatDataDocumentPrint(GenericThermalPrinter printer, bool cutPaper)
        {
            m_Printer = printer;
            m_CutPaper = cutPaper;
        }

        /// <summary>
        /// Prints the text lines, then the barcode as CODE128 (code set B) with its text below it.
        /// </summary>
        public void PrintDocument(IEnumerable<string> lines, string barcode)
        {
            List<byte> document = new List<byte>();
            foreach (string line in lines)
            {
                document.AddRange(Encoding.Default.GetBytes(line + "\n"));
            }
            byte[] code = Encoding.ASCII.GetBytes("{B" + barcode);
            // GS h: height 80 dots, GS H 2: text below, GS k 73: CODE128 with the data's length.
            document.AddRange(new byte[] { GS, (byte)'h', 80, GS, (byte)'H', 2, GS, (byte)'k', 73, (byte)code.Length });
            document.AddRange(code);
            document.AddRange(new byte[] { LF, LF, LF });
            if (m_CutPaper)
            {
                // GS V 1: partial cut.
                document.AddRange(new byte[] { GS, (byte)'V', 1 });
            }
            m_Printer.Print(document.ToArray());
        }
    }
}
