/*
 * Result window shown after a treasure is cast, showing the treasure's icon and its strengthen and
 * refine attribute values worked out from config. OnInit sets fixed texts, wires the confirm
 * button and hides the effects. OnRefresh reads Cmd.Treasure, fills the icon, then runs
 * RefreshAttributeLabels twice, once with strengthen getters and once with refine getters, and
 * cycles the effect objects. On hide it updates GUITreasureDevelop's command with a strength
 * action for the same treasure.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITreasureCastingComplete : CALTAVIA.Unity.GUIWindow
    {
        public UILabel WindowTitle;
        public UIUnifiedIcon Icon;

        public UILabel StrengthenTitle;
        /// <summary>
        /// Titles and values pair up by index, so the two arrays must be the same length; refine
        /// arrays follow the same rule.
        /// </summary>
        public UILabel[] StrengthenAttributeTitles;
        public UILabel[] StrengthenAttributeValues;

        public UILabel RefineTitle;
        public UILabel[] RefineAttributeTitles;
        public UILabel[] RefineAttributeValues;

        public UILabel ConfirmButtonText;
        public Collider ConfirmButton;

        public GameObject EffectGlow;
        public GameObject EffectLight;

        /// <summary>
        /// Reads the current command on every access rather than caching it.
        /// </summary>
        public Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        protected override void OnInit()
        {
            base.OnInit();
            this.InitPanelData();
            this.InitEventHandler();

            // Effects start hidden and are only shown from OnRefresh.
            SetEffectActive(false);
        }

        #region Method

        private void InitPanelData()
        {
            this.WindowTitle.SetTextEx(Locale.L("ui.treasure.casting.complete.title"));
            this.ConfirmButtonText.SetTextEx(Locale.L("ui.common.button.sure"));
        }

        private void InitEventHandler()
        {
            // Confirm closes through UIMan's navigation by command id rather than finishing the
            // window directly.
            UIEventUtils.OnClick(ConfirmButton, () => Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureCastingComplete));
        }

        #endregion

        protected override void OnRefresh()
        {
            base.OnRefresh();

            var cmd = Command;
            // Without a command or treasure, the labels keep whatever they showed before.
            if (cmd == null) return;

            var treasure = cmd.Treasure;
            if (treasure == null) return;

            this.RefreshIcon(treasure);
            this.RefreshAttributes(treasure);

            // Turning the effects off and then on puts the effect objects through a deactivate and
            // activate cycle on every refresh, even when they were already showing.
            SetEffectActive(false);
            SetEffectActive(true);
        }

        protected override void OnHide()
        {
            var cmd = Command;
            // The action goes to GUITreasureDevelop's command before base.OnHide runs.
            if (cmd != null)
            {
                var action = new GUITreasureDevelop.CmdActionTreasureStrength()
                {
                    Treasure = cmd.Treasure,
                };
                Bean<UIMan>.Instance.UpdateCmd<GUITreasureDevelop.Cmd>(
                    x =>
                    {
                        x.SetAction(action);
                    });
            }

            base.OnHide();
        }


        protected override void OnBeforeDestroy()
        {
            // Click handlers are removed before the window is destroyed.
            this.ConfirmButton.ResetOnClick();

            base.OnBeforeDestroy();
        }


        #region
        private void RefreshIcon(DataItemTreasure data)
        {
            this.Icon.ShowEx(data);
        }

        /// <summary>
        /// The titles show the current level against the config maximum for strengthen and for
        /// refine.
        /// </summary>
        private void RefreshAttributes(DataItemTreasure data)
        {
            var conf = data.TreasureConf;
            if (data == null) return;

            this.StrengthenTitle.SetTextEx(Locale.L("ui.treasure.casting.complete.strengthen.title",
                                                    data.StrengthenLevel, conf.strengthen_max_level));
            RefreshAttributeLabels(
                this.StrengthenAttributeTitles,
                this.StrengthenAttributeValues,
                GetStrengthenLevel,
                GetStrengthenAttributeCount,
                GetStrenghtenLevelWeight,
                GetStrenghtenAttributeSetpack);

            this.RefineTitle.SetTextEx(Locale.L("ui.treasure.casting.complete.refine.title",
                                                    data.RefineLevel, conf.refine_max_level));
            RefreshAttributeLabels(
                this.RefineAttributeTitles,
                this.RefineAttributeValues,
                GetRefineLevel,
                GetRefineAttributeCount,
                GetRefineLevelWeight,
                GetRefineAttributeSetpack);
        }

        /// <summary>
        /// These getters let RefreshAttributeLabels serve both attribute kinds; strengthen ones
        /// index strengthen_attrs and refine ones index refine_attrs.
        /// </summary>
        private int GetStrengthenLevel(DataItemTreasure data)
        {
            return data.StrengthenLevel;
        }

        private int GetStrengthenAttributeCount(DataItemTreasure data)
        {
            return data.StrengthenAttributeCount;
        }

        private int GetStrenghtenLevelWeight(ConfItemTreasure data, int index)
        {
            return data.strengthen_attrs[index].every_level_add;
        }

        private ConfCommonAttrSetPack GetStrenghtenAttributeSetpack(ConfItemTreasure data, int index)
        {
            return data.strengthen_attrs[index].attr_set_pack;
        }

        private int GetRefineLevel(DataItemTreasure data)
        {
            return data.RefineLevel;
        }

        private int GetRefineAttributeCount(DataItemTreasure data)
        {
            return data.RefineAttributeCount;
        }

        private int GetRefineLevelWeight(ConfItemTreasure data, int index)
        {
            return data.refine_attrs[index].every_level_add;
        }

        private ConfCommonAttrSetPack GetRefineAttributeSetpack(ConfItemTreasure data, int index)
        {
            return data.refine_attrs[index].attr_set_pack;
        }
        #endregion
        /// <summary>
        /// Delegate shapes for the level and count getters and for the per-index config lookups.
        /// </summary>
        delegate int GetIntValue(DataItemTreasure data);
        delegate int GetAttributeIntValue(ConfItemTreasure data, int i);
        delegate ConfCommonAttrSetPack GetAttributePackValue(ConfItemTreasure data, int i);

        /// <summary>
        /// Reads the treasure from Command, not from the caller's argument. Rows 0 to count−1 are
        /// filled and shown, and the rest are hidden. If the arrays differ in length, every row is
        /// hidden and a warning is logged instead.
        /// </summary>
        private void RefreshAttributeLabels(UILabel[] Titles, UILabel[] Values,
                                            GetIntValue GetLevel,
                                            GetIntValue GetAttributeCount,
                                            GetAttributeIntValue GetAttributeWeight,
                                            GetAttributePackValue GetAttributeSetPack)
        {
            if (Titles.Length != Values.Length)
            {
                HideAttibuteLabels(Titles, Values);

                LogMan.Warning("@UI BIGBIG!!, attribute titles' count doesn't equal to values'.");
                return;
            }

            DataItemTreasure data = Command.Treasure;
            ConfItemTreasure conf = data.TreasureConf;

            int level = GetLevel(data);
            int count = GetAttributeCount(data);
            for (int i = 0; i < count; ++i)
            {
                ConfCommonAttrSetPack pack = GetAttributeSetPack(conf, i);
                // Value is base plus per-level gain times (level − 1). Example: base 100,
                // every_level_add 20, level 5 gives 100 + 20 × 4 = 180; level 1 gives just the
                // base.
                int val = (int)pack.attrset_count + GetAttributeWeight(conf, i) * (level - 1);

                UILabel title = Titles[i];
                UILabel value = Values[i];

                title.SetTextEx(pack.AttrSetName);
                value.SetTextEx(val);

                title.SetActiveEx(true);
                value.SetActiveEx(true);
            }

            // Hides any leftover rows from a treasure that had more attributes.
            HideAttibuteLabels(Titles, Values, count);
        }

        /// <summary>
        /// Hides rows from index from to the end, using Titles.Length as the bound for both arrays.
        /// </summary>
        private void HideAttibuteLabels(UILabel[] Titles, UILabel[] Values, int from = 0)
        {
            int count = Titles.Length;
            for (int i = from; i < count; ++i)
            {
                Titles[i].SetActiveEx(false);
                Values[i].SetActiveEx(false);
            }
        }

        #region Effect
        /// <summary>
        /// Glow and light are always switched together.
        /// </summary>
        private void SetEffectActive(bool is_active)
        {
            this.EffectGlow.SetActiveEx(is_active);
            this.EffectLight.SetActiveEx(is_active);
        }
        #endregion
        #region Cmd

        /// <summary>
        /// Carries the treasure just cast; OnHide forwards it to the develop window.
        /// </summary>
        public class Cmd : CmdBase
        {
            public DataItemTreasure Treasure;

            public Cmd() : base(CmdID.CmdTreasureCastingComplete) { }
        }

        #endregion
    }
}
