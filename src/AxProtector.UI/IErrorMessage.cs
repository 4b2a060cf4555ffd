using System.Windows.Forms;

namespace AxProtector.UI
{
    /// <summary>
    /// Interface for Error messages to be displayed to the user.
    /// </summary>
    public interface IErrorMessage
    {
        /// <summary>
        /// Shows the error message to the user.
        /// </summary>
        DialogResult Show();
    }
}
