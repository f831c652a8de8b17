using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The faction flags of a city or resource point: only the holder's flag (by flag index) is
    /// shown, an index outside the flags hides them all; PlayAnim replays the shown flag's tweens.
    /// </summary>
    public class GUIFactionWarFlags : MonoBehaviour
    {
        public GameObject[] flags;

        private int flagIndex = -1;

        public void SetFlagIndex(int index)
        {
            flagIndex = index;
            for (int i = 0; i < flags.Length; ++i)
                flags[i].SetActive(i == index);
        }

        public void PlayAnim()
        {
            if (flagIndex < 0 || flagIndex >= flags.Length)
                return;
            UITweener[] tweens = flags[flagIndex].GetComponentsInChildren<UITweener>();
            for (int i = 0; i < tweens.Length; ++i)
            {
                tweens[i].ResetToBeginning();
                tweens[i].PlayForward();
            }
        }
    }
}
