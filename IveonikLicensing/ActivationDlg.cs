/*
 * Shows a modal activation dialog when the product is not yet activated, and afterwards decides
 * whether the program may run. CanRunProgram checks activation, shows the dialog, then compares
 * the trial length with the days since first run. DaysAfterFirstRun reads those days from a ticks
 * file under the common application data folder, or creates that file on the first call. The
 * dialog's Load handler fills the days-left counter and the installation code. The buttons either
 * open an activation web page with the license number and installation code, or check the entered
 * activation code against the one the AUtils helpers derive and save it.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

#endregion

namespace Iveonik.Licensing
{
    /// <summary>
    /// The form allow enter license number and activation code.
    /// Also it show count of days left and it is possible to do registration on-line.
    /// </summary>
    public class ActivationDlg : Form
    {
        /// <summary>
        /// Product string passed to every activation check, installation-code computation and save
        /// of an activation code, so all of these calls must keep using the same value.
        /// </summary>
        private const string pcode = "Digest_Desktop_10";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lDaysLeft;
        private System.Windows.Forms.Label lDaysLeftCounter;
        private System.Windows.Forms.Label lLicText;
        private System.Windows.Forms.TextBox tbLicNumber;
        private System.Windows.Forms.Label lComputerCodeText;
        private System.Windows.Forms.TextBox tbCompCode;
        private System.Windows.Forms.Label lActivationCode;
        private System.Windows.Forms.TextBox tbActivationCode;
        private System.Windows.Forms.Button bGotoSite;
        private System.Windows.Forms.Button bTryActivate;
        private System.Windows.Forms.Button bClose;
        private Isv738.Controls.TranslationAgent translationAgent1;
        /// <summary>
        /// Trial length in days, set by CanRunProgram through the object initializer before the
        /// dialog is shown; Load reads it, so it stays zero when the dialog is created with the
        /// plain constructor.
        /// </summary>
        private int dayForTryAndBuyMode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationDlg));
            this.lDaysLeft = new System.Windows.Forms.Label();
            this.lDaysLeftCounter = new System.Windows.Forms.Label();
            this.lLicText = new System.Windows.Forms.Label();
            this.tbLicNumber = new System.Windows.Forms.TextBox();
            this.lComputerCodeText = new System.Windows.Forms.Label();
            this.tbCompCode = new System.Windows.Forms.TextBox();
            this.lActivationCode = new System.Windows.Forms.Label();
            this.tbActivationCode = new System.Windows.Forms.TextBox();
            this.bGotoSite = new System.Windows.Forms.Button();
            this.bTryActivate = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.translationAgent1 = new Isv738.Controls.TranslationAgent(this.components);
            this.SuspendLayout();
            // 
            // lDaysLeft
            // 
            this.lDaysLeft.AutoSize = true;
            this.lDaysLeft.Location = new System.Drawing.Point(41, 13);
            this.lDaysLeft.Name = "lDaysLeft";
            this.lDaysLeft.Size = new System.Drawing.Size(46, 13);
            this.lDaysLeft.TabIndex = 0;
            this.lDaysLeft.Text = "days left";
            // 
            // lDaysLeftCounter
            // 
            this.lDaysLeftCounter.AutoSize = true;
            this.lDaysLeftCounter.Location = new System.Drawing.Point(14, 13);
            this.lDaysLeftCounter.Name = "lDaysLeftCounter";
            this.lDaysLeftCounter.Size = new System.Drawing.Size(13, 13);
            this.lDaysLeftCounter.TabIndex = 1;
            this.lDaysLeftCounter.Text = "0";
            // 
            // lLicText
            // 
            this.lLicText.AutoSize = true;
            this.lLicText.Location = new System.Drawing.Point(12, 36);
            this.lLicText.Name = "lLicText";
            this.lLicText.Size = new System.Drawing.Size(85, 13);
            this.lLicText.TabIndex = 0;
            this.lLicText.Text = "License number:";
            // 
            // tbLicNumber
            // 
            this.tbLicNumber.Location = new System.Drawing.Point(15, 52);
            this.tbLicNumber.MaxLength = 256;
            this.tbLicNumber.Name = "tbLicNumber";
            this.tbLicNumber.Size = new System.Drawing.Size(279, 20);
            this.tbLicNumber.TabIndex = 0;
            // 
            // lComputerCodeText
            // 
            this.lComputerCodeText.AutoSize = true;
            this.lComputerCodeText.Location = new System.Drawing.Point(12, 75);
            this.lComputerCodeText.Name = "lComputerCodeText";
            this.lComputerCodeText.Size = new System.Drawing.Size(87, 13);
            this.lComputerCodeText.TabIndex = 0;
            this.lComputerCodeText.Text = "Installation code:";
            // 
            // tbCompCode
            // 
            this.tbCompCode.BackColor = System.Drawing.SystemColors.Window;
            this.tbCompCode.Location = new System.Drawing.Point(15, 91);
            this.tbCompCode.MaxLength = 256;
            this.tbCompCode.Name = "tbCompCode";
            this.tbCompCode.ReadOnly = true;
            this.tbCompCode.Size = new System.Drawing.Size(279, 20);
            this.tbCompCode.TabIndex = 1;
            // 
            // lActivationCode
            // 
            this.lActivationCode.AutoSize = true;
            this.lActivationCode.Location = new System.Drawing.Point(12, 114);
            this.lActivationCode.Name = "lActivationCode";
            this.lActivationCode.Size = new System.Drawing.Size(84, 13);
            this.lActivationCode.TabIndex = 0;
            this.lActivationCode.Text = "Activation code:";
            // 
            // tbActivationCode
            // 
            this.tbActivationCode.Location = new System.Drawing.Point(15, 130);
            this.tbActivationCode.MaxLength = 256;
            this.tbActivationCode.Name = "tbActivationCode";
            this.tbActivationCode.Size = new System.Drawing.Size(279, 20);
            this.tbActivationCode.TabIndex = 2;
            // 
            // bGotoSite
            // 
            this.bGotoSite.Location = new System.Drawing.Point(17, 156);
            this.bGotoSite.Name = "bGotoSite";
            this.bGotoSite.Size = new System.Drawing.Size(277, 23);
            this.bGotoSite.TabIndex = 3;
            this.bGotoSite.Text = "Get activation code on-line";
            this.bGotoSite.UseVisualStyleBackColor = true;
            this.bGotoSite.Click += new System.EventHandler(this.bGotoSite_Click);
            // 
            // bTryActivate
            // 
            this.bTryActivate.Location = new System.Drawing.Point(17, 185);
            this.bTryActivate.Name = "bTryActivate";
            this.bTryActivate.Size = new System.Drawing.Size(277, 23);
            this.bTryActivate.TabIndex = 4;
            this.bTryActivate.Text = "Activate";
            this.bTryActivate.UseVisualStyleBackColor = true;
            this.bTryActivate.Click += new System.EventHandler(this.bTryActivate_Click);
            // 
            // bClose
            // 
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bClose.Location = new System.Drawing.Point(17, 214);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(277, 23);
            this.bClose.TabIndex = 5;
            this.bClose.Text = "Close (run trial mode)";
            this.bClose.UseVisualStyleBackColor = true;
            // 
            // translationAgent1
            // 
            this.translationAgent1.ControlsHolder = this;
            // 
            // ActivationDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(306, 248);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bTryActivate);
            this.Controls.Add(this.bGotoSite);
            this.Controls.Add(this.tbCompCode);
            this.Controls.Add(this.tbActivationCode);
            this.Controls.Add(this.tbLicNumber);
            this.Controls.Add(this.lComputerCodeText);
            this.Controls.Add(this.lActivationCode);
            this.Controls.Add(this.lDaysLeftCounter);
            this.Controls.Add(this.lLicText);
            this.Controls.Add(this.lDaysLeft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please, activate Digest.Desktop!";
            this.Load += new System.EventHandler(this.ActivationDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Constructor for ActivationDlg class.
        /// </summary>
        public ActivationDlg()
        {
            InitializeComponent();
        }

        private static double CorrectDays(double days)
        {
            // A negative elapsed time means the stored first-run moment lies after the current
            // clock; it is mapped to Int32.MaxValue so the trial counts as over, while
            // non-negative values pass unchanged.
            return days >= 0 ? days : Int32.MaxValue;
        }

        /// <summary>
        /// Checks whether the project is activated.
        /// </summary>
        /// <param name="owner">The owner parent</param>
        /// <param name="dayForTryAndBuyMode">Defines a time(in days) to trial. </param>
        public static bool CanRunProgram(IWin32Window owner, int dayForTryAndBuyMode)
        {
            try
            {
                if (!IsActivated())
                {
                    var activationWindow = new ActivationDlg { dayForTryAndBuyMode = dayForTryAndBuyMode };
                    // The dialog appears in the taskbar only when it has no owner window.
                    activationWindow.ShowInTaskbar = owner == null;
                    activationWindow.ShowDialog(owner);
                    // Activation is checked again because the dialog may have saved a code; if the
                    // product is still not activated and more days have passed than the trial
                    // allows, the program is refused.
                    if (!IsActivated()
                        && CorrectDays(DaysAfterFirstRun()) > dayForTryAndBuyMode)
                    {
                        MessageBox.Show(Messages.MessageProductNotActivated);
                        return false;
                    }
                    if ((!IsActivated()))
                    {
                        // Example: a 30-day trial with 12.4 days elapsed shows 30 - 12.4 + 0.9 =
                        // 18.5, which the int cast truncates to 18.
                        MessageBox.Show(
                            Messages.MessageDaysToActivate.Replace("{0}",
                                                                   ((int)
                                                                    (dayForTryAndBuyMode -
                                                                     CorrectDays(DaysAfterFirstRun()) + 0.9))
                                                                       .ToString()),
                            Messages.Warning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    return true;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception during the check, including file or mutex errors from
                // DaysAfterFirstRun, shows its message and blocks the program.
                MessageBox.Show(Messages.MessageErrorActivationChecking + "\r\n" + ex.Message, Messages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Checks whether the project is activated.
        /// </summary>
        public static bool IsActivated()
        {
            return Ralrilor.Digest.AUtils.IsActivated(pcode, false);
        }

        /// <summary>
        /// This method read information about count of days after of first run the project and return this count.
        /// This method used for registration it information in the file.  
        /// </summary>
        /// <returns>count of days from first run.</returns>
        public static double DaysAfterFirstRun()
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            path = Path.Combine(path, "Digest.Desktop.10");

            var mutexVar = true; bool tempFlag;
            // A named mutex serializes access to the day file across processes: a caller that
            // creates the mutex owns it at once, any other caller waits for it, and the finally
            // block releases it.
            var _StartMutex = new Mutex(mutexVar, "DigestDesktopStartMutex", out tempFlag);

            if (!mutexVar || !tempFlag)
                _StartMutex.WaitOne();   

            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                var dayInfoFile = Path.Combine(path, "Day.info");
                // The first call writes the current local time as ticks and reports zero days, so
                // the trial period starts at the first run.
                if (!File.Exists(dayInfoFile))
                {
                    var currDateTime = DateTime.Now;
                    using (var stream = new FileStream(dayInfoFile, FileMode.Create))
                    {
                        var bufWriter = new BinaryWriter(stream);
                        bufWriter.Write(currDateTime.Ticks);
                    }
                    return 0.0;
                }
                else
                {
                    using (var file = new FileStream(dayInfoFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (var reader = new BinaryReader(file))
                    {
                        var fileDate = new DateTime(reader.ReadInt64());
                        // Elapsed days are fractional; for example, a file written 36 hours ago
                        // yields 1.5.
                        return (DateTime.Now - fileDate).TotalDays;
                    }
                }
            }
            finally
            {
                _StartMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Check status of activation. If the product is activated dialog must be closed to main form 
        /// showed and the count of days to activation must be not show.
        /// </summary>
        private void ActivationDlg_Load(object sender, EventArgs e)
        {
            if (IsActivated())
            {
                MessageBox.Show(Messages.MessageAlreadyActivated);
                Close();
                return;
            }
            // The 0.9 rounds most fractions up before truncation; for example, 30 - 29.5 + 0.9 =
            // 1.4 shows 1, but 30 - 29.95 + 0.9 = 0.95 shows 0.
            int daysLeft = (int)(dayForTryAndBuyMode - DaysAfterFirstRun() + 0.9);
            // Negative results, meaning the trial is over, are shown as 0.
            lDaysLeftCounter.Text = daysLeft > 0 ? daysLeft.ToString() : "0";
            // The installation code is derived from the product code and placed in a read-only box
            // for the user to copy or send.
            tbCompCode.Text =
                Ralrilor.Digest.AUtils.CodeToString(
                    Ralrilor.Digest.AUtils.GetCompCode(Ralrilor.Digest.AUtils.ProductStringToCode(pcode)));
        }

        private void bGotoSite_Click(object sender, EventArgs e)
        {
            string serial = tbLicNumber.Text.Trim();
            // An empty license number still lets the page open; a non-empty one must pass the
            // checksum test first.
            if (!string.IsNullOrEmpty(serial) && (!Ralrilor.Digest.AUtils.CheckCodeCheckSum(serial)))
            {
                WarningMessage(Messages.MessagePleaseEnterValidLicense);
                return;
            }
            string compCode = tbCompCode.Text;
            // Opens the activation web address with the default handler, passing the trimmed
            // serial and the installation code as query values.
            System.Diagnostics.Process.Start(
                "http://activation-portal.example/digestdesktopactivation.php?serial=" + serial + "&compcode=" + compCode);
        }

        private void WarningMessage(string mess)
        {
            MessageBox.Show(this, mess, Messages.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void bTryActivate_Click(object sender, EventArgs e)
        {
            // Here the license number is used untrimmed, and an empty value gets no exception to
            // the checksum test.
            string serialNum = tbLicNumber.Text;
            if (!Ralrilor.Digest.AUtils.CheckCodeCheckSum(serialNum))
            {
                WarningMessage(Messages.MessagePleaseEnterValidLicense);
                return;
            }
            var prodCode = Ralrilor.Digest.AUtils.ProductStringToCode(pcode);
            // The computer code is recomputed from the product code rather than read from the text
            // box.
            var compCode = Ralrilor.Digest.AUtils.GetCompCode(prodCode);
            string activateCode = tbActivationCode.Text;
            if (!Ralrilor.Digest.AUtils.CheckCodeCheckSum(activateCode))
            {
                WarningMessage(Messages.MessagePleaseEnterValidActivationCode);
                return;
            }

            byte[] serialNumberBytes = Ralrilor.Digest.AUtils.StringToCode(serialNum);
            byte[] activateCodeBytes = Ralrilor.Digest.AUtils.StringToCode(activateCode);

            // The expected activation code is derived from the serial bytes, the computer code and
            // the product code.
            byte[] rightCode = Ralrilor.Digest.AUtils.GetActivateCode(serialNumberBytes, compCode, prodCode);

            // Codes of different length count as different; codes of equal length are compared
            // byte by byte, stopping at the first mismatch.
            bool codesDifferent = true;
            if (rightCode.Length == activateCodeBytes.Length)
            {
                codesDifferent = false;
                for (int codeCounter = 0; codeCounter < rightCode.Length; codeCounter++)
                    if (rightCode[codeCounter] != activateCodeBytes[codeCounter])
                    {
                        codesDifferent = true;
                        break;
                    }
            }
            if (codesDifferent)
            {
                WarningMessage(Messages.MessageInvalidActivationCode);
                return;
            }
            // Only a matching code is saved, together with the serial bytes, so the second
            // IsActivated call in CanRunProgram sees the product as activated after the dialog
            // closes.
            Ralrilor.Digest.AUtils.SaveActivateCode(pcode, activateCodeBytes, serialNumberBytes, false);
            MessageBox.Show(this, Messages.MessageThanksForActivation, Messages.MessageActivationDone);
            Close();
        }
    }
}
