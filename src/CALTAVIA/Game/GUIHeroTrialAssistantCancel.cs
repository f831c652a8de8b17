/*
 * A confirmation window for dropping the current assist partner. OnRefresh fills the icon and
 * labels from HeroTrialMan.PartnerAssistData, OK commits the cancellation and closes the window,
 * and Cancel and Close only close it.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
public class GUIHeroTrialAssistantCancel : CALTAVIA.Unity.GUIWindow
{
    public class Cmd : CmdBase
    {
        public Cmd() : base(CmdID.CmdHeroTrialAssistantCancel)
        {
        }
    }


    public UIUnifiedIcon icon;
    public UILabel labName;
    public UILabel labProgress;
    public Collider btnOk;
    public Collider btnCancel;
    public Collider btnClose;

    protected override void OnInit()
    {
        base.OnInit();

        btnCancel.OnClick(CloseWindow);
        btnClose.OnClick(CloseWindow);
        btnOk.OnClick(OnClickCancelPartnerBtn);
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();

        // With no partner data, the icon and labels keep whatever they showed before.
        if (Bean<HeroTrialMan>.Instance.PartnerAssistData != null)
        {
            DataHeroTrialRun.AssistData data = Bean<HeroTrialMan>.Instance.PartnerAssistData;
            HeroTrialTool.SetHeroProgress(data.uuid, data.levelId, icon, labName, labProgress);
        }
    }

    void CloseWindow()
    {
        Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroTrialAssistantCancel);
    }

    private void OnClickCancelPartnerBtn()
    {
        // The cancel request is committed before the window is hidden, and the window does not
        // wait for a reply.
        Bean<HeroTrialMan>.Instance.CommitAssistCancelPartner();
        CloseWindow();
    }
}
}
