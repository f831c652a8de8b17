/*
 * Holds one process-wide set of resource usage flags, starting at None.
 */
namespace CALTAVIA.Unity
{
    public static class ResourceUsage
    {
        [System.Flags]
        public enum UsageType
        {
            None,
            BattleGloabal = 1 << 0,
            Hero = 1 << 1,
            Stage = 1 << 2,
            /// <summary>
            /// All has every defined bit set.
            /// </summary>
            All = BattleGloabal | Hero | Stage
        }

        public static UsageType CurUsage { get; set; }

        static ResourceUsage()
        {
            CurUsage = UsageType.None;
        }
    }
}
