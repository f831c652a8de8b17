/*
 * Groups a stage's play-mode parameters into nested serializable records, one per mode block:
 * interception, limited survival, mid-autumn drops, mow counts and waves. StageTemplate creates
 * one instance per template in playModeMeta. Each block is a plain set of fields with no behavior.
 */
namespace Metadata
{
    using CALTAVIA;

    [System.Serializable]
    public class PlayModeParamsMetadata
    {
        [System.Serializable]
        public class InterceptionData
        {
            [LocaleAttribute(null)]
            public int interceptId;
        }

        [System.Serializable]
        public class LimitedSurvivalData
        {
            [LocaleAttribute(null)]
            public string desc;
            public int seconds;
        }

        [System.Serializable]
        public class MidAutumnData
        {
            public EGoodsType droppedItemType;
            public int droppedItemId;
            public string icon;
        }

        [System.Serializable]
        public class MowData
        {
            [LocaleAttribute(null)]
            public string desc;
            public int maxCount;
        }

        [System.Serializable]
        public class WaveData
        {
            public int monsterId;
        }

        [Optional]
        public InterceptionData interception;
        /// <summary>
        /// This is the only field here without the Optional attribute, and it starts out true.
        /// </summary>
        public bool invokeAtStart = true;
        [Optional]
        public LimitedSurvivalData limitedSurvival;
        [Optional]
        public MidAutumnData midAutumn;
        [Optional]
        public MowData mow;
        [Optional]
        public WaveData wave;
    }
}
