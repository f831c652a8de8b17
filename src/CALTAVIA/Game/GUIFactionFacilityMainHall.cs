/*
 * Runs the faction main-hall window, which lists the facilities of the local user's faction that
 * are available. The close button is wired once in OnInit. Manager and facility events are
 * subscribed on every show and removed on hide. Showing the window, a facility update or a
 * level-up all rebuild the list through FillInList.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionFacilityMainHall : GUIWindow
    {
		/// <summary>
		/// The command that navigates to this window. It carries only its command id.
		/// </summary>
		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdFactionFacilityMainHall)
			{
			}
		}
		
        [SerializeField] Collider buttonClose;
        [SerializeField] UIList list;

        List<DataFactionFacility> facilityList;
        ListProvider facilityListDataProvider;

        public GUIFactionFacilityMainHall()
        {
            // The list and its provider are allocated once and reused for every rebuild.
            facilityList = new List<DataFactionFacility>();
            facilityListDataProvider = new ListProvider();
        }

        protected override void OnInit()
        {
            RegisterInternalEvents();
        }

        protected override void OnShow()
        {
            // Subscriptions are added before the first fill, so an update that arrives during or
            // after the fill triggers another rebuild.
            RegisterExternalEvents();
            FillInList();
        }

        protected override void OnHide()
        {
            UnregisterExternalEvents();
        }

        void RegisterInternalEvents()
        {
            UIEventUtils.OnClick(buttonClose, OnClickButtonClose);
        }

        void RegisterExternalEvents()
        {
            var man = Bean<LocalUserFactionMan>.Instance;
            man.UpdatedFacilities += OnUpdatedFacilities;
            
            var myFacilities = man.MyFaction.Facilities;
            myFacilities.FacilityLevelUp += OnFacilityLevelUp;
        }

        void UnregisterExternalEvents()
        {
            var man = Bean<LocalUserFactionMan>.Instance;
            man.UpdatedFacilities -= OnUpdatedFacilities;
            
            var myFacilities = man.MyFaction.Facilities;
            myFacilities.FacilityLevelUp -= OnFacilityLevelUp;
        }

        void OnUpdatedFacilities()
        {
            FillInList();
        }

        void OnFacilityLevelUp(object sender, FacilityLevelUpEventArgs e)
        {
            FillInList();
        }

        void OnClickButtonClose()
        {
            Finish(null);
        }

        void FillInList()
        {
            var facilities = Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities;
            // The temporary list is only read here. It is disposed once its entries have been
            // copied into facilityList.
            var facilityListTemp = facilities.ToTempList();

            facilityList.Clear();
            var total = facilityListTemp.Count;
            for(var i = 0; i < total; ++i)
            {
                var facility = facilityListTemp[i];
                // Null entries and facilities that IsFacilityAvailable rejects are left out. When
                // every entry is filtered, the list shows nothing.
                if(facility == null)
                    continue;

                if(!facilities.IsFacilityAvailable(facility))
                    continue;

                facilityList.Add(facility);
            }
            facilityListTemp.Dispose();

            facilityListDataProvider.Set(facilityList);
            list.SetData(facilityListDataProvider, true);
            // The list is reset to its start after each rebuild, including rebuilds triggered by
            // events.
            list.ResetPosition();
        }
    }
}
