/*
 * A row for one held resource point in the drop window. Init wires the button once. OnShow stores
 * the point and shows its name, with a "belongs to city" suffix when asked. A click sends a drop
 * task to the server, and only an accepted result raises OnDropResrcPt for the window to handle.
 */
using UnityEngine;
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionWarDropResrcPtItem : GUIView
    {
        public UILabel resrcPtDesc;
        public Collider dropBtn;

        const string dropBtnDescStr = "ui.faction.war.drop.resrcPt.Btn.desc";

        public  UILabel dropBtnDesc;

        DataFactionWarResrcPtPosition resrcPtPos;


        const string belongCityStr = "ui.faction.war.drop.belong.city";

        public event System.Action OnDropResrcPt;

        public void Init()
        {
            dropBtn.OnClick(OnDropClick);
        }

        public void OnShow(DataFactionWarResrcPtPosition resrcPtPos_, FactionWarMan.ResrcPtSituation situation, bool justConquered, bool belongCity)
        {
            SetActiveEx(true);
            resrcPtPos = resrcPtPos_;
            if(!belongCity)
            {
              resrcPtDesc.SetTextEx(Bean<FactionWarMan>.Instance.GetResrcPtName(resrcPtPos));
            }
            else
            {
              resrcPtDesc.SetTextEx(Bean<FactionWarMan>.Instance.GetResrcPtName(resrcPtPos)+Locale.L(belongCityStr));
            }
            dropBtnDesc.SetLocalTextEx(dropBtnDescStr);
        }

        public void OnDropClick()
        {
            // The area index and the resource point index are sent as bytes, so values above 255
            // would wrap.
            NetCommitTaskTools.CommitTask(new TaskFactionWarDropResrcPt((byte)resrcPtPos.areaIndex, resrcPtPos.mapIndex, (byte)resrcPtPos.resrcPtIndex), RecvDropResrcPtTaskResult);
        }

        void RecvDropResrcPtTaskResult(NetworkTask t)
        {
            var task = t as TaskFactionWarDropResrcPt;
            // A rejected or unexpected result raises nothing, so the window stays open and the
            // player can choose again.
            if (task != null && task.IsAccpeted)
            {
                // The null check avoids an exception when no window is subscribed.
                if (OnDropResrcPt != null)
                {
                    OnDropResrcPt();
                }
            }
        }
    }
}
