using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Retail.BarcodePrinter;
using Retail.Object.ValueObject.ITEM;

/// <summary>
/// A host screen: the control in profile mode and a Print button that prints two sample items
/// through the chosen profile in BarcodeType.
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        ucSelectBarcodePrinter printerSelect = new ucSelectBarcodePrinter { IsDefaultPath = false, Dock = DockStyle.Top };
        Button print = new Button { Text = "Print", Dock = DockStyle.Bottom };
        print.Click += delegate
        {
            printerSelect.BarcodePrint(new List<BarcodePrinterData>
            {
                new BarcodePrinterData { StoreName = "Corner Shop", ItemName = "Dark chocolate with hazelnuts", Barcode = "8801234567890", OutPrice = "2.50" },
                new BarcodePrinterData { StoreName = "Corner Shop", ItemName = "Green tea", Barcode = "8809876543210", OutPrice = "1.20" }
            });
        };

        Form form = new Form { Text = "Print barcode labels", Width = 780, Height = 110 };
        form.Controls.Add(printerSelect);
        form.Controls.Add(print);
        Application.Run(form);
    }
}
