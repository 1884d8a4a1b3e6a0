/*
 * Runs ZplBarcodePrint in printer mode on a host logged in with a store phone, a "$" currency and
 * a "-" batch separator. Each test reads back what reached the named printer from the host's
 * output folder. The tests cover a file template, a database template scaled to its density, the
 * Zebra and unsupported-brand paths, the "7622" receipt slips, and printing with no printer
 * selected. Copies follow each item's PrintCount, except on the unsupported-brand path.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using Retail.BusinessLayer;
using Retail.DataLayer;
using Retail.Object;
using Retail.Object.ValueObject.ITEM;
using Xunit;

public class PrinterModeTests
{
    /// <summary>
    /// Joins the lines with "\n" and adds "\n\n", so every expected label ends with its last line
    /// break followed by one empty line.
    /// </summary>
    private static string Block(params string[] lines)
    {
        return string.Join("\n", lines) + "\n\n";
    }

    [Fact]
    public void FileTemplateIsFilledPerItemAndCopy()
    {
        using (ControlHost host = new ControlHost().LoadPrinterMode("Label printer"))
        {
            // The placeholders are filled from StoreName, ItemName, Barcode and OutPrice, and the
            // amount goes in as given, with no currency sign.
            host.WriteFile("Templates/Barcode", "shelf.prn", "^XA\n^FD{storeName}^FS\n^FD{productName}^FS\n^FD{productId}^FS\n^FD{amount}^FS\n^XZ\n");
            // The template is passed by its full path, and it is the only file in the folder.
            string template = Directory.GetFiles(Application.StartupPath + "\\Templates\\Barcode").Single();

            host.Control.ZplBarcodePrint(new List<BarcodePrinterData>
            {
                new BarcodePrinterData { StoreName = "Shop", ItemName = "Milk", Barcode = "880001", OutPrice = "1.50", PrintCount = "2" },
                new BarcodePrinterData { StoreName = "Shop", ItemName = "Tea", Barcode = "880002", OutPrice = "2", PrintCount = "0" }
            }, template, true);

            string label = Block("^XA", "^FDShop^FS", "^FDMilk^FS", "^FD880001^FS", "^FD1.50^FS", "^XZ");
            // Milk's PrintCount of 2 gives two copies and Tea's 0 gives none, so the output is
            // exactly two Milk labels.
            Assert.Equal(label + label, File.ReadAllText(Path.Combine(host.OutputFolder, "Label printer")));
        }
    }

    [Fact]
    public void DatabaseTemplateIsScaledToItsDensityAndFilled()
    {
        // The database is the connection named "Retail" in the config file of the assembly that
        // holds DLBarcodeSlips.
        string connectionString = ConfigurationManager.OpenExeConfiguration(typeof(DLBarcodeSlips).Assembly.Location)
                                                      .ConnectionStrings.ConnectionStrings["Retail"].ConnectionString;
        string name = "Shelf " + Guid.NewGuid();
        using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
        using (ControlHost host = new ControlHost().LoadPrinterMode("Label printer"))
        {
            // The name is no template file's path, so the template comes from the database.
            host.WriteFile("Templates/Barcode", name + ".prn", "^XA^XZ");
            connection.Open();
            // The template's "203 dpi" density sets the scale used to turn the field sizes into
            // dots.
            NpgsqlCommand insert = new NpgsqlCommand("INSERT INTO \"BarcodeSlipTemplate\" (\"TemplateName\", \"LabelPrintDensity\") VALUES (@name, '203 dpi') RETURNING \"Id\"", connection);
            insert.Parameters.AddWithValue("name", name);
            int id = (int)insert.ExecuteScalar();
            try
            {
                // Each tuple is (DataFor, Enabled, FontSize, X, Y, Height). Disabled fields are
                // expected to leave no trace. BatchDetails is enabled with all zeros and only
                // appends the batch to the barcode.
                foreach (var field in new[]
                {
                    ("StoreName", true, 10, 10, 5, 0), ("StorePhone", true, 8, 100, 5, 0), ("ItemDesc1", true, 12, 10, 20, 0),
                    ("ItemDesc2", false, 12, 10, 30, 0), ("ItemPrice", true, 14, 10, 40, 0), ("ItemCode", false, 8, 0, 0, 0),
                    ("ItemBarcode", true, 0, 10, 60, 30), ("BatchExpiryDate", false, 8, 0, 0, 0), ("BatchDetails", true, 0, 0, 0, 0)
                })
                {
                    NpgsqlCommand row = new NpgsqlCommand("INSERT INTO \"BarcodeSlipTemplateField\" (\"TemplateId\", \"DataFor\", \"Enabled\", \"FontSize\", \"Xposition\", \"Yposition\", \"Height\") VALUES (@id, @for, @enabled, @font, @x, @y, @height)", connection);
                    row.Parameters.AddWithValue("id", id);
                    row.Parameters.AddWithValue("for", field.Item1);
                    row.Parameters.AddWithValue("enabled", field.Item2);
                    row.Parameters.AddWithValue("font", field.Item3);
                    row.Parameters.AddWithValue("x", field.Item4);
                    row.Parameters.AddWithValue("y", field.Item5);
                    row.Parameters.AddWithValue("height", field.Item6);
                    row.ExecuteNonQuery();
                }

                // Both items print one copy. Milk's barcode becomes "880001-7" through the "-"
                // separator, and Tea's empty BatchNo leaves "880002" unchanged.
                host.Control.ZplBarcodePrint(new List<BarcodePrinterData>
                {
                    new BarcodePrinterData { StoreName = "Shop", ItemName = "Milk", DESC1 = "1 l", Barcode = "880001", OutPrice = "1.50", BatchNo = "7", PrintCount = "1" },
                    new BarcodePrinterData { StoreName = "Shop", ItemName = "Tea", Barcode = "880002", OutPrice = "2", BatchNo = "", PrintCount = "1" }
                }, name, true);
            }
            finally
            {
                // This runs in finally, so the inserted template is removed even if printing
                // throws.
                NpgsqlCommand delete = new NpgsqlCommand("DELETE FROM \"BarcodeSlipTemplate\" WHERE \"Id\" = @id", connection);
                delete.Parameters.AddWithValue("id", id);
                delete.ExecuteNonQuery();
            }

            // Design units are 96 per inch: at 203 dpi a size s becomes s * 203 / 96 dots.
            Func<int, int> dots = size => (int)(size * 203 / 96d);
            // Worked through dots: font 10 gives 21, font 14 gives 29.6 truncated to 29,
            // StorePhone's x of 100 gives 211, and the barcode's y of 60 and height of 30 give 126
            // and 63. The price carries the "$ " prefix taken from the currency entry.
            Func<string, string, string> label = (item, barcode) => Block(
                "^XA", "^CI28", "^PA0,1,1,1",
                string.Format("^A@N,{0},{0},TT0003M_.FNT", dots(10)), string.Format("^CFA,{0}^FO21,10^FDShop^FS", dots(10)),
                string.Format("^A@N,{0},{0},TT0003M_.FNT", dots(8)), string.Format("^CFA,{0}^FO211,10^FD555-0100^FS", dots(8)),
                string.Format("^A@N,{0},{0},TT0003M_.FNT", dots(12)), string.Format("^CFA,{0}^FO21,42^FD{1}^FS", dots(12), item),
                string.Format("^A@N,{0},{0},TT0003M_.FNT", dots(14)), string.Format("^CFA,{0}^FO21,84^FD$ {1}^FS", dots(14), item == "Milk" ? "1.50" : "2"),
                "^FO21,126^BY2,2,0^BCN,63,Y,N,Y,A^FD" + barcode + "^FS",
                "^XZ");
            // The enabled fields appear in the order they were inserted, and ItemDesc1 is expected
            // to carry ItemName rather than DESC1.
            Assert.Equal(label("Milk", "880001-7") + label("Tea", "880002"), File.ReadAllText(Path.Combine(host.OutputFolder, "Label printer")));
        }
    }

    [Fact]
    public void ZebraBrandSendsAJobPerCopyWithTheRoundedPrice()
    {
        using (ControlHost host = new ControlHost().LoadPrinterMode("Zebra printer"))
        {
            // Two decimal places rounded up turn Milk's price of 1.231 into 1.24.
            LoginSystem.Instance.AmountPointCount = 2;
            LoginSystem.Instance.RountType1 = E_RoundType.Up;
            host.Control.cboBrand.AddItem("Zebra");
            host.Control.cboBrand.SelectedIndex = 0;
            // The second argument is each entry's value. Index 1 selects "4.00cm × 3.10cm", for
            // which every label is expected to carry ^PW320^LL248.
            host.Control.cboDimension.AddItem("5.90cm × 3.81cm", 1);
            host.Control.cboDimension.AddItem("4.00cm × 3.10cm", 2);
            host.Control.cboDimension.SelectedIndex = 1;

            host.Control.ZplBarcodePrint(new List<BarcodePrinterData>
            {
                new BarcodePrinterData { ItemName = "Milk", Barcode = "880001", OutPrice = "1.231", PrintCount = "2" },
                new BarcodePrinterData { ItemName = "Tea", Barcode = "880002", OutPrice = "2", PrintCount = "1" }
            }, "Shelf", false);

            // Splitting on ^XZ and dropping the blank pieces leaves one entry per label job.
            string[] labels = File.ReadAllText(Path.Combine(host.OutputFolder, "Zebra printer")).Split(new[] { "^XZ" }, StringSplitOptions.RemoveEmptyEntries)
                                  .Where(l => l.Trim().Length > 0).ToArray();
            // Milk's PrintCount of 2 plus Tea's 1 gives three jobs, with Milk's copies first.
            Assert.Equal(3, labels.Length);
            Assert.All(labels, l => Assert.Contains("^PW320^LL248", l));
            Assert.All(labels.Take(2), l => Assert.Contains("^FD$ 1.24^FS", l));
            Assert.All(labels.Take(2), l => Assert.Contains("^FD880001^FS", l));
            // A whole-number price stays "2", with no decimals added.
            Assert.Contains("^FD$ 2^FS", labels[2]);
        }
    }

    [Fact]
    public void OtherBrandWarnsThenPrintsABasicLabelPerItem()
    {
        using (ControlHost host = new ControlHost().LoadPrinterMode("Other printer"))
        {
            // "Acme" is not a supported brand name, so printing takes the basic-label path.
            host.Control.cboBrand.AddItem("Acme");
            host.Control.cboBrand.SelectedIndex = 0;

            host.Control.ZplBarcodePrint(new List<BarcodePrinterData>
            {
                new BarcodePrinterData { ItemName = "Milk", Barcode = "880001", PrintCount = "3" },
                new BarcodePrinterData { ItemName = "Tea", Barcode = "880002", PrintCount = "1" }
            }, "Shelf", false);

            Assert.Equal(new[] { "This printer brand is not supported. A basic label will be printed." }, host.Messages);
            // The basic label ignores PrintCount, so Milk, with a PrintCount of 3, still prints
            // only once.
            Func<string, string, string> label = (item, barcode) => string.Join("\n",
                "^XA", "^FB600,1,0,C", "^LRY", "^FO110,30^AC^FD", item, "^FS", "^BY2,2,120", "^FO230,60^BC^FD", barcode, "^FS", "^XZ", "");
            Assert.Equal(label("Milk", "880001") + label("Tea", "880002"), File.ReadAllText(Path.Combine(host.OutputFolder, "Other printer")));
        }
    }

    [Fact]
    public void Code7622PrintsBarcodeSlipsWithTheBatchOnACopy()
    {
        using (ControlHost host = new ControlHost().LoadPrinterMode("Receipt printer"))
        {
            List<BarcodePrinterData> items = new List<BarcodePrinterData>
            {
                new BarcodePrinterData { StoreName = "Shop", ItemName = "Milk", Barcode = "880001", OutPrice = "1.50", BatchNo = "7", PrintCount = "2" },
                new BarcodePrinterData { StoreName = "Shop", ItemName = "Tea", Barcode = "880002", OutPrice = "2", PrintCount = "1" }
            };
            // With "7622" as the template, the output is receipt slips rather than ZPL, as the
            // assertions below expect.
            host.Control.ZplBarcodePrint(items, "7622", true);

            // ESC @ readies the printer; each slip ends with a cut (GS V 1).
            string output = File.ReadAllText(Path.Combine(host.OutputFolder, "Receipt printer"));
            Assert.StartsWith("\u001b@", output);
            // ESC @ is two characters long, so Substring(2) skips it before the rest is cut into
            // slips at each cut command.
            string[] slips = output.Substring(2).Split(new[] { "\u001dV\u0001" }, StringSplitOptions.RemoveEmptyEntries);
            // The output holds two Milk slips and one Tea slip.
            Assert.Equal(3, slips.Length);
            Assert.All(slips.Take(2), s => Assert.StartsWith("Shop\nMilk\n1.50\n", s));
            // CODE128, code set B: GS k 73, the data's length, then the data.
            Assert.All(slips.Take(2), s => Assert.Contains("\u001dkI\u000a{B880001-7", s));
            Assert.Contains("\u001dkI\u0008{B880002", slips[2]);
            // The batch is added only to the printed data, and the caller's item keeps its plain
            // barcode.
            Assert.Equal("880001", items[0].Barcode);
        }
    }

    [Fact]
    public void NoPrinterSelectedWarnsAndPrintsNothing()
    {
        using (ControlHost host = new ControlHost().LoadPrinterMode("Receipt printer"))
        {
            // Clearing the selection after load leaves no printer to send to.
            host.Control.cboBarcodePrinter.SelectedIndex = -1;
            host.Control.ZplBarcodePrint(new List<BarcodePrinterData> { new BarcodePrinterData { ItemName = "Tea", PrintCount = "1" } }, "7622", true);

            Assert.Equal(new[] { "Please select a barcode printer." }, host.Messages);
            // The warning ends the call before anything is written, so no output file exists.
            Assert.Empty(host.Output("Receipt printer"));
        }
    }
}
