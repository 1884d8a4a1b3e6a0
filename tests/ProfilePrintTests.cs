/*
 * Runs BarcodePrint in profile mode against a saved XML profile and compares the driver calls
 * logged for the profile's port. Layout commands run once per job and line commands run once per
 * item. MAXCOL wraps long text or barcodes onto extra lines, and those lines can push later lines
 * down.
 */
using System.Collections.Generic;
using System.Linq;
using Retail.Object.ValueObject.ITEM;
using Xunit;

public class ProfilePrintTests
{
    /// <summary>
    /// Builds the profile XML from the device name and port, then writes each layout and line
    /// command, in order, as a string element.
    /// </summary>
    private static string Profile(string device, string port, string[] layout, string[] lines)
    {
        return "<BarcodePrinter><DeviceName>" + device + "</DeviceName><Connection><PortName>" + port
            + "</PortName></Connection><LayoutCommandList>" + string.Concat(layout.Select(l => "<string>" + l + "</string>"))
            + "</LayoutCommandList><LineCommandList>" + string.Concat(lines.Select(l => "<string>" + l + "</string>"))
            + "</LineCommandList></BarcodePrinter>";
    }

    /// <summary>
    /// A single profile file under BarcodeType, loaded in profile mode, gives a one-entry list, and
    /// index 0 selects it.
    /// </summary>
    private static ControlHost HostWithProfile(string profile)
    {
        ControlHost host = new ControlHost();
        host.WriteFile("BarcodeType", "label.xml", profile);
        host.Load(false);
        host.Control.cboBarcodePrinter.SelectedIndex = 0;
        return host;
    }

    [Fact]
    public void EzProfileWrapsTextAndShiftsBarcodesBelowIt()
    {
        // The INIT values become the arguments of beginjob, and MAXCOL,6 limits a text line to six
        // characters. Other layout commands go through sendcommand.
        string profile = Profile("EZDriver", "EZ", new[] { "INIT,1,2,3,4,5,6", "MAXCOL,6", "^Q25,3" }, new[]
        {
            "TEXT,10,20,30,Arial,{[ItemName]}",
            "TEXT,10,100,20,Arial,{[StoreName]},1,2,3,4,5,6,7",
            "BA,10,60,2,4,50,0,1,{[Barcode]}",
            "AA,10,70,{Price ,[OutPrice]}",
            "E"
        });
        using (ControlHost host = HostWithProfile(profile))
        {
            host.Control.BarcodePrint(new List<BarcodePrinterData>
            {
                new BarcodePrinterData { ItemName = "ABCDEFGHIJ", StoreName = "Shop", Barcode = "880001", OutPrice = "1.50" },
                new BarcodePrinterData { ItemName = "Tea", StoreName = "Shop", Barcode = "880002", OutPrice = "2" }
            });

            // Worked: "ABCDEFGHIJ" splits into "ABCDEF" and "GHIJ", with the second part at y 20 +
            // 30 = 50. That 30-dot shift moves StoreName from 100 to 130 and the BA barcode from
            // 60 to 90, while the AA line stays at 70. A TEXT line with seven extra values goes to
            // ecTextOutFine. Tea needs no wrap, so its lines keep their y values.
            Assert.Equal(new[]
            {
                "openport(EZ)",
                "beginjob(1, 2, 3, 4, 5, 6)",
                "sendcommand(^Q25,3)",
                "ecTextOut(10, 20, 30, Arial, ABCDEF)",
                "ecTextOut(10, 50, 30, Arial, GHIJ)",
                "ecTextOutFine(10, 130, 20, Arial, Shop, 1, 2, 3, 4, 5, 6, 7)",
                "sendcommand(BA,10,90,2,4,50,0,1,880001)",
                "sendcommand(AA,10,70,Price 1.50)",
                "sendcommand(E)",
                "ecTextOut(10, 20, 30, Arial, Tea)",
                "ecTextOutFine(10, 100, 20, Arial, Shop, 1, 2, 3, 4, 5, 6, 7)",
                "sendcommand(BA,10,60,2,4,50,0,1,880002)",
                "sendcommand(AA,10,70,Price 2)",
                "sendcommand(E)",
                "endjob()",
                "closeport()"
            }, host.Output("EZ"));
        }
    }

    [Fact]
    public void TscProfileStacksWrappedBarcodesAndPrintsCopies()
    {
        // INIT maps to setup, and MAXCOL,8 cuts the barcode data into pieces of eight characters.
        string profile = Profile("TSCDriver", "TSC", new[] { "INIT,60,40,4,8,0,3,0", "MAXCOL,8", "DIRECTION 1" }, new[]
        {
            "TEXT,10,10,24,0,0,0,Arial,{[ItemName]}",
            "BARCODE,10,50,128,40,1,0,2,2,{[Barcode]}",
            "PRINT,{2§3}"
        });
        using (ControlHost host = HostWithProfile(profile))
        {
            host.Control.BarcodePrint(new List<BarcodePrinterData>
            {
                new BarcodePrinterData { ItemName = "Milk", Barcode = "1234567890ABC" },
                new BarcodePrinterData { ItemName = "Tea", Barcode = "880002" }
            });

            // Worked: "1234567890ABC" becomes "12345678" at y 50 and "90ABC" at y 50 + 40 = 90.
            // Each item starts with clearbuffer and ends with the printlabel call that PRINT,{2§3}
            // produces, and no endjob is expected for this driver.
            Assert.Equal(new[]
            {
                "openport(TSC)",
                "setup(60, 40, 4, 8, 0, 3, 0)",
                "sendcommand(DIRECTION 1)",
                "clearbuffer()",
                "windowsfont(10, 10, 24, 0, 0, 0, Arial, Milk)",
                "barcode(10, 50, 128, 40, 1, 0, 2, 2, 12345678)",
                "barcode(10, 90, 128, 40, 1, 0, 2, 2, 90ABC)",
                "printlabel(2, 3)",
                "clearbuffer()",
                "windowsfont(10, 10, 24, 0, 0, 0, Arial, Tea)",
                "barcode(10, 50, 128, 40, 1, 0, 2, 2, 880002)",
                "printlabel(2, 3)",
                "closeport()"
            }, host.Output("TSC"));
        }
    }

    [Fact]
    public void EmptyListOrNoSelectionPrintsNothing()
    {
        string profile = Profile("EZDriver", "EZ", new string[0], new[] { "E" });
        using (ControlHost host = HostWithProfile(profile))
        {
            // An empty list returns without a message and without opening the port.
            host.Control.BarcodePrint(new List<BarcodePrinterData>());
            Assert.Empty(host.Messages);

            host.Control.cboBarcodePrinter.SelectedIndex = -1;
            host.Control.BarcodePrint(new List<BarcodePrinterData> { new BarcodePrinterData { ItemName = "Tea" } });
            Assert.Equal(new[] { "Please select a barcode printer." }, host.Messages);

            // Neither call wrote anything to the EZ port.
            Assert.Empty(host.Output("EZ"));
        }
    }
}
