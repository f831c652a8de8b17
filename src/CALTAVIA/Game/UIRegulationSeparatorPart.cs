/*
 * Regulation panel part with no fields or behaviour beyond reporting SEPARATOR as its PartType.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIRegulationSeparatorPart : UIRegulationPartBase
    {
        public override RegulationPartType PartType
        {
            get { return RegulationPartType.SEPARATOR; }
        }
    }
}
