/*
 * Shows one row of the role info currency list. Given a GUIRoleInfo.CurrencyInfo, it shows the
 * count, icon and name; any other data, including null, hides all three widgets.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
public class GUIRoleInfoCurrencyItem : UILayoutViewItem
{
    public UILabel count;
    public UILabel currencyName;
    public UISprite icon;
    GUIRoleInfo.CurrencyInfo currencyinfo;
    protected override void OnItemDataUpdated(int i, object d)
    {
        base.OnItemDataUpdated(i, d);
        // The as cast yields null for other types, so unexpected data hides the row instead of
        // throwing.
        currencyinfo = d as GUIRoleInfo.CurrencyInfo;
        if(null == currencyinfo)
        {
            count.SetActiveEx(false);
            icon.SetActiveEx(false);
            currencyName.SetActiveEx(false);
        }
        else
        {
            count.SetActiveEx(true);
            icon.SetActiveEx(true);
            currencyName.SetActiveEx(true);
            count.SetTextEx(currencyinfo.count);
            icon.SetSpriteEx(currencyinfo.icon);
            currencyName.SetTextEx(currencyinfo.name);
        }
    }
}
}
