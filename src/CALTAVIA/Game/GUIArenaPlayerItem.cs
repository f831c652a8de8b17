/*
 * Drives one opponent entry on an arena screen. InitUI wires the click handlers and blanks the
 * labels. InitFollow attaches the top and bottom widgets to a scene transform, with vertical
 * offsets taken from per-screen config. UpdateUI fills the labels and decides which cleanout
 * buttons appear. The fight button opens a versus screen whose onFight callback checks the dungeon
 * cost before starting the fight, while the two cleanout buttons run up to 5 or up to 50 cleanouts
 * against the opponent at this entry's index, and LateUpdate keeps both widgets following the
 * target every frame.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;
namespace CALTAVIA.Game
{
	public class GUIArenaPlayerItem : GUIView {
        public UILabel nameLabel;
        public UILabel fightPowerLabel;
        public UILabel rankLabel;
        public GameObject cleanOutButton;
        public GameObject beginFightButton;
        public GameObject cleanOutFiftyTimesButton;
        public UISprite cleanOutFiftyTimesBG;
        public UILabel beginFightLabel;
        public Transform top;
        public Transform bottom;
        public Vector3 offsetTop;
        public Vector3 offsetBottom;
        /// <summary>
        /// When true, LateUpdate re-applies offsetTop and offsetBottom every frame, so changes made
        /// to them while running take effect at once.
        /// </summary>
        public bool isEditOffset;
        /// <summary>
        /// Receives status 0 when no cleanout button is shown, 1 when only the single cleanout
        /// button is shown, and 2 when the fifty-times button is shown as well.
        /// </summary>
        public UITransformStatus cleanoutBtnsStatus;

        private TransformFollower2D followerTop = new TransformFollower2D();
        private TransformFollower2D followerBottom = new TransformFollower2D();

		/// <summary>
		/// Wraps the transform passed to InitFollow; both followers track it.
		/// </summary>
		SimpleTransformObject _target = null;
        /// <summary>
        /// Slot of this opponent entry; used to pick the per-slot config offsets, the opponent guid
        /// for cleanouts and the enemy shown on the versus screen.
        /// </summary>
        public int index;
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        /// <summary>
        /// Resets the entry to an empty state: click handlers registered, labels cleared, both
        /// cleanout buttons hidden and status set to 0.
        /// </summary>
        public void InitUI()
        {
            InitUIEvent();
            nameLabel.SetTextEx("");
            fightPowerLabel.SetTextEx("");
            rankLabel.SetTextEx("");
            cleanOutButton.SetActiveEx(false);
            cleanOutFiftyTimesButton.SetActiveEx(false);
			if(cleanoutBtnsStatus != null)
			{
				cleanoutBtnsStatus.SetStatus(0);
			}
        }

        GUIArenaMain.UIType uiType;
        /// <summary>
        /// Stores uiType and index for later clicks, then points both followers at the wrapped
        /// target.
        /// </summary>
        public void InitFollow(Transform target, GUIArenaMain.UIType uiType, int index)
        {
            _target = new SimpleTransformObject(target);
            this.uiType = uiType;
            this.index = index;

            //  移动到对应场景的位置
            ConfArenaUIItemLocalPosition configPosition = Config.Get<ConfArenaUIItemLocalPosition>((int)uiType);
            // Config offsets are used only when the entry for this uiType exists with more than
            // two enemy rows; localpositions[0] becomes the top widget's y offset and [1] the
            // bottom's, otherwise the offsets already set on the component are used unchanged.
            if (configPosition != null && configPosition.enemies != null && configPosition.enemies.Length > 2)
            {
                offsetTop = new Vector3(0, configPosition.enemies[index].localpositions[0], 0);
                offsetBottom = new Vector3(0, configPosition.enemies[index].localpositions[1], 0);
                followerTop.Init(top, _target, offsetTop);
                followerBottom.Init(bottom, _target, offsetBottom); 
            }
            else
            {
                //default
                followerTop.Init(top, _target, offsetTop);
                followerBottom.Init(bottom, _target, offsetBottom);    
            }
        }


        private void InitUIEvent()
        {
            // beginFightButton is used without a null check, unlike the two cleanout buttons, so
            // it must be assigned.
            UIEventUtils.OnClick( beginFightButton.gameObject, () => { OnClickFightButton(); });
            if (cleanOutButton != null)
            {
                UIEventUtils.OnClick(cleanOutButton, () => { OnClickCleanoutButton(); });    
            }
            if (cleanOutFiftyTimesButton != null)
            {
                UIEventUtils.OnClick(cleanOutFiftyTimesButton, () => { OnClickCleanoutFiftyButton(); });
            }
        }
        /// <summary>
        /// With null data only the cleanout buttons are hidden and the status reset to 0; the
        /// labels keep whatever text they had.
        /// </summary>
        public void UpdateUI(DataArenaEnemyItem data)
        {
            if (data == null)
            {
                cleanOutButton.SetActiveEx(false);
                if (cleanoutBtnsStatus != null)
                {
                    cleanoutBtnsStatus.SetStatus(0);
                }
                cleanOutFiftyTimesButton.SetActiveEx(false);
                return;
            }
            nameLabel.SetTextEx(Locale.L("ui_trial_arena_homepage_enemy_player_name_show", data.playerName));
            rankLabel.SetTextEx(Locale.L("ui_trial_arena_homepage_enemy_rank", data.rank));
            fightPowerLabel.SetTextEx(Locale.L("ui_trial_arena_homepage_enemy_fight_power", data.fightPower));


            // Cleanout is offered only when the opponent's rank number is greater than the
            // player's current rank and the arena cleanout conditions hold. Example: current rank
            // 10 and opponent rank 15 gives true if the conditions pass, while opponent rank 5
            // gives false.
            var cleanOutEnable = data.rank > Singleton<DataRun>.Instance.trials.CurRank &&
                                 (Bean<DungeonMan>.Instance.CheckCleanoutContitionsSatisfied(Config.arenaconst.cleanout_conditions) );
            // A current rank of 0 turns cleanout off whatever the comparison above gave.
            if (Singleton<DataRun>.Instance.trials.CurRank == 0)
            {
                cleanOutEnable = false;
            }
            cleanOutButton.SetActiveEx(cleanOutEnable);

            //  显示或隐藏50次清扫按钮
            var nShowFiftyStat = RefreshCleanoutFiftyBtnState();
            if (cleanOutEnable)
            {
                // A mask of 2, 4 or 6 shows the fifty-times button and only 0 hides it; whether a
                // run is actually allowed is checked again on click.
                if (nShowFiftyStat >= 2)
                {
                    cleanOutFiftyTimesButton.SetActiveEx(true);
					if(cleanoutBtnsStatus != null)
					{
						cleanoutBtnsStatus.SetStatus(2);
					}
                }
                else
                {
                    cleanOutFiftyTimesButton.SetActiveEx(false);
					if(cleanoutBtnsStatus != null)
					{
						cleanoutBtnsStatus.SetStatus(1);
					}
                }
            }
            else
            {
                cleanOutFiftyTimesButton.SetActiveEx(false);
				if(cleanoutBtnsStatus != null)
				{
					cleanoutBtnsStatus.SetStatus(0);
				}
            }
        }

        /// <summary>
        /// Builds a bit mask for the fifty-times module: 0x02 when it is visible and 0x04 when it
        /// is unlocked, giving 0, 2, 4 or 6. The background is darkened for 0 and 2, that is
        /// whenever the module is not unlocked, and undarkened for 4 and 6.
        /// </summary>
        private int RefreshCleanoutFiftyBtnState()
        {
            ModuleMan moduleMgr = Bean<ModuleMan>.Instance;
            int nShowFiftyStat = 0;
            if (moduleMgr.IsModuleVisible(ModuleName.MODULE_WIDE_FIFTYTIMES))
            {
                nShowFiftyStat |= 0x02;
            }

            if (moduleMgr.IsModuleUnlocked(ModuleName.MODULE_WIDE_FIFTYTIMES))
            {
                nShowFiftyStat |= 0x04;
            }
            switch (nShowFiftyStat)
            {
                case 0:
                        cleanOutFiftyTimesBG.SetDarkenEx(true);
                        break;
                case 2:
                        cleanOutFiftyTimesBG.SetDarkenEx(true);
                        break;
                case 4:
                case 6:
                        cleanOutFiftyTimesBG.SetDarkenEx(false);
                        break;
            }
            return nShowFiftyStat;
        }
        private void OnClickCleanoutButton()
        {
            // Stops before any cleanout request when the arena dungeon cost cannot be paid.
            if(!DungeonTool.CheckDungeonCostIsEnough(Config.arenaconst.arena_dungeon_id))
            {
                return;
            }

            // Static flag on the controller, set before constructing it; the fifty-times path sets
            // it to false.
            ArenaCleanoutController.IsUseDefaultCount = true;
            // Caps the run at 5, or fewer if the cost covers fewer. Example: a cost affordable 3
            // times gives 3 runs.
            int cleanoutTime = Mathf.Min(5, DungeonMan.GetMaxTimesForDungeonCost(Config.arenaconst.arena_dungeon_id));
            var cleanoutCollection = new ArenaCleanoutController(TrialArenaModule.Instance.ArenaOpponentGuid(index), cleanoutTime);
            // The result screen is shown only from this callback, after FetchData completes.
            cleanoutCollection.FetchData(CleanoutActionType.Start, () =>
            {
                // show result
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUICleanoutResultBase.Cmd(CmdID.CmdArenaDungeonCleanoutResult, cleanoutCollection));
            });
        }
        private void OnClickCleanoutFiftyButton()
        {
            if (!DungeonTool.CheckDungeonCostIsEnough(Config.arenaconst.arena_dungeon_id))
            {
                return;
            }

            //  检查目前是否可以打50次
            if (RefreshCleanoutFiftyBtnState() != 6)
            {
                ConfAccess confAccess = Config.Get_E<ModuleName, ConfAccess>(ModuleName.MODULE_WIDE_FIFTYTIMES, false);
                UIUtils.ShowSystemErrorMessage(Locale.L("ui_trial_arena_opencleanout_level", confAccess.unlock_condition.role_level));
                return;
            }

            ArenaCleanoutController.IsUseDefaultCount = false;
            // Same cap with 50: a cost affordable 120 times gives 50 runs, and one affordable 12
            // times gives 12.
            int cleanoutTime = Mathf.Min(50, DungeonMan.GetMaxTimesForDungeonCost(Config.arenaconst.arena_dungeon_id));
            var cleanoutCollection = new ArenaCleanoutController(TrialArenaModule.Instance.ArenaOpponentGuid(index), cleanoutTime);
            cleanoutCollection.FetchData(CleanoutActionType.Start, () =>
            {
                // show result
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUICleanoutResultBase.Cmd(CmdID.CmdArenaDungeonCleanoutResult, cleanoutCollection));
            });
        }

        public void OnClickFightButton()
        {
            // The index is stored in the module here and in GUIMatchVs.SelectIndex below, both
            // before navigating, so the versus screen can refer to this entry.
            TrialArenaModule.Instance.SetCurEnemyItemIndex(index);
            // NormalArena uses the arena command id, enemy lookup and title, and any other uiType
            // uses the top-tournament ones.
            var gotoUI = new GUIMatchVs.Cmd(uiType == GUIArenaMain.UIType.NormalArena ? CmdID.CmdArenaHomepage_FightVS : CmdID.CmdTopTournamentRecord_FightVS); 
            gotoUI.action = new GUIMatchVs.CmdActionOpen()
            {
                uiType = uiType,
                Type = BattlePositionType.Attack,
                self = TrialArenaModule.GetSelfItem(),
                enemy = uiType == GUIArenaMain.UIType.NormalArena ? TrialArenaModule.GetEnemyItemByIntex(index) : TrialTools.GetTopTournamentEnemyItemByIntex(index),
                onFight = OnFight,
                titleText = (uiType == GUIArenaMain.UIType.NormalArena ? Locale.L("ui_arena_name") : Locale.L("ui_toptournamet_name")),
                dungeonID = Config.arenaconst.arena_dungeon_id,
            };

            GUIMatchVs.SelectIndex = index;
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(gotoUI);
        }

        /// <summary>
        /// Handed to the versus screen as onFight; it checks the dungeon cost again at fight time
        /// before asking the module to start the fight.
        /// </summary>
        void OnFight( long enemyID)
        {
            if(!DungeonTool.CheckDungeonCostIsEnough(Config.arenaconst.arena_dungeon_id))
            {
                return;
            }

            TrialArenaModule.Instance.ArenaStartFight();
        }

        /// <summary>
        /// Offsets are re-applied before ticking, so an edited offset is used in the same frame.
        /// </summary>
        public void LateUpdate()
        {
            if (isEditOffset)
            {
                followerTop.Init(top, _target, offsetTop);
                followerBottom.Init(bottom, _target, offsetBottom); 
            }
            followerTop.LateTick();
            followerBottom.LateTick();
        }

    }
}
