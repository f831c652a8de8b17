/*
 * Holds one value in a ring of at least three slots. Each assignment writes the next slot, resets
 * the previous slot to default and moves there, so only the current slot holds an assigned value.
 */
namespace CALTAVIA
{
	using System;


	public class RotativeValue<T> where T : struct
	{
		private const int MinimalSlotLength = 3;

		private T[] slots;

		private int currentIndex;


		public RotativeValue(int num, T initialValue)
		{
			num = Math.Max(num, MinimalSlotLength);
			slots = new T[num];
			slots[0] = initialValue;
			currentIndex = 0;
		}


		public RotativeValue(int num) : this(num, default(T))
		{
		}


		public RotativeValue(T initialValue) : this(0, initialValue)
		{
		}


		public RotativeValue() : this(default(T))
		{
		}


		public T Value
		{
			get {
				return slots[currentIndex];
			}
			set {
				int next = NextIndex(currentIndex);
				slots[next] = value;
				slots[currentIndex] = default(T);
				currentIndex = next;
			}
		}


		private int NextIndex(int index)
		{
			int length = slots.Length;
			int next = index + 1;
			if (next >= length) {
				// Wraps around; with three slots, index 2 moves to 0.
				next -= length;
			}
			return next;
		}
	}
}
