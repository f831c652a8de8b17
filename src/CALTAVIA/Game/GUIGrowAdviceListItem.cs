/*
 * Renders one entry in the growth-advice recommendation list. OnItemDataUpdated fills the icon,
 * texts, progress and slider from the item data. It also keeps the system config, which the
 * navigate button's click handler uses to check GrowAdviceMan.CanJump and then jump to the
 * system's path.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIGrowAdviceListItem : CALTAVIA.Unity.UIListItem
	{
		public UISprite iconSprite;
		public UILabel systemTitle;
		public UILabel systemDesc;
		public GameObject[] stars;
		public Collider BtnNavigate;
		public GameObject notOpen;
		public GameObject completeGo;
		public UILabel improveTip;
		public GameObject improveTipGo;
		public UILabel progress;
		public UISlider slider;
		ConfGrowAdviceSystem confSystem;
        private bool started = false;
        /// <summary>
        /// The started flag ensures the click handler is registered only once.
        /// </summary>
        void Start()
        {

            if (started) return;
            started = true;

            UIEventUtils.OnClick(BtnNavigate, OnClickNavigateBtn);
        }
		void OnClickNavigateBtn ()
		{
			if (!Bean<GrowAdviceMan>.Instance.CanJump (confSystem.module_name)) {
				Singleton<VirtualUIMan>.Instance.ShowErrorMessage (Locale.L ("ui.grow.advice.system.not.enough.item"));
				return;
			}
			JumpTool.JumpTo (confSystem.path);
		}
        public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated (i, d);
			GrowAdviceMan.GrowAdviceItemData data = d as GrowAdviceMan.GrowAdviceItemData;
			
			if (data != null) {
				confSystem = data.confSystem;
				iconSprite.SetSpriteEx (confSystem.iconPath);
				systemTitle.SetTextEx (Locale.L (data.confSystem.title));
				systemDesc.SetTextEx (Locale.L (data.confSystem.desc, data.confSystem.expected_value));
				progress.SetTextEx (Locale.L ("ui.grow.advice.star.progress", 
				                              data.curRecommendValue, 
				                              data.confSystem.expected_value));
				// The float casts avoid integer division: a value of 3 out of 4 gives 0.75 rather
				// than 0.
				slider.value = (float)data.curRecommendValue / (float)data.confSystem.expected_value;
				// A locked module shows the not-open marker and hides both the button and the
				// complete marker. An unlocked module shows the button only until the value
				// reaches expected_value, then shows the complete marker instead.
				if (Bean<ModuleMan>.Instance.IsModuleUnlocked (confSystem.module_name)) {
					notOpen.SetActiveEx (false);
					bool complete = data.curRecommendValue >= data.confSystem.expected_value;
					BtnNavigate.SetActiveEx (!complete);
					completeGo.SetActive (complete);
				} else {
					notOpen.SetActiveEx (true);
					BtnNavigate.SetActiveEx (false);
					completeGo.SetActive (false);
				}
			}
		}
		
		/// <summary>
		/// Picks the first star tip whose inclusive interval contains starCount, in the
		/// dictionary's enumeration order; for example, an interval of 1..3 matches 2 stars. Hides
		/// the tip when nothing matches.
		/// </summary>
		void SetImproveTip (GrowAdviceMan.GrowAdviceItemData data)
		{
			var enumrator = Config.ReadFullDict<ConfGrowAdviceStarTip> ().Values.GetEnumerator ();
			string desc = null;
			while (enumrator.MoveNext()) {
				var intervalConf = enumrator.Current.interval;
				if (intervalConf.first <= data.starCount && 
					intervalConf.second >= data.starCount) {
					desc = enumrator.Current.desc;
					break;
				}
			}
			if (desc != null) {
				improveTip.SetTextEx (Locale.L (desc));
				improveTipGo.SetActiveEx (true);
			} else {
				improveTipGo.SetActiveEx (false);
			}
		}

		/// <summary>
		/// Turns every star off, then turns the first starCount on; for example, 2 lights stars 0
		/// and 1.
		/// </summary>
		void LightStars (int starCount)
		{
			for (int i = 0; i < stars.Length; i++)
				stars [i].SetActiveEx (false);
			for (int i = 0; i < starCount; i++)
				stars [i].SetActiveEx (true);
		}
	}
}
