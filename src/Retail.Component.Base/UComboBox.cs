using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using Retail.Object;

namespace Retail.Component.Base
{
    /// <summary>
    /// POS combo box. Each item shows a text and carries a value: SelectedItem.ToString() gives the
    /// text and EditValue the value of the selected item.
    /// </summary>
    public class UComboBox : ComboBoxEdit
    {
        public bool EnterNextFocus { get; set; }
        public Color FocusColor { get; set; }
        public float FontSize { get; set; }
        public bool IsInitiate { get; set; }
        public bool IsNoUseFocusBorder { get; set; }
        public bool IsPOSStyle { get; set; }
        public string LanguageCode { get; set; }
        public E_POSEditable POSEditable { get; set; }
        public List<object> TagExtend { get; set; }
        public object TagInfomation1 { get; set; }
        public object TagInfomation2 { get; set; }

        /// <summary>
        /// Adds an item whose value is its text.
        /// </summary>
        public void AddItem(string text)
        {
            AddItem(text, text);
        }

        public void AddItem(string text, object value)
        {
            Items.Add(new ComboItem { Text = text, Value = value });
        }

        public override object EditValue
        {
            get { return (SelectedItem as ComboItem)?.Value; }
            set { SelectedItem = Items.OfType<ComboItem>().FirstOrDefault(m => Equals(m.Value, value)); }
        }

        private class ComboItem
        {
            public string Text { get; set; }
            public object Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
