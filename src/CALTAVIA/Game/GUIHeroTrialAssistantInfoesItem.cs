/*
 * A row for one assist candidate that shows the hero's progress and then either a status label or
 * a request button, depending on the candidate's assist status. A click sends an assist request
 * for the stored uuid, and the list window routes the reply back through RefreshItemRev.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
public class GUIHeroTrialAssistantInfoesItem : UILayoutViewItem
{
    public UIUnifiedIcon icon;
    public UILabel labName;
    public UILabel labProgress;
    public UILabel labStatus;
    public UILabel labBtn;
    public Collider btn;
    public long uuid;

    private int assistStatus;

    protected override void OnStart()
    {
        base.OnStart();

        btn.OnClick(OnClickRequestAssistBtn);
    }

    protected override void OnItemDataUpdated(int i, object d)
    {
        base.OnItemDataUpdated(i, d);
        DataHeroTrialRun.AssistData data = d as DataHeroTrialRun.AssistData;
        // A missing GInfo is treated as OFFLINE, so the request button stays hidden.
        if (data != null)
            RefreshItem(data.uuid, data.levelId, data.GInfo != null ? data.GInfo.assist_status:(int)AssistStatus.OFFLINE);
    }

    public void RefreshItem(long uuid, int levelId, int assistStatus)
    {
        this.uuid = uuid;
        this.assistStatus = assistStatus;
        HeroTrialTool.SetHeroProgress(uuid, levelId, icon, labName, labProgress);
 
        // Only IDLE shows the button; every other status shows the label instead.
        bool hide = assistStatus == (int)AssistStatus.IDLE;
        labStatus.SetActiveEx(!hide);
        btn.SetActiveEx(hide);
        labStatus.SetTextEx(GetStatusDes(assistStatus));
    }

    public void RefreshItemRev(long uuid, int levelId, int assistStatus)
    {
        RefreshItem(uuid, levelId, assistStatus);
        // Here the status argument carries the request's return code, so it is compared with
        // RetCode values to pick an error message; any other code shows none.
        if (assistStatus == (int)TaskHeroTrialAssistRequest.RetCode.ASSISTING)
        {
            UIUtils.ShowSystemErrorMessage(Locale.L("ui.herotrial.message.assisting"));
        }
        else if (assistStatus == (int)TaskHeroTrialAssistRequest.RetCode.OFFLINE)
        {
            UIUtils.ShowSystemErrorMessage(Locale.L("ui.herotrial.message.offline"));
        }
    }

    string GetStatusDes(int status)
    {
        if (status == (int)AssistStatus.ASSISTING)
            return Locale.L("ui.herotrial.assisting");
        else if (status == (int)AssistStatus.OFFLINE)
            return Locale.L("ui.herotrial.offline");
        else if (status == (int)AssistStatus.AGREE_NO_RESPONSE)
            return Locale.L("ui.herotrial.request.succeed");

        // IDLE and any unlisted status return null; for IDLE the label is hidden anyway.
        return null;


    }

    void OnClickRequestAssistBtn()
    {
        Bean<HeroTrialMan>.Instance.CommitAssistRequest(uuid);
    }
}
}
