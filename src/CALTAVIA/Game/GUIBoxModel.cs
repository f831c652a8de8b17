using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Shows one box (chest) model from its bundle on the hero scene stage. Root exists as soon as
    /// ShowBox is called, so the stage can place, turn and scale it at once; the box itself is
    /// cloned into Root when its bundle has loaded, on the UI model layer like the demo heroes.
    /// </summary>
    public class GUIBoxModel : GUIView
    {
        private GameObject root;
        private string currentBundle;

        public GameObject Root { get { return root; } }

        public void ShowBox(string boxBundle)
        {
            Clear();
            if (string.IsNullOrEmpty(boxBundle))
                return;
            currentBundle = boxBundle;
            root = new GameObject("BoxModel");
            root.transform.parent = transform;
            var holder = root;
            Singleton<ResourceManAsync>.Instance.CloneWithReference(boxBundle, go =>
            {
                // A box cleared or replaced while loading is dropped.
                if (go == null)
                    return;
                if (holder != root || boxBundle != currentBundle)
                {
                    Object.Destroy(go);
                    return;
                }
                GameObjectUtil.ChangeLayer(go, Client.LayerConstants.UIModelLayer);
                GameObjectUtil.SetParent(go, root.transform, false);
            });
        }

        public void SetRotation(Vector3 eulerAngles)
        {
            if (root != null)
                root.transform.localEulerAngles = eulerAngles;
        }

        public void SetPosition(Vector3 position)
        {
            if (root != null)
                root.transform.localPosition = position;
        }

        public void SetScale(Vector3 scale)
        {
            if (root != null)
                root.transform.localScale = scale;
        }

        public void Clear()
        {
            currentBundle = null;
            if (root != null)
            {
                Object.Destroy(root);
                root = null;
            }
        }
    }
}
