/*
 * Wraps a loaded scene as an animation scene. ID and root come from the scene, and visibility is
 * fixed. SwitchTo makes the scene current, applies its lightmap, and sets the camera background to
 * its fog color.
 */
using UnityEngine;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
	public class FFAnimScene : Anim.IAnimScene
	{
		private readonly Scene scene;
		private Anim.StoryBoard storyBoard;

		public int ID
		{
			get { return scene != null ? scene.Template.id : 0; }
		}

		public bool Visible
		{
			// Always reports visible, and the setter ignores the value.
			get { return true; }
			set { }
		}

		public GameObject UnityGameObject
		{
			get { return scene != null ? scene.Root : null; }
		}

		public FFAnimScene(Scene scene)
		{
			this.scene = scene;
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
			// Destroy unloads the wrapped scene through SceneManager.
			SceneManager.Instance.UnloadScene(scene);
		}

		public void Finish()
		{
		}

		public void SwitchTo()
		{
			SceneManager.Instance.SetCurrentScene(scene, 0);
			SceneManager.Instance.ApplySceneLightMapData(scene, 0);

			Metadata.LightRenderMetadata meta = scene.GetLightRendererMetadata(0);
			// The camera background is set to the fog color only after Init has supplied a
			// storyboard.
			if (meta != null && storyBoard != null) FFAnimCamera.SetCameraBackGroundColor(storyBoard, meta.FogColor);
		}

		public void TriggerCustomEvent(Anim.Config.TimelineEventParam param)
		{
		}

		public void ApplyCustomKeyValue(Anim.Config.CustomCurveKey key)
		{
		}
	}
}
