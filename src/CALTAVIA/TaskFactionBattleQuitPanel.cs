/*
 * Sends an empty FactionBattleQuitPanel request; the handler that takes the
 * FactionBattleQuitPanel_Re reply has an empty body.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    // 退出门派战界面
    public class TaskFactionBattleQuitPanel : NetworkCommitTask
    {
        protected override void RemoteTaskBegin()
        {
            FactionBattleQuitPanel sent = new FactionBattleQuitPanel();
            this.Send(sent);
        }


        private void OnFactionBattleQuitPanel_Re(FactionBattleQuitPanel_Re p)
        {

        }
    }
}
