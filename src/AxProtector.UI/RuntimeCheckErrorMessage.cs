/*
 * Formats a runtime error message from the error code and text the caller passes, and shows it
 * with buttons and an icon also taken from the parameters.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using AxProtector.UI.Resources.Strings;
using AxProtector.UI.Services;

namespace AxProtector.UI
{
    public class RuntimeCheckErrorMessage : ErrorMessageBase
    {
        public RuntimeCheckErrorMessage(IReadOnlyDictionary<string, object> parameters, IMessageBox messageBox)
            : base(parameters, messageBox)
        {
        }

        public override DialogResult Show()
        {
            // All four keys must be present with exactly these boxed types, or the lookup or cast
            // throws.
            var errorCode = (int) Parameters["ErrorCode"];
            var errorText = (string) Parameters["ErrorText"];
            var buttons = (MessageBoxButtons) Parameters["Buttons"];
            var icon = (MessageBoxIcon) Parameters["Icon"];
            var message = string.Format(CultureInfo.CurrentCulture, ErrorMessageStrings.CodeMeterRuntimeError, errorCode, errorText);

            return MessageBox.Show(message, ErrorMessageStrings.ErrorMessageBoxCaption, buttons, icon);
        }
    }
}
