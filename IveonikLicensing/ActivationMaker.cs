/*
 * Decides whether a licensed product may start: it checks the activation state, counts trial days
 * from an encrypted first-run file, and activates either with a typed code or with a code fetched
 * from a web page. CanRunProgram is the entry point: it stores the product in shared static state,
 * shows the activation dialog when the product is not activated, and then weighs the trial period.
 * Online activation fills a URL template, downloads the page, reads an error code or an activation
 * code from HTML comments, and passes the code to TryActivate, which rebuilds the expected code
 * and saves it on a match. All state is static, so CanRunProgram or IsActivated must set _product
 * before any member that reads it runs.
 */
using System;
using System.Text;
using Ralrilor;
using Ralrilor.Common;
using Ralrilor.Digest;

using Isv738.Controls;
using System.Threading;
using System.IO;
using System.Net;
using System.Web;

using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Iveonik.Licensing
{
    public class ActivationMaker
    {
        /// <summary>
        /// Parent window for every message box; it stays null until CanRunProgram finds the product
        /// not activated.
        /// </summary>
        private static System.Windows.Forms.IWin32Window _owner = null;

        /// <summary>
        /// Set only by InitValues; InstallCode, DaysLeft, TryActivate and the URL builders read it
        /// and throw NullReferenceException while it is unset.
        /// </summary>
        private static Product _product;

        /// <summary>
        /// Placeholders in the product's AutoActUrl template, replaced in TryActivateOnline.
        /// </summary>
        private const string actLang = "%lang%";
        private const string actSerial = "%ser%";
        private const string actCompCode = "%compCode%";

        /// <summary>
        /// Matches an HTML comment "activationCode" followed by nine dash-separated groups of four
        /// word characters; RegexOptions.IgnorePatternWhitespace is not used, so the spaces around
        /// the named group are literal characters in the pattern.
        /// </summary>
        private static readonly string code = @"<\s*!--\s*activationCode\s*(?<actCode> \w{4}\s*-\s*\w{4}\s*-\s*\w{4}\s*-\s*\w{4}\s*-\s*\w{4}\s*-\s*\w{4}\s*-\s*\w{4}\s*-\s*\w{4}\s*-\s*\w{4} )\s*--\s*>";
        /// <summary>
        /// Captures a one- to three-character error code from an "activationError" HTML comment.
        /// </summary>
        private static readonly string actError = @"<\s*!--\s*activationError\s*(?<actError> \w{1,3}\s*)\s*--\s*>";
        /// <summary>
        /// Captures the free text of an "activationErrorMessage" HTML comment, which ShowNetError
        /// uses when the code has no case of its own.
        /// </summary>
        private static readonly string actErrorMessage = @"<\s*!--\s*activationErrorMessage\s*(?<actErrorMessage> .+\s*)\s*--\s*>";

        /// <summary>
        /// Error numbers sent by the activation server; SomeActivationError also stands for a
        /// missing or non-numeric code.
        /// </summary>
        private enum Errors
        {
            NoErrors = 0,
            NotFilledFields = 1,
            BadLicenceCode = 2,
            BadInstallCode = 3,
            ToManyActivations = 4,
            ActivationCodeGenerationError = 5,
            LicenceCodeAbsentInBase = 6,

            SomeActivationError = 1001
        }

        /// <summary>
        /// Immutable result record with a code, an error number and a message.
        /// </summary>
        internal class AutoActivateData
        {
            public readonly int Error;
            public readonly string Code = "";
            public readonly string ErrorMessage = "";

            public AutoActivateData(string code, int error, string errorMessage)
            {
                this.Code = code;
                this.Error = error;
                this.ErrorMessage = errorMessage;
            }
        }

        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// When wininet.dll cannot be loaded the check reports "connected" and leaves the real
        /// answer to the HTTP request.
        /// </summary>
        private static bool IsConnectedToInternet()
        {
            int desc;
            try
            {
                return InternetGetConnectedState(out desc, 0);
            }
            catch (DllNotFoundException)
            {
                // No wininet outside Windows (Mono): go on, the request itself tells.
                return true;
            }
        }

        static int _DaysForTry = 30;
        public static int DaysForTry
        {
            get
            {
                return _DaysForTry;
            }
        }

        /// <summary>
        /// A negative age means the clock is earlier than the stored start time, so it counts as
        /// Int32.MaxValue days and the trial is over.
        /// </summary>
        private static double CorrectDays(double days)
        {
            if (days < 0)
            {
                return Int32.MaxValue;
            }
            else
            {
                return days;
            }
        }
        public static int DaysLeft
        {
            get
            {
                // Example with a 30-day trial: 29.2 days elapsed gives 30 - 29.2 + 0.9 = 1.7,
                // which truncates to 1; 29.95 elapsed gives 0.95, which truncates to 0.
                int ret = (int)(_DaysForTry - DaysAfterFirstRun() + 0.9); // чтобы 0.2 дня натикало до целых одного дня
                return ret <= 0 ? 0 : ret;
            }
        }

        /// <summary>
        /// Derived from the product's ActivationId through AUtils, so the same product on the same
        /// machine gives the same code.
        /// </summary>
        public static string InstallCode
        {
            get
            {
                return AUtils.CodeToString(AUtils.GetCompCode(AUtils.ProductStringToCode(_product.ActivationId)));
            }
        }

        public static IWin32Window Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        public static bool CanRunProgram(Product product)
        {
            return CanRunProgram(product, null);
        }

        private static void InitValues(Product product)
        {
            _product = product;
        }

        /// <summary>
        /// Activated products pass at once. Otherwise the dialog runs: Cancel refuses; OK lets the
        /// program run if it is now activated or still inside the trial, and shows the days left in
        /// the second case.
        /// </summary>
        public static bool CanRunProgram(Product product, IWin32Window owner)
        {
            InitValues(product);
            try
            {
                if (!IsActivated(product))
                {
                    _owner = owner;

                    DialogResult result = new ActivationFormManager(product).ShowDialog();
                    if (DialogResult.OK == result)
                    {
                        // Expired trial: the age, corrected for a clock set back, is above
                        // DaysForTry.
                        if (!IsActivated(product) && (CorrectDays(DaysAfterFirstRun()) > _DaysForTry))
                        {
                            Message(Messages.MessageProductNotActivated);
                            return false;
                        }
                        else if (!IsActivated(product))
                        {
                            // The days left are worked out exactly as in DaysLeft, and the count
                            // replaces "{0}" in the message.
                            Message(Messages.MessageDaysToActivate.Replace("{0}", ((int)(_DaysForTry - CorrectDays(DaysAfterFirstRun()) + 0.9)).ToString()), Messages.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        return true;
                    }

                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (System.Exception ex)
            {
                // Any failure during the check, including dialog or file errors, refuses the start
                // after the message is shown.
                Message(Messages.MessageErrorActivationChecking + "\r\n" + ex.Message, Messages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        public static bool IsActivated(Product product)
        {
            InitValues(product);
            return AUtils.IsActivated(product.ActivationId, false);
        }

        /// <summary>
        /// Returns the trial age in days from the encrypted tick count in
        /// "&lt;ActivationId&gt;.info" under the common app-data folder. A named mutex serialises
        /// access across processes, and ReleaseMutex in the finally block runs on every return
        /// path.
        /// </summary>
        private static double DaysAfterFirstRun()
        {
            string product = _product.ActivationId;
            string CommonAppFolder = IOSync.CommonAppDataFolder;

            bool createdNew = true;
            bool mutexSet;

            // The mutex is requested as owned; when another process created it, mutexSet is false
            // and the call waits to take ownership before touching the file.
            System.Threading.Mutex mutex = new
            System.Threading.Mutex(createdNew, "DigestDesktopStartMutex", out mutexSet);

            // Wait until it is safe to enter.
            if ((createdNew == true) && (mutexSet == false))
                mutex.WaitOne();
            try
            {
                if (!Directory.Exists(CommonAppFolder))
                    Directory.CreateDirectory(CommonAppFolder);

                string filePath = Path.Combine(CommonAppFolder, product + ".info");
                if (!File.Exists(filePath))
                {
                    DateTime now = DateTime.Now;
                    using (FileStream fs = new FileStream(filePath, FileMode.Create))
                    {
                        BinaryWriter bw = new BinaryWriter(fs);
                        // The first run records a start time DaysForTry days back, so with 30 days
                        // the stored time is now minus 30 × 864000000000 ticks.
                        long nowTick = now.Ticks - (long)_DaysForTry * 864000000000L;
                        bw.Write(DataSecurity.EncryptString(nowTick.ToString(), product));
                    }
                    // Reports DaysForTry + 1, one day past the trial; for a 30-day trial that is
                    // 31.
                    return _DaysForTry + 1;
                }
                else
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        BinaryReader br;
                        string encText;
                        long tick;
                        try
                        {
                            br = new BinaryReader(fs);
                            encText = br.ReadString();
                            tick = Convert.ToInt64(DataSecurity.DecryptString(encText, product));
                            DateTime oldDateTime = new DateTime(tick);
                            return (DateTime.Now - oldDateTime).TotalDays;
                        }
                        catch
                        {
                            // An unreadable, undecryptable or non-numeric file also counts as one
                            // day past the trial.
                            return _DaysForTry + 1;
                        }
                    }
                }
            }

            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Opens the manual activation page in the browser. An empty license number skips the
        /// checksum check, and all errors, including a ManualActUrl that is not an absolute URI,
        /// are ignored.
        /// </summary>
        public static void GetActivationCodeOnLine(string licNumber, string compCode)
        {
            try
            {
                if (!string.IsNullOrEmpty(licNumber) && !AUtils.CheckCodeCheckSum(licNumber))
                {
                    WarningMessage(Messages.MessagePleaseEnterValidLicense);
                    return;
                }

                string baseUrl = string.IsNullOrEmpty(new Uri(_product.ManualActUrl).Query) ?
                    _product.ManualActUrl + "?" : _product.ManualActUrl + "&";

                string url = string.Format("{0}serial={1}&compcode={2}", baseUrl, licNumber, compCode);

                DesktopOpener.Open(url);
            }
            catch
            {
            }
        }

        static void WarningMessage(string mess)
        {
            if (_owner != null)
            {
                MessageBox.Show(_owner, mess, Messages.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show(mess, Messages.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        static void Message(string message, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            if (_owner != null)
            {
                MessageBox.Show(_owner, message, caption, button, icon);
            }
            else
            {
                MessageBox.Show(message, caption, button, icon);
            }
        }

        static void Message(string message)
        {
            if (_owner != null)
            {
                MessageBox.Show(_owner, message);
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        static void Message(string message, string caption)
        {
            if (_owner != null)
            {
                MessageBox.Show(_owner, message, caption);
            }
            else
            {
                MessageBox.Show(message, caption);
            }
        }

        /// <summary>
        /// Falls back to "en" when no current language is set.
        /// </summary>
        static string GetCurrLanguage()
        {
            if (string.IsNullOrEmpty(TranslationManager.CurrentLanguage))
                return "en";
            else
                return TranslationManager.CurrentLanguage;
        }

        public static void GetLicNumber()
        {
            try
            {
                DesktopOpener.Open(_product.BuyUrl);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true only when a code is found in the downloaded page and TryActivate accepts
        /// it; errors reported by the page are shown in ParseHtmlPage.
        /// </summary>
        public static bool TryActivateOnline(string licNumber, string compCode)
        {
            if (IsConnectedToInternet())
            {
                // The language is lowercased and the serial is URL-encoded, while the computer
                // code is inserted as it is.
                string url = _product.AutoActUrl.Replace(actLang, GetCurrLanguage().ToLower());
                url = url.Replace(actSerial, HttpUtility.UrlEncode(licNumber));
                url = url.Replace(actCompCode, compCode);

                string text = GetHttpPage(url);
                string outCode = ParseHtmlPage(text);

                if (!string.IsNullOrEmpty(outCode))
                {
                    if (TryActivate(licNumber, outCode))
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                Message(Messages.NoInternet, Messages.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Returns the trimmed activation code, or null after showing an error box when the page
        /// reports a nonzero error code.
        /// </summary>
        static string ParseHtmlPage(string text)
        {
            string errorMessage;
            int errCode;

            TryExtractError(text, out errorMessage, out errCode);
            if (errCode != 0)
            {
                ShowNetError(errCode, errorMessage);
                return null;
            }
            else
            {
                string outCode = GetValue(code, text);
                return string.IsNullOrEmpty(outCode) ? null : outCode.Trim();
            }
        }

        static void TryExtractError(string text, out string ractErrorMessage, out int errCode)
        {
            string errorCode = GetValue(actError, text);
            ractErrorMessage = GetValue(actErrorMessage, text);
            errCode = 0;

            try
            {
                // GetValue returns an empty string when there is no match, and Convert.ToInt32
                // throws on it, so the page must contain an activationError value of 0 before the
                // code is read.
                errCode = Convert.ToInt32(errorCode);
            }
            catch
            {
                errCode = (int)Errors.SomeActivationError;
            }
        }

        static void ShowNetError(int error, string defaultError)
        {
            if (string.IsNullOrEmpty(defaultError))
            {
                defaultError = Messages.SomeActivationError;
            }

            // Each known code maps to a fixed localized message; any other number shows the
            // server's text, or the generic message when that is empty.
            switch (error)
            {
                case (int)Errors.NotFilledFields:
                    Message(Messages.NotFilledFields, Messages.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)Errors.BadLicenceCode:
                    Message(Messages.BadLicenceCode, Messages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case (int)Errors.BadInstallCode:
                    Message(Messages.BadInstallCode, Messages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case (int)Errors.ToManyActivations:
                    Message(Messages.ToManyActivations, Messages.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)Errors.ActivationCodeGenerationError:
                    Message(Messages.ActivationCodeGenerationError, Messages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case (int)Errors.LicenceCodeAbsentInBase:
                    Message(Messages.LicenceCodeAbsentInBase, Messages.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)Errors.SomeActivationError:
                    Message(Messages.SomeActivationError, Messages.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                default:
                    Message(defaultError, Messages.Error);
                    break;
            }
        }

        /// <summary>
        /// Returns group 1, which is the single named group because the patterns have no unnamed
        /// groups; no match gives an empty string, and an exception gives null.
        /// </summary>
        static string GetValue(string regexExpr, string text)
        {
            try
            {
                Regex regex = new Regex(regexExpr, RegexOptions.IgnoreCase);
                return regex.Match(text).Groups[1].Value;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Any network or read failure returns an empty string, which the parser then reads as an
        /// unknown error. The request timeout is 10000 ms.
        /// </summary>
        private static string GetHttpPage(string UrlToCheck)
        {
            try
            {
                WebRequest wrq = WebRequest.Create(UrlToCheck);
                wrq.Timeout = 10000;
                WebResponse wrs = wrq.GetResponse();
                Stream objStream = wrs.GetResponseStream();

                Encoding encoding = Encoding.UTF8;
                using (StreamReader objReader = new StreamReader(objStream, encoding))
                {
                    string text = objReader.ReadToEnd();
                    if (wrs != null)
                        wrs.Close();

                    return text;
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Both codes must pass their checksums. The expected code is then rebuilt from the
        /// license, machine and product codes and compared byte by byte with the entered one.
        /// </summary>
        public static bool TryActivate(string licNumber, string activationNumber)
        {
            if (!AUtils.CheckCodeCheckSum(licNumber))
            {
                WarningMessage(Messages.MessagePleaseEnterValidLicense);
                return false;
            }

            byte[] productCode = AUtils.ProductStringToCode(_product.ActivationId);
            byte[] compCode = AUtils.GetCompCode(productCode);

            if (!AUtils.CheckCodeCheckSum(activationNumber))
            {
                WarningMessage(Messages.MessagePleaseEnterValidActivationCode);
                return false;
            }

            byte[] licCode = AUtils.StringToCode(licNumber);
            byte[] actCode = AUtils.StringToCode(activationNumber);

            byte[] digest = AUtils.GetActivateCode(licCode, compCode, productCode);

            bool needWarningMessage = true;
            // A length mismatch leaves needWarningMessage true, so different-length codes are
            // rejected without comparing bytes.
            if (digest.Length == actCode.Length)
            {
                needWarningMessage = false;
                for (int i = 0; i < digest.Length; i++)
                {
                    if (digest[i] != actCode[i])
                    {
                        needWarningMessage = true;
                        break;
                    }
                }
            }

            if (needWarningMessage)
            {
                WarningMessage(Messages.MessageInvalidActivationCode);
                return false;
            }

            // Saves the code only after an exact match and before the thank-you message.
            AUtils.SaveActivateCode(_product.ActivationId, actCode, licCode, false);
            Message(Messages.MessageThanksForActivation, Messages.MessageActivationDone);
            return true;
        }
    }
}
