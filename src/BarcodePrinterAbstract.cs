/*
 * Holds the shared state and text helpers for label-printer drivers and picks which driver to use.
 * MakeInstanceByDevice chooses a subclass from the profile's DeviceName, and callers then Open,
 * Send a list of data objects and Close. Subclasses fill each line template through
 * MakingLineCommand, which replaces a {…} formula with values taken from the data object. They
 * split long values with SplitDataString, using the MaxCol byte width. They shift Y positions
 * through GetAddedY and RepositionY, using AddY, a running offset they reset for each data object.
 */
using System;
using System.Collections.Generic;
using Retail.Util;
using Retail.Object.ValueObject.ITEM;

namespace Retail.BarcodePrinter
{
    public abstract class BarcodePrinterAbstract
    {
        /// <summary>
        /// Stays null unless a subclass sets it, and the base State reports false while it is null.
        /// </summary>
        protected IConnection m_Connection = null;
        protected BarcodePrinter m_BarcodePrinter = null;

        public abstract void Open();
        public abstract void Close();
        public abstract void Send(List<BarcodePrinterData> datalist);

        /// <summary>
        /// This is reachable only through this(), so every subclass has to pass a printer profile
        /// to the public constructor.
        /// </summary>
        private BarcodePrinterAbstract() { }

        public BarcodePrinterAbstract(BarcodePrinter barcodeprinter)
            : this()
        {
            try
            {
                m_BarcodePrinter = barcodeprinter;
            }
            catch
            {
                throw;
            }
        }

        public virtual bool State
        {
            get
            {
                if (m_Connection == null)
                    return false;
                else
                    return m_Connection.State;
            }
        }

        /// <summary>
        /// Byte width that SplitDataString wraps text at. The drivers set it from a MAXCOL layout
        /// line, and a value of 0 or below turns wrapping off.
        /// </summary>
        protected int MaxCol { get; set; }
        /// <summary>
        /// Running Y offset that GetAddedY grows and RepositionY applies. Drivers set it to 0
        /// before each data object, so wrapping on one label does not shift the next.
        /// </summary>
        protected int AddY { get; set; }

        /// <summary>
        /// Each wrapped piece after the first (loop &gt; 0) adds one line height to AddY, and the
        /// result is y plus the total. Example: with y 100 and height 30, loop 0 gives 100, loop 1
        /// gives 130 and loop 2 gives 160. AddY is then left at 60 for the commands that follow.
        /// </summary>
        protected int GetAddedY(string y, string height, int loop)
        {
            try
            {
                int yvalue = ConvertUtil.Instance.ToInt32(y);
                int heightvalue = ConvertUtil.Instance.ToInt32(height);

                if (loop > 0)
                {
                    AddY += heightvalue;
                }

                return yvalue + AddY;
            }
            catch
            {
                throw;
            }
        }

