/*
 * Shows one feature that a level-up may unlock: its name and icon from the access-control config,
 * plus a green or red status line. SetData hides the whole view for MODULE_NAME_NONE. Otherwise it
 * compares the player's current level with the unlock level. When the level requirement is met,
 * CheckDungeon may replace the status with a dungeon-completion requirement.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUILevelUpFunctionIcon : CALTAVIA.Unity.GUIView
    {
        public UILabel name_label;
        public UISprite icon;
        public UILabel state_label;

        public void SetData(ModuleName moduleName)
        {
            if (moduleName == ModuleName.MODULE_NAME_NONE)
            {
                this.SetActiveEx(false);
            }
            else
            {
                this.SetActiveEx(true);
                var conf = Config.accesscontrols[moduleName];
                if (conf != null)
                {
                    name_label.SetTextEx(Locale.L(conf.name));
                    icon.SetSpriteEx(conf.icon);
                    int need_role_level = conf.unlock_condition.role_level;
                    int cur_role_level = Bean<RoleMan>.Instance.GetLevel();

                    // Example with a required level of 10. At level 12 the label is hidden; at
                    // level 10 the open text shows in green; at level 8 the will-open text with 10
                    // shows in red. Only the first two cases go on to the dungeon check.
                    if (cur_role_level > need_role_level)
                    {
                        state_label.SetActiveEx(false);
                        CheckDungeon(conf);
                    }
                    else if (cur_role_level == need_role_level)
                    {
                        state_label.SetActiveEx(true);
                        state_label.SetTextEx(Locale.L("ui.levelup.open"));
                        state_label.SetColorEx(Color.green);
                        CheckDungeon(conf);
                    }
                    else
                    {
                        state_label.SetActiveEx(true);
                        state_label.SetTextEx(string.Format(Locale.L("ui.levelup.will.open"), need_role_level));
                        state_label.SetColorEx(Color.red);
                    }

                }
            }
        }

        /// <summary>
        /// A finish_dungeon_id of 0 means there is no dungeon condition, and the label stays as
        /// SetData left it. A finished dungeon shows the open text in green. An unfinished one
        /// shows the dungeon's short name in red. If the dungeon config is missing, it only logs a
        /// warning and turns the label red, keeping the earlier text.
        /// </summary>
        private void CheckDungeon(ConfAccess conf)
        {
            int dungeonid = conf.unlock_condition.finish_dungeon_id;

            if (dungeonid != 0)
            {
                bool isFinish = Bean<DungeonMan>.Instance.IsFinished(dungeonid);

                if (isFinish)
                {
                    state_label.SetActiveEx(true);
                    state_label.SetTextEx(Locale.L("ui.levelup.open"));
                    state_label.SetColorEx(Color.green);
                }
                else
                {
                    state_label.SetActiveEx(true);
                    var dungeonConf = Config.Get<ConfDungeon>(dungeonid);
                    if (dungeonConf != null)
                    {
                        state_label.SetTextEx(string.Format(Locale.L("ui.levelup.will.open.dungeon"), Locale.L(dungeonConf.short_name)));
                    }
                    else
                    {
                        LogMan.Warning("@策划：dungeon config is null!dungeon id: " + dungeonid);
                    }
                    state_label.SetColorEx(Color.red);
                }
            }
        }
    }
}
