/*
 * Used for codes whose message should not appear: Show displays nothing and always returns OK, so
 * callers proceed as if it were acknowledged.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AxProtector.UI.Services;

namespace AxProtector.UI
{
    public sealed class SuppressedErrorMessage : ErrorMessageBase
    {
        public SuppressedErrorMessage(IReadOnlyDictionary<string, object> parameters, IMessageBox messageBox)
            : base(parameters, messageBox)
        {
        }

        public override DialogResult Show()
        {
            return DialogResult.OK;
        }
    }
}
