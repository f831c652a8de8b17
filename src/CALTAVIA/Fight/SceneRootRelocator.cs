/*
 * Gives every attached scene its own holder GameObject, named scene_N and placed at a distinct x
 * offset. Slots in sceneRoots are reused: a detached scene's holder is destroyed and its slot set
 * to null, and the next Attach takes the lowest free index.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Fight
{
    public class SceneRootRelocator
    {
        public void Attach(Scene scene)
        {
            GameObject root = AllocRoot();
            GameObjectUtil.SetParent(scene.Root, root.transform, false);
            // Dictionary.Add throws if the same scene is attached twice.
            sceneToRoot.Add(scene, root);
        }

        public void Deattach(Scene scene)
        {
            // A scene whose Root is null keeps its holder and mapping.
            if (scene.Root != null)
            {
                scene.Root.transform.parent = null;

                DeallocRoot(sceneToRoot[scene]);
                sceneToRoot.Remove(scene);
            }
        }

        private GameObject AllocRoot()
        {
            int index = GetNextFreeIndex();

            GameObject o = new GameObject("scene_" + index);
            o.transform.position = CalculatePosition(index);

            Add(index, o);

            return o;
        }

        private void DeallocRoot(GameObject root)
        {
            int index = sceneRoots.IndexOf(root);
            Global.Assert(index != -1);
            sceneRoots[index] = null;
            GameObjectUtil.Destroy(root);
        }

        private int GetNextFreeIndex()
        {
            for (int i = 0; i < sceneRoots.Count; ++i)
            {
                if (sceneRoots[i] == null)
                    return i;
            }

            return sceneRoots.Count;
        }

        private void Add(int index, GameObject root)
        {
            if (index < sceneRoots.Count)
            {
                Global.Assert(sceneRoots[index] == null);
                sceneRoots[index] = root;
            }
            else
            {
                Global.Assert(index == sceneRoots.Count);
                sceneRoots.Add(root);
            }
        }

        private Vector3 CalculatePosition(int index)
        {
            // Even indices go left and odd indices go right, with the distance growing every two
            // slots: 0 gives x 0, 1 gives 2000, 2 gives -2000, 3 gives 4000 and 4 gives -4000.
            return sceneInterval * (float)(index % 2 * 2 - 1) * (float)(((index + 1) / 2));
        }

        private Vector3 sceneInterval = Vector3.right * 2000.0f; 
        private List<GameObject> sceneRoots = new List<GameObject>();
        private Dictionary<Scene, GameObject> sceneToRoot = new Dictionary<Scene, GameObject>();
    }
}
