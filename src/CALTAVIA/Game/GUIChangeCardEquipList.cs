/*
 * Shows the change cards held in the change-card bag and closes once one is put on. OnShow hooks
 * five handlers onto item-manager events. A successful put-on hides the window through navigation,
 * and a put-off or an item use rebuilds the list. Put-on requests and successes are also passed on
 * to the transformation manager and ItemTool. OnHide removes the same five handlers, so each one
 * added in OnShow needs its matching removal.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    public class GUIChangeCardEquipList : GUIWindow
    {
        public class Cmd : CmdBase
        {
            /// <summary>
            /// Registers the command under CmdChangeCardEquipList, the same id that OnClickClose
            /// passes to NavigateHide.
            /// </summary>
            public Cmd() : base(CmdID.CmdChangeCardEquipList)
            {
            }
        }

        public UIList list;
        public UILabel tabLabel;
        public Collider closeButton;

        private readonly ListProvider provider = new ListProvider();

        protected override void OnInit()
        {
            base.OnInit();
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            closeButton.OnClick(OnClickClose);
        }

        private void OnClickClose()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdChangeCardEquipList);
        }

        protected override void OnShow()
        {
            // Each += adds another entry to the event's invocation list, so without the matching
            // -= in OnHide a second show would run these handlers twice.
            Bean<ItemMan>.Instance.OnPutOnChangeCardSuccess += OnClickClose;
            Bean<ItemMan>.Instance.OnPutOffChangeCardSuccess += OnRefresh;
            Bean<ItemMan>.Instance.OnItemUsed += OnRefresh;
            // This handler belongs to whatever PlayerTransformationMan instance Bean returns at
            // this moment; OnHide only removes it if Bean returns that same instance there.
            Bean<ItemMan>.Instance.OnPutOnChangeCard += Bean<PlayerTransformationMan>.Instance.Transformation;
            Bean<ItemMan>.Instance.OnPutOnChangeCardSuccess += ItemTool.OnPutOnChangeCardSuccess;
        }

        protected override void OnHide()
        {
            Bean<ItemMan>.Instance.OnPutOnChangeCard -= Bean<PlayerTransformationMan>.Instance.Transformation;
            Bean<ItemMan>.Instance.OnPutOnChangeCardSuccess -= ItemTool.OnPutOnChangeCardSuccess;
            Bean<ItemMan>.Instance.OnPutOnChangeCardSuccess -= OnClickClose;
            Bean<ItemMan>.Instance.OnPutOffChangeCardSuccess -= OnRefresh;
            Bean<ItemMan>.Instance.OnItemUsed -= OnRefresh;
        }

        protected override void OnRefresh()
        {
            RefreshList();
        }

        private void RefreshList()
        {
            // Builds a new list and a new provider on each refresh, so the rows match the bag's
            // change-card cells at the moment of the call.
            var l = new List<DataBagSlot>();
            l.AddRange(Bean<ItemMan>.Instance.GetPageCells(BagType.CHANGE_CARD_PACK,
                                                           ConfItem.Type.ITEM_TYPE_CHANGE_CARD));
            list.SetData(new ListProvider(l), true);
        }
    }
}
