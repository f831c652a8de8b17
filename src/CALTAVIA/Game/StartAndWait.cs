namespace CALTAVIA.Game
{
	/// <summary>
	/// A launcher step that starts all its works together and finishes once every one of them has
	/// finished.
	/// </summary>
	public class StartAndWait : ILauncherWork
	{
		private readonly ILauncherWork[] works;

		private readonly float total;

		private bool started;

		public StartAndWait(params ILauncherWork[] works)
		{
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
			// The label of the first work still running.
			foreach (var work in works)
				if (!work.IsFinished())
					return work.GetLabel();
			return null;
		}

		public bool IsFinished()
		{
			foreach (var work in works)
				if (!work.IsFinished())
					return false;
			return true;
		}

		public void Start()
		{
			started = true;
			foreach (var work in works)
				work.Start();
		}

		public bool IsStarted()
		{
			return started;
		}

		public void Tick(float deltaTime)
		{
			foreach (var work in works)
				if (!work.IsFinished())
					work.Tick(deltaTime);
		}
	}
}
