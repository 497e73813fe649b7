/*
 * Provides a rich text box that can never be edited, selected or tab-focused; focus it receives is
 * handed on elsewhere.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cyteno.Windows.Forms
{
	public class ReadOnlyRichTextBox : TransparentRichTextBox
	{
		protected override void OnGotFocus(EventArgs e)
		{
			this.Parent.Focus();
		}

		protected override void OnEnter(EventArgs e)
		{
			// Moves focus forward to the next tab-stop control, searching nested containers,
			// without wrapping to the first control.
			this.FindForm().SelectNextControl(this, true, true, true, false);
		}

		[DefaultValue(true)]
		public new bool ReadOnly
		{
			get { return true; }
			// Assignments are ignored, so the box stays read-only.
			set { }
		}

		[DefaultValue(false)]
		public new bool TabStop
		{
			get { return false; }
			set { }
		}

		public ReadOnlyRichTextBox()
			: base()
		{
			base.ReadOnly = true;
			base.TabStop = false;
			SetStyle(ControlStyles.Selectable, false);
		}
	}
}
