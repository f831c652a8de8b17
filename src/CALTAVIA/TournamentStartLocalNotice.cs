/*
 * Lets the notice pass only when the user has a role, the tournament is unlocked and the current
 * season is open; checking stops at the first false.
 */
namespace CALTAVIA
{
   public class TournamentStartLocalNotice : LocalNoticeBase
    {
        protected override bool Check(ConfLocalRollMsgItem conf)
        {
           return Bean<UserMan>.Instance.HasRole() &&
                  Bean<TournamentMan>.Instance.IsUnlocked() &&
                  Bean<TournamentMan>.Instance.CurrentSeasonIsOpen();
        }
    }
}
