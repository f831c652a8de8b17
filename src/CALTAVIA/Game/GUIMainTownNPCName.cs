/*
 * Head-up plate that follows a main-town character, pet or wormhole and shows its name, icon,
 * title, faction, battle tag, friend flag and chat bubble. SetNPC, SetPlayer, SetPet or
 * SetWormhole binds the target and initialises the TransformFollower3D. The owner then calls
 * LateTick each frame, which toggles the plate with the target's visibility, ticks the follower
 * and updates the chat bubble, task icon and player rows. Chat, title, NPC module and battle
 * widgets are cloned on demand from hidden prototypes and destroyed when no longer needed; Destroy
 * releases all of them.
 */
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Client;
using Client.Character;
using Client.StageUnits;
using UnityEngine;
using Unique;

namespace CALTAVIA.Game {
	public class GUIMainTownNPCName : MonoBehaviour {

		private TransformFollower3D follower = new TransformFollower3D();
		
		//聊天显示
		private bool isShowingChatBubble = false;
		/// <summary>
		/// Holds Time.realtimeSinceStartup from when the current bubble appeared; UpdateChatShow
		/// measures the bubble's age from this value.
		/// </summary>
		private float startShowChatTime = 0f;
		
		private const float chatBubbleShowTimeConst = 3f; // 聊天气泡显示的总时长
		private const float chatBubbleShowStartFadeOutTime = 2f; // 气泡开始淡出的时间
		private const float chatBubbleShowFadeOutSpeed = 1f; // 气泡淡出的速度
		
		
		public UnityEngine.GameObject prototypeChat;
		public UnityEngine.GameObject prototypeNPCModule;
		public UnityEngine.GameObject prototypeTitleModel;
		public UnityEngine.GameObject prototypeBattle;
		public UISprite emojiSprite;
		public UnityEngine.GameObject goChatRoot;
		public UILabel npcName;
		public	UISprite npcIcon;
		public UnityEngine.GameObject goNPCTitle;
		public UnityEngine.GameObject goNPCModuleRoot;
		
		public UILabel playerName;
		public UISprite playerIcon;
		public UnityEngine.GameObject friendFlag;
		
		public UnityEngine.GameObject goFactionName;

		public	UILabel factionNameLabel;
		
		public UITransformStatus goPlayerTitle;
		public UnityEngine.GameObject goBattleRoot;
		
		public UnityEngine.GameObject goWormholeTitle;

		public UnityEngine.GameObject goPet;
		public UILabel lbPetOwner;
		public UILabel lbPetName;
		
		private Transform trans;
		public Character target;
		
		// 任务npc图标动画
		private Vector3 iconOriginalPosition;

		private bool isTaskIcon = false; // icon是否为任务时的动图
		private Counter iconAnimTimer = new Counter(2); // 每完成一次动画，动画就时间到了
		/// <summary>
		/// Peak upward shift of the task icon in local units, reached halfway through each timer
		/// cycle.
		/// </summary>
		private float iconAnimRange = 10f;

		/// <summary>
		/// Title last shown. The reset methods compare against it so that an unchanged title is not
		/// rebuilt, and binding a new target sets it back to 0.
		/// </summary>
		private int lastTitleId = 0;

		private string iconPath;

		private GUIMainTownDynamicChatTips goChat; //聊天气泡
		private GUIMainTownDynamicNPCModule goNPCModule; // npc的模块入口

		private GUITitleModel goTitleModel;
		
		private GUIMainTownDynamicBattle goBattleTag; //pvp类型
		
		private GUIMainTownWormholeName wormholeTitle;
		
		void Start()
		{	
			// Prototypes stay hidden; only the clones made by the Create methods are shown.
			prototypeBattle.SetActiveEx(false);
			prototypeChat.SetActiveEx(false);
			prototypeTitleModel.SetActiveEx(false);
			prototypeNPCModule.SetActiveEx(false);

			// When a shared label material exists, every child label uses it and is drawn at depth
			// 0, and every other widget at depth 1.
			if(GUIMainTownDynamicInfo.labelMaterial != null)
			{
				UILabel[] childLabels = GetComponentsInChildren<UILabel>(true);
				for(int i = 0; i < childLabels.Length; i++)
				{
					childLabels[i].material = GUIMainTownDynamicInfo.labelMaterial;
				}
				
				UIWidget[] childSprites = GetComponentsInChildren<UIWidget>(true);
				for(int i = 0; i < childSprites.Length; i++)
				{
					if(childSprites[i] is UILabel)
						childSprites[i].depth = 0;
					else
						childSprites[i].depth = 1;
				}
			}
			
		}
		
