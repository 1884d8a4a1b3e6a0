namespace Retail.BarcodePrinter
{
    /// <summary>
    /// A port that the raw driver writes its commands to.
    /// </summary>
    public interface IConnection
    {
        bool State { get; }
        void Open(BarcodeConnection connection);
        void Close();
        bool Write(string sendingstring);
    }
}
