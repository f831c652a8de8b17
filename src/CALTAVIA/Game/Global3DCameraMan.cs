/*
 * Holds the current active 3D camera. SetCamera raises OnCameraChange only when the new camera
 * differs, so setting the same camera twice notifies once.
 */
using UnityEngine;
using Unique;
namespace CALTAVIA.Game
{
	public class Global3DCameraMan : Singleton<Global3DCameraMan>
    {
        public FFAction OnCameraChange;

        public Camera GetCamera()
        {
            return _curActiveCamera;
        }

        public void SetCamera(Camera camera)
        {
            if (_curActiveCamera != camera)
            {
                _curActiveCamera = camera;
                if (null != OnCameraChange)
                {
                    OnCameraChange();
                }
            }
        }

        private Camera _curActiveCamera = null;
    }
}
