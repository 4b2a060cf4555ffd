/*
 * Maps numeric error codes to message types, then builds the mapped type through the Unity
 * container with the caller's parameters injected, and shows it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Unity;
using Unity.Resolution;

namespace AxProtector.UI
{
    public class ErrorMessageFactory : IErrorMessageFactory
    {
        private readonly IUnityContainer container;
        private readonly IDictionary<int, Type> messageMap = new Dictionary<int, Type>();

        public ErrorMessageFactory(IUnityContainer container)
        {
            this.container = container;
        }

        public void RegisterMessage<T>(int errorCode) where T : IErrorMessage
        {
            // Assigning through the indexer means registering a code twice keeps the last type.
            messageMap[errorCode] = typeof(T);
        }

        public DialogResult ShowMessage(int errorCode,
            IReadOnlyDictionary<string, object> parameters)
        {
            Type messageType;
            if (!messageMap.TryGetValue(errorCode, out messageType))
                messageType = typeof (GenericErrorMessage);
            // The override supplies the parameters for the constructor argument of that type, and
            // the container fills in the others, such as IMessageBox.
            var message = (IErrorMessage)container.Resolve(messageType,
                new DependencyOverride(typeof(IReadOnlyDictionary<string, object>), parameters));

            return message.Show();
        }
    }
}
