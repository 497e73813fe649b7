/*
 * Tests for the trial gate, the activation dialogs and the activation refusals. Each test
 * registers the test product with MakeProduct, which also makes it the product ActivationMaker
 * works on, so MakeProduct must run before any ActivationMaker or ActivationFormManager call.
 * Where the trial matters, the test then writes or deletes the stamp file. FormDriver runs each
 * call on an STA thread and plays the user through the dialogs it opens. All tests share one
 * registry key and one stamp file, so the assembly turns off parallel test runs to keep them from
 * overwriting each other's state.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Iveonik.Licensing;
using Microsoft.Win32;
using Ralrilor.Common;
using Ralrilor.Digest;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Licensing.Tests
{
    /// <summary>
    /// The trial gate and the activation dialogs, on a test product of its own
    /// (activation id Sybevik_GetRecapDoc) that is never activated.
    /// </summary>
    public class ActivationTests
    {
        /// <summary>
        /// Names the stamp file and is also the key used to encrypt the ticks in it.
        /// </summary>
        private const string ActivationId = "Sybevik_GetRecapDoc";

        /// <summary>
        /// One path shared by every test, which is why each test writes or deletes the stamp before
        /// it runs the gate.
        /// </summary>
        private static readonly string StampPath = Path.Combine(IOSync.CommonAppDataFolder, ActivationId + ".info");

        /// <summary>
        /// The test product as the installer would register it; ActLink points at actLink.
        /// </summary>
        private static Product MakeProduct(string actLink)
        {
            // CreateSubKey opens the key if it exists, so each call overwrites the previous test's
            // values.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\LicensingTests\TestProduct"))
            {
                // Pcode holds the numeric value of the enum member, written as a decimal string.
                key.SetValue("Pcode", ((int)ProductsID.ProductsActivationID.Sybevik_GetRecapDoc).ToString());
                // Empty for offline tests; the online test passes a local URL with %ser% and
                // %compCode% placeholders.
                key.SetValue("ActLink", actLink);
            }
            using (RegistryKey vendor = Registry.CurrentUser.OpenSubKey(@"Software\LicensingTests"))
            {
                Product product = new Product("TestProduct", vendor);
                // Sets the product ActivationMaker works on.
                Assert.False(ActivationMaker.IsActivated(product));
                return product;
            }
        }

        /// <summary>
        /// Writes the first-run stamp the trial setup program writes, as of daysAgo days back.
        /// </summary>
        private static void WriteStamp(double daysAgo)
        {
            // With daysAgo = 1, the stamp dates from yesterday, and the trial test expects 29 days
            // left.
            string ticks = DateTime.Now.AddDays(-daysAgo).Ticks.ToString();
            // FileMode.Create truncates any stamp left by an earlier test.
            using (FileStream file = new FileStream(StampPath, FileMode.Create))
            using (BinaryWriter writer = new BinaryWriter(file))
            {
                // BinaryWriter.Write(string) writes a length-prefixed string, so a reader must use
                // ReadString.
                writer.Write(DataSecurity.EncryptString(ticks, ActivationId));
            }
        }

        /// <summary>
        /// A stamp one day old shows the brief form. The handler reads the counter and clicks
        /// Close, and the gate lets the program run.
        /// </summary>
        [Fact]
        public void InsideTrial_BriefFormShowsDaysLeft_AndRunInTrialModeStarts()
        {
            Product product = MakeProduct("");
            WriteStamp(1);
            string daysShown = null;
            FormDriver driver = new FormDriver(form =>
            {
                daysShown = FormDriver.Find<Label>(form, "lDaysLeftCounter").Text;
                FormDriver.Find<Button>(form, "bClose").PerformClick();
            });

            bool canRun = driver.Run(() => ActivationMaker.CanRunProgram(product));

            Assert.True(canRun);
            Assert.Equal("29", daysShown);
            // Exactly one message box is expected, the reminder of the remaining days.
            Assert.StartsWith("You have 29 days to activate product", Assert.Single(driver.Messages));
        }

        /// <summary>
        /// With no stamp, the trial counts as over: Close is disabled, so the handler has to close
        /// the form itself.
        /// </summary>
        [Fact]
        public void MissingStamp_TrialIsOver_AndTheGateRefuses()
        {
            Product product = MakeProduct("");
            // File.Delete does not throw when the file is already gone.
            File.Delete(StampPath);
            bool trialEnabled = true;
            FormDriver driver = new FormDriver(form =>
            {
                trialEnabled = FormDriver.Find<Button>(form, "bClose").Enabled;
                form.Close();
            });

            bool canRun = driver.Run(() => ActivationMaker.CanRunProgram(product));

            Assert.False(canRun);
            Assert.False(trialEnabled);
            Assert.Equal(0, ActivationMaker.DaysLeft);
        }

        [Fact]
        public void OnlineActivation_RefusedByServer_ShowsItsError()
        {
            // Binds port 0 to get a free port, then releases it so HttpListener can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                // Answers exactly one request with a page carrying the activationError marker that
                // the client reads as a refusal.
                Task.Run(() =>
                {
                    HttpListenerContext context = server.GetContext();
                    byte[] page = Encoding.UTF8.GetBytes("<html><!-- activationError 6 --></html>");
                    context.Response.OutputStream.Write(page, 0, page.Length);
                    context.Response.Close();
                });
                Product product = MakeProduct("http://127.0.0.1:" + port + "/act?serial=%ser%&compcode=%compCode%");
                // Closes whatever form appears, so only the message boxes are recorded.
                FormDriver driver = new FormDriver(form => form.Close());

                // InstallCode depends on the product that MakeProduct set just above.
                bool activated = driver.Run(() => ActivationMaker.TryActivateOnline("1234", ActivationMaker.InstallCode));

                Assert.False(activated);
                Assert.Equal(new[] { Messages.LicenceCodeAbsentInBase }, driver.Messages);
            }
        }

        [Fact]
        public void FullForm_ShowsInstallCode_RefusesAWrongCode_AndGoesBack()
        {
            Product product = MakeProduct("");
            WriteStamp(1);
            int briefForms = 0;
            string installCode = null;
            FormDriver driver = new FormDriver(form =>
            {
                if (form is ActivationForm)
                {
                    // The first brief form moves on to the full form, and the second one (after
                    // Back) is closed. FormDriver hands over each form instance only once, so
                    // briefForms reaching 2 shows that Back opens a new brief form.
                    if (++briefForms == 1)
                    {
                        FormDriver.Find<Button>(form, "Next_button").PerformClick();
                    }
                    else
                    {
                        form.Close();
                    }
                    // Keeps the full-form steps below from running on the brief form.
                    return;
                }
                installCode = FormDriver.Find<TextBox>(form, "installID").Text;
                // The installation code passes the checksum but is no activation code.
                FormDriver.Find<TextBox>(form, "licenseID").Text = installCode;
                FormDriver.Find<TextBox>(form, "actID").Text = installCode;
                // The invalid-code message box is modal. Driver ticks still run in its loop and
                // close it, and only then does Back get clicked.
                FormDriver.Find<Button>(form, "bTryActivate").PerformClick();
                FormDriver.Find<Button>(form, "Back_button").PerformClick();
            });

            DialogResult result = driver.Run(() => new ActivationFormManager(product).ShowDialog());

            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(2, briefForms);
            Assert.Equal(ActivationMaker.InstallCode, installCode);
            Assert.Equal(new[] { Messages.MessageInvalidActivationCode }, driver.Messages);
        }

        [Fact]
        public void MistypedLicenceNumber_FailsTheChecksum()
        {
            MakeProduct("");
            string code = ActivationMaker.InstallCode;
            // Changes only the first character, for example "A12…" to "B12…", so the checksum
            // fails before any activation is tried.
            string mistyped = (code[0] == 'A' ? "B" : "A") + code.Substring(1);
            FormDriver driver = new FormDriver(form => form.Close());

            bool activated = driver.Run(() => ActivationMaker.TryActivate(mistyped, code));

            Assert.False(activated);
            Assert.Equal(new[] { Messages.MessagePleaseEnterValidLicense }, driver.Messages);
        }

        /// <summary>
        /// Closing the full form with the window button ends the whole dialog with Cancel.
        /// </summary>
        [Fact]
        public void FullForm_ClosedWithX_Cancels()
        {
            Product product = MakeProduct("");
            WriteStamp(1);
            FormDriver driver = new FormDriver(form =>
            {
                if (form is ActivationForm)
                {
                    FormDriver.Find<Button>(form, "Next_button").PerformClick();
                }
                else
                {
                    form.Close();
                }
            });

            DialogResult result = driver.Run(() => new ActivationFormManager(product).ShowDialog());

            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
