/*
 * Loads the control in each of its modes. Profile mode lists the saved profiles, and printer mode
 * shows its load error in a message box instead of throwing it.
 */
using System;
using System.Linq;
using Xunit;

public class LoadTests
{
    [Fact]
    public void ProfileModeListsSavedProfilesByNameWithTheirPaths()
    {
        using (ControlHost host = new ControlHost())
        {
            string ez = host.WriteFile("BarcodeType", "EZ label.xml", "<BarcodePrinter />");
            string tsc = host.WriteFile("BarcodeType", "TSC label.xml", "<BarcodePrinter />");
            // This file is not an .xml file, so it is expected to stay out of the list.
            host.WriteFile("BarcodeType", "notes.txt", "");
            host.Load(false);

            var combo = host.Control.cboBarcodePrinter;
            // Each entry is read by selecting it, which pairs its shown name (the file name
            // without ".xml") with its EditValue, the full path. Sorting removes any reliance on
            // the listing order.
            var listed = Enumerable.Range(0, combo.Items.Count).Select(i =>
            {
                combo.SelectedIndex = i;
                return combo.SelectedItem + "=" + combo.EditValue;
            }).OrderBy(s => s);
            Assert.Equal(new[] { "EZ label=" + ez, "TSC label=" + tsc }, listed);
            Assert.Empty(host.Messages);
        }
    }

    [Fact]
    public void PrinterModeLoadErrorIsShownNotThrown()
    {
        // Under Mono the Spooler check throws NotImplementedException.
        using (ControlHost host = new ControlHost().Load(true))
        {
            // The exception's text is the only message, and the printer list stays empty.
            Assert.Equal(new[] { new NotImplementedException().Message }, host.Messages);
            Assert.Empty(host.Control.cboBarcodePrinter.Items);
        }
    }
}
