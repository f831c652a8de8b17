using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// A menu of social info buttons: SocialInfoController shows and hides it and refreshes the
    /// shown ones when the buttons' data changes.
    /// </summary>
    public abstract class SocialInfoMenu : MonoBehaviour
    {
        public abstract void Show();

        public abstract void Hide();

        public abstract void Refresh();
    }
}
