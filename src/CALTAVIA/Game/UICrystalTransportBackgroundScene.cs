/*
 * Background scene for the crystal transport screen, spawned into a window's node and held in a
 * static instance. LoadScene places the smart camera at cameraPos, and UnloadScene clears the
 * static instance. GetStartPos maps a lane, a progress value and wave settings to a world position
 * between the top and bottom start markers, and returns a fixed fallback position when no scene is
 * loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;
using Unique.Cameras;

namespace CALTAVIA.Game
{
	public class UICrystalTransportBackgroundScene : MonoBehaviour
	{
		public Transform cameraPos;
        public Transform startTop;
        public Transform endTop;
        public Transform startBottom;
        public Transform endBottom;
        
        /// <summary>
        /// Static, so the static methods use only the most recently loaded scene.
        /// </summary>
        static GameObject modelObject;
        static UICrystalTransportBackgroundScene instance;
        
        #region 外部预加载资源函数：
        public static void PreloadBeforeShow(IList<IBundleLoadOperation> op)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.CrystalTransport, op);
        }

        public static void LoadScene(GUIWindow window)
        {
            Singleton<UIAppendedModelMan>.Instance.Instantiate(window.GetNode(), UISceneModelSituation.CrystalTransport, out modelObject, out instance);
            if (instance != null)
            {
                instance.Init();
            }
        }

        public static void UnloadScene()
        {
            if (instance != null)
            {
                instance.Destroy();
            }
        }
        #endregion
        
        public void Init()
        {
        	SmartCamera.Instance.SetPosition(cameraPos.position);
        	SmartCamera.Instance.SetRotation(cameraPos.rotation, Space.World);
        }
        
        /// <summary>
        /// Clears only the static reference; after this, GetStartPos returns the fallback.
        /// </summary>
        public void Destroy()
        {
            if (instance != null)
            {
                instance = null;
            }
        }
        
        public static Vector3 GetStartPos(float line, float progress, float highScale, float frequency)
        {
            if (instance != null)
	        {
        		float bigLine = line / 4.0f;
	        	float xdistance = instance.endTop.position.x - instance.startTop.position.x;
	        	float ydistance = instance.startBottom.position.y - instance.startTop.position.y;
	        	return (new Vector3(instance.startTop.position.x + progress * xdistance, 
	                                instance.startTop.position.y + ydistance * bigLine + highScale * Mathf.Sin(progress * frequency), 
	                                instance.startTop.position.z));
	        }
	        else
	        {
	      		return (new Vector3(-1000, 0, 0));
	        }
        }
        
        /// <summary>
        /// Follows the same path, but line is used directly as a fraction of the vertical span and
        /// offset is added to y.
        /// </summary>
        public static Vector3 GetStartPos(float line, float offset, float progress, float highScale, float frequency)
        {
            if (instance != null)
	        {
	        	float xdistance = instance.endTop.position.x - instance.startTop.position.x;
	        	float ydistance = instance.startBottom.position.y - instance.startTop.position.y;
	        	return (new Vector3(instance.startTop.position.x + progress * xdistance, 
	                                instance.startTop.position.y + ydistance * line + offset + highScale * Mathf.Sin(progress * frequency), 
	                                instance.startTop.position.z));
	        }
	        else
	        {
	      		return (new Vector3(-1000, 0, 0));
	        }
        }
	}
}
