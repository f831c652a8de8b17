/*
 * A 3D scene for the hero shift display, together with the assist-accept window. HeroShift3D keeps
 * one live instance in the static Instance. PreloadBeforeShow queues its bundles, and LoadScene
 * creates and initialises it under a window node only when none exists. The Play methods drive its
 * animator and effects, and Close clears Instance so the next LoadScene builds a new one.
 * GUIHeroTrialAssistantAccept lists pending assist applicants, closes itself when the list is
 * empty, and handles the accept reply while it is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
 
public class HeroShift3D : MonoBehaviour
{
    public Transform cameraPostion;
    public Animator destAnimator;
    public GameObject gfxHeroDispear;
    public Transform originHeroTrans;
    public Transform destHeroTrans;
    public static HeroShift3D Instance;

    /// <summary>
    /// Maps a hero quality to the effect asset that PlayHeroGetGfx clones; a quality without a key
    /// gets no effect.
    /// </summary>
    public static readonly Dictionary<int, string> HeroEffectDic = new Dictionary<int, string>()
    {
        { 2,"p_ui_herolottery_touch_green"},
        { 3,"p_ui_herolottery_touch_blue"},
        { 4,"p_ui_herolottery_touch_purple"},
        { 5,"p_ui_herolottery_touch_orange"},
        { 6,"p_ui_herolottery_touch_red"},
    };


    private float oldFOV;
    private Color oldColor;
    private CALTAVIA.Fight.Scene oldScene; 

    public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
    {
        Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.HeroShift, operations);


        // Every quality effect is appended to the caller's operation list along with the scene
        // bundles.
        foreach (var effect in HeroEffectDic)
        {
            IBundleLoadOperation op = Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(effect.Value);
            operations.Add(op);
        }
    }

    public static void LoadScene(CALTAVIA.Unity.GUIWindow window)
    {
        if (Instance == null)
        {
 

            Singleton<UIAppendedModelMan>.Instance.Instantiate<HeroShift3D>(window.GetNode(), UISceneModelSituation.HeroShift, out Instance);

            if (Instance != null)
            {
                Instance.Init();

            }
            else
            {
                LogMan.Warning("Farm map 3d instance is null");
            }
        }
    }

    private void Init()
    {
        // Without a camera anchor, the camera is left where it is.
        if (cameraPostion)
        {
            Unique.Cameras.SmartCamera.Instance.SetPosition(cameraPostion.position);
            Unique.Cameras.SmartCamera.Instance.SetRotation(cameraPostion.rotation,Space.World);
           
        }

        gfxHeroDispear.SetActiveEx(false);
    }

    public void Close()
    {
        OnClose();
    }

    public void ResetPosition()
    {
        if (destAnimator)
        {
            // ResetPosition and PlayHeroShiftMove each set exactly one of the three animator flags
            // and clear the other two.
            destAnimator.SetBool("a", false);
            destAnimator.SetBool("c", false);
            destAnimator.SetBool("b", true);
        }
        gfxHeroDispear.SetActiveEx(false);
        if (getNewHeroGfx)
            GameObjectUtil.Destroy(getNewHeroGfx);
    }

    void OnClose()
    { 
        // Hands the camera back to following the host leader, which undoes the placement done in
        // Init.
        Unique.Cameras.SmartCamera.Instance.FollowHostLeader(true);
        if (getNewHeroGfx)
            GameObjectUtil.Destroy(getNewHeroGfx);
        Instance = null;
    }

    public void PlayHeroShiftMove()
    {
        if (destAnimator)
        {
            destAnimator.SetBool("a", false);
            destAnimator.SetBool("b", false);
            destAnimator.SetBool("c", true); 
        }
    }

    private GameObject getNewHeroGfx = null;
    public void PlayHeroGetGfx(int quality)
    {
        string effectPath = string.Empty;
        // Quality 4 selects the entry keyed 4. Any previous effect is destroyed before the new
        // clone is parented under destHeroTrans with its local transform reset.
        if (HeroEffectDic.TryGetValue(quality, out effectPath))
        {
            if (getNewHeroGfx != null)
                GameObjectUtil.Destroy(getNewHeroGfx);

            getNewHeroGfx = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(effectPath);
            if (getNewHeroGfx)
                getNewHeroGfx.SetParentExAndResetLocal(destHeroTrans);
        }
        // The vanish effect is turned off even when the quality has no entry.
        gfxHeroDispear.SetActiveEx(false);
    }

    public void PlayHeroVanishGfx()
    {
        gfxHeroDispear.SetActiveEx(true);
    }
}
}

namespace CALTAVIA.Game
{
 
public class GUIHeroTrialAssistantAccept : CALTAVIA.Unity.GUIWindow
{
    public class Cmd : CmdBase
    {
        public Cmd() : base(CmdID.CmdHeroTrialAssistantAccept)
        {
        }
    }

    public Collider btnClose;
    public UIListView list;
    public Collider btnCancelAll;
 

    protected override void OnInit()
    {
        base.OnInit();

        btnClose.OnClick(() => Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroTrialAssistantAccept));
        btnCancelAll.OnClick(() =>
        {
            Bean<HeroTrialMan>.Instance.ClearAssistApplicantDataList();
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroTrialAssistantAccept);
        });
    }

    protected override void OnShow()
    {
        base.OnShow();

        // Attached in OnShow and detached in OnHide, so the reply is handled only while the window
        // is shown.
        Bean<HeroTrialMan>.Instance.ActAssistAcceptRevSucceed += OnAssistAcceptRevSucceed;
    }

    protected override void OnHide()
    {
        base.OnHide();

        Bean<HeroTrialMan>.Instance.ActAssistAcceptRevSucceed -= OnAssistAcceptRevSucceed;
    }


    void OnAssistAcceptRevSucceed(TaskHeroTrialAssistAccept.Result r)
    {
        // Code 0 closes the window with a success message, and code 1 shows an error and rebuilds
        // the list; other codes are ignored.
        if (r.retCode == 0)
        {
            UIUtils.ShowSystemNormalMessage(Locale.L("ui.herotrial.accept.succed"));
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroTrialAssistantAccept);
        }
        else if (r.retCode == 1)
        {
            UIUtils.ShowSystemErrorMessage(Locale.L("ui.herotrial.accept.error.assisting"));
            RefreshList();

        }
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();

        RefreshList();
    }
     
    void RefreshList()
    {
        // An empty applicant list closes the window instead of showing an empty view; this check
        // also runs after an accept error.
        if (Bean<HeroTrialMan>.Instance.Data.AssistApplicantDatas.Count == 0)
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroTrialAssistantAccept);
        else
            list.SetData(new UILayoutViewDataProvider(Bean<HeroTrialMan>.Instance.Data.AssistApplicantDatas));
    }
}
}
