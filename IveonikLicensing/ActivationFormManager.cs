/*
 * Runs a loop of modal activation windows for a product, switching between a brief form and a full
 * form until one of them asks to cancel or to start the program. Each pass shows the current
 * window, carries the license ID entered there into the next window, and maps the chosen action to
 * a dialog result.
 */
using System;
using System.Windows.Forms;
using Ralrilor.Common;
using Ralrilor.Digest;

namespace Iveonik.Licensing
{
    public class ActivationFormManager
    {
        private readonly Product _product;
        /// <summary>
        /// Window shown on the next pass; it is replaced by a fresh form whenever the requested
        /// view changes.
        /// </summary>
        private IActivationForm _currentWindow;

        public ActivationFormManager(Product product)
        {
            _product = product;
            InitializeActivation();
        }

        private void InitializeActivation()
        {
            _currentWindow = new ActivationForm(_product);
        }

        public DialogResult ShowDialog()
        {
            ActionList action;
            do
            {
                action = _currentWindow.ShowActivationDialog();
                // The license ID is read before the window is replaced so that the value survives
                // the switch.
                string licID = _currentWindow.LicenseID;
                switch (action)
                {
                    case ActionList.NeedCancel:
                        return DialogResult.Cancel;

                    case ActionList.NeedBriefView:
                        _currentWindow = new ActivationForm(_product);
                        _currentWindow.LicenseID = licID;
                        break;

                    case ActionList.NeedStartProgram:
                        return DialogResult.OK;

                    case ActionList.NeedFullView:
                        _currentWindow = new ActivationFullForm(_product);
                        _currentWindow.LicenseID = licID;
                        break;

                    default:
                        // Any action other than the four handled ones ends the loop with an
                        // exception.
                        throw new Exception("This action is not implemented: " + action);
                }
            } while (action != ActionList.NeedCancel);

            return DialogResult.Cancel;
        }
    }
}
