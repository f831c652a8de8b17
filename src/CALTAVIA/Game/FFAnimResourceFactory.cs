/*
 * Creates the game-side objects behind each animation resource type (gadgets, cameras, heroes,
 * scenes, stages, monsters, external models, lights and NPCs) and passes each result to an
 * onLoaded callback. Most loaders wrap the game object in the matching Anim resource and attach an
 * FF* implementation through SetImplement. They report failure by handing null to the callback.
 * Gadget, camera, hero, monster, light and NPC loads call back before returning, while scene,
 * stage and external-model loads may call back later, once their bundles or models finish loading.
 * Cameras come from a static pool that all factory instances share; the first LoadCamera creates
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using CALTAVIA;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Client;
using Unique;

namespace CALTAVIA.Game
{
	public class FFAnimResourceFactory : Anim.IAnimResourceFactory
	{
		protected readonly FFAnimAPI api = new FFAnimAPI();

		/// <summary>
		/// This field is static, so the pool root and the pool outlive any single factory or
		/// storyboard. Returned cameras are parked under this root.
		/// </summary>
		private static UnityEngine.Transform cameraPoolRoot;
		public static UnityEngine.Transform DEBUG_CameraPoolRoot { get { return cameraPoolRoot; } }
		private static CALTAVIA.Unity.GameObjectPool cameraPool;
		/// <summary>
		/// Counter used by NextID, starting at 100000.
		/// </summary>
		private int nextId = 100000;
		private readonly Anim.IAnimGameCamera gameCamera = new FFAnimGameCamera();

		public Anim.IAnimAPI API { get { return api; } }
		public virtual Anim.IAnimGameCamera GameCamera { get { return this.gameCamera; } }

		/// <summary>
		/// 加载挂件
		/// </summary>
		/// <returns>The gadget.</returns>
		/// <param name="storyBoard">Story board.</param>
		/// <param name="unit">Unit.</param>
		/// <param name="onLoaded">On loaded.</param>
		public void LoadGadget(Anim.StoryBoard storyBoard, Anim.Config.AnimUnit unit, System.Action<Anim.AnimResource> onLoaded)
		{
			// Gadgets are not created here. The gadget is looked up by the stage resource's ID and
			// the unit's id, so the storyboard context must already hold an AnimStage; otherwise
			// the callback gets null.
			Anim.AnimGadget result = null;
			Anim.AnimResource stageResource = storyBoard.Context.GetResourceOfType(Anim.Config.AnimUnitType.AnimUnitStage);
			if (stageResource is Anim.AnimStage)
			{
				result = API.GetGadgetWithId(stageResource.ID, unit.id);
			}

			if (onLoaded != null) onLoaded(result);
		}

		public static void DeallocCamera(GameObject go)
		{
			// Does nothing if the pool was never created or go is null.
			if (cameraPool != null && go != null)
			{
				// The object is deactivated and moved under the pool root before it goes back to
				// the pool, so a recycled camera is hidden and detached from its previous parent.
				go.SetActive(false);
				go.transform.SetParent(cameraPoolRoot);
				cameraPool.Dealloc(go);
			}
		}

		private static void OnApplicationExit()
		{
			// Hooked to AppMan's exit event when the pool is built, so the pooled cameras are
			// released on exit.
			if (cameraPool != null) cameraPool.Release();
		}

		public virtual void LoadCamera(Anim.StoryBoard storyBoard, System.Action<Anim.AnimResource> onLoaded)
		{
			// One-time setup. The first call creates the pool root, a template camera with no
			// storyboard parented under that root, and a pool built from the template.
			if (cameraPool == null)
			{
				cameraPoolRoot = new GameObject("anim_camera_pool").transform;
				var template = FFAnimCamera.Create(null, null);
				template.UnityGameObject.transform.SetParent(cameraPoolRoot);
				cameraPool = new CALTAVIA.Unity.GameObjectPool(template.UnityGameObject);

                // The exit hook is added only if AppMan exists at this moment. Later calls never
                // retry it, because by then the pool is already non-null.
                if (Bean<AppMan>.Instance != null)
                {
					var appMan = Bean<AppMan>.Instance;
					appMan.ApplicationExit += OnApplicationExit;
                }
			}

			Anim.AnimCamera res = null;
			// If Alloc returns null, the callback receives a null resource.
			var go = cameraPool.Alloc();
            if (go != null)
            {
				res = new Anim.AnimCamera();
				res.SetImplement(FFAnimCamera.Create(go, storyBoard));
            }

			if (onLoaded != null) onLoaded(res);
		}

		/// <summary>
		/// 加载英雄
		/// </summary>
		/// <returns>The hero.</returns>
		/// <param name="storyBoard">Story board.</param>
		/// <param name="unit">Unit.</param>
		/// <param name="onLoaded">On loaded.</param>
		public virtual void LoadHero(Anim.StoryBoard storyBoard, Anim.Config.AnimUnit unit, System.Action<Anim.AnimResource> onLoaded)
		{
			// A unit always loads as a non-main hero, using its config id.
			LoadHeroWithId(storyBoard, false, unit.id, onLoaded);
		}

		protected void LoadHeroWithData(Anim.StoryBoard storyBoard, bool isMainHero, DataHero data, System.Action<Anim.AnimResource> onLoaded)
		{
			Anim.AnimHero res = null;

			if (data != null)
			{
				try
				{
					var name = API.GetHeroName(data.Conf.id);

					// The data is switched to its naked attributes before the hero is built from
					// it.
					data.SetToNakedAttributes();

					var host = Client.Character.PlayerManager.Instance.GetHostPlayer().info;
					var template = storyBoard && storyBoard.Context != null ? storyBoard.Context.Template : null;
					var skinData = Client.Character.CharacterSkinManager.Instance.SetSkinForAnim(host, data, isMainHero, template);

					// If there is no host player, the hero is owned by PlayerId(0).
					var hero = Client.Character.HeroManager.Instance.CreateHero(data, isMainHero, (host != null ? host.playerId : new PlayerId(0)), skinData, false);
					hero.RebuildCharacterData(true);
					hero.Tick(0);

					// A resource is produced only if the stage unit manager returns a hero unit.
					// Otherwise, and on any exception, the callback receives null.
					Client.StageUnits.HeroUnit heroUnit = Unique.StageUnits.StageUnitManager.Instance.AddHeroUnitByAnim(hero.ID);
					if (heroUnit != null)
					{
						heroUnit.Character.RebuildCharacterData(true);
						hero.Tick(0);

						res = new Anim.AnimHero(data.Conf.id, name);
						res.SetImplement(new FFAnimHero(hero));
					}
				}
				catch (System.Exception ex)
				{
					// The handler reads data.Conf.id, so the log names the config id of the hero
					// that failed.
					LogCrash(storyBoard, "AnimResourceFactory LoadHero {0} Failed: {1}", data.Conf.id, ex);
				}
			}

			if (onLoaded != null) onLoaded(res);
		}

		protected void LoadHeroWithId(Anim.StoryBoard storyBoard, bool isMainHero, int id, System.Action<Anim.AnimResource> onLoaded)
		{
			DataHero data = null;
			if (isMainHero)
			{
				// For the main hero the live data is used. If its cfgId differs from realCfgId, a
				// fresh level-1 DataHero built from realCfgId takes its place, and id is updated
				// to match.
				data = Bean<HeroMan>.Instance.GetMain();
				// 当前时装替换了主角的动画
				if (data.cfgId != data.realCfgId)
				{
					id = data.realCfgId;
					data = new DataHero()
					{
						cfgId = id,
						level = 1,
						uuid = 0,
					};
				}
			}
			else
			{
				// A non-main id is mapped through GetLinkHeroId. For example, if id 12 links to
				// 10, the data gets cfgId 10 and an augite id looked up in Lua. If id 10 links to
				// itself, augiteId stays 0 and Lua is not called.
				var linkHeroId = HeroMan.GetLinkHeroId(id);
				data = new DataHero()
				{
					cfgId = linkHeroId,
					level = 1,
					uuid = 0,
					augiteId = id == linkHeroId ? 0 : (int)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.AugiteMan", "GetAugiterIdByHeroId", id),
				};
			}

			LoadHeroWithData(storyBoard, isMainHero, data, onLoaded);
		}

		public void LoadHeroAtIndex(Anim.StoryBoard storyBoard, int index, bool initialOrder, System.Action<Anim.AnimResource> onLoaded)
		{
			List<DataHero> heroList = Bean<HeroMan>.Instance.GetTroopCache();
			// The index is always checked against the troop cache, even when the host player's
			// order is used. An index out of range ends in the null callback.
			if (index >= 0 && index < heroList.Count)
			{
				if (initialOrder)
				{
					DataHero data = null;

					// 主控角色永远位于队伍的最前方

					long mainUuid = Bean<HeroMan>.Instance.GetMainUUID();
					// FindIndex returns -1 when the main hero is not in the troop, and that case
					// takes the else branch.
					int mainIndex = heroList.FindIndex(d => d != null && d.uuid == mainUuid);

					// 主控角色位于队伍中
					if (mainIndex >= 0)
					{
						// This puts the main hero in slot 0 while the others keep their relative
						// order. With the main hero at list index 2: index 0 reads list 2, indices
						// 1 and 2 read list 0 and 1, and index 3 or higher reads the same list
						// index.
						if (index == 0)
						{
							data = heroList[mainIndex];
						}
						else if (index <= mainIndex)
						{
							data = heroList[index - 1];
						}
						else if (index > mainIndex)
						{
							data = heroList[index];
						}
					}
					else // 主控角色不位于队伍中
					{
						data = heroList[index];
					}

					// A null entry in the troop falls through to the null callback.
					if (data != null)
					{
						LoadHeroWithId(storyBoard, data.IsMainHero, data.Conf.id, onLoaded);
						return;
					}
				}
				else
				{
					// Otherwise the hero is taken from the host player's current hero order.
					var hero = Client.Character.PlayerManager.Instance.GetHostPlayer().GetHero(index);
					if (hero != null)
					{
						LoadHeroWithId(storyBoard, hero.Data.IsMainHero, hero.Data.Conf.id, onLoaded);
						return;
					}
				}
			}

			onLoaded(null);
		}

		/// <summary>
		/// 加载场景
		/// </summary>
		/// <returns>The scene.</returns>
		/// <param name="storyBoard">Story board.</param>
		/// <param name="unit">Unit.</param>
		/// <param name="onLoaded">On loaded.</param>
		public void LoadScene(Anim.StoryBoard storyBoard, Anim.Config.AnimUnit unit, System.Action<Anim.AnimResource> onLoaded)
		{
			Anim.AnimScene res = null;

			// A non-positive scene id skips loading and reports null.
			int sceneId = unit.id;
			if (sceneId > 0)
			{
				var name = API.GetSceneName(sceneId);
				res = new Anim.AnimScene(sceneId, name);

				var templ = Config.Get<Metadata.SceneDataTemplate>(sceneId);
				Scene scene = null;
				using (var loaders = TempList<IBundleLoadOperation>.Alloc())
				{
					// A one-element array, so the count is shared by reference with the completion
					// lambda.
					int[] loadCount = new int[] { 0 };
					// A delayed waiting lock of 0.8 seconds is taken only when UI is available and
					// the storyboard is in runtime. OnSceneLoaded disposes it on success, and the
					// code below disposes it on failure.
					UIWaitingLock loadingLock = API.UIAvailable() && storyBoard.IsInRuntime ? new UIDelayedWaitingLock(0.8f, UIWaitingLock.Reason.UILoading) : null;
					try
					{
						scene = SceneManager.Instance.Load(templ, loaders, (s) => OnSceneLoaded(res, s, onLoaded, loadingLock, loadCount));
					}
					catch (System.Exception ex)
					{
						LogCrash(storyBoard, "AnimResourceFactory LoadScene {0} Failed: {1}", sceneId, ex);
					}
					// A non-null scene means the load has started. onLoaded is then called later
					// from OnSceneLoaded, so this method returns without calling it.
					if (scene != null) // 成功
					{
						return;
					}

					if (loadingLock != null)
					{
						loadingLock.Dispose();
					}
				}
			}

			if (onLoaded != null) onLoaded(null);
		}

		private void OnSceneLoaded(Anim.AnimScene res, Scene scene, System.Action<Anim.AnimResource> onLoaded, UIWaitingLock loadingLock, int[] loadCount)
		{
			// Counts completion calls against a threshold of 1. The first call raises the count
			// from 0 to 1, and that passes the check.
			if (++loadCount[0] < 1)
			{
				// 确保场景全部加载完成
				return;
			}

			// The implementation is attached before onLoaded runs, and the waiting lock is
			// released only after the callback returns.
			res.SetImplement(new FFAnimScene(scene));

			if (onLoaded != null) onLoaded(res);
			if (loadingLock != null) loadingLock.Dispose();
		}

		/// <summary>
		/// 加载场景
		/// </summary>
		/// <returns>The scene.</returns>
		/// <param name="storyBoard">Story board.</param>
		/// <param name="unit">Unit.</param>
		/// <param name="onLoaded">On loaded.</param>
		public void LoadStage(Anim.StoryBoard storyBoard, Anim.Config.AnimUnit unit, System.Action<Anim.AnimResource> onLoaded)
		{
			Anim.AnimStage res = null;

			int stageId = unit.id;
			if (stageId > 0)
			{
				var name = API.GetStageName(stageId);
				res = new Anim.AnimStage(stageId, name);

				StageManager mgr = StageManager.Instance;
				// There are three cases. If the current stage has this id, it is wrapped at once.
				// If there is no current stage, one is built after its bundles preload. If a
				// different stage is current, null is reported.
				if (mgr.CurrentStage != null && mgr.CurrentStage.template.id == res.ID)
				{
					res.SetImplement(new FFAnimStage(mgr.CurrentStage));
				}
				else if (mgr.CurrentStage == null)
				{
					CALTAVIA.Fight.Stage stage = null;
					using (var loaders = TempList<IBundleLoadOperation>.Alloc())
					{
						// The stage's preload operations are collected into loaders, and the
						// lambda is registered to run when that combined bundle operation
						// completes.
						Client.Stages.StagePreLoader.PreLoadStage(res.ID, loaders);
						ResourceManAsync.Instance.RegisterLoadCallbackParallel(ResourceManAsync.Instance.GetBundleLoadOperation(loaders), () =>
						{
							// A stage is created only if its template exists. Otherwise stage
							// stays null and the callback receives null.
							if (Config.Get<Metadata.StageTemplate>(res.ID, false) != null)
							{
								try
								{
									stage = mgr.CreateStage(res.ID);
									stage.Load();
								}
								catch (System.Exception ex)
								{
									LogCrash(storyBoard, "AnimResourceFactory LoadStage {0} Failed: {1}", stageId, ex);
								}
							}
							
							// 成功
							if (stage != null)
							{
								res.SetImplement(new FFAnimStage(stage));
								// Checked again inside the callback, because CurrentStage is read
								// when the bundles finish loading, not when the callback was
								// registered.
								if (mgr.CurrentStage == null)
								{
									mgr.CurrentStage = stage;
								}
								// The stage's gadgets are spawned only after the stage is wrapped
								// and possibly made current.
								Client.Simulator.SimulatorImpl.Instance.SpawnAllGadget(stage, null);
							}
							// 失败
							else
							{
								res = null;
							}

							if (onLoaded != null) onLoaded(res);
						});
					}
					// Returns without calling onLoaded. The bundle completion lambda calls it
					// instead.
					return;
				}
			}

			if (onLoaded != null) onLoaded(null);
		}

		/// <summary>
		/// 加载怪物资源
		/// </summary>
		/// <param name="storyBoard">Story board.</param>
		/// <param name="unit">Unit.</param>
		/// <param name="onLoaded">On loaded.</param>
		public virtual void LoadMonster(Anim.StoryBoard storyBoard, Anim.Config.AnimUnit unit, System.Action<Anim.AnimResource> onLoaded)
		{
			Anim.AnimMonster res = null;

			int unitId = unit.id;
			if (unitId > 0)
			{
				var name = API.GetMonsterName(unitId);
				// unit.id is a present id, mapped to a monster template id. If no template is
				// found, an error is logged and null is reported.
				var templ = Config.Get<Metadata.MonsterTemplate>(Config.npcPresentToNPCId.GetEx(unitId));
				if (templ != null)
				{
					try
					{
						// The monster is built with no working fight core, at the origin, in an
						// invalid group, and its AI is then switched off. Flags mark it as created
						// by the animation and spawned without a birth action.
						Client.StageUnits.Monster monster = new Client.StageUnits.Monster(CALTAVIA.Fight.FightCore.UnimplementedCore, templ.id, Unique.StageUnits.StageUnit.InvaildGroupID, FFVector3.zero, FFRotation1.identity, true);
						monster.SetAIActive(false);
						monster.CreatedByAnim = true;
						monster.SpawnWithBornAction = false;
						monster.InAnim = true;
						// The monster is registered under a fresh NPC id from the simulator before
						// its character is wrapped.
						Unique.StageUnits.StageUnitManager.Instance.AddUnit(Client.Simulator.SimulatorImpl.Instance.GetNextNPCID(), monster);
						res = new Anim.AnimMonster(unitId, name);
						res.SetImplement(new FFAnimMonster(monster.Character));
					}
					catch (System.Exception ex)
					{
						LogCrash(storyBoard, "AnimResourceFactory LoadMonster {0} Failed: {1}", unitId, ex);
					}
				}
				else
				{
					LogError(storyBoard, "@策划，动画加载资源失败，不存在PresentID为{0}的怪物", unitId);
				}
			}

			if (onLoaded != null) onLoaded(res);
		}

		public virtual void LoadExternalResource(Anim.StoryBoard storyBoard, Anim.Config.AnimUnit unit, System.Action<Anim.AnimResource> onLoaded)
		{
			Anim.AnimExternalResource res = null;

			// The path is trimmed with TrimPlatformString. Loading goes ahead only if the path is
			// non-empty and its bundle exists.
			string path = unit.path != null ? unit.path.TrimPlatformString() : null;
			if (!string.IsNullOrEmpty(path) && BundlePathMan.Instance.CheckIsBundleExists(path))
			{
				try
				{
					// The model is hidden right after creation and shown only in the completion
					// callback, so it stays invisible while loading. If the model fails to load,
					// the callback receives null.
					Model model = ModelManager.Instance.CreateModel(ResourceGameObjectTag.Anim, path, 1f, true, (m) => 
					{
						if (m != null)
						{
							res = new Anim.AnimExternalResource(0, path);
							res.SetImplement(new FFAnimExternalResource(m));
							m.Visible = true;
						}
						onLoaded(res);
					});
					if (model != null) model.Visible = false; 
					return;
				}
				catch (System.Exception ex)
				{
					LogCrash(storyBoard, "AnimResourceFactory LoadExternalResource {0} Failed: {1}", path, ex);
				}
			}

			if (onLoaded != null) onLoaded(res);
		}

		public void LoadLight(Anim.StoryBoard storyBoard, LightType lightType, System.Action<Anim.AnimResource> onLoaded)
		{
			// Completes before returning and always yields a resource. The light's GameObject is
			// named after its type, for example PointLight, and is parented to the storyboard with
			// its local transform kept, so destroying the storyboard also removes it.
			Anim.AnimLight res = new Anim.AnimLight(lightType, Anim.AnimUtil.LightTypeName(lightType));
			GameObject lightGo = new GameObject(lightType + "Light");
			lightGo.transform.SetParent(storyBoard.transform, false);
			Light light = lightGo.AddComponent<Light>();
			light.type = lightType;
			res.SetImplement(new FFAnimLight(light));
			if (onLoaded != null) onLoaded(res);
		}

		/// <summary>
		/// 加载NPC资源
		/// </summary>
		/// <param name="storyBoard">Story board.</param>
		/// <param name="unit">Unit.</param>
		/// <param name="onLoaded">On loaded.</param>
		public virtual void LoadNPC(Anim.StoryBoard storyBoard, Anim.Config.AnimUnit unit, System.Action<Anim.AnimResource> onLoaded)
		{
			Anim.AnimNPC res = null;

			int unitId = unit.id;
			if (unitId > 0)
			{
				var name = API.GetNPCName(unitId);
				// Uses the same present-id lookup and animation flags as LoadMonster, but builds a
				// TalkingNPCUnit without touching its AI and wraps its character as FFAnimNPC.
				var templ = Config.Get<Metadata.NPCTemplate>(Config.npcPresentToNPCId.GetEx(unit.id));
				if (templ != null)
				{
					try
					{
						Client.StageUnits.TalkingNPCUnit monster = new Client.StageUnits.TalkingNPCUnit(CALTAVIA.Fight.FightCore.UnimplementedCore, templ.id, Unique.StageUnits.StageUnit.InvaildGroupID, FFVector3.zero, FFRotation1.identity, true);
						monster.CreatedByAnim = true;
						monster.InAnim = true;
						Unique.StageUnits.StageUnitManager.Instance.AddUnit(Client.Simulator.SimulatorImpl.Instance.GetNextNPCID(), monster);
						res = new Anim.AnimNPC(unitId, name);
						res.SetImplement(new FFAnimNPC(monster.Character));
					}
					catch (System.Exception ex)
					{
						LogCrash(storyBoard, "AnimResourceFactory LoadNPC {0} Failed: {1}", unitId, ex);
					}
				}
				else
				{
					LogError(storyBoard, "@策划，动画加载资源失败，不存在PresentID为{0}的NPC", unitId);
				}
			}

			if (onLoaded != null) onLoaded(res);
		}

		protected int NextID()
		{
			// Post-increment, so the first call returns 100000.
			return nextId++;
		}

		protected void LogCrash(Anim.StoryBoard storyBoard, string msg, params object[] args)
		{
			// With no storyboard, or one not in runtime, the message is formatted and written to
			// the Unity console. At runtime, LogMan receives the raw format string and arguments.
			if (storyBoard == null || !storyBoard.IsInRuntime)
				UnityEngine.Debug.LogError(string.Format(msg, args));
			else
				LogMan.Crash(msg, args);
		}

		protected void LogError(Anim.StoryBoard storyBoard, string msg, params object[] args)
		{
			// Routes messages the same way as LogCrash, but at error level.
			if (storyBoard == null || !storyBoard.IsInRuntime)
				UnityEngine.Debug.LogError(string.Format(msg, args));
			else
				LogMan.Error(msg, args);
		}
	}
}
