/*
 * Writes bytes to a parallel port path opened through WinAPI.CreateFile. Open only probes the port
 * and stores the outcome in State. Write encodes the text and hands it to a background thread that
 * opens the port, writes and closes it. Write then waits up to a time limit for that thread. The
 * thread and Write pass the byte buffer and the written flag through fields.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Retail.Util;

namespace Retail.BarcodePrinter
{
    public class ParallelConn : IConnection
    {
        public ParallelConn()
        {

        }

        public bool State { get; set; }
        
        public void Open(BarcodeConnection connection)
        {
            try
            {
                // This opens read-only only to check that the port exists and records the result
                // in State. The handle is closed at once, and the write thread opens its own.
                SafeFileHandle handle = WinAPI.CreateFile(PortName = connection.PortName, 2147483648U /* GENERIC_READ */, 0x00000000, IntPtr.Zero, 0x00000003, 0x00000000, IntPtr.Zero);

                this.State = (handle.IsClosed || handle.IsInvalid) ? false : true;
                handle.Close();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Nothing to release, because no handle is kept open between Open and Write or after a
        /// write.
        /// </summary>
        public void Close()
        {

        }

        public bool Write(string sendingstring)
        {
            try
            {
                // Encoding 0 is the system's default ANSI code page.
                m_ParallelSendBytes = Encoding.GetEncoding(0).GetBytes(sendingstring);
                // The flag is cleared first so that only this call's thread can set it to true.
                m_ParallelWritten = false;

                Thread thread = new Thread(new ThreadStart(ParallelPortWriteThread))
                {
                    IsBackground = true
                };

                thread.Start();

                // Polls every 100 ms for at most 101 checks, about ten seconds, and stops as soon
                // as the thread has ended.
                for (int n = 0; n <= 100; n++)
                {
                    Thread.Sleep(100);
                    if (!thread.IsAlive)
                    {
                        break;
                    }
                }
                // A thread still running after the wait is aborted, and the write is reported as
                // failed.
                if (thread.IsAlive)
                {
                    thread.Abort();
                    thread = null;
                    return false;
                }
                // A false result here means the thread ended without writing, for example when the
                // port did not open or the write threw.
                return m_ParallelWritten;
            }
            catch
            {
                throw;
            }
        }

        private byte[] m_ParallelSendBytes;
        private bool m_ParallelWritten;
        private string PortName { get; set; }

        private void ParallelPortWriteThread()
        {
            try
            {
                SafeFileHandle handle = WinAPI.CreateFile(PortName, 1073741824U /* GENERIC_WRITE */, 0x00000000, IntPtr.Zero, 0x00000003, 0x00000000, IntPtr.Zero);
                if (handle.IsInvalid)
                {
                    return;
                }
                using (FileStream fileStream = new FileStream(handle, FileAccess.Write))
                {
                    fileStream.Write(m_ParallelSendBytes, 0, m_ParallelSendBytes.Length);
                    fileStream.Close();
                }
                if (!handle.IsInvalid && !handle.IsClosed)
                {
                    handle.Close();
                }
                // Set only after the whole buffer is written. An early return or an exception
                // leaves it false, and the empty catch keeps exceptions inside the thread.
                m_ParallelWritten = true;
            }
            catch
            {

            }
        }
    }
}
