using LANRAREL.Realm;

namespace CALTAVIA
{
	/// <summary>
	/// Puts on a hero costume; the result holds the costume id the server equipped.
	/// </summary>
	public class TaskHeroFashionPut : NetworkCommitTask
	{
		public class Result
		{
			public int id;
		}

		private int fashionId;

		public TaskHeroFashionPut(int fashionId)
		{
			this.fashionId = fashionId;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new HeroFashionPut()
			{
				fashionId = fashionId
			};
			Send(p, true, false);
		}

		private void OnHeroFashionPut_Re(HeroFashionPut_Re p)
		{
			var result = new Result()
			{
				id = p.fashionId
			};
			SetFinishAccept(result);
		}
	}
}
