/*
 * Keeps four check items in step with the requisition flags of the settings and with four paired
 * buttons. Each check item stores its paired button in its Tag, and ItemChanged copies a button's
 * state to the item tagged with it. Writing the view tests one flag per item. Reading the view
 * rebuilds the flags from scratch, with the source item standing for both source and authors.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar;
using Ralrilor.Digest;

namespace Ralrilor.Digest
{
	public class RequisitionsCheckBoxSync : BaseItemSync
	{
		CheckBoxItem _digest;
		CheckBoxItem _keywords;
		CheckBoxItem _entities;
		CheckBoxItem _source;
		List<CheckBoxItem> _items=new List<CheckBoxItem>();

		public RequisitionsCheckBoxSync(CheckBoxItem digest, CheckBoxItem keywords, CheckBoxItem entities, 
			CheckBoxItem source, ButtonItem digestButton, ButtonItem keywordsButton, ButtonItem entititesButton,
			ButtonItem sourceButton)
		{
			this._digest = digest;
			this._keywords = keywords;
			this._entities = entities;
			this._source = source;
			// The Tag pairing is what ItemChanged matches against: reference equality with the
			// changed button.
			_digest.Tag = digestButton;
			_keywords.Tag = keywordsButton;
			_entities.Tag = entititesButton;
			_source.Tag = sourceButton;
			_items.Add(_digest);
			_items.Add(_keywords);
			_items.Add(_entities);
			_items.Add(_source);
			foreach (CheckBoxItem item in _items)
			{
				item.CheckedChanged += StateChanged;
			}
		}

		/// <summary>
		/// обработчик события, возникающего при нажатии на кнопку
		/// </summary>
		void StateChanged(object sender, CheckBoxChangeEventArgs e)
		{
			OnChanged(sender); 
		}
		/// <summary>
		/// при синхронизации меняет состояние кнопки
		/// </summary>
		/// <param name="sender"></param>
		public override void ItemChanged(object sender)
		{
			foreach (CheckBoxItem item in _items)
			{
				// The sender must be one of the paired buttons; only the item whose tag is that
				// same object is updated.
				if (item.Tag==sender)
				{
					item.Checked =(sender as ButtonItem).Checked;
				}	
			}
		}
		public override void SetTextSettingsToView(TextProcessParams settings)
		{
			// Given Collection|Source flags, the digest and source items are checked and the
			// keywords and entities items are unchecked. The Authors flag alone checks nothing.
			SetChecked(settings.Requisitions, Requisitions.Collection, _digest);
			SetChecked(settings.Requisitions, Requisitions.Keywords, _keywords);
			SetChecked(settings.Requisitions, Requisitions.Entities, _entities);
			SetChecked(settings.Requisitions, Requisitions.Source, _source);
		}
		/// <summary>
		/// если реквизит в строке, то кнопка реквизита помечается как отмеченная
		/// </summary>
		void SetChecked(Requisitions reqCurrent, Requisitions requisition, CheckBoxItem item)
		{
			// An item is checked when its flag shares any bit with the current flags.
			if ((reqCurrent & requisition) != 0)
			{
				item.Checked = true;
				return;
			}
			item.Checked = false;
		}
		/// <summary>
		/// Формирует сруктуру отмеченных реквизитов
		/// </summary>
		public override void GetTextSettingsFromView(TextProcessParams settings)
		{
			// Clearing first ensures that an unchecked item removes its flag instead of keeping a
			// value from before.
			settings.Requisitions = 0;
			SetInSettings(settings, Requisitions.Collection, _digest);
			SetInSettings(settings, Requisitions.Keywords, _keywords);
			SetInSettings(settings, Requisitions.Entities, _entities);
			// The source item sets both Authors and Source, so checking it adds two flags.
			SetInSettings(settings, Requisitions.Authors, _source);
			SetInSettings(settings, Requisitions.Source, _source);
		}
		/// <summary>
		/// если кнопка отмечена, то в сруктуру добавляется соответствующий реквизит
		/// </summary>
		void SetInSettings(TextProcessParams settings, Requisitions requisition, CheckBoxItem item)
		{
			if (item.Checked)
			{
				settings.Requisitions |= requisition;
			}
		}
	}
}
