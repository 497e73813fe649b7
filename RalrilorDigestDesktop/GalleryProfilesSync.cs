/*
 * Shows every template of the templates manager as a button in a ribbon gallery. Each button
 * carries the template's lookup name in its Tag and shows its display name cut to ten characters.
 * A click raises TemplateChanged with that lookup name. SetActiveProfile and GetActiveProfile use
 * the buttons' checked state to mark and read the current profile, and Translate rebuilds the
 * buttons while keeping that mark.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralrilor.Digest;
using Ralrilor.Digest.Properties;

namespace Ralrilor.Digest
{
	public class GalleryProfilesSync
	{
		public event TemplatesSync.TemplateEventHandler TemplateChanged;

		GalleryContainer _gallery;
		TemplatesManager _templateManager;
		/// <summary>
		/// Display names longer than this are shortened by CutName.
		/// </summary>
		int _maxNameLength = 10;

		public GalleryProfilesSync(GalleryContainer gallery, TemplatesManager templateManager)
		{
			this._gallery = gallery;
			this._templateManager = templateManager;
			Update();
		}
		/// <summary>
		/// создает иконку с наименованием профиля
		/// </summary>
		Image CreateProfileImage(string name, Color backColor, Size size)
		{
			// The bitmap is painted in the back colour first, and the name is then drawn over it
			// in white.
			var bmp = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);
			SetColor(bmp, backColor);
			Graphics g = Graphics.FromImage(bmp);
			var font = new Font("Arial", 10);
			Brush brush = new SolidBrush(Color.White);
			// The text box starts 10 pixels above the vertical middle and spans the full height
			// below that; for a 64×64 size the bounds are (3, 22, 61, 42).
			var bounds = new RectangleF(3, (size.Height/2) - 10, size.Width - 3, (size.Height/2) + 10);
			g.DrawString(name, font, brush, bounds);
			return bmp;
		}
		/// <summary>
		/// закрашивает иконку выбранным цветом
		/// </summary>
		void SetColor(Bitmap bmp, Color color)
		{
			Graphics g = Graphics.FromImage(bmp);
			Brush brush = new SolidBrush(color);
			g.FillRectangle(brush, 0, 0, bmp.Width, bmp.Height);
		}
		/// <summary>
		/// Обновляет коллекцию профилей
		/// </summary>
		public void Update()
		{
			// Rebuilding discards every old button, and with it any checked state; Translate
			// relies on restoring that state afterwards.
			_gallery.SubItems.Clear();
			foreach (TemplatesManager.Template template in _templateManager.Templates)
			{
				_gallery.SubItems.Add(CreateButton(template));
			}
		}
		/// <summary>
		/// создает кнопку профиля
		/// </summary>
		ButtonItem CreateButton(TemplatesManager.Template template)
		{
			// Icon choice compares the shortened display name case-insensitively; "last used" has
			// 9 characters and is never cut.
			string name = CutName(template.ToString());
			
			var button = new ButtonItem();
			button.ImagePosition = eImagePosition.Top;
			if (name.Equals("default", StringComparison.InvariantCultureIgnoreCase))
			{
				button.Image = Resources.profile_default;
			}
			else if (name.Equals("last used", StringComparison.InvariantCultureIgnoreCase))
			{
				button.Image = Resources.profile_last_used;
			}
			else
			{
				button.Image = Resources.user_profile_saved;
			}
			button.RibbonWordWrap = false;
			
			button.Text = name;
			// The tag holds the name templates are looked up by, not the translated text, so
			// SetActiveProfile and the click event work in any interface language.
			button.Tag = template.FileNameWithoutExtention;
			button.CanCustomize = false;
			button.Tooltip = template.ToString();
			button.Click += button_Click;
			return button;
		}
		string CutName(string name)
		{
			if (name.Length <= _maxNameLength)
			{
				return name;
			}
			// For "Quarterly report" (16 characters) this returns the first 9 characters plus
			// "...", i.e. "Quarterly...".
			return name.Substring(0, _maxNameLength - 1) + "...";
		}
		/// <summary>
		/// обработчик события, возникающего при нажатии на кнопку
		/// </summary>
		void button_Click(object sender, EventArgs e)
		{
			OnTemplateChanged(new TemplatesSync.TemplateEventArgs((string) ((sender as ButtonItem).Tag)));
		}
		/// <summary>
		/// переключает состояние отображения
		/// </summary>
		public void SetActiveProfile(string name)
		{
			// Every button is unchecked first, so a null or unknown name leaves no profile marked.
			foreach (ButtonItem item in _gallery.SubItems)
			{
				item.Checked = false;
			}
			if (name == null)
			{
				return;
			}
			foreach (ButtonItem item in _gallery.SubItems)
			{
				// Tags are compared ignoring case, and only the first match is checked.
				if (String.Compare((string) (item.Tag), name, true) == 0)
				{
					item.Checked = true;
					break;
				}
			}
		}
		/// <summary>
		/// Возвращает имя выбранного профиля
		/// </summary>
		public string GetActiveProfile()
		{
			foreach (ButtonItem item in _gallery.SubItems)
			{
				if (item.Checked)
				{
					// The first checked button wins, and null means no profile is marked.
					return (string) (item.Tag);
				}
			}
			return null;
		}
		/// <summary>
		/// перевод профилей
		/// </summary>
		public void Translate()
		{
			// The active name must be read before Update, because Update clears the buttons and
			// their checked state.
			string profile = GetActiveProfile();
			Update();
			SetActiveProfile(profile);
		}
		protected virtual void OnTemplateChanged(TemplatesSync.TemplateEventArgs args)
		{
			if (TemplateChanged != null)
			{
				TemplateChanged(this, args);
			}
		}
	}
}
