/*
 * Builds the treasure detail panel from four sub-panes, fed either by an owned treasure instance
 * or by a config entry alone. Setting one source clears the other. Refresh then updates each pane,
 * ReLayout stacks the panes and resizes the collider, and the scroll view returns to the top. With
 * only a config, the refine and extra-attribute panes are always hidden.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
public class GUITreasureInfoDetailPanel : GUIView {

    public GUITreasureInfoDetailAbstract intro_pane;
    public GUITreasureInfoDetailStrengthen strengthen_pane;
    public GUITreasureInfoDetailRefine refine_pane;
    public GUITreasureInfoDetailExtraAttrPane extra_attr_pane;
    public UIScrollView scroll_view;
    public UIWidget box_collider_widget;

    private DataItemTreasure dataTreasure;
    private ConfItemTreasure confTreasure;

    /// <summary>
    /// 调用 OnInit 进行初始化
    /// </summary>
    public void OnInit() {
        refine_pane.OnInit();
        extra_attr_pane.OnInit();
    }


    public void SetTreasureDataItem(DataItemTreasure data) {
        dataTreasure = data;
        // Clearing the other source matters because every Refresh step checks dataTreasure before
        // confTreasure.
        confTreasure = null;
        Refresh();
        // Relayout runs after Refresh because Refresh turns panes on and off, which changes the
        // total height.
        ReLayout();
        ScrollToTop();
    }

    public void SetTreasureConfItem(ConfItemTreasure conf) {
        confTreasure = conf;
        dataTreasure = null;
        Refresh();
        ReLayout();
        ScrollToTop();
    }

    private void RefreshAbstract(){
        if (dataTreasure != null) {
            intro_pane.Refresh(dataTreasure);
        } else if (confTreasure != null) {
            intro_pane.Refresh(confTreasure);
        }
    }

    private void RefreshStrengthenInfo(){
        if (dataTreasure != null) {
            bool can_equip = dataTreasure.TreasureConf.can_equip;
            strengthen_pane.SetActiveEx(can_equip);
            if (can_equip) {
                strengthen_pane.Refresh(dataTreasure);
            }
        } else if (confTreasure != null) {
            bool can_equip = confTreasure.can_equip;
            strengthen_pane.SetActiveEx(can_equip);
            if (can_equip) {
                strengthen_pane.Refresh(confTreasure);
            }
        }
    }

    private void RefreshRefineInfo(){
        if (dataTreasure != null) {
            // The refine pane appears only for an equippable treasure that has been refined at
            // least once.
            bool ret = dataTreasure.RefineLevel != 0 && dataTreasure.TreasureConf.can_equip;
            refine_pane.SetActiveEx(ret);
            if (ret) {
                refine_pane.Refresh(dataTreasure);
            }
        } else if (confTreasure != null) {
            refine_pane.SetActiveEx(false);
        }
    }

    private void RefreshExtraAttrInfo()
    {
        if (dataTreasure != null)
        {
            // The extra-attribute pane appears only when the config lists extra refine attributes.
            bool ret = dataTreasure.TreasureConf.refine_attrs_extra != null && dataTreasure.TreasureConf.refine_attrs_extra.Length > 0;
            extra_attr_pane.SetActiveEx(ret);
            if (ret)
            {
                extra_attr_pane.Refresh(dataTreasure);
            }
        }
        else if (confTreasure != null)
        {
            extra_attr_pane.SetActiveEx(false);
        }
    }

    /// <summary>
    /// 调用 Refresh 进行刷新
    /// </summary>
    public void Refresh() {
        RefreshAbstract();
        RefreshStrengthenInfo();
        RefreshRefineInfo();
        RefreshExtraAttrInfo();
    }
    public void ScrollToTop() {
        scroll_view.ResetPosition();
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void ReLayout() {
        layout.Relayout();
        BoxCollider boxcollider = GetComponent<BoxCollider>();
        if (boxcollider != null) {
            float height = layout.GetHeight();
            // The collider height is set to the layout height, and its center sits at minus half
            // of that height, so the box runs from the panel origin down to the end of the
            // content. For example, a height of 600 gives a center y of -300.
            boxcollider.size = new Vector3(boxcollider.size.x, height, boxcollider.size.z);
            boxcollider.center = new Vector3(boxcollider.center.x, -height * 0.5f, boxcollider.center.z);
        }
    }
    public CALTAVIA.Unity.VerticalLayout layout;
}

}
