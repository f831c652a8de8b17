/*
 * Lists the ways an equipment fragment can be obtained, or shows an empty marker when its config
 * names no obtain-way ids. The item overload forwards the fragment's config. The config overload
 * asks ItemMan for the ways, tagged with CmdEquipmentFragmentInfo as the source command, and hands
 * them to the list.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIEquipmentFragmentObtainWayPanel : GUIView {
       
        public GameObject empty;
        public UIList list;

        public void SetObtainWay(DataItemEquipmentFragment fragment) {
            if(fragment == null || fragment.ConfFragment == null)
                return;
            SetObtainWay(fragment.ConfFragment);
        }

        public void SetObtainWay(ConfItemEquipmentFragment conf) {
            // A null config, null ids or an empty id array all clear the list and show the empty
            // marker.
            if( !(conf != null && conf.obtain_way_ids != null) || conf.obtain_way_ids.Length < 1) {
                list.SetData(null);
                empty.SetActiveEx(true);
            }
            else {
                empty.SetActiveEx(false);
                List<DataObtainWay> obtainWayList = Bean<ItemMan>.Instance.GetObtainWays(conf, CmdID.CmdEquipmentFragmentInfo);
                list.SetData(new ListProvider(obtainWayList));
            }
        }

        public void ScrollToTop(){
            list.ResetPosition();
        }
    } 
}
