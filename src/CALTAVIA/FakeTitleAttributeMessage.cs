/*
 * Computes main-hero title bonuses as if a chosen title were equipped, using a title id given by
 * the caller rather than the one currently worn. It reports the same Title source as the regular
 * title message. New overwrites TitleId on a reused instance.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;
	
	public class FakeTitleAttributeMessage : AttributeMessage
	{
		#region Members

		private FakeTitleAttributeMessage(int titleId)
			: base(AttributeTarget.MainHero, AttributeSource.Title)
		{
			this.TitleId = titleId;
		}

		public int TitleId { get; set; }

		#endregion

		#region Methods

		public static FakeTitleAttributeMessage New(int titleId)
		{
			var instance = AttributeMessage.ReUse<FakeTitleAttributeMessage>();
			if (instance == null)
			{
				instance = new FakeTitleAttributeMessage(titleId);
			}
			else
			{
				instance.TitleId = titleId;
			}

			return instance;
		}
		
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			// Passive attributes of every obtained title are added, whichever title is chosen.
			using (var it = Singleton<DataRun>.Instance.titles.AllTitleList.GetEnumerator()) {
				while (it.MoveNext()) {
					if (it.Current.ObtainStatus == TitleStatus.TITLE_OBTAINED) 
						AddAttributes(map, it.Current.TitleConf.passive_attrs);
				}
			}

			// An unknown title id leaves only the passive bonuses.
			ConfTitle confTitle = Config.Get<ConfTitle>(TitleId, false);
			
			if (confTitle != null )
			{
				AddAttributes(map, confTitle.attrs);
			}
		}
		
		#endregion
	}
}
