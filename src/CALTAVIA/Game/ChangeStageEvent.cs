/*
 * Event asking the game state machine to move to another stage, either at the stage's default
 * birth point or at an explicit position, rotation and camera yaw.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class ChangeStageEvent : GameEvent
    {
        public readonly int stageId;
        public bool useDefaultBirthPoint;
        public readonly Vector3 bornPos;
        public readonly Quaternion bornRot;
        public readonly float cameraYAxisAngel;

        /// <summary>
        /// Leaves position, rotation and camera angle at their default values; the true flag tells
        /// handlers to ignore them.
        /// </summary>
        public ChangeStageEvent(int stageID)
            : base(GameEventType.ChangeStage)
        {
            this.stageId = stageID;
            this.useDefaultBirthPoint = true;
        }

        public ChangeStageEvent(int stageID, Vector3 pos, Quaternion rot, float cameraYAxisAngel)
            : base(GameEventType.ChangeStage)
        {
            this.stageId = stageID;
            this.useDefaultBirthPoint = false;
            this.bornPos = pos;
            this.bornRot = rot;
            this.cameraYAxisAngel = cameraYAxisAngel;
        }
    }
}
