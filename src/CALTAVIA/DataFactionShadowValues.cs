/*
 * Holds a faction's level, member count and master member as separate values.
 */
namespace CALTAVIA
{
    public class DataFactionShadowValues
    {
        public int Level { get; set; }
        public int CurrentMemberCount { get; set; }
        public DataFactionMember Master { get; set; }
    }
}
