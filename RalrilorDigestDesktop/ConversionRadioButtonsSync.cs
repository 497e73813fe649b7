/*
 * Binds four check items to the four OCR converter selection values by storing each value in its
 * item's Tag. Reading the view writes the value of the first checked item into the settings.
 * Writing the view checks the item whose tag equals the stored value. Every check change is passed
 * on to the base class's OnChanged.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar;
using Ralrilor.Digest;

namespace Ralrilor.Digest
{
	class ConversionRadioButtonsSync: BaseItemSync
	{
		CheckBoxItem _prefferVector;
		CheckBoxItem _onlyVector;
		CheckBoxItem _prefferOCR;
		CheckBoxItem _onlyOCR;
		readonly List<CheckBoxItem> _items = new List<CheckBoxItem>();

		public ConversionRadioButtonsSync(CheckBoxItem prefferVector, CheckBoxItem onlyVector, CheckBoxItem prefferOCR, CheckBoxItem onlyOCR)
		{
			this._prefferVector = prefferVector;
			_prefferVector.Tag = TextProcessParams.OcrConverterSelectionParams.PDFAndScanned;
			this._onlyVector = onlyVector;
			_onlyVector.Tag = TextProcessParams.OcrConverterSelectionParams.PDFOnly;
			this._prefferOCR = prefferOCR;
			_prefferOCR.Tag = TextProcessParams.OcrConverterSelectionParams.ScannedAndPDF;
			this._onlyOCR = onlyOCR;
			_onlyOCR.Tag = TextProcessParams.OcrConverterSelectionParams.ScannedOnly;
			_items.Add(_prefferVector);
			_items.Add(_onlyVector);
			_items.Add(_prefferOCR);
			_items.Add(_onlyOCR);

			// One shared handler serves all four items; the sender identifies which item changed.
			foreach (CheckBoxItem item in _items)
			{
				item.CheckedChanged += item_CheckedChanged;
			}
		}


		void item_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
		{
			OnChanged(sender);
		}

		public override void GetTextSettingsFromView(TextProcessParams settings)
		{
			foreach (CheckBoxItem item in _items)
			{
				if (item.Checked)
				{
					// Items are tested in constructor order (prefer vector, only vector, prefer
					// OCR, only OCR), so if several are checked the earliest wins. If none is
					// checked, settings.Ocr keeps its previous value.
					settings.Ocr = (TextProcessParams.OcrConverterSelectionParams) item.Tag;
					break;
				}
			}
		}
		public override void SetTextSettingsToView(TextProcessParams settings)
		{
			foreach (CheckBoxItem item in _items)
			{
				// Only the matching item is set to checked; the others are not touched here, and
				// if no tag matches, nothing changes.
				if ((TextProcessParams.OcrConverterSelectionParams) (item.Tag) == settings.Ocr)
				{
					item.Checked = true;
					break;
				}
			}
		}
	}

}
