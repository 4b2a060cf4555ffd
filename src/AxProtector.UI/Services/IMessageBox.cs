/*
 * Service the messages call to show a dialog and return the pressed button.
 */
using System.Windows.Forms;

namespace AxProtector.UI.Services
{
    public interface IMessageBox
    {
        DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
    }
}
