/*
 * Drives the title screen. OnShow resets the tab selection and hooks the title-data, put-on and
 * tab-click events, and OnHide removes those same hooks and tears down both models. OnRefresh
 * rebuilds everything in order: the hero model, the tab list, the title list for the selected tab,
 * the equipped-title panel and the summed passive attributes. It then schedules a tutorial check.
 * A data-change event only re-binds the existing list rows, but a tab click rebuilds the title
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 称号界面.
	/// </summary>
	public class GUITitle : GUIFlyAttrWnd
	{
		public GUIHeroModel hero_model;
		public GameObject modelTitleGo;
		public GUITitleModel titleModel; //称号模型
		public UIList uiTabList;
		public UIList uiTitleList;
		public GameObject nowTitleNoneGo;
		public GameObject nowTitleGo;
		public UILabel nowTitleLabel;
		public UILabel nowTitleNameLabel;
		public UILabel nowTitlePropLabel;
		public GameObject nowExpireTitle;
		public UILabel nowTitleTimeLabel;
		public GameObject nowTitleHideBtn;
		public GameObject nowTitleShowBtn;
		
		public GameObject btnCheckEquipProperty;
		public GameObject equipPropertyArea;

		public GameObject btnCheckPassiveProperty;
		public GameObject passivePropertyArea;
		public UILabel[] passivePropertyLabels;
		/// <summary>
		/// Set while the property panels are sliding so repeat clicks are ignored. It is cleared by
		/// the delayed action that ends the slide, or at once when neither panel exists.
		/// </summary>
		private bool forbidCheck = false;

		private TitleMan titleMan;

		private ListEventListener tabEventListener;

        /// <summary>
        /// Running total per attribute-set id across obtained titles. Entries are kept between
        /// refreshes and only their counts are zeroed, so a set seen once keeps its label slot,
        /// even with a zero count.
        /// </summary>
        private Dictionary<int, ConfCommonAttrSetPack> tempCommonAttrSetPacks = new Dictionary<int, ConfCommonAttrSetPack>();
        /// <summary>
        /// While false, the passive area is forced to status "0" whatever the label count; reset to
        /// false on every show.
        /// </summary>
        private bool showPassiveArea = false;

		protected override void OnInit()
		{
			base.OnInit();
			titleMan = Bean<TitleMan>.Instance;

			// Built once, then added and removed on each show and hide, so tab clicks are handled
			// only while the window is visible.
			tabEventListener = new ListEventListener()
			{
				onClickItem = OnClickTabListItem,
			};

			UIEventUtils.OnClick(btnCheckEquipProperty, OnShowEquipProperty);
			UIEventUtils.OnClick(btnCheckPassiveProperty, OnShowPassiveProperty);
		}
        		
		protected override void OnShow()
		{
			base.OnShow();

            showPassiveArea = false;

            titleMan.RefreshUIShowHintList();

            //处理中转跳转过来的标签选中状态.
			titleMan.BackTitleUITabId = -1;
			// The id is cleared to -1 just before tab 1 is requested; RefreshTitleList and the tab
			// click handler read it afterwards.
			titleMan.SetBackTitleUITabId(1);

			// Each subscription here is matched by an unsubscription in OnHide; keep them paired
			// or a hidden window keeps reacting to title changes.
			Bean<TitleMan>.Instance.OnTitleDataChanged += OnTitleDataChanged;
			Bean<TitleMan>.Instance.OnTitlePutOn += OnTitlePutOn;

			if (uiTabList != null) 
			{
				uiTabList.ScrollTo(0);
				uiTabList.AddEventListener(tabEventListener);
			}
			if (uiTitleList != null) uiTitleList.ScrollTo(0);

			forbidCheck = false;

			btnCheckPassiveProperty.SetActiveEx(true);
			btnCheckEquipProperty.SetActiveEx(false);
		}

		protected override void OnHide()
		{
			base.OnHide();

			titleMan.ClearAllTitlesNewState();
			if (titleModel != null) titleModel.Destroy();
			Bean<UITitleMan>.Instance.ClearWaitAnimTitles();
			if (uiTabList != null) uiTabList.RemoveEventListener(tabEventListener);
			Bean<TitleMan>.Instance.OnTitleDataChanged -= OnTitleDataChanged;
			Bean<TitleMan>.Instance.OnTitlePutOn -= OnTitlePutOn;

			if(hero_model != null)
            {
				hero_model.Destroy();
            }
		}

		protected override void OnRefresh()
		{
			RefreshHeroModel();
			RefreshTabList();
			RefreshTitleList();

			RefreshNowTitle();
			RefreshPassiveAttrs();
			//处理引导.
			Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () => 
			{
				// Runs 0.1 s after the refresh. A forced title-screen tutorial takes priority, and
				// only when none fires is a waiting step keyed to "PageTitleShow" tried.
				if(!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_TITLE))
					Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageTitleShow");
			});
		}
		
		/// <summary>
		/// With both panels, the passive panel slides to x=-300 over 0.2 s, the equipment panel
		/// then returns to the origin, and at 0.4 s the lock drops and the buttons swap. With one
		/// panel, only that panel moves and the lock drops at 0.2 s.
		/// </summary>
		private void OnShowEquipProperty()
		{
            if (forbidCheck) return;
            forbidCheck = true;
			if (equipPropertyArea == null && passivePropertyArea == null) forbidCheck = false;
			else if (equipPropertyArea == null || passivePropertyArea == null)
			{
				if (equipPropertyArea != null)
				{
					TweenPosition.Begin(equipPropertyArea, 0.2f, new Vector3(0f,  0f, 0f));
					Bean<TimeMan>.Instance.AddWaitTimeAction(0.2f, () =>
					{
						forbidCheck = false;
						btnCheckEquipProperty.SetActiveEx(false);
						btnCheckPassiveProperty.SetActiveEx(true);
					});
				}
				else
				{
					TweenPosition.Begin(passivePropertyArea, 0.2f, new Vector3(-300, 0f, 0f));
					Bean<TimeMan>.Instance.AddWaitTimeAction(0.2f, () =>
					{
						forbidCheck = false;
						btnCheckEquipProperty.SetActiveEx(false);
						btnCheckPassiveProperty.SetActiveEx(true);
					});
				}
			}
			else
			{
				TweenPosition.Begin(passivePropertyArea, 0.2f, new Vector3(-300f, 0f, 0f));
				Bean<TimeMan>.Instance.AddWaitTimeAction(0.2f, () =>
				{
					TweenPosition.Begin(equipPropertyArea, 0.2f, new Vector3(0f, 0f, 0f));
				});

				Bean<TimeMan>.Instance.AddWaitTimeAction(0.4f, () =>
				{
					forbidCheck = false;
					btnCheckEquipProperty.SetActiveEx(false);
					btnCheckPassiveProperty.SetActiveEx(true);
				});
			}
		}

		private void OnShowPassiveProperty()
		{
			// Opens a separate passive-property window rather than expanding the local passive
			// panel.
			Bean<UIMan>.Instance.NavigateShow(new GUITitlePassiveProperty.Cmd());
		}

		private void OnTitleDataChanged()
		{
			// Lighter than OnRefresh: rows are re-bound in place, keeping the scroll position,
			// while passive totals and the equipped panel are recomputed.
			UpdateTabList();
			UpdateTitleList();
			RefreshPassiveAttrs();
			RefreshNowTitle();
		}
		
		private void RefreshHeroModel()
		{
			if (hero_model != null)
			{
				hero_model.PlaySelectionAction = false;
				hero_model.PlaySelectionSound = false;
				hero_model.ShowHero(Bean<HeroMan>.Instance.GetMain(), true);
			}
		}

		private void RefreshTabList()
		{
			if (uiTabList != null) uiTabList.SetData(new ListProvider(titleMan.uiShowTabs));
		}

		private void UpdateTabList()
		{
			if (uiTabList != null) uiTabList.UpdateCurrentItems();
		}

		private void RefreshTitleList()
		{
			if (uiTitleList != null)
			{
				int anchorIndex = -1;
				// GetTitlePack yields the current tab's titles plus an anchor index (or -1). Its
				// contents are copied into a new list before the pack is disposed at the end of
				// the block.
				using (var pack = titleMan.GetTitlePack(titleMan.BackTitleUITabId, out anchorIndex))
				{
					uiTitleList.SetData(new ListProvider(pack.ToList()));
					// A middle anchor keeps one row above it in view: with 10 titles, anchor 5
					// scrolls to 4. Anchor 1 scrolls to 0, while anchor 0 or the last index (9)
					// scrolls to the anchor itself.
					if (anchorIndex > -1)
					{
						//计算滚动偏移值.
						if (anchorIndex > 1 && anchorIndex < pack.Count - 1)
						{
							uiTitleList.ScrollToIndex(anchorIndex - 1);
						}
						else if(anchorIndex == 1)
						{
							uiTitleList.ScrollToIndex(0);
						}
						else
						{
							uiTitleList.ScrollToIndex(anchorIndex);
						}
					}
					else
					{
						uiTitleList.ScrollTo(0);
					}
				}
			}
		}

		private void UpdateTitleList()
		{
			if (uiTitleList != null)
			{
				uiTitleList.UpdateCurrentItems();
			}
		}

		/// <summary>
		/// 刷新被动属性
		/// </summary>
		private void RefreshPassiveAttrs()
		{
			// Pass 1 zeroes every existing total instead of clearing the dictionary.
			using(var it = tempCommonAttrSetPacks.Values.GetEnumerator())
            {
                while (it.MoveNext())
                {
                    it.Current.attrset_count = 0;
                }
            }

            // Pass 2 sums passive attributes of obtained titles only. For example, two obtained
            // titles giving 3 and 2 of set 7 leave set 7 at 5.
            using (var it = Singleton<DataRun>.Instance.titles.AllTitleList.GetEnumerator())
            {
                while (it.MoveNext())
                {
                    if (it.Current.ObtainStatus == TitleStatus.TITLE_OBTAINED)
                    {
                        if (it.Current.TitleConf.passive_attrs != null)
                        {
                            foreach (var item in it.Current.TitleConf.passive_attrs)
                            {
                                if (!tempCommonAttrSetPacks.ContainsKey(item.attrset_id))
                                {
                                    tempCommonAttrSetPacks.Add(item.attrset_id, new ConfCommonAttrSetPack()
                                    {
                                        attrset_id = item.attrset_id,
                                        attrset_count = 0
                                    });
                                }
                                var pack = tempCommonAttrSetPacks[item.attrset_id];
                                pack.attrset_count = pack.attrset_count + item.attrset_count;
                            }
                        }
                    }
                }
            }

			// Pass 3 fills labels in dictionary order until they run out, so extra sets go
			// unshown; the loop after it hides the unused labels.
			using (var it = tempCommonAttrSetPacks.Values.GetEnumerator())
            {
                int i = 0;
                int count = passivePropertyLabels.Length;
                while (it.MoveNext())
                {
                    if (i < count)
                    {
                        passivePropertyLabels[i].SetActiveEx(true);
                        passivePropertyLabels[i].SetTextEx(string.Format("{0}{1}", it.Current.AttrSetName, it.Current.AttrSetValue));
                        i++;
                    }
                    else
                    {
                        break;
                    }
                }

                //限制展开状态的最大高度显示.
                if (showPassiveArea)
                {
                    // Status steps by pairs: 5 or more filled labels give "6", 3–4 give "4", 1–2
                    // give "2", and none gives "0".
                    if (i > 4)passivePropertyArea.SetStatus("6");
                    else if (i > 2)passivePropertyArea.SetStatus("4");
                    else if (i > 0)passivePropertyArea.SetStatus("2");
                    else passivePropertyArea.SetStatus("0");
                }
                else
                {
                    passivePropertyArea.SetStatus("0");
                }

                for (int j = i; j < count; j++)
                {
                    passivePropertyLabels[j].SetActiveEx(false);
                }
            }
		}

		private void RefreshNowTitle()
		{
			nowTitleShowBtn.SetActiveEx(false);
			nowTitleHideBtn.SetActiveEx(false);

			//刷新模型.
			if(titleMan.ShowedTitleId > 0)
			{
				// Shown under the fixed key 1000, which GUITitleModel.Destroy later uses to cancel
				// its pending animation.
				if (titleModel != null) titleModel.Show(titleMan.ShowedTitleId, 1000, false);
			}
			else
			{
				if(titleModel != null)titleModel.Destroy();
			}

			DataTitle curTitle = titleMan.EquipedTitle;
			if (curTitle != null)
			{
				if(Singleton<DataRun>.Instance.role.sex == Gender.GENDERTYPE_MALE)
					modelTitleGo.SetStatus("1");
				else
					modelTitleGo.SetStatus("2");

				nowTitleGo.SetActiveEx(true);
				nowTitleNoneGo.SetActiveEx(false);

				nowTitleLabel.SetTextEx(curTitle.TitleConf.Name);
				nowTitleNameLabel.SetLocalTextEx(curTitle.TitleConf.desc);
				nowTitlePropLabel.SetTextEx(AttributesTool.FormatCommonAttrSetPackDesc(curTitle.TitleConf.attrs, false, " ", 1));

				// Unobtained or expired titles show no time. An obtained timed title is first
				// re-checked against now, which can flip it to expired; otherwise it shows
				// ExpireTime - now. An untimed title shows the permanent text.
				if (curTitle.ObtainStatus == TitleStatus.TITLE_UNOBTAINED)
				{
					nowExpireTitle.SetActiveEx(false);
					nowTitleTimeLabel.SetTextEx("");
				}
				else if (curTitle.ObtainStatus == TitleStatus.TITLE_OBTAINED_BUT_EXPIRED)
				{
					nowExpireTitle.SetActiveEx(false);
					nowTitleTimeLabel.SetTextEx("");
				}
				else
				{
                    if (curTitle.TitleConf.expired)
                    {
						long now = Bean<TimeMan>.Instance.Now;
						curTitle.UpdateStatus(now);
						if (curTitle.ObtainStatus == TitleStatus.TITLE_OBTAINED)
                        {
							nowExpireTitle.SetActiveEx(true);
							nowTitleTimeLabel.SetTextEx(TimeUtil.FormatTimeSpanDetailSecondSignificant(curTitle.ExpireTime - now));
						}
						else
                        {
							nowExpireTitle.SetActiveEx(false);
							nowTitleTimeLabel.SetTextEx("");
						}
					}
					else
					{
						nowExpireTitle.SetActiveEx(true);
						nowTitleTimeLabel.SetLocalTextEx("ui.title.expire.forever");
					}
				}
			}
			else
			{
				nowTitleGo.SetActiveEx(false);
				nowTitleNoneGo.SetActiveEx(true);
			}
		}
				
		private void OnClickTabListItem(CALTAVIA.Unity.ListEvent evt)
		{
			var info = evt.ObjectParam as ConfTitleTab;
			// A non-tab item or the already selected tab is ignored. Otherwise TitleMan stores the
			// choice, the tab rows re-bind to show it, and the title list is rebuilt for that tab.
			if (info == null || info.id == titleMan.BackTitleUITabId) return;
			titleMan.SetBackTitleUITabId(info.id);
			UpdateTabList();
			RefreshTitleList();
		}

		protected override Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
		{
			// Fly labels aimed at TitleAttribute start from the equipped title's property label;
			// any other position gets the world origin.
			if (pos == LabelPosition.TitleAttribute) return nowTitlePropLabel.cachedTransform.position;
			else return Vector3.zero;
		}

		private void OnTitlePutOn()
		{
			DataTitle curTitle = titleMan.EquipedTitle;
			if (curTitle != null)
			{
				// Pending fly labels are dropped first. The activation text and, when configured,
				// the attribute lines are then queued and played together.
				ClearAllFlyLabelAnimations();
				AddFlyLabel(Locale.L("ui.fly.title.actived", curTitle.TitleConf.Name), LabelType.Title, LabelPosition.None);
				if (curTitle.TitleConf.attrs != null)
				{
					AddAttrLabels(curTitle.TitleConf.attrs, "ui.fly.title.attrs", LabelPosition.TitleAttribute);
				}
				PlayFlyLabelAnimations();
			}
		}

		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdTitleMain)
			{
			}
		}

		public class CmdCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdCommonCurrency() : base(CmdID.CmdTitleCurrency)
			{
			}
		}

		/// <summary>
		/// Finds the first row whose title is obtained but not equipped, skipping rows with no
		/// bound item or button. It scrolls to that row and returns its put-on button, or returns
		/// null when nothing qualifies.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickFirstTitlePutOnButton")
			{
				var provider = uiTitleList.GetData() as CALTAVIA.Unity.ListProvider;
				if (provider != null)
				{
					int i = 0;
					int count = provider.Count;
					while (i < count)
					{
						var info = provider[i] as DataTitle;
						if (info != null && info.ObtainStatus == TitleStatus.TITLE_OBTAINED)
						{
							if (info.TitleId != titleMan.EquipedTitleId)
							{
								var item = uiTitleList.ItemAt(i) as GUITitleListItem;
								if (item != null && item.btnPutOn != null)
								{
									uiTitleList.ScrollToIndex(i);
									return item.btnPutOn;
								}
							}
						}
						i++;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Runs the same search as GetButton, but presses put-on on the first matching row and
		/// stops.
		/// </summary>
		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickFirstTitlePutOnButton")
			{
				var provider = uiTitleList.GetData() as CALTAVIA.Unity.ListProvider;
				if (provider != null)
				{
					int i = 0;
					int count = provider.Count;
					while (i < count)
					{
						var info = provider[i] as DataTitle;
						if (info != null && info.ObtainStatus == TitleStatus.TITLE_OBTAINED)
						{
							if (info.TitleId != titleMan.EquipedTitleId)
							{
								var item = uiTitleList.ItemAt(i) as GUITitleListItem;
								if (item != null)
								{
									item.OnBtnPutOn();
									break;
								}
							}
						}
						i++;
					}
				}
			}
		}
	}
}
