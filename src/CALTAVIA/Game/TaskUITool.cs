/*
 * Entry points that open the task page and the achievement UI, and that ask RoomMan to create a
 * three-team activity room. Both achievement entries open the page only while the achievement
 * module is unlocked. Otherwise they show the module-locked prompt.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;
    using CALTAVIA.Unity;

    public static class TaskUITool
    {
        public static void OpenTaskPage()
        {
            CALTAVIA.Unity.UIMan uIMan = Bean<CALTAVIA.Unity.UIMan>.Instance;
            var cmdData = new CmdEmpty(CmdID.CmdTask);
            uIMan.NavigateShow(cmdData);
        }

        public static void OpenDailyPageForGUIAchievement(int dailyTabId = 0)
        {
            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ACHIEVEMENT))
            {
                CALTAVIA.Unity.UIMan uIMan = Bean<CALTAVIA.Unity.UIMan>.Instance;
                // Opens the Daily page on the requested tab. The default tab is 0.
                var cmdData = new GUIAchievement.Cmd() { curPage = GUIAchievement.Page.Daily, tabId = dailyTabId };
                uIMan.NavigateShow(cmdData);
            }
            else
            {
                Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_ACHIEVEMENT);
            }
        }

        public static void OpenAchievementPageForGUIAchievement()
        {
            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ACHIEVEMENT))
            {
                // The path-find flag on TaskMan is set before navigating, so it is already set
                // when the achievement command is handled.
                Bean<TaskMan>.Instance.NeedShowPathFindAchievementPage = true;
                CALTAVIA.Unity.UIMan uIMan = Bean<CALTAVIA.Unity.UIMan>.Instance;
                var cmdData = new GUIAchievement.Cmd() { curPage = GUIAchievement.Page.Achievement };
                uIMan.NavigateShow(cmdData);
            }
            else
            {
                Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_ACHIEVEMENT);
            }
        }

        public static void OpenThreeTeamRoom()
        {
            Bean<RoomMan>.Instance.CommitActivityThreeRoomCreate(RoomType.ActivityThree, 3, 1702, 0);
        }
    }
}
