namespace Iveonik.Licensing
{
	partial class ActivationFullForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationFullForm));
			this.bGotoSitetoolTip = new System.Windows.Forms.ToolTip(this.components);
			this.bTryActivatetoolTip = new System.Windows.Forms.ToolTip(this.components);
			this.translationAgent1 = new Isv738.Controls.TranslationAgent(this.components);
			this.bGetLictooltip = new System.Windows.Forms.ToolTip(this.components);
			this.regGroupBox = new System.Windows.Forms.GroupBox();
			this.Back_button = new System.Windows.Forms.Button();
			this.installID = new System.Windows.Forms.TextBox();
			this.actID = new System.Windows.Forms.TextBox();
			this.licenseID = new System.Windows.Forms.TextBox();
			this.actCodelink = new System.Windows.Forms.LinkLabel();
			this.getActivationIDLabel = new System.Windows.Forms.Label();
			this.activationIDLabel = new System.Windows.Forms.Label();
			this.licLink = new System.Windows.Forms.LinkLabel();
			this.getLicLabel = new System.Windows.Forms.Label();
			this.lLicText = new System.Windows.Forms.Label();
			this.bTryActivate = new System.Windows.Forms.Button();
			this.computerIDLabel = new System.Windows.Forms.Label();
			this.trialGroupBox = new System.Windows.Forms.GroupBox();
			this.DaysLeftInfo = new System.Windows.Forms.Label();
			this.dayLabel = new System.Windows.Forms.Label();
			this.bClose = new System.Windows.Forms.Button();
			this.lDaysLeftCounter = new System.Windows.Forms.Label();
			this.bLesstoolTip = new System.Windows.Forms.ToolTip(this.components);
			this.bClosetoolTip = new System.Windows.Forms.ToolTip(this.components);
			this.regGroupBox.SuspendLayout();
			this.trialGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// translationAgent1
			// 
			this.translationAgent1.ControlsHolder = this;
			this.translationAgent1.LanguageChanged += new System.EventHandler(this.translationAgent1_LanguageChanged);
			// 
			// regGroupBox
			// 
			this.regGroupBox.Controls.Add(this.Back_button);
			this.regGroupBox.Controls.Add(this.installID);
			this.regGroupBox.Controls.Add(this.actID);
			this.regGroupBox.Controls.Add(this.licenseID);
			this.regGroupBox.Controls.Add(this.actCodelink);
			this.regGroupBox.Controls.Add(this.getActivationIDLabel);
			this.regGroupBox.Controls.Add(this.activationIDLabel);
			this.regGroupBox.Controls.Add(this.licLink);
			this.regGroupBox.Controls.Add(this.getLicLabel);
			this.regGroupBox.Controls.Add(this.lLicText);
			this.regGroupBox.Controls.Add(this.bTryActivate);
			this.regGroupBox.Controls.Add(this.computerIDLabel);
			this.regGroupBox.Location = new System.Drawing.Point(6, 55);
			this.regGroupBox.Name = "regGroupBox";
			this.regGroupBox.Size = new System.Drawing.Size(447, 221);
			this.regGroupBox.TabIndex = 35;
			this.regGroupBox.TabStop = false;
			// 
			// Back_button
			// 
			this.Back_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Back_button.Location = new System.Drawing.Point(9, 191);
			this.Back_button.Name = "Back_button";
			this.Back_button.Size = new System.Drawing.Size(24, 24);
			this.Back_button.TabIndex = 51;
			this.Back_button.Text = "<<";
			this.Back_button.UseVisualStyleBackColor = true;
			this.Back_button.Click += new System.EventHandler(this.Back_button_Click);
			// 
			// installID
			// 
			this.installID.Location = new System.Drawing.Point(9, 165);
			this.installID.Name = "installID";
			this.installID.ReadOnly = true;
			this.installID.Size = new System.Drawing.Size(432, 20);
			this.installID.TabIndex = 50;
			// 
			// actID
			// 
			this.actID.Location = new System.Drawing.Point(9, 103);
			this.actID.Name = "actID";
			this.actID.Size = new System.Drawing.Size(432, 20);
			this.actID.TabIndex = 49;
			// 
			// licenseID
			// 
			this.licenseID.Location = new System.Drawing.Point(8, 34);
			this.licenseID.Name = "licenseID";
			this.licenseID.Size = new System.Drawing.Size(432, 20);
			this.licenseID.TabIndex = 48;
			// 
			// actCodelink
			// 
			this.actCodelink.Location = new System.Drawing.Point(110, 126);
			this.actCodelink.Name = "actCodelink";
			this.actCodelink.Size = new System.Drawing.Size(75, 14);
			this.actCodelink.TabIndex = 47;
			this.actCodelink.TabStop = true;
			this.actCodelink.Text = "Get it here.";
			this.actCodelink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.actCodelink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
			// 
			// getActivationIDLabel
			// 
			this.getActivationIDLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.getActivationIDLabel.Location = new System.Drawing.Point(6, 126);
			this.getActivationIDLabel.Name = "getActivationIDLabel";
			this.getActivationIDLabel.Size = new System.Drawing.Size(112, 14);
			this.getActivationIDLabel.TabIndex = 46;
			this.getActivationIDLabel.Text = "No activation code? ";
			this.getActivationIDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// activationIDLabel
			// 
			this.activationIDLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.activationIDLabel.Location = new System.Drawing.Point(6, 85);
			this.activationIDLabel.Name = "activationIDLabel";
			this.activationIDLabel.Size = new System.Drawing.Size(338, 18);
			this.activationIDLabel.TabIndex = 45;
			this.activationIDLabel.Text = "Enter activation code :";
			// 
			// licLink
			// 
			this.licLink.Location = new System.Drawing.Point(95, 57);
			this.licLink.Name = "licLink";
			this.licLink.Size = new System.Drawing.Size(87, 14);
			this.licLink.TabIndex = 44;
			this.licLink.TabStop = true;
			this.licLink.Text = "Purchase here.";
			this.licLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.licLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.licLink_LinkClicked);
			// 
			// getLicLabel
			// 
			this.getLicLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.getLicLabel.Location = new System.Drawing.Point(6, 57);
			this.getLicLabel.Name = "getLicLabel";
			this.getLicLabel.Size = new System.Drawing.Size(91, 14);
			this.getLicLabel.TabIndex = 43;
			this.getLicLabel.Text = "No license code?";
			this.getLicLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lLicText
			// 
			this.lLicText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lLicText.Location = new System.Drawing.Point(5, 16);
			this.lLicText.Name = "lLicText";
			this.lLicText.Size = new System.Drawing.Size(165, 18);
			this.lLicText.TabIndex = 42;
			this.lLicText.Text = "Enter license code :";
			// 
			// bTryActivate
			// 
			this.bTryActivate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.bTryActivate.Location = new System.Drawing.Point(311, 191);
			this.bTryActivate.Name = "bTryActivate";
			this.bTryActivate.Size = new System.Drawing.Size(130, 25);
			this.bTryActivate.TabIndex = 40;
			this.bTryActivate.Text = "Activate";
			this.bTryActivate.UseVisualStyleBackColor = true;
			this.bTryActivate.Click += new System.EventHandler(this.bTryActivate_Click);
			// 
			// computerIDLabel
			// 
			this.computerIDLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.computerIDLabel.Location = new System.Drawing.Point(6, 149);
			this.computerIDLabel.Name = "computerIDLabel";
			this.computerIDLabel.Size = new System.Drawing.Size(509, 13);
			this.computerIDLabel.TabIndex = 39;
			this.computerIDLabel.Text = "Product installation code:";
			// 
			// trialGroupBox
			// 
			this.trialGroupBox.Controls.Add(this.DaysLeftInfo);
			this.trialGroupBox.Controls.Add(this.dayLabel);
			this.trialGroupBox.Controls.Add(this.bClose);
			this.trialGroupBox.Controls.Add(this.lDaysLeftCounter);
			this.trialGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.trialGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.trialGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.trialGroupBox.Location = new System.Drawing.Point(6, 3);
			this.trialGroupBox.Name = "trialGroupBox";
			this.trialGroupBox.Size = new System.Drawing.Size(447, 46);
			this.trialGroupBox.TabIndex = 36;
			this.trialGroupBox.TabStop = false;
			// 
			// DaysLeftInfo
			// 
			this.DaysLeftInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.DaysLeftInfo.Location = new System.Drawing.Point(6, 19);
			this.DaysLeftInfo.Name = "DaysLeftInfo";
			this.DaysLeftInfo.Size = new System.Drawing.Size(115, 13);
			this.DaysLeftInfo.TabIndex = 8;
			this.DaysLeftInfo.Text = "Your free trial ends in";
			this.DaysLeftInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			// bClose
			// 
			this.bClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.bClose.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bClose.Location = new System.Drawing.Point(311, 15);
			this.bClose.Name = "bClose";
			this.bClose.Size = new System.Drawing.Size(130, 25);
			this.bClose.TabIndex = 7;
			this.bClose.Text = "Run in trial mode";
			this.bClose.UseVisualStyleBackColor = true;
			this.bClose.Click += new System.EventHandler(this.bClose_Click);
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
			// ActivationFullForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(459, 281);
			this.Controls.Add(this.trialGroupBox);
			this.Controls.Add(this.regGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivationFullForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Please, activate DIGEST.desktop";
			this.Load += new System.EventHandler(this.ActivationFullForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ActivationFullForm_FormClosing);
			this.regGroupBox.ResumeLayout(false);
			this.regGroupBox.PerformLayout();
			this.trialGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ToolTip bGotoSitetoolTip;
		private System.Windows.Forms.ToolTip bTryActivatetoolTip;
		private Isv738.Controls.TranslationAgent translationAgent1;
		private System.Windows.Forms.ToolTip bGetLictooltip;
		private System.Windows.Forms.GroupBox regGroupBox;
		private System.Windows.Forms.TextBox installID;
		private System.Windows.Forms.TextBox actID;
		private System.Windows.Forms.TextBox licenseID;
		private System.Windows.Forms.LinkLabel actCodelink;
		private System.Windows.Forms.Label getActivationIDLabel;
		private System.Windows.Forms.Label activationIDLabel;
		private System.Windows.Forms.LinkLabel licLink;
		private System.Windows.Forms.Label getLicLabel;
		private System.Windows.Forms.Label lLicText;
		private System.Windows.Forms.Button bTryActivate;
		private System.Windows.Forms.Label computerIDLabel;
		private System.Windows.Forms.GroupBox trialGroupBox;
		private System.Windows.Forms.Label dayLabel;
		private System.Windows.Forms.Button bClose;
		private System.Windows.Forms.Label lDaysLeftCounter;
		private System.Windows.Forms.Button Back_button;
		
		private System.Windows.Forms.ToolTip bLesstoolTip;
		
		private System.Windows.Forms.ToolTip bClosetoolTip;

		private System.Windows.Forms.Label DaysLeftInfo;
	}
}
