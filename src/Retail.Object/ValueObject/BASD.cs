namespace Retail.Object.ValueObject
{
    /// <summary>
    /// One basic-information row: a code and its six value fields.
    /// </summary>
    public class BASD
    {
        public string Code { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
    }
}
