/*
 * Window listing faction war achievements and their rewards. The list is rebuilt from the
 * manager's achievement data on each refresh, and Close finishes the window. Two command
 * subclasses open it from the area panel or the map panel, and they differ only in their command
 * ID.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    public class GUIFactionWarAchievement : GUIWindow
    {
        public UILabel title;
        public UnityEngine.Collider closeBtn;
        public UIList achievementList;

        private const string titleStr = "ui.faction.war.achievement.require.title";

        /// <summary>
        /// Returns the command the window was opened with, typed as the shared base so that either
        /// subclass fits.
        /// </summary>
        public Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        protected override void OnInit()
        {
            closeBtn.OnClick(()=>Finish());
            title.SetTextEx(Locale.L(titleStr));
        }

        protected override void OnRefresh()
        {
            /// 奖励列表
            achievementList.SetData(new ListProvider(Bean<FactionWarMan>.Instance.GetAchievementListData()));
        }

        public class Cmd : CmdBase
        {
            public Cmd(CmdID id)
                : base(id)
            {
            }
        }

        public class CmdFactionWarArea : Cmd
        {
            public CmdFactionWarArea()
                : base(CmdID.CmdFactionWarAchievementArea)
            {
            }
        }

        public class CmdFactionWarMap : Cmd
        {
            public CmdFactionWarMap()
                : base(CmdID.CmdFactionWarAchievementMap)
            {
            }
        }
    }
}
