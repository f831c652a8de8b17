/*
 * Wraps a Unity CharacterController on its own game object, so fight code can move a capsule with
 * collision and read whether it is grounded or blocked at the sides. SetProps resizes the capsule
 * and sets its layer, while Move and VerticalMove push it and record the collision flags. Destroy
 * removes the game object, after which the guarded methods log and return.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Fight {

    /// <summary>
    /// 移动碰撞体
    /// </summary>
    public class UnityCollisionAgent:IStageCollisionAgent {

        GameObject root;
        Transform rootTransform;
        readonly CharacterController controller;

        int currentFrame;
        bool collidedSides;
        bool isGround;

        /// <summary>
        /// 构建碰撞体
        /// </summary>
        public UnityCollisionAgent() {
            root = new GameObject("CollisionAgent");
            rootTransform = root.transform;

            controller = root.AddComponent<CharacterController>();
            controller.center = Vector3.zero;
            controller.height = 4f;
            controller.radius = 0.5f;
            controller.slopeLimit = 45f;
            controller.stepOffset = 0.5f;
            //关于controller.skinWidth的问题：设置skinWidth为radius的0.1倍可以规避角色缓速的情况。0.05f为Unity默认值，小于0.05的情况下，角色移动轨道和碰撞体过近，
            //角色靠近碰撞体移动且角色体近似卡在碰撞体且移动方向一致时会产生角色缓速的情况，但如果skinWidth过大，角色碰撞表现不真实。
            controller.skinWidth = 0.05f;
        }

        public void SetProps(float radius, float height, int layer) {
            if (controller == null || root == null) {
                LogMan.Error("UnityCollisionAgent already destroyed");
                return;
            }

            controller.radius = radius;
            controller.height = height;
            // Step offset is capped at height: height 0.3 gives 0.3, and any height above 0.5
            // gives 0.5.
            controller.stepOffset = Math.Min(0.5f, height);
            // The center height is max(height/2, radius), which keeps the capsule's bottom at the
            // object's origin. For example, height 4 with radius 0.5 gives 2, and height 0.6 with
            // radius 0.5 gives 0.5.
            controller.center = Vector3.up * Math.Max(controller.height / 2f, controller.radius);
            // Radius 2 gives a skin width of 0.2, while a radius of about zero falls back to 0.05.
            controller.skinWidth = radius > 1e-06f ? radius * 0.1f : 0.05f;

            root.layer = layer;
        }

        public FFVector3 Move(FFVector3 motion) {
            if (controller == null || root == null) {
                LogMan.Crash("UnityCollisionAgent already destroyed");
                return FFVector3.zero;
            }

            // A zero motion skips the controller, leaving the position and both flags as they
            // were.
            if (motion.sqrMagnitude > 0) {
                CollisionFlags flags = controller.Move(motion);
                // Ground state is replaced by every non-zero move.
                isGround = (flags & CollisionFlags.Below) != 0;

                // Side contact latches within a frame: once true, it stays true for later moves in
                // that frame, and the first move of a new frame recomputes it. For example, a hit
                // in frame 10 followed by a clear move later in frame 10 stays true, and a clear
                // move in frame 11 gives false.
                if (!collidedSides || !(currentFrame == Time.frameCount)) {
                    collidedSides = (flags & CollisionFlags.Sides) != 0;
                    currentFrame = Time.frameCount;
                }
            }

            return rootTransform.position;
        }

        public void SetPosition(FFVector3 pos) {
            if (controller == null || root == null) {
                LogMan.Crash("UnityCollisionAgent already destroyed");
                return;
            }

            rootTransform.position = pos;
        }

        public bool IsGround {
            get { return isGround; }
        }

        public bool IsCollidedSides {
            get { return collidedSides; }
        }

        public float SkinWidth {
            get {
                // Falls back to Unity's default of 0.05 when the controller is gone.
                if (controller == null) {
                    return 0.05f;
                }

                return controller.skinWidth;
            }
        }

        public FFVector3 VerticalMove(float height) {
            return Move(new Vector3(0, height, 0));
        }

        public void Destroy() {
            // The controller field is readonly and is not cleared here; the destroyed state is
            // caught by the null checks on root.
            GameObject.Destroy(root);
            root = null;
            rootTransform = null;
        }
    }
}
