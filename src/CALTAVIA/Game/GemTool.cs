/*
 * Static entry points for the gem screens, plus gem experience arithmetic. Open methods build a
 * navigation command for UIMan carrying the gem or config to show. Compose and exchange use
 * NavigateShowOrUpdate, whose callback sets the tab and candidate on the compose-and-transform
 * command. The experience helpers combine gem config exp, extra level exp and ItemGemMan's
 * per-level strengthen cost. The suit-activated and strengthen-success popups are hidden after two
 * seconds through TimeMan.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using Random = UnityEngine.Random;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 宝石相关的接口封装
    /// </summary>
    public static class GemTool
    {
        public static void OpenGemInfoFromBag(long uuid)
        {
            // An unknown uuid opens nothing.
            var g = Bean<ItemGemMan>.Instance.GetDataItemGem(uuid);
            if (g == null)
                return;
            Bean<UIMan>.Instance.NavigateShow(new GUIGemInfo.Cmd {action = new GUIGemInfo.CmdActionOpenInBag {gem = g}});
        }

        public static void OpenGemInfoFromConfId(int gemId)
        {
            ConfItemGem gemConf = Config.Get<ConfItemGem>(gemId, true);
            if (gemConf != null)
            {
                OpenGemInfoFromConf(gemConf);
            }
        }

        public static void OpenGemInfoFromConf(ConfItemGem conf)
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIGemInfo.Cmd
            {
                action = new GUIGemInfo.CmdActionOpenWithInfo {gem = conf}
            });
        }

        public static void OpenGemInfoFromEquipList(DataItemGem gem)
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIGemInfo.Cmd
            {
                action = new GUIGemInfo.CmdActionOpenWithoutStrenghen {gem = gem}
            });
        }

        public static void OpenGemChoose(int heroIndex, int slotIndex, System.Action<DataItemGem> onChooseFinish)
        {
            // A listener exists only with a callback. It passes on the result only when the
            // finished node's parameter is a DataItemGem and ignores anything else.
            UINodeEventListener listener = null;
            if (onChooseFinish != null)
            {
                listener = new UINodeEventListener
                {
                    onNodeFinish = o =>
                    {
                        if (o.ObjectParam is DataItemGem)
                        {
                            if (onChooseFinish != null)
                                onChooseFinish((DataItemGem) o.ObjectParam);
                        }
                    }
                };
            }
            Bean<UIMan>.Instance.NavigateShow(new GUIGemList.Cmd
            {
                heroIndex = heroIndex,
                gemSlot = slotIndex
            }, listener);
        }

        public static void OpenGemStrength(DataItemGem gem)
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIGemStrength.Cmd(gem));
        }

        /// <summary>
        /// 打开宝石合成界面
        /// </summary>
        public static void OpenGemCompose(DataItemGem gem)
        {
            // 0 means no candidate; a gem is preselected only if it is not equipped and can be
            // composed.
            long candidate = 0;
            if (gem != null && !Bean<ItemGemMan>.Instance.IsGemEquiped(gem.uuid)
                            && gem.IsComposeAble())
            {
                candidate = gem.uuid;
            }

            // Any open critical or award result popup from composing is hidden before the compose
            // screen shows.
            if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdGemComposeCriticalResult))
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGemComposeCriticalResult);

            if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdGemAwardResult))
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGemAwardResult);

            Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIComposeAndTransformMain.Cmd>(
                new GUIComposeAndTransformMain.Cmd(),
                o =>
                {
                    o.currentTab = GUIComposeAndTransformMain.Tab.GemCompose;
                    // The candidate goes into the first compose slot.
                    o.gemCmd.composeCandidate[0] = candidate;
                });
        }

        /// <summary>
        /// 获取一个宝石可以提供的总经验，包括通过强化获得的
        /// </summary>
        public static int GetItemExpProvide(DataItemGem gem)
        {
            if (gem == null)
                return 0;
            // Total is config exp plus extra level exp plus the strength cost of each level below
            // the current one; level 3 adds the costs of levels 1 and 2.
            int expProvide = gem.GemConf.exp + gem.GemExtra.level_exp;
            for (int i = 1; i < gem.Level; i++)
            {
                expProvide += ItemGemMan.GetItemStrengthExpNeedByLevel(gem.Qualification, i);
            }

            return expProvide;
        }

        /// <summary>
        /// 获取宝石目标经验对应的强化等级
        /// </summary>
        public static int GetExpStrengthLevelTo(DataItemGem gem, int expProvide)
        {
            // A gem already at max level returns its level unchanged.
            int targetLevel = gem.Level;
            if (targetLevel < gem.MaxLevel)
            {
                expProvide += gem.GemExtra.level_exp;
                // Spends each level's cost in turn. Level 2, max 5, extra exp 10, input 50, costs
                // 30 then 40: 60, then 30 at level 3, then -10 at level 4. The remainder is
                // negative, so 3 is returned. A remainder of exactly 0 keeps the level reached.
                while (expProvide > 0 && targetLevel < gem.MaxLevel)
                {
                    expProvide -= ItemGemMan.GetItemStrengthExpNeedByLevel(gem.Qualification, targetLevel);
                    targetLevel++;
                }

                //多扣了1点经验就退回去
                if (expProvide < 0)
                    targetLevel--;
            }

            return targetLevel;
        }

        /// <summary>
        /// 排序宝石资源
        /// </summary>
        public static int SortFood(UIGemStrengthFoodItem.ItemData left, UIGemStrengthFoodItem.ItemData right)
        {
            return SortMan.SortGemFood(left.gem, right.gem);
        }

        public static List<ConfBonus> GetComposeReturnFromExp(int exp)
        {
            if (exp > 0)
            {
                // Currency returned is the per-exp cost_count times exp.
                var bonusList = new List<ConfBonus>();
                //返回珠宝币数量
                bonusList.Add(new ConfBonus
                {
                    bonus_type = Config.itemgemconst.strength_cost_per_exp.cost_type,
                    bonus_id = Config.itemgemconst.strength_cost_per_exp.cost_id,
                    bonus_count = Config.itemgemconst.strength_cost_per_exp.cost_count * exp
                });

                //然后根据exp返回宝石
                var foodSortedList = Bean<ItemGemMan>.Instance.SortedFoodGemList;
                // Greedy split in SortedFoodGemList order. With food exp 100 then 30 and exp 250,
                // it returns two of the first and one of the second, leaving 20 with no gem.
                for (int i = 0; i < foodSortedList.Count; i++)
                {
                    var num = exp / foodSortedList[i].exp;
                    if (num > 0)
                    {
                        bonusList.Add(new ConfBonus
                        {
                            bonus_type = EGoodsType.GOODS_ITEM,
                            bonus_id = foodSortedList[i].id,
                            bonus_count = num
                        });
                        exp %= foodSortedList[i].exp;
                    }
                }

                return bonusList;
            }

            // Null, not an empty list, for exp of 0 or less.
            return null;
        }

        /// <summary>
        /// 快捷打开宝石包
        /// </summary>
        public static void OpenGemPack()
        {
            JumpTool.OpenModule(ModuleName.MODULE_NAME_GEM_PACKAGE, 0, ActivityType.NONE);
        }

        public static void OpenGemInfoFromHeroTroop(DataItemGem gem, int pos, long heroUuid)
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIGemInfo.Cmd
            {
                action = new GUIGemInfo.CmdActionOpenInHeroTroop
                {
                    gem = gem,
                    Pos = pos,
                    heroUuid = heroUuid
                }
            });
        }

        /// <summary>
        /// 镶嵌宝石后，检查并显示宝石激活
        /// </summary>
        public static void CheckGemPutOnSuitActived(int pos)
        {
            var gem = Bean<ItemGemMan>.Instance.GetDataItemGem(Bean<ItemGemMan>.Instance.GetGemOfPos(pos));
            // Shows only for a gem that has a suit whose activated count is above 1; the popup is
            // hidden after 2 seconds.
            if (gem != null && gem.GemConf.suit_id > 0 &&
                Bean<ItemGemMan>.Instance.GetGemSuitActivedCount(gem.uuid) > 1)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIGemSuitActived.Cmd {gem = gem});
                Bean<TimeMan>.Instance.AddWaitTimeAction(2.0f,
                        () => { Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGemSuitActived); });
            }
        }

        /// <summary>
        /// 显示成功提示
        /// </summary>
        public static void OpenGemStrengthenSuccess(DataItemGem gem)
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIGemStrengthenSuccess.Cmd(gem));
            // Hidden on its own after 2 seconds.
            Bean<TimeMan>.Instance.AddWaitTimeAction(2.0f,
                () => { Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGemStrengthenSuccess); });
        } 

        public static void OpenGrowAdviceGemStrength()
        {
            var data = Bean<ItemGemMan>.Instance.GetAllEquipedData();
            DataItemGem gem = null;
            if (data != null && data.gems != null && data.gems.Count > 0)
            {
                // Keeps the lowest-level equipped gem; the strict comparison keeps the first one
                // seen on ties.
                var etr = data.gems.GetEnumerator();
                while (etr.MoveNext())
                {
                    var nowGem = Bean<ItemGemMan>.Instance.GetDataItemGem(etr.Current.Value);
                    if (nowGem != null)
                    {
                        if (gem == null || nowGem.Level < gem.Level)
                        {
                            gem = nowGem;
                        }
                    }
                }
            }

            // With no equipped gem, opens the gem pack if any gem could be equipped, otherwise the
            // gem lottery module.
            if (gem != null)
                Bean<UIMan>.Instance.NavigateShow(new GUIGemStrength.Cmd(gem));
            else if (Bean<ItemGemMan>.Instance.IsExistAnyGemCouldEquip())
            {
                //打开包里的宝石
                OpenGemPack();
            }
            else
            {
                JumpTool.OpenModule(ModuleName.MODULE_NAME_GEM_LOTTERY, 0, ActivityType.NONE);
            }
        }

        public static string GetComposeGemTypeNameFromQualification(int qualification)
        {
            // The locale key is built from the qualification number.
            return Locale.L(string.Format("gem.compose.qualification.{0}", qualification));
        }

        /// <summary>
        /// 打开珠宝转化
        /// </summary>
        public static void OpenGemExchange(DataItemGem gem)
        {
            Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIComposeAndTransformMain.Cmd>(
                new GUIComposeAndTransformMain.Cmd(),
                o =>
                {
                    o.currentTab = GUIComposeAndTransformMain.Tab.GemExchange;
                    // Passes 0 when no gem is given.
                    o.gemCmd.exchangeCandidate = gem != null ? gem.uuid : 0;
                });
        }
    }
}
