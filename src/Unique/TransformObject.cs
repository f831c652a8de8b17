/*
 * Every getter and setter first checks IsDestroyed, so after Destroy, or once Unity has destroyed
 * the GameObject elsewhere, setters do nothing and getters return neutral values such as zero,
 * identity or one. TranslateTo and RotateTo only record a start, a target, a duration and an
 * elapsed time of 0. Each Tick call then advances the elapsed time and writes the blended pose
 * through SetPosition and SetRotation. A negative elapsed time marks a channel as idle, so
 * position and rotation animate independently of each other.
 */
using CALTAVIA;
using UnityEngine;

namespace Unique
{
    /// <summary>
    /// A scene object the game moves about: wraps one root GameObject (made here when none is
    /// given), with position/rotation/scale in world or local space, child attachment, and timed
    /// moves and turns that Tick advances.
    /// </summary>
    public class TransformObject : ITransformObject
    {
        /// <summary>
        /// This field is public and can be reassigned from outside, so IsDestroyed tests it for
        /// null on every call instead of relying only on the flag.
        /// </summary>
        public GameObject _UnityGameObject;

        protected GameObject _gameObject { get { return _UnityGameObject; } }

        /// <summary>
        /// This flag is set only in Destroy and never cleared.
        /// </summary>
        private bool _destroyed;

        private Vector3 _translateFrom, _translateTo;
        /// <summary>
        /// -1 means no move is running. TranslateTo arms it with 0, and Tick sets it back to -1
        /// once the move completes.
        /// </summary>
        private float _translateTime, _translateElapsed = -1f;
        private Quaternion _rotateFrom, _rotateTo;
        /// <summary>
        /// The same sentinel as the move channel: a negative value means no turn is running.
        /// </summary>
        private float _rotateTime, _rotateElapsed = -1f;

        public TransformObject(GameObject go)
        {
            // A null argument creates a new GameObject in the current scene, and this object then
            // owns it.
            _UnityGameObject = go != null ? go : new GameObject("TransformObject");
        }

        public bool IsDestroyed
        {
            // Unity's overloaded == makes a GameObject destroyed by other code compare equal to
            // null, so that case also counts as destroyed here.
            get { return _destroyed || _UnityGameObject == null; }
        }

        public void SetRootName(string name)
        {
            if (!IsDestroyed) _UnityGameObject.name = name;
        }

        public Transform GetTransform()
        {
            return IsDestroyed ? null : _UnityGameObject.transform;
        }

        public FFVector3 GetPosition()
        {
            return IsDestroyed ? Vector3.zero : _UnityGameObject.transform.position;
        }

        public Vector3 GetPosition(Space space)
        {
            if (IsDestroyed) return Vector3.zero;
            return space == Space.World ? _UnityGameObject.transform.position : _UnityGameObject.transform.localPosition;
        }

        public virtual void SetPosition(Vector3 position)
        {
            SetPosition(position, Space.World);
        }

        public void SetPosition(Vector3 position, Space space)
        {
            if (IsDestroyed) return;
            if (space == Space.World) _UnityGameObject.transform.position = position;
            else _UnityGameObject.transform.localPosition = position;
        }

        public FFRotation1 GetRotation()
        {
            // Only the world yaw is kept: transform.eulerAngles.y, in degrees from 0 to 360. Pitch
            // and roll are dropped, so world Euler angles of (30, 90, 0) give FromDegree(90).
            return IsDestroyed ? FFRotation1.identity : FFRotation1.FromDegree(_UnityGameObject.transform.eulerAngles.y);
        }

        public Quaternion GetRotation(Space space)
        {
            if (IsDestroyed) return Quaternion.identity;
            return space == Space.World ? _UnityGameObject.transform.rotation : _UnityGameObject.transform.localRotation;
        }

        public Quaternion GetQuaternion()
        {
            return GetRotation(Space.World);
        }

        public Vector3 GetRight() { return IsDestroyed ? Vector3.right : _UnityGameObject.transform.right; }

        public FFVector3 GetForward() { return IsDestroyed ? Vector3.forward : _UnityGameObject.transform.forward; }

        public Vector3 GetUp() { return IsDestroyed ? Vector3.up : _UnityGameObject.transform.up; }

        /// <summary>Faces the direction on the horizontal plane only.</summary>
        public void SetRotationH(Vector3 direction)
        {
            // The parameter is a struct copy, so zeroing y does not change the caller's vector. A
            // purely vertical input such as (0, 5, 0) flattens to zero length, and the rotation is
            // then left unchanged.
            direction.y = 0f;
            if (direction.sqrMagnitude > 0f) SetRotation(direction);
        }

        public void SetRotation(Vector3 forward)
        {
            // LookRotation uses world up here, so a forward parallel to the Y axis gives an
            // ill-defined roll.
            SetRotation(Quaternion.LookRotation(forward), Space.World);
        }

        public void SetRotation(Vector3 forward, Vector3 up)
        {
            SetRotation(Quaternion.LookRotation(forward, up), Space.World);
        }

        public void SetRotation(Quaternion rotation, Space space = Space.World)
        {
            if (IsDestroyed) return;
            if (space == Space.World) _UnityGameObject.transform.rotation = rotation;
            else _UnityGameObject.transform.localRotation = rotation;
        }

