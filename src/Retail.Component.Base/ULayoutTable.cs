using System.Collections.Generic;
using System.Windows.Forms;

namespace Retail.Component.Base
{
    /// <summary>
    /// POS layout table: a TableLayoutPanel with the POS properties.
    /// </summary>
    public class ULayoutTable : TableLayoutPanel
    {
        public bool IsDock { get; set; }
        public bool IsInitiate { get; set; }
        public List<object> TagExtend { get; set; }
        public object TagInfomation1 { get; set; }
        public object TagInfomation2 { get; set; }
    }
}
