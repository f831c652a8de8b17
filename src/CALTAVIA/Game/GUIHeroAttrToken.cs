/*
 * Shows one fight attribute as a name and value label pair in a list; it takes only
 * DataFightAttrForDisplay items and copies their display type and display value strings into the
 * two labels.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
  public class GUIHeroAttrToken : UIListItem
  {
    public UILabel attrName;
    public UILabel attrValue;

    public override bool IsRightItemForData(object d) { return d is DataFightAttrForDisplay; }

    public override void OnItemDataUpdated(int i, object d)
    {
      base.OnItemDataUpdated(i, d);
      DataFightAttrForDisplay data = d as DataFightAttrForDisplay;
      if (data != null)
        SetAttr(data.GetDisplayType(), data.GetDisplayValue());
    }

    void SetAttr(string typeDisplay, string valueDisplay)
    {
      attrName.text = typeDisplay;
      attrValue.text = valueDisplay;
    }
  }
}
