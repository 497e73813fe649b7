using System;
using System.IO;
using System.Linq;
using DevComponents.DotNetBar;
using Ralrilor.Digest;
using Xunit;

namespace Desktop.Tests
{
	/// <summary>
	/// Templates saved, applied, renamed and removed through TemplatesManager and TemplatesSync.
	/// </summary>
	public class TemplatesTests
	{
		static TemplatesManager NewManager()
		{
			string dir = Path.Combine(Path.GetTempPath(), "TemplatesTests_" + Guid.NewGuid().ToString("N"));
			return new TemplatesManager(dir);
		}

		/// <summary>
		/// A template saved under a mixed-case name is found under that name at once, not only after
		/// a Refresh.
		/// </summary>
		[Fact]
		public void SavedTemplate_LoadsByItsName()
		{
			TemplatesManager manager = NewManager();
			manager.SaveSettingsAsTemplate("My", new TextProcessParams { AbsoluteDigestSize = 7 });

			Assert.True(manager.ContainName("My"));
			Assert.Equal(7, manager.LoadTemplate("My").AbsoluteDigestSize);
		}

		/// <summary>
		/// Applying a template shows its settings and makes it current; a change by hand then leaves
		/// no current template.
		/// </summary>
		[Fact]
		public void SetTemplate_ShowsSettings_HandChangeClearsIt()
		{
			TemplatesManager manager = NewManager();
			manager.SaveSettingsAsTemplate("plain", new TextProcessParams { PreprocessDosFormatting = false });
			var dos = new CheckBoxItem { Checked = true };
			var unicode = new CheckBoxItem { Checked = true };
			var syncManager = new SettingsSyncManager();
			syncManager.AddItem(new PreprocessingCheckBoxSync(dos, unicode));
			var sync = new TemplatesSync(manager, syncManager);
			string changedTo = "none";
			sync.TemplateChanged += (sender, args) => changedTo = args.Name;

			sync.SetTemplate("plain");
			Assert.False(dos.Checked);
			Assert.Equal("plain", sync.CurrentProfileTemplate);
			Assert.Equal("plain", changedTo);

			unicode.Checked = false;
			Assert.Null(sync.CurrentProfileTemplate);
			Assert.Null(changedTo);
		}

		/// <summary>
		/// A renamed template loads under its new name; after removing it and a Refresh only
		/// "default" and "last" are left.
		/// </summary>
		[Fact]
		public void RenameAndRemove_KeepDefaultAndLast()
		{
			TemplatesManager manager = NewManager();
			manager.SaveSettingsAsTemplate("last", new TextProcessParams());
			manager.SaveSettingsAsTemplate("work", new TextProcessParams { KeywordsCount = 3 });

			Assert.True(manager.RenameProfile("work", "Home"));
			Assert.Equal(3, manager.LoadTemplate("Home").KeywordsCount);
			Assert.True(manager.RemoveProfile("Home"));
			manager.Refresh();

			Assert.Equal(new[] { "default", "last" },
				manager.Templates.Select(t => t.FileNameWithoutExtention).ToArray());
		}
	}
}
