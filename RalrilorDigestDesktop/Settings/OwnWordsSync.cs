using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Ralrilor.Digest
{
	/// <summary>
	/// The base of the syncs of the user's own words: the ribbon button opens the words editor,
	/// and the words it accepts go into the settings.
	/// </summary>
	public abstract class OwnWordsSync : BaseItemSync
	{
		WordsForm _form;
		ButtonItem _button;
		IWin32Window _owner;
		List<WeightedWordItem> _words = new List<WeightedWordItem>();

		/// <summary>
		/// Creates the sync: <paramref name="button"/> opens <paramref name="form"/> over
		/// <paramref name="owner"/>.
		/// </summary>
		protected OwnWordsSync(WordsForm form, ButtonItem button, IWin32Window owner)
		{
			_form = form;
			_button = button;
			_owner = owner;
			_button.Click += Button_Click;
		}

		void Button_Click(object sender, EventArgs e)
		{
			_form.Text = _button.Text;
			_form.Words = _words;
			if (_form.ShowDialog(_owner) == DialogResult.OK)
			{
				_words = _form.Words;
				OnChanged(_button);
			}
		}

		/// <summary>
		/// The list of the settings this sync shows.
		/// </summary>
		protected abstract List<WeightedWordItem> GetWords(TextProcessParams settings);

		/// <summary>
		/// Puts the list into the settings.
		/// </summary>
		protected abstract void SetWords(TextProcessParams settings, List<WeightedWordItem> words);

		public override void GetTextSettingsFromView(TextProcessParams settings)
		{
			SetWords(settings, new List<WeightedWordItem>(_words));
		}

		public override void SetTextSettingsToView(TextProcessParams settings)
		{
			_words = new List<WeightedWordItem>(GetWords(settings));
		}
	}
}
