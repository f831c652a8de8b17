/*
 * Editor variant of the animation resource factory that builds storyboard resources without a game
 * camera, creating heroes, player info and stage units from config alone. LoadCamera wraps the
 * storyboard's camera child in an FFAnimCamera, and LoadHero creates the hero, its skin and stage
 * unit and wraps it in FFAnimHero. Monsters and NPCs use the base loaders and then preload the
 * unit's GFX actions. Each loader reports its result, possibly null, through onLoaded.
 */
using System;
using Anim;
using Anim.Config;
using Client;
using Client.Character;
using Client.StageUnits;
using Unique.StageUnits;
using Unique.Audio;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class FFAnimEditorResourceFactory : FFAnimResourceFactory
	{
		public override IAnimGameCamera GameCamera
		{
			// No game camera is offered by this factory.
			get { return null; }
		}

		public override void LoadCamera(StoryBoard storyBoard, Action<AnimResource> onLoaded)
		{
			AnimCamera camera = null;

			// The anchor is the storyboard's child named "camera"; when absent, null is passed to
			// FFAnimCamera.Create.
			var animCameraAnchor = storyBoard.transform.FindChild("camera");

			var animCamera = FFAnimCamera.Create(animCameraAnchor != null ? animCameraAnchor.gameObject : null, storyBoard);
			if (animCamera != null)
			{
				camera = new Anim.AnimCamera();
				camera.SetImplement(animCamera);
			}

			// onLoaded is called even when no camera could be created, receiving null.
			if (onLoaded != null)
			{
				onLoaded(camera);
			}
		}

		/// <summary>
		/// Builds a hero only for a positive id that has a ConfHero entry; any exception is logged
		/// with LogCrash and null is reported, so onLoaded is always called.
		/// </summary>
		public override void LoadHero(StoryBoard storyBoard, AnimUnit unit, Action<AnimResource> onLoaded)
		{
			AnimHero hero = null;

			int id = unit.id;
			if (id > 0 && Config.Get<ConfHero>(id, false) != null)
			{
				try
				{
					string name = api.GetHeroName(id);

					ConfRoleCareer career = this.GetRoleCareer(id);
					// A hero counts as the main hero when some ConfRoleCareer points at its id.
					bool isMainHero = (career != null);
					PlayerId playerId = new PlayerId(id);

					// 创建主角信息
					if (isMainHero && PlayerInfoManager.Instance.GetPlayerInfo(playerId) == null)
					{
						// Created only once per player id, with face and hair style 1, and
						// registered as the host player.
						var info = new HostPlayerInfo(playerId);
						info.CareerId = career.id;
						info.Gender = career.gender;
						info.FaceStyle = 1;
						info.HairStyle = 1;
						PlayerInfoManager.Instance.AddPlayerInfo(playerId, info, true);
						PlayerInfoManager.Instance.SetHostPlayerInfo(info);
					}

					// Uses the config id as uuid and starts from level 1 with naked attributes.
					var heroData = new DataHero { cfgId = id, level = 1, uuid = id };
					heroData.SetToNakedAttributes();

					var info2 = PlayerInfoManager.Instance.GetPlayerInfo(playerId);

					var template = storyBoard != null &&
					               storyBoard.Context != null
						? storyBoard.Context.Template
						: null;
					var skinData = CharacterSkinManager.Instance.SetSkinForAnim(info2, heroData, isMainHero, template);

					var heroCharacter = HeroManager.Instance.CreateHero(heroData, isMainHero, playerId, skinData);
					heroCharacter.SetHeroData(heroData);
					heroCharacter.RebuildCharacterData(true);

					// The load operations are collected into a temporary list scoped to this
					// block.
					using (var workList = TempList<IBundleLoadOperation>.Alloc())
					{
						AnimPreloader.PreloadAnimGFXAction(unit, workList);
					}

					// 创建StageUnit节点
					var heroUnit = Singleton<StageUnitManager>.Instance.AddHeroUnit(heroCharacter.ID, false, false);
					// The AnimHero is created only when the stage unit was added; otherwise null
					// is reported.
					if (heroUnit != null)
					{
						hero = new AnimHero(id, name);
						hero.isMainHero = isMainHero;
						hero.SetImplement(new FFAnimHero(heroCharacter));
					}
				}
				catch (Exception ex)
				{
					LogCrash(storyBoard, "AnimResourceFactory LoadHero {0} Failed: {1}", id, ex);
				}
			}

			if (onLoaded != null)
			{
				onLoaded(hero);
			}
		}

		/// <summary>
		/// Linear scan of all role careers; the first whose hero_id matches wins, null if none.
		/// </summary>
		private ConfRoleCareer GetRoleCareer(int id)
		{
			foreach (var item in Config.ReadFullDict<ConfRoleCareer>().Values)
			{
				if (item.hero_id == id)
					return item;
			}

			return null;
		}

		public override void LoadExternalResource(StoryBoard storyBoard, AnimUnit unit, Action<AnimResource> onLoaded)
		{
			string path = unit.path;
			// Prefab paths report null here; every other path goes to the base loader.
			if (path.EndsWith(".prefab"))
			{
				AnimExternalResource external = null;

				if (onLoaded != null)
				{
					onLoaded(external);
				}
			}
			else
			{
				base.LoadExternalResource(storyBoard, unit, onLoaded);
			}
		}

		public override void LoadMonster(StoryBoard storyBoard, AnimUnit unit, Action<AnimResource> onLoaded)
		{
			// The base loader runs first, then the unit's GFX actions are preloaded.
			base.LoadMonster(storyBoard, unit, onLoaded);

			using (var workList = TempList<IBundleLoadOperation>.Alloc())
			{
				AnimPreloader.PreloadAnimGFXAction(unit, workList);
			}
		}

		public override void LoadNPC(StoryBoard storyBoard, AnimUnit unit, Action<AnimResource> onLoaded)
		{
			base.LoadNPC(storyBoard, unit, onLoaded);

			using (var workList = TempList<IBundleLoadOperation>.Alloc())
			{
				AnimPreloader.PreloadAnimGFXAction(unit, workList);
			}
		}
	}
}
