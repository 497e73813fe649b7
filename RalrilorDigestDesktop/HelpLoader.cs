/*
 * Opens the help document, whose file name depends on the interface language, from the
 * executable's directory. A single lazily created instance is handed out under a lock. Failures
 * never escape: a missing file shows a help-not-found error, and any other failure to open it
 * shows a warning.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Ralrilor.Common;

namespace Ralrilor.Digest
{
	class HelpLoader
	{
		static HelpLoader _instance = null;
		static readonly object padlock = new object();
		
		private HelpLoader() {}

		public static HelpLoader Instance
		{
			get
			{
				lock (padlock)
				{
					if (_instance == null)
					{
						_instance = new HelpLoader();
					}
					return _instance;
				}
			}
		}
		 
		/// <summary>
		/// отображает файл подсказки через Adobe Reader
		/// </summary>
		public void ShowHelp(IWin32Window owner)
		{
			try
			{
				string path = Path.Combine(IOSync.ExeDirectory, LngAdvanced.Instance.Help);
				if (!File.Exists(path))
				{
					// FileNotFoundException derives from IOException, so a missing file lands in
					// the first handler rather than the general one.
					throw new FileNotFoundException(path);
				}
				Iveonik.Licensing.DesktopOpener.Open(path);
			}
			catch (IOException)
			{
				MessageBox.Show(owner, UserMessages.HelpFileNotFound, UserMessages.Error, MessageBoxButtons.OK,
								MessageBoxIcon.Error );
			}
			catch(Exception)
			{
				// Any non-IO failure from the opener is reported as the reader-not-found warning.
				MessageBox.Show(owner, UserMessages.AcrobatNotFound, UserMessages.Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
	}
}
