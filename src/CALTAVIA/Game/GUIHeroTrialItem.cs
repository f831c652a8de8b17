/*
 * A list entry for one hero-trial chapter. OnItemDataUpdated reads the chapter's done, awarded and
 * lock state from HeroTrialMan into fields, shows the theme hero in a render texture, resets every
 * widget, and then applies the locked or unlocked layout. The start button and the background lead
 * to cleanout when the chapter is done and to level selection otherwise. The treasure box opens
 * the first-pass award dialog, and RefreshTreasureSprite re-reads the state after an award.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
public class GUIHeroTrialItem : UIListItem
{

    public UIRenderToTexture playerModelTexture;

    public GameObject itemInfos;
    public UILabel buttonLab;
    public UILabel titleName;
    public UILabel titleDetail;
    public GameObject treasureBox;
    public GameObject treasureLock;
    public GameObject startBtn;
    public GameObject locker;
    public UILabel titleDetailLab;
    public UISprite rewardsBoxSp;
    public Collider rewardsBoxCollider;
    public GameObject redHint;

    /// <summary>
    /// 未领取奖励后的宝箱特效
    /// </summary>
    public GameObject treasureBoxEffect;

    public GameObject passedLogo;


    public UILabel unlockedLevelLab;

 
    public UIUnifiedIcon[] cleanoutAwardsIcons;

    private RemoteUserModelRender modelRender;

    public Collider bgCollider;




    /// <summary>
    /// Taken from the config's chapter_count and used as the key for every HeroTrialMan and config
    /// lookup.
    /// </summary>
    private int chapId;
    private bool isChapDone;
    private bool hasAwarded;

    private const int MaxChaperAwardsCount = 3;

    private ChapLockReason lockReason;

    /// <summary>
    /// This field is static, so every item shares one value and each OnStart writes it again from
    /// its own box; locked chapters move their box back to this position.
    /// </summary>
    private static Vector3 treasureBoxOrigPos;

    private enum ChapLockReason
    {
        UnLock = 0,
        ByLeve = 1,
        ByGungeon = 2,
    }

    public void InitUI()
    {
        
        
        modelRender = new RemoteUserModelRender();
        modelRender.InitUI(playerModelTexture);
        
        UIEventUtils.OnClick(treasureBox, OpenTreasureBoxWindow);
        UIEventUtils.OnClick(treasureLock, ()=> { itemInfos.SetActive(false); });
        UIEventUtils.OnClick(bgCollider, OnClickBgColliderDontCleanOut);
        UIEventUtils.OnClick(startBtn, OnBtnStart);
        
    }

    /// <summary>
    /// Does nothing for a done chapter. Otherwise it shows the lock message that matches
    /// lockReason, or opens level selection when the chapter is unlocked. The award dialog is
    /// hidden in all three of those cases.
    /// </summary>
    public void OnClickBgColliderDontCleanOut()
    {
        if (isChapDone)
            return;
        if (lockReason == ChapLockReason.ByLeve)
        {
            UIUtils.ShowSystemNormalMessage(Locale.L("ui.hero.trial.chapterlocked.bylevel"));
        }
        else if(lockReason == ChapLockReason.ByGungeon)
        {
            UIUtils.ShowSystemNormalMessage(Locale.L("ui.hero.trial.chapterlocked.bydungeon"));
        }
        else
        {
            // 进入关卡选择界面
            Bean<UIMan>.Instance.NavigateShow(new GUIHeroTrialSelectLevel.CmdHeroTrailBattle(chapId), null);
        }
        Bean<UIMan>.Instance.NavigateHide(CmdID.CmdDialogAward);
    }

    public void OnBtnStart()
    {
        if (isChapDone)
        {
            if(Bean<HeroTrialMan>.Instance.HasRunoutTodayCleanoutCount())
            {
                // n, the level returned by GetMorePrivilegesLevel for the cleanout shop item, is
                // formatted into the message passed to the VIP check.
                int n = Bean<VIPMan>.Instance.GetMorePrivilegesLevel(ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY, Config.herotrialconst.cleanoutShopHideID);
                CostOrConditionCheckTool.CheckVipPrivilege(
                    ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY, 
                    Locale.L("ui.hero.trial.cleanout.vip.insufficient", n.ToString()),
                    Bean<HeroTrialMan>.Instance.strRunoutOfCleanoutReminder,
                    Config.herotrialconst.cleanoutShopHideID);
            }
            else if(Bean<HeroTrialMan>.Instance.IsLastDoneChapter(chapId))
            {
                // Only the last done chapter can be cleaned out from here, and its id is cached on
                // HeroTrialMan before the free check or the buy dialogue. A done chapter that is
                // not the last done one does nothing.
                Bean<HeroTrialMan>.Instance.CachedCleanoutId = chapId;

                if( Bean<HeroTrialMan>.Instance.CanCleanoutFree(chapId))
                {
                }
                else
                {
                    UIHeroTrailMessageBox.OpenBuyCleanoutDialogue();
                }
            }
        }
        else
            OnClickBgColliderDontCleanOut();
    }

    public void Update()
    {
        if (modelRender != null)
        {
            modelRender.UpdateDemoPlayer();
        }
    }

    protected override void OnStart()
    {
        base.OnStart();
        // Recorded before InitUI and before any data update, which may move the box.
        treasureBoxOrigPos = rewardsBoxCollider.transform.parent.localPosition;
        InitUI();
    }

    private static string chapterTitleStr = "ui.hero.trial.chapter{0}";

    void RequireData()
    {
        isChapDone = Bean<HeroTrialMan>.Instance.IsChapterDone(chapId);
        hasAwarded = Bean<HeroTrialMan>.Instance.HasChapterAwarded(chapId);
        // Role level is checked first, so a chapter locked both ways reports ByLeve.
        if (HeroTrialMan.IsChapterLockedByRoleLevel(chapId))
        {
            lockReason = ChapLockReason.ByLeve;
        }
        else if(Bean<HeroTrialMan>.Instance.IsChapterLockedByGungeon(chapId))
        {
            lockReason = ChapLockReason.ByGungeon;
        }
        else
        {
            lockReason = ChapLockReason.UnLock;
        }
    }
    public override void OnItemDataUpdated(int i, object d)
    {
        base.OnItemDataUpdated(i, d);

        var itemData = d as GUIHeroTrialMain.ListData;

        ConfHeroTrialChapter ConfChap = itemData.confChap;

        chapId = ConfChap.chapter_count;
        RequireData();
        // The title key uses chapId minus one: chapId 3 gives ui.hero.trial.chapter2.
        titleName.SetTextEx(Locale.L(string.Format(chapterTitleStr, chapId-1)));
        titleDetail.SetTextEx(ConfChap.ChapterName);

        Client.Character.DemoHero demoHero = itemData.parent.AddDemoHero(ConfChap.theme_hero_id);
        Client.Character.CharacterActionType curAction = Bean<HeroTrialMan>.Instance.IsCurrentChapterId(chapId) ? Client.Character.CharacterActionType.Idle_Ready : Client.Character.CharacterActionType.Gallery;
        modelRender.Show(demoHero, curAction);

        // Every widget is first reset to the unlocked, not-done look, so state left by an earlier
        // binding of this item does not carry over.
        startBtn.transform.parent.SetActiveEx(true);
        locker.SetActiveEx(false);
        rewardsBoxCollider.enabled = true;
        titleDetailLab.SetDarkenEx(false);
        rewardsBoxSp.SetActiveEx(true);
        redHint.SetActive(false);
        passedLogo.SetActive(false);
        // This runs before the lock branch, so for a locked chapter the start button hidden there
        // overrides the visibility set here.
        RefreshRedHindAndBtnStr();
        if (lockReason != ChapLockReason.UnLock)
        {
            locker.SetActiveEx(true);
            startBtn.transform.parent.SetActiveEx(false);
            // The unlock-level label is shown only for a role-level lock, though its text is
            // always set.
            unlockedLevelLab.SetActiveEx(lockReason == ChapLockReason.ByLeve);
            unlockedLevelLab.SetTextEx(Locale.L("ui.hero.trial.unlock.bylevel", HeroTrialMan.GetChapterUnLockedRoleLevel(chapId)));
            rewardsBoxCollider.enabled = false;
            titleDetailLab.SetDarkenEx(true);
            rewardsBoxSp.SetActiveEx(false);
            rewardsBoxCollider.transform.parent.localPosition = treasureBoxOrigPos;
        }
        else
        {
            // Unlocked chapters place the box at the fixed treasureBoxHigherPos instead of the
            // recorded original position.
            rewardsBoxCollider.transform.parent.localPosition = treasureBoxHigherPos;

        }
        SetTreasureSprite();
        SetCleanoutAwardsIcons();
    }

    static readonly Vector3 treasureBoxHigherPos = new Vector3(-90f, -110f, 0f);
    void SetCleanoutAwardsIcons()
    {
        // Fills up to MaxChaperAwardsCount icons. With two awards, icons 0 and 1 show them and
        // icon 2 is hidden, and a null list hides all three. cleanoutAwardsIcons needs at least
        // that many entries.
        for (int i = 0; i < MaxChaperAwardsCount; i++)
        {
            var awards = HeroTrialMan.GetChapterAwards(chapId);
            if (awards != null && awards.Count > i)
            {
                cleanoutAwardsIcons[i].SetActive(true);
                cleanoutAwardsIcons[i].Params.SetShowTip(true);
                cleanoutAwardsIcons[i].ShowEx(awards[i]);
            }
            else
            {
                cleanoutAwardsIcons[i].SetActive(false);
            }

        }
    }

    /// <summary>
    /// CanAward and HasAwarded are both false for an unfinished chapter; for a done chapter exactly
    /// one of them is true.
    /// </summary>
    private bool CanAward()
    {
        return isChapDone && !hasAwarded;
    }

    private bool HasAwarded()
    {
        return isChapDone && hasAwarded;
    }

    public void RefreshTreasureSprite()
    {
        RequireData();
        SetTreasureSprite();
       
    }

    public void RefreshRedHindAndBtnStr()
    {
        // The start button shows only while the chapter is not done, and passedLogo shows only
        // once it is.
        startBtn.transform.parent.SetActiveEx(!isChapDone);
        buttonLab.SetTextEx(Bean<HeroTrialMan>.Instance.strFight);

        passedLogo.SetActive(isChapDone);
    }

    void SetTreasureSprite()
    {
        // Starts from the cannot-award sprite with the effect off. A claimable reward switches the
        // effect and the can-award sprite on, and a claimed reward hides the whole box.
        treasureBoxEffect.SetActive(false);
        rewardsBoxSp.transform.parent.SetActiveEx(true);
        rewardsBoxSp.SetSpriteEx(HeroTrialMan.SpNameCannotAward);
        if (CanAward())
        {
            treasureBoxEffect.SetActive(true);
            rewardsBoxSp.SetSpriteEx(HeroTrialMan.SpNameCanAward);
        }
        else if (HasAwarded())
        {
            rewardsBoxSp.transform.parent.SetActiveEx(false);
           
        }
    }

    void OpenTreasureBoxWindow()
    {
        // 打开领奖的宝箱
        GUIDialogAward.Cmd cmd = new GUIDialogAward.Cmd();
        cmd.title = Locale.L("ui.hero.trial.chapter.first.pass.award");

        ConfHeroTrialChapter cfg = Config.Get<ConfHeroTrialChapter>(chapId, true);
        cmd.bonus_list = cfg.first_pass_bonus;
        
        cmd.can_award = isChapDone && !hasAwarded;
        cmd.has_awarded = hasAwarded;
        cmd.award_callback = () => Bean<HeroTrialMan>.Instance.CommintGetChapterFirstPassAwards(chapId);
        // The lambdas capture this and read the fields when they are invoked, so they see any
        // RefreshTreasureSprite done after the dialog opened.
        cmd.cannot_award_callback = () => {
            if( HasAwarded() )
            {
                UIUtils.ShowSystemNormalMessage(Locale.L("ui.hero.trial.has.award"));
            }
            else if(! CanAward() )
            {
                UIUtils.ShowSystemNormalMessage(Locale.L("ui.hero.trial.cannot.award"));
            }
        };
        Bean<UIMan>.Instance.NavigateShow(cmd, null);
    }
}
}
