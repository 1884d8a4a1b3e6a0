/*
 * A DevExpress label with extra settable POS properties; nothing in this class reads or applies
 * them, so they only hold values set by the designer or host.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors;
using Retail.Object;

namespace Retail.Component.Base
{
    /// <summary>
    /// POS label. The POS properties are kept for the host's screen designer.
    /// </summary>
    public class ULabel : LabelControl
    {
        public Color CurrentColor { get; set; }
        public bool IsInitiate { get; set; }
        public string LanguageCode { get; set; }
        public bool NoUseUserDefineChange { get; set; }
        public E_POSEditable POSEditable { get; set; }
        /// <summary>
        /// Only stores a Size; setting it does not resize the label.
        /// </summary>
        public Size setSize { get; set; }
        public List<object> TagExtend { get; set; }
        public object TagInfomation1 { get; set; }
        public object TagInfomation2 { get; set; }
        public bool UserDefineChangeable { get; set; }
    }
}
