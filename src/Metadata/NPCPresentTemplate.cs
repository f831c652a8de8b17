/*
 * Holds serializable presentation settings for an NPC on top of CharacterPresent: health-bar
 * layout, death handling, hit, head and center offsets, collision and visual sizes, and flags for
 * partner, ranking and faction-title display. The field initializers set the values a new instance
 * starts with, such as a three-second deadTime and a physicsHeight of 4. HasModel derives one flag
 * from the inherited view id.
 */
namespace Metadata
{
    using CALTAVIA;
    using System;

    [Serializable]
    public class NPCPresentTemplate : CALTAVIA.CharacterPresent
    {
        [Optional]
        public float bloodBarLength = 1f;
        [Optional]
        public int bloodBarMarkCount = 3;
        public bool deadBodySink = true;
        [CALTAVIA.Optional]
        public float deadTime = 3f;
        [CALTAVIA.Optional, Sprite(ignorEmpty=true)]
        public string eliteMonsterBloodBarSprite;
        public bool has_death_posture;
        [CALTAVIA.Optional]
        public FFVector3 hh_center_offset;
        [Optional]
        public FFVector3 hh_head_offset;
        [CALTAVIA.Optional]
        public FFVector3 hh_hit_offset;
        [Optional]
        public float physicsRadius = 0.2f;
        [CALTAVIA.Optional]
        public float titleHeight = 2f;
        [Optional]
        public float visualRadius = 0.2f;
        [CALTAVIA.Optional]
        public float damageNumShowHeight = 2f;
        [CALTAVIA.Optional]
        public float hitBoxRadius = 0.2f;
        [CALTAVIA.Optional]
        public float physicsHeight = 4f;
        public bool collideWithCollisionBox = false;
        [Optional]
        public int bodyShape = 0;
        [Optional]
        public int battlePartnerIndex;
        [Optional]
        public int troopPartnerIndex;
        [Optional]
        public bool useBattlePartnerView;
        [Optional]
        public bool useTroopPartnerView;
        [CALTAVIA.Optional]
        public bool useRankingPresent;
        /// <summary>
        /// The RefID attribute ties this id to the ConfTitle table.
        /// </summary>
        [CALTAVIA.Optional, RefID(dict=typeof(ConfTitle))]
        public int factionCourtesanTitleId;
        [Optional]
        public bool useFactionCourtesan;
        [CALTAVIA.Optional]
        public RankingType rankingType;
        [Optional]
        public float originMoveSpeed;

        /// <summary>
        /// True for any nonzero inherited characterViewID, so a view id of 0 means the NPC has no
        /// model.
        /// </summary>
        public bool HasModel =>
            (this.characterViewID != 0);
    }
}
