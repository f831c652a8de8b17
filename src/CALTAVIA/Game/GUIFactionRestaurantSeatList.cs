/*
 * Avatar items for the restaurant seats. Awake uses firstAvatar for seat 0 and clones it into each
 * later container, so avatarList follows the container order. SetSeats binds each seat's info to
 * the avatar at that seat's index and records an empty slot for tutorials. GetButton and
 * DoTutorialStep return or click that slot's avatar.
 */
using System.Collections.Generic;
using UnityEngine;


namespace CALTAVIA.Game
{
    public class GUIFactionRestaurantSeatList : MonoBehaviour
    {
        [SerializeField]
        public Transform[] avatarContainerList;
        [SerializeField]
        public GUIRestaurantAvatarItem firstAvatar;
        /// <summary>
        /// The list holds one avatar per container, in container order. SetSeats indexes it
        /// directly, so it needs at least as many entries as there are seats.
        /// </summary>
        public readonly List<GUIRestaurantAvatarItem> avatarList = new List<GUIRestaurantAvatarItem>(5);
        /// <summary>
        /// The value -1 means no empty seat was found in the last SetSeats call.
        /// </summary>
        private int firstEmptySeatIndex = -1;

        #region Monobehaviour
        void Awake()
        {
            InitAvatar();
        }
        #endregion

        #region Logic

        private void InitAvatar()
        {
            avatarList.Add(firstAvatar);
            firstAvatar.index = 0;
            for (int i = 1; i < avatarContainerList.Length; ++i)
            {
                Transform root = avatarContainerList[i];
                GUIRestaurantAvatarItem avatar = Instantiate(firstAvatar);
                avatar.transform.parent = root;
                avatar.transform.localPosition = Vector3.zero;
                avatar.transform.localScale = Vector3.one;
                avatar.index = i;
                avatar.name = "avatar" + i;
                avatarList.Add(avatar);
            }
        }

        public void SetSeats(DataFactionSeat[] seats)
        {
            // Each null slot overwrites the index, so it ends on the highest null slot. Seats [a,
            // null, b, null] give 3.
            firstEmptySeatIndex = -1;
            for (int i = 0; i < seats.Length; ++i)
            {
                DataFactionSeat seat = seats[i];
                if (seat == null)
                {
                    firstEmptySeatIndex = i;
                    avatarList[i].SetAvatar(null);
                    continue;
                }
                // An out-of-order seat is logged, but its info still goes to the avatar at
                // seat.index.
                if (seat.index != i)
                {
                    LogMan.Error("ERROR:公会餐厅：seats没有按应有顺序排列");
                }
                avatarList[seat.index].SetAvatar(seat.info);
            }
        }
        #endregion

        public GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstEmptySeat")
            {
                // The bounds checks mean -1, or an index past the avatar list, returns null.
                if (firstEmptySeatIndex > -1
                    && firstEmptySeatIndex < avatarList.Count
                    && avatarList[firstEmptySeatIndex] != null)
                {
                    return avatarList[firstEmptySeatIndex].gameObject;
                }
            }
            return null;
        }
        public void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstEmptySeat")
            {
                if (firstEmptySeatIndex > -1
                    && firstEmptySeatIndex < avatarList.Count
                    && avatarList[firstEmptySeatIndex] != null)
                {
                    // This triggers the same click handler a player tap would use.
                    avatarList[firstEmptySeatIndex].OnClick();
                }
            }
        }
    }
}
