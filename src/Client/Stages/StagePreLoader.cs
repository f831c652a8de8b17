/*
 * Turns a stage into a list of PreloadResourceData covering the scene, lightmaps, decorations, the
 * units placed in the stage template and the cutscene, weather and per-stage animations; the
 * public overloads then hand that list to PreloadResourceData.Preload to produce bundle load
 * operations. Static state ties the calls together: _loadedNPCs skips NPC templates already queued
 * during the current pass and is reset at the start of each stage preload, and the character
 * prefab quality and StageUnitStatus.CurrentStageTemplateID are set before units are visited. A
 * separate per-category cache holds asset names marked as placeholders until they are cleared. The
 * unit-preload flags are refreshed from config on every load or reload.
 */
using System;
using CALTAVIA;
using System.Collections.Generic;
using Config=CALTAVIA.Config;
using GMath = UnityEngine.Mathf;
using Vector3 = UnityEngine.Vector3;
using Color = UnityEngine.Color;
using Metadata;
using Anim;
using Client.Character;
using CALTAVIA.Fight;
using Unique;
using Unique.StageUnits;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using HeroPreloader = Client.Character.HeroPreloader;

namespace Client.Stages
{
	public static class StagePreLoader
	{
		/// <summary>
		/// Overwritten from preloadMainTownNPC on every config load, and passed by PreLoadWedding
		/// as its preloadUnit argument.
		/// </summary>
		public static bool MainCityPreloadUnit = true;
		/// <summary>
		/// Overwritten from preloadBattleUnits on every config load.
		/// </summary>
		public static bool BattlePreloadUnit = true;
		/// <summary>
		/// When true, PreLoadWedding returns BundleLoadOperation.Empty and queues nothing.
		/// </summary>
		public static bool DisablePreload = false;
		//主城和pvp期间缓存的资源

		public enum CachedAssetType
		{
			MainCity,
			Battle,

			/// <summary>
			/// Used as the loop bound in ClearAllCachedAsset, so any new category has to be
			/// declared before it.
			/// </summary>
			Count,
		}

		/// <summary>
		/// Subscribes first and then applies the current config at once if it is already loaded, so
		/// the flags are correct whether config loads before or after this class is first touched.
		/// </summary>
		static StagePreLoader()
		{
			Config.OnConfigLoadOrReload += _OnConfigLoaded;
			if (Config.IsLoaded())
			{
				_OnConfigLoaded(true);
			}
		}

		static void _OnConfigLoaded(bool isFirstLoad)
		{
			MainCityPreloadUnit = Config.fight.preload.preloadMainTownNPC;
			BattlePreloadUnit = Config.fight.preload.preloadBattleUnits;
		}

		//主城界面关闭的时候要清除缓存的资源
		public static void ClearAllCachedAsset()
		{
			for (int i = 0; i < (int)CachedAssetType.Count; ++i)
			{
				ClearCachedAssets((CachedAssetType)i);
			}
		}

