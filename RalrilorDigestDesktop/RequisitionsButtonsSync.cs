using System.Collections.Generic;
using DevComponents.DotNetBar;
using Ralrilor.Digest;

namespace Ralrilor.Digest
{
	/// <summary>
	/// синхронизация вида checkButton и checkChooser, отображающих реквизиты в ленте настроек
	/// </summary>
	public class  RequisitionsButtonsSync : BaseItemSync
	{
		/// <summary>
		/// Keeps the ribbon buttons in step with their matching checkboxes; each button's Tag holds
		/// its paired checkbox.
		/// </summary>
		ButtonItem _digestButton;
		ButtonItem _keywordsButton;
		ButtonItem _entitiesButton;
		ButtonItem _sourceButton;

		List<ButtonItem> _items=new List<ButtonItem>();
			
		public RequisitionsButtonsSync(ButtonItem digestButton, ButtonItem keywordsButton, ButtonItem entititesButton, 
			ButtonItem sourceButton, CheckBoxItem digest, CheckBoxItem keywords, CheckBoxItem entities, CheckBoxItem source)
		{
			this._digestButton = digestButton;
			this._keywordsButton = keywordsButton;
			this._entitiesButton = entititesButton;
			this._sourceButton = sourceButton;
			_digestButton.Tag = digest;
			_keywordsButton.Tag = keywords;
			_entitiesButton.Tag = entities;
			_sourceButton.Tag = source;
			_items.Add(_digestButton);
			_items.Add(_keywordsButton);
			_items.Add(_entitiesButton);
			_items.Add(_sourceButton);

			foreach (ButtonItem item in _items)
			{
				item.CheckedChanged += StateChanged;
			}
		}
		/// <summary>
		/// обработчик события, возникающего при нажатии на кнопку
		/// </summary>
		void StateChanged(object sender, System.EventArgs e)
		{
			OnChanged(sender);
		}
		/// <summary>
		/// при синхронизации меняет состояние кнопки
		/// </summary>
		/// <param name="sender"></param>
		public override void ItemChanged(object sender)
		{
			foreach (ButtonItem item in _items)
			{
				// Matches by reference, so only the button paired with the changed checkbox takes
				// its state.
				if (item.Tag == sender)
				{
					 item.Checked = (sender as CheckBoxItem).Checked;
				}	
			}
		}
		public override void SetTextSettingsToView(TextProcessParams settings)
		{
			// Authors has no button of its own; only Source decides the source button here.
			SetChecked(settings.Requisitions, Requisitions.Collection, _digestButton);
			SetChecked(settings.Requisitions, Requisitions.Keywords, _keywordsButton);
			SetChecked(settings.Requisitions, Requisitions.Entities, _entitiesButton);
			SetChecked(settings.Requisitions, Requisitions.Source, _sourceButton);
		}
		/// <summary>
		/// если реквизит в строке, то кнопка реквизита помечается как отмеченная
		/// </summary>
		void SetChecked(Requisitions reqCurrent, Requisitions requisition, ButtonItem item)
		{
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
			// Flags are rebuilt from zero so unchecked items drop out.
			settings.Requisitions = 0;
			SetInSettings(settings, Requisitions.Collection, _digestButton);
			SetInSettings(settings, Requisitions.Keywords, _keywordsButton);
			SetInSettings(settings, Requisitions.Entities, _entitiesButton);
			// The source button stands for both Authors and Source, so checking it sets both
			// flags.
			SetInSettings(settings, Requisitions.Authors, _sourceButton);
			SetInSettings(settings, Requisitions.Source, _sourceButton);
		}
		/// <summary>
		/// если кнопка отмечена, то в сруктуру добавляется соответствующий реквизит
		/// </summary>
		void SetInSettings(TextProcessParams settings, Requisitions requisition, ButtonItem item)
		{
			if (item.Checked)
			{
				settings.Requisitions |= requisition;
			}
		}		
	}
}
