/*
 * Allows this local notice only with a role, unlocked tournaments and an open current season.
 */
using UnityEngine;

namespace CALTAVIA
{
	public class TournamentEndLocalNotice : LocalNoticeBase
	{
		protected override bool Check (ConfLocalRollMsgItem conf)
		{
			return Bean<UserMan>.Instance.HasRole() && Bean<TournamentMan>.Instance.IsUnlocked()
				&& Bean<TournamentMan>.Instance.CurrentSeasonIsOpen();
		}
	}
}
