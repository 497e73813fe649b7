using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralrilor.Digest
{
	/// <summary>
	/// The editor of the user's own words (my keywords, my stop-words): one word per line.
	/// </summary>
	public class WordsForm : Form
	{
		TextBox _wordsTextBox;
		Button _okButton;
		Button _cancelButton;
		List<WeightedWordItem> _words = new List<WeightedWordItem>();

		/// <summary>
		/// Creates the editor with an empty list.
		/// </summary>
		public WordsForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The words shown, one per line. A word that was in the list given keeps its language and
		/// weight; a new word belongs to every language (the neutral one) with weight 1.
		/// </summary>
		public List<WeightedWordItem> Words
		{
			get
			{
				var words = new List<WeightedWordItem>();
				foreach (string line in _wordsTextBox.Lines)
				{
					string word = line.Trim();
					if (word.Length == 0)
					{
						continue;
					}
					WeightedWordItem item = _words.Find(delegate(WeightedWordItem w) { return w.Word == word; });
					words.Add(item ?? new WeightedWordItem(word, InvariantCultureInfo.Instance));
				}
				return words;
			}
			set
			{
				_words = new List<WeightedWordItem>(value);
				var lines = new List<string>();
				foreach (WeightedWordItem item in _words)
				{
					lines.Add(item.Word);
				}
				_wordsTextBox.Lines = lines.ToArray();
			}
		}

		void InitializeComponent()
		{
			_wordsTextBox = new TextBox();
			_okButton = new Button();
			_cancelButton = new Button();
			var buttonsPanel = new FlowLayoutPanel();
			SuspendLayout();

			_wordsTextBox.Multiline = true;
			_wordsTextBox.AcceptsReturn = true;
			_wordsTextBox.ScrollBars = ScrollBars.Vertical;
			_wordsTextBox.Dock = DockStyle.Fill;
			_wordsTextBox.Name = "wordsTextBox";

			_okButton.Text = "OK";
			_okButton.Name = "okButton";
			_okButton.DialogResult = DialogResult.OK;
			_cancelButton.Text = "Cancel";
			_cancelButton.Name = "cancelButton";
			_cancelButton.DialogResult = DialogResult.Cancel;

			buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
			buttonsPanel.Dock = DockStyle.Bottom;
			buttonsPanel.Height = 36;
			buttonsPanel.Controls.Add(_cancelButton);
			buttonsPanel.Controls.Add(_okButton);

			Controls.Add(_wordsTextBox);
			Controls.Add(buttonsPanel);
			CancelButton = _cancelButton;
			ClientSize = new System.Drawing.Size(300, 320);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "WordsForm";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
