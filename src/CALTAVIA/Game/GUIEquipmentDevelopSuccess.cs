/*
 * Shows a timed result popup after equipment is strengthened or refined. OnShow sets a deadline
 * one second ahead, and Update calls Finish once Time.time passes it. OnRefresh takes the window's
 * Cmd and hands the window to the action object the caller placed in it. Each action writes the
 * labels and resonance status itself, so what appears depends on which action class was chosen.
 * The strengthen action shows the resonance block only when the resonance level rose, and the
 * refine action always hides it.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIEquipmentDevelopSuccess : GUIWindow {

        public UITransformStatus status;
        public UILabel critial_info;
        public UILabel[] attr_add;
        public UILabel desc;
        public UILabel resonance_title;
        public UILabel[] resonance_attr_add;

        /// <summary>
        /// Seconds the popup stays open; OnShow adds this to Time.time, so a popup shown at time 10
        /// gets a deadline of 11.
        /// </summary>
        const int duration = 1;
        /// <summary>
        /// Auto-close deadline in game time; -1 means no close is pending, which the positive check
        /// in Update relies on.
        /// </summary>
        float timeToHide = -1;
        protected override void OnShow() {
            timeToHide = Time.time + duration;
        }

        //保持该显示一定的时间后自动退出
        void Update () {
            if(timeToHide > 0 && timeToHide < Time.time) {
                // Cleared before Finish so later frames do not call Finish again for the same
                // showing.
                timeToHide = -1;
                Finish();
            }
        }

        public void SetResonanceStatusVisible(bool visible) {
            // Switches the status component between its "1" and "0" states to match the requested
            // visibility.
            status.SetStatus(visible ? "1" : "0");
        }

        protected override void OnRefresh() {
            // Without a Cmd or an action nothing is written, and the labels keep whatever text
            // they had.
            var cmd = this.GetCmd<Cmd>();
            if(cmd == null)
                return;
            var action = cmd.action;
            if(action != null)
                action.OnRefresh(this);
        }

        /// <summary>
        /// Carries the action that fills the window, bound to the CmdEquipmentDevelopSuccess id
        /// through the base constructor.
        /// </summary>
        public class Cmd : CmdBase {
            public ICmdAction<GUIEquipmentDevelopSuccess> action;

            public Cmd() : base(CmdID.CmdEquipmentDevelopSuccess) {
            }
        }
        /// <summary>
        /// Fills the popup for a strengthen result. A StrengthenCount above 1 selects the
        /// multi-strengthen text, which includes CriticalCount only when it is positive: count 5,
        /// criticals 2 and DeltaLv 7 use the x5 key with 5, 2 and 7, while criticals 0 use the x5.2
        /// key with 5 and 7.
        /// </summary>
        public class CmdActionOpenStrengthenSuccess : ICmdAction<GUIEquipmentDevelopSuccess> {
            public DataItemEquipment Equipment;
            public int CriticalCount;
            public int DeltaLv;
            public bool IsCritical;
            public bool IsSuperCritical;
            public int StrengthenCount = 1;
            public int OldResonanceLv;
            public int NewResonanceLv;
            /// <summary>
            /// Super critical takes priority over plain critical; when neither is set the empty
            /// string clears the label.
            /// </summary>
            private string GetCriticalInfo() {
                if(IsSuperCritical)
                    return Locale.L("ui.equipment.attr.change.strengthen.super.critical");
                else if(IsCritical)
                    return Locale.L("ui.equipment.attr.change.strengthen.critical");
                else
                    return string.Empty;
            }

            public void OnRefresh(GUIEquipmentDevelopSuccess win) {
                // With no equipment set, nothing is written and the previous display stays.
                if(Equipment == null) 
                    return;
                win.critial_info.SetTextEx(GetCriticalInfo());

                if(StrengthenCount > 1) {
                    if(CriticalCount > 0) {
                        win.desc.SetTextEx(Locale.L("ui.equipment.attr.change.strengthen.lv.up.x5", StrengthenCount, CriticalCount, DeltaLv));
                    }
                    else {
                        win.desc.SetTextEx(Locale.L("ui.equipment.attr.change.strengthen.lv.up.x5.2", StrengthenCount, DeltaLv));
                    }
                }
                else {
                    win.desc.SetTextEx(Locale.L("ui.equipment.attr.change.strengthen.lv.up", DeltaLv));
                }

                var attr_pack = Equipment.EquipmentConf.basic_attr;
                // The bonus grows linearly with the levels gained: a per-level value of 12 and
                // DeltaLv 3 give 36, which is formatted through the basic attribute set. The
                // second attribute label is cleared because a strengthen result shows only one
                // attribute.
                var val = Equipment.EquipmentConf.strengthen_attr_val * DeltaLv;
                win.attr_add[0].SetTextEx(string.Format("{0} {1}", attr_pack.AttrSetName, attr_pack.GetAttrSetValue(val)));
                win.attr_add[1].SetTextEx(string.Empty);

                // The resonance block appears only when the resonance level went up, and its title
                // shows the new level.
                if(NewResonanceLv > OldResonanceLv) {
                    win.SetResonanceStatusVisible(true);
                    win.resonance_title.SetTextEx(Locale.L("ui.equipment.attr.change.refine.activation", NewResonanceLv));
                    var conf = Bean<EquipmentMan>.Instance.GetEquipmentResonanceConfWithResonanceLv(NewResonanceLv);
                    // With no config or attribute list for the new level, the method returns after
                    // the block has already been shown and titled.
                    if(conf == null || conf.resonance_attrs == null)
                        return;
                    // Labels beyond the config's attribute count are blanked. For example, with 4
                    // labels and 2 attributes, labels 0 and 1 are filled and labels 2 and 3 are
                    // cleared.
                    for (int i = 0, len = win.resonance_attr_add.Length; i < len; i++) {
                        var label = win.resonance_attr_add[i];
                        if(i < conf.resonance_attrs.Length) {
                            var attr = conf.resonance_attrs[i];
                            label.SetTextEx(string.Format("{0} {1}", attr.AttrSetName, attr.AttrSetValue));
                        }
                        else {
                            label.SetTextEx(string.Empty);
                        }
                    }
                }
                else {
                    win.SetResonanceStatusVisible(false);
                }
            }
        }
        /// <summary>
        /// Fills the popup for a refine result. The resonance block is always hidden, and
        /// IsDirectLvUp adds the direct level-up line.
        /// </summary>
        public class CmdActionOpenRefineSuccess : ICmdAction<GUIEquipmentDevelopSuccess> {
            public DataItemEquipment Equipment;
            public bool IsDirectLvUp;

            public void OnRefresh(GUIEquipmentDevelopSuccess win) {
                if(Equipment == null) 
                    return;
                win.SetResonanceStatusVisible(false);
                win.critial_info.SetTextEx(IsDirectLvUp ? Locale.L("ui.equipment.attr.change.refine.direct") : string.Empty);
                win.desc.SetTextEx(Locale.L("ui.equipment.attr.change.refine.lv.up", Equipment.RefineLevel));

                var attr_packs = Equipment.EquipmentConf.refine_attrs;
                // Refine packs are indexed from level 1, so RefineLevel 3 reads pack 2. At the
                // maximum refine level, every attribute label is cleared instead.
                if(!Equipment.ReachingMaxRefineLv) {
                    var pack = attr_packs[Equipment.RefineLevel - 1];

                    for (int i = 0, len = win.attr_add.Length; i < len; i++) {
                        var label = win.attr_add[i];
                        label.SetTextEx(string.Empty);
                        if(i < pack.attr_adds.Length) {
                            label.SetTextEx(string.Format("{0} {1}",pack.attr_adds[i].AttrSetName, pack.attr_adds[i].AttrSetValue));
                        }
                        else {
                            label.SetTextEx(string.Empty);
                        }
                    }
                }
                else {
                    for (int i = 0, len = win.attr_add.Length; i < len; i++) {
                        var label = win.attr_add[i];
                        label.SetTextEx(string.Empty);
                    }
                }
            }
        }
    }
}