		/// <summary>
		/// don't change the name. FindObjectsOfTypeAll()
		/// </summary>
		public void Destroy()
		{
			DestroyChat();
			DestroyBattle();
			DestroyNPCModule();
			DestroyTitle();

			// 如果该title动画正在播放，目标unit被销毁，动画就不继续播放。同清除缓存进行
			if (target != null)
				Bean<UITitleMan>.Instance.ClearWaitAnimTitle(target.ID);
		}
		
		private void CreateChat()
		{
			if(goChat == null)
			{
				// Created at most once and reused afterwards; the clone takes the chat root's
				// layer and is parented without keeping its world position.
				GameObject go = GameObject.Instantiate(prototypeChat);
				go.SetActiveEx(true);
				go.ChangeLayer(goChatRoot.layer);
				go.transform.SetParent(goChatRoot.transform, false);
				goChat = go.GetComponent<GUIMainTownDynamicChatTips>();
			}
		}
		
		private void DestroyChat()
		{
			if(goChat != null)
			{
				goChat.gameObject.DestroyEx();
				goChat = null;
			}
		}
		
		/// <summary>
		/// An existing title model is only moved under the new parent, so the NPC and player title
		/// roots share one instance.
		/// </summary>
		private void CreateTitle(GameObject parent)
		{
			if(goTitleModel == null)
			{
				GameObject go = GameObject.Instantiate(prototypeTitleModel);
				go.SetActiveEx(true);
				go.ChangeLayer(parent.layer);
				go.transform.SetParent(parent.transform, false);
				goTitleModel = go.GetComponent<GUITitleModel>();
			}
			else
			{
				goTitleModel.transform.SetParent(parent.transform, false);
			}
		}
		
		private void DestroyTitle()
		{
			if(goTitleModel != null)
			{
				goTitleModel.gameObject.DestroyEx();
				goTitleModel = null;
			}
		}
		
		private void CreateNPCModule()
		{
			if(goNPCModule == null)
			{
				GameObject go = GameObject.Instantiate(prototypeNPCModule);
				go.SetActiveEx(true);
				go.ChangeLayer(goNPCModuleRoot.layer);
				go.transform.SetParent(goNPCModuleRoot.transform, false);
				goNPCModule = go.GetComponent<GUIMainTownDynamicNPCModule>();
			}
		}
		
		private void DestroyNPCModule()
		{
			if(goNPCModule != null)
			{
				goNPCModule.gameObject.DestroyEx();
				goNPCModule = null;
			}
		}
		
		private void CreateBattle()
		{
			if(goBattleTag == null)
			{
				GameObject go = GameObject.Instantiate(prototypeBattle);
				go.SetActiveEx(true);
				go.ChangeLayer(goBattleRoot.layer);
				go.transform.SetParent(goBattleRoot.transform, false);
				goBattleTag = go.GetComponent<GUIMainTownDynamicBattle>();
			}
		}
		
		private void DestroyBattle()
		{
			if(goBattleTag != null)
			{
				goBattleTag.gameObject.DestroyEx();
				goBattleTag = null;
			}
		}

