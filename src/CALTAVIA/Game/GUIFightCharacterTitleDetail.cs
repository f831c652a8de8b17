/*
 * Holds the scene references for one title variant (name, HP bar, marks, type icon, shield) that
 * GUIFightCharacterTitle switches between.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFightCharacterTitleDetail : MonoBehaviour
    {
        public GameObject goHP;

        public GameObject goName;

        public UISlider sldHP;

        public UILabel lblName;

        public UISprite sprHP;

        /// <summary>
        /// Its first child is cloned as needed for each segment mark.
        /// </summary>
        public GameObject hpMark;       //血条分割的标记（可选）

        public UISprite spType;

        public GameObject eliteMonsterShieldBar;

        public UISlider sldShieldBar;
    }
}
