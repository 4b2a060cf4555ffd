/*
 * Fallback message for error codes with no registered type. It ignores its parameters and shows a
 * fixed unknown-code text with an OK button and a stop icon.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AxProtector.UI.Resources.Strings;
using AxProtector.UI.Services;

namespace AxProtector.UI
{
    public class GenericErrorMessage : ErrorMessageBase
    {
        public GenericErrorMessage(IReadOnlyDictionary<string, object> parameters, IMessageBox messageBox)
            : base(parameters, messageBox)
        {
        }

        public override DialogResult Show()
        {
            return MessageBox.Show(ErrorMessageStrings.UnknownAxProtectorErrorCode,
                ErrorMessageStrings.ErrorMessageBoxCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
    }
}
