/*
 * Shows one tournament rank row, with its icon, its name, its reward icons and a marker on the
 * player's current rank. A reward claim is committed only while TournamentMan reports the rank
 * award as Open. The reply callback refreshes the row only if it still shows that rank.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITournamentRankItem : UIListItem
    {
        public UIUnifiedIcon[] awards;
        public GameObject getAwardBtn;
        public UISprite rankSprite;
        public GameObject currentRank;
        public UILabel rankNameLabel;
        public GameObject getGameObject;
        public GameObject gotGameObject;

        /// <summary>
        /// Id of the bound rank; reset to 0 on each rebind and used for status lookups and claims.
        /// </summary>
        private int rankId;

        protected override void OnStart()
        {
            base.OnStart();
            UIEventUtils.OnClick(getAwardBtn, OnGetAwards);
        }

        private void OnGetAwards()
        {
            var status = Bean<TournamentMan>.Instance.GetRankAwardStatus(rankId);
            if (status == AwardStatus.Open)
            {
                Bean<TournamentMan>.Instance.CommitRankAward(rankId, OnGotAwards);
            }
        }

        /// <summary>
        /// The callback carries the rank the claim was made for, so a row now bound to a different
        /// rank ignores it.
        /// </summary>
        private void OnGotAwards(int rank)
        {
            if (rankId == rank)
            {
                RefreshAwards();
            }
        }

        public override bool IsRightItemForData(object d)
        {
            return d is ConfTournamentRank;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            rankId = 0;
            var confRank = d as ConfTournamentRank;
            if (confRank != null)
            {
                rankId = confRank.id;
                rankNameLabel.SetTextEx(Locale.L(confRank.name));
                rankSprite.SetSpriteEx(confRank.icon);

                // A null award array hides every reward slot, as do slots beyond the award count.
                for (int i = 0; i < awards.Length; i++)
                {
                    if (confRank.awards != null && i < confRank.awards.Length)
                    {
                        awards[i].SetActiveEx(true);
                        awards[i].ShowEx(confRank.awards[i]);
                    }
                    else
                    {
                        awards[i].SetActiveEx(false);
                    }
                }

                // The current-rank marker shows only when the bound config is the current rank,
                // compared with ==.
                currentRank.SetActiveEx(Bean<TournamentMan>.Instance.GetCurrentRank() == confRank);
                // Ranks without rewards hide both the claim button group and the claimed marker
                // instead of asking for a status.
                if (confRank.awards != null && confRank.awards.Length > 0)
                    RefreshAwards();
                else
                {
                    getGameObject.SetActiveEx(false);
                    gotGameObject.SetActiveEx(false);
                }
            }
            else
            {
                LogMan.Warning("confRank is null");
            }
        }

        /// <summary>
        /// Close shows a darkened claim button, Open an active one, and Empty the claimed marker;
        /// any other status throws.
        /// </summary>
        private void RefreshAwards()
        {
            switch (Bean<TournamentMan>.Instance.GetRankAwardStatus(rankId))
            {
                case AwardStatus.Close:
                    {
                        getAwardBtn.SetDarkenEx(true);
                        getGameObject.SetActiveEx(true);
                        gotGameObject.SetActiveEx(false);
                    }
                    break;
                case AwardStatus.Open:
                    {
                        getAwardBtn.SetDarkenEx(false);
                        getGameObject.SetActiveEx(true);
                        gotGameObject.SetActiveEx(false);
                    }
                    break;
                case AwardStatus.Empty:
                    {
                        getGameObject.SetActiveEx(false);
                        gotGameObject.SetActiveEx(true);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
