using System;
using System.Collections.Generic;

namespace Ralrilor.Digest
{
	/// <summary>
	/// Joins the groups of settings controls of the ribbon: reads and shows the whole settings
	/// through every group, passes a change made in one group to the others (the requisition
	/// buttons and check boxes show the same flags) and reports it as SettingsChanged.
	/// </summary>
	public class SettingsSyncManager
	{
		List<BaseItemSync> _items = new List<BaseItemSync>();
		/// <summary>
		/// Set while a change is passed on, so the changes it causes in the other groups are not
		/// passed back.
		/// </summary>
		bool _passing;

		/// <summary>
		/// Raised after the user changes a setting in any group.
		/// </summary>
		public event EventHandler SettingsChanged;

		/// <summary>
		/// Adds a group of controls.
		/// </summary>
		public void AddItem(BaseItemSync item)
		{
			_items.Add(item);
			item.Changed += item_Changed;
		}

		/// <summary>
		/// Writes the state of every group into <paramref name="settings"/>, in the order the groups
		/// were added.
		/// </summary>
		public void GetTextSettingsFromView(TextProcessParams settings)
		{
			foreach (BaseItemSync item in _items)
			{
				item.GetTextSettingsFromView(settings);
			}
		}

		/// <summary>
		/// Shows <paramref name="settings"/> in every group.
		/// </summary>
		public void SetTextSettingsToView(TextProcessParams settings)
		{
			foreach (BaseItemSync item in _items)
			{
				item.SetTextSettingsToView(settings);
			}
		}

		void item_Changed(object sender, EventArgs e)
		{
			if (_passing)
			{
				return;
			}
			_passing = true;
			try
			{
				foreach (BaseItemSync item in _items)
				{
					item.ItemChanged(sender);
				}
			}
			finally
			{
				_passing = false;
			}
			OnSettingsChanged();
		}

		/// <summary>
		/// Raises SettingsChanged.
		/// </summary>
		protected virtual void OnSettingsChanged()
		{
			if (SettingsChanged != null)
			{
				SettingsChanged(this, EventArgs.Empty);
			}
		}
	}
}
