/*
 * One row of the income list, showing a carrier colour's sprite, background and the bonuses that
 * colour awards. OnRefresh maps bonuses to icons by index and hides icons that have no matching,
 * non-null, non-zero bonus. SetSelected toggles a flag object.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICrystalTransportSetoutRankAwardItem : GUIView
    {
        public UIUnifiedIcon[] uiIcons;
        public UISprite shipSprite;
        public UISprite spriteCarrierBg;
        public GameObject selectedFlag;

        public void OnRefresh(RaffleColorType color)
        {
            CarrierSpriteHelp.SetCarrierSprite(shipSprite, color);

            CarrierSpriteHelp.SetCarrierBackgroundSprite(spriteCarrierBg, color);

            if (uiIcons != null && uiIcons.Length > 0)
            {
                // Bonuses come from the transport manager per colour. With 3 icons and 2 bonuses,
                // the third icon is hidden.
                ConfBonus[] bonuses = Bean<CrystalTransportMan>.Instance.GetBonusesByColor(color);
                for (int i = 0; i < uiIcons.Length; ++i)
                {
                    if (uiIcons[i] == null)
                        continue;

                    if (bonuses == null || i >= bonuses.Length)
                    {
                        uiIcons[i].SetActiveEx(false);
                        continue;
                    }
                    
                    // A bonus entry that is null or has a zero count hides its icon, so an empty
                    // reward slot is never shown.
                    if (bonuses[i] != null && bonuses[i].bonus_count > 0)
                    {
                        uiIcons[i].SetActiveEx(true);
                        uiIcons[i].Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.xCount;
                        uiIcons[i].Params.ShowTip = true;
                        var result = uiIcons[i].Show(bonuses[i]);
                        result.SetCount(bonuses[i].bonus_count, UIUnifiedIcon.Kth._1);
                    }
                    else
                    {
                        uiIcons[i].SetActiveEx(false);
                    }
                }
            }
        }

        /// <summary>
        /// Only the flag object changes; the sprites and icons stay as they are.
        /// </summary>
        public void SetSelected(bool select)
        {
            selectedFlag.SetActiveEx(select);
        }
    }
}
