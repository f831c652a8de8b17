/*
 * Static entry points to the treasure screens, and the comparers used to order treasure lists.
 * Each Open method builds a command for one GUI window, usually wrapping a CmdAction that picks
 * the window's mode, and passes it to the UIMan singleton's NavigateShow. Overloads that take a
 * uuid or a config id first resolve the treasure and then delegate. The food sorts share a static
 * dictionary of strengthen exp keyed by uuid, which is refilled right before each List.Sort so the
 * comparer can read from it. The success handlers hide any open develop-success window before they
 * show a new one.
 */
#region

using System.Collections.Generic;
using System; 
using CALTAVIA.Unity;
using UnityEngine;
using Client;

#endregion

namespace CALTAVIA.Game
{
    public static class TreasureTool
    {
        #region GUITreasureSelect

        public static void OpenSelectTreasureWindow(int level, int posIndex)
        {
            var uiMan = Bean<UIMan>.Instance;
            // The hero level and the slot index travel in the list command. Nothing is resolved
            // here.
            var cmd = new GUITreasureList.Cmd
            {
                treasurePos = posIndex,
                heroLevel = level
            };
            uiMan.NavigateShow(cmd);
        }

        #endregion

        #region 法宝吞噬备选界面

        /// <summary>
        /// This overload carries the previously chosen list and the callback that receives the
        /// chosen foods. The one-argument overload leaves both unset.
        /// </summary>
        public static void OpenTreasureFoodList(DataItemTreasure treasure, List<DataItemTreasure> lastChoosedList, Action<List<DataItemTreasure>> action)
        {
            var uiMan = Bean<UIMan>.Instance;
            var cmd = new GUITreasureFoodList.Cmd();
            cmd.treasure = treasure;
            cmd.OnChoosedFoods = action;
            cmd.lastChoosedList = lastChoosedList;
            uiMan.NavigateShow(cmd);
        }

        public static void OpenTreasureFoodList(DataItemTreasure treasure)
        {
            var uiMan = Bean<UIMan>.Instance;
            var cmd = new GUITreasureFoodList.Cmd();
            cmd.treasure = treasure;
            uiMan.NavigateShow(cmd);
        }

        #endregion

        #region 法宝Info

        public static void OpenTreasureInfoFromBag(DataItemTreasure treasure)
        {
            var uiman = Bean<UIMan>.Instance;
            // The info window has four modes, each chosen by the action type: the bag and
            // hero-troop modes take a runtime DataItemTreasure, and the obtain-way and info modes
            // take only the config.
            var cmd = new GUITreasureInfo.Cmd
            {
                action = new GUITreasureInfo.CmdActionOpenInBag
                {
                    Treasure = treasure
                }
            };
            uiman.NavigateShow(cmd);
        }

        public static void OpenTreasureInfoWithObtainWay(ConfItemTreasure treasure)
        {
            var uiman = Bean<UIMan>.Instance;
            var cmd = new GUITreasureInfo.Cmd
            {
                action = new GUITreasureInfo.CmdActionOpenWithObtainWay
                {
                    Treasure = treasure
                }
            };
            uiman.NavigateShow(cmd);
        }

        public static void OpenTreasureInfoWithInfo(ConfItemTreasure treasure)
        {
            var uiman = Bean<UIMan>.Instance;
            var cmd = new GUITreasureInfo.Cmd
            {
                action = new GUITreasureInfo.CmdActionOpenWithInfo
                {
                    Treasure = treasure
                }
            };
            uiman.NavigateShow(cmd);
        }

        public static void OpenTreasureInfoWithObtainWay(int id)
        {
            // Both id overloads look up the ConfItemTreasure by id and hand it straight to the
            // matching config overload.
            var conf = Config.Get<ConfItemTreasure>(id);
            OpenTreasureInfoWithObtainWay(conf);
        }

