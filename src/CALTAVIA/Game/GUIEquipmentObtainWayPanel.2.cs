/*
 * Shows where an item or piece of equipment can be obtained, filling a UI list from the item's
 * configured obtain-way IDs or showing an empty placeholder when it has none. Every entry point
 * resolves to a config object, then asks ItemMan to build the ways and hands them to the list
 * through a ListProvider. The tutorial hooks read that same provider back to find the row of the
 * first suitable dungeon way, so they only work after SetObtainWay has filled the list.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEquipmentObtainWayPanel : GUIView
    {
        /// <summary>
        /// Placeholder shown instead of the list when the config has no obtain-way IDs.
        /// </summary>
        public GameObject empty;

        public UIList list;

        /// <summary>
        /// Null equipment or equipment without a config leaves the panel as it was, without
        /// clearing the list or showing the placeholder.
        /// </summary>
        public void SetObtainWay(DataItemEquipment equipment)
        {
            if (equipment == null || equipment.EquipmentConf == null)
                return;
            SetObtainWay(equipment.EquipmentConf);
        }

        public void SetObtainWay(ConfItemEquipment conf)
        {
            // A null config, null ID array or empty ID array all count as "no ways": the list is
            // cleared with null data and the placeholder is shown.
            if (conf == null || conf.obtain_way_ids == null ||
                conf.obtain_way_ids.Length < 1)
            {
                list.SetData(null, true);
                empty.SetActiveEx(true);
            }
            else
            {
                empty.SetActiveEx(false);
                var lst = Bean<ItemMan>.Instance.GetObtainWays(conf, CmdID.CmdEquipmentInfo);
                list.SetData(new ListProvider(lst), true);
            }
        }

        /// <summary>
        /// Same flow as the equipment-config overload, for plain item configs.
        /// </summary>
        public void SetObtainWay(ConfItem conf)
        {
            if (conf == null || 
                conf.obtain_way_ids == null ||
                conf.obtain_way_ids.Length < 1)
            {
                list.SetData(null, true);
                empty.SetActiveEx(true);
            }
            else
            {
                empty.SetActiveEx(false);
                var lst = Bean<ItemMan>.Instance.GetObtainWays(conf, CmdID.CmdEquipmentInfo);
                list.SetData(new ListProvider(lst), true);
            }
        }

        /// <summary>
        /// An unknown item ID leaves the panel unchanged.
        /// </summary>
        public void SetObtainWay(int itemId)
        {
            ConfItem item = Config.Get<ConfItem>(itemId);
            if (item != null)
            {
                SetObtainWay(item);
            }
        }

        
        /// <summary>
        /// Tutorial lookup: scans the provider in list order and returns the find button of the
        /// first common-dungeon way that has at least one parameter and whose first parameter
        /// DungeonMan allows to be shown. Returns null for any other alias, an empty list, or when
        /// no row matches or the row has no button.
        /// </summary>
        public GameObject GetButton(string buttonAlias, int param)
        {
            switch (buttonAlias)
            {
                case "ClickFirstDungeonObtainBtn":
                    if (list != null)
                    {
                        ListProvider data = list.GetData() as ListProvider;
                        if (data != null)
                        {
                            for (int i = 0, c = data.Count; i < c; ++i)
                            {
                                DataObtainWay obtainWay = data[i] as DataObtainWay;

                                if (obtainWay != null && obtainWay.obtainWay.type == ConfObtainWay.WayType.DUNGEON_COMMON && obtainWay.obtainWay.parameters.Length != 0 && Bean<DungeonMan>.Instance.CanShow(obtainWay.obtainWay.parameters[0]))
                                {
                                    GUIObtainWay item = list.ItemAt(i) as GUIObtainWay;
                                    if (item != null && item.btnFind != null)
                                    {
                                        return item.btnFind.gameObject;
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Tutorial action for the same alias: triggers the find click of the first common-dungeon
        /// row. Unlike GetButton, it does not check the parameters or DungeonMan.CanShow.
        /// </summary>
        public void DoTutorialStep(string buttonAlias, int param)
        {
            switch (buttonAlias)
            {
                case "ClickFirstDungeonObtainBtn":
                    if (list != null)
                    {
                        ListProvider data = list.GetData() as ListProvider;
                        if (data != null)
                        {
                            for (int i = 0, c = data.Count; i < c; ++i)
                            {
                                DataObtainWay obtainWay = data[i] as DataObtainWay;
                                if (obtainWay != null && obtainWay.obtainWay.type == ConfObtainWay.WayType.DUNGEON_COMMON)
                                {
                                    GUIObtainWay item = list.ItemAt(i) as GUIObtainWay;
                                    if (item != null)
                                    {
                                        item.OnFindClick();
                                        // Leaves the loop after the first row that was clicked.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
        }
    }
}
