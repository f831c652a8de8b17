/*
 * Adds main-hero bonuses from titles: the passive attributes of every obtained title plus the
 * attributes of the title currently equipped. The equipped title is read from the title manager at
 * fill time. New reuses a pooled instance when one exists.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;

	public class TitleAttributeMessage : AttributeMessage
	{
		#region Members

		private TitleAttributeMessage() : base(AttributeTarget.MainHero, AttributeSource.Title)
		{
		}

		#endregion

		#region Methods

		public static TitleAttributeMessage New ()
		{
			var instance = AttributeMessage.ReUse<TitleAttributeMessage> ();
			if (instance != null)
			{

			}
			else
			{
				instance = new TitleAttributeMessage();
			}

			return instance;
		}

		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			using (var it = Singleton<DataRun>.Instance.titles.AllTitleList.GetEnumerator()) {
				while (it.MoveNext ()) {
					if (it.Current.ObtainStatus == TitleStatus.TITLE_OBTAINED) 
						AddAttributes(map, it.Current.TitleConf.passive_attrs);
				}
			}
			
			int equipedTitleId = Bean<TitleMan>.Instance.EquipedTitleId;
			
			// When the equipped id has no title config, only the passive bonuses remain.
			ConfTitle confTitle = Config.Get<ConfTitle>(equipedTitleId, false);
			
			if (confTitle != null )
			{
				AddAttributes(map, confTitle.attrs);
			}
		}

		#endregion
	}
}
