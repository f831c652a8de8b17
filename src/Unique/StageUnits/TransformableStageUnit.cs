/*
 * Base for stage units that have a position, rotation and active state, and that act as their own
 * ITransformObject. Subclasses supply the transform accessors and the destroyed flag, and may
 * override the interaction hook and radius, which default to doing nothing and to zero.
 * StageUnitTag lets a scene object point back to its unit.
 */
using Client;
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using UnityEngine;
using Unique.Scripts.GFX;
using Unique.Xml;
using Unique.Audio;

namespace Unique.StageUnits
{
    public abstract class TransformableStageUnit : StageUnit, ITransformObject
	{
		public override ITransformObject GetTransformObject ()
		{
			return this;
		}

        protected TransformableStageUnit(FightCore core)
            : base(core)
        {
        }

        /// <summary>
        /// actor对本物件的交互，子类特化实现
        /// </summary>
        /// <param name="actor"></param>
        public virtual void Interact(Character actor)
        {

        }

        public virtual float GetInteractRadius()
        {
            return 0;
        }


        public abstract FFVector3 GetPosition();

        public abstract void SetPosition(FFVector3 pos);

        public abstract FFRotation1 GetRotation();

        public abstract void SetRotation(FFRotation1 r);

        public abstract bool GetActive();

        public abstract bool IsDestroyed { get; }

        protected virtual string _GetDisplayInfo()
        {
            // Runtime type name, an underscore, then the unit id, for example TypeName_7.
            return this.GetType().Name + "_" + UnitId;
        }

        public override string ToString()
        {
            // Uses the object data's type rather than the class name, giving for example
            // [type(7)].
            return string.Format("[{0}({1})]", ObjectData.type, UnitId);
        }
    }

    public class StageUnitTag : MonoBehaviour
    {
        public TransformableStageUnit stageUnit;
    }
}
