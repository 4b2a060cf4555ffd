using System.Collections.Generic;
using System.Windows.Forms;

namespace AxProtector.UI
{
    /// <summary>
    /// Interface for a factory that creates messages to display to the user.
    /// </summary>
    public interface IErrorMessageFactory
    {
        /// <summary>
        /// Shows the message of the specified error code to the user.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        DialogResult ShowMessage(int errorCode, IReadOnlyDictionary<string, object> parameters);
    }
}