		/// <summary>
		/// Ranking-present NPCs show the ranked player's title and name when ranking info exists.
		/// Faction-courtesan NPCs show a configured title with their own name. All other NPCs get
		/// their name and icon. InitText then attaches the follower to the target's view.
		/// </summary>
		public void SetNPC(Character target_, string iconPath, Vector3 offset)
		{
			trans = transform;
			this.iconPath = iconPath;
			target = target_;
			lastTitleId = 0;

			if(npcIcon != null)
			{
				// A zero local position counts as not yet captured, so the icon's rest position is
				// recorded once and reused by the bounce animation.
				if(iconOriginalPosition == Vector3.zero)
				{
					iconOriginalPosition = npcIcon.transform.localPosition;
				}
			}

			if(target is NPC)
			{
				var targetNPC = target_ as NPC;
				var pre = targetNPC.TemplateData.Present;
				var playerInfo = Singleton<FightExteranlAPI>.Instance.GetRankingPlayerInfo(pre.rankingType);

				if(pre.useRankingPresent && playerInfo != null)
				{
					if(playerInfo != null)
					{
						var heroConf = Config.Get<ConfHero>(playerInfo.HeroId, true);

						ResetRankingPlayTitle(playerInfo);

						playerName.SetTextEx(playerInfo.Name);
					}
				}
				else if(pre.useFactionCourtesan)
				{
					ResetRankingPlayerTitle(pre.factionCourtesanTitleId);
					playerName.SetTextEx(target.GetCharacterData().Name);
				}
				else
				{
					npcName.SetTextEx(target.GetCharacterData().Name);
				
					_SetIcon(npcIcon, iconPath);
				}
			}
			
			InitText(offset);
		}
		
		/// <summary>
		/// Wormholes skip InitText: the follower tracks the gadget object at the metadata name
		/// height, and LateTick returns early after ticking the wormhole title.
		/// </summary>
		public void SetWormhole(Unique.StageUnits.WormholeUnit unit)
		{
			if (goWormholeTitle == null)
			{
				return;
			}
			goWormholeTitle.SetActiveEx(true);

			trans = transform;
			wormholeTitle = goWormholeTitle.GetComponent<GUIMainTownWormholeName>();
			if (wormholeTitle != null) {
				wormholeTitle.Init(unit);
			}

			var metaData = unit.MetaData as Metadata.WormholeUnitMetadata;
			follower.Init(trans, unit.GadgetObject, new Vector3(0, metaData.nameHeight, 0));
		}
		
		/// <summary>
		/// Needs both the unit and its pet; the plate follows the pet unit at the pet's name
		/// height.
		/// </summary>
		public void SetPet(PetUnit unit)
		{
			if (unit == null || unit.pet == null)
				return;

			trans = transform;
			target = unit.pet;
			
			goPet.SetActiveEx(true);
			lbPetOwner.SetTextEx(Locale.L("ui.pet.maintown.title", unit.pet.MasterName));
			lbPetName.SetTextEx(unit.pet.Name);
			
			follower.Init(trans, unit, new Vector3(0, unit.pet.GetNameHeight(), 0));
		}
		
		// set player for main town players
		public void SetPlayer(Hero hero, string iconPath, Vector3 offset)
		{
			trans = transform;
			this.iconPath = iconPath;
			target = hero;
			lastTitleId = 0;
			
			ResetPlayTitle((target as Hero).GetOwnerPlayer(), (target as Hero).IsMainHero);
			ResetPlayFaction((target as Hero).GetOwnerPlayer(), (target as Hero).IsMainHero);

			playerName.SetTextEx(target.GetCharacterData().Name);
			
			_SetIcon(playerIcon, iconPath);
			
			// The battle root starts hidden, and LateTick creates the battle tag once the owner's
			// main-town status is nonzero.
			goBattleRoot.SetActiveEx(false);
			
			InitText(offset);
		}
		
		/// <summary>
		/// init generic title settings
		/// </summary>
		/// <param name="offset"></param>
		private void InitText(Vector3 offset)
		{
			// Chat state is cleared before UpdateChatShow, so a bubble left over from a previous
			// target is hidden and destroyed.
			follower.Init(trans, Singleton<UnityStageModelViewSystem>.Instance.GetView(target).GetSimpleTransform(), offset);

			isShowingChatBubble = false;
			UpdateChatShow();
		}

		public void ShowChatData(string text, string frameSpriteName)
		{
			CreateChat();
			if(goChat == null)
				return;

			goChat.chatLabel.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.ChatEmoticonSymbolList);
			
			goChat.chatGo.SetAlphaEx(1);
			
