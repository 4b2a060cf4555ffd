/*
 * Implements IMessageBox by passing every argument straight to the Windows Forms message box and
 * returning its DialogResult.
 */
using System.Windows.Forms;

namespace AxProtector.UI.Services
{
    public class MessageBox : IMessageBox
    {
        public DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon);
        }
    }
}
