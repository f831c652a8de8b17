/*
 * Describes what a member of a given hierarchy rank may do, as a set of flags read from authority
 * config through FactionMan. Instances are built once per hierarchy and cached in a static
 * dictionary. GetMemberAuthorities returns the cached one or builds and stores it, and
 * ClearCachedInstances empties the cache so the next request rereads config. The constructor is
 * private, so the cache is the only way to get an instance.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class DataFactionMemberAuthorities
    {
        /// <summary>
        /// Keyed with a custom equality comparer for the hierarchy type rather than the default
        /// one.
        /// </summary>
        static readonly Dictionary<FactionMemberHierarchy, DataFactionMemberAuthorities> authorities;
        ConfFactionMemberAuthority confAuthorities;

        static DataFactionMemberAuthorities()
        {
            authorities = new Dictionary<FactionMemberHierarchy,DataFactionMemberAuthorities>(Singleton<FactionMemberHierarchyEqualityComparer>.Instance);
        }

        /// <summary>
        /// With no config for the hierarchy, the instance becomes Regular with every flag false,
        /// and it is still cached under the requested key.
        /// </summary>
        DataFactionMemberAuthorities(FactionMemberHierarchy hierarchy)
        {
            confAuthorities = Bean<FactionMan>.Instance.GetAuthoritiesByHierarchy(hierarchy);
            if (confAuthorities == null)
            {
                Hierarchy = FactionMemberHierarchy.Regular;
                return;
            }

            // Hierarchy comes from the config entry, not the requested key, so the two may differ.
            Hierarchy = confAuthorities.hierarchy;
            CanQuit = confAuthorities.can_quit;
            CanAppoint = confAuthorities.can_appoint;
            CanRecruit = confAuthorities.can_recruit;
            CanExpel = confAuthorities.can_expel;
            CanSetRecruitConditions = confAuthorities.can_recruit;
            CanChangeBadge = confAuthorities.can_change_badge;
            CanModifyBulletin = confAuthorities.can_modify_bulletin;
            CanUpgradeFaction = confAuthorities.can_upgrade_faction;
            CanConductResearch = confAuthorities.can_conduct_research;
            CanAbdicate = confAuthorities.can_abdicate;
            CanRenameFaction = confAuthorities.can_rename_faction;
            CanPublishNotification = confAuthorities.can_publish_notification;
            CanAdvertise = confAuthorities.can_publish_notification;
            CanParticipateInEvents = confAuthorities.can_participate_in_events;
            CanRemarkOthers = confAuthorities.can_remark_others;
            CanRemarkSelf = confAuthorities.can_remark_self;
            CanApplyWar = confAuthorities.can_apply_war;
            CanChangeRoutineDungeonSettings = confAuthorities.can_change_routine_dungeon_settings;
        }

        /// <summary>
        /// The first request for a hierarchy builds and caches its instance; later requests return
        /// that same object until ClearCachedInstances runs, so config changes are seen only after
        /// a clear.
        /// </summary>
        public static DataFactionMemberAuthorities GetMemberAuthorities(FactionMemberHierarchy hierarchy)
        {
            DataFactionMemberAuthorities ret = null;
            if(authorities.TryGetValue(hierarchy, out ret)) {
                return ret;
            }

            ret = new DataFactionMemberAuthorities(hierarchy);
            authorities[hierarchy] = ret;
            return ret;
        }

        /// <summary>
        /// Call after authority config changes; instances already handed out keep their old flags.
        /// </summary>
        public static void ClearCachedInstances()
        {
            authorities.Clear();
        }

        public FactionMemberHierarchy Hierarchy { get; private set; }
        public bool CanQuit { get; private set; }
        public bool CanAppoint { get; private set; }
        public bool CanRecruit { get; private set; }
        public bool CanExpel { get; private set; }
        public bool CanSetRecruitConditions { get; private set; }
        public bool CanChangeBadge { get; private set; }
        public bool CanModifyBulletin { get; private set; }
        public bool CanUpgradeFaction { get; private set; }
        public bool CanConductResearch { get; private set; }
        public bool CanAbdicate { get; private set; }
        public bool CanRenameFaction { get; private set; }
        public bool CanPublishNotification { get; private set; }
        public bool CanAdvertise { get; private set; }
        public bool CanParticipateInEvents { get; private set; }
        public bool CanRemarkOthers { get; private set; }
        public bool CanRemarkSelf { get; private set; }
        public bool CanApplyWar { get; private set; }
        public bool CanChangeRoutineDungeonSettings { get; private set; }
    }
}
