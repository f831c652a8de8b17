/*
 * Shows one treasure in the development window's slot row. SetTreasure fills the icon and name
 * from TreasureMan, and for the treasure being edited it also shows the score and the current
 * marker. ShowHint toggles the hint effect together with its optional particles.
 */
using CALTAVIA.Unity;
using CALTAVIA.Protocol.Client;

namespace CALTAVIA.Game
{
    public class GUITreasureDevelopSelectIcon : IUIBehaviour
    {
#region variables handled in c#
        public UIUnifiedIcon icon;                                      // 显示图标
        public UnityHint404Controller qualification_label;              // 资质
        public UnityEngine.Collider curent_icon;                        // 装备中图标
        public UnityEngine.GameObject hint_gameobject;                  // 强化提示特效
        public ParticleAttach hint_particles;
#endregion
        public void ShowHint(bool show)
        {
            hint_gameobject.SetActiveEx(show);
            // The particle component may be absent, so only the hint object is required.
            if (hint_particles) hint_particles.enabled = show;
        }

        
        public void ShowQualificationLabel(bool show)
        {
            if (show) qualification_label.Show();
            else qualification_label.Hide();
        }

        public void SetTreasure(long uuid, bool show_curr_icon)
        {
            // show_curr_icon is true for the treasure being edited; other treasures get neither
            // the score nor the marker.
            icon.Show(Bean<TreasureMan>.Instance.GetDataItemTreasure(uuid), StockItemType.Treasure)
                .SetName(Bean<TreasureMan>.Instance.GetTreasureName(uuid));

            if (show_curr_icon)
            {
                ShowQualificationLabel(true);    // 战士资质等级
                curent_icon.SetActiveEx(true);   // 当前图标

                qualification_label.text = Bean<WearablesGradingMan>.Instance.CalcTreasureScoreByUuid(uuid).ToString();
            }
            else
            {
                ShowQualificationLabel(false);    // 装备等级
                curent_icon.SetActiveEx(false);   // 当前图标
            }
        }

#region IUIBehaviour

        public void OnInit()
        {
        }
#endregion
    }
}
