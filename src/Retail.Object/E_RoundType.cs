namespace Retail.Object
{
    /// <summary>
    /// How amounts are rounded to the system's decimal places.
    /// </summary>
    public enum E_RoundType
    {
        HalfUp,
        Up,
        Down
    }
}
