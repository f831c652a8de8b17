/*
 * Fixed-capacity store of struct values in which each slot is either in use or free. Add fills the
 * next free slot found from where the last search stopped, wrapping around. Remove and Find scan
 * from the start for the first in-use value a selector accepts. ToArray copies the in-use values
 * in slot order. The index field carries the search position from one Add to the next.
 */
using System;

namespace CALTAVIA
{
	public class Slots<T>
		where T : struct
	{
		private class Slot
		{
            public T Value { get; set; }
            public bool InUse { get; set; }

			public Slot()
			{
				Clear();
			}


			public Slot(T value)
			{
				Set(value);
			}


			public void Set(T value)
			{
				this.Value = value;
				InUse = true;
			}


			public void Clear()
			{
				Value = default(T);
				InUse = false;
			}
		}


		/// <summary>
		/// Every slot starts free. A capacity of 0 or less throws ArgumentException from InitArray.
		/// </summary>
		public Slots(int capacity)
		{
			InitArray(capacity);

			for(int i = 0; i < capacity; ++i)
				slots[i] = new Slot();
		}


		/// <summary>
		/// Every given item fills a slot in order. A null or empty array gives capacity 0 and so
		/// throws.
		/// </summary>
		public Slots(T[] items)
		{
			int capacity = items == null ? 0 : items.Length;
			InitArray(capacity);

			for(int i = 0; i < capacity; ++i)
				slots[i] = new Slot(items[i]);
		}


		private void InitArray(int capacity)
		{
			if(capacity <= 0)
				throw new System.ArgumentException("Invalid capacity.", "capacity");

			slots = new Slot[capacity];
			index = 0;
		}


		/// <summary>
		/// Returns false and stores nothing when all slots are in use.
		/// </summary>
		public bool Add(T item)
		{
			if(!TryGetNextAvailableSlot())
				return false;

			slots[index].Set(item);
			return true;
		}


		/// <summary>
		/// Clears only the first matching slot.
		/// </summary>
		public bool Remove(ISelector<T> selector)
		{
			int foundIndex = FindIndex(selector);
			if(foundIndex < 0)
				return false;

			slots[foundIndex].Clear();
			return true;
		}


		public void Clear()
		{
			for(int i = 0; i < slots.Length; ++i)
				slots[i].Clear();
		}


		/// <summary>
		/// Returns default(T) when no in-use slot matches.
		/// </summary>
		public T Find(ISelector<T> selector)
		{
			int foundIndex = FindIndex(selector);
			return foundIndex < 0 ? default(T) : slots[foundIndex].Value;
		}


		/// <summary>
		/// The first pass sizes the result; the second copies in-use values, keeping slot order.
		/// </summary>
		public T[] ToArray()
		{
			int count = 0;
			for(int i = 0; i < slots.Length; ++i)
			{
				if(slots[i].InUse)
					++count;
			}

			T[] result = new T[count];
			for(int j = 0, i = 0; i < slots.Length; ++i)
			{
				Slot slot = slots[i];
				if(!slot.InUse)
					continue;

				result[j] = slot.Value;
				++j;
			}

			return result;
		}


	    // 在Slots寻找一个未使用的元素，尝试将其"初始化"使用.
        // 每次TryGetNextAvailableSlot()都会从"上一次被初始化"的元素开始寻找，.
        // 能降低Slots中的新元素覆盖已有元素的概率，避免玩家看到离开保护罩“时间长短”不一.

		private bool TryGetNextAvailableSlot()
		{
			// Searches from index to the end, then from 0 up to index. Example: capacity 4, slots
			// 0 and 1 used, index 1, then slot 0 removed: the next Add takes slot 2, not 0.
			return FindWithIn(index, slots.Length) || FindWithIn(0, index);
		}


		/// <summary>
		/// In both calls from TryGetNextAvailableSlot, to is at least from, so step is 1. On a hit,
		/// index moves to the free slot found.
		/// </summary>
		private bool FindWithIn(int from, int to)
		{
			int step = to >= from ? 1 : -1;

			for(int i = from; i < to; i += step)
			{
				if(!slots[i].InUse)
				{
					index = i;
					return true;
				}
			}

			return false;
		}


		/// <summary>
		/// Selectors are called only on in-use slots; -1 means no match.
		/// </summary>
		private int FindIndex(ISelector<T> selector)
		{
			for(int i = 0; i < slots.Length; ++i)
			{
				Slot slot = slots[i];
				if(!slot.InUse)
					continue;

				if(selector.Select(slot.Value))
					return i;
			}

			return -1;
		}

		private Slot[] slots;

	    // 总是从现在所在的位置开始找

		private int index;
	}
}
