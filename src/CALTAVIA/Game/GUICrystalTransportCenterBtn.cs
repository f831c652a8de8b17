/*
 * The crystal transport centre button, whose two states live in
 * CrystalTransportMan.centerBtnstatus as the strings "1" and "2". In state "1", a click opens the
 * raffle view, after a first-open cost check, and moves to "2"; in state "2" it commits a room
 * entry. OnShow hides the button when the player's carrier role id is non-zero; otherwise it shows
 * the status and reopens the raffle view in state "2". OnInit sets the labels and binds the click,
 * and the owner assigns OnOpenRaffleView before a click or show invokes it.
 */
using UnityEngine;
using System;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUICrystalTransportCenterBtn : GUIView
	{	
        public UITransformStatus transformStatus;
		public UILabel setOutLabel;
        public UILabel createRoomLabel;

        public void OnInit()
        {
            InitUI();
            InitEvent();
        }

        /// <summary>
        /// This is invoked with no null check, from both OnClickButton and OnShow.
        /// </summary>
        public Action OnOpenRaffleView;

        private void InitUI()
        {
            setOutLabel.SetTextEx(Locale.L("ui_crystal_transport_set_out"));
            createRoomLabel.SetTextEx(Locale.L("ui_crystal_transport_create_room"));
        }

        private void InitEvent()
        {
            this.gameObject.OnClick(() =>
            {
                OnClickButton();
            });
        }

        private void OnClickButton()
        {
            // Clicks do nothing while UIBlackboard does not allow returning from the main contents
            // menu.
            if (!UIBlackboard.Instance.CanMainContentsMenuReturn) { return; }
            switch (Bean<CrystalTransportMan>.Instance.centerBtnstatus)
            {
                case "1":
                    // On a first open without the required cost, a message is shown and the status
                    // stays "1".
                    if (Bean<CrystalTransportMan>.Instance.IsFirstOpen())
                    {
                        if (!Bean<CrystalTransportMan>.Instance.HasFirstOpenCost())
                        {
                            UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_none_open_cost"),null);
                            return;
                        }
                        
                    }
                    OnOpenRaffleView();
                    // The status is written to the shared CrystalTransportMan, so it survives
                    // hiding and is applied again by OnShow.
                    Bean<CrystalTransportMan>.Instance.centerBtnstatus = "2";
                    transformStatus.SetStatus(Bean<CrystalTransportMan>.Instance.centerBtnstatus);
                    break;
                case "2":
                    // Any status other than "1" or "2" falls through the switch and the click does
                    // nothing.
                    Bean<RoomMan>.Instance.CommitCrystalTransportRoomEnter(0, 0);
                    break;

            }
        }

        public void OnShow()
        {
            DataCrystalTransportRun data = Singleton<DataRun>.Instance.crystalTransportData;
            // The button is shown only while selfCarrierID.roleId is 0.
            if (data.selfCarrierID.roleId == 0)
            {
                this.gameObject.SetActiveEx(true);
                this.transformStatus.SetStatus(Bean<CrystalTransportMan>.Instance.centerBtnstatus);
                if (Bean<CrystalTransportMan>.Instance.centerBtnstatus == "2")
                {
                    OnOpenRaffleView();
                }
            }
            else
            {
                this.gameObject.SetActiveEx(false);
            }         
        }  
    }
}
