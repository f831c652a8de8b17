using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// A render setup for UIRenderToTexture: the objects it shows, each in its own box (a row of
    /// boxCount boxes, boxSpacing apart in the scene), and the texture its camera draws into.
    /// A UITexture showing box i shows that box's part of the texture.
    /// </summary>
    public class UIRenderToTextureSettings : MonoBehaviour
    {
        public int boxCount = 1;
        public float boxSpacing = 10f;

        private readonly Dictionary<int, GameObject> objects = new Dictionary<int, GameObject>();
        private RenderTexture texture;

        public RenderTexture GetTexture(int boxWidth, int boxHeight)
        {
            if (texture == null)
                texture = new RenderTexture(boxWidth * boxCount, boxHeight, 24);
            return texture;
        }

        public bool HasObject(int index)
        {
            return objects.ContainsKey(index);
        }

        public void Set3dObjectInBox(GameObject obj, UITexture uiTexture, int index)
        {
            ClearIndex(index);
            objects[index] = obj;
            obj.transform.SetParent(transform, false);
            obj.transform.localPosition = new Vector3(index * boxSpacing, 0f, 0f);
            uiTexture.uvRect = new Rect((float)index / boxCount, 0f, 1f / boxCount, 1f);
        }

        /// <summary>
        /// Takes the box's object out of the setup; the object stays its owner's to destroy.
        /// </summary>
        public void ClearIndex(int index)
        {
            GameObject obj;
            if (objects.TryGetValue(index, out obj))
            {
                objects.Remove(index);
                if (obj != null && obj.transform.parent == transform)
                    obj.transform.SetParent(null, false);
            }
        }
    }
}
