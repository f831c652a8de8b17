/*
 * Turns a serialized array of GameObjects on or off by count or by index. Index-based calls
 * silently ignore out-of-range indexes, and GetItemAtIndex returns null for them.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GameObjectArray : GUIView
    {

        [SerializeField]
        GameObject[] items;

        /// <summary>
        /// Activates the first count items and hides the rest. With 4 items and count 2, items 0
        /// and 1 are shown. Zero or less hides all, and count at or above the length shows all.
        /// </summary>
        public void SetVisibleCount(int count)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject go = items[i];
                go.SetActiveEx((i < count));
            }
        }

        public void SetVisible(int index, bool visible)
        {
            if (!CheckIndex(index))
                return;

            items[index].SetActiveEx(visible);
        }

        public GameObject GetItemAtIndex(int index) 
        {
            if (!CheckIndex(index))
                return null;
            else
                return items[index];
        }

        private bool CheckIndex(int index)
        {
            if (index < 0 || items.Length <= index)
                return false;
            else
                return true;
        }
    }

}
