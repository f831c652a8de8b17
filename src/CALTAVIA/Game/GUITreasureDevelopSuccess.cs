/*
 * Pops up a short-lived result window after a treasure is strengthened or refined. Callers put a
 * Cmd holding one of two action objects, and OnRefresh hands the window to that action, which
 * calls back into the matching private refresh method with the treasure uuid and the levels
 * recorded before the upgrade. Each refresh compares the old and current resonance levels, and for
 * refine also the extra-attribute level, to pick a status key and decide which extra sections to
 * fill. It then always rewrites the title and main attribute labels. OnShow arms a timer that
 * Update uses to close the window about two seconds later.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    //用在锻造或者精炼成功之后显示属性增加的窗口
    public class GUITreasureDevelopSuccess : GUIWindow
    {
        //showing/hiding animation
        public UITransformStatus status;

        //标题
        public UILabel title;
        /// <summary>
        /// Filled in index order with the treasure's main attributes, using 1-based attribute
        /// indices, so label 0 shows attribute 1.
        /// </summary>
        public UILabel[] attrs;
        //共鸣
        public UILabel resonance_title;
        /// <summary>
        /// Pool of labels for resonance attributes; on each fill, labels beyond the config's
        /// attribute count are hidden.
        /// </summary>
        public UILabel[] resonance_attrs;
        //额外属性
        public UILabel attr_extra_title;
        public UILabel attr_extra_content;
        
        /// <summary>
        /// OnRefresh draws nothing unless action is set to one of the two action classes below.
        /// </summary>
        public class Cmd : CmdBase {
            public ICmdAction<GUITreasureDevelopSuccess> action;
            
            public Cmd()
                : base(CmdID.CmdTreasureDevelopSuccess)
            {
            }
        }

        /// <summary>
        /// Snapshot of levels taken before refining; OnRefreshRefine compares them with the current
        /// values to find what changed.
        /// </summary>
        public class CmdActionRefine : ICmdAction<GUITreasureDevelopSuccess>
        {
            public long uuid;
            public int oldLevel;
            public int oldResonanceLevel;
            public int oldAttrExtraLevel;
            public void OnRefresh(GUITreasureDevelopSuccess win){
                win.OnRefreshRefine(uuid, oldLevel, oldResonanceLevel, oldAttrExtraLevel);
            }
        }
        /// <summary>
        /// Same role for strengthening, but with no extra-attribute level, because
        /// OnRefreshStrengthen only compares the resonance level.
        /// </summary>
        public class CmdActionStrengthen : ICmdAction<GUITreasureDevelopSuccess>
        {
            public long uuid;
            public int oldLevel;
            public int oldResonanceLevel;
            public void OnRefresh(GUITreasureDevelopSuccess win){
                win.OnRefreshStrengthen(uuid, oldLevel, oldResonanceLevel);
            }
        }

        protected override void OnInit() {
            InitView();
            InitEventHandler();
        }

        private void InitView() {
        }

        private void InitEventHandler()
        {
            MessengerOperator(true);
        }

        private void MessengerOperator(bool addOrRemove) {
        }

        protected override void OnBeforeDestroy()
        {
            MessengerOperator(false);
        }


        /// <summary>
        /// A missing Cmd, or a Cmd with no action, leaves every label as it was.
        /// </summary>
        protected override void OnRefresh() {
            Cmd cmd = GetCmd<Cmd>();
            if(null == cmd) return;
            if(cmd.action != null)
                cmd.action.OnRefresh(this);
        }

        /// <summary>
        /// Seconds the window stays visible after OnShow.
        /// </summary>
        private const int duration = 2;
        /// <summary>
        /// -1 means no close is pending; a positive value is the Time.time after which Update
        /// closes the window.
        /// </summary>
        private float timeToHide = -1;
        
        /// <summary>
        /// The four branches cover every combination of the two change flags, so exactly one status
        /// key is set: "0" when nothing changed, "1" for resonance only, "2" for both, "3" for the
        /// extra attribute only. Unchanged sections are not refilled. Example: old resonance 2, new
        /// 3, extra level unchanged gives "1", and only the resonance section is rewritten.
        /// </summary>
        private void OnRefreshRefine(long uuid, int oldLevel, int oldResonanceLevel, int oldAttrExtraLevel)
        {
            //刷新共鸣属性
            int troopIndex = Bean<TreasureMan>.Instance.GetEquippedHeroTroopIndex(uuid);
            // Resonance is looked up by the troop index of the hero holding the treasure, not by
            // the treasure itself.
            int resonanceLevel = Bean<ResonanceMan>.Instance.GetTreasureRefineResonanceLevel(troopIndex);
            //刷新额外属性
            int attrExtraLevel = Bean<TreasureMan>.Instance.GetAttrExtraLevel(uuid);
            bool refineResonanceUpgradeEnabled = resonanceLevel != oldResonanceLevel;
            bool attrExtraUpgradeEnabled = attrExtraLevel != oldAttrExtraLevel;

            if(!refineResonanceUpgradeEnabled && !attrExtraUpgradeEnabled)
            {
            	status.SetStatus("0", true);
            }
            else if(refineResonanceUpgradeEnabled && !attrExtraUpgradeEnabled)
            {
            	status.SetStatus("1", true);
                OnRefreshRefineResonance(resonanceLevel, oldResonanceLevel);
            }
            else if(refineResonanceUpgradeEnabled && attrExtraUpgradeEnabled)
            {
            	status.SetStatus("2", true);
                OnRefreshRefineResonance(resonanceLevel, oldResonanceLevel);
                OnRefreshRefineAttrExtra(uuid, attrExtraLevel);
            }
            else if(!refineResonanceUpgradeEnabled && attrExtraUpgradeEnabled)
            {
            	status.SetStatus("3", true);
                OnRefreshRefineAttrExtra(uuid, attrExtraLevel);
            }
            
            
            //刷新精炼属性
            DataItemTreasure treasure = Bean<TreasureMan>.Instance.GetDataItemTreasure(uuid);
            // The treasure is read after the upgrade, so the title shows the new refine level.
            title.SetTextEx(string.Format(Locale.L("ui.treasure.tip.refine"), treasure.RefineLevel));
            // Values are computed for the current refine level, and i+1 keeps the 1-based
            // attribute numbering.
            for(int i = 0; i < attrs.Length; i++)
            {
                attrs[i].SetTextEx(string.Format("{0} {1}", Bean<TreasureMan>.Instance.GetRefineAttrName(uuid, i+1),
							Bean<TreasureMan>.Instance.GetRefineAttrValue(uuid, treasure.RefineLevel, i+1)));
            }
        }


        private void OnRefreshRefineAttrExtra (long uuid, int attrExtraLevel)
        {
            attr_extra_title.SetTextEx(Locale.L("ui.treasure.tip.refine.attr.extra"));
            ConfItemTreasure.Attribute attr = Bean<TreasureMan>.Instance.GetTreasureAttrsExtra(uuid, attrExtraLevel);
            // Only the first attribute of this level's extra set is shown, prefixed by its
            // localized description in brackets.
            attr_extra_content.SetTextEx(string.Format("【{0}】{1} {2}", Locale.L(attr.desc), attr.attrs[0].AttrSetName, attr.attrs[0].AttrSetValue));
        }

        private void OnRefreshRefineResonance (int resonanceLevel, int oldResonanceLevel)
        {
            resonance_title.SetTextEx(string.Format(Locale.L("ui.treasure.tip.refine.resonance"), resonanceLevel));
            ConfTreasureRefineResonance data = Bean<ResonanceMan>.Instance.GetTreasureRefineResonanceConfWithResonanceLv(resonanceLevel);
            // Shows one label per config attribute, then hides the rest. For example, 2 config
            // attributes and 4 labels show labels 0–1 and hide 2–3. The config is expected to have
            // no more attributes than there are labels.
            for(int i = 0; i < data.attrs.Length; i++)
            {
                resonance_attrs[i].SetActiveEx(true);
                resonance_attrs[i].SetTextEx(string.Format("{0}  {1}", data.attrs[i].AttrSetName, data.attrs[i].AttrSetValue));
            }
            for(int i = data.attrs.Length; i < resonance_attrs.Length; i ++)
            {
                resonance_attrs[i].SetActiveEx(false);
            }
        }

        /// <summary>
        /// Works like the refine path but with a single flag: unchanged resonance gives status "0",
        /// and a changed one gives "1" plus a resonance section filled from the strengthen
        /// resonance config.
        /// </summary>
        private void OnRefreshStrengthen(long uuid, int oldLevel, int oldResonanceLevel) {
            //刷新共鸣属性
            int troopIndex = Bean<TreasureMan>.Instance.GetEquippedHeroTroopIndex(uuid);
            int resonanceLevel = Bean<ResonanceMan>.Instance.GetTreasureStrengthenResonanceLevel(troopIndex);
            if(resonanceLevel == oldResonanceLevel)
            {
            	status.SetStatus("0", true);
            }
            else
            {
            	status.SetStatus("1", true);
                resonance_title.SetTextEx(string.Format(Locale.L("ui.treasure.tip.strengthen.resonance"), resonanceLevel));
                ConfTreasureStrengthenResonance data = Bean<ResonanceMan>.Instance.GetTreasureStrengthenResonanceConfWithResonanceLv(resonanceLevel);
                for(int i = 0; i < data.attrs.Length; i++)
                {
                    resonance_attrs[i].SetActiveEx(true);
                    resonance_attrs[i].SetTextEx(string.Format("{0}  {1}", data.attrs[i].AttrSetName, data.attrs[i].AttrSetValue));
                }
                for(int i = data.attrs.Length; i < resonance_attrs.Length; i ++)
                {
                    resonance_attrs[i].SetActiveEx(false);
                }
            }
            
            //刷新强化属性
            DataItemTreasure treasure = Bean<TreasureMan>.Instance.GetDataItemTreasure(uuid);
            // The title and attribute values use the strengthen level after the upgrade.
            title.SetTextEx(string.Format(Locale.L("ui.treasure.tip.strengthen"), treasure.StrengthenLevel));
            for(int i = 0; i < attrs.Length; i++) {
                attrs[i].SetTextEx(string.Format("{0} {1}", Bean<TreasureMan>.Instance.GetStrengthenAttrName(uuid, i+1),
							Bean<TreasureMan>.Instance.GetStrengthenAttrValue(uuid, treasure.StrengthenLevel, i+1)));
            }
        }

        protected override void OnShow()
        {
            // Example: a window shown at Time.time 10.0 closes on the first frame after 12.0.
            timeToHide = Time.time + duration;
        }

        void Update()
        {
            // Resetting to -1 before Finish makes the close happen only once per show.
            if (timeToHide > 0 && timeToHide < Time.time) {
                timeToHide = -1;
                Finish(null, false);
            }
        }
    }
}
