/*
 * Builds a license-missing message that lists the product codes from the Licenses parameter, and
 * shows it with Retry and Cancel so the user's choice is returned.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using AxProtector.UI.Resources.Strings;
using AxProtector.UI.Services;

namespace AxProtector.UI
{
    public class NoLicenseErrorMessage : ErrorMessageBase
    {
        public NoLicenseErrorMessage(IReadOnlyDictionary<string, object> parameters, IMessageBox messageBox)
            : base(parameters, messageBox)
        {
        }

        public override DialogResult Show()
        {
            string productCodes = CreateMissingProductCodeList();
            var message = string.Format(CultureInfo.CurrentCulture, ErrorMessageStrings.LicenseRequiredToRunNotAvailable, productCodes);

            return MessageBox.Show(message, ErrorMessageStrings.ErrorMessageBoxCaption,
                MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Requires a Licenses entry holding a List of dictionaries, each with ProductCode stored
        /// as a boxed uint, or the lookup or cast throws.
        /// </summary>
        private string CreateMissingProductCodeList()
        {
            var productCodeListBuilder = new StringBuilder();

            var licenses = (List<Dictionary<string, object>>)Parameters["Licenses"];
            foreach (var license in licenses)
            {
                var productCode = (uint) license["ProductCode"];
                productCodeListBuilder.AppendFormat(CultureInfo.CurrentCulture, "{0}, ", productCode);
            }

            // Trimming drops the trailing separator: codes 7 and 12 give "7, 12", and an empty
            // list gives an empty string.
            return productCodeListBuilder.ToString().Trim(',', ' ');
        }
    }
}
