/*
 * Defines the concrete bag views on top of BagItemInfo, each choosing a bag-show module, a sort
 * comparison and what a slot tap or use-button tap does. Every explicit constructor calls
 * SetDefaultEventHander first, so the base Act* delegates reach the overrides here. On the main
 * view the use button looks up a per-type action in a static map, which the static constructor
 * fills once, and falls back to the base default action for unregistered types. Red-dot hints come
 * from the item manager or from Lua functions.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class BagMainItemInfo : BagItemInfo
	{
		#region Normal Function
		/// <summary>
		/// Shared by all instances and filled once by the static constructor; the custom comparer
		/// hashes each item type by its integer value.
		/// </summary>
		public static Dictionary<ConfItem.Type,Action<DataItem>> clickActMap = new Dictionary<ConfItem.Type,Action<DataItem>>(new ConfItemTypeComparer());
		class ConfItemTypeComparer : IEqualityComparer<ConfItem.Type>
		{
			public bool Equals(ConfItem.Type x, ConfItem.Type y)
			{
				return x == y;
			}
			public int GetHashCode(ConfItem.Type obj)
			{
				return (int)(obj);
			}
		}
		
		/// <summary>
		/// The first registration for a type wins; later ones for the same type are silently
		/// ignored.
		/// </summary>
		private static void RegisteClickAct(ConfItem.Type type, Action<DataItem> onClickUse)
		{
			if(clickActMap.ContainsKey(type))
				return;
			clickActMap.Add(type, onClickUse);
		}

		static BagMainItemInfo()
		{
			// An expired change card is deleted instead of put on.
			RegisteClickAct(ConfItem.Type.ITEM_TYPE_CHANGE_CARD,(DataItem d) =>
			{
				if (Bean<ItemMan>.Instance.IsItemExpired(d))
				{
					Bean<ItemMan>.Instance.DeleteExpiredItem(d.uuid);	
				}
				else
				{
					Bean<ItemMan>.Instance.PutOnChangeCard(d.uuid);
				}
			});

			// Gift flow: level check, VIP check, full-package check, then batch handling. With
			// recommend_batch_count 10 and 15 owned, a stop condition opens the exhaust dialog,
			// which offers use once or the batch screen; without a stop condition it opens the
			// consume dialog. With 10 owned, or a recommend count of 0, the gift is used at once.
			RegisteClickAct(ConfItem.Type.ITEM_TYPE_GIFT,(DataItem d) =>
			{
                var config = d.Conf as ConfItemGift;
                if (config.req_level > Bean<RoleMan>.Instance.GetLevel())
                {
                    UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("ui.item.use.need.level"),config.req_level));
                    return;
                }
                if (config.req_vip_level > Bean<VIPMan>.Instance.GetVIPLevel())
                {
                    UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("ui.item.use.need.viplevel"),config.req_vip_level));
                    return;
                }
                if (ItemTool.CheckPackageIsFull())
                    return;

                if (config.batch_stop_condition != null && config.recommend_batch_count > 0 && d.count > config.recommend_batch_count)
                {
                    var dialog = new DialogExhaustItem(config.id);
                    dialog.ClickButtonOnce += (p1, p2) => { ItemTool.UseItemGift(d.uuid); };
                    dialog.ClickButtonExhaust += (p1, p2) => { Bean<UIMan>.Instance.NavigateShow (new GUIBatchGetItem.Cmd () {itemId = config.id}); };
                    dialog.Show();
                }
                else if (config.recommend_batch_count > 0 && d.count > config.recommend_batch_count)
                {
                    var dialog = new DialogConsumeItem(config.id);
                    dialog.Show();
                }
                else
                {
                    ItemTool.UseItemGift(d.uuid);
                }
			});

            // Follows the same checks and batch rules as the plain gift handler above.
            RegisteClickAct(ConfItem.Type.ITEM_TYPE_GIFT_GUARANTEED, (DataItem d) =>
            {
                var config = d.Conf as ConfItemGift;
                if (config.req_level > Bean<RoleMan>.Instance.GetLevel())
                {
                    UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("ui.item.use.need.level"),config.req_level));
                    return;
                }
                if (config.req_vip_level > Bean<VIPMan>.Instance.GetVIPLevel())
                {
                    UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("ui.item.use.need.viplevel"),config.req_vip_level));
                    return;
                }
                if (ItemTool.CheckPackageIsFull())
                    return;

                if (config.batch_stop_condition != null && config.recommend_batch_count > 0 && d.count > config.recommend_batch_count)
                {
                    var dialog = new DialogExhaustItem(config.id);
                    dialog.ClickButtonOnce += (p1, p2) => { ItemTool.UseItemGift(d.uuid); };
                    dialog.ClickButtonExhaust += (p1, p2) => { Bean<UIMan>.Instance.NavigateShow (new GUIBatchGetItem.Cmd () {itemId = config.id}); };
                    dialog.Show();
                }
                else if (config.recommend_batch_count > 0 && d.count > config.recommend_batch_count)
                {
                    var dialog = new DialogConsumeItem(config.id);
                    dialog.Show();
                }
                else
                {
                    ItemTool.UseItemGift(d.uuid);
                }
            });

            // Shows the consume dialog only when the stack exceeds a positive recommended batch
            // count; otherwise uses one item from the main pack.
            RegisteClickAct(ConfItem.Type.ITEM_TYPE_ADD_VALUE,(DataItem d) =>
            {
                var config = d.Conf as ConfItemAddValue;

                if (config.recommend_batch_count > 0 && d.count > config.recommend_batch_count)
                {
                    var dialog = new DialogConsumeItem(config.id);
                    dialog.Show();
                }
                else
                {
                    ItemTool.UseItem (BagType.MAIN_PACK, d.uuid);
                }
			});

			// Same routing as the default dungeon branch, but it never falls back to a jump;
			// nothing happens if the item is not a dungeon item or the dungeon config is missing.
			RegisteClickAct(ConfItem.Type.ITEM_TYPE_DUNGEON, (DataItem d) =>
				{
					var conf3ditem = d.Conf as ConfItemDungeon;
					if (conf3ditem != null)
					{
						var config = Config.Get<ConfDungeon>(conf3ditem.dungeon_id);
						if (config != null)
						{
							if (config.playType == DungeonPlayType.ItemPVEDungeon)
							{
								CmdUniversal cmd = new CmdUniversal(CmdID.CmdItemPVEDungeon);
								cmd.Set("id", conf3ditem.id);
								Bean<UIMan>.Instance.NavigateShow(cmd);
							}
							else
							{
								CmdUniversal cmd = new CmdUniversal(CmdID.CmdItemTripleDungeon);
								cmd.Set("id", conf3ditem.id);
								Bean<UIMan>.Instance.NavigateShow(cmd);
							}
						}
					}
				});
		}

		/// <summary>
		/// Items with a null Conf do nothing; otherwise the type's registered action runs, or the
		/// base default action when the type is unregistered.
		/// </summary>
		protected override void OnClickItemUse(DataItem data)
		{
			ConfItem conf = data.Conf;
			if (conf != null)
			{
				Action<DataItem> act = null;
				if(clickActMap.TryGetValue(conf.type, out act))
                    act(data);
                else
                    onClickUseDefault(data);
			}
		}

		protected override void OnClickItem(DataItem data)
		{
            ItemTool.OpenItemInfoInBag(data);
		}

		/// <summary>
		/// Handlers are wired first, then the module and the sort comparison that GetData uses.
		/// </summary>
		public BagMainItemInfo()
		{
			SetDefaultEventHander();

			this.moduleName = ModuleName.MODULE_NAME_MAINPACKAGE;

			this.compare = Bean<SortMan>.Instance.ItemsComp;
		}
		#endregion
	}

    public class BagEquipFragItemInfo : BagItemInfo
    {
        public BagEquipFragItemInfo()
        {
            SetDefaultEventHander();
            this.moduleName = ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT;
            this.compare = Bean<SortMan>.Instance.EquipmentFragmentsCanComposeComp;
            // Assigning the condition makes HasConditionSatisfied report whether the fragment can
            // be composed.
            this.ButtonSwitchCondition = CanEquipmentFragmentCompose;
        }

        private static bool CanEquipmentFragmentCompose(DataItem data)
        {
            if (data != null)
                return EquipmentTool.CanEquipmentFragmentCompose (data.id);
            return false;
        }

        /// <summary>
        /// The use button and a slot tap both open the fragment's obtain-way view.
        /// </summary>
        protected override void OnClickItemUse(DataItem data)
        {
            if (data != null)
                EquipmentTool.OpenEquipmentFragmentObtainWayFromBag(data.uuid);
        }

        protected override void OnClickItem(DataItem data)
        {
            if (data != null)
                EquipmentTool.OpenEquipmentFragmentObtainWayFromBag(data.uuid);
        }

        /// <summary>
        /// Composing is committed only while the equipment package is not full.
        /// </summary>
        protected override void OnClickButtonUseSatisfiedCondition(DataItem data)
        {
            if (data != null)
            {
                if (! ItemTool.CheckEquipmentPackageIsFull ()) 
                {
                    Bean<EquipmentMan>.Instance.CommitEquipmentCompose (data.id);
                }
            }
        }

        /// <summary>
        /// The red dot follows the item manager's flag for any composable fragment.
        /// </summary>
        public override bool HasRedDotHint ()
        {
            return Bean<ItemMan> .Instance.GetCanEquipmentFragmentCompose ();
        }
    }

	public class BagEquipmentInfo : BagItemInfo
	{
		public BagEquipmentInfo()
		{
			SetDefaultEventHander();
			this.moduleName = ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT;
			// Equipment slots are sorted by the is-on-hero comparison; the use button keeps the
			// base default action.
			this.compare = Bean<SortMan>.Instance.EquipmentsIsOnHeroComp;
		}

		protected override void OnClickItem(DataItem data)
		{
           if (data != null)
               EquipmentTool.OpenEquipmentInfoFromBag(data.uuid);
		}
	}

	public class BagGemInfo : BagItemInfo
	{
		public BagGemInfo()
		{
			SetDefaultEventHander();
			this.moduleName = ModuleName.MODULE_NAME_GEM_PACKAGE;
			// Uses a static SortMan comparison instead of an instance one from the SortMan bean.
			this.compare = SortMan.SortGemPackageSlot;
		}

		protected override void OnClickItem(DataItem data)
		{
            if (data != null)
                GemTool.OpenGemInfoFromBag(data.uuid);
		}
	}

	public class BagTreasureInfo : BagItemInfo
	{
		public BagTreasureInfo()
		{
			SetDefaultEventHander();
			this.moduleName = ModuleName.MODULE_NAME_MAINPACKAGE_TREASURE;
			this.compare =TreasureTool.TreasureIsOnHeroCompare;
		}

		protected override void OnClickItem(DataItem data)
		{
            // The item is passed as DataItemTreasure; an item of another type arrives as null.
            if (data != null)
                TreasureTool.OpenTreasureInfoFromBag(data as DataItemTreasure);
		}

	}
    //超级武器碎片
    public class BagSuperWeaponFragInfo : BagItemInfo
    {
        //红点
        public override bool HasRedDotHint()
        {
            // The Lua result is cast to int before the comparison, so the red dot shows only when
            // that cast value is at least 1.
            return (int)Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("CALTAVIA.SuperWeaponMan", "CalculateSuperWeaponFragmentIndicator") >= 1;
        }
    }

    //神兽碎片
    public class BagPetFragInfo : BagItemInfo
    {
        /// <summary>
        /// Only wires the handlers; moduleName and compare keep their defaults.
        /// </summary>
        public BagPetFragInfo()
        {
            SetDefaultEventHander();
        }
        //红点
        public override bool HasRedDotHint()
        {
            return (int)Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("CALTAVIA.PetMan", "CalculatePetFragmentIndicator") >= 1;
        }

        protected override void OnClickItem(DataItem data)
        {
            // Only pet-fragment items open the Lua fragment info view; any other item type is
            // ignored.
            var confItemPetFragment = data.Conf as ConfItemPetFragment;
            if( confItemPetFragment != null)
                Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.PetMan","ShowPetFragmentInfo",confItemPetFragment.id,false);
        }
    }
}
