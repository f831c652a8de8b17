namespace CALTAVIA.Game
{
	/// <summary>
	/// A launcher step made of works run one after another: each is started once the one before
	/// it has finished, and works that finish inside Start are passed in the same call.
	/// </summary>
	public class SequenceWork : ILauncherWork
	{
		private readonly ILauncherWork[] works;

		private readonly string label;

		private readonly float total;

		private bool started;

		private int index;

		public SequenceWork(string label, params ILauncherWork[] works)
		{
			this.label = label;
			this.works = works;
			foreach (var work in works)
				total += work.GetTotal();
		}

		public float GetTotal()
		{
			return total;
		}

		public float GetCurrent()
		{
			float current = 0f;
			foreach (var work in works)
				current += work.GetCurrent();
			return current;
		}

		public string GetLabel()
		{
			// Without a label of its own, the sequence shows the label of the work running now.
			if (label != null || index >= works.Length)
				return label;
			return works[index].GetLabel();
		}

		public bool IsFinished()
		{
			return index >= works.Length;
		}

		public void Start()
		{
			started = true;
			Advance();
		}

		public bool IsStarted()
		{
			return started;
		}

		public void Tick(float deltaTime)
		{
			if (index >= works.Length)
				return;
			works[index].Tick(deltaTime);
			Advance();
		}

		private void Advance()
		{
			while (index < works.Length)
			{
				ILauncherWork work = works[index];
				if (!work.IsStarted())
					work.Start();
				if (!work.IsFinished())
					return;
				index++;
			}
		}
	}
}