        public static void OpenTreasureInfoWithInfo(int id)
        {
            var conf = Config.Get<ConfItemTreasure>(id);
            OpenTreasureInfoWithInfo(conf);
        }

        /// <summary>
        /// The hero-troop mode also passes the slot position together with the treasure.
        /// </summary>
        public static void OpenTreasureInfoFromHeroTroop(DataItemTreasure treasure, int pos)
        {
            var uiman = Bean<UIMan>.Instance;
            var cmd = new GUITreasureInfo.Cmd
            {
                action = new GUITreasureInfo.CmdActionOpenInHeroTroop
                {
                    Treasure = treasure,
                    Pos = pos
                }
            };
            uiman.NavigateShow(cmd);
        }

        #endregion

        #region 法宝强化

        public static void OpenTreasureStrengthen(long uuid)
        {
            var treasure = Bean<TreasureMan>.Instance.GetDataItemTreasure(uuid);
            // When TreasureMan has no treasure with this uuid, the call returns without opening
            // anything. The refine overload does the same.
            if (treasure == null) return;
            OpenTreasureStrengthen(treasure);
        }

        public static void OpenTreasureStrengthen(DataItemTreasure treasure)
        {
            var uiman = Bean<UIMan>.Instance;
            var cmd = new GUITreasureDevelop.Cmd
            {
                action = new GUITreasureDevelop.CmdActionTreasureStrength
                {
                    Treasure = treasure
                }
            };
            uiman.NavigateShow(cmd);
        }

        public static void OpenTreasureStrengthenWithChoosedFoods(DataItemTreasure treasure, List<DataItemTreasure> list)
        {
            //来回跳转为了播放过渡动画
            var cmd = new GUITreasureDevelop.Cmd();
            // The develop window is first shown with a command that has no action. The strengthen
            // action, together with the chosen food list, is attached afterwards through UpdateCmd
            // and SetAction instead of in the initializer.
            Bean<UIMan>.Instance.NavigateShow(cmd);

            Bean<UIMan>.Instance.UpdateCmd<GUITreasureDevelop.Cmd>(c => 
                c.SetAction(new GUITreasureDevelop.CmdActionTreasureStrength
                {
                    Treasure = treasure,
                    choosedFoodList = list
                })
            );
        }
        #endregion

        #region 法宝精炼

        public static void OpenTreasureRefine(long uuid)
        {
            var treasure = Bean<TreasureMan>.Instance.GetDataItemTreasure(uuid);
            if (treasure == null) return;
            OpenTreasureRefine(treasure);
        }

        public static void OpenTreasureRefine(DataItemTreasure treasure)
        {
            var uiman = Bean<UIMan>.Instance;
            // Refine, strengthen and casting all open the same GUITreasureDevelop window. Only the
            // action type differs.
            var cmd = new GUITreasureDevelop.Cmd
            {
                action = new GUITreasureDevelop.CmdActionTreasureRefine
                {
                    Treasure = treasure
                }
            };
            uiman.NavigateShow(cmd);
        }

        #endregion

        #region 祭炼

        /// <summary>
        /// Casting has no uuid overload, so the caller must already hold the DataItemTreasure.
        /// </summary>
        public static void OpenTreasureCasting(DataItemTreasure treasure)
        {
            var uiman = Bean<UIMan>.Instance;
            var cmd = new GUITreasureDevelop.Cmd
            {
                action = new GUITreasureDevelop.CmdActionTreasureCasting()
                {
                    Treasure = treasure
                }
            };
            uiman.NavigateShow(cmd);
        }

        #endregion

        #region 排序

        /// <summary>
        /// Treasures equipped on any hero sort before unequipped ones. When both or neither are
        /// equipped, TreasureCompareNormal decides. TreasureMan is asked about the equipped state
        /// on every comparison.
        /// </summary>
        public static int TreasureIsOnHeroCompare(GUITreasureList.SelectTreasureData left, GUITreasureList.SelectTreasureData right)
        {
            var l = left.Treasure;
            var r = right.Treasure;

            if (Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(l.uuid) &&
                !Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(r.uuid))
            {
                return -1;
            }
            if (!Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(l.uuid) &&
                Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(r.uuid))
            {
                return 1;
            }
            return TreasureCompareNormal(l, r);
        }

