/*
 * Shows the detail side of one equipment, either from a bare template config or from an owned
 * item, and passes that source to each child section. SetEquipmentConf and SetEquipmentDataItem
 * each store one source and clear the other, then run Refresh, ReLayout and ScrollToTop in that
 * order, so the layout is measured after sections have been shown or hidden. Refresh calls every
 * per-section method, and each of them returns at once when neither source is set. Sections that
 * depend on upgrade progress (refine, stars, alchemy) are hidden for a template source. OnInit is
 * meant to run before the first refresh so the refine and suit panes are initialised.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEquipmentInfoDetailPanel : GUIView
    {
        public GUIEquipmentInfoDetailAbstract intro_pane;
        public GUIEquipmentInfoDetailStrengthen strengthen_pane;
        public GUIEquipmentInfoDetailRefine refine_pane;
        public GUIEquipmentInfoStarLift liftStarPanel;
        public GUIEquipmentInfoDetailAlchemy alchemyPanel;
        public TableLayout refine_extra_panel; // 精炼额外属性面板
        public GUIEquipmentInfoDetailSuit suit_pane;
        public UIScrollView scroll_view;
        public UIWidget box_collider_widget;
        public VerticalLayout layout;

        /// <summary>
        /// The setters keep at most one of these two set; with an owned item, its EquipmentConf
        /// supplies the template values.
        /// </summary>
        ConfItemEquipment confEquipment;
        DataItemEquipment dataEquipment;

        public void OnInit()
        {
            refine_pane.OnInit();
            suit_pane.OnInit();
        }

        public void SetEquipmentConf(ConfItemEquipment conf)
        {
            confEquipment = conf;
            dataEquipment = null;
            Refresh();
            ReLayout();
            ScrollToTop();
        }

        public void SetEquipmentDataItem(DataItemEquipment data)
        {
            dataEquipment = data;
            confEquipment = null;
            Refresh();
            ReLayout();
            ScrollToTop();
        }

        void RefreshAbstract()
        {
            if (confEquipment == null && dataEquipment == null)
                return;
            if (confEquipment != null) {
                intro_pane.Refresh(confEquipment);
            } else if (dataEquipment != null) {
                // The intro is always built from the template, even for an owned item, so it shows
                // no per-item progress.
                intro_pane.Refresh(dataEquipment.EquipmentConf);
            }
        }

        void RefreshStrengthenInfo()
        {
            if (confEquipment == null && dataEquipment == null)
                return;
            if (confEquipment != null) {
                strengthen_pane.Refresh(confEquipment);
            } else if (dataEquipment != null) {
                strengthen_pane.Refresh(dataEquipment);
            }
        }

        void RefreshRefineInfo()
        {
            if (confEquipment == null && dataEquipment == null)
                return;
            if (confEquipment != null) {
                refine_pane.SetActiveEx(false);
            } else if (dataEquipment != null) {
                // A refine level of 0 hides the pane; the refine pane reads its attributes at
                // index level minus one, so it has nothing to list at level 0.
                if (dataEquipment.RefineLevel == 0) {
                    refine_pane.SetActiveEx(false);
                } else {
                    refine_pane.SetActiveEx(true);
                    refine_pane.Refresh(dataEquipment);
                }
            }
        }

        void RefreshStarLiftingInfo()
        {
            if (confEquipment == null && dataEquipment == null)
                return;
            if (confEquipment != null) {
                refine_pane.SetActiveEx(false);
                liftStarPanel.SetActiveEx(false);
            } else if (dataEquipment != null) {
                // Zero stars hides the star section entirely instead of showing an empty current
                // level.
                if (dataEquipment.StarCount == 0) {
                    liftStarPanel.SetActiveEx(false);
                } else {
                    liftStarPanel.SetActiveEx(true);
                    liftStarPanel.Refresh(dataEquipment);
                }
            }
        }

        void RefreshRefineExtraInfo()
        {
            if (confEquipment == null && dataEquipment == null)
                return;
            // Stays 0 for a template source, so every extra attribute with an unlock level above 0
            // is shown greyed.
            int currRefineLv = 0;
            if (dataEquipment != null) {
                currRefineLv = dataEquipment.RefineLevel;
            }
            // Takes the extra attribute packs from the template, or from the owned item's template
            // when an item is set.
            ConfItemEquipment.RefineExtraAttrPack[] extraAttr = dataEquipment == null ? confEquipment.refine_attrs_extra : dataEquipment.EquipmentConf.refine_attrs_extra;
            if (extraAttr == null || extraAttr.Length == 0) {
                refine_extra_panel.SetActiveEx(false);
            } else {
                refine_extra_panel.SetActiveEx(true);
                var dataList = new System.Collections.Generic.List<GUIEquipmentInfoExtraAttr.AttrDisplayData>();
                for (int i = 0; i < extraAttr.Length; ++i) {
                    var conf = extraAttr[i];
                    // All packs are listed; only the colour differs. Example: refine level 3 with
                    // packs unlocking at 2 and 5 gives the first in green and the second in grey.
                    if (conf.unlock_refine_level <= currRefineLv) {
                        dataList.Add(new GUIEquipmentInfoExtraAttr.AttrDisplayData {
                            Conf = conf,
                            IsGray = false,
                        });
                    } else {
                        dataList.Add(new GUIEquipmentInfoExtraAttr.AttrDisplayData {
                            Conf = conf,
                            IsGray = true,
                        });
                    }
                }
                // A new provider is built on every refresh, so rows always match the current
                // source.
                refine_extra_panel.SetData(new ListProvider(dataList, null));
            }
        }

        void RefreshAlchemyInfo()
        {
            if (confEquipment == null && dataEquipment == null)
                return;
            if (confEquipment != null) {
                alchemyPanel.SetActiveEx(false);
            } else if (dataEquipment != null) {
                // An alchemy level of 0 or below hides the alchemy section.
                if (dataEquipment.AlchemyLevel <= 0) {
                    alchemyPanel.SetActiveEx(false);
                } else {
                    alchemyPanel.SetActiveEx(true);
                    alchemyPanel.Refresh(dataEquipment);
                }
            }
        }

        void RefreshSuitInfo()
        {
            if (confEquipment == null && dataEquipment == null)
                return;
            if (confEquipment != null) {
                suit_pane.Refresh(confEquipment);
            } else if (dataEquipment != null) {
                suit_pane.Refresh(dataEquipment);
            }
        }

        public void Refresh()
        {
            RefreshAbstract();
            RefreshStrengthenInfo();
            RefreshRefineInfo();
            RefreshStarLiftingInfo();
            RefreshRefineExtraInfo();
            RefreshSuitInfo();
            RefreshAlchemyInfo();
        }

        public void ScrollToTop()
        {
            scroll_view.ResetPosition();
        }

        public void ReLayout()
        {
            layout.Relayout();
            // The collider on this object is resized to the laid-out height so touch and scroll
            // input covers the whole content.
            var col = GetComponent<BoxCollider>();
            if (col != null) {
                float height = layout.GetHeight();
                col.size = new Vector3(col.size.x, height, col.size.z);
                // The centre sits at minus half the height so the box hangs down from the origin:
                // a height of 600 gives size 600 and centre -300, covering 0 to -600.
                col.center = new Vector3(col.center.x, -height * 0.5f, col.center.z);
            }
        }
    }
}
