/*
 * Shows one arena opponent card: a rendered character model, the opponent's name, rank and fight
 * power, and a clean-out button. InitUI must run before SetData, because it creates the model
 * renderer that SetData uses for other players. UpdateModel only advances the model once that
 * renderer exists.
 */
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;


namespace CALTAVIA.Game
{
    public class GUIArenaEnemyItem : GUIView
    {
        public UILabel playerName;
        public UIRenderToTexture playerModelTexture;
        public UILabel rank;
        public UILabel fightPower;

        public Collider clickButton;

        public GameObject cleanOutButton;

        private RemoteUserModelRender modelRender;

        public void InitUI()
        {
            modelRender = new RemoteUserModelRender();
            modelRender.InitUI(playerModelTexture);
        }

        public void SetData(DataArenaEnemyItem data)
        {
            // Null data only hides the clean-out button; the labels and the model keep whatever
            // the previous data put there.
            if (null == data)
            {
                cleanOutButton.SetActiveEx(false);
            }
            else
            {

                // No model is rendered when the entry is the local player's own role.
                if (data.playerGuid != Bean<RoleMan>.Instance.RoleId)
                {
                    modelRender.Show(data.careerId, data.faceId, data.hairId, data.hairColor, data.mainHeroId, Client.Character.CharacterActionType.ACTION_SELECTION);
                }

                playerName.SetTextEx(Locale.L("ui_trial_arena_homepage_enemy_player_name_show", data.playerName));
                rank.SetTextEx(Locale.L("ui_trial_arena_homepage_enemy_rank", data.rank));
                fightPower.SetTextEx(Locale.L("ui_trial_arena_homepage_enemy_fight_power", data.fightPower));

                // The button appears only when this entry's rank number is greater than the local
                // player's current rank and the configured clean-out conditions pass. For example,
                // CurRank 10 and data.rank 25 shows it if the conditions are met; data.rank 5
                // hides it.
                cleanOutButton.SetActiveEx(data.rank > Singleton<DataRun>.Instance.trials.CurRank && Bean<DungeonMan>.Instance.CheckCleanoutContitionsSatisfied(Config.arenaconst.cleanout_conditions));
            }

        }

        public void UpdateModel()
        {
            if (null != modelRender)
            {
                modelRender.UpdateDemoPlayer();
            }
        }

        public void ReleaseModel()
        {

        }

    }
}
