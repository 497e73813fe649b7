/*
 * Runs a modal dialog where the user enters license and activation codes or keeps the trial, and
 * reports the choice as an ActionList value. Load fills the day counter and installation code from
 * ActivationMaker. Each button stores an Action and closes, FormClosing turns a still-unset Action
 * into NeedCancel, and ShowActivationDialog returns it.
 */
using System;
using System.Web;
using System.Drawing;
using System.Windows.Forms;
using CommonUtils;
using Isv738.Controls;
using Ralrilor.Common;
using Ralrilor.Digest;

namespace Iveonik.Licensing
{
	public partial class ActivationFullForm : Form, IActivationForm
	{
		/// <summary>
		/// Section under which Translate looks up this form's tooltip texts.
		/// </summary>
		private readonly string _secName = "Iveonik.Licensing.ActivationFullForm";
		
			
		private string bGotoSitetoolTipText = "Click here to get activation code on-line";
		private string bTryActivatetoolTipText = "Click here to activate program";
		private string bGetLictoolTipText = "Click here to get license number";
		private string bLesstoolTipText = "Back to on-line registration(recommended)";
		private string bClosetoolTipText = "Start program in trial mode";
		
		
		public ActivationFullForm(Product product)
		{
			InitializeComponent();
			// Replaces the designer caption with the product's name.
			this.Text = product.ProductName;
			Translate();
		}			
		public string LicenseID
		{
			get { return licenseID.Text; }
		    set { licenseID.Text = value;}
		}
		
		void ActivationFullForm_Load(object sender, EventArgs e)
		{
			if (StaticIcon != null)
			    this.Icon = StaticIcon;
			
			int daysLeft = ActivationMaker.DaysLeft;
			
			// Shows the count only inside 1..DaysForTry; with DaysForTry of 30, 12 shows "12"
			// while -3 or 45 show "0".
			lDaysLeftCounter.Text = (daysLeft > 0 && daysLeft <= ActivationMaker.DaysForTry) ? daysLeft.ToString() : "0";
			
			installID.Text = ActivationMaker.InstallCode;
			
			// A used-up trial disables the trial button, leaving activation or Back.
			if (daysLeft < 1)
			{
				ResizeForm();
			}
		}
		
		/// <summary>
		/// When set before Load, it replaces the designer icon.
		/// </summary>
		public static Icon StaticIcon;

		private ActionList  Action;
		void ResizeForm()
		{
			bClose.Enabled = false;
		}
		
		void licLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ActivationMaker.GetLicNumber();
		}
		
		void linkLabel1_LinkClicked_1(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ActivationMaker.GetActivationCodeOnLine(this.licenseID.Text,this.installID.Text);
		}
		
		void bTryActivate_Click(object sender, EventArgs e)
		{
			
			// Only a successful TryActivate closes the form; otherwise the dialog stays open for
			// another try.
			if (ActivationMaker.TryActivate(licenseID.Text, actID.Text))
			{
				Action = ActionList.NeedStartProgram ;
				Close();
			}
		}
		
		
#region translate
		void Translate()
		{
			// Each lookup passes the current text and stores the result back, so a later language
			// change passes the last translation rather than the English text.
			this.bGotoSitetoolTipText = TranslationManager.GetString(_secName, "bGotoSitetoolTipText", bGotoSitetoolTipText);			
			this.bGotoSitetoolTip.SetToolTip(this.actCodelink, this.bGotoSitetoolTipText);
			
			this.bTryActivatetoolTipText = TranslationManager.GetString(_secName, "bTryActivatetoolTipText", bTryActivatetoolTipText);
			this.bTryActivatetoolTip.SetToolTip(this.bTryActivate, this.bTryActivatetoolTipText);
			
			this.bGetLictoolTipText = TranslationManager.GetString(_secName, "bGetLictoolTipText", bGetLictoolTipText);
			this.bGetLictooltip.SetToolTip(this.licLink, this.bGetLictoolTipText);
			
			this.bLesstoolTipText = TranslationManager.GetString(_secName, "bLesstoolTipText", bLesstoolTipText);
			this.bLesstoolTip.SetToolTip(this.Back_button, this.bLesstoolTipText);
			
			this.bClosetoolTipText = TranslationManager.GetString(_secName, "bClosetoolTipText", this.bClosetoolTipText);
			this.bClosetoolTip.SetToolTip(this.bClose, this.bClosetoolTipText);
		}
		
		
		void translationAgent1_LanguageChanged(object sender, EventArgs e)
		{
			Translate();
		}		
#endregion
		
		
		void bClose_Click(object sender, EventArgs e)
		{
		   	Action = ActionList.NeedStartProgram;
		    Close();
		}
		
		void Back_button_Click(object sender, EventArgs e)
		{
			Action = ActionList.NeedBriefView;
			Close();
		}
		public ActionList ShowActivationDialog()
		{
			// Blocks until the form closes.
			ShowDialog();
			return Action;
		}
		
		void ActivationFullForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Covers closing without a button that set Action, such as via the title bar.
			if (Action == ActionList.None)
			{
				Action=ActionList.NeedCancel ;
			}
		}
	}
}
