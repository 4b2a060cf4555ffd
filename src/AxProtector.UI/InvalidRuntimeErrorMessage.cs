/*
 * Shows a fixed text saying the runtime component is missing, with OK and a stop icon. The
 * parameters are never read, so any dictionary works for the codes mapped here.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AxProtector.UI.Resources.Strings;
using AxProtector.UI.Services;

namespace AxProtector.UI
{
    public class InvalidRuntimeErrorMessage : ErrorMessageBase
    {
        public InvalidRuntimeErrorMessage(IReadOnlyDictionary<string, object> parameters, IMessageBox messageBox)
            : base(parameters, messageBox)
        {
        }

        public override DialogResult Show()
        {
            return MessageBox.Show(ErrorMessageStrings.CodeMeterRuntimeComponentMissing,
                ErrorMessageStrings.ErrorMessageBoxCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
    }
}
