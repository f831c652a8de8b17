/*
 * Switches every object in the serialized company array on or off together, and does nothing when
 * the array is null; GUIFactionMain3D hides them when moving to its default camera and shows them
 * again before deactivating the airship.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 派系界面舰船模型
    /// </summary>
    public class GUIFactionAirshipModel : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] company;

        public void ShowCompany()
        {
            SetCompanyVisible(true);
        }

        public void HideCompany()
        {
            SetCompanyVisible(false);
        }

        private void SetCompanyVisible(bool visible)
        {
            if (company == null)
                return;

            int length = company.Length;
            for (int i = 0; i < length; ++i)
                company[i].SetActiveEx(visible);
        }
    }

}
