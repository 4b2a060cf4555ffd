/*
 * Shows a message that the installed runtime version is too old, filling in the installed and
 * required versions from the parameters, with OK and a stop icon.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using AxProtector.UI.Resources.Strings;
using AxProtector.UI.Services;

namespace AxProtector.UI
{
    public class VersionTooOldErrorMessage : ErrorMessageBase
    {
        public VersionTooOldErrorMessage(IReadOnlyDictionary<string, object> parameters, IMessageBox messageBox)
            : base(parameters, messageBox)
        {
        }

        public override DialogResult Show()
        {
            // Both keys must hold System.Version values, or the lookup or cast throws. Null values
            // format as empty text.
            var installedVersion = (System.Version) Parameters["InstalledVersion"];
            var requiredVersion = (System.Version) Parameters["RequiredVersion"];

            var message = string.Format(CultureInfo.CurrentCulture,
                ErrorMessageStrings.CodeMeterRuntimeVersionIsTooOld,
                installedVersion,
                requiredVersion);

            return MessageBox.Show(message, ErrorMessageStrings.ErrorMessageBoxCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
    }
}
