/*
 * Shows the players who recently cleared one dungeon. A Cmd carrying the dungeon id opens the
 * window, and each time it is shown RefreshUI reads that dungeon's rank records from DungeonMan's
 * status data. It hands one record to each row in the fixed roles array and hides the rows left
 * over. The close button finishes the window.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 副本近期通关列表UI
    /// </summary>
    public class GUIDungeonRecentPassedList : GUIWindow
    {
        /// <summary>
        /// Carries the dungeon id to display; RefreshUI reads it back through GetCmd, and if no Cmd
        /// is attached nothing is filled.
        /// </summary>
        public new class Cmd : CmdBase
        {
            public int dungeonId = 0;

            public Cmd(int dungeonId)
                : base(CmdID.CmdDungeonRecentPassedRole)
            {
                this.dungeonId = dungeonId;
            }
        }

        public Collider closeBtn;
        public GUIDungeonRecentPassedRole[] roles;

        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(this.closeBtn, delegate()
            {
                this.Finish();
            });
        }

        protected override void OnShow()
        {
            base.OnShow();
            this.RefreshUI();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        private void RefreshUI()
        {
            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd == null)
            {
                return;
            }
            // A dungeon with no status entry only logs a warning and leaves the rows as they were;
            // a null ranks list also leaves them untouched.
            if (Bean<DungeonMan>.Instance.Data.status.ContainsKey(cmd.dungeonId))
            {
                List<DataPassDungeonRole> ranks = Bean<DungeonMan>.Instance.Data.status[cmd.dungeonId].ranks;
                if (ranks == null)
                {
                    return;
                }
                int ri = 0;
                int count = ranks.Count;
                // Rows and records are matched by index. For example, 5 rows and 3 records
                // configure rows 0 to 2 and hide rows 3 and 4. Records beyond the row count are
                // never shown.
                while (ri < this.roles.Length)
                {
                    if (ri < count)
                    {
                        this.roles[ri].SetActiveEx(true);
                        this.roles[ri].Config(ranks[ri]);
                    }
                    else
                    {
                        this.roles[ri].SetActiveEx(false);
                    }
                    ri++;
                }
            }
            else
            {
                LogMan.Warning("没有副本{0}的通关记录", new object[] { cmd.dungeonId });
            }
        }
    }
}
