// Stand-in for the RawPrint package (not served by any registry here), written from its caller:
// sends a stream's bytes to a printer as one raw spooler document through winspool.drv.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace RawPrint
{
    public interface IPrinter
    {
        void PrintRawStream(string printer, Stream stream, string documentName, bool paused);
    }

    public class Printer : IPrinter
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class DOC_INFO_1
        {
            public string pDocName;
            public string pOutputFile;
            public string pDatatype;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterA", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool OpenPrinter(string printerName, out IntPtr printer, IntPtr defaults);
        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterA", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int StartDocPrinter(IntPtr printer, int level, [In] DOC_INFO_1 docInfo);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr printer);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr printer, byte[] bytes, int count, out int written);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr printer);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr printer);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr printer);

        /// <summary>
        /// Spools the rest of the stream as one raw document. Pausing the job is not
        /// part of this stand-in: its caller passes false.
        /// </summary>
        public void PrintRawStream(string printer, Stream stream, string documentName, bool paused)
        {
            byte[] bytes;
            using (MemoryStream buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                bytes = buffer.ToArray();
            }

            IntPtr handle;
            if (!OpenPrinter(printer, out handle, IntPtr.Zero))
                throw new IOException("Cannot open printer " + printer);
            try
            {
                int jobId = StartDocPrinter(handle, 1, new DOC_INFO_1 { pDocName = documentName ?? "RAW document", pDatatype = "RAW" });
                if (jobId == 0)
                    throw new IOException("Cannot start a document on " + printer);
                int written;
                StartPagePrinter(handle);
                WritePrinter(handle, bytes, bytes.Length, out written);
                EndPagePrinter(handle);
                EndDocPrinter(handle);
            }
            finally
            {
                ClosePrinter(handle);
            }
        }
    }
}
