/*
 * Keeps a 3D object at a target's position plus an offset and turns it to the main camera's
 * rotation so it faces the view. Init places it at once and LateTick repeats this each frame. The
 * follower is deactivated while the target is missing or destroyed or no main camera exists, and
 * reactivated when all are present.
 */
using Unique;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class TransformFollower3D
    {
        protected ITransformObject _transObj;
        private Vector3 _offset;
        private Transform _transform;

        public void Init(Transform follower, ITransformObject subject, Vector3 offset)
        {
            _transform = follower;
            _transObj = subject;
            _offset = offset;
            _ResetPosition();
        }

        public void LateTick()
        {
            _ResetPosition();
        }

        private void _ResetPosition()
        {
            var mainCam = Singleton<Global3DCameraMan>.Instance.GetCamera();
            if (null == _transObj || _transObj.IsDestroyed || null == mainCam) {
                _transform.SetActiveEx(false);
                return;
            } else {
                _transform.SetActiveEx(true);
            }
            _transform.position = (Vector3)_transObj.GetPosition() + _offset;
            _transform.rotation = mainCam.transform.rotation;
        }

        public void Clear()
        {
            _transform = null;
            _transObj = null;
            _offset = Vector3.zero;
        }
    }
}
