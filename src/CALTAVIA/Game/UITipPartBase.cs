/*
 * Defines the tip section kinds and the base MonoBehaviour whose PartType each section overrides
 * to name its kind.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;

    public enum TipPartType
    {
        NONE,
        HEADER,
        DESC,
        ICONS,
        UPGRADE,
        TIMELEFT,
        INFOTITLE,
        INFODETAILS,
        BUTTONS,


        SEPARATOR,
    }

    public abstract class UITipPartBase : MonoBehaviour
    {
        /// <summary>
        /// A subclass that does not override this reports NONE.
        /// </summary>
        public virtual TipPartType PartType { get { return TipPartType.NONE; } }
    }
}
