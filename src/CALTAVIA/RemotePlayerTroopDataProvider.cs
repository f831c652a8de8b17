using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// Another player's troop as the server sent it (DataRemotePlayerExtendedTroop). Its wearables
    /// are keyed by equip index, the same position key the host's managers use (GetPosIndex).
    /// </summary>
    public class RemotePlayerTroopDataProvider : TroopDataProvider
    {
        private readonly DataRemotePlayerExtendedTroop player;

        public RemotePlayerTroopDataProvider(DataRemotePlayerExtendedTroop player)
        {
            this.player = player;
        }

        public override bool IsHostData
        {
            get { return false; }
        }

        protected override int AssistCount
        {
            get { return player.AssistHeroes == null ? 0 : player.AssistHeroes.Length; }
        }

        public override DataHero GetTroop(int index)
        {
            var heroes = player.Heroes;
            return (heroes == null || index < 0 || index >= heroes.Length) ? null : heroes[index];
        }

        public override DataHero GetAssist(int index)
        {
            return (index < 0 || index >= AssistCount) ? null : player.AssistHeroes[index];
        }

        public override DataHero GetMainHero()
        {
            return GetTroop(player.MainHeroIndex);
        }

        /// <summary>
        /// The slot unlocks by the remote player's level, as the host's does.
        /// </summary>
        public override bool IsAssistPositionUnlocked(int index)
        {
            return Bean<HeroMan>.Instance.IsAssistSlotUnlocked(player.Level, index);
        }

        /// <summary>
        /// Only the troop and assists of a remote player are known, so there are no candidates.
        /// </summary>
        public override TempList<DataHero> GetAssistCandidates()
        {
            return TempList<DataHero>.Alloc();
        }

        public override DataItemEquipment FindEquipmentAt(int troopIndex, int slotIndex)
        {
            return Find(player.Equipments, Bean<EquipmentMan>.Instance.GetPosIndex(troopIndex, slotIndex));
        }

        public override DataItemTreasure FindTreasureAt(int troopIndex, int slotIndex)
        {
            return Find(player.Treasures, Bean<TreasureMan>.Instance.GetPosIndex(troopIndex, slotIndex));
        }

        public override DataItemGem FindGemAt(int troopIndex, int slotIndex)
        {
            return Find(player.Gems, Bean<ItemGemMan>.Instance.GetPosIndex(troopIndex, slotIndex));
        }

        private static T Find<T>(Dictionary<int, T> items, int posIndex) where T : class
        {
            T item;
            return (items != null && items.TryGetValue(posIndex, out item)) ? item : null;
        }

        /// <summary>
        /// The remote player's data holds only its active eidolon; any other id is not known.
        /// </summary>
        public override DataEidolon GetEidolon(int id)
        {
            return (id > 0 && id == player.EidolonId) ? new DataEidolon(id, 0L, true, player.EidolonLevel, 0) : null;
        }

        public override DataRemotePlayerExtendedTroop GetDataPlayer()
        {
            return player;
        }
    }
}
