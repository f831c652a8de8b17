/*
 * Manages the 3D restaurant scene shown behind the faction restaurant window. The static methods
 * preload its bundles, instantiate it once under a window's node, and later tear it down, clearing
 * the static Instance and model object. Start points the shared camera at the scene. SetRoleData
 * places a seated hero model playing its configured sit pose at each of up to five seats.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;
using Client.Character;
using Client;

namespace CALTAVIA.Game
{
	public class RestaurantSceneModel : MonoBehaviour
	{
		UILabel[] nameLabels = new UILabel[5];
		DemoHero[] heroList = new DemoHero[5];

		[SerializeField]
		Transform cameraPosition;
		[SerializeField]
		public Transform[] rolePositions;
		
		public static RestaurantSceneModel Instance;
		public static GameObject modelGameObject;

		public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
		{
			Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.FactionRestaurant, operations);
		}

		public static void LoadScene(GUIWindow window)
		{
			// Repeated loads do nothing while a scene exists; UnloadScene must run before another
			// can be created.
			if (Instance != null)
				return;
			Singleton<UIAppendedModelMan>.Instance.Instantiate(window.GetNode(), UISceneModelSituation.FactionRestaurant, out modelGameObject, out Instance);
			Instance.InitNameLabel();
		}

		public static void UnloadScene()
		{
			if (Instance == null)
				return;

			Instance.Destroy();
			Instance = null;
			modelGameObject = null;
		}


		void Destroy ()
		{
			for (int i = 0; i < heroList.Length; i++)
			{
				if (heroList[i] != null)
				{
					heroList[i].Destroy();
					heroList[i] = null; 
				}
			}
		}

		void Start ()
		{
			InitCamera();
		}


		void InitCamera ()
		{
			Unique.Cameras.SmartCamera.Instance.Stay();
			Unique.Cameras.SmartCamera.Instance.SetPosition(cameraPosition.transform.position);
			Unique.Cameras.SmartCamera.Instance.SetRotation(cameraPosition.transform.rotation);
			Unique.Cameras.SmartCamera.Instance.Visible = true;
		}

		/// <summary>
		/// Positions the name labels now if their window already exists; otherwise that window's
		/// OnShow does it.
		/// </summary>
		void InitNameLabel ()
		{
			if (GUIRestaurantNameLabel.Instance != null)
			{
				GUIRestaurantNameLabel.Instance.Init(this);
			}
		}

		public void SetRoleData (PlayerInfo player, int index)
		{
			if (index >= heroList.Length || index >= rolePositions.Length)
				return;

			var currentHero = heroList[index];
			// The same role on the same seat keeps its existing model, so repeated refreshes do
			// not rebuild it.
			if (currentHero != null && player != null && currentHero.GetPlayerInfo().RoleID == player.RoleID)
				return;

			if (heroList[index] != null)
			{
				heroList[index].Destroy();
				heroList[index] = null;

				nameLabels[index].SetTextEx("");
			}


			// A null player just empties the seat.
			if (player == null)
				return;

			DemoHero hero = new DemoHero(player, Client.LayerConstants.UIModelLayer, true, false, true);
			heroList[index] = hero;
			hero.View.WeaponVisible = false;

			var position = rolePositions[index];
			hero.SetParent(position);
			hero.Position = position.transform.position;
			hero.Rotation = position.transform.rotation;

			// The pose name comes from the hero's config entry.
			ConfHero heroConf = Config.Get<ConfHero>(player.HeroId);
			string pose = heroConf.sit_to_pose;
			hero.PlayAction(pose, 0);

			nameLabels[index].SetTextEx(player.Name);
		}



	}
}
