/*
 * Keeps a UI element pinned to a stage unit in 3D. Init binds the unit and starts the follower,
 * but refuses units without a transform and battle units whose character has no model. Tick runs
 * each frame: it moves the element while the unit is visible and its character active, and hides
 * it otherwise. Destroy detaches the follower and hides the element.
 */
using Client;
using Client.StageUnits;
using UnityEngine;
using Unique;
using Unique.StageUnits;

namespace CALTAVIA.Game
{
    public class GUIFightFollow3D : MonoBehaviour
    {
        private StageUnit _unit;

        private TransformFollower3D _follower = new TransformFollower3D();

        public void Init(StageUnit unit, Vector3 offset)
        {
            // On an early return, the active state and any earlier unit stay as they were.
            if (unit == null || unit.GetTransformObject() == null)
                return;

            if (unit is BattleStageUnit)
            {
                var bsu = unit as BattleStageUnit;
                if (bsu != null && !bsu.Character.HasModel())
                    return;
            }

            _unit = unit;

            _follower.Init(gameObject.transform, _unit.GetTransformObject(), offset);

            gameObject.SetActive(true);
        }

        public void Tick()
        {
            if (_unit is BattleStageUnit)
            {
                var bsu = _unit as BattleStageUnit;
                if (bsu.Character == null || !bsu.Character.IsActive())
                {
                    gameObject.SetActive(false);
                    return;
                }
            }

            // With no unit bound this branch hides the object, so Tick before a successful Init
            // only hides it.
            if (_unit != null && _unit.Visible)
            {
                _follower.LateTick();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void Destroy()
        {
            _follower.Clear();
            gameObject.SetActive(false);
        }

        public StageUnit GetUnit()
        {
            return _unit;
        }
    }
}
