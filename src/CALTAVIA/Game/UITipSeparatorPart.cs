/*
 * Tip section with no content of its own that only reports the SEPARATOR part.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;

    public class UITipSeparatorPart : UITipPartBase
    {
        public override TipPartType PartType { get { return TipPartType.SEPARATOR; } }
    }
}
