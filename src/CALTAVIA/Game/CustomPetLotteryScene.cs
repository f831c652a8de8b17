/*
 * Drives the pet lottery 3D scene with two models that OnInit creates under the player transform:
 * a pet model scaled to 0.4 and an effect model that starts hidden. Both kinds of draw play the
 * model's die action, reveal the effect and report 0.7 seconds. On show the model plays idle, and
 * on finish it returns to idle_01 and hides the effect. OnCustomDestroy releases both models.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using Unique;
	using UnityEngine;

	public class CustomPetLotteryScene : CommonLotteryScene
	{
		public GameObject player;
		private Model model;
		private Model effect;

		protected override void OnInit()
		{
			model = ModelManager.Instance.CreateModel(ResourceGameObjectTag.UI, "p0022_item", 1, true);
			model.SetParent(this.player.transform, false);
			model.SetPosition(Vector3.zero, Space.Self);
			model.SetScale(0.4f);
			effect = ModelManager.Instance.CreateModel(ResourceGameObjectTag.UI, "p_0022_item_die", 1, true);
			effect.SetParent(this.player.transform, false);
			effect.SetPosition(Vector3.zero, Space.Self);
			effect.SetActive(false);
			effect.SetScale(1);
		}

		protected override float OnPlayOnce()
		{
			Play();
			return 0.7f;
		}

		private void Play()
		{
			model.PlayGFXAction("die", 1, 0, 0.2f, PlayMode.StopAll);
			effect.SetActive(true);
		}

		protected override float OnPlayTenth()
		{
			Play();
			return 0.7f;
		}

		protected override void OnPlayOnShow()
		{
			model.PlayGFXAction("idle", 1, 0, 0.2f, PlayMode.StopAll);
		}
		protected override void OnPlayFinished()
		{
			model.PlayGFXAction("idle_01", 1, 0, 0.2f, PlayMode.StopAll);
			effect.SetActive(false);
		}
		protected override void OnCustomDestroy()
		{
			ModelManager.Instance.DestroyModel(model);
			ModelManager.Instance.DestroyModel(effect);
		}

	}
}
