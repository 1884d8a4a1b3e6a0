// Stand-in for DevExpress WinForms (not served by any registry here): only the members that the
// designer code and Retail.Component.Base call, on plain WinForms controls. Appearance values are
// kept, not painted.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : ISupportInitialize
    {
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        /// <summary>
        /// Empty in this stub; in DevExpress, BeginInit and EndInit hold back property-change
        /// handling until initialization ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Only stored here, so the label's size never follows it, unlike DevExpress, where it sets
        /// how the label sizes itself to its text.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get; set; }
    }

    /// <summary>
    /// A WinForms combo box; EditValue is the selected item.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public bool EnterMoveNextControl { get; set; }

        public virtual object EditValue
        {
            get { return SelectedItem; }
            set { SelectedItem = value; }
        }
    }
}
