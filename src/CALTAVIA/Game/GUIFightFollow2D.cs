/*
 * Makes this UI object follow a stage unit or transform through a TransformFollower2D. The Init
 * variants choose what is followed: the unit's view, its "hh_hit" bone, a given object or named
 * bone, or a unit held within a distance of a reference. Each variant passes the same trailing
 * follower arguments and activates the object. Tick moves the object, and Destroy clears the
 * follower and hides the object.
 */
using UnityEngine;
using CALTAVIA.Fight;
using Unique.StageUnits;
using Unique;
using Client.StageUnits;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightFollow2D : MonoBehaviour
    {
        private TransformFollower2D _follower = new TransformFollower2D();
        private TransformableStageUnit _unit;

        public void Init(BattleStageUnit unit, bool isAttachBone = false)
        {
            // A null unit leaves the follower and the object's visibility unchanged.
            if (unit == null)
                return;

            _unit = unit;

            CharacterView view = Singleton<CALTAVIA.Fight.UnityStageModelViewSystem>.Instance.GetView(unit.Character);

            if (isAttachBone)
            {
                // With isAttachBone, the object follows the "hh_hit" bone of the character's view
                // rather than its root transform.
                _follower.Init(gameObject.transform, view.GetBoneTransformObject("hh_hit"), Vector3.zero, true, 1.0f, 0.5f);
            }
            else
            {
                _follower.Init(gameObject.transform, view.GetSimpleTransform(), Vector3.zero, true, 1.0f, 0.5f);
            }

            gameObject.SetActive(true);

        }

        /// <summary>
        /// maxDis and reference go to the follower's limited-distance Init together with the
        /// offset.
        /// </summary>
        public void InitWithLimitDistance(TransformableStageUnit unit, TransformableStageUnit reference, float maxDis, Vector3 offset, bool isAttachBone = false)
        {
            if (unit == null || reference == null)
                return;

            _unit = unit;

            if (isAttachBone)
            {
                // Only a BattleStageUnit is switched to its "hh_hit" bone, and other units are
                // followed directly.
                ITransformObject attachUnit = unit;
                BattleStageUnit battleUnit = unit as BattleStageUnit;
                if (battleUnit != null)
                {
                    CharacterView view = Singleton<CALTAVIA.Fight.UnityStageModelViewSystem>.Instance.GetView(battleUnit.Character);
                    attachUnit = view.GetBoneTransformObject("hh_hit");
                }
                _follower.Init(gameObject.transform, attachUnit, reference, maxDis, offset, true, 1.0f, 0.5f);
            }
            else
            {
                _follower.Init(gameObject.transform, unit, reference, maxDis, offset, true, 1.0f, 0.5f);
            }

            gameObject.SetActive(true);

        }

        /// <summary>
        /// Unlike the other variants, this one does not check target for null.
        /// </summary>
        public void Init(ITransformObject target, Vector3 offset)
        {
            _follower.Init(gameObject.transform, target, offset, true, 1.0f, 0.5f);

            gameObject.SetActive(true);
        }

        public void InitWithBone(ITransformObject unit, Vector3 offset, string bone)
        {
            if (unit == null)
                return;

            // An empty bone name follows the unit itself, and a named bone is used only when the
            // unit is a BattleStageUnit.
            if (!ExtendedString.IsNullOrEmpty(bone))
            {
                ITransformObject attachUnit = unit;
                BattleStageUnit battleUnit = unit as BattleStageUnit;
                if (battleUnit != null)
                {
                    CharacterView view = Singleton<CALTAVIA.Fight.UnityStageModelViewSystem>.Instance.GetView(battleUnit.Character);
                    attachUnit = view.GetBoneTransformObject(bone);
                }
                _follower.Init(gameObject.transform, attachUnit, offset, true, 1.0f, 0.5f);
            }
            else
            {
                _follower.Init(gameObject.transform, unit, offset, true, 1.0f, 0.5f);
            }

            gameObject.SetActive(true);
        }

        public void Tick()
        {
            // The object moves only when its owner calls Tick.
            _follower.LateTick();
        }

        public void Destroy()
        {
            _follower.Clear();
            gameObject.SetActive(false);
        }

    }
}
