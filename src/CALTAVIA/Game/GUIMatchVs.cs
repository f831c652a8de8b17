using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The VS screen before an arena or tournament fight: the player's card against the
    /// opponent's, and the fight button that hands the opponent back to whoever opened it.
    /// </summary>
    public class GUIMatchVs : GUIWindow
    {
        /// <summary>
        /// Index of the opponent card the screen was opened from; the opener sets it before
        /// navigating.
        /// </summary>
        public static int SelectIndex;

        public class Cmd : CmdBase
        {
            public ICmdAction<GUIMatchVs> action;

            public Cmd(CmdID id) : base(id)
            {
            }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdArenaMatchVsCommonCurrency)
            {
                info = GUICommonCurrency.LayoutArenaMoneyAndCash;
            }
        }

        public class CmdActionOpen : ICmdAction<GUIMatchVs>
        {
            public GUIArenaMain.UIType uiType;
            /// <summary>
            /// The side the player fights on.
            /// </summary>
            public BattlePositionType Type;
            public DataEnemyItem self;
            public DataEnemyItem enemy;
            /// <summary>
            /// Called with the opponent's guid when the fight button is pressed.
            /// </summary>
            public Action<long> onFight;
            public string titleText;
            /// <summary>
            /// The dungeon the fight is held in; the opener checks its cost before the fight.
            /// </summary>
            public int dungeonID;

            public void OnRefresh(GUIMatchVs win)
            {
                win.Open(this);
            }
        }

        public UILabel title;
        public GUIMatchVsItem selfItem;
        public GUIMatchVsItem enemyItem;
        public Collider btnFight;

        private CmdActionOpen current;

        protected override void OnInit()
        {
            base.OnInit();
            btnFight.OnClick(OnClickFight);
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.action != null)
            {
                cmd.action.OnRefresh(this);
            }
        }

        void Open(CmdActionOpen open)
        {
            current = open;
            title.SetTextEx(open.titleText);
            if (open.self != null) selfItem.SetData(open.self, open.uiType);
            if (open.enemy != null) enemyItem.SetData(open.enemy, open.uiType);
        }

        void OnClickFight()
        {
            if (current == null || current.onFight == null)
            {
                return;
            }
            current.onFight(current.enemy != null ? current.enemy.playerGuid : 0L);
        }
    }
}