			isShowingChatBubble = true;
			// Restarts the bubble's lifetime; a new message during a fade-out gets alpha 1 again
			// from the line above.
			startShowChatTime = Time.realtimeSinceStartup;
			UpdateChatShow();
			
			goChat.chatLabel.SetTextEx(text);
			goChat.chatBg.SetSpriteEx(frameSpriteName);

			// Background height adds the label's offset above and below it; for example, label y
			// 10 and height 30 give 10*2+30 = 50.
			var height = (int)(goChat.chatLabel.cachedTransform.localPosition.y * 2f + goChat.chatLabel.height); 

			goChat.chatBg.height = height;
			

			if(goChat.chatBg != null)
			{
				var size = goChat.chatLabel.printedSize;
				
				// Adds 14 units of padding on each side, so a printed width of 100 gives a
				// 128-wide background; the label x is set to the background x minus half the
				// printed width.
				var extra = 14f * 2f;
				var totalWidth = (int)(size.x + extra);
				
				var chatPos = goChat.chatLabel.transform.localPosition;
				chatPos.x = goChat.chatBg.transform.localPosition.x - size.x / 2;
				goChat.chatLabel.transform.localPosition = chatPos;
				goChat.chatBg.width = totalWidth;
			}
		}
		
		public void ResetPlayName(Player playerInfo, bool isMainRole)
		{
			if (playerInfo == null)
				return;
			
			playerName.SetTextEx(playerInfo.Name);
		}
		