        public void SetEulerAngles(Vector3 angles)
        {
            SetEulerAngles(angles, Space.World);
        }

        public void SetEulerAngles(Vector3 angles, Space space)
        {
            SetRotation(Quaternion.Euler(angles), space);
        }

        public Vector3 GetScale(Space space)
        {
            if (IsDestroyed) return Vector3.one;
            // World gives lossyScale, but SetScale always writes localScale. Under a parent scaled
            // by 2, SetScale(1) makes GetScale(Space.World) return (2, 2, 2).
            return space == Space.World ? _UnityGameObject.transform.lossyScale : _UnityGameObject.transform.localScale;
        }

        public void SetScale(float scale)
        {
            SetScale(Vector3.one * scale);
        }

        public void SetScale(Vector3 scale)
        {
            if (!IsDestroyed) _UnityGameObject.transform.localScale = scale;
        }

        public Matrix4x4 GetLocalToWorldMatrix()
        {
            return IsDestroyed ? Matrix4x4.identity : _UnityGameObject.transform.localToWorldMatrix;
        }

        public virtual void SetParent(Transform parent, bool worldPositionStays = false)
        {
            // With the default of false, the local pose is kept, so the world pose jumps to follow
            // the new parent.
            if (!IsDestroyed) _UnityGameObject.transform.SetParent(parent, worldPositionStays);
        }

        public void AttachChild(Transform child)
        {
            // Passing false keeps the child's local position, rotation and scale, which are now
            // read relative to this root.
            if (!IsDestroyed && child != null) child.SetParent(_UnityGameObject.transform, false);
        }

        public void AttachChild(TransformObject child)
        {
            if (child != null) AttachChild(child.GetTransform());
        }

        public void AttachChild(TransformObject child, Vector3 localPosition)
        {
            AttachChild(child);
            if (child != null) child.SetPosition(localPosition, Space.Self);
        }

        public void DetachChild(Transform child)
        {
            // Only a direct child is released. Passing true keeps its world pose as it moves to
            // the scene root.
            if (!IsDestroyed && child != null && child.parent == _UnityGameObject.transform) child.SetParent(null, true);
        }

        public void DetachChild(TransformObject child)
        {
            if (child != null) DetachChild(child.GetTransform());
        }

        /// <summary>Moves to the position over the given time, as Tick runs.</summary>
        public void TranslateTo(Vector3 position, float time)
        {
            // The start is the current world position, or zero if the object is destroyed. Calling
            // this during a running move restarts the move from wherever it currently is.
            _translateFrom = GetPosition();
            _translateTo = position;
            _translateTime = time;
            _translateElapsed = 0f;
        }

        public void RotateTo(Vector3 forward, Vector3 up, float time)
        {
            RotateTo(Quaternion.LookRotation(forward, up), time);
        }

        /// <summary>Turns to the rotation over the given time, as Tick runs.</summary>
        public void RotateTo(Quaternion rotation, float time)
        {
            // The start is the current world rotation. Calling this again replaces any turn in
            // progress.
            _rotateFrom = GetQuaternion();
            _rotateTo = rotation;
            _rotateTime = time;
            _rotateElapsed = 0f;
        }

        /// <summary>
        /// Nothing in this class calls Tick, so the owner must call it once per frame for timed
        /// moves and turns to progress.
        /// </summary>
        public virtual void Tick(float deltaTime)
        {
            if (_translateElapsed >= 0f)
            {
                _translateElapsed += deltaTime;
                // t is the elapsed time divided by the duration. With a duration of 2 and steps of
                // 0.5, t runs 0.25, 0.5, 0.75 and 1. A duration of 0 or less gives t = 1, which
                // snaps to the target on the first Tick.
                float t = _translateTime > 0f ? _translateElapsed / _translateTime : 1f;
                // Vector3.Lerp clamps t to [0, 1], so an overshoot such as t = 1.1 lands exactly
                // on the target. The call goes through the virtual SetPosition, so a subclass
                // override also sees each step.
                SetPosition(Vector3.Lerp(_translateFrom, _translateTo, t));
                // The channel is disarmed only after the final, exact pose has been written.
                if (t >= 1f) _translateElapsed = -1f;
            }
            if (_rotateElapsed >= 0f)
            {
                _rotateElapsed += deltaTime;
                float t = _rotateTime > 0f ? _rotateElapsed / _rotateTime : 1f;
                // Quaternion.Slerp also clamps t and turns along the shortest arc.
                SetRotation(Quaternion.Slerp(_rotateFrom, _rotateTo, t), Space.World);
                if (t >= 1f) _rotateElapsed = -1f;
            }
        }

        public void SetActive(bool active)
        {
            if (!IsDestroyed) _UnityGameObject.SetActive(active);
        }

        public bool GetActive()
        {
            // activeSelf is the object's own flag, so this returns true even when an inactive
            // parent keeps the object hidden.
            return !IsDestroyed && _UnityGameObject.activeSelf;
        }

        public virtual void Destroy()
        {
            // Object.Destroy takes effect at the end of the frame, but the field is cleared at
            // once, so IsDestroyed is true immediately and a second call does nothing.
            if (_UnityGameObject != null) Object.Destroy(_UnityGameObject);
            _UnityGameObject = null;
            _destroyed = true;
        }
    }
}
