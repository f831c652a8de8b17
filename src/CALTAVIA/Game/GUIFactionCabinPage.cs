using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// One page of cabins in GUIFactionFacilities: its config (ConfFactionCabinPage) gives each
    /// cabin slot its content and the 3D camera the page is seen from.
    /// </summary>
    public class GUIFactionCabinPage : GUIView
    {
        [SerializeField]
        private GUIFactionCabin[] cabins;

        public ConfFactionCabinPage Conf { get; set; }

        /// <summary>
        /// Reports activeSelf, as GUIFactionCabin.Active does.
        /// </summary>
        public bool Active { get { return gameObject.activeSelf; } }

        /// <summary>
        /// Cabins shown (available content); a page without any is skipped by the paginator.
        /// </summary>
        public int ActiveCabinCount
        {
            get
            {
                int count = 0;
                for (int i = 0; cabins != null && i < cabins.Length; ++i)
                {
                    if (cabins[i] != null && cabins[i].Active) ++count;
                }
                return count;
            }
        }

        /// <summary>
        /// Sum of the cabins' badges.
        /// </summary>
        public int Headsup
        {
            get
            {
                int sum = 0;
                for (int i = 0; cabins != null && i < cabins.Length; ++i)
                {
                    if (cabins[i] != null && cabins[i].Active) sum += cabins[i].Headsup;
                }
                return sum;
            }
        }

        /// <summary>
        /// Gives each cabin slot the content of its config entry (slots past the config get none
        /// and hide).
        /// </summary>
        public void Setup()
        {
            ConfFactionCabin[] confs = Conf == null ? null : Conf.cabins;
            for (int i = 0; cabins != null && i < cabins.Length; ++i)
            {
                if (cabins[i] == null) continue;
                ConfFactionCabin conf = confs.GetItemEx(i);
                cabins[i].Setup(FactionCabinContent.FindContentForConfig(conf));
            }
        }

        public void UpdateInfo()
        {
            for (int i = 0; cabins != null && i < cabins.Length; ++i)
            {
                if (cabins[i] != null) cabins[i].UpdateInfo();
            }
        }

        public void OnShow()
        {
            UpdateInfo();
            for (int i = 0; cabins != null && i < cabins.Length; ++i)
            {
                if (cabins[i] != null && cabins[i].Active) cabins[i].OnShow();
            }
        }

        /// <summary>
        /// Shows the page and moves the 3D view to the page's camera.
        /// </summary>
        public void Show()
        {
            gameObject.SetActive(true);
            UpdateInfo();
            SetCamera();
        }

        /// <summary>
        /// Moves the 3D view to the page's camera.
        /// </summary>
        public void SetCamera()
        {
            if (Conf != null)
                GUIFactionCabins3D.MoveToCameraIndex(Conf.camera_index);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The cabin of the functionality on this page, or null.
        /// </summary>
        public Transform FindCabin(FactionCabinFunctionality functionality)
        {
            for (int i = 0; cabins != null && i < cabins.Length; ++i)
            {
                if (cabins[i] != null && cabins[i].CurrentFunctionality == functionality)
                    return cabins[i].CacheTransform;
            }
            return null;
        }

        /// <summary>
        /// Tutorial hook: "ClickBtnFacility" with a functionality value gives that cabin's
        /// tutorial area.
        /// </summary>
        public GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias != "ClickBtnFacility") return null;
            for (int i = 0; cabins != null && i < cabins.Length; ++i)
            {
                if (cabins[i] != null && cabins[i].CurrentFunctionality == (FactionCabinFunctionality)param)
                    return cabins[i].GetTutorialArea();
            }
            return null;
        }
    }
}
