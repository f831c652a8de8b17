using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The line between two neighbouring joints of an awaken area. It sits on an edge anchor of
    /// the area and shows a pooled edge object there: status 1 (lit) once both joints are awaken,
    /// status 0 before. Hide lets the anchor take a new pooled object on the next page.
    /// </summary>
    public class GUIHeroAwakenEdge : MonoBehaviour
    {
        GUIHeroAwakenJoint from;
        GUIHeroAwakenJoint to;
        GameObject edgeObject;

        public bool IsInitialized
        {
            get { return edgeObject != null; }
        }

        public void Init(GUIHeroAwakenJoint from, GUIHeroAwakenJoint to, GameObject edgeObject)
        {
            this.from = from;
            this.to = to;
            this.edgeObject = edgeObject;
            if (edgeObject != null)
            {
                edgeObject.transform.position = transform.position;
                edgeObject.transform.rotation = transform.rotation;
                edgeObject.transform.localScale = transform.localScale;
                edgeObject.SetActive(true);
            }
            Refresh();
        }

        public bool IsLit()
        {
            return from != null && to != null && from.IsAwaken() && to.IsAwaken();
        }

        public void Refresh()
        {
            if (edgeObject != null) edgeObject.SetStatus(IsLit() ? 1 : 0);
        }

        public void OnPageAwaken()
        {
            Refresh();
        }

        public void Hide()
        {
            if (edgeObject != null) edgeObject.SetActive(false);
            edgeObject = null;
            from = null;
            to = null;
        }
    }
}
