/*
 * Pairs a card bonus config id with the card ids it needs. Both configs are looked up on each
 * read, and CardIds is filled lazily from the config's cost entries.
 */
namespace CALTAVIA
{
    public class DataCardBonus
    {
        public int id;
        public int[] card_ids; // 卡牌id array

        public ConfCardBonus CardBonusConf { get { return Config.Get<ConfCardBonus>(id, true); } }
        public ConfBonus BonusConf { get { return CardBonusConf != null ? CardBonusConf.bonus : null; } }

        /// <summary>
        /// Once filled, card_ids is cached and later config changes are not seen. If no config
        /// exists, it stays null and the lookup is retried on the next read. A card_ids array
        /// assigned directly is returned without consulting config.
        /// </summary>
        public int[] CardIds
        {
            get
            {
                if (card_ids == null)
                {
                    ConfCardBonus cfg = CardBonusConf;
                    if (cfg != null)
                    {
                        card_ids = new int[cfg.costs.Length];
                        for (int i = 0; i < card_ids.Length; ++i)
                        {
                            card_ids[i] = cfg.costs[i].cost_id;
                        }
                    }
                }
                return card_ids;
            }
        }
    }
}
