/*
 * Checks that the driver factory returns the driver type that matches the profile's DeviceName. It
 * also checks that a profile with only a port name set gives a driver whose Open goes to that port
 * and fails there.
 */
using System.IO;
using Retail.BarcodePrinter;
using Xunit;

public class DriverTests
{
    [Fact]
    public void DeviceNamePicksTheDriver()
    {
        Assert.IsType<BarcodePrinterEZDriver>(BarcodePrinterAbstract.MakeInstanceByDevice(new BarcodePrinter { DeviceName = BarcodePrinter.E_DeviceName.EZDriver }));
        Assert.IsType<BarcodePrinterTSCDriver>(BarcodePrinterAbstract.MakeInstanceByDevice(new BarcodePrinter { DeviceName = BarcodePrinter.E_DeviceName.TSCDriver }));
        Assert.IsType<BarcodePrinterNone>(BarcodePrinterAbstract.MakeInstanceByDevice(new BarcodePrinter { DeviceName = BarcodePrinter.E_DeviceName.None }));
    }

    [Fact]
    public void RawDriverOpenTriesTheProfilesPort()
    {
        BarcodePrinter profile = new BarcodePrinter();
        profile.Connection.PortName = "NOPORT99";
        BarcodePrinterAbstract raw = BarcodePrinterAbstract.MakeInstanceByDevice(profile);

        // No port named NOPORT99 exists, so Open throws an IOException and State is still false
        // afterwards.
        Assert.ThrowsAny<IOException>(() => raw.Open());
        Assert.False(raw.State);
    }
}
