/*
 * Builds the slot list for one bag view and sends click events on its slots to per-item actions.
 * GetData reads the bag-show config for moduleName, falling back to the main package's config,
 * joins the cells of every bag/page pair on the requested page, and sorts them with compare when
 * one is set. SendEvent matches the event name against the three public constants and calls the
 * matching Act* delegate. Subclasses point those delegates at their virtual handlers through
 * SetDefaultEventHander. OnSendEvent then runs for every event.
 */
using System;
using System.Collections.Generic;
using LitJson;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class BagItemInfo
	{
		public const string EventClickItem = "OnClickItem";
		public const string EventClickItemUse = "OnClickItemUse";
		public const string EventClickItemUseSatisfiedCondition = "OnClickItemUseSatisfyCondition";
		public const ModuleName DefaultModule = ModuleName.MODULE_NAME_MAINPACKAGE;

		/// <summary>
		/// Selects which bag-show config confBag reads; subclasses set it in their constructors.
		/// </summary>
		protected ModuleName moduleName;
		/// <summary>
		/// Optional sort used by GetData; when null, cells keep the order the item manager returned
		/// them, pair by pair.
		/// </summary>
		public System.Comparison<DataBagSlot> compare = null;
		private int pageIndex;

		public void SendEvent(string evt, object eventParam = null)
		{
			// Only a DataItem payload can reach the click actions; a null or other payload skips
			// them but still reaches OnSendEvent below.
			var param = eventParam as DataItem; 
			if (param != null)
			{
				if (evt.Equals(EventClickItem))
				{
					ActOnClickItem(param);
				}
				else if (evt.Equals(EventClickItemUse))
				{
					ActOnClickButtonUse(param);
				}
				else if (evt.Equals(EventClickItemUseSatisfiedCondition))
				{
					ActOnClickButtonUseSatisfiedCondition(param);
				}
			}

			OnSendEvent(eventParam);
		}

		private ConfBagShow confBag
		{
			get
			{
				// Evaluated on every access, so GetData queries the item manager again each time
				// it reads confBag; a module with no config of its own gets the main package's
				// layout.
				ConfBagShow bagShow = Bean<ItemMan>.Instance.GetBagShowConf(moduleName);
				return bagShow != null? bagShow : Bean<ItemMan>.Instance.GetBagShowConf(ModuleName.MODULE_NAME_MAINPACKAGE);
			}
		}
		
		/// <summary>
		/// Default for all three Act* delegates, so a subclass that never calls
		/// SetDefaultEventHander only logs on clicks.
		/// </summary>
		private static void DummyAct(DataItem d) { LogMan.Log("dummy action clicked~!"); }

		public void SetPageIndex(int index)
		{
			pageIndex = index;
		}

        public virtual List<DataBagSlot> GetData(int index = 0)
        {
            pageIndex = index;
            List<DataBagSlot> tmp_all_pages_data = new List<DataBagSlot>();
            // A page index past the configured pages returns an empty list; with two configured
            // pages, index 2 returns nothing.
            if (pageIndex >= confBag.page_infos.Length)
            {
                return tmp_all_pages_data;
            }

            // Each bag/page pair of the page adds its cells in turn, so one view can merge several
            // bags before the optional sort.
            for (int i = 0; i < confBag.page_infos[pageIndex].pairs.Length; i++)
                tmp_all_pages_data.AddRange(Bean<ItemMan>.Instance.GetPageCells(confBag.page_infos[pageIndex].pairs[i].bag_type, confBag.page_infos[pageIndex].pairs[i].page_type));
            if (compare != null)
                tmp_all_pages_data.Sort(compare);
            return tmp_all_pages_data;
        }

		/// <summary>
		/// Subclass constructors call this so that clicks reach their overrides; it must run before
		/// any event is sent, or DummyAct handles the clicks.
		/// </summary>
		protected void SetDefaultEventHander()
		{
			ActOnClickItem = OnClickItem;
			ActOnClickButtonUse = OnClickItemUse;
			ActOnClickButtonUseSatisfiedCondition = OnClickButtonUseSatisfiedCondition;
		}

        public virtual bool HasRedDotHint()
        {
            return false;
        }

        public virtual bool HasConditionSatisfied(DataItem data)
        {
            // Returns false when no condition was assigned; only the equipment-fragment view sets
            // one.
            return ButtonSwitchCondition != null ? ButtonSwitchCondition.Invoke (data) : false;
        }

        protected virtual void OnSendEvent(object param)
        {
        }

        protected virtual void OnClickItemUse(DataItem data)
        {
            onClickUseDefault(data);
        }

        protected virtual void OnClickItem(DataItem data)
        {
        }

        protected virtual void OnClickButtonUseSatisfiedCondition(DataItem data)
        {
        }

		/// <summary>
		/// Use action for item types without a special handler: dungeon items open the PVE or the
		/// triple dungeon screen by play type and then return, even when the dungeon config is
		/// missing. Other items jump via jump_type if JumpTool allows it, or else show the not-open
		/// message.
		/// </summary>
		protected static Action<DataItem> onClickUseDefault = (DataItem t) =>
		{
            ConfItem conf = t.Conf;
            if (conf != null)
            {
                var confItemDungeon = conf as ConfItemDungeon;
                if (confItemDungeon != null)
                {
                    var config = Config.Get<ConfDungeon>(confItemDungeon.dungeon_id);
                    if (config != null)
                    {
                        if (config.playType == DungeonPlayType.ItemPVEDungeon)
                        {
                            CmdUniversal cmd = new CmdUniversal(CmdID.CmdItemPVEDungeon);
                            cmd.Set("id", confItemDungeon.id);
                            Bean<UIMan>.Instance.NavigateShow(cmd);
                        }
                        else
                        {
                            CmdUniversal cmd = new CmdUniversal(CmdID.CmdItemTripleDungeon);
                            cmd.Set("id", confItemDungeon.id);
                            Bean<UIMan>.Instance.NavigateShow(cmd);
                        }
                    }
                    return;
                }
                if (JumpTool.CanJump(conf.jump_type, 0, 0))
                {
                    JumpTool.JumpTo(conf.jump_type, 0, 0);
                }
                else
                {
                    var msg = Locale.L("ui.common.system.not.open");
                    UIUtils.ShowSystemErrorMessage(msg);
                }
            }
		};

		#region Methods of subclass must be set somewhere

		protected Action<DataItem> ActOnClickItem = DummyAct;
		protected Action<DataItem> ActOnClickButtonUse = DummyAct;
		protected Action<DataItem> ActOnClickButtonUseSatisfiedCondition = DummyAct;

        // for equipment
		protected Func<DataItem, bool> ButtonSwitchCondition;

		#endregion
	}
}
