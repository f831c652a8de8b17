/*
 * Shows a tooltip window whose content depends on the concrete type of its tip command, building
 * it from a stack of parts and closing on an outside click or drag. OnRefresh resets every part,
 * dispatches to one Refresh method per command type, and each of those appends parts to
 * tipPartList in display order. RefreshTipLayout then stacks the listed parts downward and sizes
 * root to fit. Separator, info title and info detail rows come from object pools and go back to
 * them on the next reset; header, description and icon parts are single scene objects that are
 * only hidden and shown. While visible, a per-second tick rewrites the header for transformation
 * and spirit or stamina tips.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
	public class GUITip : CALTAVIA.Unity.GUIWindow
	{
		#region properties

		/// <summary>
		/// Every refresh and tick path reads this and casts it to the concrete tip command it
		/// expects, so an unexpected type gives null there.
		/// </summary>
		private CmdTip Command
		{
			get  { return GetCmd<CmdTip>(); }
		}

		#endregion

		#region tip data parts

		public  UIWidget 		root;

		public	GameObject		headPart1;
		public	GameObject		headPart2;
		public	GameObject		headPart3;
		public	GameObject		descPart;
		public	GameObject		separatorPartGo;
		public	GameObject		rightPart;
		public	GameObject		infoTitlePartGo;
		public	GameObject		infoDetailsPartGo;
		public	GameObject		oneLineIconsPart;
		public	GameObject		twoLineIconsPart;

		private GameObjectPool		separatorGoPool;
		private GameObjectPool		infoTitleGoPool;
		private GameObjectPool		infoDetailsGoPool;

		private UITipButtonPart		uiRightButtonPart;
		private UITipHeaderPart		uiHeadPart1;
		private UITipHeaderPart		uiHeadPart2;
		private UITipHeaderPart		uiHeadPart3;
		private UITipDescPart		uiDescPart;
		private UITipIconsPart		uiOneLineIconsPart;
		private UITipIconsPart		uiTwoLineIconsPart;

		private List<UITipPartBase>	tipPartList = new List<UITipPartBase>();	//所有显示的Parts列表

		#endregion

		/// <summary>
		/// 系统自动调用
		/// </summary>
		private bool started = false;

		/// <summary>
		/// Also called from OnShow and OnRefresh, so the parts are initialized before first use
		/// whichever runs first; the started flag makes the work happen once.
		/// </summary>
		protected void Start()
		{
			if(started) return;
			started = true;

			InitTipParts();
		}
					
		/// <summary>
		/// Subscribed on every show and removed on hide or close; removing a handler that is not
		/// subscribed is a no-op in C#, so the double removal through HideCommonTip and OnHide does
		/// no harm.
		/// </summary>
		private void AddEventHandler()
		{
			UICamera.onClick += OnClick;
			UICamera.onDragStart += OnDragStart;

			Bean<TimeMan>.Instance.SecondTickEvent += OnSecondEvent;
		}

		private void DelEventHandler()
		{
			UICamera.onClick -= OnClick;
			UICamera.onDragStart -= OnDragStart;

			Bean<TimeMan>.Instance.SecondTickEvent -= OnSecondEvent;
		}

		protected override void OnShow ()
		{
			Start ();
			base.OnShow();
            AddEventHandler ();

            // The tutorial check is delayed by 0.1, the same value as the fade-in duration in
            // PlayAnimation.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
				Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelTipShow");
			});
        }

		protected override void OnHide ()
		{
            DelEventHandler ();
		}

        protected override CALTAVIA.Unity.AnimationBase PlayAnimation(CALTAVIA.Unity.UIViewAnimation anim, Vector3 startPos)
		{
            // A positive value fades in, a negative one fades out, and zero returns null, meaning
            // no animation.
            if (anim > 0)
                return CALTAVIA.Unity.FadeAnimation.FadeIn(CacheGameObject, 0.1f, 0);
            else if (anim < 0)
                return CALTAVIA.Unity.FadeAnimation.FadeOut(CacheGameObject, 0.1f, 0);
            return null;
        }

        protected override void OnRefresh()
        {
			// Start runs first so the pools and cached parts exist before RefreshTipDetails resets
			// them; the position is set last because it depends on the root height computed by the
			// layout.
			Start ();
            base.OnRefresh ();

			RefreshTipDetails();
			UITipTool.RefreshTipPosition(Command, root);
        }

        /// <summary>
        /// Any click goes through HideCommonTip, so the tip closes unless the click lands on root
        /// itself.
        /// </summary>
        private void OnClick(GameObject go)
        {
            HideCommonTip (go);
        }

        private void OnDragStart(GameObject go)
        {
			var cmd = Command;

			// A null command or disableDragHide set keeps the tip open while something is dragged.
			if(cmd!=null && !cmd.disableDragHide)
				HideCommonTip(go);
        }

		private void HideCommonTip(GameObject go)
		{
			// With root null every click or drag closes the tip; otherwise only input on root's
			// own GameObject keeps it open.
			if (root == null || root.gameObject != go)
			{
				DelEventHandler();
				Finish();
			}
		}

		private void OnSecondEvent()
		{
			OnSecondUpdateTipDetails();
		}

		#region Data Part Refresh

		private void RefreshTipDetails()
		{
			var command = Command;

			if(command==null) return;

			// rightPart is activated each time, and ResetTipParts clears its previous buttons, so
			// only the transformation tip ends up with a button.
			rightPart.SetActiveEx(true);
			ResetTipParts();

			// The is checks run in order and the first match wins, so a command class derived from
			// another listed class must come before its base. Types with an empty body add no
			// parts, and the layout then gives root a height of zero.
			if	(command is CmdTipCurrency)				RefreshTipDetailsCurrency();
			else if(command is CmdTipSystemIcon)		RefreshTipDetailsSystemIcon();
			else if(command is CmdTipSkill)				RefreshTipDetailsSkill();
			else if(command is CmdTipMagicStone)		{}
			else if(command is CmdTipMagicStoneEnergy)	{}
			else if(command is CmdTipBonuses)			RefreshTipDetailsBonuses();
			else if(command is CmdTipTitle)				RefreshTipDetailsTitle();
			else if(command is CmdTipGalleryItem)		RefreshTipDetailsGalleryItem();
			else if(command is CmdTipMagic)				{}
			else if(command is CmdTipEidolonInfo) 		RefreshTipDetailsEidolonInfo();
			else if(command is CmdTipEidolonSkill)		RefreshTipDetailsEidolonSkill();
			else if(command is CmdTipItem)				RefreshTipDetailItem();
			else if(command is CmdTipHero)				RefreshTipDetailHero();
			else if(command is CmdTipEquipment)			RefreshTipDetailEquipment();
			else if(command is CmdTipTransformation)	RefreshTipTransformation();
			else if(command is CmdTipCommon)			RefreshTipDetailCommon();
			else if(command is CmdTipFarmSkill)			RefreshTipFarmSkill();

			RefreshTipLayout();
		}

		private void OnSecondUpdateTipDetails()
		{
			// Only transformation tips and spirit or stamina currency tips change over time, so
			// other commands skip the per-second update.
			if(Command is CmdTipTransformation)
				OnSecondUpdateTipTransformation();

			if(Command is CmdTipCurrency)
			{
				CmdTipCurrency cmdCurrency = Command as CmdTipCurrency;
				if(EGoodsType.GOODS_SPIRIT == cmdCurrency.currencyType || EGoodsType.GOODS_STAMINA == cmdCurrency.currencyType)
					OnSecondUpdateTipCurrency();
			}
		}

		private void RefreshTipDetailsCurrency(EGoodsType type, string count)
		{
			var conf = Bean<CurrencyMan>.Instance.GetCurrencyConfig(type, true);

			// Spirit and stamina ignore the passed count and show the computed current/max and
			// recovery text, which OnSecondUpdateTipCurrency later rewrites each second.
			switch(type)
			{
			case EGoodsType.GOODS_SPIRIT:
			case EGoodsType.GOODS_STAMINA:
				string spiritInfo = GetSpiritOrStaminaInfo();

                AddTipHeadPart1(conf, Locale.L(conf.name), spiritInfo);
				break;
			default:
				AddTipHeadPart1(conf, Locale.L(conf.name), count);
				break;
			}

			AddTipSeparatorPart();

			AddTipDescPart(Locale.L(conf.desc1));
		}

		private void RefreshTipDetailsSystemIcon(SystemIconType type, string count, string name, string desc)
		{
			AddTipHeadPart1(Config.systemicons[type], Locale.L(name), count);

			AddTipSeparatorPart();

			AddTipDescPart(Locale.L(desc));
		}

		private void RefreshTipDetailsCurrency()
		{
			var cmd = Command as CmdTipCurrency;
			if(cmd==null) return;

			RefreshTipDetailsCurrency(cmd.currencyType, cmd.count);
		}

		private void RefreshTipDetailsSystemIcon()
		{
			var cmd = Command as CmdTipSystemIcon;
			if(cmd==null) return;

			// Only ICON_FACTION_FUNDS has keys here; any other icon type leaves the tip with no
			// parts.
			switch(cmd.iconType)
			{
				case SystemIconType.ICON_FACTION_FUNDS:
					RefreshTipDetailsSystemIcon(cmd.iconType, cmd.count, "ui.tip.topbar.currency.faction.funds.name", "ui.tip.topbar.currency.faction.funds.desc");
					break;
			}
		}

		private void RefreshTipDetailsSkill()
		{
			var cmd = Command as CmdTipSkill;
			if(cmd==null) return;

			ConfSkill skillConf = cmd.SkillConf;
			// Skill headers pass the lock flag and isSkill=true; the single separator after the
			// header divides it from whichever sections follow.
			AddTipHeadPart1(skillConf.icon_path, skillConf.Name, cmd.SkillIntro, cmd.IsSkillLocked, true);

			AddTipSeparatorPart();

			string skillNormalDescription = cmd.SkillNormalDescription;
			if(!string.IsNullOrEmpty(skillNormalDescription))
				AddTipInfoDetailsPart(skillNormalDescription);

			string skillExtraAttrDescription = cmd.SkillExtraAttrDescription;
			if(!string.IsNullOrEmpty(skillExtraAttrDescription))
			{
				// The extra-attribute text gets its own separator only when the normal description
				// sits above it; otherwise the header separator already divides them.
				if(!string.IsNullOrEmpty(skillNormalDescription))
					AddTipSeparatorPart();

				AddTipInfoDetailsPart(skillExtraAttrDescription);
			}

			// 宿命技能描述
			if(cmd.ShowSkillDestinyDescription)
			{
				string skillDestinyDescription = cmd.SkillDestinyDescription;

				if(!string.IsNullOrEmpty(skillDestinyDescription))
				{
					// Destiny, captain and super weapon texts are still shown when inactive, but
					// gray instead of white.
					Color color = cmd.destinyActived ? Color.white : Color.gray;
					AddTipSeparatorPart();
					AddTipInfoDetailsPart(skillDestinyDescription, color);
				}
			}

			// 队长效果技能描述
			string skillCaptainEffectDescription = cmd.SkillCaptainEffectDescription;
			if (!string.IsNullOrEmpty (skillCaptainEffectDescription) && cmd.IsCaptainEffectVisible) {
				Color color = cmd.IsCaptainEffectActive ? Color.white : Color.gray;
				AddTipSeparatorPart ();
				AddTipInfoDetailsPart (skillCaptainEffectDescription, color);

			}

			var superWeaponDescription = cmd.SkillSuperWeaponDescription;
			if(!string.IsNullOrEmpty(superWeaponDescription))
			{
				Color color = cmd.IsSuperWeaponSkillActive ? Color.white : Color.gray;
				AddTipSeparatorPart();
				AddTipInfoDetailsPart(superWeaponDescription, color);
			}
		}

		private void RefreshTipDetailsBonuses()
		{
			var cmd = Command as CmdTipBonuses;
			if (cmd == null)
				return;

			// Separators are added only before sections that are present, so an empty desc and
			// null bonuses leave just the header.
			AddTipHeadPart1(cmd.icon, cmd.name, cmd.info);
			if (!string.IsNullOrEmpty(cmd.desc))
			{
				AddTipSeparatorPart();
				AddTipDescPart(cmd.desc);
			}

			if(cmd.bonuses != null)
			{
				AddTipSeparatorPart();
				AddTipInfoTitlePart(cmd.title);
				// Fewer than five bonuses use the one-line icon part: 4 bonuses give true and
				// oneLineIconsPart, while 5 or more give false and twoLineIconsPart.
				AddTipIconsPart(cmd.bonuses.Length<5, cmd.bonuses);
			}
		}

		private void RefreshTipDetailsTitle()
		{
			var cmd = Command as CmdTipTitle;
			if(cmd==null || cmd.conf == null) return;

			RefreshTitlePartsByConf(cmd.conf);
		}

		private void RefreshTipDetailsGalleryItem()
		{
			var cmd = Command as CmdTipGalleryItem;
			if(cmd==null || cmd.conf == null) return;

			RefreshGalleryItemPartsByConf(cmd.conf);
		}

        private void RefreshTipFarmSkill()
        {
            var cmd = Command as CmdTipFarmSkill;
            if(cmd==null || cmd.conf == null) return;

            RefreshFarmSkillPartsByConf(cmd.conf);
        }
        private void RefreshFarmSkillPartsByConf(ConfFarmArea.ConfFarmAssistant conf)
        {
            AddTipHeadPart1(conf, Locale.L(conf.name), Locale.L(conf.desc));

            AddTipSeparatorPart();
        }

		/// <summary>
		/// Reached both from title tips and from virtual title items through
		/// InterceptForSpecialVirtualTip, so both look the same. Two info detail rows follow, each
		/// after a separator.
		/// </summary>
		private void RefreshTitlePartsByConf(ConfTitle conf)
		{
            AddTipHeadPart1(conf, conf.Name, TitleTool.FormatTitleTipInfo(conf));
			AddTipSeparatorPart();
            AddTipInfoDetailsPart(TitleTool.FormatTitleTipAttrsDetatil(conf));
			AddTipSeparatorPart();
            AddTipInfoDetailsPart(TitleTool.FormatTitleTipExtraDetail(conf));
		}

		private void RefreshGalleryItemPartsByConf(ConfGalleryItem conf)
		{
			AddTipHeadPart1(conf, conf.Name, conf.Desc);
			AddTipSeparatorPart();
		}

		private void RefreshTipDetailsEidolonInfo()
		{
			var cmd = Command as CmdTipEidolonInfo;
			if(cmd==null) return;

			DataEidolon eidolon = cmd.Eidolon;
			if(eidolon == null || eidolon.Conf == null)
				return;

			ConfSkill skillConf = Config.Get<ConfSkill>(eidolon.Conf.summon_skill_id);
			if(skillConf == null)
				return;

			// Eidolon tips show the summon skill, found through the eidolon config's
			// summon_skill_id, with an empty info line, no lock, and isSkill=true.
			AddTipHeadPart1(skillConf.icon_path, skillConf.Name, string.Empty, false, true);

			AddTipSeparatorPart();

            AddTipDescPart(skillConf.Description);
		}

		private void RefreshTipDetailsEidolonSkill()
		{
			var cmd = Command as CmdTipEidolonSkill;
			ConfSkill skillConf = Config.Get<ConfSkill>(cmd.SkillId);
			if(skillConf == null)
				return;

			AddTipHeadPart1(skillConf.icon_path, skillConf.Name, string.Empty, false, true);

			AddTipSeparatorPart();

			AddTipDescPart(skillConf.Description);
		}

		private void RefreshTipDetailItem()
		{
			var cmd = Command as CmdTipItem;
			if(cmd==null) return;

			// Virtual items that grant a title are drawn as a title tip and stop here; every other
			// item falls through to the plain item layout.
			if(InterceptForSpecialVirtualTip(cmd.conf))
				return;
			
			var conf = cmd.conf;

			// An empty count leaves the label null, so the header shows no count text.
			string countLabel = null;
			if(!cmd.count.IsNullOrEmpty())
				countLabel = cmd.count.ToString();

			AddTipHeadPart1(conf, conf.NameWithColor, countLabel);
			AddTipSeparatorPart();

			AddTipDescPart(Locale.L(conf.desc1));
		}

		/// <summary>
		/// Returns true only when the item is virtual, its goods type is GOODS_TITLE and the title
		/// config exists; it has already added the title parts in that case.
		/// </summary>
		private bool InterceptForSpecialVirtualTip(ConfItem conf)
		{
			if (conf != null && conf.type == ConfItem.Type.ITEM_TYPE_VIRTUAL)
			{
				var virtualItemConf = conf as ConfItemVirtual;
				if (virtualItemConf != null && virtualItemConf.goods_type == EGoodsType.GOODS_TITLE)
				{
					var titleConf = Config.Get<ConfTitle>(virtualItemConf.goods_id, warn: true);
					if (titleConf != null)
					{
						RefreshTitlePartsByConf(titleConf);
						return true;
					}
				}
			}

			return false;
		}

		private void RefreshTipDetailHero()
		{
			var cmd = Command as CmdTipHero;
			if(cmd==null) return;
			
			var conf = cmd.conf;

			AddTipHeadPart1(conf, conf.NameWithColor, null);

			// The check is on desc1 but the text shown is Description1; when desc1 is null the tip
			// has only the header.
			if(conf.desc1 != null)
			{
				AddTipSeparatorPart();
				AddTipDescPart(conf.Description1);
			}
		}

		private void RefreshTipDetailCommon()
		{
			var cmd = Command as CmdTipCommon;
			if(cmd==null) return;

			AddTipHeadPart1(cmd.iconPath, cmd.name, cmd.info);
			AddTipSeparatorPart();

			AddTipDescPart(cmd.desc);
		}

		private void RefreshTipDetailEquipment()
		{
			var cmd = Command as CmdTipEquipment;
			if(cmd==null) return;
			
			var conf = cmd.conf;

            AddTipHeadPart1(conf, conf.NameWithColor, Locale.L(conf.desc2));
			
			AddTipSeparatorPart();

            AddTipDescPart(Locale.L(conf.desc1));
		}

		private void RefreshTipTransformation()
		{
			var cmd = Command as CmdTipTransformation;
			if (cmd == null) return;

			AddTipHeadPart1(cmd.iconPath, cmd.name, cmd.info);

			AddTipSeparatorPart();

			AddTipDescPart(cmd.desc);

			// The button ends the transformation and closes the tip in one step.
			AddTipButtonPart(Locale.L("ui.tip.transformation.btn"), () =>
			{
				Bean<PlayerTransformationMan>.Instance.StopTransformation();
				Finish();
			});
		}

		private void OnSecondUpdateTipTransformation()
		{
			var cmd = Command as CmdTipTransformation;
			if(cmd == null)	return;

			// Each second the header info shows the remaining transform time in H:M:S; once the
			// transformation has ended the tip closes itself.
			if (Bean<PlayerTransformationMan>.Instance.IsInTransformation())
			{
				UpdateTipHeadPar1(cmd.iconPath, cmd.name, Locale.L("ui.tip.transformation.info", TimeUtil.ConvertSecondToHMS(Bean<PlayerTransformationMan>.Instance.TransformLeftTime())));
			}
			else
			{
				Finish();
			}
		}

		/// <summary>
		/// Rewrites the existing header in place, with no new part and no layout pass, so the tip
		/// keeps its size while the text updates.
		/// </summary>
		private void OnSecondUpdateTipCurrency()
		{
			string spiritInfo = GetSpiritOrStaminaInfo();

			CmdTipCurrency cmdCurrency = Command as CmdTipCurrency;
			var conf = Bean<CurrencyMan>.Instance.GetCurrencyConfig(cmdCurrency.currencyType, true);
			UpdateTipHeadPar1(conf, Locale.L(conf.name), spiritInfo);
		}

		/// <summary>
		/// 精力体力信息。
		/// X/Y (A ...)
		/// B 直到Y现有实力/体力回复满
		/// </summary>
		/// <returns>The spirit or stamina info.</returns>
		private string GetSpiritOrStaminaInfo ()
		{
			CmdTipCurrency cmdCurrency = Command as CmdTipCurrency;

			DataRoleRun playerRole = Bean<RoleMan>.Instance.GetRole();

			long now = Bean<TimeMan>.Instance.Now;

			// The defaults apply only to other currency types, for which no case matches and the
			// empty tips2 is returned.
			int currentValue = 0;
			int maxValue = int.MaxValue;

			string tips1 = "";
			string tips2 = "";
			//根据当前精力和体力，调整回复满剩余时间描述
			switch (cmdCurrency.currencyType) {
			case EGoodsType.GOODS_SPIRIT:

				currentValue = Bean<RoleMan>.Instance.GetSpirit ();
				maxValue = playerRole.LevelConf.spirit_max;
				tips1 = currentValue < maxValue ? Locale.L ("ui.spirit.recovery", TimeUtil.FormatTimeSpanDetailByMS (playerRole.nextUpdateSpiritTime - now)) : Locale.L ("ui.spirit.full");
				// The first line is current/max followed by either the time to the next point or
				// the full text. For example 90/100 gives "90/100 (recovery text)" and a line
				// break, and the full-recovery label and time from FormatFullTime are appended
				// after it.
				tips1 = string.Format ("{0}/{1} ({2})\n", currentValue, maxValue, tips1);
				tips2 = tips1 + Locale.L ("ui.quickbuysupplement.spirit.recoverfull") + FormatFullTime (maxValue, currentValue, Config.roleconst.spirit_recover_elapse, playerRole.lastUpdateSpiritTime);
				break;
			case EGoodsType.GOODS_STAMINA:

				currentValue = Bean<RoleMan>.Instance.GetStamina ();
				maxValue = playerRole.LevelConf.stamina_max;
				tips1 = currentValue < maxValue ? Locale.L ("ui.spirit.recovery", TimeUtil.FormatTimeSpanDetailByMS (playerRole.nextUpdateStaminaTime - now)) : Locale.L ("ui.spirit.full");
				tips1 = string.Format ("{0}/{1} ({2})\n", currentValue, maxValue, tips1);
				tips2 = tips1 + Locale.L ("ui.quickbuysupplement.stamina.recoverfull") + FormatFullTime (maxValue, currentValue, Config.roleconst.stamina_recover_elapse, playerRole.lastUpdateStaminaTime);
				break;
			}

			return tips2;
		}

		/// <summary>
		/// Estimates when the value will be full as lastUpdateTime plus the missing points times
		/// the per-point elapse, then picks a format by how many days ahead that is.
		/// </summary>
		private string FormatFullTime (int max, int current, float elapse, long lastUpdateTime)
		{
			if(current >= max) 
				return Locale.L("ui.spirit.full");

			// 今天还是明天
			long endTime = (long)(lastUpdateTime + (max - current) * elapse);
			long beginningOfToday = Bean<TimeMan>.Instance.BeginningOfDay (Bean<TimeMan>.Instance.Now);
			long beginningOfFullDay = Bean<TimeMan>.Instance.BeginningOfDay (endTime);
			// Both values are snapped to the start of their day before being divided by 86400, so
			// the result counts calendar days between today and the full day rather than elapsed
			// time.
			long passedDay = (beginningOfFullDay - beginningOfToday) / 86400;
			if (passedDay == 0) {
				return Locale.L ("ui.spirit.today") + Bean<TimeMan>.Instance.ServerTime (endTime, "HH:mm");
            }else if(passedDay == 1){
                return Locale.L("ui.spirit.tomorrow") + Bean<TimeMan>.Instance.ServerTime(endTime, "HH:mm");
            }

			// Two or more days ahead, or a negative difference, falls back to showing the month
			// and day as well as the time.
			return Bean<TimeMan>.Instance.ServerTime (endTime, "MM-dd HH:mm");
			
		}
		#endregion

		#region tip part operators

		/// <summary>
		/// 初始化tip相关操作，缓存相关的Part，避免在使用的时候，新增设置active操作，引起代码检测时内存占用升高
		/// </summary>
		private void InitTipParts()
		{
			// 添加分割线对象池
			if(separatorPartGo!=null) 
				separatorGoPool = new GameObjectPool(separatorPartGo);
			// The templates stay hidden; only copies taken from the pools are displayed.
			separatorPartGo.SetActiveEx(false);

			// 添加信息标题对象池
			if(infoTitlePartGo!=null) 
				infoTitleGoPool = new GameObjectPool(infoTitlePartGo);
			infoTitlePartGo.SetActiveEx(false);

			// 添加信息详细信息对象池
			if(infoDetailsPartGo!=null) 
				infoDetailsGoPool = new GameObjectPool(infoDetailsPartGo);
			infoDetailsPartGo.SetActiveEx(false);

			// 获取右按钮组件
			uiRightButtonPart = rightPart.GetComponentEx<UITipButtonPart>(); 

			// 预先获取头部1
			uiHeadPart1 = headPart1.GetComponentEx<UITipHeaderPart>();

			// 预先获取头部2
			uiHeadPart2 = headPart2.GetComponentEx<UITipHeaderPart>();

			// 预先获取头部3
			uiHeadPart3 = headPart3.GetComponentEx<UITipHeaderPart>();

			// 预先获取详细描述
			uiDescPart = descPart.GetComponentEx<UITipDescPart>();

			// 预先获取icons信息
			uiOneLineIconsPart = oneLineIconsPart.GetComponentEx<UITipIconsPart>();
			uiTwoLineIconsPart = twoLineIconsPart.GetComponentEx<UITipIconsPart>();

		}

		/// <summary>
		/// 关闭当前部件显示（不采用destory，避免生成、销毁导致的反复内存申请（new和free导致的 内存抖动 Memory Jitter））
		/// </summary>
		private void ResetTipParts()
		{
			// Pooled rows are returned before the fixed parts are hidden; the fixed parts are only
			// hidden, not destroyed, and are shown again by their Add methods.
			ResetTipPartList();
			ResetTipButtonParts();

			uiHeadPart1.SetActiveEx(false);
			uiHeadPart2.SetActiveEx(false);
			uiHeadPart3.SetActiveEx(false);
			uiDescPart.SetActiveEx(false);
			uiOneLineIconsPart.SetActiveEx(false);
			uiTwoLineIconsPart.SetActiveEx(false);
		}

		private void ResetTipButtonParts()
		{
			if(uiRightButtonPart != null)
				uiRightButtonPart.ResetAll();
		}

		/// <summary>
		/// 释放内存
		/// </summary>
		private void ResetTipPartList()
		{
			// Walks the list backward and sends each pooled row back to the pool that matches its
			// PartType; header, description and icon parts need no release and are only removed
			// from the list.
			int count = tipPartList.Count;
			for(int i=count-1; i>=0; i--)
			{
				if(tipPartList[i]!=null)
				{
					if(tipPartList[i].PartType == TipPartType.SEPARATOR)
						separatorGoPool.Dealloc((tipPartList[i] as UITipSeparatorPart).gameObject);
					else if(tipPartList[i].PartType == TipPartType.INFOTITLE)
						infoTitleGoPool.Dealloc((tipPartList[i] as UITipInfoTitlePart).gameObject);
					else if(tipPartList[i].PartType == TipPartType.INFODETAILS)
						infoDetailsGoPool.Dealloc((tipPartList[i] as UITipInfoDetailsPart).gameObject);

					tipPartList[i] = null;
				}
			}

			tipPartList.Clear();
		}
		
		/// <summary>
		/// 添加TipHead部分
		/// </summary>
		private void AddTipHeadPart(GameObject _headpart, object _data, string _name, string _info, bool showIconLock, bool isSkill = false)
		{
			// The order of Add calls is the on-screen order, because RefreshTipLayout stacks
			// tipPartList from first to last.
			if(root == null || _headpart == null)
				return;

			var part = _headpart.GetComponentEx<UITipHeaderPart>();
			if(part!=null)
			{
				part.OnRefresh(_data, _name, _info, showIconLock, isSkill);

				tipPartList.Add(part);

				part.SetActiveEx(true);
			}
		}

		private void AddTipHeadPart1(object _data, string _name, string _info, bool showIconLock = false, bool isSkill = false)
		{
			AddTipHeadPart(headPart1, _data, _name, _info, showIconLock, isSkill);
		}

		private void UpdateTipHeadPar1(object _data, string _name, string _info, bool showIconLock = false, bool isSkill = false)
		{
			// Unlike AddTipHeadPart this does not append to tipPartList, so calling it on an
			// already laid-out tip does not add a duplicate entry.
			var part = headPart1.GetComponentEx<UITipHeaderPart>();
			if(part!=null)
			{
				part.OnRefresh(_data, _name, _info, showIconLock, isSkill);

				part.SetActiveEx(true);
			}
		}

		private void AddTipHeadPart2(string _name, string _info)
		{
			AddTipHeadPart(headPart2, null, _name, _info, false);
		}

		private void AddTipHeadPart3(object _data)
		{
			AddTipHeadPart(headPart3, _data, null, null, false);
		}

		/// <summary>
		/// 添加分割线
		/// </summary>
		private void AddTipSeparatorPart()
		{
			if(root == null)
				return;

			// Each separator is a fresh pooled copy parented under root, so one tip can hold
			// several; ResetTipPartList returns them all.
			var go = separatorGoPool.Alloc();
			if(go!=null)
			{
				var part = go.GetComponentEx<UITipSeparatorPart>();
				if(part!=null)					
				{
					tipPartList.Add(part);

					OUTools.AddChild(root.gameObject, go);
					
					go.SetActive(true);
				}
			}
		}

		/// <summary>
		/// 添加描述
		/// </summary>
		private void AddTipDescPart(string desc)
		{
			if(root == null || descPart == null)
				return;

			// There is one description object, so calling this twice in one refresh refreshes the
			// same part again and lists it twice.
			var part = descPart.GetComponentEx<UITipDescPart>();
			if(part!=null)
			{
				part.OnRefresh(desc);

				tipPartList.Add(part);

				part.SetActiveEx(true);
			}
		}

		/// <summary>
		/// 添加信息标题部分
		/// </summary>
		/// <param name="title">Title.</param>
		private void AddTipInfoTitlePart(string title)
		{
			if(root == null)
				return;
			
			var go = infoTitleGoPool.Alloc();
			if(go!=null)
			{
				var part = go.GetComponentEx<UITipInfoTitlePart>();
				if(part!=null)					
				{
					part.OnRefresh(title);

					tipPartList.Add(part);

					OUTools.AddChild(root.gameObject, go);
					
					go.SetActive(true);
				}
			}
		}

		/// <summary>
		/// 添加信息详细信息显示部分
		/// </summary>
		/// <param name="detail">Detail.</param>
		private void AddTipInfoDetailsPart(string detail)
		{
			// Plain details are white; callers that pass a color use gray for inactive sections.
			AddTipInfoDetailsPart(detail, Color.white);
		}

		private void AddTipInfoDetailsPart(string detail, Color color)
		{
			if(root == null)
				return;
			
			var go = infoDetailsGoPool.Alloc();
			var part = go!=null ? go.GetComponentEx<UITipInfoDetailsPart>() : null;
			if(part!=null)					
			{
				part.OnRefresh(detail, color);
				
				tipPartList.Add(part);
				
				OUTools.AddChild(root.gameObject, go);
				
				go.SetActive(true);
			}
		}

		/// <summary>
		/// 添加图标和数量显示部分
		/// </summary>
		/// <param name="isOneLine">是否显示一行 true 一行显示5个小图标，false 一行显示七个小图标</param>
		/// <param name="bonuses">Bonuses.</param>
		private void AddTipIconsPart(bool isOneLine, ConfBonus[] bonuses)
		{
			if(root == null) 
				return;

			if(oneLineIconsPart == null || twoLineIconsPart == null)
				return;

			// Both icon parts must be assigned even though only one is used, since a missing one
			// stops either from showing.
			var part = (isOneLine ? oneLineIconsPart : twoLineIconsPart).GetComponentEx<UITipIconsPart>();
			if(part!=null)
			{
				part.OnRefresh(bonuses);

				tipPartList.Add(part);

				part.SetActiveEx(true);
			}
		}

		private void RefreshTipLayout()
		{
			float totalHeight = 0f;

			// Offsets grow negative so each part sits below the previous one. For heights 40, 2
			// and 60 the offsets are 0, -40 and -42, the total is -102, and multiplying by -1
			// gives a root height of 102.
			int multiplier = -1;
			int count = tipPartList.Count;
			for(int i=0; i<count; i++)
			{
                // Parts that do not implement IDynamicLayout are skipped and neither move nor add
                // height.
                var part = tipPartList[i].GetComponent(typeof(CALTAVIA.Unity.IDynamicLayout)) as CALTAVIA.Unity.IDynamicLayout;
                if (part == null)
                    continue;
                
                part.SetVerticalOffset(totalHeight);
                totalHeight += (multiplier * part.GetHeight());
			}

            if (root != null)
                root.height = (int)(multiplier * totalHeight);
		}

		/// <summary>
		/// 添加底部的交互按钮
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="buttonAction">Button action.</param>
		private void AddTipButtonPart(string name, System.Action buttonAction)
		{
			// Buttons collect on the right part until ResetTipButtonParts clears them at the next
			// refresh.
			if(uiRightButtonPart != null)
				uiRightButtonPart.AddButton(name, buttonAction);
		}

		#endregion

		#region interface implement
		/// <summary>
		/// Tutorial aliases map to button slots: ClickButtonOne is index 0 and ClickButtonTwo is
		/// index 1; a missing button or unknown alias returns null.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			if(buttonAlias == "ClickButtonOne")
			{
				if(uiRightButtonPart != null 
				   && uiRightButtonPart.buttons != null 
				   && uiRightButtonPart.buttons.Length > 0
				   && uiRightButtonPart.buttons[0] != null)
					return uiRightButtonPart.buttons[0].gameObject;
			}
			else if(buttonAlias == "ClickButtonTwo")
			{
				if(uiRightButtonPart != null 
				   && uiRightButtonPart.buttons != null 
				   && uiRightButtonPart.buttons.Length > 1
				   && uiRightButtonPart.buttons[1] != null)
					return uiRightButtonPart.buttons[1].gameObject;
			}

			return null;
		}

		/// <summary>
		/// Uses the same alias-to-index mapping as GetButton, but leaves the index check to the
		/// button part.
		/// </summary>
		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if(buttonAlias == "ClickButtonOne")
			{
				if(uiRightButtonPart != null)
					uiRightButtonPart.TutorialClickButton(0);
			}
			else if(buttonAlias == "ClickButtonTwo")
			{
				if(uiRightButtonPart != null)
					uiRightButtonPart.TutorialClickButton(1);
			}
		}

		#endregion
	}
}
