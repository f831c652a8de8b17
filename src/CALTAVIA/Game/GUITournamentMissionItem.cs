/*
 * Shows one tournament mission row in a layout list: its frequency, progress, reward icons and the
 * claim button. OnItemDataUpdated binds a ConfTournamentMission and refreshes the button from
 * TournamentMan's mission status. A click commits the award claim only while that status is Open,
 * then plays the finish animation.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITournamentMissionItem : UILayoutViewItem
    {
        public UILabel typeLabel;
        public UILabel nameLabel;
        public UIUnifiedIcon[] awards;
        public GameObject getAwardBtn;
        public GameObject getGameObject;
        public GameObject gotGameObject;
        
        /// <summary>
        /// The mission this row shows; set to null at the start of each rebind so a failed bind
        /// does not keep the previous mission.
        /// </summary>
        private ConfTournamentMission confMission;

        protected override void OnStart()
        {
            base.OnStart();
            UIEventUtils.OnClick(getAwardBtn, OnGetAwards);
        }

        /// <summary>
        /// Status is read again at click time, so clicks on a Close or Empty mission do nothing.
        /// </summary>
        private void OnGetAwards()
        {
            var status = Bean<TournamentMan>.Instance.GetMissionStatus(confMission);
            if (status == AwardStatus.Open)
            {
                Bean<TournamentMan>.Instance.CommitMissionAward(confMission.id);
                AddDefaultFinishAnimation();
            }
        }

        public override bool IsRightItemForData(object d, int level)
        {
            return d is ConfTournamentMission;
        }

        /// <summary>
        /// The name is formatted as "name (progress/count)"; progress 3 of count 5 shows "(3/5)",
        /// with count also passed to the localized name.
        /// </summary>
        protected override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            confMission = null;
            var conf = d as ConfTournamentMission;
            if (conf != null)
            {
                confMission = conf;
                nameLabel.SetTextEx(string.Format("{0} ({1}/{2})", Locale.L(conf.name, conf.count), Bean<TournamentMan>.Instance.GetMissionProgress(confMission), conf.count));

                switch (confMission.frequency)
                {
                    // Only DAILY and SEASON are handled; any other frequency throws
                    // ArgumentOutOfRangeException.
                    case ETounrnamentMissionFrequency.DAILY:
                        typeLabel.SetTextEx(Locale.L("ui.tournament.mission.daily"));
                        break;
                    case ETounrnamentMissionFrequency.SEASON:
                        typeLabel.SetTextEx(Locale.L("ui.tournament.mission.season"));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Reward slots beyond the mission's award count are hidden; three slots and two
                // awards hide the third.
                for (int i = 0; i < awards.Length; i++)
                {
                    if (i < conf.awards.Length)
                    {
                        awards[i].SetActiveEx(true);
                        awards[i].ShowEx(conf.awards[i]);
                    }
                    else
                    {
                        awards[i].SetActiveEx(false);
                    }
                }
                RefreshAwards();
            }
            else
            {
                LogMan.Warning("ConfTournamentMission is null");
            }
        }

        /// <summary>
        /// Close shows a darkened claim button, Open an active one, and Empty swaps to the claimed
        /// marker; any other status throws.
        /// </summary>
        private void RefreshAwards()
        {
            switch (Bean<TournamentMan>.Instance.GetMissionStatus(confMission))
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
