using System;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace Ralrilor.Digest
{
	/// <summary>
	/// Moves the digest size of the ribbon (relative or absolute, and the two sizes) to and from
	/// the settings. The size controls are enabled only while the digest is asked for, and only the
	/// size of the chosen kind.
	/// </summary>
	public class DigestSettingsSync : BaseItemSync
	{
		CheckBoxItem _relativeCheckBox;
		CheckBoxItem _absoluteCheckBox;
		IntegerInput _relativeSize;
		IntegerInput _absoluteSize;
		CheckBoxItem _digestCheckBox;

		/// <summary>
		/// Creates the sync for the two size kinds, their sizes and the digest requisition check box.
		/// </summary>
		public DigestSettingsSync(CheckBoxItem relativeCheckBox, CheckBoxItem absoluteCheckBox,
			IntegerInput relativeSize, IntegerInput absoluteSize, CheckBoxItem digestCheckBox)
		{
			_relativeCheckBox = relativeCheckBox;
			_absoluteCheckBox = absoluteCheckBox;
			_relativeSize = relativeSize;
			_absoluteSize = absoluteSize;
			_digestCheckBox = digestCheckBox;
			_relativeCheckBox.CheckedChanged += CheckBox_CheckedChanged;
			_absoluteCheckBox.CheckedChanged += CheckBox_CheckedChanged;
			_relativeSize.ValueChanged += Size_ValueChanged;
			_absoluteSize.ValueChanged += Size_ValueChanged;
			// The digest check box belongs to the requisitions; here it only enables the sizes.
			_digestCheckBox.CheckedChanged += DigestCheckBox_CheckedChanged;
			UpdateEnabled();
		}

		void CheckBox_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
		{
			UpdateEnabled();
			OnChanged(sender);
		}

		void Size_ValueChanged(object sender, EventArgs e)
		{
			OnChanged(sender);
		}

		void DigestCheckBox_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
		{
			UpdateEnabled();
		}

		/// <summary>
		/// Enables the size kinds while the digest is asked for, and the size of the chosen kind.
		/// </summary>
		void UpdateEnabled()
		{
			bool digest = _digestCheckBox.Checked;
			_relativeCheckBox.Enabled = digest;
			_absoluteCheckBox.Enabled = digest;
			_relativeSize.Enabled = digest && _relativeCheckBox.Checked;
			_absoluteSize.Enabled = digest && _absoluteCheckBox.Checked;
		}

		public override void GetTextSettingsFromView(TextProcessParams settings)
		{
			settings.DigestSizeMode = _absoluteCheckBox.Checked ? DigestSizeMode.Absolute : DigestSizeMode.Relative;
			settings.RelativeDigestSize = _relativeSize.Value;
			settings.AbsoluteDigestSize = _absoluteSize.Value;
		}

		public override void SetTextSettingsToView(TextProcessParams settings)
		{
			_relativeSize.Value = settings.RelativeDigestSize;
			_absoluteSize.Value = settings.AbsoluteDigestSize;
			_relativeCheckBox.Checked = settings.DigestSizeMode == DigestSizeMode.Relative;
			_absoluteCheckBox.Checked = settings.DigestSizeMode == DigestSizeMode.Absolute;
			UpdateEnabled();
		}
	}
}
