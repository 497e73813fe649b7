namespace Ralrilor.Digest.View
{
    /// <summary>
    /// A control that shows part of the processing settings and reads it back.
    /// </summary>
    public interface ITextSettings
    {
        /// <summary>
        /// Shows the settings' values.
        /// </summary>
        void SetTextSettingsToView(TextProcessParams param);

        /// <summary>
        /// Writes the shown values into the settings.
        /// </summary>
        void GetTextSettingsFromView(TextProcessParams param);
    }
}
