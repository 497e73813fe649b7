// Stand-in for the translation library (Isv738.Controls), which can't be had. This part is the
// component a form drops on itself to hear of language changes.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Isv738.Controls
{
    /// <summary>
    /// Passes TranslationManager.LanguageChanged on to its form while the component lives.
    /// </summary>
    public class TranslationAgent : Component
    {
        /// <summary>
        /// Raised when the current language changes.
        /// </summary>
        public event EventHandler LanguageChanged;

        /// <summary>
        /// Creates the agent inside the form's component container.
        /// </summary>
        public TranslationAgent(IContainer container)
        {
            container.Add(this);
            TranslationManager.LanguageChanged += TranslationManager_LanguageChanged;
        }

        /// <summary>
        /// The form or control the agent belongs to.
        /// </summary>
        public Control ControlsHolder { get; set; }

        /// <summary>
        /// Stops listening to the translation manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            TranslationManager.LanguageChanged -= TranslationManager_LanguageChanged;
            base.Dispose(disposing);
        }

        private void TranslationManager_LanguageChanged(object sender, EventArgs e)
        {
            EventHandler handler = LanguageChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
