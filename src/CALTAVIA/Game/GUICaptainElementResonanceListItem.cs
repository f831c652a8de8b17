/*
 * Renders one resonance tier with the element name, level, required captain count, target and
 * attribute text. All five labels take the inspector-set unlock colour when the tier is met, and
 * the lock colour otherwise.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICaptainElementResonanceListItem : UIListItem
    {
        public UILabel nameLabel;
        public UILabel levelLabel;
        public UILabel conditionLabel;
        public UILabel targetLabel;
        public UILabel attrsLabel;
        public Color labelUnLockColor;
        public Color labelLockColor;

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            UIConfElementResonanceDetailItemData resd = d as UIConfElementResonanceDetailItemData;
            // Rows without data or tier config are left as they were.
            if (resd == null || resd.confData == null)
                return;
            ConfHeroElement eConf = Config.Get<ConfHeroElement>(resd.heroElement);
            // "NO" stands in for the name when the element has no ConfHeroElement.
            string eName = eConf != null ? Locale.L(eConf.name) : "NO";
            
            nameLabel.SetTextEx(Locale.L("ui.captain.resonance.name", eName));
            levelLabel.SetTextEx(string.Format(StringConstants.LevelTemplate, resd.confData.level));
            conditionLabel.SetTextEx(Locale.L("ui.captain.resonance.condition", resd.confData.captain_count, eName));
            targetLabel.SetTextEx(Locale.L("ui.captain.resonance.target", eName));
            attrsLabel.SetTextEx(AttributesTool.FormatCommonAttrSetPackDesc(resd.confData.attrs , false , " " , 1));

            if (resd.isOk)
            {
                nameLabel.SetColorEx(labelUnLockColor);
                levelLabel.SetColorEx(labelUnLockColor);
                conditionLabel.SetColorEx(labelUnLockColor);
                targetLabel.SetColorEx(labelUnLockColor);
                attrsLabel.SetColorEx(labelUnLockColor);
            }
            else
            {
                nameLabel.SetColorEx(labelLockColor);
                levelLabel.SetColorEx(labelLockColor);
                conditionLabel.SetColorEx(labelLockColor);
                targetLabel.SetColorEx(labelLockColor);
                attrsLabel.SetColorEx(labelLockColor);
            }
        }
    }
}
