using CALTAVIA.Unity;
using System;
using System.Linq;

namespace CALTAVIA.Game
{

    /// <summary>
    /// Area selector for the faction war. It lists the configured areas, keeps one brief panel per
    /// area and syncs the current area to FactionWarMan, raising OnAreaChanged. Area types are
    /// 1-based: type minus 1 indexes areaBriefs, and list index plus 1 gives the type.
    /// </summary>
    public class GUIFactionWarSwitchAreaView : GUIView
    {
        public UIList areaList;
        public GUIFactionWarAreaBrief[] areaBriefs;
        public event Action OnAreaChanged;

        public FactionWarAreaType CurAreaType
        {
            get
            {
                return areaType;
            }
            // Also shows only the matching brief; type 2 shows areaBriefs[1].
            set
            {
                areaType = value;
                ShowArea((int)areaType - 1);
            }
        }
        private ListEventListener areaListEventListener;
        private FactionWarAreaType areaType;

        public void Init()
        {
            // Pairs briefs with config areas in enumeration order, the same order the list uses
            // later; areaBriefs needs at least one slot per configured area.
            var areaEnum = Config.factionwarareas.Values.GetEnumerator();
            for (int i = 0; areaEnum.MoveNext(); i++)
            {
                areaBriefs[i].Init(areaEnum.Current);
            }

            areaListEventListener = new ListEventListener
            {
                onClickItem = OnClickListItem
            };
        }

        /// <summary>
        /// OnHide must undo the listener added here; ChangeArea then pushes the area to
        /// FactionWarMan and raises the event.
        /// </summary>
        public void OnShow(FactionWarAreaType areaType)
        {
            CurAreaType = areaType;
            areaList.AddEventListener(areaListEventListener);
            areaList.SetData(new ListProvider(Config.factionwarareas.Values.ToList()), true);
            ChangeArea(CurAreaType);
        }

        public void OnHide()
        {
            areaList.RemoveEventListener(areaListEventListener);
        }

        private void OnClickListItem(EventBase e)
        {
            var index = (e as ListEvent).index + 1;
            var item = e.ObjectParam as ConfFactionWarArea;
            //判断开放时间 
            if (Bean<TimeMan>.Instance.Now < (Bean<FactionWarMan>.Instance.CurWarLaunchedDateTime + item.openTimeAfterWarLaunched.Seconds))
            {
                return;
            }
            ChangeArea((FactionWarAreaType) index);
            areaList.UpdateCurrentItems();
        }

        private void ChangeArea(FactionWarAreaType type)
        {
            CurAreaType = type;
            Bean<FactionWarMan>.Instance.CurAreaType = CurAreaType;
            if (OnAreaChanged != null)
            {
                OnAreaChanged();
            }
            areaList.UpdateCurrentItems();
        }
        
        private void ShowArea(int areaIndex)
        {
            for (int i = 0; i < areaBriefs.Length; i++)
            {
                areaBriefs[i].Visible = areaIndex == i;
            }
        }

        /// <summary>
        /// A null brief is ignored; otherwise only the current area's panel is refreshed.
        /// </summary>
        public void Refresh(DataFactionWarAreaBrief areaBriefInfo)
        {
            if (areaBriefInfo != null)
            {
                areaBriefs[(int)CurAreaType - 1].Refresh(areaBriefInfo);
            }
        }
        
    }
}
