/*
 * One row of chat items: AddItem parents items under root, keeping local transforms, and Relayout
 * arranges them horizontally.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFightChatLine : MonoBehaviour
    {
        public GameObject root;
        public HorizontalLayout hLayout;

        public void AddItem(GUIFightChatItem item)
        {
            item.transform.SetParent(root.transform, false);
        }

        public void Relayout()
        {
            hLayout.Relayout();
        }
    }
}
