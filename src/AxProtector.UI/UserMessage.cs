/*
 * Entry point that shows a user message for an error code. The parameterless constructor builds a
 * Unity container holding the real message box, plus a factory with the built-in code-to-message
 * map; the other constructor accepts any factory. ShowMessage passes the parameters through, one
 * call at a time per instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxProtector.UI.Services;
using Unity;

namespace AxProtector.UI
{
    public class UserMessage
    {
        private readonly object syncLock = new Object();
        private readonly IErrorMessageFactory messageFactory;

        public UserMessage()
            : this(CreateDefaultMessageFactory())
        {
        }

        public UserMessage(IErrorMessageFactory messageFactory)
        {
            if (messageFactory == null)
                throw new ArgumentNullException("messageFactory");

            this.messageFactory = messageFactory;
        }

        public DialogResult ShowMessage(int errorCode, Dictionary<string, object> parameters)
        {
            // The lock is held for the whole dialog, so concurrent callers on this instance wait
            // until the user closes it.
            lock (syncLock)
            {
                return messageFactory.ShowMessage(errorCode, parameters);
            }
        }

        private static IErrorMessageFactory CreateDefaultMessageFactory()
        {
            var container = new UnityContainer();
            container.RegisterInstance<IMessageBox>(new Services.MessageBox());

            var messageFactory = new ErrorMessageFactory(container);
            // Codes not listed here show the generic message, while 100001 and 100008 show nothing
            // and return OK.
            messageFactory.RegisterMessage<NoLicenseErrorMessage>(0);
            messageFactory.RegisterMessage<VersionTooOldErrorMessage>(100000);
            messageFactory.RegisterMessage<SuppressedErrorMessage>(100001);
            messageFactory.RegisterMessage<RuntimeCheckErrorMessage>(100004);
            messageFactory.RegisterMessage<SuppressedErrorMessage>(100008);
            messageFactory.RegisterMessage<InvalidRuntimeErrorMessage>(100010);
            messageFactory.RegisterMessage<RuntimeCheckErrorMessage>(100011);
            messageFactory.RegisterMessage<InvalidRuntimeErrorMessage>(100012);
            return messageFactory;
        }
    }
}
