using DevExpress.XtraEditors;

namespace Retail.Component.Base
{
    /// <summary>
    /// Base of the POS user controls.
    /// </summary>
    public class UUserControl : XtraUserControl
    {
    }
}
