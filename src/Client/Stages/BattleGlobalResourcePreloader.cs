/*
 * Queues the battle-wide assets that do not depend on a particular stage: battle effects, the
 * selection frame, loot models, the coop exit model, a run of effect prefabs, configured solo
 * files and the end-of-battle animations. Every step appends to the caller's operation list
 * instead of waiting, so the caller decides when the batch completes.
 */
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;
using Metadata;
using Client.Character;
using CALTAVIA.Fight;
using Unique;
using Unique.StageUnits;
using CALTAVIA.Game;
using Config = CALTAVIA.Config;

namespace Client.Stages
{
	public static class BattleGlobalResourcePreloader
	{
		public static void Preload(IList<IBundleLoadOperation> oplist)
		{
			//游戏内的动效
			Singleton<GfxEffectMan>.Instance.LoadBattleGfx(oplist);
			//选中框
			SelectObjectGfx.Instance.InitGfx(oplist);


			if (Config.fight.loot.lootViewInfos != null)
			{
				// Each loot view model is pooled with 16 instances, while the other prefabs in
				// this method get 1.
				for (int i = 0; i < Config.fight.loot.lootViewInfos.Count; i++)
				{
					oplist.Add(Unique.PrefabPoolMan.Preload(Config.fight.loot.lootViewInfos[i].model, 16, PrefabQuality.High));
				}
			}
			//退出组队本的四个退出模型。
			oplist.Add(Unique.PrefabPoolMan.Preload(Config.fight.coopBoss.exit_unit_model, 1, PrefabQuality.High));

			// Covers every GfxEffectType from kArcBloFlower up to, but not including, kCount, so
			// new effect types added inside that range are preloaded automatically.
			for (int i = (int)GfxEffectType.kArcBloFlower; i < (int)GfxEffectType.kCount; i++)
			{
				var path = Singleton<GfxEffectMan>.Instance.GetGfxPath((GfxEffectType)i);
				oplist.Add(Unique.PrefabPoolMan.Preload(path, 1, PrefabQuality.High));
			}

			var preloadSoloFiles = Config.fight.preload.preloadSoloFiles;
			for (int i = 0; i < preloadSoloFiles.Length; ++i)
			{
				// Empty config entries are skipped so no load or placeholder mark is made for
				// them.
				if (!preloadSoloFiles[i].IsNullOrEmpty())
				{
					oplist.Add(Singleton<ResourceManAsync>.Instance.PreloadSoloObject(preloadSoloFiles[i]));
					Singleton<ResourceManAsync>.Instance.MarkForPlaceholder(preloadSoloFiles[i]);
				}
			}

			AnimPreloader.Preload(Config.fight.endEffect.winAnimID, oplist);
			// Arena battles swap in their own dead and fail animations; the win animation is
			// shared by all play types.
			if (StageManager.Instance.GetPlayType() == DungeonPlayType.Arena)
			{
				AnimPreloader.Preload(Config.fight.endEffect.arenaDeadAnimID, oplist);
				AnimPreloader.Preload(Config.fight.endEffect.arenaFailAnimID, oplist);
			}
			else
			{
				AnimPreloader.Preload(Config.fight.endEffect.deadAnimID, oplist);
				AnimPreloader.Preload(Config.fight.endEffect.failAnimID, oplist);
			}
		}
	}
}
