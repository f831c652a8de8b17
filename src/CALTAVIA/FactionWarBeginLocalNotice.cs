/*
 * Gates a local roll notice on whether faction war days are running.
 */
using LANRAREL.Common;

namespace CALTAVIA
{
	public class FactionWarBeginLocalNotice : LocalNoticeBase
	{
		protected override bool Check (ConfLocalRollMsgItem conf)
		{
			return Bean<FactionWarMan>.Instance.IsInFactionWarDays ();
		}
	}
}
