using DevComponents.DotNetBar;
using DevComponents.Editors;
using Ralrilor.Digest;
using Xunit;

namespace Desktop.Tests
{
	/// <summary>
	/// The ribbon's settings controls reach the TextProcessParams through the sync classes.
	/// </summary>
	public class SettingsSyncTests
	{
		/// <summary>
		/// Unchecking the digest button reaches its check box, disables the digest size, drops the
		/// digest from the settings and is reported once as SettingsChanged.
		/// </summary>
		[Fact]
		public void DigestButton_ReachesCheckBoxAndSettings()
		{
			var buttons = new[] { new ButtonItem(), new ButtonItem(), new ButtonItem(), new ButtonItem() };
			var boxes = new[] { new CheckBoxItem(), new CheckBoxItem(), new CheckBoxItem(), new CheckBoxItem() };
			var relative = new CheckBoxItem();
			var relativeSize = new IntegerInput();
			var manager = new SettingsSyncManager();
			manager.AddItem(new RequisitionsCheckBoxSync(boxes[0], boxes[1], boxes[2], boxes[3],
				buttons[0], buttons[1], buttons[2], buttons[3]));
			manager.AddItem(new RequisitionsButtonsSync(buttons[0], buttons[1], buttons[2], buttons[3],
				boxes[0], boxes[1], boxes[2], boxes[3]));
			manager.AddItem(new DigestSettingsSync(relative, new CheckBoxItem(), relativeSize, new IntegerInput(), boxes[0]));
			manager.SetTextSettingsToView(new TextProcessParams());
			int changes = 0;
			manager.SettingsChanged += delegate { changes++; };

			buttons[0].Checked = false;

			var settings = new TextProcessParams();
			manager.GetTextSettingsFromView(settings);
			Assert.False(boxes[0].Checked);
			Assert.False(relativeSize.Enabled);
			Assert.Equal(Requisitions.None, settings.Requisitions & Requisitions.Digest);
			Assert.Equal(1, changes);
		}

		/// <summary>
		/// The digest size goes to the ribbon and back unchanged, and only the size of the chosen
		/// kind is enabled.
		/// </summary>
		[Fact]
		public void DigestSize_MovesBothWays()
		{
			var container = new ItemContainer();
			var relative = new CheckBoxItem { CheckBoxStyle = eCheckBoxStyle.RadioButton };
			var absolute = new CheckBoxItem { CheckBoxStyle = eCheckBoxStyle.RadioButton };
			container.SubItems.Add(relative);
			container.SubItems.Add(absolute);
			var relativeSize = new IntegerInput { MinValue = 1, MaxValue = 100 };
			var absoluteSize = new IntegerInput { MinValue = 1, MaxValue = 9999 };
			var sync = new DigestSettingsSync(relative, absolute, relativeSize, absoluteSize, new CheckBoxItem { Checked = true });

			sync.SetTextSettingsToView(new TextProcessParams
				{ DigestSizeMode = DigestSizeMode.Absolute, AbsoluteDigestSize = 5, RelativeDigestSize = 30 });
			var settings = new TextProcessParams();
			sync.GetTextSettingsFromView(settings);

			Assert.Equal(DigestSizeMode.Absolute, settings.DigestSizeMode);
			Assert.Equal(5, settings.AbsoluteDigestSize);
			Assert.Equal(30, settings.RelativeDigestSize);
			Assert.True(absoluteSize.Enabled);
			Assert.False(relativeSize.Enabled);
		}
	}
}
