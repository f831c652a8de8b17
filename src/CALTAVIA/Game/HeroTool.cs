/*
 * Static helpers that open hero-related screens and dialogs by building a command with an action
 * and passing it to UIMan navigation, plus a few hero queries. Most openers only fill in the
 * action's fields. The info-dialog openers instead hand the action over through a
 * NavigateShowOrUpdate callback. The star-up checks read the module unlock state, the hero's star
 * config and cost conditions. HasTroopHeroStarUp scans every troop slot with them.
 */
using System;
using Unique.Audio;
using Client;
using CALTAVIA.Unity;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Game
{
	public static class HeroTool
	{
		/// <summary>
		/// Opens the troop screen on the slot that HeroMan reports as the main hero's index.
		/// </summary>
		public static void OpenHeroTroop( UINodeEventListener listener = null)
		{
			OpenHeroTroopWithIndex( Bean<HeroMan>.Instance.GetMainIndex(), listener );
		}


		/// <summary>
		/// The index is passed through unchanged as the selected hero of the open-with-main-hero
		/// action.
		/// </summary>
		public static void OpenHeroTroopWithIndex(  int heroIndex, UINodeEventListener listener = null)
		{
			UIMan.Instance.NavigateShow(new GUIHeroTroop.Cmd 
			{
				action = new GUIHeroTroop.CmdActionOpenWithMainHero{ SelectedHeroIndex = heroIndex }
			},listener);
		}

		/// <summary>
		/// Uses the same troop screen and action as OpenHeroTroopWithIndex, but passes -1 as the
		/// selected index instead of a hero slot.
		/// </summary>
		public static void OpenHeroAssist( UINodeEventListener listener = null)
		{
			UIMan.Instance.NavigateShow(new GUIHeroTroop.Cmd 
			{
				action = new GUIHeroTroop.CmdActionOpenWithMainHero{ SelectedHeroIndex = -1 }
			}, listener);
		}

		/// <summary>
		/// Routes by owner. If the player is the local one, their own troop screen opens at
		/// openAtIndex. Any other player gets the other-player action, which carries the player
		/// data.
		/// </summary>
		public static void OpenHeroRemotePlayerTroop( DataRemotePlayerExtendedTroop player, int openAtIndex = 0, UINodeEventListener listener = null)
		{
			if(player.PlayerId == PlayerId.Self)
				OpenHeroTroopWithIndex(openAtIndex, listener);

			else
			{
				UIMan.Instance.NavigateShow(
					new GUIHeroTroop.Cmd
					{action = new GUIHeroTroop.CmdActionOpenOtherPlayer(player) {SelectedHeroIndex = openAtIndex}}, 
					listener);
			}
		}

		/// <summary>
		/// Opens the hero select list with no listener and true as the third navigation argument.
		/// </summary>
		public static void OpenHeroSelectList(int heroIndex) 
		{		
			UIMan.Instance.NavigateShow( new GUIHeroSelectList.Cmd 
				{
					action = new GUIHeroSelectList.CmdActionOpenSelect(){ SelectedHeroIndex = heroIndex }
				},null,true );
		}

		public static void OpenHeroPotentialSelectList(int heroIndex,UINodeEventListener listener = null)
		{
			UIMan.Instance.NavigateShow( new GUIHeroSelectList.Cmd 
			{
				action = new GUIHeroSelectList.CmdActionOpenPotentialSelect(){ SelectedHeroIndex = heroIndex }
			},listener,true );
		}	

		/// <summary>
		/// Does nothing for a null hero. The hero is sent to the screen in two ways: it is stored
		/// in the static CmdContentsMenu.Hero, and its uuid goes in the action. The static is
		/// written before navigation, so it already holds this hero when the screen opens.
		/// </summary>
		public static void OpenHeroInfo(DataHero hero, GUIHeroInfo.HeroInfoTab tab = GUIHeroInfo.HeroInfoTab.Info, 
			GUIHeroInfo.HeroSequence sequence = GUIHeroInfo.HeroSequence.All, 
			int heroindex = 0, int skill_index = 0,bool forceUnloadScene = true,
			GUIHeroDetailInfoPane.SubInfoFlag flag = GUIHeroDetailInfoPane.SubInfoFlag.Attribute)
		{
			if(hero == null) return;

			GUIHeroInfo.CmdContentsMenu.Hero = hero;

			UIMan.Instance.NavigateShow(new GUIHeroInfo.Cmd 
			{
				action = new GUIHeroInfo.CmdActionOpen 
				{ 
					Tab = tab, 
					Hero = hero.uuid, 
					Sequence = sequence, 
					HeroIndex = heroindex,
				    SkillIndex = skill_index,
				    ForceUnloadModelWhenHide = forceUnloadScene,
				    Flag = flag
				}
			});
		}

		/// <summary>
		/// A null argument only logs a warning and opens nothing.
		/// </summary>
		public static void OpenHeroFashion( GUIHeroFashion.OpenArgs open_args )
		{
			if( open_args == null )
			{
				LogMan.Warning( "HeroTool.OpenHeroFashion(): open_args is null, so just do nothing ~m>_^o~" ) ;
				return ;
			}

			UIMan.Instance.NavigateShow( new GUIHeroFashion.Cmd
			{
				action = new GUIHeroFashion.CmdActionOpen
				{
					open_args = open_args
				}
			} ) ;
		}

		/// <summary>
		/// Opens nothing if the uuid is not in the main pack or the item there is not a hero
		/// fragment, because the as-cast yields null in both cases.
		/// </summary>
		public static void OpenHeroFragmentInfoFromBag(long uuid, int tabIndex)
		{
			var hero_fragment = Bean<ItemMan>.Instance.GetItem(BagType.MAIN_PACK, uuid) as DataItemHeroFragment;

			if(hero_fragment == null) 
				return;

			UIMan.Instance.NavigateShow( 
				new GUIHeroFragmentInfo.Cmd 
				{
					action = new GUIHeroFragmentInfo.CmdActionOpen 
					{
						Fragment = hero_fragment,
						TabIndex = tabIndex
					}
				});
		}

		/// <summary>
		/// Unlike the bag variant, this passes only the fragment id, so the item does not have to
		/// be owned. The tab defaults to 1.
		/// </summary>
		public static void OpenHeroFragmentInfoById(int id, int tabIndex = 1)
		{
			UIMan.Instance.NavigateShow(
				new GUIHeroFragmentInfo.Cmd 
				{
					action = new GUIHeroFragmentInfo.CmdActionOpenById
					{
						FragmentId = id,
						TabIndex = tabIndex
					}
				});
		}

		/// <summary>
		/// NavigateShowOrUpdate receives a fresh command and a callback, and the action is set on
		/// the command it passes to that callback.
		/// </summary>
		public static void OpenHeroInfoDialog(int id, int tabIndex = 1, int upStar = 0)
		{
			UIMan.Instance.NavigateShowOrUpdate(new GUIHeroInfoDialog.Cmd(), cmd => {
				cmd.SetAction(new GUIHeroInfoDialog.CmdActionOpenWithHeroId {
					HeroId = id,
					TabIndex = tabIndex,
					HeroUpStar = upStar,
				});
			});
		}

		/// <summary>
		/// Same flow as the id overload, with an augite id added to the action. No argument has a
		/// default.
		/// </summary>
		public static void OpenHeroInfoDialog(int heroId, int augiteId, int tabIndex, int upStar)
		{
			UIMan.Instance.NavigateShowOrUpdate(new GUIHeroInfoDialog.Cmd(), cmd => {
				cmd.SetAction(new GUIHeroInfoDialog.CmdActionOpenWithHeroId {
					HeroId = heroId,
					AugiteId = augiteId,
					TabIndex = tabIndex,
					HeroUpStar = upStar
				});
			});
		}

		/// <summary>
		/// Uses the insufficient-status action. The tab defaults to the dialog's obtain-way tab
		/// constant.
		/// </summary>
		public static void OpenHeroInfoDialogWithInsufficientStatus(int id, int tabIndex = GUIHeroInfoDialog.TabObtainWay)
		{
			UIMan.Instance.NavigateShowOrUpdate(new GUIHeroInfoDialog.Cmd(), cmd => {
				cmd.SetAction(new GUIHeroInfoDialog.CmdActionOpenWithInsufficientStatus {
					HeroId = id,
					TabIndex = tabIndex
				});
			});
		}

		/// <summary>
		/// Opens the dialog from a hero object in hero-info content mode, through the same
		/// show-or-update callback path.
		/// </summary>
		public static void OpenHeroInfoDialog(DataHero hero, int tabIndex = 1)
		{
			UIMan.Instance.NavigateShowOrUpdate(new GUIHeroInfoDialog.Cmd(), cmd => {
				cmd.SetAction(new GUIHeroInfoDialog.CmdActionOpenWithDataHero {
					Hero = hero,
					TabIndex = tabIndex,
					ContentMode = GUIHeroInfoDialog.ContentMode.HeroInfo
				});
			});
		}

		/// <summary>
		/// Same action type as the hero overload, but in hero-assistance content mode. It uses
		/// plain NavigateShow rather than NavigateShowOrUpdate.
		/// </summary>
		public static void OpenHeroRelationInfoDialog(DataHero hero, int tabIndex)
		{
			UIMan.Instance.NavigateShow(new GUIHeroInfoDialog.Cmd
			{
				action = new GUIHeroInfoDialog.CmdActionOpenWithDataHero
				{
					Hero = hero,
					TabIndex = tabIndex,
					ContentMode = GUIHeroInfoDialog.ContentMode.HeroAssistance
				}
			});
		}

		/// <summary>
		/// A quality of -1 is the default passed when the caller gives none.
		/// </summary>
		public static void OpenFashionInfoDialog(DataHeroFashion data, int quality = -1)
		{
			UIMan.Instance.NavigateShow(new GUIHeroInfoDialog.Cmd
			{
				action = new GUIHeroInfoDialog.CmdActionOpenFashion
				{
					Fashion = data,
					Quality = quality,
				}
			});
		}

		/// <summary>
		/// Resolves the fashion through HeroFashionMan, then forwards to the data overload.
		/// </summary>
		public static void OpenFashionInfoDialog(int fashion_id, int quality = -1)
		{
			OpenFashionInfoDialog(Bean<HeroFashionMan>.Instance.GetFashion(fashion_id), quality);
		}

		/// <summary>
		/// The troop-size limit here is always the global hero-count-per-troop constant.
		/// </summary>
		public static void OpenSwitchWarTroopDialog(BattlePositionType t, UINodeEventListener listener = null)
		{
			GUIHeroSwitchWarTroop.Cmd cmd;

			cmd = new GUIHeroSwitchWarTroop.Cmd
			{
				action = new GUIHeroSwitchWarTroop.CmdActionOpen
				{
					Type = t,
					LimitHeroCount = Config.heroconst.hero_count_per_troop
				}
			};

			Bean<UIMan>.Instance.NavigateShow(cmd, listener);
		}

		/// <summary>
		/// If the dungeon config is missing, logs a warning and opens nothing. A positive
		/// limit_hero_num in the dungeon config overrides the global troop size. For example, 3
		/// caps the troop at 3, while 0 or less falls back to hero_count_per_troop.
		/// </summary>
		public static void OpenSwitchWarTroopDialog(BattlePositionType t, int dungeon_id, UINodeEventListener listener = null)
		{
			var conf = Config.Get<ConfDungeon>(dungeon_id);
			if (conf == null)
			{
				LogMan.Warning("dungeon id = " + dungeon_id + " 找不到相关配置");
				return;
			}

			//支持在子活动配置配置上阵武将数量
			int limitCount = conf.limit_hero_num > 0 ? conf.limit_hero_num : Config.heroconst.hero_count_per_troop;
			GUIHeroSwitchWarTroop.Cmd cmd;
			cmd = new GUIHeroSwitchWarTroop.Cmd
			{
				action = new GUIHeroSwitchWarTroop.CmdActionOpen
				{
					Type = t,
					LimitHeroCount = limitCount
				}
			};

			Bean<UIMan>.Instance.NavigateShow(cmd, listener);
		}

		/// <summary>
		/// Returns true only if the star-up module is unlocked, the hero is non-null and not the
		/// main hero, a next star config exists, and the costs listed on the hero's current star
		/// config pass the cost-and-condition check.
		/// </summary>
		public static bool CanHeroStarUp(DataHero hero)
		{
			if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_HERO_STAR_UP))
				return false;
			if (hero != null && !hero.IsMainHero)
			{
				// A null next star config means there is no further star step, so the method falls
				// through to false.
				ConfHeroStar starConf = hero.NextConfHeroStar;
				if (starConf != null)
				{
					//升星条件是否满足
					return CostOrConditionCheckTool.CheckCostAndCondition(hero.ConfHeroStar.costs);
				}
			}

			return false;
		}

		public static void OpenHeroTroopRecommendDialog()
		{
			UIMan.Instance.NavigateShow(new GUIHeroTroopRecommend.Cmd(CmdID.CmdHeroTroopRecommend));
		}

        /// <summary>
        /// Rejects the main hero by uuid before the lookup. A uuid with no matching hero yields
        /// false, and any other hero is passed to the DataHero overload.
        /// </summary>
        public static bool CanHeroStarUp(long heroUuid, bool check_access_control = true)
        {
            if (Bean<HeroMan>.Instance.IsMain(heroUuid))
                return false;
            DataHero hero = Bean<HeroMan>.Instance.GetHeroFromUUID(heroUuid);
            if (hero != null)
            {
                return CanHeroStarUp(hero);
            }
            return false;
        }

        /// <summary>
        /// Returns null when either the hero config or its fragment config is missing. Otherwise it
        /// builds an item bonus of that fragment, counted as the number of fragments required to
        /// convert.
        /// </summary>
        public static ConfBonus GetHeroConfToFragments(int heroConfId)
        {
            ConfHero heroConf = Config.Get<ConfHero>(heroConfId);
            if (heroConf != null)
            {
                ConfItemHeroFragment fragmentConf = Config.Get<ConfItemHeroFragment>(heroConf.to_fragment_id_if_overlap);
                if (fragmentConf != null)
                {
                    ConfBonus fragmentBonus = new ConfBonus();
                    fragmentBonus.bonus_type = EGoodsType.GOODS_ITEM;
                    fragmentBonus.bonus_id = fragmentConf.id;
                    fragmentBonus.bonus_count = fragmentConf.req_fragment_count_to_convert;
                    return fragmentBonus;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks slots 0 through hero_count_per_troop minus 1. Empty slots are skipped, and the
        /// scan stops at the first hero that can star up.
        /// </summary>
        public static bool HasTroopHeroStarUp()
        {
            for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
            {
                DataHero troop = Bean<HeroMan>.Instance.GetTroopHero(i);
                if (troop != null && CanHeroStarUp(troop))
                    return true;
            }
            return false;
        }

		/// <summary>
		/// Returns null for null input. The result is always flagged as the main hero, and its VIP
		/// level comes from the local VIPMan rather than from the given PlayerInfo.
		/// </summary>
		public static HeroIconViewData CreateHeroIconViewData(PlayerInfo value)
		{
			if(value == null) return null;

			return new HeroIconViewData
			{
				isMain = true,
				faceId = value.FaceStyle,
				heroId = value.HeroId,
				hairId = value.HairStyle,
				hairColorId = value.HairColorID,
				upStar = value.HeroUpStars,
				vipLevel = Bean<VIPMan>.Instance.GetVIPLevelWithSetting(),

				playerId = value.playerId
			};
		}

		/// <summary>
		/// Does nothing when there is no host player.
		/// </summary>
		public static void RefreshCityHeroSkin()
		{
			var hero = PlayerManager.Instance.GetHostPlayer();
			if(hero != null)
				hero.RefreshMainHeroSkin();
		}
	}
}
