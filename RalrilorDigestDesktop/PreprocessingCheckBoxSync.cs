/*
 * Keeps two preprocessing check boxes and a TextProcessParams object in step, in both directions.
 * The constructor stores both boxes and hooks them to one shared handler, which forwards each
 * change to the base class through OnChanged. GetTextSettingsFromView copies the boxes' Checked
 * states into a settings object, and SetTextSettingsToView copies the settings back onto the
 * boxes.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Runtime.Remoting;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Synchronizes the preprocessing check boxes (DOS formatting and Unicode normalization)
    /// with the text processing settings.
    /// </summary>
    public class PreprocessingCheckBoxSync : BaseItemSync
    {
        CheckBoxItem _preprocessingDosFormattingCheckBox;
        CheckBoxItem _unicodeNormalizationCheckBox;
        
        /// <summary>
        /// Create the synchronizer for the given check box items
        /// </summary>
        /// <param name="preprocessingDosFormattingCheckBox"></param>
        /// <param name="unicodeNormalizationCheckBox"></param>
        public PreprocessingCheckBoxSync(CheckBoxItem preprocessingDosFormattingCheckBox,
            CheckBoxItem unicodeNormalizationCheckBox)
        {
            _preprocessingDosFormattingCheckBox = preprocessingDosFormattingCheckBox;
            _unicodeNormalizationCheckBox = unicodeNormalizationCheckBox;
            // Both boxes use the same handler, so a change to either one reaches OnChanged with
            // the box that changed as the sender.
            _unicodeNormalizationCheckBox.CheckedChanged += new CheckBoxChangeEventHandler(CheckBox_CheckedChanged);
            _preprocessingDosFormattingCheckBox.CheckedChanged += new CheckBoxChangeEventHandler(CheckBox_CheckedChanged);
        }

        void CheckBox_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            OnChanged(sender);
        }

        public override void GetTextSettingsFromView(TextProcessParams settings)
        {
            // Each flag maps straight to one box, so the settings end up matching exactly what the
            // view shows.
            settings.PreprocessDosFormatting = _preprocessingDosFormattingCheckBox.Checked;
            settings.PreprocessUnicodeNormalize = _unicodeNormalizationCheckBox.Checked;
        }

        public override void SetTextSettingsToView(TextProcessParams settings)
        {
            // Works in the reverse direction, pushing stored settings onto the boxes.
            _preprocessingDosFormattingCheckBox.Checked = settings.PreprocessDosFormatting;
            _unicodeNormalizationCheckBox.Checked = settings.PreprocessUnicodeNormalize;
        }


    }
}
