/*
 * Sends printer commands as plain text over a serial or parallel connection chosen from the
 * profile's connection mode. Open opens that connection. Send writes the layout lines as one
 * block, then one block per data object with each line filled by MakingLineCommand and followed by
 * a newline. Close acts only while State reports the connection as open.
 */
using System;
using System.Collections.Generic;
using Retail.Object.ValueObject.ITEM;

namespace Retail.BarcodePrinter
{
    public class BarcodePrinterNone: BarcodePrinterAbstract
    {
        public BarcodePrinterNone(BarcodePrinter barcodeprinter)
            : base(barcodeprinter)
        {
            try
            {
                // Only a mode of "P", in either case, picks the parallel connection. Every other
                // mode gets a serial connection.
                if (m_BarcodePrinter.Connection.ConnectionMode.ToUpper() == "P")
                {
                    m_Connection = new ParallelConn();
                }
                else
                {
                    m_Connection = new SerialConn();
                }
            }
            catch
            {
                throw;
            }
        }

        public override void Open()
        {
            try
            {
                // The connection opens with the profile's port settings. State then tells whether
                // it did, and Send and Close act only when it did.
                m_Connection.Open(m_BarcodePrinter.Connection);
            }
            catch
            {
                throw;
            }
        }

        public override void Close()
        {
            try
            {
                if (!State)
                {
                    return;
                }
                m_Connection.Close();
            }
            catch
            {
                throw;
            }
        }
        
        public override void Send(List<BarcodePrinterData> datalist)
        {
            try
            {
                if (!State)
                {
                    return;
                }
                // Layout lines are written as they stand, with no formula or <ESC> handling,
                // whereas each line template goes through MakingLineCommand.
                m_Connection.Write(GetLayoutCommandString(m_BarcodePrinter.LayoutCommandList));
                datalist.ForEach(delegate(BarcodePrinterData data)
                {
                    m_Connection.Write(GetLineCommandString(m_BarcodePrinter.LineCommandList, data));
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds a newline after every line, so the block ends with one. An empty list gives an
        /// empty string.
        /// </summary>
        private string GetLayoutCommandString(List<string> layoutcommandlist)
        {
            try
            {
                string commandString = "";
                layoutcommandlist.ForEach(delegate(string L)
                {
                    commandString = string.Format("{0}{1}{2}", commandString, L, Environment.NewLine);
                });
                return commandString;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// No wrapping or Y shifting happens here, because MaxCol and AddY are not used on this
        /// path.
        /// </summary>
        private string GetLineCommandString(List<string> linecommandlist, BarcodePrinterData data)
        {
            try
            {
                string commandString = "";
                linecommandlist.ForEach(delegate(string L)
                {
                    commandString = string.Format("{0}{1}{2}", commandString, MakingLineCommand(L, data), Environment.NewLine);
                });
                return commandString;
            }
            catch
            {
                throw;
            }
        }

    }
}
