/*
 * Shows a popup with the couple skill of the player's eidolon at its current couple level, then
 * hides it after a countdown. Show fills the icon and labels, hides the fight main window's left
 * panel and restarts the timer. Tick, called by the owner with frame time, advances the timer and,
 * once it completes, restores the left panel and hides the popup.
 */
namespace CALTAVIA.Game
{
    using Unity;
    using UnityEngine;

    public class GUIFightEidolonCoupleSkill : MonoBehaviour
    {
        public UIUnifiedIcon spLeaderIcon;
        public UILabel lbSkillName;
        public UILabel lbSkillDesc;

        public void Show(Client.Character.Player player)
        {
            // An EidolonID of 0, like a missing skill config below, hides the popup without
            // touching the left panel or the timer.
            if (player == null || player.EidolonID == 0)
            {
                gameObject.SetActiveEx(false);
                return;
            }
            var skillID = Bean<EidolonMan>.Instance.GetCoupleSkill(player.EidolonID, player.EidolonCoupleLevel);
            ConfSkill cfg = Config.Get<ConfSkill>(skillID);
            if (cfg == null)
            {
                gameObject.SetActiveEx(false);
                return;
            }
            var heroCfg = Config.Get<ConfEidolon>(player.EidolonID);
            spLeaderIcon.Params.SetOnlyMain(true);
            spLeaderIcon.Show(heroCfg);
            lbSkillName.SetTextEx(cfg.Name);
            lbSkillDesc.SetTextEx(cfg.ShortDescription);
            gameObject.SetActive(true);
            Bean<UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((cmd) => { cmd.HideLeftPanel(); });
            _timer.Reset();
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
