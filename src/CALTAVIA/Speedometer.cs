/*
 * Smooths speed samples by keeping the five most recent in a fixed buffer and reporting their
 * geometric mean.
 */
namespace CALTAVIA {
	/// <summary>
	/// 几何平均速度器
	/// </summary>
	public class Speedometer {
		class SpeedQueue {
			private readonly long[] buffer;
			private int count = 0;
			public int Count { get { return this.count; } }
			public SpeedQueue(int capacity) {
				this.buffer = new long[capacity];
			}
			public long this[int index] {
				get {
					if(index > -1 && index < count)
						return this.buffer[index];
					else
						return 0;
				}
			}
			/// <summary>
			/// Once the buffer is full, every element shifts one slot toward the front, so the
			/// oldest sample drops out and the new one goes last.
			/// </summary>
			public void Enqueue(long f) {
				if (count < buffer.Length)
					buffer[count++] = f;
				else {
					for (int i = 1; i < buffer.Length; i++)
						buffer[i - 1] = buffer[i];
					buffer[buffer.Length - 1] = f;
				}
			}
			public void Clear() {
				if (buffer != null) {
					for (int i = 0; i < buffer.Length; i++)
						buffer[i] = 0;
					this.count = 0;
				}
			}
		}

		
        private const int kRange = 5;
		
        public void Input(long speed) {
			historySpeeds.Enqueue(speed);
		}
		
        public long Get() {
			if (historySpeeds.Count == 0)
				return 0;
			// Each sample is raised to 1/n before multiplying, so the running product stays near
			// the samples' scale. For example, 2 and 8 give 2^0.5 × 8^0.5 = 4. Any zero sample
			// makes the result 0, and the float result is truncated to long.
			var prod = 1.0f;
			var power = 1.0f / historySpeeds.Count;
			for (int i = 0; i < historySpeeds.Count; i++)
				prod *= FFMathf.Pow(historySpeeds[i], power);
			return (long)prod;
		}
		
        public void Clear() {
			historySpeeds.Clear();   
        }
		
        private readonly SpeedQueue historySpeeds = new SpeedQueue(kRange);
	}
}
