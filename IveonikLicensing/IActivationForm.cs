/*
 * Declares the activation dialog contract, whose outcome is an ActionList value, and a
 * text-processing dialog contract that takes source items and parameters.
 */
namespace Ralrilor.Digest
{
    public enum ActionList
    {
        /// <summary>
        /// None is zero, so it is the default value of an uninitialised ActionList.
        /// </summary>
        None = 0,

        NeedCancel,
        NeedBriefView,
        NeedFullView,
        NeedStartProgram
    }

    public interface IActivationForm
    {
        string LicenseID { get; set; }

        ActionList ShowActivationDialog();
    }

    public interface ITextProcessingDialog
    {
        System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner, System.Collections.Generic.IEnumerable<BaseSourceItem> files, TextProcessParams textProcessingParams);

        TextProcessingResult TextProcessingResult { get; }
    }
}
