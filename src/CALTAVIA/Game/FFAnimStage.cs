/*
 * Wraps a fight stage for the animation system and uses the fight scene system's main scene as its
 * GameObject root. Visibility toggles that root. SwitchTo applies the root's lightmap and fog
 * color the same way FFAnimScene does, and Destroy tears the stage down.
 */
using UnityEngine;
using CALTAVIA.Fight;
using Client.Stages;

namespace CALTAVIA.Game
{
	public class FFAnimStage : Anim.IAnimStage
	{
		private readonly CALTAVIA.Fight.Stage stage;
		private Anim.StoryBoard storyBoard;

		public int ID
		{
			get { return null != stage ? stage.template.id : 0; }
		}

		public bool Visible
		{
			// Reads RootForAnimation, which is null if a stage exists but no main scene is
			// loaded.
			get { GameObject root = RootForAnimation; return stage != null && root != null && root.activeSelf; }
			set { GameObject root = RootForAnimation; if (stage != null && root != null) root.SetActive(value); }
		}

		public GameObject UnityGameObject
		{
			get { return stage != null ? RootForAnimation : null; }
		}

		public GameObject RootForAnimation
		{
			get 
			{
				// The root is read from the global main scene on every access, so it follows
				// whichever scene is currently main.
				if (stage != null && UnityFightSceneSystem.Instance.MainScene != null)
				{
					return UnityFightSceneSystem.Instance.MainScene.Root;
				}

				return null; 
			}
		}

		public FFAnimStage(CALTAVIA.Fight.Stage stage)
		{
			this.stage = stage;
		}

		public void Init( Anim.StoryBoard storyBoard, Anim.Config.AnimUnit unit )
		{
			this.storyBoard = storyBoard;
		}

		public void Tick(float deltaTime)
		{
		}

		public void Destroy()
		{
			// Besides disposing the stage, this destroys all gadget stage units and clears the
			// current stage, reversing the CurrentStage assignment and gadget spawn that LoadStage
			// performs. The stage must be non-null here.
			stage.Dispose();
			Unique.StageUnits.StageUnitManager.Instance.DestroyStageUnit(Unique.StageUnits.UnitType.UnitTypeGadget);
			StageManager.Instance.CurrentStage = null;
		}

		public void Finish()
		{
		}

		public void TriggerCustomEvent(Anim.Config.TimelineEventParam param)
		{
		}

		public void ApplyCustomKeyValue(Anim.Config.CustomCurveKey key)
		{
		}

		public void SwitchTo()
		{
			// Skipped unless the main scene exists, has a model and is loaded, so calling it
			// before loading finishes does nothing.
			if (UnityFightSceneSystem.Instance.MainScene != null && UnityFightSceneSystem.Instance.MainScene.Model != null && UnityFightSceneSystem.Instance.MainScene.IsLoaded)
			{
				SceneManager.Instance.SetCurrentScene(UnityFightSceneSystem.Instance.MainScene, 0);
				SceneManager.Instance.ApplySceneLightMapData(UnityFightSceneSystem.Instance.MainScene, 0);

				Metadata.LightRenderMetadata meta = UnityFightSceneSystem.Instance.MainScene.GetLightRendererMetadata(0);
				if (meta != null && storyBoard != null) FFAnimCamera.SetCameraBackGroundColor(storyBoard, meta.FogColor);
			}
		}
	}
}
