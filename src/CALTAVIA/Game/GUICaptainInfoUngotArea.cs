/*
 * Shows, for a captain the player does not own yet, where its hero can be obtained and how the
 * player's stock of that hero's fragment compares with the amount needed to convert it, and lets
 * the player submit that conversion. OnInit binds the two click handlers. Refresh stores the
 * captain that OnFragmentCompose later reads, so compose does nothing until Refresh has run at
 * least once.
 */
using UnityEngine;
using Unique;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUICaptainInfoUngotArea : GUIView
	{
		public GUIHeroObtainWayPanel obtainWayPanel;
		public UILabel hero_fragment_name;
		public UISprite fragment_icon;
		public UISlider fragment_silder;
		public UILabel fragment_progress;
		public GameObject btnFragmentCompose;
		public Collider btnFragmentComposeTip;
		private DataCaptain captain = null;

		public void OnInit()
		{
			CALTAVIA.Unity.UIEventUtils.OnClick(btnFragmentComposeTip, OnShowComposeExplain);
			CALTAVIA.Unity.UIEventUtils.OnClick(btnFragmentCompose, OnFragmentCompose);
		}
		
		private void OnShowComposeExplain()
		{
			UIUtils.ShowSystemNormalMessage(Locale.L("ui.captain.explain.compose"));
		}

		private void OnFragmentCompose()
        {
			if(captain == null) return;
			ConfItemHeroFragment frag = HeroUtils.GetHeroRelatedFragment(captain.CaptainId);
			if(frag == null) return;
			Bean<HeroMan>.Instance.CommitHeroExchange(frag.hero_id, frag.id);
		}

		public void Refresh(DataCaptain captain)
		{
			this.captain = captain;
			// When obtainWayPanel is unassigned, every widget update below is skipped, but the
			// captain is still stored for compose.
			if (obtainWayPanel != null)
			{
				obtainWayPanel.ScrollToTop();
				obtainWayPanel.SetObtainWay(Bean<HeroMan>.Instance.CreateFakeHero(captain.CaptainId));

				ConfItemHeroFragment frag = HeroUtils.GetHeroRelatedFragment(captain.CaptainId);
				if(frag != null)
				{
					hero_fragment_name.SetTextEx(frag.NameWithColor);
					int cnt = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, frag.id);
					int requiredCount = frag.req_fragment_count_to_convert;
					fragment_progress.SetTextEx(string.Format("{0}/{1}", cnt, requiredCount));
					// The slider fill is the owned fraction, e.g. 3 owned of 10 required gives
					// 0.3.
					fragment_silder.SetSliderValueEx((float)cnt/requiredCount);
					
					fragment_icon.SetSpriteEx(frag.icon_path);

					// Compose is enabled once enough fragments are held, and the tip collider is
					// shown only while the player is short.
					btnFragmentCompose.SetButtonEnabledEx(cnt >= requiredCount);
					btnFragmentComposeTip.SetActiveEx(cnt < requiredCount);
				}
				else
				{
					// No fragment is configured for this captain, so the progress widgets are
					// cleared and compose is disabled; the tip collider keeps whatever state it
					// had before.
					hero_fragment_name.SetTextEx("Not Find");
					fragment_progress.SetTextEx("");
					fragment_silder.SetSliderValueEx(0);
					fragment_icon.SetSpriteEx(null);
					btnFragmentCompose.SetButtonEnabledEx(false);
				}
			}
		}
	}
}
