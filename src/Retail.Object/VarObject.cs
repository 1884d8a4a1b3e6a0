using System.Collections.Generic;
using System.Linq;
using Retail.BusinessLayer;
using Retail.Object.ValueObject;

namespace Retail.Object
{
    /// <summary>
    /// Information the host loads after its login.
    /// </summary>
    public static class VarObject
    {
        public static BasInfo g_BasInfo = new BasInfo();
        public static StoreInfo g_StoreInfo = new StoreInfo();
    }

    public class BasInfo
    {
        public List<BASD> BASDList { get; } = new List<BASD>();

        /// <summary>
        /// The row of the code, or an empty row when the code is unknown.
        /// </summary>
        public BASD GetBASD(string code)
        {
            return BASDList.FirstOrDefault(m => m.Code == code) ?? new BASD { Code = code };
        }
    }

    public class StoreInfo
    {
        /// <summary>
        /// The symbol (Field6) of the system's default currency row.
        /// </summary>
        public string GetDefaultCurrency()
        {
            return VarObject.g_BasInfo.GetBASD(LoginSystem.Instance.DefaultCurrencyBAS).Field6;
        }
    }
}