        protected List<string> SplitDataString(string data)
        {
            try
            {
                List<string> result = new List<string>();
                int start = 0;

                if (MaxCol < 1)
                {
                    result.Add(data);
                    return result;
                }

                // Each GetData call moves start forward past one chunk, so the loop ends when
                // start reaches the end. An empty string gives an empty list.
                while (data.Length > start)
                {
                    result.Add(GetData(data, ref start, MaxCol));
                }

                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Works on the last { and the last } in the command. The text between them is split on
        /// commas: parts in [ ] become property values of data, and other parts are copied as they
        /// are. The joined result replaces the braces, and &lt;ESC&gt; is replaced last. Example:
        /// "TEXT,10,20,{[Name], x}" with Name "Pen" becomes "TEXT,10,20,Pen x". If anything throws,
        /// the command is returned instead of the exception.
        /// </summary>
        protected string MakingLineCommand(string command, BarcodePrinterData data)
        {
            try
            {
                int startindex = command.LastIndexOf('{');
                int lastindex = command.LastIndexOf('}');
                string formula = "";
                string result = "";

                // If either brace is missing the formula stays empty. A } placed before the last {
                // gives a negative length, which throws and lands in the catch.
                if (startindex >= 0 && lastindex >= 0)
                    formula = command.Substring(startindex + 1, lastindex - (startindex + 1));

                if (formula.Equals(""))
                {
                    return CommandReplace(command);
                }
                else
                {
                    // Because commas separate the parts, a literal part cannot contain a comma,
                    // and the parts are joined with no separator.
                    foreach (string F in formula.Split(','))
                    {
                        // A part qualifies if it holds both brackets anywhere. Every bracket is
                        // then stripped and the rest trimmed to give the property name.
                        if (F.IndexOf('[') >= 0 && F.IndexOf(']') >= 0)
                        {
                            result += ConvertToText(F.Replace("[", "").Replace("]", "").Trim(), data);
                        }
                        else
                        {
                            result += F;
                        }
                    }
                    command = command.Remove(startindex, lastindex - startindex + 1);
                    command = command.Insert(startindex, result);
                    return CommandReplace(command);
                }
            }
            catch
            {
                return command;
            }
        }

        /// <summary>
        /// Adds the running AddY to the parameter at the 1-based position so that commands after
        /// wrapped text move down with it. Nothing changes when the first parameter lacks checking,
        /// AddY is 0 or there are too few parameters.
        /// </summary>
        protected string RepositionY(string data, string checking, int position)
        {
            try
            {
                string[] paramlist = data.Split(',');

                // IndexOf tests whether the first part contains checking, not whether it equals
                // it, so for example any first part with "B" in it qualifies.
                if (paramlist[0].IndexOf(checking) < 0 || paramlist.Length < position || AddY == 0)
                {
                    return data;
                }

                paramlist[position - 1] = (ConvertUtil.Instance.ToInt32(paramlist[position - 1]) + AddY).ToString();

                return ArrayToString(paramlist, ",");
            }
            catch
            {
                throw;
            }
        }

        private string ConvertToText(string fieldname, object data)
        {
            try
            {
                // Null data or an empty field name gives an empty string, so a [] part adds
                // nothing.
                if (data == null || fieldname == "")
                {
                    return "";
                }
                else
                {
                    return ConvertUtil.Instance.ToString(ObjectUtil.Instance.GetPropertyByName(data, fieldname));
                }
            }
            catch
            {
                throw;
            }
        }

        private string CommandReplace(string command)
        {
            try
            {
                // <ESC> in a template becomes the escape control character (code 27), so printer
                // escape sequences can be written as plain text.
                return command.Replace("<ESC>", "" + ((char)27));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Appends characters from start and advances start by reference. It stops once the byte
        /// count reaches length, so a two-byte character can take a chunk one byte over. Example:
        /// with length 5, "ab가나다" gives "ab가나" (6 bytes) and leaves start at 4.
        /// </summary>
        private string GetData(string data, ref int start, int length)
        {
            try
            {
                int datalength = 0;
                string printdata = "";

                while (datalength < length && data.Length > start)
                {
                    printdata += data[start].ToString();
                    datalength += ConvertOneCharacterByte(data[start++]);
                }

                return printdata;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Counts a char above code 255 as two bytes and any other as one. This is the width
        /// estimate used for wrapping.
        /// </summary>
        private int ConvertOneCharacterByte(char character)
        {
            try
            {
                return (character >> 8) == 0 ? 1 : 2;
            }
            catch
            {
                throw;
            }
        }

        private string ArrayToString(string[] data, string delimeter)
        {
            try
            {
                string result = data[0];

                for (int i = 1; i < data.Length; i++)
                {
                    result += string.Format("{0}{1}", delimeter, data[i]);
                }

                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Any DeviceName other than the two driver values gets BarcodePrinterNone, which writes
        /// text commands over a serial or parallel connection.
        /// </summary>
        public static BarcodePrinterAbstract MakeInstanceByDevice(BarcodePrinter barcodeprinter)
        {
            switch (barcodeprinter.DeviceName)
            {
                case BarcodePrinter.E_DeviceName.EZDriver:
                    return new BarcodePrinterEZDriver(barcodeprinter);
                case BarcodePrinter.E_DeviceName.TSCDriver:
                    return new BarcodePrinterTSCDriver(barcodeprinter);
                default:
                    return new BarcodePrinterNone(barcodeprinter);
            }
        }
    }
}
