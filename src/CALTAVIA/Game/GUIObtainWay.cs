/*
 * List item for one way of obtaining something. OnItemDataUpdated fills the icon, title and text
 * from a DataObtainWay and shows either the find button or the not-opened mark, depending on
 * whether the target can be reached. Clicking find jumps there. Dungeon-type ways first read what
 * the parent window was showing (a cost, an item or a hero id) so the dungeon jump can carry it,
 * and keep a handle for the temporarily hidden parent in a static list. RestoreWindows disposes
 * those handles.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    
    public class GUIObtainWay : UIListItem
    {
        public UISprite icon;
        public UILabel title;
        public UILabel info;
        public Collider btnFind;
        public UISprite unOpened;

        /// <summary>
        /// Static and shared by all items. Each entry is a handle from HideWindowTemporarily and is
        /// kept until RestoreWindows disposes it.
        /// </summary>
        private static readonly  List<IDisposable> HiddenWindows = new List<IDisposable>();

        /// <summary>
        /// Disposes the handles in insertion order, then empties the list so no handle is disposed
        /// twice.
        /// </summary>
        public static void RestoreWindows()
        {
            for (int i = 0; i < HiddenWindows.Count; ++i)
            {
                HiddenWindows[i].Dispose();
            }
            HiddenWindows.Clear();
        }

        /// <summary>
        /// Hides each configured close command, skipping this when the config list is null, then
        /// restores the temporarily hidden windows.
        /// </summary>
        public static void CloseWindows()
        {
            if (Config.obtaionwayconst.close_cmds != null)
            {
                foreach (var cmd in Config.obtaionwayconst.close_cmds)
                {
                    Bean<UIMan>.Instance.NavigateHide(cmd);
                }
            }

            RestoreWindows();
        }

        private DataObtainWay dataObtainWay;

        protected override void OnStart()
        {
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            btnFind.OnClick(OnClickBtnFind);
        }

        public void OnClickBtnFind()
        {
            OnFindClick();

        }

        /// <summary>
        /// OnItemDataUpdated must have set dataObtainWay first. A null obtainWay logs a crash and
        /// returns without jumping.
        /// </summary>
        public void OnFindClick()
        {
            if (dataObtainWay.obtainWay == null)
            {
                LogMan.Crash("ConfObtainWay is null!!");
                return;
            }

            // The four dungeon types share this path; every other type falls through to
            // JumpToObtainWay.
            if (dataObtainWay.obtainWay.type == ConfObtainWay.WayType.DUNGEON || dataObtainWay.obtainWay.type == ConfObtainWay.WayType.DUNGEON_COMMON || dataObtainWay.obtainWay.type == ConfObtainWay.WayType.DUNGEON_ELITE || dataObtainWay.obtainWay.type == ConfObtainWay.WayType.DUNGEON_NIGHTMARE)
            {
                ConfCost cost = null;
                ConfItem item = null;
                int heroid = 0;

                // At most one of cost, item and heroid gets filled, chosen by the parent window's
                // command and its action type. A parent or action that doesn't match leaves all
                // three empty.
                if (dataObtainWay.parentCmdID == CmdID.CmdItemInfo)
                {
                    var Cmd = Bean<UIMan>.Instance.GetCmd<GUIItemInfo.Cmd>(dataObtainWay.parentCmdID);
                    if (Cmd != null)
                    {
                        var action = Cmd.action;
                        if (action is GUIItemInfo.CmdActionShowCost)
                        {
                            cost = (action as GUIItemInfo.CmdActionShowCost).cost;
                        }
                        else if (action is GUIItemInfo.CmdActionShowWithObtainWay)
                        {
                            item = (action as GUIItemInfo.CmdActionShowWithObtainWay).item;
                        }
                        else if (action is GUIItemInfo.CmdActionShowInfoOnly)
                        {
                            item = (action as GUIItemInfo.CmdActionShowInfoOnly).item;
                        }
                    }

                }
                else if (dataObtainWay.parentCmdID == CmdID.CmdEquipmentInfo)
                {
                    var Cmd = Bean<UIMan>.Instance.GetCmd<GUIEquipmentInfo.Cmd>(dataObtainWay.parentCmdID);
                    if (Cmd != null)
                    {
                        var action = Cmd.action;
                        if (action is GUIEquipmentInfo.CmdActionOpenPreview)
                        {
                            // An equipment preview carries only an id, so the item is resolved
                            // from config.
                            item = Config.Get<ConfItemEquipment>((action as GUIEquipmentInfo.CmdActionOpenPreview).EquipmentId);
                        }
                    }
                }
                else if (dataObtainWay.parentCmdID == CmdID.CmdEquipmentFragmentInfo)
                {
                    var Cmd = Bean<UIMan>.Instance.GetCmd<GUIEquipmentFragmentInfo.Cmd>(dataObtainWay.parentCmdID);
                    if (Cmd != null)
                    {
                        var action = Cmd.action;
                        if (action is GUIEquipmentFragmentInfo.CmdActionOpenById)
                        {
                            item = Config.Get<ConfItemEquipmentFragment>((action as GUIEquipmentFragmentInfo.CmdActionOpenById).FragmentId);
                        }
                    }
                }
                else if (dataObtainWay.parentCmdID == CmdID.CmdHeroFragmentInfo)
                {
                    var Cmd = Bean<UIMan>.Instance.GetCmd<GUIHeroFragmentInfo.Cmd>(dataObtainWay.parentCmdID);
                    if (Cmd != null)
                    {
                        var action = Cmd.action;
                        if (action is GUIHeroFragmentInfo.CmdActionOpenById)
                        {
                            item = Config.Get<ConfItemHeroFragment>((action as GUIHeroFragmentInfo.CmdActionOpenById).FragmentId);
                        }
                        else if (action is GUIHeroFragmentInfo.CmdActionOpen)
                        {
                            item = (action as GUIHeroFragmentInfo.CmdActionOpen).Fragment.ConfFragment;
                        }

                    }
                }
                else if (dataObtainWay.parentCmdID == CmdID.CmdHeroInfoDialog)
                {

                    var Cmd = Bean<UIMan>.Instance.GetCmd<GUIHeroInfoDialog.Cmd>(dataObtainWay.parentCmdID);
                    if (Cmd != null)
                    {
                        var action = Cmd.action;
                        if (action is GUIHeroInfoDialog.CmdActionOpenWithHeroId)
                        {
                            heroid = (action as GUIHeroInfoDialog.CmdActionOpenWithHeroId).HeroId;
                        }
                        else if (action is GUIHeroInfoDialog.CmdActionOpenWithDataHero)
                        {
                            heroid = (action as GUIHeroInfoDialog.CmdActionOpenWithDataHero).Hero.cfgId;
                        }
                    }
                }

                // Needs a non-empty parameter list whose first entry is a nonzero dungeon id. The
                // jump then prefers cost, then item, then a positive hero id, and otherwise goes
                // to the id directly. For example, an item-info parent with a show-cost action
                // jumps with that cost.
                if (dataObtainWay.obtainWay.parameters != null && dataObtainWay.obtainWay.parameters.Length != 0 && dataObtainWay.obtainWay.parameters[0] != 0)
                {
                    if (cost != null)
                    {
                        JumpTool.JumpToDungeonForObtainItem(dataObtainWay.obtainWay.parameters[0], cost);
                    }
                    else if (item != null)
                    {
                        JumpTool.JumpToDungeonForObtainItem(dataObtainWay.obtainWay.parameters[0], item);
                    }
                    else if (heroid > 0)
                    {
                        JumpTool.JumpToDungeonForObtainItem(dataObtainWay.obtainWay.parameters[0], heroid);
                    }
                    else
                    {
                        JumpTool.JumpToDungeonWithIdDirectly(dataObtainWay.obtainWay.parameters[0]);
                    }

                    // The parent is hidden temporarily and its handle stored for RestoreWindows.
                    // The branch below hides it by navigation instead and keeps no handle.
                    HiddenWindows.Add(Bean<UIMan>.Instance.HideWindowTemporarily(dataObtainWay.parentCmdID, true));
                }
                else
                {
                    JumpTool.JumpToDungeon();
                    Bean<UIMan>.Instance.NavigateHide(dataObtainWay.parentCmdID);
                }


                // Hides the other configured windows. The parent is skipped because one of the
                // branches above already hid it.
                if (Config.obtaionwayconst.close_cmds != null)
                {
                    foreach (var cmd in Config.obtaionwayconst.close_cmds)
                    {
                        if (cmd == dataObtainWay.parentCmdID)
                        {
                            continue;
                        }
                        Bean<UIMan>.Instance.NavigateHide(cmd);
                    }
                }
            }
            else
            {
                // Non-dungeon ways close the configured windows and restore any hidden ones before
                // jumping by the way's id.
                CloseWindows();
                JumpTool.JumpToObtainWay(dataObtainWay.obtainWay.id);
            }


        }


        /// <summary>
        /// Data that is not a DataObtainWay leaves every widget as it was. The button and the
        /// not-opened mark are both hidden first, so PureDescription ways show neither.
        /// </summary>
        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            dataObtainWay = d as DataObtainWay;
            if (dataObtainWay != null)
            {
                var d2 = dataObtainWay.obtainWay;
                icon.SetSpriteEx(d2.icon_path);

                title.SetTextEx(Locale.L(d2.title));

                unOpened.SetActiveEx(false);
                btnFind.SetActiveEx(false);
                if (d2.type == ConfObtainWay.WayType.PureDescription)
                {
                    info.SetTextEx(Locale.L(d2.desc));
                }
                else if (d2.type == ConfObtainWay.WayType.DUNGEON_COMMON || d2.type == ConfObtainWay.WayType.DUNGEON_ELITE || d2.type == ConfObtainWay.WayType.DUNGEON_NIGHTMARE)
                {
                    // The first parameter is the dungeon id, or 0 when there are no parameters.
                    var dungeonId = d2.parameters != null && d2.parameters.Length != 0 ? d2.parameters[0] : 0;
                    var confDungeon = Config.Get<ConfDungeon>(dungeonId);
                    if (confDungeon != null) info.SetTextEx(Locale.L(confDungeon.name));
                    // Elite and nightmare ways also need their chapter type open, but this is
                    // checked only after the dungeon jump itself is allowed. For example, an elite
                    // way whose dungeon is reachable but whose hard chapters are closed shows the
                    // not-opened mark and hides the button.
                    bool isOpen = JumpTool.CanJumpToSystemDungeon(dungeonId);
                    if (isOpen)
                    {
                        if (d2.type == ConfObtainWay.WayType.DUNGEON_ELITE)
                        {
                            isOpen = Bean<DungeonMan>.Instance.GetChapterTypeIsOpen(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
                        }
                        else if (d2.type == ConfObtainWay.WayType.DUNGEON_NIGHTMARE)
                        {
                            isOpen = Bean<DungeonMan>.Instance.GetChapterTypeIsOpen(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
                        }
                    }

                    unOpened.SetActiveEx(!isOpen);
                    btnFind.SetActiveEx(isOpen);
                }
                else
                {
                    info.SetTextEx(Locale.L(d2.desc));
                    bool canJump = false;

                    // Plain DUNGEON ways land here, show the description text and are checked by
                    // dungeon id; other types are checked by the way's id.
                    if (d2.type == ConfObtainWay.WayType.DUNGEON)
                    {
                        canJump = JumpTool.CanJumpToSystemDungeon(d2.parameters != null && d2.parameters.Length != 0 ? d2.parameters[0] : 0);
                    }
                    else
                    {
                        canJump = JumpTool.CanJumpToObtainWay(d2.id);
                    }

                    unOpened.SetActiveEx(!canJump);
                    btnFind.SetActiveEx(canJump);
                }





            }

        }

        /// <summary>
        /// Only DataObtainWay data is handled by this item.
        /// </summary>
        public override bool IsRightItemForData(object d)
        {
            return d is DataObtainWay;
        }
    }

}
