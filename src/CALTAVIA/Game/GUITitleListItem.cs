/*
 * Renders one reused row of the title list and forwards its buttons to TitleMan. OnItemDataUpdated
 * rebinds the title and cancels the animated-title load queued under the previous title. It then
 * re-renders the content, remaining time and buttons from the obtain status. While enabled, a
 * once-a-second tick updates the countdown of obtained timed titles; disabling drops the tick, the
 * animation children and the pending load.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUITitleListItem : UIListItem
	{
		public UISprite iconDefaultSprite;
		public GameObject titleShowLow;
		public UILabel titleShowLowLabel;
		public UISprite modelTitleBgSprite;
		public GameObject[] modelTitleBgSprites;
		public GameObject animTitleRoot;
		public UILabel nameLabel;
		public UILabel descLabel;
		public UILabel propLabel;
		public UILabel passivePropLabel;
		public GameObject expireTitle;
		public UILabel expireLabel;
		public GameObject hintIndicator;
		public UINewIndicator indicator;
		public GameObject equipedFlag;
		public GameObject ungotFlag;
		public GameObject expiredFlag;
		public GameObject btnPutOn;
		public GameObject btnPutOff;
		public GameObject btnShow;
		public GameObject btnHide;

		/// <summary>
		/// Keeps InitEvents to one run. InitEvents also resets handlers before binding, so a click
		/// never fires twice.
		/// </summary>
		private bool started = false;

		private DataTitle dataTitle;

		/// <summary>
		/// Key under which the pending animated-title load is registered: the bound TitleId, or 0
		/// with no data. It is zeroed on enable.
		/// </summary>
		private int animatedKey;
	
		private void Start()
		{
			if (started) return;
			started = true;

			InitEvents();
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			Bean<TimeMan>.Instance.SecondTickEvent += OnSecondTick;
			animatedKey = 0;
		}

		private void OnDisable()
		{
			Bean<TimeMan>.Instance.SecondTickEvent -= OnSecondTick;
			if (animTitleRoot != null)GameObjectUtil.ClearAllChild(animTitleRoot);
			Bean<UITitleMan>.Instance.ClearWaitAnimTitle(animatedKey);
		}
						
		private void InitEvents()
		{
			btnPutOn.ResetOnClick();
			btnPutOff.ResetOnClick();
			ungotFlag.ResetOnClick();
			btnShow.ResetOnClick();
			btnHide.ResetOnClick();

			btnPutOn.OnClick(OnBtnPutOn);
			btnPutOff.OnClick(OnBtnPutOff);
			// Tapping the not-obtained flag runs path finding with the title's configured path.
			ungotFlag.OnClick(OnBtnPathFind);
			btnShow.OnClick(OnBtnShow);
			btnHide.OnClick(OnBtnHide);
		}

		private void OnSecondTick()
		{
			if (dataTitle == null) return;
			// Only obtained timed titles tick. Unlike RefreshTimeLeft, this does not call
			// UpdateStatus and only rewrites the remaining time.
			if (dataTitle.ObtainStatus == TitleStatus.TITLE_OBTAINED && dataTitle.TitleConf.expired)
			{
				expireLabel.SetTextEx(TimeUtil.FormatTimeSpanDetailSecondSignificant(dataTitle.ExpireTime - Bean<TimeMan>.Instance.Now));
			}
		}
		
		public void OnBtnPutOn()
		{
			if (dataTitle != null)
			{
				Bean<TitleMan>.Instance.PutOnTitle(dataTitle.TitleId);
			}
		}

		private void OnBtnPutOff()
		{
			if (dataTitle != null)
			{
				Bean<TitleMan>.Instance.PutOffTitle(dataTitle.TitleId);
			}
		}

		private void OnBtnShow()
		{
			if (dataTitle != null)
			{
				Bean<TitleMan>.Instance.CommitGlobalTitleVisible(dataTitle.TitleId);
			}
		}

		private void OnBtnHide()
		{
			if (dataTitle != null)
			{
				Bean<TitleMan>.Instance.CommitGlobalTitleVisible(0);
			}
		}

		private void OnBtnPathFind() 
		{
			if (dataTitle != null)
			{
				Bean<UIPathFindingMan>.Instance.TryPathFinding(dataTitle.TitleConf.path_find, true);
			}
		}

		public override void OnItemDataUpdated(int index, object d)
		{
			base.OnItemDataUpdated(index, d);
			dataTitle = d as DataTitle;

			// The old key's pending load is cancelled before the key changes, so a reused row does
			// not get the previous title's animation.
			Bean<UITitleMan>.Instance.ClearWaitAnimTitle(animatedKey);
			animatedKey = dataTitle != null ? dataTitle.TitleId : 0;

			RefreshBaseContent();
			RefreshTimeLeft();
			RefreshButtons();
		}

		private void RefreshBaseContent()
		{
			int hintCount = 0;
			if (dataTitle != null)
			{
				nameLabel.SetLocalTextEx(dataTitle.TitleConf.name);

				var conf = dataTitle.TitleConf;
				// Animated titles load into animTitleRoot under the title id; static ones show the
				// name on a quality-coloured background.
				if (conf != null && conf.show_type == TitleShowType.TITLE_SHOW_TYPE_ANIMATOR) 
				{
					titleShowLow.SetActiveEx(false);
					if (animTitleRoot != null) animTitleRoot.ClearAllChild();
					if (animTitleRoot != null) Bean<UITitleMan>.Instance.TryShowAnimTitle(conf.id, animTitleRoot, conf.bundle_name, false);
				}
				else 
				{
					titleShowLow.SetActiveEx(true);
					titleShowLowLabel.SetTextEx(dataTitle.TitleConf.Name);
					modelTitleBgSprite.SetSpriteEx(Bean<TitleMan>.Instance.GetTitleRelatedBgSprite(dataTitle.TitleId));
					int sitem = conf.quality;
					for (int i = 0, max = modelTitleBgSprites.Length; i < max; i ++) modelTitleBgSprites[i].SetActiveEx(false);
					// Quality is 1-based: quality 2 shows modelTitleBgSprites[1], while 0 or a
					// value above the array length leaves every background hidden.
					if (sitem > 0 && sitem <= modelTitleBgSprites.Length) modelTitleBgSprites[sitem - 1].SetActiveEx(true);
					if (animTitleRoot != null) animTitleRoot.ClearAllChild();
				}

				iconDefaultSprite.SetActiveEx(false);
				descLabel.SetLocalTextEx(dataTitle.TitleConf.desc);
				propLabel.SetTextEx(AttributesTool.FormatCommonAttrSetPackDesc(dataTitle.TitleConf.attrs, false, " ", 1));
				passivePropLabel.SetTextEx(AttributesTool.FormatCommonAttrSetPackDesc(dataTitle.TitleConf.passive_attrs, false, " ", 1));
				// The badge shows 1 only for obtained titles flagged new in the local save data;
				// otherwise it is 0 and hidden.
				if (dataTitle.ObtainStatus == TitleStatus.TITLE_OBTAINED && Bean<SettingsMan>.Instance.dataSaveLocal != null)
					hintCount = Bean<SettingsMan>.Instance.dataSaveLocal.newState.IsTitleNew(dataTitle.TitleId) ? 1 : 0;
			}
			hintIndicator.SetActiveEx(hintCount > 0);
			indicator.SetNumEx(hintCount);
		}

		private void RefreshTimeLeft()
		{
			if (dataTitle == null) return;
			// Uses the same rules as the equipped-title panel: a timed obtained title is
			// re-checked against now first, which can flip it to expired.
			if (dataTitle.ObtainStatus == TitleStatus.TITLE_UNOBTAINED)
			{
				expireTitle.SetActiveEx(false);
				expireLabel.SetTextEx("");
			}
			else if (dataTitle.ObtainStatus == TitleStatus.TITLE_OBTAINED_BUT_EXPIRED)
			{
				expireTitle.SetActiveEx(false);
				expireLabel.SetTextEx("");
			}
			else
			{
				if (dataTitle.TitleConf.expired)
				{
					long now = Bean<TimeMan>.Instance.Now;
					dataTitle.UpdateStatus(now);
					if (dataTitle.ObtainStatus == TitleStatus.TITLE_OBTAINED)
					{
						expireTitle.SetActiveEx(true);
						expireLabel.SetTextEx(TimeUtil.FormatTimeSpanDetailSecondSignificant(dataTitle.ExpireTime - now));
					}
					else
					{
						expireTitle.SetActiveEx(false);
						expireLabel.SetTextEx("");
					}
				}
				else
				{
					expireTitle.SetActiveEx(true);
					expireLabel.SetLocalTextEx("ui.title.expire.forever");
				}
			}
		}

		private void RefreshButtons()
		{
			bool showPutOn = false;
			bool showPutOff = false;
			bool showShow = false;
			bool showHide = false;
			bool showUngot = false;
			bool showExpired = false;
			if (dataTitle != null)
			{
				// Unobtained shows the path-find flag only if a real path is set. Expired shows
				// only the expired flag. Obtained shows put-off and the equipped flag for the
				// equipped title, otherwise put-on, and shows hide for the displayed title,
				// otherwise show.
				if (dataTitle.ObtainStatus == TitleStatus.TITLE_UNOBTAINED)
				{
					showUngot = dataTitle.TitleConf.path_find != null && dataTitle.TitleConf.path_find.path_type != PathFindType.PATH_NONE;
				}
				else if (dataTitle.ObtainStatus == TitleStatus.TITLE_OBTAINED_BUT_EXPIRED)
				{
					showExpired = true;
				}
				else
				{
					if (dataTitle.TitleId == Bean<TitleMan>.Instance.EquipedTitleId) showPutOff = true; else showPutOn = true;
					if (dataTitle.TitleId == Bean<TitleMan>.Instance.ShowedTitleId) showHide = true; else showShow = true;
				}
			}
			btnPutOn.SetActiveEx(showPutOn);
			btnPutOff.SetActiveEx(showPutOff);
			equipedFlag.SetActiveEx(showPutOff);
			ungotFlag.SetActiveEx(showUngot);
			expiredFlag.SetActiveEx(showExpired);
			btnShow.SetActiveEx(showShow);
			btnHide.SetActiveEx(showHide);
		}
				
	}
}