        public static int TreasureIsOnHeroCompare(DataBagSlot left, DataBagSlot right)
        {
            // Each slot's item is cast with as, and the DataItemTreasure overload applies the same
            // equipped-first rule.
            var l = left.dataItem as DataItemTreasure;
            var r = right.dataItem as DataItemTreasure;

            return TreasureIsOnHeroCompare(l, r);
        }

        public static int TreasureIsOnHeroCompare(DataItemTreasure l, DataItemTreasure r)
        {
            if (Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(l.uuid) &&
                !Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(r.uuid))
            {
                return -1;
            }
            if (!Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(l.uuid) &&
                Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(r.uuid))
            {
                return 1;
            }
            return TreasureCompareNormal(l, r);
        }

        public static void SortFoodTreasureListForFood(List<GUITreasureFoodList.FoodListItem> list)
        {
            dicValueCache.Clear();
            // The loop caches each treasure's strengthen exp once per uuid, since ContainsKey
            // skips duplicates. It stops at the first null item or item with a null treasure.
            // Items it did not reach are computed again by the comparer on each comparison.
            for (var i = 0;i < list.Count && list[i] != null && list[i].treasure != null; i++)
            {
                if(!dicValueCache.ContainsKey(list[i].treasure.uuid))
                    dicValueCache.Add(list[i].treasure.uuid, Bean<TreasureMan>.Instance.GetTreasureStrengthenExp(list[i].treasure));
            }
            list.Sort(FoodTreasureCompare);
        }
        /// <summary>
        /// The same caching step as the food-item version, applied to bare treasures. It sorts with
        /// FoodTreasureCompareNormal directly.
        /// </summary>
        public static void SortDataItemTreasureListForFood(List<DataItemTreasure> list)
        {
            dicValueCache.Clear();
            for (var i = 0; i < list.Count && list[i] != null; i++)
            {
                if(!dicValueCache.ContainsKey(list[i].uuid))
                    dicValueCache.Add(list[i].uuid, Bean<TreasureMan>.Instance.GetTreasureStrengthenExp(list[i]));
            }
            list.Sort(FoodTreasureCompareNormal);
        }
        /// <summary>
        /// Shared by both food sorts and cleared at the start of each one, so exp values from an
        /// earlier sort never leak into the next.
        /// </summary>
        private static Dictionary<long, int> dicValueCache = new Dictionary<long, int>();


        static int FoodTreasureCompare(GUITreasureFoodList.FoodListItem left, GUITreasureFoodList.FoodListItem right)
        {
            var l = left.treasure;
            var r = right.treasure;
            return FoodTreasureCompareNormal(l, r);
        }
        /// <summary>
        /// Ascending order: lower qualification first, then lower strengthen exp. For example,
        /// qualification 2 against 4 returns -2, so the 2 comes first. With equal qualification,
        /// exp 100 against 300 returns -200. Exp comes from the cache when present and is computed
        /// otherwise.
        /// </summary>
        static int FoodTreasureCompareNormal(DataItemTreasure l, DataItemTreasure r)
        {
            if(l.TreasureConf.qualification != r.TreasureConf.qualification)
                return l.TreasureConf.qualification - r.TreasureConf.qualification;
            else
            {
                int left = dicValueCache.ContainsKey(l.uuid) ? dicValueCache[l.uuid] : Bean<TreasureMan>.Instance.GetTreasureStrengthenExp(l);
                int right = dicValueCache.ContainsKey(r.uuid) ? dicValueCache[r.uuid] : Bean<TreasureMan>.Instance.GetTreasureStrengthenExp(r);
                return left - right;
            } 
        }

