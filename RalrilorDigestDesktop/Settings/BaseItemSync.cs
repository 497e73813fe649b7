using System;

namespace Ralrilor.Digest
{
	/// <summary>
	/// The base of a class that moves a group of ribbon controls to and from the text processing
	/// settings. A change the user makes in its controls is reported through Changed, so the
	/// SettingsSyncManager can pass it on to the other groups (ItemChanged).
	/// </summary>
	public abstract class BaseItemSync
	{
		/// <summary>
		/// Raised when the user changes a control of this group; the sender is that control.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Takes over a change made in a control of another group (the sender), when this group
		/// shows the same setting; nothing by default.
		/// </summary>
		public virtual void ItemChanged(object sender)
		{
		}

		/// <summary>
		/// Shows the settings in the controls of this group.
		/// </summary>
		public abstract void SetTextSettingsToView(TextProcessParams settings);

		/// <summary>
		/// Writes the state of the controls of this group into the settings.
		/// </summary>
		public abstract void GetTextSettingsFromView(TextProcessParams settings);

		/// <summary>
		/// Reports a change in the control <paramref name="sender"/>.
		/// </summary>
		protected virtual void OnChanged(object sender)
		{
			if (Changed != null)
			{
				Changed(sender, EventArgs.Empty);
			}
		}
	}
}
