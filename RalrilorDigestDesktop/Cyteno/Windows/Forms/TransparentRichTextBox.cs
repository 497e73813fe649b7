/*
 * Provides a rich text box without scroll bars that does not paint its own background.
 */
using System.Windows.Forms;

namespace Cyteno.Windows.Forms
{
	public class TransparentRichTextBox : RichTextBox
	{
		public TransparentRichTextBox()
		{
			ScrollBars = RichTextBoxScrollBars.None;
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cParams = base.CreateParams;
				cParams.ExStyle |= 0x20;
				return cParams;
			}
		}

		/// <summary>
		/// Empty override skips background painting, so whatever lies underneath stays visible.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
	}
}
