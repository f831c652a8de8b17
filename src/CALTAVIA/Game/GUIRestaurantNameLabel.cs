/*
 * Keeps one floating name label per restaurant seat, cloned from a hidden sample at init, and
 * exposes itself through a static Instance so seat items and the scene model can reach it. Labels
 * are placed once, two units above each seat position, whether the scene or this window is ready
 * first.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Client;
using LANRAREL.Realm;
using Client.Character;

namespace CALTAVIA.Game
{
	public class GUIRestaurantNameLabel : GUIWindow
	{
		[SerializeField]
		UILabel sampleLabel;
		UILabel[] nameLabels;
		bool inited = false;

		public static GUIRestaurantNameLabel Instance { get; private set; }

		void Awake ()
		{
			Instance = this;
		}

		void Destory ()
		{
			Instance = null;
		}

		protected override void OnInit ()
		{
			sampleLabel.gameObject.SetActive(false);
			sampleLabel.ChangeShader("Unlit/Text3D (AlphaTest)");
			CreateLabels();
		}

		protected override void OnShow ()
		{
			if (RestaurantSceneModel.Instance != null)
			{
				Init(RestaurantSceneModel.Instance);
			}
		}


		void CreateLabels ()
		{
			// The seat count in config sets the label count; Init expects the scene to have at
			// least that many role positions.
			nameLabels = new UILabel[Config.Get<ConfFactionRestaurantConst>().seat_num];
			for (int i = 0; i < nameLabels.Length; i++)
			{
				var label = GameObject.Instantiate( sampleLabel );
				nameLabels[i] = label;
				label.ChangeShader("Unlit/Text (AlphaTest)"); //因为上面没有设置mvp矩阵，需要特殊处理（变为一般shader），才会显示在场景
				label.gameObject.transform.parent = sampleLabel.transform.parent;
				label.transform.localScale = Vector3.one;
				label.gameObject.SetActive(true);
			}
		}


		public void Init (RestaurantSceneModel scene)
		{
			if (inited)
				return;
			inited = true;

			for (int i = 0; i < nameLabels.Length; i++)
			{
				var label = nameLabels[i];
				label.transform.position = scene.rolePositions[i].position + Vector3.up * 2;
			}
		}


		public void SetName (string name, int index)
		{
			// Indexes at or past the label count are ignored.
			if (index < nameLabels.Length)
			{
				nameLabels[index].text = name;
			}
		}



	}
}