		public void ResetPlayFaction(Player playerInfo, bool isMainRole)
		{
			// Hidden during a wedding. For the host player, only the main hero shows the local
			// faction, and only when the player is a decent member. Other players show theirs
			// whenever the faction name is non-empty.
			if (Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.Wedding)
			{
				goFactionName.SetActiveEx(false);
				return;
			}
			
			if (playerInfo == null)
			{
				goFactionName.SetActiveEx(false);
			}
			else
			{
				if (playerInfo.PlayerID == PlayerManager.Instance.GetHostPlayer().PlayerID)
				{
					if (isMainRole && Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
					{
						goFactionName.SetActiveEx(true);
						factionNameLabel.SetTextEx(Locale.L("ui.common.faction.name", Bean<LocalUserFactionMan>.Instance.MyFaction.Name));
					}
					else
					{
						goFactionName.SetActiveEx(false);
					}
				}
				else
				{
					goFactionName.SetActiveEx(!string.IsNullOrEmpty(playerInfo.FactionName));
					factionNameLabel.SetTextEx(Locale.L("ui.common.faction.name", playerInfo.FactionName));
				}
			}
		}
		
		public void ResetPlayTitle(Player playerInfo, bool isMainRole)
		{
			if (Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.Wedding)
			{
				goPlayerTitle.SetActiveEx(false);
				return;
			}
			
			if (playerInfo == null)
			{
				goPlayerTitle.SetActiveEx(false);


				DestroyTitle();
			}
			else
			{
				bool foundHero = false;
				
				// self title
				if (playerInfo.PlayerID == PlayerManager.Instance.GetHostPlayer().PlayerID)
				{
					if (isMainRole)
					{
						foundHero = true;

						// Rebuilds only when the shown title id has changed since the last call.
						if (Bean<TitleMan>.Instance.ShowedTitleId != lastTitleId)
						{
							lastTitleId = Bean<TitleMan>.Instance.ShowedTitleId;

							if (lastTitleId > 0)
							{
								CreateTitle(goPlayerTitle.gameObject);
								goTitleModel.Show(lastTitleId, target.ID, true);
							}
						}
					}
				}
				else
				{
					if (playerInfo.TitleId != lastTitleId)
					{
						lastTitleId = playerInfo.TitleId;
						
						if (lastTitleId > 0)
						{
							ConfTitle titleConf = Config.Get<ConfTitle>(lastTitleId, false);
							if (titleConf != null)
							{
								CreateTitle(goPlayerTitle.gameObject);
								goTitleModel.Show(lastTitleId, target.ID, true);
							}
						}
					}
				}
				// Visible only for the main role with a positive title, and for the host's main
				// hero the currently shown title must also be positive. For example, another
				// player's main hero with title 5 has foundHero false, so the title is active.
				var active = (lastTitleId > 0) && isMainRole && ((!foundHero) || Bean<TitleMan>.Instance.ShowedTitleId > 0);
				goPlayerTitle.SetActiveEx(active);
			}
		}

		public void ResetRankingPlayTitle(PlayerInfo playerInfo)
		{	
			// Ranking-NPC variant: shows the ranked player's title when it is configured, destroys
			// the model when there is none, and always hides the faction and battle rows.
			if (playerInfo == null)
			{
				goFactionName.SetActiveEx(false);
				goPlayerTitle.SetActiveEx(false);

				DestroyTitle();
			}
			else
			{
				if(playerInfo.TitleId > 0)
				{
					ConfTitle titleConf = Config.Get<ConfTitle>(playerInfo.TitleId, false);
					if (titleConf != null)
					{
						CreateTitle(goPlayerTitle.gameObject);
						goTitleModel.Show(playerInfo.TitleId, target.ID, true);
					}
				}

				goPlayerTitle.SetActiveEx(playerInfo.TitleId > 0);
				if(!(playerInfo.TitleId > 0))
				{
					DestroyTitle();
				}

				goFactionName.SetActiveEx(false);
				goBattleRoot.SetActiveEx(false);
			}
		}

		public void ResetRankingPlayerTitle(int titleId)
		{
			// lastTitleId is only set on the first call after binding, while the shown title
			// always follows titleId. A non-positive id hides and destroys the title and returns
			// before the header status refresh.
			if(lastTitleId == 0)
			{
				lastTitleId = titleId;
			}
			
			goPlayerTitle.SetActiveEx(titleId > 0);
			if(!(titleId > 0))
			{
				DestroyTitle();
			}
			
			goFactionName.SetActiveEx(false);
			goBattleRoot.SetActiveEx(false);
			
			if(!(titleId > 0))
			{
				return;
			}
			
			ConfTitle titleConf = Config.Get<ConfTitle>(titleId, false);
			if (titleConf != null)
			{
				CreateTitle(goPlayerTitle.gameObject);
				goTitleModel.Show(titleId, target.ID, true);
			}

			RefreshPlayerHeaderStatus();
		}

		public void ResetNPCIcon(string iconPath, bool isShowAnim = false)
		{
			// _SetIcon sees the previous isTaskIcon value, because the flag is assigned only after
			// it returns.
			_SetIcon(npcIcon, iconPath);
			isTaskIcon = isShowAnim;
		}

		public void LateTick(float deltaTime, bool refreshDepth)
		{ 
			if (wormholeTitle != null) {
				wormholeTitle.Tick();
				follower.LateTick();

				return;
			}

			// The plate is shown only while the target's stage unit exists and is active and the
			// target is visible; everything below runs only when it is shown.
			if(target != null)
			{
				var stageUnitActive = target.stageUnit != null && target.stageUnit.Active;
				gameObject.SetActive(stageUnitActive && target.Visible);
			}
			
			if (gameObject.activeSelf)
			{
				follower.LateTick();
				
				if(isShowingChatBubble)
					UpdateChatShow();

				if(isTaskIcon)
					UpdateNPCIconAnim(deltaTime);

				if(target is Hero)
				{
					if(goBattleRoot != null || friendFlag != null)
					{
						var hero = target as Hero;
						var ownerPlayer = hero.GetOwnerPlayer();
						if(ownerPlayer != null)
						{
							if(goBattleRoot != null)
							{
								var battleStatus = ownerPlayer.MainTownStatus;
								var activeStatus = (battleStatus != 0);
								// The battle widget is created or destroyed only when the status
								// flips, not every frame.
								if(goBattleRoot.gameObject.activeSelf != activeStatus)
								{
									goBattleRoot.SetActiveEx(activeStatus);
									if(activeStatus)
									{
										CreateBattle();
									}
									else
									{
										DestroyBattle();
									}
								}
							}
							
							if(friendFlag != null)
							{
								friendFlag.SetActiveEx(Bean<FriendMan>.Instance.IsFriend(ownerPlayer.PlayerID));
							}
						}
						else
						{
							friendFlag.SetActiveEx(false);
						}
					}
					else
					{
						friendFlag.SetActiveEx(false);
					}
					
					RefreshPlayerHeaderStatus();
				}
				else
				{
					friendFlag.SetActiveEx(false);
				}
			}
		}

		/// <summary>
		/// The title uses key 1 when the faction row is visible and 2 otherwise. The battle tag
		/// uses 3 with both faction and title, 1 with exactly one of them, and 2 with neither. Keys
		/// are set only when they differ from the current status.
		/// </summary>
		private void RefreshPlayerHeaderStatus()
		{
			bool isFactionActived = goFactionName != null && goFactionName.activeSelf;
			bool isTitleActived = goPlayerTitle != null && goPlayerTitle.GetActiveSelfEx();
			bool isBattleActived = goBattleRoot != null && goBattleRoot.activeSelf;
			
			string jumpKey = isFactionActived ? "1" : "2";
			
			if (isTitleActived && goPlayerTitle.CurrentStatus.key != jumpKey)
			{
				goPlayerTitle.SetStatus(jumpKey, true);
			}
			
			jumpKey = "2";
			
			if(isFactionActived)
			{
				if(isTitleActived)
					jumpKey = "3";
				else
					jumpKey = "1";
			}
			else
			{
				if(isTitleActived)
					jumpKey = "1";
				else
					jumpKey = "2";
			}

			if (isBattleActived)
			{
				// Makes sure goBattleTag exists before its status is read; an existing tag is
				// reused.
				CreateBattle();
				if (goBattleTag.status.CurrentStatus.key != jumpKey)
				{
					goBattleTag.status.SetStatus(jumpKey, true);
				}
			}
		}

		/// <summary>
		/// Tears down every cloned widget and rebinds the same target and icon path, so the title
		/// and module state are rebuilt from current data.
		/// </summary>
		public void RefreshNPCTitle(Vector3 offset)
		{
			Destroy();
			SetNPC(target, iconPath, offset);
		}

		/// <summary>
		/// NPCs with an unlocked module show the module entry instead of the icon, and NPCs with a
		/// title show only the title. Task icons skip both checks. Otherwise the module entry is
		/// removed, the icon is shown when the name is non-empty, and its position is reset.
		/// </summary>
		private void _SetIcon(UISprite icon, string iconName)
		{
			if(!isTaskIcon)
			{ 
				if(ShowNPCModuleIcon()) return;
				
				if(ShowNPCTitle())
				{
					npcIcon.SetActiveEx(false);
					goNPCModuleRoot.SetActiveEx(false);
					DestroyNPCModule();
					return;
				}
			}

			goNPCModuleRoot.SetActiveEx(false);
			DestroyNPCModule();
			
			if(ExtendedString.IsNullOrEmpty(iconName))
			{
				icon.SetActiveEx(false);
			}
			else
			{
				icon.SetActiveEx(true);
				
				icon.SetSpriteEx(iconName);
			}
			
			// The parameterless overload snaps the icon back to its rest position and leaves
			// isTaskIcon unchanged.
			ResetNPCIcon();
		}

		private void UpdateChatShow()
		{
			if(isShowingChatBubble)
			{
				goChatRoot.SetActiveEx(true);
				
				if(Time.realtimeSinceStartup - startShowChatTime > chatBubbleShowTimeConst)
				{
					isShowingChatBubble = false;
				}
				else if(Time.realtimeSinceStartup - startShowChatTime > chatBubbleShowStartFadeOutTime)
				{
					// Alpha falls linearly after 2 seconds; at 2.5 seconds it is 1 - 0.5*1 = 0.5,
					// and past 3 seconds the bubble ends.
					float alpha = Mathf.Max(0, 1 - (Time.realtimeSinceStartup - startShowChatTime - chatBubbleShowStartFadeOutTime) * chatBubbleShowFadeOutSpeed);
					goChat.chatGo.SetAlphaEx(alpha);
				}
			}
			
			// Also runs right after expiry in the branch above, so the root is hidden and the
			// clone destroyed in the same call.
			if(!isShowingChatBubble)
			{
				goChatRoot.SetActiveEx(false);
				DestroyChat();
			}
		}
		
		void ResetNPCIcon()
		{
			if(npcIcon != null) 
			{
				npcIcon.transform.localPosition = iconOriginalPosition;
			}
		}
		
		/// <summary>
		/// Triangle bounce: a normalized timer of 0.25 lifts the icon 2*10*0.25 = 5, 0.5 reaches
		/// the 10-unit peak, and 0.75 brings it back to 5.
		/// </summary>
		void UpdateNPCIconAnim(float deltaTime)
		{
			if(npcIcon == null) return;
						
			// Reset before increasing, so a new cycle starts once the timer has exceeded its
			// limit.
			if(iconAnimTimer.IsExceed())
			{
				iconAnimTimer.Reset();
			}
			
			iconAnimTimer.Increase(deltaTime);
			
			float heightOffset = 0f;
			
			float animTimeScale = iconAnimTimer.CurrentNormalized;
			if(animTimeScale < 0.5f)
			{
				heightOffset = 2 * iconAnimRange * animTimeScale;
			}
			else 
			{
				heightOffset = 2 * iconAnimRange * (1 - animTimeScale);
			}
						
			Vector3 newPos = iconOriginalPosition;
			newPos.y += heightOffset;
			npcIcon.transform.localPosition = newPos;

		}
		
		/// <summary>
		/// Returns true for an unlocked module NPC with a present template, hiding the icon and
		/// title. The module root is shown only when there is an icon or text, but true is returned
		/// either way so _SetIcon stops there.
		/// </summary>
		private bool ShowNPCModuleIcon()
		{
			if(target is TalkingNPC)
			{
				var npcTarget = target as TalkingNPC;
				var templateData = npcTarget.TemplateData as Metadata.TalkingNPCTemplate;
				
				if(templateData != null && !templateData.Present.useRankingPresent)
				{
					if(templateData.isModuleNPC && templateData.module != 0 && Bean<ModuleMan>.Instance.IsModuleUnlocked(templateData.module))
					{
						var data = templateData.Present as Metadata.TalkingNPCPresentTemplate;
						if(data != null)
						{
							npcIcon.SetActiveEx(false);
							
							goNPCTitle.SetActiveEx(false);
							DestroyTitle();
							
							if(!string.IsNullOrEmpty(data.moduleIcon) || !string.IsNullOrEmpty(data.moduleText))
							{
								goNPCModuleRoot.SetActiveEx(true);
								
								CreateNPCModule();
								goNPCModule.spModuleIcon.SetSpriteEx(data.moduleIcon);
								goNPCModule.lbModuleName.SetLocalTextWithShadow(data.moduleText);
							}
							return true;
						}
					}
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// True when the template sets a positive titleShow and the title root exists; the shared
		/// title model is then parented under the NPC title root.
		/// </summary>
		private bool ShowNPCTitle()
		{
			if(target is TalkingNPC)
			{
				TalkingNPC npcTarget = target as TalkingNPC;
				var templateData = npcTarget.TemplateData as Metadata.TalkingNPCTemplate;
				if(templateData != null && !templateData.Present.useRankingPresent)
				{
					if(templateData.titleShow > 0 && goNPCTitle != null)
					{
						goNPCTitle.SetActiveEx(true);
						
						CreateTitle(goNPCTitle);
						goTitleModel.Show(templateData.titleShow, target.ID, true);
						return true;
					}
					else
					{
						goNPCTitle.SetActiveEx(false);
						DestroyTitle();
					}
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// A null or empty path hides the emoji; without an emoji sprite nothing changes.
		/// </summary>
		public void SetEmojiSprite(string path)
		{
			if(emojiSprite != null)
			{
				if(string.IsNullOrEmpty(path))
				{
					emojiSprite.SetActiveEx(false);
				}
				else
				{
					emojiSprite.SetActiveEx(true);
					
					emojiSprite.SetSpriteEx(path);
				}
			}
		}
		
		private static Vector3 orgScale = new Vector3(1.7f, 1.7f, 1.7f);
	}
}
