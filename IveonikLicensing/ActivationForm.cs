/*
 * A modal activation dialog shows the trial days left, takes a licence code and records the user's
 * chosen next step in Action, which ShowActivationDialog returns once the dialog closes. Load
 * closes the form at once if the product is already activated, and it disables the trial button
 * when no days remain. Each handler that closes the form sets Action before calling Close, and
 * FormClosing turns an unchanged None into NeedCancel. The tooltip texts and the already-activated
 * message are looked up in the constructor and again on every language change.
 */
using System;
using System.Windows.Forms;
using Ralrilor.Common;
using Ralrilor.Digest;

namespace Iveonik.Licensing
{
    /// <summary>
    /// ActivationFormManager swaps this form and the full form behind IActivationForm, reading
    /// LicenseID after each dialog so the typed code carries over to the next window.
    /// </summary>
    public class ActivationForm : Form, IActivationForm
    {
        /// <summary>
        /// Starts as None, and FormClosing turns None into NeedCancel, so closing the window any
        /// other way means cancel.
        /// </summary>
        private ActionList Action;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox trialGroupBox;
        private System.Windows.Forms.Label lDaysLeftCounter;
        private System.Windows.Forms.Button bClose;
        private Isv738.Controls.TranslationAgent translationAgent1;
        private System.Windows.Forms.Label dayLabel;
        private System.Windows.Forms.ToolTip onLineActivationtoolTip;
        private System.Windows.Forms.ToolTip bClosetoolTip;
        private System.Windows.Forms.ToolTip bGetLictooltip;
        private System.Windows.Forms.GroupBox regGroupBox;
        private System.Windows.Forms.TextBox licenseID;
        private System.Windows.Forms.Button bTryActivate;
        private System.Windows.Forms.LinkLabel licLink;
        private System.Windows.Forms.Label getLicLabel;
        private System.Windows.Forms.Label lLicText;
        private System.Windows.Forms.Button Next_button;
        private System.Windows.Forms.ToolTip bMoreInfotoolTip;
        private System.Windows.Forms.Label DaysLeftInfo;

        /// <summary>
        /// Reads and writes the text box directly, so a value set before ShowActivationDialog is
        /// already in the box when the form opens.
        /// </summary>
        public string LicenseID
        {
            get { return licenseID.Text; }
            set { licenseID.Text = value; }
        }

        /// <summary>
        /// Static and overwritten by Translate, so the translated text is shared by every instance.
        /// </summary>
        public static string MessageAlreadyActivated = "Already activated";
        /// <summary>
        /// Section key for this form's strings in the translation manager. The already-activated
        /// message is looked up in the separate DesktopMessages section instead.
        /// </summary>
        private readonly string _secName="Iveonik.Licensing.ActivationForm";

        private readonly Product _product;
        /// <summary>
        /// Shared by all instances. When it is set, Load puts it in place of the icon from
        /// resources, and null keeps the resource icon.
        /// </summary>
        public static System.Drawing.Icon StaticIcon = null;

        /// <summary>
        /// These start in English and are overwritten in place by Translate, so each current value
        /// is also the fallback for the next lookup.
        /// </summary>
        private string onLineActivationtoolTipText = "Click here to on-line activate program";
        private string bClosetoolTipText = "Start program in trial mode";
        private string bGetLictoolTipText = "Click here to get license number";
        private string bMoreInfotoolTipText = "Start manual registration";

        public ActivationForm(Product product)
        {
            // Must run before Translate, because Translate sets tooltips on controls created here.
            // The title set here is then replaced by the product name.
            InitializeComponent();
            _product = product;
            this.Text = product.ProductName;
            Translate();
        }

        private void ActivationForm_Load(object sender, EventArgs e)
        {
            if (StaticIcon != null)
            {
                Icon = StaticIcon;
            }
            
            // ActivationMaker.DaysLeft is trusted only within 1..DaysForTry, and anything else is
            // shown as 0.
            if (ActivationMaker.IsActivated(_product))
            {
                // Closing during Load leaves Action at None, so FormClosing makes it NeedCancel
                // and the manager returns Cancel.
                MessageBox.Show(MessageAlreadyActivated);
                Close();
                return;
            }

            int daysLeft = ActivationMaker.DaysLeft;
            // Example: with DaysLeft 5 and DaysForTry 30 this shows "5", and DaysLeft -2 or 45
            // shows "0". A value of 45 still leaves the trial button enabled, because only
            // daysLeft < 1 disables it.
            lDaysLeftCounter.Text = daysLeft>0 && daysLeft <=ActivationMaker.DaysForTry
                                        ? daysLeft.ToString()
                                        : "0";
            // When no days are left the trial button is disabled, so the user can only activate,
            // switch view or close, which counts as cancel.
            if (daysLeft < 1)
                ResizeForm();
        }
        private void ResizeForm()
        {
            bClose.Enabled = false;
        }

        private void translationAgent1_LanguageChanged(object sender, EventArgs e)
        {
            Translate();
        }