		/// <summary>
		/// Unmarks every cached name, disposes the list and nulls the dictionary entry, then asks
		/// for unused resources to be unloaded. A category that currently has no list is left
		/// alone, and no unload is triggered.
		/// </summary>
		public static void ClearCachedAssets(CachedAssetType type)
		{
			ResourceManAsync asyncMan = Singleton<ResourceManAsync>.Instance;
			int itype = (int)type;
			TempList<String> list = _cachedAssets.GetEx(itype);
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					asyncMan.UnmarkForPlaceholder(list[i]);
				}
				list.Dispose();
				_cachedAssets[itype] = null;
				asyncMan.UnloadUnused();
			}
		}

		/// <summary>
		/// Keyed by the int value of CachedAssetType. Each stored TempList belongs to this
		/// dictionary from then on and is disposed here, either on clear or when a new list is
		/// merged in.
		/// </summary>
		private static Dictionary<int, TempList<string>> _cachedAssets = new Dictionary<int, TempList<string>>();

		public static bool EnableCacheStageAssets
		{
			get
			{
				//没有开开关直接返回否
				if (!AppConfig.boot.cache_stage_asset) return false;
				//小内存机器不缓存
				return !Os.IsLimitedSystemMemory;
			}
		}

		//主城或者切磋期间forever的资源（尽量少用啊）
		public static void AddCacheAssets(CachedAssetType type, TempList<string> assets, int limitCount = 0)
		{
			if (assets == null) return;

			ResourceManAsync asyncMan = Singleton<ResourceManAsync>.Instance;

			//We need to mark place holder for the newly cached assets
			for (int i = 0; i < assets.Count; i++)
			{
				asyncMan.MarkForPlaceholder(assets[i]);
			}

			int itype = (int)type;
			TempList<String> list = _cachedAssets.GetEx(itype);
			if (list != null)
			{
				if (limitCount > 0)
				{
					int mark = Math.Max(limitCount - assets.Count, 0);
					if (mark < list.Count)
					{
						for (int i = mark; i < list.Count; i++)
						{
							asyncMan.UnmarkForPlaceholder(list[i]);
						}
						list.RemoveRange(mark, list.Count - mark);
					}
				}

				assets.AddRange(list);
				list.Dispose();
			}
			_cachedAssets[itype] = assets;
		}

		/// <summary>
		/// Empties the NPC set so the next stage pass queues NPC templates again.
		/// </summary>
		public static void ClearLoadedItems()
		{
			_loadedNPCs.Clear();
		}

		/// <summary>
		/// Runs in this order: town effects, emoticons, the wedding UI bundle, the stage with
		/// dungeon id 0 and then the main hero. ResourceUsage.CurUsage is switched before each
		/// phase and reset to None afterwards. The combined operation is built before the using
		/// block disposes the temporary list.
		/// </summary>
		public static IBundleLoadOperation PreLoadWedding(int stageId)
		{
			if (DisablePreload)
			{
				return BundleLoadOperation.Empty;
			}

			using (var list = TempList<IBundleLoadOperation>.Alloc())
			{
				//先加载一下地宫的gfx防止之后卡顿。（副本满了会扣除物品需要打开地宫）。可以放到主城做。
				Singleton<GfxEffectMan>.Instance.LoadMainCityGfx(list);
				//加载表情符号
				list.Add(Bean<EmoticonSymbolMan>.Instance.Preload());
				//QA用，进婚礼主场景的时候加载婚礼主界面
				list.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(Config.weddingsceneconst.ui_bundle));

				ResourceUsage.CurUsage = ResourceUsage.UsageType.Stage;
				PreLoadCurrentStage(stageId, 0, list, MainCityPreloadUnit);
				ResourceUsage.CurUsage = ResourceUsage.UsageType.Hero;
				HeroPreloader.PreloadMainCityMainHero(list);
				ResourceUsage.CurUsage = ResourceUsage.UsageType.None;

				return Singleton<ResourceManAsync>.Instance.GetBundleLoadOperation(list);
			}
		}
		/// <summary>
		/// Gathers descriptors into a temporary list and converts them into oplist before that list
		/// is released.
		/// </summary>
		public static void PreLoadStage(int stage, IList<IBundleLoadOperation> oplist, bool preloadUnit = true)
		{
			using (var resList = TempList<PreloadResourceData>.Alloc())
			{
				PreLoadStage(stage, resList, preloadUnit);
				PreloadResourceData.Preload(resList, oplist);
			}
		}

		/// <summary>
		/// CreateStage has to run first because the private overload reads
		/// StageManager.Instance.CurrentStage.
		/// </summary>
		public static void PreLoadCurrentStage(int stageId, int dungeonId, IList<IBundleLoadOperation> oplist, bool preloadUnit = true)
		{
			Bean<UnityFightMan>.Instance.CreateStage(stageId, dungeonId);
			using (var resList = TempList<PreloadResourceData>.Alloc())
			{
				PreLoadCurrentStage(resList, preloadUnit);
				PreloadResourceData.Preload(resList, oplist);
			}
		}

		/// <summary>
		/// Reads the scene id and weather from the live stage object, which the template-only
		/// PreLoadStage cannot do. When the template or the list is missing it returns before any
		/// shared state is reset.
		/// </summary>
		static void PreLoadCurrentStage(IList<PreloadResourceData> oplist, bool preloadUnit = true)
		{
			var curStage = StageManager.Instance.CurrentStage;
			int stageId = curStage.template.id;
			StageTemplate template = Config.Get<StageTemplate>(stageId);
			if (template == null || oplist == null) return;

			// Reset here so NPCs queued for an earlier stage do not suppress this stage's units.
			ClearLoadedItems();
			CharacterPreloader.ClearLoadedItems();

			PreLoadScene(curStage.sceneId, oplist);

			//早点设置为高，不然会影响动效质量
			CharacterPreloader.SetPrefabQuality(PrefabQuality.High);
			//计算加载几个具体角色的时候需要先设置ID方便处理
			StageUnitStatus.CurrentStageTemplateID = stageId;
			if (preloadUnit)
			{
				// Each supported unit kind goes to its own PreLoad overload. Other kinds queue
				// nothing, and the visitor returns true for every unit.
				template.ApplyVisitor((sut) =>
					{
						switch (sut.type)
						{
							case StageUnitMetadataType.NormalMonster: PreLoad(sut as NormalMonsterMetadata, oplist); break;

							case StageUnitMetadataType.MonsterBirthPoint: PreLoad(sut as MonsterBirthPointMetadata, oplist); break;

							case StageUnitMetadataType.MonsterGroupBirthPoint: PreLoad(sut as MonsterGroupBirthPointMetadata, oplist); break;
							case StageUnitMetadataType.Gadget: PreLoad(sut as GadgetMetadata, oplist); break;
							case StageUnitMetadataType.WormholeUnit: PreLoad(sut as WormholeUnitMetadata, oplist); break;
							case StageUnitMetadataType.VehicleUnit: PreLoad(sut as VehicleUnitMetaData, oplist); break;
							case StageUnitMetadataType.AreaUnit: PreLoad(sut as AreaUnitMetadata, oplist); break;
						}

						return true;
					});
			}

			AnimPreloader.Preload(template.cutSceneAnimIDAfterSuccess, oplist);
			AnimPreloader.Preload(template.cutSceneAnimIDAtStart, oplist);

			if (curStage.weather != null && curStage.weather.animIds != null)
			{
				for (int i = 0; i < curStage.weather.animIds.Length; ++i)
				{
					AnimPreloader.Preload(curStage.weather.animIds[i], oplist);
				}
			}

			// The per-stage preload entry is optional. Its animations are queued only when
			// AnimManager reports it can play them.
			var spaceCfg = Config.Get<ConfStagePreloadItem>(template.id, false);
			if (spaceCfg != null)
			{
				if (spaceCfg.anims != null)
				{
					for (int i = 0; i < spaceCfg.anims.Count; ++i)
					{
						var asset = spaceCfg.anims[i];
						if (AnimManager.Instance.CanPlayAnim(asset))
						{
							AnimPreloader.Preload(spaceCfg.anims[i], oplist);
						}
					}
				}
			}
		}

		/// <summary>
		/// Mirrors the current-stage path but works from the template id alone, using
		/// template.sceneDataId and no weather animations, so no stage has to be created first.
		/// </summary>
		public static void PreLoadStage(int stage, IList<PreloadResourceData> oplist, bool preloadUnit = true)
		{
			StageTemplate template = Config.Get<StageTemplate>(stage);
			if (template == null || oplist == null) return;

			ClearLoadedItems();
			CharacterPreloader.ClearLoadedItems();

			PreLoadScene(template.sceneDataId, oplist);

			//早点设置为高，不然会影响动效质量
			CharacterPreloader.SetPrefabQuality(PrefabQuality.High);
			//计算加载几个具体角色的时候需要先设置ID方便处理
			StageUnitStatus.CurrentStageTemplateID = stage;
			if (preloadUnit)
			{
				template.ApplyVisitor((sut) =>
					{
						switch (sut.type)
						{
							case StageUnitMetadataType.NormalMonster: PreLoad(sut as NormalMonsterMetadata, oplist); break;

							case StageUnitMetadataType.MonsterBirthPoint: PreLoad(sut as MonsterBirthPointMetadata, oplist); break;

							case StageUnitMetadataType.MonsterGroupBirthPoint: PreLoad(sut as MonsterGroupBirthPointMetadata, oplist); break;
							case StageUnitMetadataType.Gadget: PreLoad(sut as GadgetMetadata, oplist); break;
							case StageUnitMetadataType.WormholeUnit: PreLoad(sut as WormholeUnitMetadata, oplist); break;
							case StageUnitMetadataType.VehicleUnit: PreLoad(sut as VehicleUnitMetaData, oplist); break;
							case StageUnitMetadataType.AreaUnit: PreLoad(sut as AreaUnitMetadata, oplist); break;
						}

						return true;
					});
			}

			AnimPreloader.Preload(template.cutSceneAnimIDAfterSuccess, oplist);
			AnimPreloader.Preload(template.cutSceneAnimIDAtStart, oplist);

			var spaceCfg = Config.Get<ConfStagePreloadItem>(template.id, false);
			if (spaceCfg != null)
			{
				if (spaceCfg.anims != null)
				{
					for (int i = 0; i < spaceCfg.anims.Count; ++i)
					{
						var asset = spaceCfg.anims[i];
						if (AnimManager.Instance.CanPlayAnim(asset))
						{
							AnimPreloader.Preload(spaceCfg.anims[i], oplist);
						}
					}
				}
			}
		}

		/// <summary>
		/// A missing scene template adds nothing. The main and sky bundles are queued at High
		/// quality. Non-empty lightmaps are queued as solo resources, and decorations are checked
		/// for null before they are walked.
		/// </summary>
		public static void PreLoadScene(int sceneID, IList<PreloadResourceData> oplist)
		{
			var sceneTemplate = Config.Get<SceneDataTemplate>(sceneID);
			if (sceneTemplate == null) return;

			oplist.Add(new PreloadResourceData(sceneTemplate.bundle, PrefabQuality.High));
			oplist.Add(new PreloadResourceData(sceneTemplate.skyBundle, PrefabQuality.High));

			int i;
			for (i = 0; i < sceneTemplate.lightRenders.Count; ++i)
			{
				if (!sceneTemplate.lightRenders[i].Lightmap.IsNullOrEmpty())
				{
					oplist.Add(new PreloadResourceData(sceneTemplate.lightRenders[i].Lightmap, PreloadResourceData.ResourceType.Solo));
				}
			}

			if (sceneTemplate.decorations != null)
			{
				for (i = 0; i < sceneTemplate.decorations.Length; ++i)
				{
					oplist.Add(new PreloadResourceData(sceneTemplate.decorations[i].bundle, PrefabQuality.High));
				}
			}
		}

		/// <summary>
		/// Falls back to play type 1 when no DungeonMan instance exists. Coop battles are checked
		/// first: coop-boss play types get coop_more_monster for every NPC, and other coop play
		/// types split on boss. PVP uses pvp_monster for bosses too, and everything else splits
		/// between pve_boss and pve_monster.
		/// </summary>
		static PrefabQuality _GetNPCPrefabQuality(NPCTemplate npc)
		{
			var playType = (DungeonPlayType)(Bean<DungeonMan>.Instance != null ? (int)Bean<DungeonMan>.Instance.GetCurDungeonPlayType() : 1);
			var config = Config.prefabquality;
			bool isBoss = npc.monsterType == MonsterType.BOSS;

			if (StageManager.Instance.IsCoopBattle())
			{
				if (DungeonPlayTypeUtility.IsCoopBossBattle(playType))
				{
					return config.coop_more_monster;
				}
				return isBoss ? config.coop_two_boss : config.coop_two_monster;
			}
			else if (DungeonPlayTypeUtility.IsPVP(playType))
			{
				return config.pvp_monster;
			}
			return isBoss ? config.pve_boss : config.pve_monster;
		}

		/// <summary>
		/// NPC template ids already handled in the current pass, whether or not they loaded.
		/// </summary>
		static HashSet<int> _loadedNPCs = new HashSet<int>();

		/// <summary>
		/// The id is added to the set before it is looked up, so a missing template or present is
		/// logged once per pass. Presents that use ranking, troop-partner, faction or
		/// battle-partner views are skipped entirely. With animNPC set, only the view and the
		/// actions are queued.
		/// </summary>
		public static void PreLoadNPCTemplate(int id, IList<PreloadResourceData> oplist, bool animNPC = false)
		{
			if (!_loadedNPCs.Add(id)) return;

			var npc = Config.Get<NPCTemplate>(id, true);
			if (npc == null)
			{
				LogMan.Error("没有id={0}的怪物或npc", id);
				return;
			}

			if (npc.Present == null)
			{
				LogMan.Error("没有配置怪物({0})的present(id = {1})", id, npc.PresentId);
				return;
			}

			if (npc.Present.useRankingPresent || npc.Present.useTroopPartnerView || npc.Present.useFactionCourtesan || npc.Present.useBattlePartnerView)
			{
				return;
			}

			// The character view is always queued at High quality, outside the quality scope
			// below.
			CharacterPreloader.PreloadCharacterView(npc.Present, 1, PrefabQuality.High, oplist);

			var preloadItem = Config.Get<ConfNPCPreloadItem>(npc.id, false);
			
			if (preloadItem != null && !animNPC)
			{
				if (preloadItem.anims != null)
				{
					for (int i = 0; i < preloadItem.anims.Count; ++i)
					{
						AnimPreloader.Preload(preloadItem.anims[i], oplist);
					}
				}
			}

			// The actions, skills, buffs and talk resources inside this block use the quality
			// picked by _GetNPCPrefabQuality.
			using (new PreloadPrefabQualityScope(_GetNPCPrefabQuality(npc)))
			{
				var assetBundle = npc.Present.GetMainAssetBundle(true);

				//只处理城镇站立和行走
				if (Singleton<Unique.StageUnits.StageUnitManager>.Instance.IsInTown)
				{
					if (npc.Present.ActionGroup != null)
					{
						CharacterPreloader.PreloadGFXAction(assetBundle, npc.Present.ActionGroup.town_stand_action, oplist);
						CharacterPreloader.PreloadGFXAction(assetBundle, npc.Present.ActionGroup.town_move_action, oplist);
					}
				}
				else
				{
					CharacterPreloader.PreloadActions(assetBundle, npc.Present.ActionGroup, oplist);
					if (!animNPC)
					{
						if (npc is TalkingNPCTemplate)
						{
							PreloadTalkingNPCAdditionalResource(npc.Present as TalkingNPCPresentTemplate, oplist);
						}
						if (npc is MonsterTemplate)
						{
							var monster = npc as MonsterTemplate;
							var monsterLogic = Config.Get<MonsterLogicTemplate>(monster.logicId, false);
							if (monsterLogic != null)
							{
								CharacterPreloader.PreloadSkill(assetBundle, monsterLogic.skillList, false, null, oplist);
								CharacterPreloader.PreloadSkill(assetBundle, monsterLogic.attackSections, false, null, oplist);
								CharacterPreloader.PreloadPassiveSkill(assetBundle, monsterLogic.passiveSkills, false, null, oplist);
							}
						}
						if (preloadItem != null)
						{
							if (preloadItem.buffs != null)
							{
								for (int i = 0; i < preloadItem.buffs.Count; ++i)
								{
									CharacterPreloader.PreloadBuff(assetBundle, preloadItem.buffs[i], false, null, oplist);
								}
							}
							if (preloadItem.gfxActions != null)
							{
								for (int i = 0; i < preloadItem.gfxActions.Count; ++i)
								{
									CharacterPreloader.PreloadGFXAction(assetBundle, preloadItem.gfxActions[i], false, null, oplist);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Queues the begin, loop and end talk actions plus any casual actions, all from the
		/// present's main bundle. A null present, for example one that is not a
		/// TalkingNPCPresentTemplate, adds nothing.
		/// </summary>
		private static void PreloadTalkingNPCAdditionalResource(TalkingNPCPresentTemplate template, IList<PreloadResourceData> oplist)
		{
			//action
			if (template == null) return;
			CharacterPreloader.PreloadGFXAction(template.GetMainAssetBundle(true), template.talkBegin, false, null, oplist);
			CharacterPreloader.PreloadGFXAction(template.GetMainAssetBundle(true), template.talkLoop, false, null, oplist);
			CharacterPreloader.PreloadGFXAction(template.GetMainAssetBundle(true), template.talkEnd, false, null, oplist);
			if (template.casualAction != null)
			{
				foreach (var item in template.casualAction)
				{
					CharacterPreloader.PreloadGFXAction(template.GetMainAssetBundle(true), item, false, null, oplist);
				}
			}
		}

		/// <summary>
		/// Queues, as solo resources, every texture-typed property of the material template that
		/// has a non-empty path. An unknown template id adds nothing.
		/// </summary>
		private static void PreloadMaterial(int tempID, List<PreloadResourceData> oplist)
		{
			var tm = Config.Get<MaterialTemplate>(tempID, false);
			if (tm != null)
			{
				MaterialProperty[] materialTempProps = tm.preportys;
				for (int i = 0; i < materialTempProps.Length; i++)
				{
					if (materialTempProps[i].type == PropertyValueType.Value_Type_Texture &&
						!materialTempProps[i].tex.IsNullOrEmpty())
						oplist.Add(new PreloadResourceData(materialTempProps[i].tex, PreloadResourceData.ResourceType.Solo));
				}

			}
		}

		/// <summary>
		/// Builds a temporary talking-NPC status for the unit and ticks it once. If the tick
		/// reports a change and the resulting status is HIDE, the monster is not preloaded. The
		/// status is destroyed on both paths.
		/// </summary>
		private static void PreLoad(NormalMonsterMetadata sut, IList<PreloadResourceData> oplist)
		{
			var status = StageUnitStatus.Create(UnitType.UnitTypeTalkingNPC, sut.id);
			if (status != null)
			{
				var addorReduce = status.Tick();
				if (addorReduce)
				{
					var curstatusTemp = status.GetCurrentStatus();
					if (curstatusTemp != null)
					{
						if (curstatusTemp.status == NPCStatus.HIDE)
						{
							status.Destroy();
							return;
						}
					}
				}
				status.Destroy();
			}

			PreLoadNPCTemplate(sut.monsterTemplateID, oplist);
		}

		/// <summary>
		/// Group loot data takes priority, and single loot data is consulted only when the group
		/// lookup returns null. An empty group list therefore queues nothing.
		/// </summary>
		private static void PreLoad(MonsterGroupBirthPointMetadata sut, IList<PreloadResourceData> oplist)
		{
			var lootDatas = Singleton<LootManager>.Instance.GetMonsterGroupLootData(sut.id);
			if (lootDatas != null)
			{
				for (int i = 0; i < lootDatas.Count; i++)
				{
					PreLoadNPCTemplate(lootDatas[i].monsterTemplateId, oplist);
				}
			}
			else
			{
				var lootData = Singleton<LootManager>.Instance.GetLootData(sut.id);
				if (lootData != null)
				{
					PreLoadNPCTemplate(lootData.monsterTemplateId, oplist);
				}
			}
		}

		private static void PreLoad(MonsterBirthPointMetadata sut, IList<PreloadResourceData> oplist)
		{
			var lootData = Singleton<LootManager>.Instance.GetLootData(sut.id);
			if (lootData != null)
			{
				PreLoadNPCTemplate(lootData.monsterTemplateId, oplist);
			}
		}

		/// <summary>
		/// Queues the gadget the wormhole refers to plus its entry and transport effects. A unit
		/// without a wormhole template adds nothing.
		/// </summary>
		private static void PreLoad(WormholeUnitMetadata sut, IList<PreloadResourceData> oplist)
		{
			var template = sut.GetTemplate<WormholeUnitTemplate>();
			if (template != null)
			{
				var gadgetMetadata = Config.Get<GadgetTemplate>(template.gadgetTemplateID, true);
				_PreLoadGadgetTemplate(gadgetMetadata, oplist);
				oplist.Add(new PreloadResourceData(template.entryGFX, PrefabQuality.High));
				oplist.Add(new PreloadResourceData(template.transportedGFX, PrefabQuality.High));
			}
		}

		/// <summary>
		/// The HIDE check runs only when the unit has a gadget template. _PreLoadGadgetTemplate is
		/// still called afterwards with that template, null or not.
		/// </summary>
		private static void PreLoad(GadgetMetadata sut, IList<PreloadResourceData> oplist)
		{
			var template = sut.GetTemplate<GadgetTemplate>();
			if (template != null)
			{
				var status = StageUnitStatus.Create(UnitType.UnitTypeGadget, sut.id);
				if (status != null)
				{
					var addorReduce = status.Tick();
					if (addorReduce)
					{
						var curstatusTemp = status.GetCurrentStatus();
						if (curstatusTemp != null)
						{
							if (curstatusTemp.status == NPCStatus.HIDE)
							{
								status.Destroy();
								return;
							}
						}
					}
					status.Destroy();
				}
				oplist.Add(new PreloadResourceData(template.present.AssetsBundle, PrefabQuality.High));
			}
			_PreLoadGadgetTemplate(template, oplist);
		}

		private static void PreLoad(VehicleUnitMetaData sut, IList<PreloadResourceData> oplist)
		{
			var vehicleTempalte = sut.GetTemplate<VehicleTemplate>();
			_PreLoadVehicleTemplate(vehicleTempalte, oplist);
		}

		/// <summary>
		/// Applies the same one-tick HIDE check as the other units before queuing the area's
		/// animation.
		/// </summary>
		private static void PreLoad(AreaUnitMetadata sut, IList<PreloadResourceData> oplist)
		{
			var status = StageUnitStatus.Create(UnitType.UnitTypeArea, sut.id);
			if (status != null)
			{
				var addorReduce = status.Tick();
				if (addorReduce)
				{
					var curstatusTemp = status.GetCurrentStatus();
					if (curstatusTemp != null)
					{
						if (curstatusTemp.status == NPCStatus.HIDE)
						{
							status.Destroy();
							return;
						}
					}
				}
				status.Destroy();
			}

			var areaTemp = sut.GetTemplate<AreaUnitTemplate>();
			_PreloadAreaTemplate(areaTemp, oplist);
		}

		private static void _PreLoadGadgetTemplate(GadgetTemplate template, IList<PreloadResourceData> oplist)
		{
			if (template != null)
				oplist.Add(new PreloadResourceData(template.present.AssetsBundle, PrefabQuality.High));
		}

		private static void _PreLoadVehicleTemplate(VehicleTemplate template, IList<PreloadResourceData> oplist)
		{
			if (template != null)
				oplist.Add(new PreloadResourceData(template.assetsBundlePath, PrefabQuality.High));
		}

		/// <summary>
		/// Nothing is queued on limited-memory Android devices, and an animID of 0 is treated as no
		/// animation.
		/// </summary>
		private static void _PreloadAreaTemplate(AreaUnitTemplate template, IList<PreloadResourceData> oplist)
		{
			if (Singleton<FightExteranlAPI>.Instance.IsLimitMemoryAndroidDevice())
			{
				return;
			}

			if (template != null)
			{
				if (template.extraData != null)
				{
					if (template.extraData.animID != 0)
					{
						AnimPreloader.Preload(template.extraData.animID, oplist);
					}
				}
			}
		}
	}
}
