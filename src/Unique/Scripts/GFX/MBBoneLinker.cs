/*
 * Ties this object's transform to a named bone. With debugModel set, the bone is looked up among
 * the debug model's descendants and followed through an MBObjectLinker on this object. Otherwise
 * the attach request goes to TargetModel through IBoneProvider. The attach runs on each enable and
 * again whenever TargetModel is assigned, so a linker that is already enabled links as soon as it
 * gets a model.
 */
using UnityEngine;
using Client;
using System.Linq;

namespace Unique.Scripts.GFX
{
    /// <summary>
    /// 将自己与骨骼树上的某个节点挂起来
    /// </summary>
    public class MBBoneLinker : MonoBehaviour
    {
        public GameObject debugModel = null;
        public bool smooth = false;
        public float smoothFactor = 0.5f;
        
        //关联的目标骨骼（对应GameObject的名字）
        public string linkBone = null;

        //相对坐标
        public XYZBool linkPosition = null;
        public XYZBool linkRotation = null;

        private IBoneProvider _targetModel = null;

		public IBoneProvider TargetModel {
			get { return _targetModel; }
			// Assigning re-runs the attach for the new model; a null model makes the game path
			// return without linking.
			set {
				_targetModel = value;

                if (debugModel != null)
                {
                    _StartForDebug();
                }
                else
				{
					_StartForGame ();
				}
			}
		}

        void OnEnable ()
        {
            if (debugModel != null)
            {
				_StartForDebug ();
			}
            else
			{
				_StartForGame();
			}
        }

		void _StartForDebug()
		{
			// Searches inactive descendants too, matches the exact name and takes the first match;
			// no match leaves this object unlinked.
			Transform bone = debugModel.transform.GetComponentsInChildren<Transform> (true).FirstOrDefault (e => e.name == linkBone);
			if (bone != null) {
				_AttachToBone (bone, transform, linkPosition, linkRotation, smooth, smoothFactor);
			}
		}

		void _StartForGame()
		{
			if (TargetModel == null)
				return;
			if (!string.IsNullOrEmpty (linkBone)) {
				// This path always passes false for smoothing and forwards only smoothFactor.
				TargetModel.AttachObject (linkBone, transform, linkPosition, linkRotation, false, smoothFactor);
			}
		}

		public static void _AttachToBone(Transform bone, Transform go,  XYZBool pos, XYZBool rotation, bool smooth, float smoothFactor)
		{
			// Reuses an existing linker, so repeated attaches re-initialise one component instead
			// of stacking several.
			MBObjectLinker linker = go.gameObject.GetComponent<MBObjectLinker>();
			if (linker == null)
				linker = go.gameObject.AddComponent<MBObjectLinker>();
			linker.Init(pos, rotation, new Transform[] { bone });
			linker.Smooth = smooth;
			linker.SmoothFactor = smoothFactor;
		}
    }
}
