/*
 * A window listing assist candidates. Each refresh asks HeroTrialMan for the list, and the reply
 * arrives through ActAssistInfoRevSucceed, which binds the list view and caches the data. A
 * request result updates only the matching row, and an accept notice closes the window. The three
 * handlers are attached in OnShow and detached in OnHide, so they only fire while the window is
 * shown.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
public class GUIHeroTrialAssistantInfoes : CALTAVIA.Unity.GUIWindow
{
    public class Cmd : CmdBase
    {
        public Cmd() : base(CmdID.CmdHeroTrialAssistantInfoes)
        {
        }
    }

    public UIListView list;
    public Transform btnClose;

    /// <summary>
    /// Set only by the info reply and null until the first one arrives, so request results that
    /// come earlier are ignored.
    /// </summary>
    private List<DataHeroTrialRun.AssistData> cachedDatas;

    protected override void OnInit()
    {
        btnClose.OnClick(()=>
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroTrialAssistantInfoes);
        });
    }

    protected override void OnShow()
    {
        Bean<HeroTrialMan>.Instance.ActAssistInfoRevSucceed += OnAssistInfoSucceed;
        Bean<HeroTrialMan>.Instance.ActAssistRequestRevSucced += OnAssistRequestSucced;
        Bean<HeroTrialMan>.Instance.ActAssistAcceptNotifySucceed += OnAssistAcceptNotifySucceed;
    }

    protected override void OnHide()
    {
        Bean<HeroTrialMan>.Instance.ActAssistInfoRevSucceed -= OnAssistInfoSucceed;
        Bean<HeroTrialMan>.Instance.ActAssistRequestRevSucced -= OnAssistRequestSucced;
        Bean<HeroTrialMan>.Instance.ActAssistAcceptNotifySucceed -= OnAssistAcceptNotifySucceed;
    }


    void OnAssistInfoSucceed(List<DataHeroTrialRun.AssistData> infoes)
    {
        list.SetData(new UILayoutViewDataProvider(infoes));
        cachedDatas = infoes;
    }

    void OnAssistAcceptNotifySucceed()
    {
        Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroTrialAssistantInfoes);
    }

    void OnAssistRequestSucced(TaskHeroTrialAssistRequest.Result r)
    {
        if (cachedDatas != null)
        {
            // A result whose uuid is not in the cached list is dropped.
            DataHeroTrialRun.AssistData find = cachedDatas.Find(o => o.uuid == r.uuid);
            if (find != null)
            {
                // Scans row indices up to the cached count and refreshes the first row whose uuid
                // matches; rows of another type are skipped.
                for (int i = 0; i < cachedDatas.Count; i++)
                {
                    var obj = list.GetItemAtIndex(i);
                    GUIHeroTrialAssistantInfoesItem infoesItem = obj as GUIHeroTrialAssistantInfoesItem;
                    if (infoesItem != null && infoesItem.uuid == find.uuid)
                    {
                        infoesItem.RefreshItemRev(r.uuid, find.levelId, r.retCode);
                        break;
                    }
                }
            }
        }
    }

    protected override void OnRefresh()
    {
        Bean<HeroTrialMan>.Instance.CommitAssistInfoesRequest();
    }
    
}
}
