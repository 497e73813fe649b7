using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Ralrilor.Digest
{
	/// <summary>
	/// Moves the user's own keywords ("My keywords") to and from the settings.
	/// </summary>
	public class OwnKeywordsSync : OwnWordsSync
	{
		/// <summary>
		/// Creates the sync: <paramref name="button"/> opens <paramref name="form"/> over
		/// <paramref name="owner"/>.
		/// </summary>
		public OwnKeywordsSync(WordsForm form, ButtonItem button, IWin32Window owner)
			: base(form, button, owner)
		{
		}

		protected override List<WeightedWordItem> GetWords(TextProcessParams settings)
		{
			return settings.LocalKeywords;
		}

		protected override void SetWords(TextProcessParams settings, List<WeightedWordItem> words)
		{
			settings.LocalKeywords = words;
		}
	}
}
