/*
 * Shows the local player's running damage total during a fight, hiding the main fight window's
 * mission area while this mode is alive and showing it again on teardown. Each Tick re-reads the
 * statistic and rewrites the label.
 */
using Client;
using CALTAVIA.Fight;
using Metadata;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightDamageStatistic : GUIFightModeBase
    {
        public UILabel lbName;
        public UILabel lbDamage;

        public override void Init()
        {
            Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>(cmd => { cmd.HideMissionArea(); });
        }

        public override void Tick()
        {
            var player =Bean<Client.Character.FightStatisticMan>.Instance.GetSelfPlayerStatistic();
            lbDamage.SetTextEx(player.GetStatistic(Client.Character.FightStatisticsType.Damage, false).ToString());
        }
        public override void Destroy()
        {
            Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>(cmd => { cmd.ShowMissionArea(); });
        }
    }
}
