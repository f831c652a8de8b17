    /*
     * Describes one lottery mode's costs, free-draw timing and rewards. Every cost array is
     * optional and is read through a property that returns the first entry, or null when the array
     * is missing or empty. For the cash mode, the single-draw currency cost also depends on live
     * player state.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herolotterycost")]
        public class ConfHeroLotteryCost
        {
            [ID]
            public int id;
            public LotteryCurrencyMode type;
            public int init_free_lottery_elapse;
            public int[] free_lottery_elapse;
            public string free_lottery_refresh_pot;
            public int day_free_lottery_count;

            [Optional]
            public ConfCost[] lottery_cost_once_currency;

            [Optional]
            public ConfCost[] lottery_cost_once_item;

            [Optional]
            public ConfCost[] lottery_cost_multiple_currency;

            [Optional]
            public ConfCost[] lottery_cost_multiple_item;

            public int multiple_lottery_count;

            [Optional]
            public ConfBonus[] lottery_reward;

            [Optional]
            public int ten_lottery_limit_senior_quality;

            [Optional]
            public int ten_lottery_limit_senior_count;

            [Locale][Optional]
            public string lottery_sales_desc;


            /// <summary>
            /// Money mode returns the first configured cost unchanged, cash mode may return a new
            /// halved copy, and any other mode returns null.
            /// </summary>
            public ConfCost LotteryCostOnceCurrency
            {
                get
                {
                    if (type == LotteryCurrencyMode.MONEY_LOTTERY)
                        return lottery_cost_once_currency != null && lottery_cost_once_currency.Length != 0 ? lottery_cost_once_currency[0] : null;
                    if (type == LotteryCurrencyMode.CASH_LOTTERY)
                    {
                        if (lottery_cost_once_currency == null || lottery_cost_once_currency.Length == 0)
                            return null;

                        
                        // Queried through RoleMan on every read, so the returned price can change
                        // between reads without any config change.
                        HeroLotteryStatistic statistic = Bean<RoleMan>.Instance.GetHeroLotteryStatistics(type);
                        // Once half price has been used, the full configured cost is returned.
                        // Otherwise, including when there is no statistic, the halved cost below
                        // applies.
                        if ( statistic != null && statistic.UsedHalfPrice  )
                        {
                            return lottery_cost_once_currency[0];
                        }

                        // Builds a new ConfCost instead of editing the configured one, so the
                        // table keeps its full price. A cost_count of 300 yields 150.
                        var temp = new ConfCost
                                   {
                                       cost_type = lottery_cost_once_currency[0].cost_type,
                                       cost_id = lottery_cost_once_currency[0].cost_id,
                                       cost_count = lottery_cost_once_currency[0].cost_count / 2,
                                   };

                        return temp;
                    }

                        
                    return null;
                }
            }

            /// <summary>
            /// The remaining cost and reward properties follow the same pattern: the first entry,
            /// or null for a missing or empty array.
            /// </summary>
            public ConfCost LotteryCostMultipleCurrency
            {
                get { return lottery_cost_multiple_currency != null && lottery_cost_multiple_currency.Length != 0 ? lottery_cost_multiple_currency[0] : null; }
            }

            public ConfCost LotteryCostOnceItem
            {
                get { return lottery_cost_once_item != null && lottery_cost_once_item.Length != 0 ? lottery_cost_once_item[0] : null; }
            }

            public ConfCost LotteryCostMultipleItem
            {
                get { return lottery_cost_multiple_item != null && lottery_cost_multiple_item.Length != 0 ? lottery_cost_multiple_item[0] : null; }
            }

            public ConfBonus HarmoniousBonus
            {
                get
                {
                    return lottery_reward != null && lottery_reward.Length != 0 ? lottery_reward[0] : null;
                }
            }
        }
    }
