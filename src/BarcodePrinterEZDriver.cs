/*
 * Drives a label printer through functions imported from ezweb.dll. Open opens the profile's port,
 * Send writes the layout commands once and then the line templates for each data object, and Close
 * ends the job and closes the port. In the layout, INIT begins the job, MAXCOL sets the wrap width
 * and any other line is passed through raw. Line templates with a {…} formula are filled from the
 * data object. TEXT lines are wrapped and drawn by one of three text calls chosen by parameter
 * count, and other lines have their Y moved down by AddY when they qualify.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Retail.Object.ValueObject.ITEM;
using Retail.Util;

namespace Retail.BarcodePrinter
{
    public class BarcodePrinterEZDriver: BarcodePrinterAbstract
    {
        /// <summary>
        /// Every import here is void, so none of the calls below reports a result back.
        /// </summary>
        [DllImport("ezweb.dll", CharSet = CharSet.Ansi)]
        private static extern void openport(string name);
        [DllImport("ezweb.dll", CharSet = CharSet.Ansi)]
        private static extern void closeport();
        [DllImport("ezweb.dll", CharSet = CharSet.Ansi)]
        private static extern void beginjob(int a, int b, int c, int d, int e, int f);
        [DllImport("ezweb.dll", CharSet = CharSet.Ansi)]
        private static extern void sendcommand(string command);
        [DllImport("ezweb.dll", CharSet = CharSet.Ansi)]
        private static extern void endjob();
        [DllImport("ezweb.dll", CharSet = CharSet.Ansi)]
        private static extern void ecTextOut(int x, int y, int height, string fontname, string data);
        [DllImport("ezweb.dll", CharSet = CharSet.Ansi)]
        private static extern void ecTextOutFine(int x, int y, int height, string fontname, string data, int width, int density, int rotation, int italic, int underline, int strikeout, int inverse);
        [DllImport("ezweb.dll", CharSet = CharSet.Ansi)]
        private static extern void ecTextOutR(int x, int y, int height, string fontname, string data, int width, int density, int rotation);
        [DllImport("ezweb.dll", CharSet = CharSet.Ansi)]
        private static extern void getjobcount();
        
        public BarcodePrinterEZDriver(BarcodePrinter barcodeprinter)
            : base(barcodeprinter)
        {

        }

        /// <summary>
        /// State is true whenever a profile was supplied. The port is handled by the imported
        /// library, not through m_Connection.
        /// </summary>
        public override bool State
        {
            get
            {
                if (m_BarcodePrinter != null)
                    return true;
                else
                    return false;
            }
        }

        public override void Open()
        {
            try
            {
                if (!State)
                {
                    return;
                }
                // The port name comes directly from the profile's connection settings.
                openport(m_BarcodePrinter.Connection.PortName);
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
                // endjob runs before closeport, so the job begun by an INIT layout line is ended
                // while the port is still open.
                endjob();
                closeport();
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
                // The layout is written once per Send, before any data, so a MAXCOL line takes
                // effect before any value is wrapped.
                WriteLayout(m_BarcodePrinter.LayoutCommandList);
                datalist.ForEach(delegate(BarcodePrinterData data)
                {
                    WriteCommand(m_BarcodePrinter.LineCommandList, data);
                });
            }
            catch
            {
                throw;
            }
        }
        
        private void WriteLayout(List<string> layoutlist)
        {
            try
            {
                layoutlist.ForEach(delegate(string S)
                {
                    string[] command = S.Split(',');
                    // INIT needs exactly six values after the keyword. An INIT line with any other
                    // count falls through to the raw send below.
                    if (command[0].ToUpper() == "INIT" && command.Length == 7)
                    {
                        beginjob(ConvertUtil.Instance.ToInt32(command[1]), ConvertUtil.Instance.ToInt32(command[2]),
                                    ConvertUtil.Instance.ToInt32(command[3]), ConvertUtil.Instance.ToInt32(command[4]),
                                    ConvertUtil.Instance.ToInt32(command[5]), ConvertUtil.Instance.ToInt32(command[6]));
                    }
                    else if (command[0].ToUpper() == "MAXCOL" && command.Length == 2)
                    {
                        // MaxCol stays on the instance across later Sends until another MAXCOL
                        // line changes it.
                        MaxCol = (ConvertUtil.Instance.ToInt32(command[1]));
                    }
                    else
                    {
                        sendcommand(S);
                    }
                });
            }
            catch
            {
                throw;
            }
        }

        private void WriteCommand(List<string> textlist, BarcodePrinterData data)
        {
            try
            {
                // Resetting here stops the previous data object's wrapped lines from shifting this
                // one.
                AddY = 0;
                textlist.ForEach(delegate(string S)
                {
                    int start = S.IndexOf('{');
                    int last = S.IndexOf('}');
                    // Uses the first { and the first }. Because the test is start > 0, a brace at
                    // position 0 counts as no formula, and the line is sent raw.
                    if (start > 0 && last > 0)
                    {
                        // Only the braced part goes to MakingLineCommand, so value is just the
                        // filled-in text and command is the template with the braces cut out.
                        // Example: "TEXT,10,20,30,Arial,{[Name]}" gives value "Pen", and param
                        // becomes TEXT, 10, 20, 30, Arial and an empty sixth part.
                        string value = MakingLineCommand(S.Substring(start, last - start + 1), data);
                        string command = S.Remove(start, last - start + 1);
                        string[] param = command.Split(',');
                        if (param[0].ToUpper() == "TEXT")
                        {
                            int loop = 0;
                            // loop counts the wrapped pieces from 0, so only the second piece
                            // onward moves down.
                            SplitDataString(value).ForEach(delegate(string D)
                            {
                                WriteText(D, param, loop++);
                            });
                        }
                        else
                        {
                            // Commands whose first part holds "B" (barcodes) have their third
                            // value shifted by AddY so they stay below wrapped text. Others are
                            // sent unchanged.
                            sendcommand(RepositionY(string.Format("{0}{1}", command, value), "B", 3));
                        }
                    }
                    else
                    {
                        sendcommand(S);
                    }
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Picks the text call by part count: 6, 13 or 9, with any other count drawing nothing.
        /// param[5] is never read. It is the slot the braces were cut from when they follow the
        /// font name, and data is passed in its place. param[3] serves both as the font height and
        /// as the line step given to GetAddedY.
        /// </summary>
        private void WriteText(string data, string[] param, int loop)
        {
            try
            {
                if (param.Length == 6)
                {
                    ecTextOut(
                            (ConvertUtil.Instance.ToInt32(param[1])),
                            GetAddedY(param[2], param[3], loop),
                            (ConvertUtil.Instance.ToInt32(param[3])),
                            param[4],
                            data
                        );
                }
                else if (param.Length == 13)
                {
                    ecTextOutFine(
                            (ConvertUtil.Instance.ToInt32(param[1])),
                            GetAddedY(param[2], param[3], loop),
                            (ConvertUtil.Instance.ToInt32(param[3])),
                            param[4],
                            data,
                            (ConvertUtil.Instance.ToInt32(param[6])),
                            (ConvertUtil.Instance.ToInt32(param[7])),
                            (ConvertUtil.Instance.ToInt32(param[8])),
                            (ConvertUtil.Instance.ToInt32(param[9])),
                            (ConvertUtil.Instance.ToInt32(param[10])),
                            (ConvertUtil.Instance.ToInt32(param[11])),
                            (ConvertUtil.Instance.ToInt32(param[12]))
                        );
                }
                else if (param.Length == 9)
                {
                    ecTextOutR(
                            (ConvertUtil.Instance.ToInt32(param[1])),
                            GetAddedY(param[2], param[3], loop),
                            (ConvertUtil.Instance.ToInt32(param[3])),
                            param[4],
                            data,
                            (ConvertUtil.Instance.ToInt32(param[6])),
                            (ConvertUtil.Instance.ToInt32(param[7])),
                            (ConvertUtil.Instance.ToInt32(param[8]))
                        );
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
