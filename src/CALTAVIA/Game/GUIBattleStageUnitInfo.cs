/*
 * Shows name, description, icon, HP and buff icons for one battle stage unit. Init binds the unit,
 * or hides the panel when it is null, and fills the static template text for monsters. Tick
 * refreshes visibility, the HP slider and label, and advances the buff list.
 */
using UnityEngine;
using CALTAVIA;
using Client.StageUnits;
using Metadata;
using CALTAVIA.Fight;
using Unique.StageUnits;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIBattleStageUnitInfo : MonoBehaviour
    {
        public UILabel lbName;
        public UILabel lbDesc;
        public UILabel lbHp;
        public UISlider sldHp;
        public UISprite spIcon;
        public GUIFightBuffIconList buffList;
        
        /// <summary>
        /// Set only by Init with a non-null unit, and until then Tick does nothing.
        /// </summary>
        private BattleStageUnit _unit;

        public void Init(BattleStageUnit unit)
        {
            if (unit == null)
            {
                gameObject.SetActiveEx(false);
            }
            else
            {
                _unit = unit;

                int id = _unit.GetTemplateID();

                // Only monster units get icon, name and description from their NPC template, and
                // other unit types leave these widgets as they are.
                if (_unit.type == UnitType.UnitTypeMonster)
                {
                    NPCTemplate template = CALTAVIA.Config.Get<NPCTemplate>(id);
                    if (spIcon != null)
                    {
                        spIcon.SetSpriteEx(template.Present.MainIcon);
                    }

                    if (lbName != null)
                    {
                        lbName.SetLocalTextEx(template.name);
                    }

                    if (lbDesc != null)
                    {
                        lbDesc.SetLocalTextEx(template.description);
                    }
                }
                
                // The buff list is bound to the unit's Character for every non-null unit, monster
                // or not.
                buffList.Init(_unit.Character);
            }
        }
        
        public void Tick()
        {
            if ((_unit == null) || (_unit.Character == null))
            {
                return;
            }

            // Active characters show the panel and born but inactive ones hide it, while in any
            // other state the visibility stays as it was.
            if (_unit.Character.IsActive())
            {
                gameObject.SetActiveEx(true);
            }
            else if (_unit.Character.IsBorn())
            {
                gameObject.SetActiveEx(false);
            }
            if (sldHp != null)
            {
                // The current HP as a share of max HP goes into the slider, and GetCurrentHpRate
                // returns this value as it stands.
                sldHp.value = (float)((double)_unit.Character.GetCurrentHP() / (double)_unit.Character.GetHPMax());
            }

            if (lbHp != null)
            {
                // The long casts drop fractions, so 1234.7 of 5000 HP reads "1234/5000".
                string text = string.Format("{0}/{1}", (long)_unit.Character.GetCurrentHP(true), (long)_unit.Character.GetHPMax());
                lbHp.SetTextEx(text);
            }

            buffList.Tick(Time.deltaTime);
        }

        public float GetCurrentHpRate()
        {
            // Returns 0 when the panel has no HP slider.
            if (sldHp != null)
            {
                return sldHp.value;
            }

            return 0.0f;
        }

        public BattleStageUnit GetUnit()
        {
            return _unit;
        }

    }
}
