/*
 * Supplies the host player's troop data to TroopDataProvider by forwarding each query to a manager
 * reached through Bean. HeroMan answers for heroes and slots, the equipment, treasure and gem
 * managers for per-slot items, and EidolonMan for eidolons. Nothing is stored here, so each call
 * asks the manager afresh.
 */
namespace CALTAVIA
{
    /// <summary>
    /// The host's own troop, read from HeroMan and the equipment, treasure, gem and eidolon
    /// managers.
    /// </summary>
    public class SelfTroopDataProvider : TroopDataProvider
    {
        /// <summary>
        /// Built once at type initialization and returned by Default; the class adds no fields, so
        /// one instance serves every caller.
        /// </summary>
        private static readonly SelfTroopDataProvider instance = new SelfTroopDataProvider();

        public static SelfTroopDataProvider Default
        {
            get { return instance; }
        }

        public override bool IsHostData
        {
            get { return true; }
        }

        protected override int AssistCount
        {
            // Read from the hero constants config on every access, so Config.heroconst must be
            // loaded first.
            get { return Config.heroconst.hero_assist_count_per_troop; }
        }

        public override DataHero GetTroop(int index)
        {
            return Bean<HeroMan>.Instance.GetTroopHero(index);
        }

        public override DataHero GetAssist(int index)
        {
            return Bean<HeroMan>.Instance.GetAssistHero(index);
        }

        public override DataHero GetMainHero()
        {
            return Bean<HeroMan>.Instance.GetMain();
        }

        public override bool IsAssistPositionUnlocked(int index)
        {
            return Bean<HeroMan>.Instance.IsAssistSlotUnlocked(index);
        }

        public override TempList<DataHero> GetAssistCandidates()
        {
            return Bean<HeroMan>.Instance.GetAssistCandicates();
        }

        public override DataItemEquipment FindEquipmentAt(int troopIndex, int slotIndex)
        {
            return Bean<EquipmentMan>.Instance.GetDataItemEquipmentByPositionIndex(troopIndex, slotIndex);
        }

        public override DataItemTreasure FindTreasureAt(int troopIndex, int slotIndex)
        {
            return Bean<TreasureMan>.Instance.GetDataItemTreasureByPositionIndex(troopIndex, slotIndex);
        }

        public override DataItemGem FindGemAt(int troopIndex, int slotIndex)
        {
            // A gem is found in three steps: troop and slot become a position index, the position
            // gives the gem placed there, and that gem gives its item data.
            ItemGemMan gemMan = Bean<ItemGemMan>.Instance;
            return gemMan.GetDataItemGem(gemMan.GetGemOfPos(gemMan.GetPosIndex(troopIndex, slotIndex)));
        }

        public override DataEidolon GetEidolon(int id)
        {
            return Bean<EidolonMan>.Instance.GetEidolonById(id);
        }

        /// <summary>
        /// The host has no remote player record.
        /// </summary>
        public override DataRemotePlayerExtendedTroop GetDataPlayer()
        {
            return null;
        }
    }
}
