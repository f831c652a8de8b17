/*
 * Declares the tower mode's UI vocabulary. A long list of show states covers entering, fading and
 * showing the four items, bonus and chest effects, camera focus, the chapter detail window and
 * loop phases. It also has a finish status, a click-target kind and an item icon status.
 * ITowerAnimCallbackInterface is the set of hooks a UI owner implements: click reports and
 * requests to show or hide panels, effects and buttons.
 */
using System;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;
using Metadata;
using Random = UnityEngine.Random;

namespace CALTAVIA.Game
{
    public enum ETowerUIShowState
    {
        None,

        EnterWithAnim,
        EnterNoAnim,

        HideAllUI,
        ShowAllUI,

        /// <summary>
        /// States come in per-item groups of four numbered 1 to 4, across fade-in, passed, base,
        /// passing and camera focus, so adding a fifth item needs a new member in each group.
        /// </summary>
        FadeInItem1,
        FadeInItem2,
        FadeInItem3,
        FadeInItem4,

        FadeInItem1Passed,
        FadeInItem2Passed,
        FadeInItem3Passed,
        FadeInItem4Passed,

        ShowItem1Base,
        ShowItem2Base,
        ShowItem3Base,
        ShowItem4Base,

        ShowItem1Passed,
        ShowItem2Passed,
        ShowItem3Passed,
        ShowItem4Passed,

        ShowItem1Passing,
        ShowItem2Passing,
        ShowItem3Passing,
        ShowItem4Passing,

        ShowAttrUpEffectPrepare,
        ShowAttrUpEffectBegin,
        ShowAttrUpEffectEnd,

        HideAllBall,
        HideBallExcept,

        ShowBonusGetBirth,
        ShowBonusGetBomb,
        ShowBonusGetEnd,

        OpenSelectBufWin,

        OpenChapterDetail,
        OpenChapterDetailFinish,
        CloseChapterDetail,

        HideChapterName,
        ShowChapterName,
        UpdateChapterNameVisible,

        ShowMainInfo,
        HideMainInfo,

        FocusCameraItem1,
        FocusCameraItem2,
        FocusCameraItem3,
        FocusCameraItem4,
        FocusCameraNothing,

        ShowChestBonus,
        ShowChestBonusOver,

        ShowAllFinish,

        //     循环逻辑

        LoopDoNothing,
        LoopWaitToClickBonusBall,                 //等待点击关卡小球
        LoopWaitingToSelectBuf,                   //等待玩家选择奖励
        LoopShowChapterDetail,                    //关卡详情

        LockUI,
        ReleaseUI,
    }

    public enum ETowerFinishStatus
    {
        Normal,
        Lose,
        FinishAll
    }

    public interface ITowerAnimCallbackInterface
    {
        /// <summary>
        /// OnClickBonusBall takes no argument, while OnClickItem receives the index of the clicked
        /// item.
        /// </summary>
        void OnClickBonusBall();

        void OnHideNameParent();
        void OnShowNameParent();
        void UpdataChapterNameVisible();
        void OnClickItem(int index);
        void OnOpenSelectBufEvent();
        void ShowMainInfo();
        void HideMainInfo();

        void OnShowTowerChapterDetailWin();
        void OnShowTowerChapterDetailWinFinish();
        void OnHideTowerChapterDetailWin();

        void OnShowChestBallUI();
        void OnHideChestBallUI();
        void OnShowChestBonus();
        void OnShowChestBonusOver();

        void OnHideAllUI();
        void OnShowAllUI();

        void OnShowTowerAttrUpEffectBegin();

        void OnShowTowerAttrUpEffectEnd();

        /// <summary>
        /// The only hook with an argument other than an index; a single bool covers both enabling
        /// and disabling.
        /// </summary>
        void OnEnableBuffButton(bool enable);

        void OnShowAllFinish();
    }

    /// <summary>
    /// None is the first member and so has the value 0, which means a default-initialised field
    /// reads as no clickable ball.
    /// </summary>
    public enum ETowerItemClickAvailableBallType
    {
        None,
        ChapterItem,
        BonusItem
    }

    public enum ETowerItemIconStatus
    {
        HavePlayed,
        Enable,
        Disable
    }
}
