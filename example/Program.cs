/*
 * Shows one UserMessage for the error code given as the first argument and prints the DialogResult
 * it returns. The parameter dictionary holds every key the tests use, so each message kind they
 * cover finds its values here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace AxProtector.UI.Example
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // Parsed with the invariant culture, so a missing or non-numeric argument throws
            // before any message is shown.
            var errorCode = int.Parse(args[0], CultureInfo.InvariantCulture);
            var parameters = new Dictionary<string, object>
            {
                {
                    "Licenses", new List<Dictionary<string, object>>
                    {
                        new Dictionary<string, object> { { "ProductCode", 1001u } },
                        new Dictionary<string, object> { { "ProductCode", 2002u } }
                    }
                },
                { "InstalledVersion", new Version(6, 90) },
                { "RequiredVersion", new Version(7, 10) },
                { "ErrorCode", 42 },
                { "ErrorText", "Sample error text." },
                { "Buttons", MessageBoxButtons.RetryCancel },
                { "Icon", MessageBoxIcon.Warning }
            };

            DialogResult result = new UserMessage().ShowMessage(errorCode, parameters);
            Console.WriteLine(result);
        }
    }
}
