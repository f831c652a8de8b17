/*
 * Lets the user pick a badge background and foreground from two sprite lists, and finishes with a
 * combined badge id. Both lists are filled once from the full foreground and background config
 * tables at init. Each refresh splits the passed-in badge into its two ids, selects them and draws
 * the preview. Any selection change in either list redraws the preview from both current
 * selections. Finish hands back either the combined choice or the unchanged passed-in badge.
 */
using UnityEngine;
using System;
using CALTAVIA.Unity;
using Cmd = CALTAVIA.Game.GUIFactionSelectBadge.Cmd;

namespace CALTAVIA.Game
{
    public class GUIFactionSelectBadge : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdFactionSelectBadge)
            {
            }
            public int Badge { get; set; }
        }

        [SerializeField]
        private Collider buttonClose;
        [SerializeField]
        private GUIFactionBadgeSpriteList backgroundList;
        [SerializeField]
        private GUIFactionBadgeSpriteList foregroundList;
        [SerializeField]
        private GUIFactionBadge badge;
        [SerializeField]
        private Collider buttonConfirm;

        private int PassedInBadge
        {
            get
            {
                Cmd cmd = this.GetCmd<Cmd>();
                // Falls back to FactionMan's default badge when the window was opened without this
                // command.
                return cmd != null ? cmd.Badge : Bean<FactionMan>.Instance.DefaultBadge;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            RegisterInternalEvents();
            if (foregroundList != null)
            {
                TempList<ConfFactionBadgeSprite> tempList;
                tempList = TempList<ConfFactionBadgeSprite>.Alloc();

                var enumerator = Config.ReadFullDict<ConfFactionBadgeSpriteForeground>().Values.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    tempList.Add(enumerator.Current);
                }
                // Setup copies the entries into its own content objects, so the temporary list can
                // be disposed right after.
                foregroundList.Setup(tempList);
                tempList.Dispose();
            }
            if (backgroundList != null)
            {
                TempList<ConfFactionBadgeSprite> tempList;
                tempList = TempList<ConfFactionBadgeSprite>.Alloc();

                var enumerator = Config.ReadFullDict<ConfFactionBadgeSpriteBackground>().Values.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    tempList.Add(enumerator.Current);
                }
                backgroundList.Setup(tempList);
                tempList.Dispose();
            }
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            int backgroundId;
            int foregroundId;
            Bean<FactionMan>.Instance.GetBadgeSpriteIds(PassedInBadge, out backgroundId, out foregroundId);
            if (foregroundList != null)
            {
                foregroundList.Select(foregroundId);
                foregroundList.ResetPosition();
            }
            if (backgroundList != null)
            {
                backgroundList.Select(backgroundId);
                backgroundList.ResetPosition();
            }
            if (badge != null)
            {
                // Select raises SelectionChange only when the selection moves, so the preview is
                // also drawn directly from the passed-in ids.
                badge.Setup(backgroundId, foregroundId);
            }
        }

        private void RegisterInternalEvents()
        {
            UIEventUtils.OnClick(buttonClose, OnClickButtonClose);
            UIEventUtils.OnClick(buttonConfirm, OnClickButtonConfirm);
            if (foregroundList != null)
            {
                foregroundList.SelectionChange += OnSelectionChange;
            }
            if (backgroundList != null)
            {
                backgroundList.SelectionChange += OnSelectionChange;
            }
        }

        private void OnSelectionChange(object sender, EventArgs e)
        {
            int backgroundId;
            int foregroundId;
            CollectSelection(out backgroundId, out foregroundId);
            if (badge != null)
            {
                badge.Setup(backgroundId, foregroundId);
            }
        }

        private void OnClickButtonClose()
        {
            // Closing returns the badge that was passed in, so the caller sees no change.
            Finish(PassedInBadge);
        }

        private void OnClickButtonConfirm()
        {
            int backgroundId;
            int foregroundId;
            CollectSelection(out backgroundId, out foregroundId);
            // Combines the two current selections, each 0 when unset, through FactionMan into the
            // single id the caller stores.
            Finish(Bean<FactionMan>.Instance.CombineBadgeIds(backgroundId, foregroundId));
        }

        /// <summary>
        /// A missing list, or a list with no selection, yields 0 for that id.
        /// </summary>
        private void CollectSelection(out int backgroundId, out int foregroundId)
        {
            backgroundId = 0;
            foregroundId = 0;
            if (foregroundList != null)
            {
                foregroundId = foregroundList.SelectionId;
            }
            if (backgroundList != null)
            {
                backgroundId = backgroundList.SelectionId;
            }
        }
    }
}
