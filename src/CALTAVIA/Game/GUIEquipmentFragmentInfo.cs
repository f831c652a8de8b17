/*
 * Info window for an equipment fragment, opened either for a fragment held in the bag or only by
 * its config id. Each open action writes the fragment or id and a tab index into the shared
 * EquipmentFragmentInfoModel. It then refreshes in a fixed order: the left part (score, slot
 * position, icon, compose progress), the equipment detail tab, the obtain-way tab and finally the
 * tab selection. Each refresh step uses model.Fragment when it is set and otherwise looks up
 * configs by model.FragmentId. OnInit creates the detail pane and fills the tab lists, so it has
 * to run before any refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    
    public class GUIEquipmentFragmentInfo : GUIWindow {

        public GameObject btnClose;

        public UIUnifiedIcon icon;
        public UILabel score;
        public UILabel position;
        public UILabel fragment_progress_label;
        public UISlider fragment_progress;

        public UIToggle tabEquipmentInfo;
        public UIToggle tabObtainWay;
        public GameObject detail_info_obj;
        public GameObject detail_info_prefab;
        public GUIEquipmentFragmentObtainWayPanel obtainWayPane;
        /// <summary>
        /// Created from detail_info_prefab in InitView; it stays null until OnInit has run.
        /// </summary>
        GUIEquipmentInfoDetailPanel detailPane;

        readonly EquipmentFragmentInfoModel model = new EquipmentFragmentInfoModel();
        public EquipmentFragmentInfoModel DataModel { get { return model; } }
        /// <summary>
        /// Parallel lists: index 0 holds the obtain-way toggle and its pane, and index 1 holds the
        /// equipment info toggle and its pane, matching the arguments passed to ChangeTab.
        /// </summary>
        readonly List<UIToggle> tabList = new List<UIToggle>();
        readonly List<GameObject> tabObjList = new List<GameObject>();

        protected override void OnInit () {
            InitView();
            InitEventHandler();
        }

        void InitView() {
            var go = Object.Instantiate(detail_info_prefab);
            // The instance is placed under detail_info_obj with an identity local transform, so it
            // sits at the container's origin at the container's scale.
            go.transform.parent = detail_info_obj.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            detailPane = go.GetComponent<GUIEquipmentInfoDetailPanel>();
            // Initialised right after creation, before the tab lists take a reference to its game
            // object.
            detailPane.OnInit();

            tabList.Add(tabObtainWay);
            tabList.Add(tabEquipmentInfo);

            tabObjList.Add(obtainWayPane.gameObject);
            tabObjList.Add(detailPane.gameObject);
        }

        void InitEventHandler() {
            UIEventUtils.OnClick(btnClose, OnClickClose);
            UIEventUtils.OnClick(tabEquipmentInfo, OnClickTabEquipmentInfo);
            UIEventUtils.OnClick(tabObtainWay, OnClickTabObtainWay);
        }
            
        void OnClickClose() {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentFragmentInfo);
        }

        void OnClickTabEquipmentInfo() {
            ChangeTab(1);
        }

        void OnClickTabObtainWay() {
            ChangeTab(0);
        }

        /// <summary>
        /// Only an index inside the list range changes toggles and panes. For example, index 1
        /// turns on the equipment info toggle and detail pane and turns off the obtain-way pair.
        /// The matching pane is then scrolled back to the top.
        /// </summary>
        void ChangeTab(int index) {
            if(index > -1 && index < tabList.Count) {
                for (int i = 0, len = tabList.Count; i < len; i++) {
                    if(i == index) {
                        tabList[i].value = true;
                        tabObjList[i].SetActiveEx(true);
                    }
                    else {
                        tabList[i].value = false;
                        tabObjList[i].SetActiveEx(false);
                    }
                }
            }

            if(index == 0)
                obtainWayPane.ScrollToTop();
            else if(index == 1)
                detailPane.ScrollToTop();
        }

        /// <summary>
        /// Called last by each open action, so the selected tab is set after both panes have
        /// received their data.
        /// </summary>
        void RefreshTabs() {
            ChangeTab(model.TabIndex);
        }

        /// <summary>
        /// A bag fragment goes through its own overload; an id with no config leaves the pane as it
        /// was.
        /// </summary>
        void RefreshTabObtainWay() {
            if(model.Fragment != null) {
                obtainWayPane.SetObtainWay(model.Fragment);
            }
            else {
                var conf = Config.Get<ConfItemEquipmentFragment>(model.FragmentId);
                if(conf == null) return;
                obtainWayPane.SetObtainWay(conf);
            }
        }

        void RefreshTabEquipmentInfo() {
            if(model.Fragment != null) {
                // The detail tab always shows the fragment's target equipment, reached either from
                // the held item or from the fragment config.
                var equipmentConf = Config.Get<ConfItemEquipment>(model.Fragment.ConfFragment.target_equipment_id);
                detailPane.SetEquipmentConf(equipmentConf);
            }
            else {
                var fragment_conf = Config.Get<ConfItemEquipmentFragment>(model.FragmentId);
                if(fragment_conf == null) return;
                var equipmentConf = Config.Get<ConfItemEquipment>(fragment_conf.target_equipment_id);
                detailPane.SetEquipmentConf(equipmentConf);
            }
        }

        /// <summary>
        /// Score and position come from the equipment the fragment composes into. If that config is
        /// missing, the method returns before touching any field of the left part.
        /// </summary>
        void RefreshLeftPartFragmentInfo() {
            if(model.Fragment != null) {
                var conf = EquipmentTool.GetComposedEquipmentConf(model.Fragment.id);
                if(conf == null) return;
                score.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcEquipmentScore(conf));
                position.SetTextEx(EquipmentTool.GetEquipmentPositionDesc(conf.equip_position));

                // Icon and name come from the held item here and from the fragment config in the
                // id branch.
                icon.Show(model.Fragment).SetName(model.Fragment.NameWithColor);
                fragment_progress_label.SetTextEx(EquipmentTool.GetEquipmentFragmentComposeProgressDesc(model.Fragment.id));
                fragment_progress.SetSliderValueEx(EquipmentTool.GetEquipmentFragmentComposeProgress(model.Fragment.id));
            }
            else {
                var fragment_conf = Config.Get<ConfItemEquipmentFragment>(model.FragmentId);
                if(fragment_conf == null) return;

                var conf = EquipmentTool.GetComposedEquipmentConf(model.FragmentId);
                if(conf == null) return;
                score.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcEquipmentScore(conf));
                position.SetTextEx(EquipmentTool.GetEquipmentPositionDesc(conf.equip_position));

                icon.Show(fragment_conf).SetName(fragment_conf.NameWithColor);
                fragment_progress_label.SetTextEx(EquipmentTool.GetEquipmentFragmentComposeProgressDesc(model.FragmentId));
                fragment_progress.SetSliderValueEx(EquipmentTool.GetEquipmentFragmentComposeProgress(model.FragmentId));
            }
        }

        protected override void OnRefresh() {
            var cmd = this.GetCmd<Cmd>();
            if(cmd == null)
                return;
            var action = cmd.action;
            if(action != null)
                action.OnRefresh(this);
        }

        public class Cmd : CmdBase {
            public ICmdAction<GUIEquipmentFragmentInfo> action;

            public Cmd() : base(CmdID.CmdEquipmentFragmentInfo) {
            }
        }
        /// <summary>
        /// Opens for a fragment item from the bag: it stores the item and tab index in the model,
        /// then refreshes every part.
        /// </summary>
        public class CmdActionOpenInBag : ICmdAction<GUIEquipmentFragmentInfo> {
            public DataItemEquipmentFragment Fragment;
            public int TabIndex;

            public void OnRefresh(GUIEquipmentFragmentInfo win) {
                var model = win.DataModel;
                model.Fragment = Fragment;
                model.TabIndex = TabIndex;
                win.RefreshLeftPartFragmentInfo();
                win.RefreshTabEquipmentInfo();
                win.RefreshTabObtainWay();
                win.RefreshTabs();
            }
        }
        public class CmdActionOpenById : ICmdAction<GUIEquipmentFragmentInfo> {
            public int FragmentId;
            public int TabIndex;

            public void OnRefresh(GUIEquipmentFragmentInfo win) {
                var model = win.DataModel;
                model.FragmentId = FragmentId;
                // Fragment is cleared so every refresh step takes the id-based branch, not a
                // fragment left over from an earlier open.
                model.Fragment = null;
                model.TabIndex = TabIndex;
                win.RefreshLeftPartFragmentInfo();
                win.RefreshTabEquipmentInfo();
                win.RefreshTabObtainWay();
                win.RefreshTabs();
            }
        }
    }
}
