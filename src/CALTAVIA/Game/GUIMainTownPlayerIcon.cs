/*
 * Shows a portrait for one other player, chosen by Show(uuid), and opens that player's view when
 * the peer button is clicked. While shown it listens to RemotePlayerMan's UpdatedSimplePlayerData
 * event to keep the player info current, unsubscribing on hide and before destroy. It clears
 * itself when that player is missing from the latest list of nearby player ids.
 */
using System.Collections.Generic;
using Client;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIMainTownPlayerIcon : GUIView
    {
        [SerializeField]
        private Collider btnPeer;
        [SerializeField]
        private UIUnifiedIcon icon;

        private PlayerInfo playerInfo;

        /// <summary>
        /// Mirrors the GameObject's own active flag, so it turns false as soon as Hide runs.
        /// </summary>
        public bool On
        {
            get { return gameObject.activeSelf; }
        }

        public void OnShow()
        {
            MessengerOperator(true);

            if (playerInfo == null)
            {
                Hide();
            }
            else
            {
                SetupIcon();

                gameObject.SetActiveEx(true);
            }
        }

        public void OnHide()
        {
            MessengerOperator(false);
        }

        /// <summary>
        /// true adds the data-update handler to RemotePlayerMan and false removes it; OnShow
        /// subscribes, while OnHide and OnBeforeDestroy unsubscribe.
        /// </summary>
        private void MessengerOperator(bool addOrRemove)
        {
            RemotePlayerMan man;
            if (addOrRemove)
            {
                man = Bean<RemotePlayerMan>.Instance;
                man.UpdatedSimplePlayerData += OnUpdatedSimplePlayerData;
            }
            else
            {
                man = Bean<RemotePlayerMan>.Instance;
                man.UpdatedSimplePlayerData -= OnUpdatedSimplePlayerData;
            }
        }

        public void OnBeforeDestroy()
        {
            MessengerOperator(false);
        }

        public void Show(long uuid)
        {
            playerInfo = PlayerInfoManager.Instance.GetPlayerInfo(new PlayerId(uuid));

            SetupIcon();

            gameObject.SetActiveEx(true);
        }

        public void Hide()
        {
            gameObject.SetActiveEx(false);
        }

        public void Clear()
        {
            playerInfo = null;
            Hide();
        }

        public void OnClickButtonPeer()
        {
            if (playerInfo == null)
            {
                return;
            }
            RemotePlayerTool.ViewPlayer(playerInfo.playerId);
        }

        /// <summary>
        /// An empty id list, or one without this player, clears the info and hides the icon;
        /// otherwise nothing changes.
        /// </summary>
        public void OnUpdatePlayerAround(IEnumerable<PlayerId> playerIds)
        {
            if (playerInfo == null)
            {
                return;
            }

            bool hit = false;
            foreach (var tId in playerIds)
            {
                if (tId != playerInfo.playerId)
                {
                    continue;
                }
                hit = true;
                break;
            }
            if (!hit)
            {
                Clear();
            }
        }

        void Start()
        {
            btnPeer.OnClick(OnClickButtonPeer);
        }

        void OnUpdatedSimplePlayerData(object sender, RemotePlayerMan.PlayerDataEventArgs<DataRemotePlayerTroop> e)
        {
            if (playerInfo == null
                || e == null
                || e.Player == null
                || playerInfo.playerId != e.Player.PlayerId
                )
            {
                return;
            }

            // The stored info is refreshed even while hidden, but the icon is redrawn only when
            // On, so a later OnShow draws the refreshed data.
            playerInfo = RemotePlayerTool.ExtractClientPlayerInfo(e.Player);

            if (!On)
            {
                return;
            }

            SetupIcon();
        }

        /// <summary>
        /// With no player info the icon is emptied; otherwise it shows the VIP frame and level,
        /// with the level text in the Custom0 label.
        /// </summary>
        void SetupIcon()
        {
            if (icon == null)
            {
                return;
            }

            if (playerInfo == null)
            {
                icon.Clear();
                return;
            }
            icon.Params.HasVipFrame = true;
            icon.Params.VipLevel = playerInfo.VipLevel;
            icon
                .SetSpriteFilterFlag(SpriteType._MainCharacterView_)
                .Show(playerInfo)
                .SetText(UIUnifiedIcon.LabelUsage.Custom0, StringConstants.LevelText(playerInfo.Level), UIUnifiedIcon.Kth._1)
                ;
        }
    }
}
