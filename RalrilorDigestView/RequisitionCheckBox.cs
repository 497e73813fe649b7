using System.Windows.Forms;

namespace Ralrilor.Digest.View
{
    /// <summary>
    /// A check box standing for one part (or parts) of the result.
    /// </summary>
    public class RequisitionCheckBox : CheckBox
    {
        private Requisitions _requisition = Requisitions.Empty;

        /// <summary>
        /// The result flags the box turns on when checked.
        /// </summary>
        public Requisitions Requisition
        {
            get { return _requisition; }
            set { _requisition = value; }
        }
    }
}
