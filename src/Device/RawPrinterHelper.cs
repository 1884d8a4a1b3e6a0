/*
 * Sends raw bytes to a named Windows printer through the spooler API: it opens the printer, starts
 * one document of data type RAW so the spooler passes the bytes on unchanged, writes them as one
 * page, then ends and closes everything it started. SendStringToPrinter only encodes the text and
 * hands it to SendBytesToPrinter. Spooler failures give false rather than an exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Retail.BarcodePrinter.Device
{
    /// <summary>
    /// Sends raw printer language (ZPL, ESC/POS) to a printer as one spooler document, bypassing
    /// the printer driver.
    /// </summary>
    public class RawPrinterHelper
    {
        /// <summary>
        /// Sequential ANSI layout mirrors the Win32 DOC_INFO_1 structure that StartDocPrinterA
        /// reads at level 1, so the field order must not change; pOutputFile is left null so the
        /// job goes to the printer, not to a file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class DOCINFOA
        {
            public string pDocName;
            public string pOutputFile;
            public string pDataType;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterA", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool OpenPrinter(string szPrinter, out IntPtr hPrinter, IntPtr pd);
        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterA", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFOA di);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// True when all the bytes were spooled.
        /// </summary>
        public static bool SendBytesToPrinter(string printerName, byte[] bytes, string documentName)
        {
            IntPtr printer;
            bool sent = false;
            if (!OpenPrinter(printerName, out printer, IntPtr.Zero))
            {
                return false;
            }
            // StartDocPrinter gives a job id, 0 on failure; EndDocPrinter and EndPagePrinter run
            // only when their start succeeded, so each start keeps its end.
            if (StartDocPrinter(printer, 1, new DOCINFOA { pDocName = documentName ?? "RAW document", pDataType = "RAW" }) != 0)
            {
                if (StartPagePrinter(printer))
                {
                    int written;
                    // A short write counts as failure: with 100 bytes and only 60 written, sent is
                    // false, though the document is still ended normally.
                    sent = WritePrinter(printer, bytes, bytes.Length, out written) && written == bytes.Length;
                    EndPagePrinter(printer);
                }
                EndDocPrinter(printer);
            }
            // Reached on every path after a successful open, so the printer handle is closed even
            // when the document or page could not start.
            ClosePrinter(printer);
            return sent;
        }

        /// <summary>
        /// The text is sent in the system's ANSI code page.
        /// </summary>
        public static bool SendStringToPrinter(string printerName, string text, string documentName)
        {
            // A null text throws in GetBytes before any printer is opened.
            return SendBytesToPrinter(printerName, Encoding.Default.GetBytes(text), documentName);
        }
    }
}
