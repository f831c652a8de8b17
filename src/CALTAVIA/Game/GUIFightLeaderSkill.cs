/*
 * Shows a popup with the leader hero's icon and leader skill name and short description, hiding
 * the fight main left panel while it is up. Show with a Hero first requires the exchange-leader
 * tutorial to be finished and the fight not to be a triple room fight, then passes the hero data
 * to the other overload. Tick counts the timer up to 3 and, when done, restores the left panel and
 * hides the popup.
 */
namespace CALTAVIA.Game
{
    using Metadata;
    using Unity;
    using UnityEngine;
    using Fight;

    public class GUIFightLeaderSkill : MonoBehaviour
    {
        public UIUnifiedIcon spLeaderIcon;
        public UILabel lbSkillName;
        public UILabel lbSkillDesc;

        public void Show(DataHero leaderData, bool autoHide = true)
        {
            if (leaderData == null || !leaderData.HasLeaderSkill())
            {
                gameObject.SetActiveEx(false);
                return;
            }
            spLeaderIcon.Params.SetOnlyMain(true);
            spLeaderIcon.Show(leaderData);
            lbSkillName.SetTextEx(leaderData.LeaderSkillName);
            lbSkillDesc.SetTextEx(leaderData.LeaderSkillShortDescription);
            gameObject.SetActive(true);
            Bean<UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((cmd) => { cmd.HideLeftPanel(); });

            // With autoHide false the timer is not restarted, so this showing starts no new
            // countdown in Tick.
            if (!autoHide)
                return;

            _timer.Reset();
        }

        public void Show(Client.Character.Hero leader, bool autoHide = true)
        {
            if (leader == null || !Bean<TutorialMan>.Instance.IsTutorialFinished(Config.tutorialconst.exchange_leader_tutorial_id) ||
                 StageManager.Instance.IsTripleRoomFight())
            {
                gameObject.SetActiveEx(false);
                return;
            }

            Show(leader.Data, autoHide);
        }

        Unique.Counter _timer = new Unique.Counter(3);

        public void Tick(float deltaTime)
        {
            if (_timer.IsNotExceed())
            {
                if (_timer.Increase(deltaTime))
                {
                    Bean<UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((cmd) => { cmd.ShowLeftPanel(); });
                    gameObject.SetActiveEx(false);
                }
            }
        }
    }
}
