namespace CALTAVIA.Game
{
	/// <summary>
	/// Counts the files of a download round that arrived and checked out, against the round's total.
	/// </summary>
	public class DownloadCounter
	{
		private int total;

		public int SuccessCount { get; private set; }

		public bool IsDownloadOver { get { return SuccessCount >= total; } }

		public void Reset()
		{
			total = 0;
			SuccessCount = 0;
		}

		public void SetTotalCount(int count)
		{
			total = count;
		}

		public void NotifySuccess()
		{
			++SuccessCount;
		}
	}
}
