/*
 * Shows one floor row in the endless-challenge list. OnItemDataUpdated stores the floor id from
 * the bound config, mirrors alternate rows and calls Refresh. Refresh rereads the config by id and
 * sets the locked, finished or select state, background sprite, title and treasure box from
 * EndlessChallengeMan. The main window also calls Refresh directly after first-pass awards are
 * collected. Clicking the treasure box opens an award dialog listing the stored floor's first-pass
 * awards.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIEndlessChallengeMainListItem : CALTAVIA.Unity.UIListItem {
		//
		//	Serializable field definitions
		//

		public UILabel labTitle;		//	name=labTitle
		public UISprite treasureBox;		//	name=treasureBox
		public GameObject shininess;		//	name=shininess
		public BoxCollider bc;		//	name=bc
		public GameObject select;		//	name=select
		public UISprite bg;		//	name=bg
		public GameObject finish;		//	name=finish
		public GameObject subNode;		//	name=subNode

		//
		//	Serializable field definitions end
		//


		private int floorId;

		protected override void OnStart()
		{
			base.OnStart();
			Init();
		}

		public void Init()
		{
			treasureBox.OnClick(()=>{
				// do cmd, view awards
				var cmd = new GUIDialogAward.Cmd();
				cmd.title = Locale.L("ui.hero.trial.chapter.first.pass.award");
				// Read at click time, so it uses the floor bound most recently.
				var conf = Config.Get<ConfEndlessChallengeMain>(floorId, warn: true);
				if (conf == null)
					return;
				cmd.bonus_list = new List<ConfBonus>(conf.first_pass_awards);
				cmd.can_award = false;
				cmd.has_awarded = false;
				Bean<UIMan>.Instance.NavigateShow(cmd);
			});
		}

		public override void OnItemDataUpdated (int i, object d)
		{
			base.OnItemDataUpdated( i,  d );

			var conf = d as ConfEndlessChallengeMain;
			if (conf == null) {
				return;
			}
			// Even rows are turned 180 degrees about Y with the finish mark at x -20, and odd rows
			// are unrotated with it at x -90; both branches set every value, so a reused row keeps
			// nothing from its previous index.
			if (i % 2 == 0) {
				subNode.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 180f, 0f)); 
				labTitle.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 180f, 0f));
				finish.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 180f, 0f));
				finish.transform.localPosition = new Vector3 (-20f, 8f, 0f);
			} else { 
				subNode.transform.localRotation = Quaternion.Euler (Vector3.zero); 
				labTitle.transform.localRotation = Quaternion.Euler (Vector3.zero);
				finish.transform.localRotation = Quaternion.Euler (Vector3.zero);
				finish.transform.localPosition = new Vector3 (-90f, 8f, 0f);
			}
			floorId = conf.id;
			Refresh ();	
		}

		public void Refresh()
		{
			var conf = Config.Get<ConfEndlessChallengeMain>(floorId, warn: true);
			// Clears select, finish and darkening first, so a previous floor's state never carries
			// over.
			Reset ();
			if (conf == null)
				return;

			//UI state display
			if (Bean< EndlessChallengeMan >.Instance.IsFloorLocked(conf.id))
				SetDarken (true);
			else if (Bean< EndlessChallengeMan >.Instance.IsFloorFinished( conf.id )) {
				finish.SetActiveEx (true);
			} else
				select.SetActiveEx (true);

			bg.SetSpriteEx (EndlessChallengeMan.IsFloorHaveBuffes(conf.id)? Config.endlesschallengeconst.level_sprite_with_buffs: Config.endlesschallengeconst.level_sprite);
			labTitle.SetTextEx(string.Format(Locale.L("ui.endless.challenge.item.title",conf.id.ToString()), new object[0]));
			// The treasure box shows only when the floor has first-pass awards that have not been
			// collected.
			treasureBox.SetActiveEx (conf.first_pass_awards != null && !Bean< EndlessChallengeMan >.Instance.HasFirstPassAwardsGot(conf.id));
		}

		void Reset()
		{
			select.SetActiveEx (false);
			finish.SetActiveEx (false);
			SetDarken (false);
		}

		void SetDarken(bool isDarken)
		{
			treasureBox.SetDarkenEx (isDarken);
			labTitle.SetDarkenEx (isDarken);
			bg.SetDarkenEx (isDarken);
		}
	}
}
