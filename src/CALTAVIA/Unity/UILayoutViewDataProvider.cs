/*
 * Wraps a list of row data for a layout view and answers per-index questions about level, folding,
 * activity, selection, disabling, deletion and finishing. Each query returns the item's own flag
 * only when the matching option bit is set and the item implements the matching interface;
 * otherwise it returns a neutral default such as 0, false or true. Every mutator that actually
 * changes a flag sets the shared changed field, which DataChanged returns and clears in one call.
 * Folding is tracked by a per-item counter of folded ancestors, which is rebuilt from the items'
 * Folding flags whenever a list is assigned. A subclass keeps one pending finishing index and one
 * inactive index in fields and asks a Lua function whether items are finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALTAVIA;
using LuaInterface;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class UILayoutViewDataProvider
	{
		/// <summary>
		/// Bit flags tested by IsFeatureEnabled; subclasses may override that test instead of
		/// changing this value.
		/// </summary>
		protected UILayoutViewOption option;

		protected IList list;

		/// <summary>
		/// Set by every mutator that changes a flag, and cleared only by DataChanged.
		/// </summary>
		protected bool changed;

		/// <summary>
		/// Applied on every indexer read, so each `is`/`as` pair below runs it twice.
		/// </summary>
		protected Func<object, object> mapper;
		/// <summary>
		/// Only stored by SetLineLimit and enumerated by GetLineLimit.
		/// </summary>
		protected List<int> lineLimit;

		/// <summary>
		/// With no list, Count is 0 and every query returns its default until Set is called.
		/// </summary>
		public UILayoutViewDataProvider(UILayoutViewOption option = UILayoutViewOption.None)
		{
			this.option = option;
		}

		public UILayoutViewDataProvider(IList list, UILayoutViewOption option = UILayoutViewOption.None)
		{
			this.list = list;
			this.option = option;
			InitFoldStatus();
		}

        //lua 传进来的表，key是数字，转换成列表
        public UILayoutViewDataProvider(LuaTable luaTable, UILayoutViewOption option = UILayoutViewOption.None)
        {
            // A null table leaves list null, so Count is 0.
            if (luaTable != null)
            {
                List<object> tmp = new List<object>();
                // Values are appended in the order Keys enumerates them, and entries with a null
                // key are skipped.
                foreach (var key in luaTable.Keys)
                {
                    if (key != null) tmp.Add(luaTable[key]);
                }

                list = tmp;
            }
            
            this.option = option;
            InitFoldStatus();
        }

		public void Set(IList list)
		{
			this.list = list;
			// Fold counters are rebuilt for the new list, but changed is not set.
			InitFoldStatus();
		}

		public void SetLineLimit(List<int> limit)
		{
			this.lineLimit = limit;
		}

		public IEnumerator<int> GetLineLimit()
		{
			// Creates an empty list so the returned enumerator is never null.
			if (lineLimit == null)
			{
				lineLimit = new List<int>();
			}
			return lineLimit.GetEnumerator();
		}

		public int Count
		{
			get
			{
				return list == null ? 0 : list.Count;
			}
		}

		public object this[int index]
		{
			get
			{
				// Out-of-range indexes and a missing list return null instead of throwing.
				if (list != null && index >= 0 && index < list.Count)
				{
					if (mapper == null) return list[index];
					else return mapper(list[index]);
				}
				else return null;
			}
		}

		public virtual bool IsFeatureEnabled(UILayoutViewOption op)
		{
			// True if any bit of op is set in option; e.g. option = Foldable|Selectable and op =
			// Foldable gives true, and op = None gives false.
			return (option & op) != 0;
		}

		/// <summary>
		/// Reading the flag consumes it, so only the first caller after a change sees true.
		/// </summary>
		public bool DataChanged()
		{
			var ret = changed;
			changed = false;
			return ret;
		}

		/// <summary>
		/// Returns this so the call can be chained after construction.
		/// </summary>
		public UILayoutViewDataProvider SetDataMapper(Func<object, object> mapper)
		{
			this.mapper = mapper;
			return this;
		}

		// 不活跃数据操作
		public virtual bool IsActive(int index)
		{
			if (IsFeatureEnabled(UILayoutViewOption.InactivityItem) && index >= 0 && index < Count && this[index] is IUILayoutViewDataWithInactivity)
			{
				return (this[index] as IUILayoutViewDataWithInactivity).Active;
			}
			else return true;
		}

		public virtual void SetActive(int index, bool active)
		{
			if (IsFeatureEnabled(UILayoutViewOption.InactivityItem) && index >= 0 && index < Count && this[index] is IUILayoutViewDataWithInactivity)
			{
				var data = this[index] as IUILayoutViewDataWithInactivity;
				if (data.Active != active)
				{
					data.Active = active;
					changed = true;
				}
			}
		}

		// level 数据操作
		public int Level(int index)
		{
			if (IsFeatureEnabled(UILayoutViewOption.MultiLevel) && index >= 0 && index < Count && this[index] is IUILayoutViewDataWithLevel)
			{
				return (this[index] as IUILayoutViewDataWithLevel).Level;
			}
			else return 0;
		}

		// fold 数据操作
		public bool IsFolding(int index)
		{
			if (IsFeatureEnabled(UILayoutViewOption.Foldable) && index >= 0 && index < Count && this[index] is IUILayoutViewDataFoldable)
			{
				return (this[index] as IUILayoutViewDataFoldable).Folding;
			}
			else return false;
		}

		/// <summary>
		/// Counts how many folded ancestors currently hide this item; 0 means no ancestor hides it.
		/// </summary>
		public int FoldedByUpperLevel(int index)
		{
			if (IsFeatureEnabled(UILayoutViewOption.Foldable) && index >= 0 && index < Count && this[index] is IUILayoutViewDataFoldable)
			{
				return (this[index] as IUILayoutViewDataFoldable).FoldedByUpperLevel;
			}
			else return 0;
		}

		public void ToggleFolding(int index, Action<int, bool> onChange = null)
		{
			SetFolding(index, !IsFolding(index), onChange);
		}

		public void SetFolding(int index, bool folding, Action<int, bool> onChange = null)
		{
			// Order matters: descendants' counters are updated before onChange runs, so the
			// callback already sees the new counts.
			if (IsFeatureEnabled(UILayoutViewOption.Foldable) && index >= 0 && index < Count && this[index] is IUILayoutViewDataFoldable)
			{
				var data = this[index] as IUILayoutViewDataFoldable;
				if (data.Folding != folding)
				{
					data.Folding = folding;

					SetFoldedFromIndex(index, folding);

					if (onChange != null) onChange(index, folding);

					// Without MultiUnfolded, unfolding one item folds the other items at its level
					// under the same parent.
					if (!folding && !IsFeatureEnabled(UILayoutViewOption.MultiUnfolded))
					{
						int foldSameLevel = Level(index);

						// try find upper level of data to fold.
						for (int j = index - 1; j >= 0; j--)
						{
							// The recursive SetFolding call folds, so it never re-enters this
							// unfold-only block.
							if (SetFoldSameLevelToIndex(j, foldSameLevel, onChange))
							{
								break;
							}
						}

						// try find lower level of data to fold.
						for (int j = index + 1; j < Count; j++)
						{
							if (SetFoldSameLevelToIndex(j, foldSameLevel, onChange))
							{
								break;
							}
						}
					}

					changed = true;
				}
			}
		}

		/// <summary>
		/// Returns true only when the item is above the given level, marking the edge of the
		/// sibling range.
		/// </summary>
		private bool SetFoldSameLevelToIndex(int index, int level, Action<int, bool> onChange = null)
		{
			var dataLevel = Level(index);

			if (level == dataLevel) SetFolding(index, true, onChange);
			else if (level > dataLevel) return true;

			return false;
		}

		/// <summary>
		/// The counter goes up on every fold and down on unfold, but never below 0.
		/// </summary>
		protected void SetFoldedByUpperLevel(int index, bool folded)
		{
			if (IsFeatureEnabled(UILayoutViewOption.Foldable) && index >= 0 && index < Count && this[index] is IUILayoutViewDataFoldable)
			{
				var data = this[index] as IUILayoutViewDataFoldable;

				if (folded)
				{
					data.FoldedByUpperLevel++;
					changed = true;
				}
				else if (data.FoldedByUpperLevel > 0)
				{
					data.FoldedByUpperLevel--;
					changed = true;
				}
			}
		}

		/// <summary>
		/// Descendants are the following contiguous items with a higher level. Every one is
		/// adjusted, including those under another folded item, so nested folds add up; e.g. levels
		/// [0,1,2] with 0 and 1 folded give item 2 a count of 2. With MultiLevel off, every Level
		/// is 0, so the loop stops at once.
		/// </summary>
		protected void SetFoldedFromIndex(int index, bool folded)
		{
			if (IsFeatureEnabled(UILayoutViewOption.Foldable) && index >= 0 && index < Count)
			{
				int thisLevel = Level(index);
				var cur = index + 1;
				while (cur < Count)
				{
					if (Level(cur) <= thisLevel) break;
					SetFoldedByUpperLevel(cur, folded);
					cur++;
				}
			}
		}

		// 由于 fold 功能可能已经被记录在数据中，init 该类型时将相应信息重置。
		protected void InitFoldStatus()
		{
			// Counters stored on items may hold values from an earlier provider, so they are
			// zeroed first and then rebuilt from each Folding flag.
			for (int i = 0; i < Count; i++)
			{
				if (this[i] is IUILayoutViewDataFoldable)
				{
					(this[i] as IUILayoutViewDataFoldable).FoldedByUpperLevel = 0;
				}
			}

			for (int i = 0; i < Count; i++)
			{
				if (IsFolding(i)) SetFoldedFromIndex(i, true);
			}
		}


		// 可选择的数据操作
		public virtual bool IsSelectable(int index)
		{
			// Items without the selectable interface count as selectable, but disabled ones do
			// not.
			if (IsFeatureEnabled(UILayoutViewOption.Selectable) && index >= 0 && index < Count && !IsDisabled(index))
			{
				if (this[index] is IUILayoutViewDataSelectable) return (this[index] as IUILayoutViewDataSelectable).Selectable;
				else return true;
			}
			else return false;
		}

		public virtual bool IsSelected(int index)
		{
			if (IsFeatureEnabled(UILayoutViewOption.Selectable) && index >= 0 && index < Count && this[index] is IUILayoutViewDataSelectable)
			{
				return (this[index] as IUILayoutViewDataSelectable).Selected;
			}
			else return false;
		}

		public virtual void SetSelected(int index, bool selected, Action<int, bool> onChange = null)
		{
			if (IsFeatureEnabled(UILayoutViewOption.Selectable) && index >= 0 && index < Count && this[index] is IUILayoutViewDataSelectable)
			{
				bool isMultiSelectable = IsFeatureEnabled(UILayoutViewOption.MultiSelectable);
				var data = this[index] as IUILayoutViewDataSelectable;

				if (data.Selectable && data.Selected != selected)
				{
					// release prev select.
					if (selected && !isMultiSelectable)
					{
						for (int j = 0; j < Count; j++)
						{
							if (j == index) continue;
							SetSelected(j, false, onChange);
						}
					}

					data.Selected = selected;

					if (onChange != null) onChange(index, selected);
					changed = true;
				}
			}
		}

		public bool IsDisabled(int index)
		{
			if (IsFeatureEnabled(UILayoutViewOption.DisabledItem) && index >= 0 && index < Count && this[index] is IUILayoutViewDataDisable)
			{
				return (this[index] as IUILayoutViewDataDisable).Disabled;
			}
			else return false;
		}

		public void SetDisabled(int index, bool disable)
		{
			if (IsFeatureEnabled(UILayoutViewOption.DisabledItem) && index >= 0 && index < Count && this[index] is IUILayoutViewDataDisable)
			{
				bool disabled = (this[index] as IUILayoutViewDataDisable).Disabled;
				if (disabled != disable)
				{
					(this[index] as IUILayoutViewDataDisable).Disabled = disable;
					changed = true;
				}
			}
		}

		// Fake delete 
		public void Delete(int index)
		{
			// Only flags the item; it stays in the list and Count is unchanged.
			if (IsFeatureEnabled(UILayoutViewOption.Deletable)&& index >= 0 && index < Count && this[index] is IUILayoutViewDataDeletable)
			{
				if (!(this[index] as IUILayoutViewDataDeletable).Deleted)
				{
					(this[index] as IUILayoutViewDataDeletable).Deleted = true;
					changed = true;
				}
			}
		}

		public bool IsDeleted(int index)
		{
			if (IsFeatureEnabled(UILayoutViewOption.Deletable) && index >= 0 && index < Count && this[index] is IUILayoutViewDataDeletable)
			{
				return (this[index] as IUILayoutViewDataDeletable).Deleted;
			}
			else return false;
		}

		public virtual void Finish(int index)
		{
			if (IsFeatureEnabled(UILayoutViewOption.Finishable) && index >= 0 && index < Count && this[index] is IUILayoutViewDataFinishable)
			{
				if(!(this[index] as IUILayoutViewDataFinishable).Finished)
				{
					(this[index] as IUILayoutViewDataFinishable).Finished = true;
					changed = true;
				}
			}
		}

		public virtual bool IsFinished(int index)
		{
			if (IsFeatureEnabled(UILayoutViewOption.Finishable) && index >= 0 && index < Count && this[index] is IUILayoutViewDataFinishable)
			{
				return (this[index] as IUILayoutViewDataFinishable).Finished;
			}
			else return false;
		}



	}

    /// <summary>
    /// Forces Finishable and InactivityItem on, and keeps the finish state in fields rather than on
    /// the items.
    /// </summary>
    public class UILayoutViewFinishableDataProvider : UILayoutViewDataProvider
	{
		private LuaFunction finishFunc;

		public UILayoutViewFinishableDataProvider(IList list, UILayoutViewOption option = UILayoutViewOption.None) : base(list, option)
		{
		}

		public UILayoutViewFinishableDataProvider(UILayoutViewOption option = UILayoutViewOption.None) : base(option)
		{
		}

        public UILayoutViewFinishableDataProvider(LuaTable luaTable, LuaFunction finishFunc, UILayoutViewOption option = UILayoutViewOption.None) : base(luaTable,option)
        {
            this.finishFunc = finishFunc;
        }

        public override bool IsFeatureEnabled(UILayoutViewOption op)
		{
			if (op == UILayoutViewOption.Finishable || op == UILayoutViewOption.InactivityItem) return true;
			return base.IsFeatureEnabled(op);
		}

		/// <summary>
		/// -1 means no item is pending; Finish sets it and SetDataActuallyFinished resets both
		/// fields.
		/// </summary>
		int finishingIndex = -1;
		int inactiveIndex = -1;

		public override void Finish(int index)
		{
			// The base method is not called, so the items' own Finished flags are not written.
			inactiveIndex = -1;
			if (index >= 0 && index < Count)
			{
				if (!IsFinished(index) && index != finishingIndex)
				{
					finishingIndex = index;
					changed = true;
				}

			}
		}

		public override bool IsFinished(int index)
		{
			if (index >= 0 && index < Count)
			{
				// Passes the raw list element to the Lua check, without the mapper.
				return index == finishingIndex || IsFinished(index, list[index]);
			}
			else return false;
		}

		//当完成动态结束后， 会将inactiveIndex修改为-1,因此该接口表现并不是时刻和配置保持一致
		public override bool IsActive(int index)
		{
			// The recorded inactive index reads as inactive whatever the item says.
			return (index != inactiveIndex) && base.IsActive(index);
		}

        public override void SetActive(int index, bool active)
        {
            if (!active)
            {
                // Only a deactivation is recorded; setting an item active does not clear
                // inactiveIndex.
                inactiveIndex = index;
            }
            base.SetActive(index, active);
        }


        public void SetDataActuallyFinished()
		{
			finishingIndex = -1;
			inactiveIndex = -1;
		}

		protected virtual bool IsFinished(int index, object data)
		{
			// With no Lua function, only the pending finishingIndex counts as finished.
			if (finishFunc != null)
			{
				return finishFunc.CallAndReturnBoolean(index, data);
			}
			else return false;
		}
	}
}
