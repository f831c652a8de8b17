/*
 * Passes the local notice check only while the faction war manager reports that faction war days
 * are in progress.
 */
namespace CALTAVIA
{
	public class FactionWarTruceLocalNotice : LocalNoticeBase
	{
		protected override bool Check(ConfLocalRollMsgItem conf)
		{
			return Bean<FactionWarMan>.Instance.IsInFactionWarDays();
		}
	}
}
