/*
 * Works out which member actions the local user may take on another faction member, from the
 * authority configs of both members' hierarchy levels. The constructor evaluates every action
 * once, stores each result in a read-only flag and counts the true flags in ActionCount. The
 * object is therefore a snapshot and must be rebuilt when either hierarchy changes.
 */
namespace CALTAVIA.Game {
    /// <summary>
    /// 帮派成员邀请/驱逐等行为安排
    /// </summary>
    public class FactionIntermemberalActions {
        //---------------------
        // CLASS LOGIC
        //---------------------

        public FactionIntermemberalActions(FactionMemberHierarchy myHierarchy, FactionMemberHierarchy opponentsHierarchy, bool isMyself) {
            // Both authority records come from FactionMan by hierarchy, and the checks below read
            // them without null checks.
            ConfFactionMemberAuthority myAuth = Bean<FactionMan>.Instance.GetAuthoritiesByHierarchy(myHierarchy);
            ConfFactionMemberAuthority opponentsAuth = Bean<FactionMan>.Instance.GetAuthoritiesByHierarchy(opponentsHierarchy);

            CanMakeMaster = CheckCanMakeMaster(myAuth, opponentsAuth, isMyself);
            CanMakeViceMaster = CheckCanMakeViceMaster(myAuth, opponentsAuth, isMyself);
            CanMakeCourtesan = CheckCanMakeCourtesan(myAuth, opponentsAuth, isMyself);
            CanMakeRegular = CheckCanMakeRegular(myAuth, opponentsAuth, isMyself);
            CanExpel = CheckCanExpel(myAuth, opponentsAuth, isMyself);
            CanEditRemarks = CheckCanEditRemarks(myAuth, opponentsAuth, isMyself);

            // ActionCount equals the number of true flags. For example, take a non-self Regular
            // target where only appoint and remark-others are granted: vice master, courtesan and
            // edit remarks are true, giving 3.
            if (CanMakeMaster) ActionCount++;
            if (CanMakeViceMaster) ActionCount++;
            if (CanMakeCourtesan) ActionCount++;
            if (CanMakeRegular) ActionCount++;
            if (CanExpel) ActionCount++;
            if (CanEditRemarks) ActionCount++;
        }
        //---------------------
        // INSTANCE MEMBERS
        //---------------------
        public int ActionCount { get; private set; }
        public bool CanMakeMaster { get; private set; }
        public bool CanMakeViceMaster { get; private set; }
        public bool CanMakeCourtesan { get; private set; }
        public bool CanMakeRegular { get; private set; }
        public bool CanExpel { get; private set; }
        public bool CanEditRemarks { get; private set; }

        private bool CheckCanMakeMaster(ConfFactionMemberAuthority myAuth, ConfFactionMemberAuthority opponentsAuth, bool isMyself) {
            // Promotions exclude self and any target already at that rank. Making master needs
            // can_abdicate; the other ranks need can_appoint.
            return !isMyself && myAuth.can_abdicate && !(opponentsAuth.hierarchy == FactionMemberHierarchy.Master);
        }

        private bool CheckCanMakeViceMaster(ConfFactionMemberAuthority myAuth, ConfFactionMemberAuthority opponentsAuth, bool isMyself) {
            return !isMyself && myAuth.can_appoint && !(opponentsAuth.hierarchy == FactionMemberHierarchy.ViceMaster);
        }

        private bool CheckCanMakeCourtesan(ConfFactionMemberAuthority myAuth, ConfFactionMemberAuthority opponentsAuth, bool isMyself) {
            return !isMyself && myAuth.can_appoint && !(opponentsAuth.hierarchy == FactionMemberHierarchy.Courtesan);
        }

        private bool CheckCanMakeRegular(ConfFactionMemberAuthority myAuth, ConfFactionMemberAuthority opponentsAuth, bool isMyself) {
            return !isMyself && myAuth.can_appoint && !(opponentsAuth.hierarchy == FactionMemberHierarchy.Regular);
        }

        private bool CheckCanExpel(ConfFactionMemberAuthority myAuth, ConfFactionMemberAuthority opponentsAuth, bool isMyself) {
            if (isMyself || !myAuth.can_expel) {
                return false;
            }
            // A master with can_expel may expel any other member. Any other hierarchy may expel
            // only Regular members.
            switch (myAuth.hierarchy)
            {
                case FactionMemberHierarchy.Master:
                    return true;

                default:
                    return opponentsAuth.hierarchy == FactionMemberHierarchy.Regular;
            }
        }

        private bool CheckCanEditRemarks(ConfFactionMemberAuthority myAuth, ConfFactionMemberAuthority opponentsAuth, bool isMyself) {
            // Remark rights depend only on whether the target is the user, picking can_remark_self
            // or can_remark_others; the target's rank is not consulted.
            return isMyself ? myAuth.can_remark_self : myAuth.can_remark_others;
        }
    }
}
