using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// A row of like sprites (stars …): the first count are shown, and all take one sprite name.
    /// </summary>
    public class UISpriteArray : MonoBehaviour
    {
        public UISprite[] sprites;

        public void SetVisibleCount(int count)
        {
            for (int i = 0; i < sprites.Length; i++)
                sprites[i].gameObject.SetActive(i < count);
        }

        public void SetSprite(string spriteName)
        {
            for (int i = 0; i < sprites.Length; i++)
                sprites[i].spriteName = spriteName;
        }
    }
}
