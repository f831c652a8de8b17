/*
 * Shows one task reward as emoticon-capable text, and holds an alive flag that callers set and
 * read.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace  CALTAVIA.Game

{  public class GUIGetItemForTask : MonoBehaviour
    {
        public UIEmoticonLabel descLabel;
        public FixedWidthUILabelLayout layout;

        bool isAlive;
        public bool IsAlive()
        {
            return isAlive;
        }
        public void SetAlive(bool _isAlive)
        {
            isAlive = _isAlive;
        }
      
        void Awake()
        {
             // The symbol list is set up once, on Awake, so the reward text can include emoticon
             // symbols.
             if (descLabel != null)
             descLabel.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.ChatEmoticonSymbolList);
        }

        public void SetDate(ConfBonus bonus)
        {
            // The bonus is turned into display text from its type, count and id.
            descLabel.SetTextEx(ItemMan.BonusToString(bonus.bonus_type, bonus.bonus_count, bonus.bonus_id));
        }
    }
}
