/*
 * Checks how UserMessage maps an error code and a parameter dictionary to message text, buttons,
 * icon and returned DialogResult. Most tests go through ShowRealBox, which opens the real modal
 * box, answers it from a UI timer and records what the form held for AssertBox to compare. The
 * other tests give UserMessage a factory built here, whose container supplies a
 * RecordingMessageBox. No window opens, and the tests check the recorded text, the call count and
 * whether calls overlapped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AxProtector.UI.Resources.Strings;
using AxProtector.UI.Services;
using Unity;
using Xunit;

namespace AxProtector.UI.Tests
{
    public class UserMessageTests
    {
        [Fact]
        public void NoLicenseListsTheProductCodesAndReturnsTheButtonPressed()
        {
            var licenses = new List<Dictionary<string, object>>
            {
                new Dictionary<string, object> { { "ProductCode", 1001u } },
                new Dictionary<string, object> { { "ProductCode", 2002u } }
            };

            // The two unsigned product codes are expected joined as "1001, 2002", and the timer's
            // Retry answer is expected back unchanged.
            var box = ShowRealBox(0, new Dictionary<string, object> { { "Licenses", licenses } }, DialogResult.Retry);

            AssertBox(box, string.Format(ErrorMessageStrings.LicenseRequiredToRunNotAvailable, "1001, 2002"),
                MessageBoxButtons.RetryCancel, SystemIcons.Hand);
            Assert.Equal(DialogResult.Retry, box.Result);

            // The same list, now empty, is expected to fill the placeholder with an empty string
            // and still show the message.
            licenses.Clear();
            box = ShowRealBox(0, new Dictionary<string, object> { { "Licenses", licenses } }, DialogResult.Cancel);
            AssertBox(box, string.Format(ErrorMessageStrings.LicenseRequiredToRunNotAvailable, ""),
                MessageBoxButtons.RetryCancel, SystemIcons.Hand);
            Assert.Equal(DialogResult.Cancel, box.Result);
        }

        [Fact]
        public void VersionTooOldShowsBothVersions()
        {
            var parameters = new Dictionary<string, object>
            {
                { "InstalledVersion", new Version(6, 90) },
                { "RequiredVersion", new Version(7, 10) }
            };

            // Version(6, 90) and Version(7, 10) are expected as "6.90" and "7.10", installed
            // version first, with OK and the hand icon.
            var box = ShowRealBox(100000, parameters, DialogResult.OK);

            AssertBox(box, string.Format(ErrorMessageStrings.CodeMeterRuntimeVersionIsTooOld, "6.90", "7.10"),
                MessageBoxButtons.OK, SystemIcons.Hand);
        }

        [Theory]
        [InlineData(100004)]
        [InlineData(100011)]
        public void RuntimeCheckErrorUsesTheCallersButtonsAndIcon(int errorCode)
        {
            var parameters = new Dictionary<string, object>
            {
                { "ErrorCode", 42 },
                { "ErrorText", "Sample error text." },
                { "Buttons", MessageBoxButtons.YesNo },
                { "Icon", MessageBoxIcon.Information }
            };

            // Both codes take their buttons and icon from the parameters, and the error number and
            // text fill the message in that order.
            var box = ShowRealBox(errorCode, parameters, DialogResult.No);

            AssertBox(box, string.Format(ErrorMessageStrings.CodeMeterRuntimeError, 42, "Sample error text."),
                MessageBoxButtons.YesNo, SystemIcons.Information);
            Assert.Equal(DialogResult.No, box.Result);
        }

        [Theory]
        [InlineData(100010)]
        [InlineData(100012)]
        public void InvalidRuntimeShowsComponentMissing(int errorCode)
        {
            var box = ShowRealBox(errorCode, new Dictionary<string, object>(), DialogResult.OK);

            AssertBox(box, ErrorMessageStrings.CodeMeterRuntimeComponentMissing, MessageBoxButtons.OK, SystemIcons.Hand);
        }

        [Theory]
        [InlineData(100001)]
        [InlineData(100008)]
        public void SuppressedShowsNothingAndReturnsOk(int errorCode)
        {
            // The Cancel answer is never given: no form opens, so the timer never reads one,
            // Caption stays null, and OK is the result expected back.
            var box = ShowRealBox(errorCode, new Dictionary<string, object>(), DialogResult.Cancel);

            Assert.Null(box.Caption);
            Assert.Equal(DialogResult.OK, box.Result);
        }

        [Fact]
        public void UnknownCodeShowsUnknownError()
        {
            var box = ShowRealBox(424242, new Dictionary<string, object>(), DialogResult.OK);

            AssertBox(box, ErrorMessageStrings.UnknownAxProtectorErrorCode, MessageBoxButtons.OK, SystemIcons.Hand);
        }

        [Fact]
        public void CallersFactoryShowsItsMessagesThroughItsOwnBox()
        {
            var messageBox = new RecordingMessageBox();
            var container = new UnityContainer();
            container.RegisterInstance<IMessageBox>(messageBox);
            var factory = new ErrorMessageFactory(container);
            factory.RegisterMessage<InvalidRuntimeErrorMessage>(7);
            var userMessage = new UserMessage(factory);

            // Abort can only come from RecordingMessageBox, so this result shows that the
            // registered box was used and the real one was not.
            Assert.Equal(DialogResult.Abort, userMessage.ShowMessage(7, new Dictionary<string, object>()));
            Assert.Equal(ErrorMessageStrings.CodeMeterRuntimeComponentMissing, messageBox.Messages.Single());

            // Code 0 is not registered on this factory, so the test expects the unknown-code text,
            // not the license message that the default setup gives.
            userMessage.ShowMessage(0, new Dictionary<string, object>());
            Assert.Equal(ErrorMessageStrings.UnknownAxProtectorErrorCode, messageBox.Messages.Last());
        }

        [Fact]
        public async Task CallersFactoryShowsOneMessageAtATime()
        {
            var messageBox = new RecordingMessageBox();
            var container = new UnityContainer();
            container.RegisterInstance<IMessageBox>(messageBox);
            var userMessage = new UserMessage(new ErrorMessageFactory(container));

            // Four thread-pool tasks call ShowMessage at once with codes 0 to 3. Each Show sleeps
            // 50 ms, so any overlap would push MostOpenAtOnce above 1.
            await Task.WhenAll(Enumerable.Range(0, 4)
                .Select(i => Task.Run(() => userMessage.ShowMessage(i, new Dictionary<string, object>())))
                .ToArray());

            Assert.Equal(4, messageBox.Messages.Count);
            Assert.Equal(1, messageBox.MostOpenAtOnce);
        }

        [Fact]
        public void NullFactoryIsRefused()
        {
            var exception = Assert.Throws<ArgumentNullException>(() => new UserMessage(null));

            Assert.Equal("messageFactory", exception.ParamName);
        }

        private static void AssertBox(ShownBox box, string message, MessageBoxButtons buttons, Icon icon)
        {
            Assert.Equal(ErrorMessageStrings.ErrorMessageBoxCaption, box.Caption);
            Assert.Equal(message, box.Message);
            Assert.Equal(buttons, box.Buttons);
            // The test uses Same, not Equal: the form must hold the very SystemIcons instance, so
            // a copied or reloaded icon fails.
            Assert.Same(icon, box.Icon);
        }

        // Shows the message through new UserMessage() and the real box, which a timer reads and answers.
        // The message, buttons and icon are read from the fields of Mono's message box form.
        private static ShownBox ShowRealBox(int errorCode, Dictionary<string, object> parameters, DialogResult answer)
        {
            var box = new ShownBox();
            // A Windows Forms timer ticks on this thread's message loop, and that loop only runs
            // while the modal box is open. The handler therefore finds the box already shown.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault();
                // A tick with no form open returns and leaves the timer running, so it tries again
                // 100 ms later.
                if (form == null)
                    return;
                timer.Stop();
                box.Caption = form.Text;
                box.Message = (string)Field(form, "msgbox_text");
                box.Buttons = (MessageBoxButtons)Field(form, "msgbox_buttons");
                box.Icon = (Icon)Field(form, "icon_image");
                // Setting DialogResult closes the modal form, and this value is what the Show call
                // inside UserMessage returns.
                form.DialogResult = answer;
            };
            timer.Start();
            box.Result = new UserMessage().ShowMessage(errorCode, parameters);
            // Disposing matters when the timer never ticked, as for suppressed codes; otherwise it
            // could fire during a later test.
            timer.Dispose();
            return box;
        }

        private static object Field(Form form, string name)
        {
            // Reads a non-public instance field by name from the form's runtime type, so the names
            // must match the form class in use.
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private sealed class ShownBox
        {
            public string Caption;
            public string Message;
            public MessageBoxButtons Buttons;
            public Icon Icon;
            public DialogResult Result;
        }

        private sealed class RecordingMessageBox : IMessageBox
        {
            private int open;

            public readonly List<string> Messages = new List<string>();

            public int MostOpenAtOnce;

            public DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                // Increment returns the new count, so two overlapping calls would record 2.
                MostOpenAtOnce = Math.Max(MostOpenAtOnce, Interlocked.Increment(ref open));
                Thread.Sleep(50);
                Messages.Add(message);
                Interlocked.Decrement(ref open);
                // Always returns Abort, an answer that none of the real-box tests gives.
                return DialogResult.Abort;
            }
        }
    }
}
