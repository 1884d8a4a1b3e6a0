/*
 * Drives a label printer through functions imported from TSCLib.dll. Send writes the layout
 * commands once, then for each data object clears the buffer and runs the line templates. TEXT and
 * BARCODE lines are wrapped and drawn, a PRINT line prints the label, and other lines go out as
 * raw commands. The list WriteText parses each template. The string WriteText makes the draw call
 * for one wrapped piece.
 */
using System;
using System.Runtime.InteropServices;
using Retail.Object.ValueObject.ITEM;
using Retail.Util;

namespace Retail.BarcodePrinter
{
    public class BarcodePrinterTSCDriver : BarcodePrinterAbstract
    {
        [DllImport("TSCLib.dll", CharSet = CharSet.Ansi)]
        private static extern void openport(string name);
        [DllImport("TSCLib.dll", CharSet = CharSet.Ansi)]
        private static extern void closeport();
        [DllImport("TSCLib.dll", CharSet = CharSet.Ansi)]
        private static extern void setup(string width, string height, string speed, string density, string sensor, string vertical, string offset);
        [DllImport("TSCLib.dll", CharSet = CharSet.Ansi)]
        private static extern void sendcommand(string command);
        [DllImport("TSCLib.dll", CharSet = CharSet.Ansi)]
        private static extern void clearbuffer();
        [DllImport("TSCLib.dll", CharSet = CharSet.Ansi)]
        private static extern void barcode(string x, string y, string codetype, string height, string readable,


            string rotation, string narrow, string wide, string code);
        [DllImport("TSCLib.dll", CharSet = CharSet.Ansi)]
        private static extern void windowsfont(short x, short y, short fontheight, short rotation, short fontstyle, short fontunderline,
            string facename, string text);
        [DllImport("TSCLib.dll", CharSet = CharSet.Ansi)]
        private static extern void printlabel(string number, string numberofcopy);
        
        public BarcodePrinterTSCDriver(BarcodePrinter barcodeprinter)
            : base(barcodeprinter)
        {
            
        }

        /// <summary>
        /// State only checks that a profile exists, because the port is handled by the imported
        /// library.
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
                closeport();
            }
            catch
            {
                throw;
            }
        }

        public override void Send(System.Collections.Generic.List<BarcodePrinterData> datalist)
        {
            try
            {
                if (!State)
                {
                    return;
                }
                WriteLayout(m_BarcodePrinter.LayoutCommandList);
                datalist.ForEach(delegate(BarcodePrinterData data)
                {
                    // Clearing before each data object starts every label empty, so a PRINT line
                    // in the templates prints only this object's content.
                    clearbuffer();
                    WriteText(m_BarcodePrinter.LineCommandList, data);
                });
            }
            catch
            {
                throw;
            }
        }
        
        //WriteLayout ------------------------
        private void WriteLayout(System.Collections.Generic.List<string> layoutlist)
        {
            try
            {
                layoutlist.ForEach(delegate(string S)
                {
                    string[] command = S.Split(',');
                    // INIT needs exactly seven values, passed to setup as strings unchanged. Other
                    // counts fall through to the raw send.
                    if (command[0].ToUpper() == "INIT" && command.Length == 8)
                    {
                        setup(command[1], command[2], command[3], command[4], command[5], command[6], command[7]);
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

        private void WriteText(System.Collections.Generic.List<string> textlist, BarcodePrinterData data)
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
                    // Uses the first { and the first }. A brace at position 0 fails start > 0, so
                    // that line is sent raw.
                    if (start > 0 && last > 0)
                    {
                        string value = MakingLineCommand(S.Substring(start, last - start + 1), data);
                        string command = S.Remove(start, last - start + 1);
                        string[] param = command.Split(',');
                        // BARCODE values are wrapped as well, so a value longer than MaxCol
                        // becomes several stacked barcodes.
                        if (param[0].ToUpper() == "TEXT" || param[0].ToUpper() == "BARCODE")
                        {
                            int loop = 0;
                            SplitDataString(value).ForEach(delegate(string D)
                            {
                                WriteText(D, param, loop++);
                            });
                        }
                        else if (param[0].ToUpper() == "PRINT" && param.Length == 2)
                        {
                            string pl = "1";
                            string qt = "1";

                            // The value has to split on § into exactly two parts to set the label
                            // count and copy count; anything else prints one of each. Example:
                            // "PRINT,{[Sets],§,[Copies]}" with Sets 2 and Copies 3 fills to "2§3"
                            // and calls printlabel("2", "3").
                            string[] sstr = value.Split('§');
                            if (sstr.Length == 2)
                            {
                                pl = sstr[0];
                                qt = sstr[1];
                            }
                            printlabel(pl, qt);
                        }
                        else
                        {
                            // The filled value is appended to the end of the line, wherever the
                            // braces were in the template.
                            sendcommand(string.Format("{0}{1}", command, value));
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
        /// Draws nothing unless both keyword and part count match: TEXT needs 9 parts and BARCODE
        /// 10, counting the empty slot left where the braces were cut out. That last slot is never
        /// read, and data is drawn in its place.
        /// </summary>
        private void WriteText(string data, string[] param, int loop)
        {
            try
            {
                if (param[0].ToUpper() == "TEXT" && param.Length == 9)
                {
                    // Convert.ToInt16 throws on values outside the short range, and the rethrow
                    // ends the whole Send.
                    windowsfont(Convert.ToInt16(param[1]),                      //x
                                Convert.ToInt16(GetAddedY(param[2], param[3], loop)),//y
                                Convert.ToInt16(param[3]),                      //fontheight
                                Convert.ToInt16(param[4]),                      //rotation
                                Convert.ToInt16(param[5]),                      //fontstyle
                                Convert.ToInt16(param[6]),                      //fontunderline
                                param[7],                                       //facename
                                data);                                          //text
                }
                else if (param[0].ToUpper() == "BARCODE" && param.Length == 10)
                {
                    // The barcode height param[4] also sets the wrap step, so stacked barcodes
                    // touch with no gap.
                    barcode(param[1],
                            GetAddedY(param[2], param[4], loop).ToString(),
                            param[3],
                            param[4],
                            param[5],
                            param[6],
                            param[7],
                            param[8],
                            data);
                }
            }
            catch
            {
                throw;
            }
        }
             
    }
}