        /// <summary>
        /// Descending by qualification, then strengthen level, then refine level, and finally
        /// ascending by treasure_position. For example, qualification 5 against 3 returns -(5-3) =
        /// -2, so the 5 comes first.
        /// </summary>
        public static int TreasureCompareNormal(DataItemTreasure l, DataItemTreasure r)
        {
            if (l.TreasureConf.qualification != r.TreasureConf.qualification)
                return -(l.TreasureConf.qualification - r.TreasureConf.qualification);
            else if (l.StrengthenLevel != r.StrengthenLevel)
                return -(l.StrengthenLevel - r.StrengthenLevel);
            else if (l.RefineLevel != r.RefineLevel)
                return -(l.RefineLevel - r.RefineLevel);
            else
                return l.TreasureConf.treasure_position - r.TreasureConf.treasure_position;
        }
        /// <summary>
        /// Compares only the configured qualification of two treasure ids, higher first.
        /// </summary>
        public static int TreasureConfCompareNormal(int l, int r)
        {
            var con_l = Config.Get<ConfItemTreasure>(l);
            var con_r = Config.Get<ConfItemTreasure>(r);
            var l_quality = con_l.qualification;
            var r_quality = con_r.qualification;
            return -(l_quality - r_quality);
        }
        /// <summary>
        /// Treasures still at strengthen level 1 come first, then those at refine level 1. The rest
        /// are ordered by TreasureCompareNormal with the arguments swapped, which reverses it:
        /// lower qualification first, so qualification 3 against 5 yields -(5-3) = -2 and the 3
        /// leads. Both uuids must resolve through TreasureMan.
        /// </summary>
        public static int TreasureRefineCompare(long l, long r)
        {
            var left = Bean<TreasureMan>.Instance.GetDataItemTreasure(l);
            var right = Bean<TreasureMan>.Instance.GetDataItemTreasure(r);
            if (left.StrengthenLevel > 1 && right.StrengthenLevel == 1)
                return 1;
            if (left.StrengthenLevel == 1 && right.StrengthenLevel > 1)
                return -1;
            if (left.RefineLevel > 1 && right.RefineLevel == 1)
                return 1;
            if (left.RefineLevel == 1 && right.RefineLevel > 1)
                return -1;
            return TreasureCompareNormal(right, left);
        }
        #endregion

        #region 法宝强化完成
        public static void OnTreasureRefineSuccess(long uuid, int oldLevel, int oldResonanceLevel, int oldAttrExtraLevel)
        {
            // Hiding first means a success window that is already open is replaced, not stacked.
            // The refine action carries the pre-refine level, resonance level and extra attribute
            // level alongside the uuid.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureDevelopSuccess);

            var uiman = Bean<UIMan>.Instance;
            var cmd = new GUITreasureDevelopSuccess.Cmd
            {
                action = new GUITreasureDevelopSuccess.CmdActionRefine
                {
                    uuid = uuid,
                    oldLevel = oldLevel,
                    oldResonanceLevel = oldResonanceLevel,
                    oldAttrExtraLevel = oldAttrExtraLevel,
                }
            };
            uiman.NavigateShow(cmd);
        }

        public static void OnTreasureStrengthenSuccess(long uuid, int oldLevel, int oldResonanceLevel)
        {

            // Same as the refine handler, but the strengthen action carries no extra attribute
            // level.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureDevelopSuccess);

            var uiman = Bean<UIMan>.Instance;
            var cmd = new GUITreasureDevelopSuccess.Cmd
            {
                action = new GUITreasureDevelopSuccess.CmdActionStrengthen
                {
                    uuid = uuid,
                    oldLevel = oldLevel,
                    oldResonanceLevel = oldResonanceLevel,
                }
            };
            uiman.NavigateShow(cmd);
        }
        #endregion
    }
}
