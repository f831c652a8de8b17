/*
 * Manages a shared 3D display where players sit on chairs at fixed pose points. LoadScene creates
 * the single instance through UIAppendedModelMan and stores it in the static Instance, which every
 * static setter dereferences, so LoadScene must come first. Each slot index addresses the same
 * entry in heroList, chairViews and playerPoses, and each setter destroys what the slot held
 * before placing a new model at that pose. Start moves the camera to cameraPosition, and
 * UnloadScene releases every slot model and clears the statics.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using LANRAREL.Realm;
using UnityEngine;
using Client;
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Unique.Cameras;

namespace CALTAVIA.Game
{
	public class UIShowOffSceneModel :MonoBehaviour
	{
		// 全局属性
		private readonly DemoHero[] heroList = new DemoHero[6];
		/// <summary>
		/// Both slot arrays are fixed at six entries, and a slot holds null when empty.
		/// </summary>
		private readonly CharacterView[] chairViews = new CharacterView[6];
		
		// 全局接口
		public Transform cameraPosition;
		public Transform[] playerPoses;
		// Static
		public static UIShowOffSceneModel Instance;
		/// <summary>
		/// Filled together with Instance through Instantiate's out parameters and cleared in
		/// UnloadScene.
		/// </summary>
		public static GameObject modelGameObject;

		//---------------------  预加载 ---------------------
		public static void PreloadBeforeShow (IList<IBundleLoadOperation> operations)
		{
			// Appends the ShareShowOff bundle loads to the caller's list; the caller runs them.
			Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.ShareShowOff, operations);
		}

		//------------------  资源的加载和卸载   --------------------
		public static void LoadScene (GUIWindow window)
		{
			// Repeated calls keep the first instance, parented under the node of the window that
			// loaded it.
			if (Instance != null)
			{
				return;
			}

			Singleton<UIAppendedModelMan>.Instance.Instantiate<UIShowOffSceneModel>(window.GetNode()
				, UISceneModelSituation.ShareShowOff, out modelGameObject, out Instance);
		}

		public static void UnloadScene ()
		{
			if (Instance == null)
			{
				return;
			}
			// Slot models are released before the statics are cleared, so the next LoadScene
			// starts empty.
			Instance.Destroy();
			Instance = null;
			modelGameObject = null;
		}

		private void Destroy ()
		{
			// Destroys each non-null hero and chair and nulls its slot, so a later setter finds
			// nothing to replace.
			for (int i = 0; i < heroList.Length; i++)
			{
				if (heroList[i] != null)
				{
					heroList[i].Destroy();
					heroList[i] = null;
				}
			}
			
			for (int i = 0; i < chairViews.Length; i++)
			{
				if (chairViews[i] != null)
				{
					chairViews[i].Destroy();
					chairViews[i] = null;
				}
			}
		}

		// ---------------------- UI界面 ----------------------
		private void Start()
		{
			InitCamera();
		}

		private void InitCamera ()
		{
			// Holds the camera in place and makes it visible at the scene's camera anchor.
			SmartCamera.Instance.Stay();
			SmartCamera.Instance.SetPosition(cameraPosition.transform.position);
			SmartCamera.Instance.SetRotation(cameraPosition.transform.rotation);
			SmartCamera.Instance.Visible = true;
		}

		public static void SetOnlyOnePlayer (GSimpleRoleInfo player, GSimpleHero mainHero)
		{
			// Uses the last pose; with six poses that is index 5.
			SetPlayer(player, mainHero, Instance.playerPoses.Length - 1);
		}
		
		public static void SetPlayer (GSimpleRoleInfo player, GSimpleHero mainHero, int index)
		{
			// The chair is placed before the player data is filled in, so the chair is rebuilt
			// even when SetPlayerData keeps the existing hero.
			SetChair(index);
			SetPlayerData(player, mainHero, index);
		}

		/// <summary>
		/// Places a hero without a chair: the main hero is built from the current role's player
		/// info, any other from its hero config. Unlike SetPlayerData, no sit pose is played and
		/// the weapon is left visible.
		/// </summary>
		public static void SetPlayer (DataHero hero, int index)
		{
			if (Instance.heroList[index] != null)
			{
				Instance.heroList[index].Destroy();
				Instance.heroList[index] = null;
			}

			var demoHero = hero.IsMainHero
				? new DemoHero(PlayerInfoManager.Instance.GetPlayerInfo(new PlayerId(Bean<RoleMan>.Instance.RoleId)), LayerConstants.UIModelLayer, true, false)
				:new DemoHero(hero.Conf, LayerConstants.UIModelLayer, true, false);
			Instance.heroList[index] = demoHero;
			var pos = Instance.playerPoses[index];
			demoHero.SetParent(pos);
			demoHero.Position = pos.transform.position;
			demoHero.Rotation = pos.transform.rotation;
		}
		
		private static void SetChair (int index)
		{
			if (Instance.chairViews[index] != null)
			{
				Instance.chairViews[index].Destroy();
				Instance.chairViews[index] = null;
			}
			// Chair models come from the prefab pool; the root is parented with worldPositionStays
			// false, then the world position and rotation are copied from the pose.
			CharacterView chair = new CharacterView(Unique.ResourceGameObjectTag.UI, "chair");
			chair.UsePrefabPool = true;
			ModelInfo info = new ModelInfo();
			info.Model = Config.toparenaconst.chairModelPath;
			info.Scale = 1.0f;
			chair.LoadModel(info);
			var pos = Instance.playerPoses[index];
			chair.Root.transform.SetParent(pos, false);
			chair.transform.position = pos.transform.position;
			chair.transform.rotation = pos.transform.rotation;
			Instance.chairViews[index] = chair;
		}

		private static void SetPlayerData (GSimpleRoleInfo simplePlayer, GSimpleHero hero, int index)
		{
			// Works on a copy, so appending the main hero never changes the caller's object.
			var playerSimpleInfo = CloneGSimpleRoleInfo(simplePlayer);
			var isContain = false;
			for (int i = 0; i < playerSimpleInfo.heros.Count; i++)
			{
				if (playerSimpleInfo.heros[i].main_partner)
				{
					isContain = true;
				}
			}
			// The passed hero is appended only when no listed hero is flagged main_partner.
			if (!isContain)
			{
				playerSimpleInfo.heros.Add(hero);
			}
			
			var player = new PlayerInfo(playerSimpleInfo);
			if (index > Instance.heroList.Length || index > Instance.playerPoses.Length)
			{
				return;
			}

			var currentHero = Instance.heroList[index];
			// When the slot already shows the same role, the existing model and its pose are kept.
			if (currentHero != null && player != null && currentHero.GetPlayerInfo().RoleID == player.RoleID)
			{
				return;
			}
			
			if (Instance.heroList[index] != null)
			{
				Instance.heroList[index].Destroy();
				Instance.heroList[index] = null;
			}
			if (player == null)
			{
				return;
			}
			DemoHero demoHero = new DemoHero(player, LayerConstants.UIModelLayer, true, false);
			Instance.heroList[index] = demoHero;
			demoHero.View.WeaponVisible = false;
			var pos = Instance.playerPoses[index];
			demoHero.SetParent(pos);
			demoHero.Position = pos.transform.position;
			demoHero.Rotation = pos.transform.rotation;
			var confHero = Config.Get<ConfHero>(player.HeroId);
			string poseAction;
			// A featureId of 0 or a fashion hero plays the hero's own sit pose; otherwise the sit
			// pose of a fixed config entry is used.
			if (simplePlayer.featureId == 0 || (confHero != null && confHero.IsFashion))
			{
				poseAction = Config.Get<ConfHero>(player.HeroId).top_arena_sit_Pose;
			}
			else
			{
				poseAction = Config.Get<ConfHero>(2).top_arena_sit_Pose;
			}
			
			demoHero.PlayAction(poseAction);
		}
		
		/// <summary>
		/// 克隆RPC传回的GSimpleRoleInfo对象
		/// </summary>
		private static GSimpleRoleInfo CloneGSimpleRoleInfo(GSimpleRoleInfo sourceRoleInfo)
		{
			// Scalar fields are copied one by one; heros becomes a new list holding the same
			// element references, so adding to it leaves the source list unchanged.
			var targetRoleInfo = new GSimpleRoleInfo();

			targetRoleInfo.roletype = sourceRoleInfo.roletype;
			targetRoleInfo.roleid = sourceRoleInfo.roleid;
			targetRoleInfo.rolename = sourceRoleInfo.rolename;
			targetRoleInfo.localename = sourceRoleInfo.localename;
			targetRoleInfo.level = sourceRoleInfo.level;
			targetRoleInfo.fightpower = sourceRoleInfo.fightpower;
			targetRoleInfo.career = sourceRoleInfo.career;
			targetRoleInfo.hair_id = sourceRoleInfo.hair_id;
			targetRoleInfo.haircolor = sourceRoleInfo.haircolor;
			targetRoleInfo.face_id = sourceRoleInfo.face_id;
			targetRoleInfo.last_login_time = sourceRoleInfo.last_login_time;
			targetRoleInfo.last_logout_time = sourceRoleInfo.last_logout_time;
			targetRoleInfo.heros = new List<GSimpleHero>();
			for (int i = 0; i < sourceRoleInfo.heros.Count; i++)
			{
				targetRoleInfo.heros.Add(sourceRoleInfo.heros[i]);
			}
			targetRoleInfo.factionId = sourceRoleInfo.factionId;
			targetRoleInfo.factionName = sourceRoleInfo.factionName;
			targetRoleInfo.vip = sourceRoleInfo.vip;
			targetRoleInfo.eidolon_id = sourceRoleInfo.eidolon_id;
			targetRoleInfo.eidolon_star = sourceRoleInfo.eidolon_star;
			targetRoleInfo.titleId = sourceRoleInfo.titleId;
			targetRoleInfo.voiceId = sourceRoleInfo.voiceId;
			targetRoleInfo.featureId = sourceRoleInfo.featureId;
			return targetRoleInfo;
		}
	}
}
