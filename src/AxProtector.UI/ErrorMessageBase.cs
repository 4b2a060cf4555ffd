/*
 * Shared base for error messages: each subclass receives the caller's parameter dictionary and a
 * message-box service through its constructor, and implements Show to display or skip its dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AxProtector.UI.Services;

namespace AxProtector.UI
{
    public abstract class ErrorMessageBase : IErrorMessage
    {
        private readonly IReadOnlyDictionary<string, object> parameters;
        private readonly IMessageBox messageBox;

        protected ErrorMessageBase(IReadOnlyDictionary<string, object> parameters, IMessageBox messageBox)
        {
            this.parameters = parameters;
            this.messageBox = messageBox;
        }

        protected IReadOnlyDictionary<string, object> Parameters
        {
            get { return parameters; }
        }

        protected IMessageBox MessageBox
        {
            get { return messageBox; }
        }

        /// <summary>
        /// Returns the dialog result so callers can act on the button the user chose.
        /// </summary>
        public abstract DialogResult Show();
    }
}
