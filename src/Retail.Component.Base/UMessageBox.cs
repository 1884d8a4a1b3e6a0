using System;
using System.Windows.Forms;

namespace Retail.Component.Base
{
    /// <summary>
    /// POS message boxes.
    /// </summary>
    public static class UMessageBox
    {
        /// <summary>
        /// Shows a message and waits for the user. topMost raises the box above all windows.
        /// </summary>
        public static DialogResult Shows(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool topMost)
        {
            return MessageBox.Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1,
                                   topMost ? MessageBoxOptions.DefaultDesktopOnly : 0);
        }

        /// <summary>
        /// Tells the user of an error that stopped a screen's work.
        /// </summary>
        public static void NotifyErrorStatus(Exception exception)
        {
            MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
