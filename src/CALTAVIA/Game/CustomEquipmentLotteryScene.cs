/*
 * Equipment-lottery backdrop. OnInit creates a model under the player transform, and both draw
 * types play its "open" action and report 0.4 as the wait before the caller's callback. Showing
 * plays "idle", and destroy releases the model.
 */
using CALTAVIA.Unity;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class CustomEquipmentLotteryScene : CommonLotteryScene 
	{
		public GameObject player;

		/// <summary>
		/// Created in OnInit and released in OnCustomDestroy; the play hooks need OnInit to have
		/// run first.
		/// </summary>
		Model model;

		protected override void OnInit()
		{
			this.model = ModelManager.Instance.CreateModel(ResourceGameObjectTag.UI,
				"p0012_item",1.0f,true);
			// Parenting keeps the local transform, and the model is then zeroed and scaled inside
			// player.
			this.model.SetParent(player.transform,false);
			this.model.SetPosition(Vector3.zero, Space.Self);
			this.model.SetScale(0.08f);
		}

		protected override float OnPlayOnce()
		{
			this.model.PlayGFXAction("open");
			return 0.4f;
		}

		protected override float OnPlayTenth()
		{
			this.model.PlayGFXAction("open");
			return 0.4f;
		}

		protected override void OnPlayOnShow()
		{
			this.model.PlayGFXAction("idle");
		}

		protected override void OnPlayFinished()
		{
			
		}

		protected override void OnCustomDestroy()
		{
			ModelManager.Instance.DestroyModel(this.model);
		}
	}
}
