/*
 * A window that shows the name and count of an awarded item and closes on click, but only after
 * its 5-second counter has run out. Its Cmd carries the bonus and an optional close callback.
 * OnShow resets the counter and _OnLateUpdate advances it by frame time.
 */
using System;
using Unique;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFightShowAwardItem : GUIWindow
    {
        /// <summary>
        /// Typed view of the command that opened this window.
        /// </summary>
        public new Cmd          Command { get { return GetCmd<Cmd>(); } }

        public UILabel          itemName;
        public UILabel          itemCount;
        public Collider         clickCloseCollider;

        private Counter animTime = new Counter(5f);

        protected override void OnInit()
        {
            clickCloseCollider.OnClick(OnClose);
        }
        
        protected override void OnShow()
        {
            base.OnShow();
            animTime.Reset();

            // Only item bonuses are shown; other types close at once.
            if (Command.Bonus.bonus_type == EGoodsType.GOODS_ITEM)
            {
                itemName.SetTextEx(Bean<ItemMan>.Instance.GoodsName(Command.Bonus.bonus_type, Command.Bonus.bonus_id));

                string c = string.Format("x{0}", Command.Bonus.bonus_count);
                itemCount.SetTextEx(c);
            }
            else
            {
                if (Command.OnClose != null)
                    Command.OnClose();

                Finish(null);
            }
        }
        
        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();
            animTime.Increase(Time.deltaTime);
        }

        /// <summary>
        /// Clicks before the counter is exceeded are ignored; the callback runs before Finish.
        /// </summary>
        private void OnClose()
        {
            if (animTime.IsExceed())
            {
                if (Command != null && Command.OnClose != null)
                    Command.OnClose();

                Finish(null);
            }
        }
        
        #region Command
        public class Cmd : CmdBase
        {
            /// <summary>
            /// Optional; it is checked for null before each call.
            /// </summary>
            public Action          OnClose;

            public readonly ConfBonus    Bonus;

            public Cmd(ConfBonus bonus, Action onClose)
                : base(CmdID.CmdFightShowAwardItem)
            {
                Bonus = bonus;
                OnClose = onClose;
            }
        }

        #endregion
    }
}