        /// <summary>
        /// Each tooltip text falls back to its current value when the translation manager has no
        /// entry. The method runs again on every language change.
        /// </summary>
        private void Translate()
        {
            onLineActivationtoolTipText = Isv738.Controls.TranslationManager.GetString(_secName, "onLineActivationtoolTipText", onLineActivationtoolTipText);
            onLineActivationtoolTip.SetToolTip(bTryActivate, onLineActivationtoolTipText);

            bClosetoolTipText = Isv738.Controls.TranslationManager.GetString(_secName, "bClosetoolTipText", bClosetoolTipText);
            bClosetoolTip.SetToolTip(bClose, bClosetoolTipText);

            bGetLictoolTipText = Isv738.Controls.TranslationManager.GetString(_secName, "bGetLictoolTipText", bGetLictoolTipText);
            bGetLictooltip.SetToolTip(licLink, bGetLictoolTipText);

            bMoreInfotoolTipText = Isv738.Controls.TranslationManager.GetString(_secName, "bMoreInfotoolTipText", bMoreInfotoolTipText);
            bMoreInfotoolTip.SetToolTip(Next_button, bMoreInfotoolTipText);

            MessageAlreadyActivated = Isv738.Controls.TranslationManager.GetString(@"DesktopMessages", "MessageAlreadyActivated", MessageAlreadyActivated);
        }
        private void onLineActivation_Click(object sender, EventArgs e)
        {
            // The form closes only when online activation succeeds. On failure the form stays open
            // and Action stays None.
            if (ActivationMaker.TryActivateOnline(licenseID.Text, ActivationMaker.InstallCode))
            {
                Action = ActionList.NeedStartProgram;
                Close();
            }
        }

        private void licLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Leaves the form open and Action unchanged.
            ActivationMaker.GetLicNumber();
        }
        private void Next_button_Click(object sender, EventArgs e)
        {
            // Makes the manager replace this form with the full form and copy the licence ID into
            // it.
            Action = ActionList.NeedFullView;
            Close();
        }
        /// <summary>
        /// The trial button also has DialogResult.OK, so the dialog closes even without the Close
        /// call.
        /// </summary>
        private void bClose_Click(object sender, EventArgs e)
        {
            Action = ActionList.NeedStartProgram;
            Close();
        }

        public ActionList ShowActivationDialog()
        {
            // ShowDialog blocks until the form closes. FormClosing has already run by then, so
            // Action is never None when it is returned.
            ShowDialog();
            return Action;
        }

