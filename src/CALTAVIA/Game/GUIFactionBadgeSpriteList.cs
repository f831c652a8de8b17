/*
 * Lists badge sprite choices from config entries and keeps a single selection. Setup wraps each
 * non-null entry in a content object and hands them to the UIList. A click or Select marks one
 * content as Selected, asks the list to redraw and raises SelectionChange. SelectionId reports the
 * chosen entry's config id, or 0 when nothing is chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{


	public class GUIFactionBadgeSpriteList : GUIView
	{
		[SerializeField]
		UIList list;

		//数据
		List<GUIFactionBadgeSpriteListContent> listContents;
		ListProvider listProvider;

		//状态
		GUIFactionBadgeSpriteListContent selection;
		int selectionId;

		public event EventHandler SelectionChange;


		public GUIFactionBadgeSpriteList()
		{
			listContents = new List<GUIFactionBadgeSpriteListContent>();
			listProvider = new ListProvider();
		}

		public int SelectionId
		{
			get
			{
				int selectionId = 0;
				if (selection != null)
				{
					selectionId = selection.ConfId;
				}
				return selectionId;
			}
		}


		void Start()
		{
			ListEventListener onListEvents;
			onListEvents = new ListEventListener { onClickItem = OnClickListItem };
			if (list != null)
			{
				list.AddEventListener(onListEvents);
			}
		}

		public void Setup(IEnumerable<ConfFactionBadgeSprite> confSprites)
		{
			if (confSprites == null)
			{
				return;
			}
			// The current id is read before the contents are rebuilt so the same entry can be
			// selected again afterwards. The new content object differs from the old selection, so
			// the change is detected and SelectionChange fires.
			int selectionId = SelectionId;
			var enumerator = confSprites.GetEnumerator();
			if (enumerator == null)
			{
				return;
			}
			listContents.Clear();
			while (enumerator.MoveNext())
			{
				ConfFactionBadgeSprite confSprite = enumerator.Current;
				if (confSprite == null)
				{
					continue;
				}
				listContents.Add(new GUIFactionBadgeSpriteListContent
				{
					Conf = confSprite
				});
			}
			listProvider.Set(listContents);
			list.SetData(listProvider);
			Select(selectionId);
		}

		public void Select(int id)
		{
			int index = 0;
			if (!FindIndexForId(id, ref index))
			{
				return;
			}
			SelectIndex(index);
		}

		public void ResetPosition()
		{
		}

		protected virtual void OnSelectionChange(EventArgs e)
		{
			if (SelectionChange != null)
			{
				SelectionChange(this, e);
			}
		}

		void OnClickListItem(ListEvent e)
		{
			if (e == null)
			{
				return;
			}
			SelectIndex(e.index);
		}

		void SelectIndex(int index)
		{
			GUIFactionBadgeSpriteListContent item = CollectionUtils.GetItemEx(listContents, index);
			// Returns without an event when the index gives no item or the item is already
			// selected, so SelectionChange fires only on a real change.
			if (item == null || item == selection)
			{
				return;
			}
			if (selection != null)
			{
				selection.Selected = false;
			}
			item.Selected = true;
			selection = item;
			list.UpdateCurrentItems();
			this.OnSelectionChange(EventArgs.Empty);
		}

		/// <summary>
		/// Searches in order, so with duplicate ids the first match wins; index is left untouched
		/// when false is returned.
		/// </summary>
		bool FindIndexForId(int id, ref int index)
		{
			int count = listContents.Count;
			for (int i = 0; i < count; i++)
			{
				GUIFactionBadgeSpriteListContent content = listContents[i];
				if (content == null)
				{
					continue;
				}
				if (content.ConfId != id)
				{
					continue;
				}
				index = i;
				return true;
			}
			return false;
		}
	}
}
