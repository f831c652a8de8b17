/*
 * Shows the awards from a bulk treasure or gem compose as a sorted list, or closes the window when
 * there are none. On each refresh the window hands control to the action object carried in its
 * Cmd. That action calls back into either RefreshTreasures or RefreshGems. Each of these looks up
 * every award as a treasure or gem config, sorts the command's awards list in place, and binds it
 * to the list through the single shared provider. The close button finishes the window.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUITreasureComposeAllSuccess : GUIWindow
    {
        public UnityEngine.GameObject btnClose;
        public UIList awardsList;
        /// <summary>
        /// One provider is reused for every refresh, and both refresh methods reset its contents
        /// before rebinding the list.
        /// </summary>
        readonly ListProvider provider = new ListProvider();

        protected override void OnInit()
        {
            base.OnInit();
            btnClose.OnClick(OnCloseClicked);
        }

        void OnCloseClicked()
        {
            Finish();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = GetCmd<Cmd>();
            // With no command or no action, the refresh does nothing beyond the base refresh and
            // the list keeps its current contents.
            if (cmd != null && cmd.action != null) cmd.action.OnRefresh(this);
        }

        void RefreshTreasures()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.awards != null && cmd.awards.Count > 0)
            {
                // The order puts awards with a treasure config first, with higher qualification
                // first and then lower config id; awards with no config go last. Example:
                // (qualification 3, id 10), (5, 20), (5, 12) sort as id 12, id 20, id 10. The sort
                // reorders cmd.awards itself.
                cmd.awards.Sort((ConfBonus l, ConfBonus r) =>
                {
                    var confItemL = Config.Get<ConfItemTreasure>(l.bonus_id);
                    var confItemR = Config.Get<ConfItemTreasure>(r.bonus_id);
                    if (confItemL == null && confItemR == null) return 0;
                    if (confItemL == null) return 1;
                    if (confItemR == null) return -1;
                    if (confItemL.qualification > confItemR.qualification) return -1;
                    if (confItemL.qualification < confItemR.qualification) return 1;
                    if (confItemL.id < confItemR.id) return -1;
                    if (confItemL.id > confItemR.id) return 1;
                    return 0;
                });
                provider.Set(cmd.awards, null);
                awardsList.SetData(provider);
            }
            else
            {
                // A missing or empty awards list closes the window instead of showing an empty
                // list.
                Finish();
            }
        }

        void RefreshGems()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.awards != null && cmd.awards.Count > 0)
            {
                // This uses the same ordering as RefreshTreasures, but ids are resolved as gem
                // configs, so an id with no gem config sinks to the end.
                cmd.awards.Sort((ConfBonus l, ConfBonus r) =>
                {
                    var confItemL = Config.Get<ConfItemGem>(l.bonus_id);
                    var confItemR = Config.Get<ConfItemGem>(r.bonus_id);
                    if (confItemL == null && confItemR == null) return 0;
                    if (confItemL == null) return 1;
                    if (confItemR == null) return -1;
                    if (confItemL.qualification > confItemR.qualification) return -1;
                    if (confItemL.qualification < confItemR.qualification) return 1;
                    if (confItemL.id < confItemR.id) return -1;
                    if (confItemL.id > confItemR.id) return 1;
                    return 0;
                });
                provider.Set(cmd.awards, null);
                awardsList.SetData(provider);
            }
            else
            {
                Finish();
            }
        }

        #region Cmd

        /// <summary>
        /// The awards are the data shown, and the action chooses whether they are treated as
        /// treasures or gems when the window refreshes.
        /// </summary>
        public class Cmd : CmdBase
        {
            public System.Collections.Generic.List<ConfBonus> awards;
            public ICmdAction<GUITreasureComposeAllSuccess> action;
            public Cmd() : base(CmdID.CmdTreasureQuickComposeSuccess)
            {
            }
        }

        /// <summary>
        /// These are strategy objects; the caller picks one when building the Cmd to select the
        /// refresh path.
        /// </summary>
        public class CmdActionDisplayAsTreasures : ICmdAction<GUITreasureComposeAllSuccess>
        {
            public void OnRefresh(GUITreasureComposeAllSuccess win)
            {
                win.RefreshTreasures();
            }
        }

        public class CmdActionDisplayAsGems : ICmdAction<GUITreasureComposeAllSuccess>
        {
            public void OnRefresh(GUITreasureComposeAllSuccess win)
            {
                win.RefreshGems();
            }
        }

        #endregion
    }
}
