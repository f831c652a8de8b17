using CALTAVIA.Unity;
using UnityEngine;

//
// AUTO GENERATED FILE, do not edit
//
namespace CALTAVIA.Game
{
    public class GUIEquipmentStars : MonoBehaviour
    {
        public GameObject[] stars;
        public void SetLightingStarsCount(int starCount, bool hideWhenZero = true)
        {
            if (starCount == 0 && hideWhenZero)
            {
                this.SetActiveEx(false);
            }
            else
            {
                this.SetActiveEx(true);
                for (int i = 0; i < stars.Length; ++i)
                    stars[i].SetActive(i < starCount);
            }
        }
    }
}
