namespace Retail.BusinessLayer
{
    /// <summary>
    /// The logged-in store, set by the host after its login.
    /// </summary>
    public class LoginStore
    {
        public static LoginStore Instance { get; } = new LoginStore();

        public string Phone { get; set; }
    }
}
