/*
 * Shows one treasure as a selectable develop icon: the strengthen level is the icon count, a
 * refine label appears only when refine level is above zero, and separate objects toggle the
 * selection and hint markers.
 */
namespace CALTAVIA.Game
{
using UnityEngine;
using CALTAVIA.Unity;

public class GUITreasureDevelopSelectIcon : GUIView {

public UIUnifiedIcon icon;
public GameObject select;
public GameObject hint;

private long uuid;

public void SetTreasure(long _uuid, bool _select) {
    uuid = _uuid;
	DataItemTreasure t = Bean<TreasureMan>.Instance.GetDataItemTreasure(uuid);
	icon.Show(t.TreasureConf)
		.SetCount(t.StrengthenLevel, UIUnifiedIcon.Kth._1);
	if (t.RefineLevel > 0) {
		icon.SetTextActive(UIUnifiedIcon.LabelUsage.Name, true, UIUnifiedIcon.Kth._1);
		icon.SetName(string.Format(Locale.L("ui.item.refineLevel"), t.RefineLevel),
		             UIUnifiedIcon.Kth._1);
	} else {
		icon.SetTextActive(UIUnifiedIcon.LabelUsage.Name, false, UIUnifiedIcon.Kth._1);
	}
    select.SetActive(_select);
}

public void ShowHint(bool show) {
    hint.SetActiveEx(show);
}
}
}
