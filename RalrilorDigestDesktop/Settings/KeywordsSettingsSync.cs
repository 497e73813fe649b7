using System;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace Ralrilor.Digest
{
	/// <summary>
	/// Moves the keyword settings of the ribbon (set-expressions, auto-detected count and the
	/// count) to and from the settings. They are enabled only while keywords are asked for, the
	/// count only while it is not auto-detected.
	/// </summary>
	public class KeywordsSettingsSync : BaseItemSync
	{
		CheckBoxItem _detectSetExpressionsCheckBox;
		CheckBoxItem _autoCountCheckBox;
		IntegerInput _keywordsCount;
		CheckBoxItem _keywordsCheckBox;

		/// <summary>
		/// Creates the sync for the keyword settings and the keywords requisition check box.
		/// </summary>
		public KeywordsSettingsSync(CheckBoxItem detectSetExpressionsCheckBox, CheckBoxItem autoCountCheckBox,
			IntegerInput keywordsCount, CheckBoxItem keywordsCheckBox)
		{
			_detectSetExpressionsCheckBox = detectSetExpressionsCheckBox;
			_autoCountCheckBox = autoCountCheckBox;
			_keywordsCount = keywordsCount;
			_keywordsCheckBox = keywordsCheckBox;
			_detectSetExpressionsCheckBox.CheckedChanged += CheckBox_CheckedChanged;
			_autoCountCheckBox.CheckedChanged += CheckBox_CheckedChanged;
			_keywordsCount.ValueChanged += Count_ValueChanged;
			// The keywords check box belongs to the requisitions; here it only enables the settings.
			_keywordsCheckBox.CheckedChanged += KeywordsCheckBox_CheckedChanged;
			UpdateEnabled();
		}

		void CheckBox_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
		{
			UpdateEnabled();
			OnChanged(sender);
		}

		void Count_ValueChanged(object sender, EventArgs e)
		{
			OnChanged(sender);
		}

		void KeywordsCheckBox_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
		{
			UpdateEnabled();
		}

		/// <summary>
		/// Enables the settings while keywords are asked for, the count while it is not
		/// auto-detected.
		/// </summary>
		void UpdateEnabled()
		{
			bool keywords = _keywordsCheckBox.Checked;
			_detectSetExpressionsCheckBox.Enabled = keywords;
			_autoCountCheckBox.Enabled = keywords;
			_keywordsCount.Enabled = keywords && !_autoCountCheckBox.Checked;
		}

		public override void GetTextSettingsFromView(TextProcessParams settings)
		{
			settings.DetectSetExpressions = _detectSetExpressionsCheckBox.Checked;
			settings.AutoKeywordsCount = _autoCountCheckBox.Checked;
			settings.KeywordsCount = _keywordsCount.Value;
		}

		public override void SetTextSettingsToView(TextProcessParams settings)
		{
			_keywordsCount.Value = settings.KeywordsCount;
			_detectSetExpressionsCheckBox.Checked = settings.DetectSetExpressions;
			_autoCountCheckBox.Checked = settings.AutoKeywordsCount;
			UpdateEnabled();
		}
	}
}
