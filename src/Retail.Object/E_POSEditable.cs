namespace Retail.Object
{
    /// <summary>
    /// Who may edit a control on a POS screen.
    /// </summary>
    public enum E_POSEditable
    {
        SystemDefaultValue
    }
}
