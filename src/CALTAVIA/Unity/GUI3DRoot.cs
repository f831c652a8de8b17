/*
 * A scene MonoBehaviour registers itself as the static instance in Start and exposes its camera
 * and navmesh renderer; the static getter returns null until some instance has started.
 */
using UnityEngine;
using CALTAVIA.Navigation;

namespace CALTAVIA.Unity
{
    public class GUI3DRoot : MonoBehaviour
    {
        //单例
        static private GUI3DRoot instance;
        static public GUI3DRoot Instance { get { return instance; } }
        
        public Camera mainCamera;
        
        static public NavimeshCameraRenderer GetNavimeshCameraRenderer()
        {
            if (instance != null)
                return instance.navimeshRenderer;
            return null;
        }
        
        public NavimeshCameraRenderer navimeshRenderer;
        
        protected void Start()
        {
            // Each instance overwrites the static field, so the last one to start wins.
            instance = this;
        }
    }
}