        private void ActivationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Action == ActionList.None)
            {
                Action = ActionList.NeedCancel;
            }
        }

        /// <summary>
        /// components owns the tooltips and the translation agent, so they are disposed along with
        /// the form.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationForm));
            this.trialGroupBox = new System.Windows.Forms.GroupBox();
            this.bClose = new System.Windows.Forms.Button();
            this.dayLabel = new System.Windows.Forms.Label();
            this.lDaysLeftCounter = new System.Windows.Forms.Label();
            this.DaysLeftInfo = new System.Windows.Forms.Label();
            this.onLineActivationtoolTip = new System.Windows.Forms.ToolTip(this.components);
            this.bClosetoolTip = new System.Windows.Forms.ToolTip(this.components);
            this.bGetLictooltip = new System.Windows.Forms.ToolTip(this.components);
            this.regGroupBox = new System.Windows.Forms.GroupBox();
            this.Next_button = new System.Windows.Forms.Button();
            this.licenseID = new System.Windows.Forms.TextBox();
            this.bTryActivate = new System.Windows.Forms.Button();
            this.licLink = new System.Windows.Forms.LinkLabel();
            this.getLicLabel = new System.Windows.Forms.Label();
            this.lLicText = new System.Windows.Forms.Label();
            this.bMoreInfotoolTip = new System.Windows.Forms.ToolTip(this.components);
            this.translationAgent1 = new Isv738.Controls.TranslationAgent(this.components);
            this.trialGroupBox.SuspendLayout();
            this.regGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // trialGroupBox
            // 
            this.trialGroupBox.Controls.Add(this.bClose);
            this.trialGroupBox.Controls.Add(this.dayLabel);
            this.trialGroupBox.Controls.Add(this.lDaysLeftCounter);
            this.trialGroupBox.Controls.Add(this.DaysLeftInfo);
            this.trialGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.trialGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.trialGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.trialGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.trialGroupBox.Location = new System.Drawing.Point(0, 0);
            this.trialGroupBox.Name = "trialGroupBox";
            this.trialGroupBox.Size = new System.Drawing.Size(458, 46);
            this.trialGroupBox.TabIndex = 2;
            this.trialGroupBox.TabStop = false;
            // 
            // bClose
            // 
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bClose.Location = new System.Drawing.Point(321, 12);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(130, 25);
            this.bClose.TabIndex = 7;
            this.bClose.Text = "Run in trial mode";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // dayLabel
            // 
            this.dayLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dayLabel.Location = new System.Drawing.Point(144, 19);
            this.dayLabel.Name = "dayLabel";
            this.dayLabel.Size = new System.Drawing.Size(45, 13);
            this.dayLabel.TabIndex = 7;
            this.dayLabel.Text = "day(s)";
            this.dayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lDaysLeftCounter
            // 
            this.lDaysLeftCounter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lDaysLeftCounter.ForeColor = System.Drawing.Color.Red;
            this.lDaysLeftCounter.Location = new System.Drawing.Point(120, 14);
            this.lDaysLeftCounter.Name = "lDaysLeftCounter";
            this.lDaysLeftCounter.Size = new System.Drawing.Size(27, 24);
            this.lDaysLeftCounter.TabIndex = 2;
            this.lDaysLeftCounter.Text = "30";
            // 
            // DaysLeftInfo
            // 
            this.DaysLeftInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.DaysLeftInfo.Location = new System.Drawing.Point(6, 19);
            this.DaysLeftInfo.Margin = new System.Windows.Forms.Padding(0);
            this.DaysLeftInfo.Name = "DaysLeftInfo";
            this.DaysLeftInfo.Size = new System.Drawing.Size(115, 13);
            this.DaysLeftInfo.TabIndex = 8;
            this.DaysLeftInfo.Text = "Your free trial ends in";
            this.DaysLeftInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // regGroupBox
            // 
            this.regGroupBox.Controls.Add(this.Next_button);
            this.regGroupBox.Controls.Add(this.licenseID);
            this.regGroupBox.Controls.Add(this.bTryActivate);
            this.regGroupBox.Controls.Add(this.licLink);
            this.regGroupBox.Controls.Add(this.getLicLabel);
            this.regGroupBox.Controls.Add(this.lLicText);
            this.regGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.regGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.regGroupBox.Location = new System.Drawing.Point(0, 46);
            this.regGroupBox.Name = "regGroupBox";
            this.regGroupBox.Size = new System.Drawing.Size(458, 110);
            this.regGroupBox.TabIndex = 15;
            this.regGroupBox.TabStop = false;
            // 
            // Next_button
            // 
            this.Next_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Next_button.Location = new System.Drawing.Point(8, 80);
            this.Next_button.Name = "Next_button";
            this.Next_button.Size = new System.Drawing.Size(24, 24);
            this.Next_button.TabIndex = 21;
            this.Next_button.Text = ">>";
            this.Next_button.UseVisualStyleBackColor = true;
            this.Next_button.Click += new System.EventHandler(this.Next_button_Click);
            // 
            // licenseID
            // 
            this.licenseID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.licenseID.Location = new System.Drawing.Point(8, 34);
            this.licenseID.Name = "licenseID";
            this.licenseID.Size = new System.Drawing.Size(444, 20);
            this.licenseID.TabIndex = 19;
            // 
            // bTryActivate
            // 
            this.bTryActivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bTryActivate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bTryActivate.Location = new System.Drawing.Point(321, 80);
            this.bTryActivate.Name = "bTryActivate";
            this.bTryActivate.Size = new System.Drawing.Size(130, 25);
            this.bTryActivate.TabIndex = 18;
            this.bTryActivate.Text = "Activate";
            this.bTryActivate.UseVisualStyleBackColor = true;
            this.bTryActivate.Click += new System.EventHandler(this.onLineActivation_Click);
            // 
            // licLink
            // 
            this.licLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.licLink.Location = new System.Drawing.Point(95, 57);
            this.licLink.Name = "licLink";
            this.licLink.Size = new System.Drawing.Size(87, 14);
            this.licLink.TabIndex = 17;
            this.licLink.TabStop = true;
            this.licLink.Text = "Purchase here.";
            this.licLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.licLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.licLink_LinkClicked);
            // 
            // getLicLabel
            // 
            this.getLicLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.getLicLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.getLicLabel.Location = new System.Drawing.Point(6, 57);
            this.getLicLabel.Name = "getLicLabel";
            this.getLicLabel.Size = new System.Drawing.Size(91, 14);
            this.getLicLabel.TabIndex = 16;
            this.getLicLabel.Text = "No license code?";
            this.getLicLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lLicText
            // 
            this.lLicText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lLicText.Location = new System.Drawing.Point(5, 16);
            this.lLicText.Name = "lLicText";
            this.lLicText.Size = new System.Drawing.Size(278, 18);
            this.lLicText.TabIndex = 15;
            this.lLicText.Text = "Enter license code :";
            // 
            // translationAgent1
            // 
            this.translationAgent1.ControlsHolder = this;
            this.translationAgent1.LanguageChanged += new System.EventHandler(this.translationAgent1_LanguageChanged);
            // 
            // ActivationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 159);
            this.Controls.Add(this.regGroupBox);
            this.Controls.Add(this.trialGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please, activate DIGEST.desktop";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ActivationForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ActivationForm_FormClosing);
            this.trialGroupBox.ResumeLayout(false);
            this.regGroupBox.ResumeLayout(false);
            this.regGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
