/*
 * Runs the tournament matchmaking countdown and shows both players once an opponent is found.
 * StartCounting arms a timer that LateUpdate advances each frame. When the timer passes the wait
 * time from TournamentMan, Request sends the opponent search. ReadyToGo records the reply, fills
 * both player panels and sets the moment to fight two seconds later. Fight then commits either a
 * skip (wipe) or a normal fight entry, and stops the timer. Reset and CancelCounting put the view
 * back to its idle state with only the enter button showing.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITournamentMatching : GUIView
    {
        public UILabel waitLabel;
        public UILabel expectLabel;
        public Collider enterBtn;
        public Collider cancelBtn;
        public TweenPosition tween;
        public GameObject macthinGameObject;
        public GUITournamentPlayerInfo selfInfo;
        public GUITournamentPlayerInfo opponentInfo;
        public GameObject wipeTipGo;

        /// <summary>
        /// Deadline for Fight, compared with counter; it only matters once responsed is true, so
        /// ReadyToGo's value is the one that counts.
        /// </summary>
        private float waitTime = 0f;
        private float expectTime = 0f;
        private float requestTime = 0f;
        /// <summary>
        /// Seconds elapsed since StartCounting, advanced by Time.deltaTime in LateUpdate.
        /// </summary>
        private float counter = 0f;
        private bool counting = false;
        /// <summary>
        /// Guards Request so the opponent search is committed once per countdown.
        /// </summary>
        private bool requested = false;
        private bool responsed = false;
        private bool skipable = false;

        /// <summary>
        /// Stops the timer by clearing counting but leaves requested and responsed as they are;
        /// StartCounting resets those.
        /// </summary>
        public void Reset()
        {
            enterBtn.SetActiveEx(true);
            cancelBtn.SetActiveEx(false);
            macthinGameObject.SetActiveEx(false);
            counting = false;
            selfInfo.SetActiveEx(false);
            opponentInfo.SetActiveEx(false);
            wipeTipGo.SetActiveEx(false);
        }

        public void StartCounting()
        {
            enterBtn.SetActiveEx(false);
            cancelBtn.SetActiveEx(true);
            macthinGameObject.SetActiveEx(true);
            wipeTipGo.SetActiveEx(false);
            // Example: a wait time of 10 gives requestTime 10, waitTime 12 and a displayed
            // expected time of 11 seconds, formatted as hours, minutes and seconds.
            requestTime = Bean<TournamentMan>.Instance.GetWaitTime();
            waitTime = requestTime + 2;
            expectTime = Bean<TournamentMan>.Instance.GetWaitTime() + 1;
            expectLabel.SetTextEx(TimeUtil.ConvertSecondToHMS(Mathf.FloorToInt(expectTime)));
            counter = 0;
            counting = true;
            requested = false;
            responsed = false;
        }

        public void CancelCounting()
        {
            Reset();
        }

        /// <summary>
        /// Called when a match is found; skipable decides in Fight whether a wipe is committed
        /// instead of entering the fight.
        /// </summary>
        public void ReadyToGo(bool skipable, FightRoleInfo fightRoleInfo)
        {
            this.skipable = skipable;
            wipeTipGo.SetActiveEx(this.skipable);
            responsed = true;
            // The fight starts two seconds after the reply, counted from the current timer value;
            // a reply at counter 13.4 gives Fight at counter > 15.4.
            waitTime = counter + 2;
            selfInfo.nameLabel.SetTextEx(Bean<RoleMan>.Instance.GetRole().name);
            var crossName = Bean<EnterMan>.Instance.GetSimpleCrossServerName(Bean<ServerMan>.Instance.GetCurrentServerId());
            if (string.IsNullOrEmpty(crossName))
            {
                selfInfo.serverLabel.SetTextEx(string.Empty);
            }
            else
            {
                selfInfo.serverLabel.SetTextEx(Locale.L("ui.tournament.match.servername", crossName));
            }

            // NORMAL seasons take fight power from FightPowerMan and BO3 seasons from TopArenaMan;
            // any other season type leaves the label text unchanged.
            switch (Bean<TournamentMan>.Instance.GetCurrenSeasonType())
            {
                case SeasonType.NORMAL:
                    selfInfo.fightpowerLabel.SetTextEx(Locale.L("ui.tournament.match.opponent.fightpower", Bean<FightPowerMan>.Instance.FightPower));
                    break;

                case SeasonType.BO3:
                    selfInfo.fightpowerLabel.SetTextEx(Locale.L("ui.tournament.match.opponent.bo3.fightpower", Bean<TopArenaMan>.Instance.GetPlayerFightPower()));
                    break;
                default:
                    break;
            }

            selfInfo.SetActiveEx(true);

            opponentInfo.nameLabel.SetTextEx(fightRoleInfo.name);
            var crossName2 = Bean<EnterMan>.Instance.GetSimpleCrossServerName(fightRoleInfo.serverId);
            // An empty cross-server name blanks the server label rather than formatting an empty
            // name.
            if (string.IsNullOrEmpty(crossName2))
            {
                opponentInfo.serverLabel.SetTextEx(string.Empty);
            }
            else
            {
                opponentInfo.serverLabel.SetTextEx(Locale.L("ui.tournament.match.servername", crossName2));
            }
            
            switch (Bean<TournamentMan>.Instance.GetCurrenSeasonType())
            {
                case SeasonType.NORMAL:
                    opponentInfo.fightpowerLabel.SetTextEx(Locale.L("ui.tournament.match.opponent.fightpower", fightRoleInfo.fightPower));
                    break;

                case SeasonType.BO3:
                    opponentInfo.fightpowerLabel.SetTextEx(Locale.L("ui.tournament.match.opponent.bo3.fightpower", fightRoleInfo.fightPower));
                    break;
                default:
                    break;
            }
            opponentInfo.SetActiveEx(true);
        }

        /// <summary>
        /// Both checks run in the same frame, so a reply already present is never acted on before
        /// the request has been sent.
        /// </summary>
        protected void LateUpdate()
        {
            if (counting)
            {
                counter += Time.deltaTime;
                waitLabel.SetTextEx(TimeUtil.ConvertSecondToHMS(Mathf.FloorToInt(counter)));
                // Strictly greater, so with requestTime 10 the request fires on the first frame
                // after 10 seconds.
                if (!requested && counter > requestTime)
                {
                    Request();
                }

                if (responsed && counter > waitTime)
                {
                    Fight();
                }
            }
        }

        private void Request()
        {
            requested = true;
            // Clears any earlier reply so only a ReadyToGo after this request can trigger Fight;
            // the cancel button is hidden because the search is now committed.
            responsed = false;
            Bean<TournamentMan>.Instance.CommitOpponentFind();
            cancelBtn.SetActiveEx(false);
        }

        private void Fight()
        {
            // Clearing counting first makes Fight run once and stops LateUpdate from advancing the
            // timer.
            if (counting)
            {
                counting = false;
                // The wipe is used only when the reply allowed skipping and the skip module is
                // unlocked; otherwise the normal fight entry is committed.
                if (skipable && Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TOURNAMENT_SKIP))
                {
                    Bean<TournamentMan>.Instance.CommitWipe();
                }
                else
                {
                    Bean<TournamentMan>.Instance.CommitEnterFight();    
                }
            }
        }
    }
}
