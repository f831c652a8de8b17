/*
 * Copies one faction war battle log entry from the server message into plain fields: the time, the
 * faction, role and name of the source and destination sides, the region, map and fort indices of
 * the fight, and the win streak.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

// 阵营战 战斗记录
namespace CALTAVIA
{
    public class DataFactionWarBattleRecord
    {
        public long time;

        public EnhancedFactionId srcFactionId = default(EnhancedFactionId);

        public PlayerId srcRoleId = default(PlayerId);

        public string srcRoleName = "";

        public EnhancedFactionId dstFactionId = default(EnhancedFactionId);

        public PlayerId dstRoleId = default(PlayerId);

        public string dstRoleName = "";

        public byte regionIndex = 0;

        public int mapIndex = 0;

        public byte fortIndex = 0;

        public byte winStreak = 0;


        public DataFactionWarBattleRecord (GFactionBattleDataBattleRecord battleRecord)
        {
            time = battleRecord.time;

            // Each ID is paired with its server ID unless the ID is 0, in which case the server
            // part is 0 too. Example: srcRoleId 0 with srcServerId 7 gives PlayerId(0, 0), so an
            // empty side has no server.
            srcFactionId = new EnhancedFactionId (battleRecord.srcFactionId, battleRecord.srcFactionId == 0 ? 0 : battleRecord.srcServerId);

            srcRoleId = new PlayerId (battleRecord.srcRoleId, battleRecord.srcRoleId == 0 ? 0 : battleRecord.srcServerId);

            srcRoleName = battleRecord.srcRoleName;

            dstFactionId = new EnhancedFactionId (battleRecord.dstFactionId, battleRecord.dstFactionId == 0 ? 0 : battleRecord.dstServerId);

            dstRoleId = new PlayerId (battleRecord.dstRoleId, battleRecord.dstRoleId == 0 ? 0 : battleRecord.dstServerId);

            dstRoleName = battleRecord.dstRoleName;

            regionIndex = battleRecord.regionIndex;

            mapIndex = battleRecord.mapIndex;

            fortIndex = battleRecord.fortIndex;

            // The message's consecutiveWin count is stored as winStreak.
            winStreak = battleRecord.consecutiveWin;
        }
    }
}
