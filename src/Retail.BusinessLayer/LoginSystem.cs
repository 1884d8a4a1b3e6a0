using Retail.Object;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// System settings of the logged-in POS, set by the host after its login.
    /// </summary>
    public class LoginSystem
    {
        public static LoginSystem Instance { get; } = new LoginSystem();

        /// <summary>
        /// The basic-information code of the default currency row.
        /// </summary>
        public string DefaultCurrencyBAS { get; set; }
        public int AmountPointCount { get; set; }
        public E_RoundType RountType1 { get; set; }
    }
}
