/*
 * Base for regulation panel parts; each subclass overrides PartType to tag itself, and the base
 * reports NONE.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public abstract class UIRegulationPartBase : MonoBehaviour
    {
        public virtual RegulationPartType PartType
        {
            get { return RegulationPartType.NONE; }
        }
    }
}
