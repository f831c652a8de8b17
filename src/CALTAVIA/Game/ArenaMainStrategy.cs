/*
 * Defines the base strategy that the arena main window delegates to. Each strategy keeps the
 * GUIArenaMain it was built with and exposes lifecycle hooks (init, show, refresh, hide), an
 * enemy-list getter and one button dispatcher. OnClickButton routes most button types to protected
 * virtual hooks that do nothing here, so a subclass overrides only the hooks it needs.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 竞技场主界面的数据更新，逻辑更新，界面更新的策略基类
    /// </summary>
    public class ArenaMainStrategy
    {
        /// <summary>
        /// Window passed to the constructor; subclasses use it to reach the widgets they update.
        /// </summary>
        protected GUIArenaMain win;
        public ArenaMainStrategy(GUIArenaMain window) { win = window; }
        /// <summary>
        /// 初始化会调用
        /// </summary>
        public virtual void OnInit() { }
        /// <summary>
        /// 进入界面时调用
        /// </summary>
        public virtual void OnShow() { }
        public virtual void OnRefresh() { }
        public virtual void OnHide() { }

        /// <summary>
        /// 获取敌人信息
        /// </summary>
        public virtual List<DataArenaEnemyItem> GetEnemyItemDatas() { return null; }
        /// <summary>
        /// 统一的按钮监听
        /// 要在子类中拓展对某类型按钮的监听，请覆盖DoSubOnClick
        /// 要操作特定的Button，请注意，每个按钮必须对应一个EButtonType
        /// </summary>
        public virtual void OnClickButton(EButtonType type)
        {
            switch (type)
            {
                case EButtonType.Refreshen:
                    DoRefreshEnemies();
                    break;
                case EButtonType.FightHistory:
                    OnClickHistory();
                    break;
                case EButtonType.Ranking:
                    OnClickRankList();
                    break;
                case EButtonType.Defend:
                    // Defend is handled here rather than through a hook, so every strategy opens
                    // the same arena-defense troop dialog with the arena dungeon id from config.
                    HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.ArenaDefense, Config.arenaconst.arena_dungeon_id, null);
                    break;
                case EButtonType.Regulation:
                    OnClickRegulation();
                    break;
                // ArenaShop and OneTimeReward have no case above, so they reach DoSubOnClick,
                // which ignores them unless a subclass overrides it.
                default:
                    DoSubOnClick(type);
                    break;
            }
        }

        protected virtual void DoRefreshEnemies() { }
        protected virtual void OnClickHistory() { }
        protected virtual void OnClickRegulation() { }
        protected virtual void OnClickRankList() { }
        /// <summary>
        /// 要拓展点击监听，重写该方法即可
        /// </summary>
        protected virtual void DoSubOnClick(EButtonType type) { }

        public enum EButtonType
        {
            FightHistory,//战斗纪录
            ArenaShop,//竞技场商店
            Ranking,//排行榜
            Refreshen,//刷新对手
            OneTimeReward,//一次性奖励
            Defend,//防守队伍
            Regulation,//玩法说明
        }
    }
}
