/*
 * Shows the local role's profile: level, name, id, experience, faction, fight power, VIP, spirit
 * and stamina with recovery times, a list of currencies taken from config, and patch download
 * progress with pause and resume. OnInit wires the buttons once. OnShow subscribes to the
 * per-second tick and the rename callback, fills the labels and loads the hero scene model; OnHide
 * removes both subscriptions and unloads the model. Update polls the patch manager every frame and
 * only changes widgets when the download status changes. Clicking the hero icon exactly three
 * times adds a channel-name row to the currency list, and other click counts remove it.
 */
using CALTAVIA.Game;
using CALTAVIA.Unity;
using CALTAVIA;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CALTAVIA.Game
{
public class GUIRoleInfo : GUIWindow
{

    /// <summary>
    /// RefreshPatchDownloadNumber only writes progress while GetCmd&lt;Cmd&gt;() returns non-null.
    /// </summary>
    public class Cmd : CmdBase
    {
        public Cmd () : base(CmdID.CmdRoleInfo) {}
    }

    public class CmdTopBar : GUICommonCurrency.Cmd
    {
        public CmdTopBar() : base(CmdID.CmdRoleInfoTopBar) { }
    }



    public UILabel labelLv;
    public UILabel labelRoleName;
    public UILabel labelFactionName;
    public UILabel labelUid;
    public UILabel labelExp;
    public UILabel labelStamina;
    public UILabel labelStaminaFullRecover;
    public UILabel labelSpirit;
    public UILabel labelSpiritFullRecover;
    public UILabel labelFightPower;
    public UILabel labelVip;
    public UILabel labelCellphoneBind;
    public UIUnifiedIcon iconHero;
    public UISlider sliderExp;
    public UISlider sliderPatchDownload;
    public UILabel labelPatchProgress;
    public Collider btnResume;
    public Collider btnPause;
    public GameObject btnBugReport;
    public UILabel labelPatchTitle;
    public UILayoutView currencies;
    /// <summary>
    /// Indexed by the FUNCTION_* constants; OnInit reaches index FUNCTION_LOGOUT, so at least seven
    /// entries are needed.
    /// </summary>
    public GameObject[] functionBtns;
    public Collider modelCollider;
    public GameObject vip;
    public GameObject flowerRecord;
    public UILabel flowersReceived;
    public GameObject btnShare;
    public GameObject giftRecord;
    public UILabel giftReceived;
   
    public const int FUNCTION_SETTINGS = 0;
    public const int FUNCTION_PACKAGE = 1;
    public const int FUNCTION_RENAME = 2;
    public const int FUNCTION_APPEARANCE = 3;
    public const int FUNCTION_CELLPHONE_BINDING = 4;
    public const int FUNCTION_ABOUT_COPYRIGHT = 5;
    public const int FUNCTION_LOGOUT = 6;

    /// <summary>
    /// Reused across refreshes: RefreshCurrencies clears and refills it, and OnClickHeroIcon adds
    /// or removes the channel row in place.
    /// </summary>
    List<CurrencyInfo> currencyLists = new List<CurrencyInfo>();
    UILayoutViewDataProvider currencyDataProvider;
    /// <summary>
    /// Last status acted on; RefreshPatchDownload compares against it so that it reconfigures
    /// widgets only on a change.
    /// </summary>
    PatchDownloadStatus currentPatchDownloadStatus;
    /// <summary>
    /// Counts hero icon clicks since the last show; InitChannelInfo resets it.
    /// </summary>
    private int heroIconClickTimes = 0;
    /// <summary>
    /// Static, so it is shared by every instance and built once, with the channel name read at the
    /// first show that reaches InitChannelInfo.
    /// </summary>
    private static CurrencyInfo channelInfo;
    protected override void OnInit()
    {
        // Only indexes 0 to 3 get a click handler here, and the rest are hidden; about and logout
        // are re-enabled below, but cellphone binding stays hidden.
        for (var i = 0; i < functionBtns.Length; ++i)
        {
            var index = i;
            if(i <= FUNCTION_APPEARANCE)
                UIEventUtils.OnClick(functionBtns[i], () => OnClickFunctionButton(index));
            else
                functionBtns[i].SetActiveEx(false);
        }
        var patchManager = Singleton<PatchDownloadMan>.Instance;
        functionBtns[FUNCTION_PACKAGE].SetActiveEx(patchManager.DownloadEnabled());
        functionBtns[FUNCTION_ABOUT_COPYRIGHT].SetActiveEx(true);
        // The final visibility of the about button is the inverse of RoleInfoAboutIsMask.
        functionBtns[FUNCTION_ABOUT_COPYRIGHT].SetActiveEx(!Bean<ModuleMan>.Instance.RoleInfoAboutIsMask);
        btnBugReport.SetActiveEx(AppConfig.functionswitchconst.enable_bugreport);

        // These forward straight to the patch manager; which of the two is visible is switched in
        // RefreshPatchDownload.
        UIEventUtils.OnClick(btnPause, patchManager.Pause);
        UIEventUtils.OnClick(btnResume, patchManager.Resume);
        UIEventUtils.OnClick(functionBtns[FUNCTION_ABOUT_COPYRIGHT], () => { OnClickFunctionButton(FUNCTION_ABOUT_COPYRIGHT); });
        UIEventUtils.OnClick(btnBugReport, OnClickBugReport);
        UIEventUtils.OnClick(flowerRecord, OnShowReceivedFlowerRecords);
        UIEventUtils.OnClick(giftRecord, OnShowReceivedGiftRecords);
        UIEventUtils.OnClick(btnShare, OnClickShare);
        UIEventUtils.OnClick(vip, VipUITool.OpenVIPChargeView);
        UIEventUtils.OnClick(iconHero, OnClickHeroIcon);
        // The logout button is shown and wired only when the SDK allows logout.
        if (Bean<SDKMan>.Instance.AllowLogout())
        {
            functionBtns[FUNCTION_LOGOUT].SetActive(true);
            UIEventUtils.OnClick(functionBtns[FUNCTION_LOGOUT], () => { OnClickFunctionButton(FUNCTION_LOGOUT); });
        }
        else
        {
            functionBtns[FUNCTION_LOGOUT].SetActive(false);
        }
        // If the manager is also NOT_START, RefreshPatchDownload returns early, so the hidden
        // slider and label set here remain.
        currentPatchDownloadStatus = PatchDownloadStatus.NOT_START;
        labelPatchProgress.SetActiveEx(false);
        sliderPatchDownload.SetActiveEx(false);

    }



    protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
    {
        HeroSceneModel.PreloadBeforeShow(operations, UISceneModelSituation.Hero);
    }

    protected override void OnShow ()
	{
        var timeManager = Bean<TimeMan>.Instance;
        // Each subscription is removed in OnHide; a show without a matching hide would run the
        // handlers twice.
        timeManager.SecondTickEvent += OnSecondTick;
        UserMan userMan = Bean<UserMan>.Instance;
        userMan.onRoleRenameReturn += OnRoleRenameReturn;

        if (!Bean<RoleMan>.Instance.IsCellphoneBind())
        {
            labelCellphoneBind.SetLocalTextEx("ui.cellphone.bind.role.info.bind");
        }
        else
        {
            labelCellphoneBind.SetLocalTextEx("ui.cellphone.bind.role.info.bound");
            labelCellphoneBind.SetDarkenEx(true);
        }
        var roleMan = Bean<RoleMan>.Instance;
        var role = Bean<RoleMan>.Instance.GetRole();
        // An early return here skips the scene model and InitChannelInfo, so the click count is
        // not reset and channelInfo may stay null.
        if (role == null || null == role.LevelConf)
            return;
        labelLv.SetTextEx(StringConstants.Level + roleMan.GetLevel());
        labelRoleName.SetTextEx(role.name);
        labelUid.SetTextEx(role.id);
        labelExp.SetTextEx(role.exp + "/" + role.ExpMax);
        var faction = Bean<LocalUserFactionMan>.Instance.MyFaction;
        labelFactionName.SetTextEx(faction != null? faction.Name : Locale.L("ui_simple_player_info_no_faction"));
        labelFightPower.SetTextEx(Bean<FightPowerMan>.Instance.FightPower);

        // The VIP entry is hidden on closed-test servers.
        if(Bean<ServerMan>.Instance.GetSelectedServerMode() == ServerMode.CLOSED_TEST)
        {
            vip.SetActiveEx(false);
        }
        else
        {
            vip.SetActiveEx(true);
            labelVip.SetTextEx(Bean<VIPMan>.Instance.GetVIPLevel());
        }

        iconHero.Params.HasVipFrame = true;
        iconHero.Params.VipLevel = Bean<VIPMan>.Instance.GetVIPLevel();
		iconHero.SetSpriteFilterFlag (SpriteType._MainCharacterView_).Show(Bean<HeroMan>.Instance.GetMain());

        var exp = role.exp;
        // The slider uses the level config's exp. For example, 250 of 1000 gives 0.25. The float
        // division does not throw when the value is zero.
        var expMax = role.LevelConf.exp;
        sliderExp.SetSliderValueEx(exp / (float)expMax);

        labelPatchTitle.SetTextEx(Locale.L("ui.patch.download.title"));

        // The order is: load the scene, switch to the troop view, attach dragging to the collider,
        // then show the main hero. OnHide detaches the drag.
        HeroSceneModel.LoadScene(this);
        HeroSceneModel.SwitchToTroop();
        HeroSceneModel.AddDragEvent(modelCollider);
        HeroSceneModel.ShowHero(Bean<HeroMan>.Instance.GetMain());

        giftReceived.SetTextEx(Locale.L("ui.my.gift.closeness.total", FlowerTool.GetTotalReceivedGiftCloseness()));
        flowersReceived.SetTextEx(Locale.L("flower.count", FlowerTool.GetTotalReceivedFlowerCount()));
        btnShare.SetActive(Bean<ShareMan>.Instance.IsShareValid);

        // Resets the hero icon click count on every show.
        InitChannelInfo();
	}
	
	protected override void OnHide ()
	{
        var timeManager = Bean<TimeMan>.Instance;
        timeManager.SecondTickEvent -= OnSecondTick;
        UserMan userMan = Bean<UserMan>.Instance;
        userMan.onRoleRenameReturn -= OnRoleRenameReturn;
        HeroSceneModel.UnloadScene();
        HeroSceneModel.DelDragEvent(modelCollider);
	}
	
	/// <summary>
	/// Also reached through Refresh() after a rename; it rebuilds the currency list, which drops
	/// any channel row.
	/// </summary>
	protected override void OnRefresh()
    {
		DataRoleRun role = Bean<RoleMan>.Instance.GetRole ();
		labelRoleName.SetTextEx (role.name);
		RefreshCurrencies();
        RefreshSpiritAndStamina();
    }

	/// <summary>
	/// Runs every frame while the component is active.
	/// </summary>
	void Update()
	{
		RefreshPatchDownload();
		RefreshPatchDownloadNumber();
	}

    /// <summary>
    /// Called from OnRefresh and from OnSecondTick once per second. Below the maximum, each label
    /// shows the time until the next point (next update time minus now); at the maximum it shows
    /// the currency name followed by the full text.
    /// </summary>
    void RefreshSpiritAndStamina()
    {
        var roleManager = Bean<RoleMan>.Instance;
        var role = Bean<RoleMan>.Instance.GetRole();
        var time = Bean<TimeMan>.Instance.Now;
        if (role == null || null == role.LevelConf)
            return;
        var spirit = roleManager.GetSpirit();
        var spiritMax = role.LevelConf.spirit_max;
        var spiritName = Bean<CurrencyMan>.Instance.GetCurrencyName(EGoodsType.GOODS_SPIRIT);
        var spiritStatus = spirit < spiritMax ? Locale.L("ui.spirit.recovery", TimeUtil.FormatTimeSpanDetailByMS(role.nextUpdateSpiritTime - time)) : spiritName + Locale.L("ui.spirit.full");
        labelSpirit.SetTextEx(string.Format("{0}/{1} ({2})", spirit, spiritMax, spiritStatus));

        var stamina = roleManager.GetStamina();
        var staminaMax = role.LevelConf.stamina_max;
        var staminaName = Bean<CurrencyMan>.Instance.GetCurrencyName(EGoodsType.GOODS_STAMINA);
        var staminaStatus = stamina < staminaMax ? Locale.L("ui.spirit.recovery", TimeUtil.FormatTimeSpanDetailByMS(role.nextUpdateStaminaTime - time)) : staminaName + Locale.L("ui.spirit.full");
        labelStamina.SetTextEx(string.Format("{0}/{1} ({2})", stamina, staminaMax, staminaStatus));

        labelSpiritFullRecover.SetTextEx(FormatFullTime(spiritMax, spirit, Config.roleconst.spirit_recover_elapse, role.lastUpdateSpiritTime));
        labelStaminaFullRecover.SetTextEx(FormatFullTime(staminaMax, stamina, Config.roleconst.stamina_recover_elapse, role.lastUpdateStaminaTime));
    }
    /// <summary>
    /// Estimates when a stat reaches its maximum as lastUpdateTime + (max - current) * elapse; the
    /// cast truncates any fraction. For example, max 100, current 90 and elapse 360 give last +
    /// 3600. The day span is the difference between the start of today and the start of that day,
    /// divided by 86400.
    /// </summary>
    string FormatFullTime(int max,int current, float elapse, long lastUpdateTime)
    {
        if (current >= max)
            return Locale.L("ui.spirit.full");
        var fullTime = (long)(lastUpdateTime + (max - current) * (elapse));
        var lastDateTime = Bean<TimeMan>.Instance.BeginningOfDay(Bean<TimeMan>.Instance.Now);
        var recoverDattime = Bean<TimeMan>.Instance.BeginningOfDay(fullTime);
        var daySpan = (recoverDattime - lastDateTime) / 86400L;
        // A span of 0 gives the today prefix and HH:mm, and 1 gives the tomorrow prefix. Any other
        // span, including 2 or more, uses MM-dd HH:mm.
        switch (daySpan)
        {
            case 0:
                return Locale.L("ui.spirit.today") + Bean<TimeMan>.Instance.ServerTime(fullTime, "HH:mm");
            case 1:
                return Locale.L("ui.spirit.tomorrow") + Bean<TimeMan>.Instance.ServerTime(fullTime, "HH:mm");
            default:

                return Bean<TimeMan>.Instance.ServerTime(fullTime, "MM-dd HH:mm");
        }
    }


    /// <summary>
    /// Builds rows from the currency ids in config and skips ids that have no ConfCurrency entry.
    /// The data provider is created once and afterwards reset with Set before it is handed to the
    /// layout view.
    /// </summary>
    void RefreshCurrencies()
    {
        currencyLists.Clear();
        var lists = Config.roleinfoconst.displaycurrencies;
        for (var i=0;i<lists.Length;++i)
        {
            var currencyInfo = Config.Get<ConfCurrency>(lists[i]);
            if(null == currencyInfo)
            {
                continue;
            }
            // The count is stored as a string so the channel row can put the channel name in the
            // same field.
            currencyLists.Add(new CurrencyInfo {
                count = Bean<CurrencyMan>.Instance.GetCurrencyCount(currencyInfo.type).ToString(),
                icon = Bean<CurrencyMan>.Instance.GetCurrencyIconPath(currencyInfo.type),
                name = Bean<CurrencyMan>.Instance.GetCurrencyName(currencyInfo.type),
                type = currencyInfo.type,
            });
        }
        if (currencyDataProvider == null)
        {
            currencyDataProvider = new UILayoutViewDataProvider(currencyLists);
        }
        else
        {
            currencyDataProvider.Set(currencyLists);
        }
        currencies.SetData(currencyDataProvider);
    }
    
    /// <summary>
    /// Returns at once unless the manager's status differs from the one last handled.
    /// </summary>
    void RefreshPatchDownload()
    {
        var patchDownloadManager = Singleton<PatchDownloadMan>.Instance;
        if (patchDownloadManager.currentDownLoadStatus == currentPatchDownloadStatus)
        {
            return;
        }
        currentPatchDownloadStatus = patchDownloadManager.currentDownLoadStatus;
        var enabled = patchDownloadManager.DownloadEnabled();
        switch (patchDownloadManager.currentDownLoadStatus)
        {
            // When completed, the package button follows DownloadEnabled and all progress widgets
            // are hidden.
            case PatchDownloadStatus.COMPLETED:
                functionBtns[1].SetActiveEx(enabled);
                sliderPatchDownload.SetActiveEx(false);
                labelPatchProgress.SetActiveEx(false);
                btnPause.SetActiveEx(false);
                btnResume.SetActiveEx(false);
                break;
            // NOT_START shows the package button whether or not downloading is enabled, unlike
            // OnInit.
            case PatchDownloadStatus.NOT_START:
                functionBtns[1].SetActiveEx(true);
                sliderPatchDownload.SetActiveEx(false);
                labelPatchProgress.SetActiveEx(false);
                btnPause.SetActiveEx(false);
                btnResume.SetActiveEx(false);
                break;
            // Paused shows resume, and ongoing or extracting shows pause. Any status not listed
            // leaves the widgets as they were.
            case PatchDownloadStatus.PAUSE:
                functionBtns[1].SetActiveEx(false);
                sliderPatchDownload.SetActiveEx(true);
                labelPatchProgress.SetActiveEx(true);
                btnPause.SetActiveEx(false);
                btnResume.SetActiveEx(true);
                break;

            case PatchDownloadStatus.ON_GOING:
            case PatchDownloadStatus.ON_EXTRACTING:
                functionBtns[1].SetActiveEx(false);
                sliderPatchDownload.SetActiveEx(true);
                labelPatchProgress.SetActiveEx(true);
                btnPause.SetActiveEx(true);
                btnResume.SetActiveEx(false);
                break;
        }
        // The title is reset only while downloading is enabled.
        if (patchDownloadManager.DownloadEnabled())
        {
            labelPatchTitle.SetTextEx(Locale.L("ui.patch.download.title"));
        }
      
    }
    /// <summary>
    /// Works only while the slider is visible, copying the manager's message and progress into the
    /// label and slider.
    /// </summary>
    void RefreshPatchDownloadNumber() {
		if (sliderPatchDownload.GetActiveSelfEx())
        {
			var cmd = GetCmd<Cmd> ();
			if (cmd == null) return;
			labelPatchProgress.SetTextEx(Singleton<PatchDownloadMan>.Instance.Message);
			sliderPatchDownload.value = Singleton<PatchDownloadMan>.Instance.Progress;
		}
	}
    /// <summary>
    /// With the Oasis SDK this opens customer service; otherwise it opens the bug report window.
    /// </summary>
    void OnClickBugReport()
    {
        if (Bean<SDKMan>.Instance.IsOasis())
        {
            Bean<SDKMan>.Instance.ShowCustomerService();
        }
        else
        {
            var cmd = new CmdUniversal(CmdID.CmdBugReport);
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }
    }
    /// <summary>
    /// Indexes with no case, such as FUNCTION_APPEARANCE (3), fall to the default and show the
    /// coming-soon message.
    /// </summary>
    void OnClickFunctionButton(int index)
    {
        switch (index)
        {
            case FUNCTION_SETTINGS:
                var setting = new GUISetting.Cmd(false);
                Bean<UIMan>.Instance.NavigateShow(setting);
                break;
            case FUNCTION_PACKAGE:
                var packageSetting = new GUIPatchDown.Cmd();
                Bean<UIMan>.Instance.NavigateShow(packageSetting);
                break;
            case FUNCTION_CELLPHONE_BINDING:
                if (!Bean<RoleMan>.Instance.IsCellphoneBind())
                {
                }
                break;
            case FUNCTION_ABOUT_COPYRIGHT:
                ShowCopyrightInfo();
                break;
            case FUNCTION_RENAME:
                this.ShowRename();
                break;
            case FUNCTION_LOGOUT:
                OnClickLogout();
                break;
            default:
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.common.system.comming.soon"));
                break;
        }
    }

    private void ShowRename()
    {
            Bean<UIMan>.Instance.NavigateShow(new GUIRename.CmdRoleRename());
    }
    /// <summary>
    /// Closes the rename window and refreshes whether or not the rename succeeded; the success
    /// message is shown only on success.
    /// </summary>
    void OnRoleRenameReturn(bool success,string newname)
    {
        Bean<UIMan>.Instance.NavigateHide(CmdID.CmdRename, null);
        Refresh();
        if (success)
        {
            UIUtils.ShowSystemNormalMessage(Locale.L("ui.name.rename.success"), null);
        }
    }
    /// <summary>
    /// Joins the localized about entries with line breaks, with no break after the last one. At
    /// least one entry is expected, since the last index is contentCount - 1.
    /// </summary>
    void ShowCopyrightInfo()
    {
        var sb = ObjectPool<StringBuilder>.Alloc();
        // A pooled builder may still hold earlier text, so it is emptied first; it goes back to
        // the pool after ToString and before navigating.
        sb.Remove(0, sb.Length);

        var content = Config.aboutinfoconst.Contents;
        var contentCount = content.Length;
        for (int i = 0; i < contentCount - 1; i++)
        {
            var text = Locale.L(content[i]);
            sb.AppendLine(text);
        }
        sb.Append(Locale.L(content[contentCount - 1]));

        var cmd = new GUIDialogCallboard.Cmd
        {
            Title = Locale.L("ui.about.info.title"),
            Content = sb.ToString()
        };
        ObjectPool<StringBuilder>.Dealloc(sb);
        Bean<UIMan>.Instance.NavigateShow(cmd);

    }
    /// <summary>
    /// Keeps the recovery countdowns current while the window is shown.
    /// </summary>
    void OnSecondTick()
    {
        RefreshSpiritAndStamina();
    }

    private void OnShowReceivedFlowerRecords()
    {
        FlowerTool.ShowMyReceivedFlowerHistories();
    }

    private void OnShowReceivedGiftRecords()
    {
        FlowerTool.ShowMyReceivedGiftHistories();
    }

    private void OnClickShare()
    {
        ShareMan.OpenShareTroop();
    }

    private void OnClickLogout()
    {
        if (Bean<SDKMan>.Instance.IsOasis())
            Bean<SDKMan>.Instance.ShowPersonalCenter();
        else
            Bean<SDKMan>.Instance.Logout();
    }
    /// <summary>
    /// The first and second clicks take the removal branch, which does nothing unless the row is
    /// present. The third adds the channel row if no matching row exists, and the fourth and later
    /// clicks remove it again.
    /// </summary>
    private void OnClickHeroIcon()
    {
        heroIconClickTimes++;
        if (3 == heroIconClickTimes)
        {
            if (!currencyLists.Exists(IsChannelInfo))
            {
                currencyLists.Add(channelInfo);
            }
            if (currencyDataProvider == null)
            {
                currencyDataProvider = new UILayoutViewDataProvider(currencyLists);
            }
            else
            {
                currencyDataProvider.Set(currencyLists);
            }
            currencies.SetData(currencyDataProvider);
        }
        else
        {
            // List.Remove matches by reference here, because CurrencyInfo does not override
            // Equals.
            if (currencyLists.Remove(channelInfo))
            {
                if (currencyDataProvider == null)
                {
                    currencyDataProvider = new UILayoutViewDataProvider(currencyLists);
                }
                else
                {
                    currencyDataProvider.Set(currencyLists);
                }
                currencies.SetData(currencyDataProvider);
            }
        }
    }
    /// <summary>
    /// The click count resets on every call, but the static channelInfo is built only once; its
    /// type and icon are left at their default values.
    /// </summary>
    private void InitChannelInfo()
    {
        heroIconClickTimes = 0;
        if (null != channelInfo)
            return;
        channelInfo = new CurrencyInfo()
        {
            count = Bean<SDKMan>.Instance.ChannelName,
            name = Locale.L("ui.about.info.channel"),
        };
    }
    /// <summary>
    /// Matches field by field rather than by reference, so any row with the same type, count and
    /// name counts as the channel row.
    /// </summary>
    private static bool IsChannelInfo(CurrencyInfo info)
    {
        if (channelInfo == null) return false;
        return info.type == channelInfo.type 
            && info.count == channelInfo.count
            && info.name == channelInfo.name;
    }
    /// <summary>
    /// Row data handed to GUIRoleInfoCurrencyItem through the layout view's data provider.
    /// </summary>
    public class CurrencyInfo
    {
        public EGoodsType type;
        public string name;
        public string count;
        public string icon;
    }
}
}
