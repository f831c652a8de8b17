/*
 * Reuses the peak arena flow for a friend match; the empty OnBeforeEnter means no arena battle
 * count is used on entry.
 */
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class FriendPeakFightDungeonProxy : PeakArenaDungeonProxy
    {
        public FriendPeakFightDungeonProxy() { playType = DungeonPlayType.FriendPeakFight; }
        protected override void OnBeforeEnter(TaskDungeonEnter.Result r) { }
    }
}
