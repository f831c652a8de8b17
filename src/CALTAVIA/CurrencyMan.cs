/*
 * Looks up currency configuration by goods type and reads the player's current balance of each
 * currency. The first use of ConfigMap builds a type-keyed dictionary from the whole ConfCurrency
 * table, and later lookups reuse it. The name, description, icon and emoticon helpers all go
 * through GetCurrencyConfig(type) and return an empty string when no record exists. Balances are
 * read live from RoleMan, except faction funds, which come from LocalUserFactionMan. GetObtainWays
 * turns a config's obtain-way ids into DataObtainWay entries tagged with the caller's command id.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// 货币类型的今日数量
    /// </summary>
    public class CurrencyMan : Bean<CurrencyMan>
    {
        public override void OnInit()
        {
        }

        /// <summary>
        /// Backing cache for ConfigMap. It stays null until the first read and is never rebuilt
        /// afterwards.
        /// </summary>
        private Dictionary<EGoodsType, ConfCurrency> ConfigMap_;

        private Dictionary<EGoodsType, ConfCurrency> ConfigMap
        {
            get
            {
                if(this.ConfigMap_ == null)
                {
                    this.ConfigMap_ = new Dictionary<EGoodsType, ConfCurrency>();
                    // When two records share a type, the one enumerated later overwrites the
                    // earlier, so each type maps to exactly one config.
                    foreach(var config in Config.ReadFullDict<ConfCurrency>().Values)
                        this.ConfigMap_[config.type] = config;
                }
                return this.ConfigMap_;
            }
        }

        public ConfCurrency GetCurrencyConfig(EGoodsType type, bool errorIfNotExist = true)
        {
            ConfCurrency currencyConfig = null;
            // On a miss TryGetValue leaves the result null. The error is logged only when
            // errorIfNotExist is true, and null is returned either way.
            if(!this.ConfigMap.TryGetValue(type, out currencyConfig) && errorIfNotExist)
                LogMan.Error("@策划大大，currency type: {0}，没有在货币配置里，请配一手！", type);
            return currencyConfig;
        }

        public ConfCurrency GetCurrencyConfig(int id)
        {
            // Looks up by record id directly in the config table and bypasses the type-keyed
            // cache, so no error is logged here when nothing is found.
            return Config.Get<ConfCurrency>(id);
        }

        public string GetCurrencyName(EGoodsType type)
        {
            // Uses the default errorIfNotExist of true, so a type with no config logs an error
            // before the empty string is returned.
            var currencyConfig = this.GetCurrencyConfig(type);
            if(currencyConfig != null)
                return Locale.L(currencyConfig.name);
            return string.Empty;
        }

        public string GetCurrencyDesc(EGoodsType type)
        {
            var currencyConfig = this.GetCurrencyConfig(type);
            if(currencyConfig != null)
                return Locale.L(currencyConfig.desc1);
            return string.Empty;
        }

        public string GetCurrencyIconPath(EGoodsType type)
        {
            var currencyConfig = this.GetCurrencyConfig(type);
            if(currencyConfig != null)
                return currencyConfig.icon_path;
            return string.Empty;
        }

        public long GetCurrencyCount(EGoodsType type)
        {
            // Any type without a case below, including one that has a currency config, reports 0.
            long currencyCount = 0;
            switch (type)
            {
                case EGoodsType.GOODS_MONEY:   //!< 铜钱
                    currencyCount = Bean<RoleMan>.Instance.Money;
                    break;
                case EGoodsType.GOODS_CASH:   //!< 翡翠
                case EGoodsType.GOODS_SHOP_CASH:   //!< 黑市商店专用钻石
                    // Both cash goods types read the same RoleMan balance, so they always report
                    // equal counts.
                    currencyCount = Bean<RoleMan>.Instance.Cash;
                    break;
                case EGoodsType.GOODS_MYSTERIOUS_MONEY: //!< 云币
                    currencyCount = Bean<RoleMan>.Instance.MysteriousMoney;
                    break;
                case EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY:    //!< #杂货店钥匙
                    currencyCount = Bean<RoleMan>.Instance.SuperWeaponMoney;
                    break;
                case EGoodsType.GOODS_STOCK_FUND:    //!< 市场游资
                    currencyCount = Bean<RoleMan>.Instance.StockFund;
                    break;
                case EGoodsType.GOODS_PET_COIN:    //!< 御灵玉
                    currencyCount = Bean<RoleMan>.Instance.PetCoin;
                    break;
                case EGoodsType.GOODS_TOWER_MONEY: //!< 通天塔戒指
                    currencyCount = Bean<RoleMan>.Instance.TowerMoney;
                    break;
                case EGoodsType.GOODS_ARENA_MONEY: //!< 竞技场钥匙
                    currencyCount = Bean<RoleMan>.Instance.ArenaMoney;
                    break;
                case EGoodsType.GOODS_FACTION_MONEY: // !< 帮贡
                    currencyCount = Bean<RoleMan>.Instance.FactionMoney;
                    break;
                case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:    //!< 妖魂契约
                    currencyCount = Bean<RoleMan>.Instance.EidolonActivationCoin;
                    break;
                case EGoodsType.GOODS_FACTION_TECH_POINT:    //!< 军团科技点
                    currencyCount = Bean<RoleMan>.Instance.FactionTechPoint;
                    break;
                case EGoodsType.GOODS_GEM_COIN: //!< 灵符币
                    currencyCount = Bean<RoleMan>.Instance.GemCoin;
                    break;
                case EGoodsType.GOODS_HONOUR_POINT: //!< 巅峰对决荣誉点
                    currencyCount = Bean<RoleMan>.Instance.CrossServerBattleHonor;
                    break;
                case EGoodsType.GOODS_FACTION_FUNDS: //!< 军团资金
                    // The faction's funds count only while IsDecentMemberOfFaction holds.
                    // Otherwise the balance is 0, even if a faction object exists.
                    currencyCount = Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction ? (int)Bean<LocalUserFactionMan>.Instance.MyFaction.Funds : 0;
                    break;
                case EGoodsType.GOODS_CHAT_ENERGY: //!< 能量
                    currencyCount = Bean<RoleMan>.Instance.GetChatEnergy();
                    break;
                case EGoodsType.GOODS_SUMMON_COIN: //!< 祈灵玉
                    currencyCount = Bean<RoleMan>.Instance.SummonCoin;
                    break;
                default:
                    break;
            }
            return currencyCount;
        }

        public List<DataObtainWay> GetObtainWays(ConfCurrency conf, CmdID cmd)
        {
            var ways = new List<DataObtainWay>();
            // A zero id is an empty slot and is skipped. A non-zero id with no ConfObtainWay
            // record is logged and skipped, so the list can be shorter than the array. For
            // example, ids [3, 0, 7] with no record for 7 yield one entry, for 3.
            var length = conf.obtain_way_ids.Length;
            for(int i = 0; i < length; i++)
            {
                if(conf.obtain_way_ids[i] != 0)
                {
                    var obtainWay_Config = Config.Get<ConfObtainWay>(conf.obtain_way_ids[i]);
                    if(obtainWay_Config == null)
                    {
                        LogMan.Error("ConfObtainWay not exit with id :"+conf.obtain_way_ids[i]);
                        continue;
                    }
                    ways.Add(new DataObtainWay()
                    {
                        parentCmdID = cmd,
                        obtainWay = Config.Get<ConfObtainWay>(conf.obtain_way_ids[i]),
                    });
                }
            }
            return ways;
        }

        /// <summary>
        /// 获得货币的表情符号路径或者字符串
        /// </summary>
        public string GetCurrencyIconEmotionOrName(EGoodsType currencyType)
        {
            var conf = this.GetCurrencyConfig(currencyType);
            if(conf != null)
            {
                // The emoticon sequence is used only when the id is positive and the emoticon
                // record exists. Otherwise the code falls back to the localized name, and to an
                // empty string when the type has no config.
                if(conf.chat_emotion_id > 0)
                {
                    var emote = Config.Get<ConfCommonEmoticon>(conf.chat_emotion_id);
                    if(emote != null)
                        return emote.sequence;
                }
                return Locale.L(conf.name);
            }
            return string.Empty;
        }
    }
}
