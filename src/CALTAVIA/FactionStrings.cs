/*
 * Gathers faction UI text as static read-only properties, grouped into nested classes by screen or
 * action. Nearly every getter passes a fixed key to Locale.L on each read and stores nothing, so
 * callers get a fresh lookup every time. Invitation.Yes and Log.Time are the exceptions: they
 * return fixed literals that do not go through Locale.L. Properties with the same name in
 * different groups, such as Yes, No, Caption, Remarks or MemberCount, read different keys and can
 * be worded separately.
 */
namespace CALTAVIA
{
    public static class FactionStrings
    {
        /// <summary>
        /// From and To read two sibling keys under member_abdication, while MustAbdicateFirst reads
        /// a message key of its own.
        /// </summary>
        public static class Abdication
        {
            public static string From { get { return Locale.L ("ui.faction.label.member_abdication.from"); } }

            public static string MustAbdicateFirst { get { return Locale.L ("ui.faction.message.must_abdicate"); } }

            public static string To { get { return Locale.L ("ui.faction.label.member_abdication.to"); } }
        }

        /// <summary>
        /// Level, LevelUpgrading and UnlockCondition read keys under the main facility labels,
        /// while LevelZero and Locked read facility message keys. Cabin.Level and
        /// Facilities.CurrentLevel are separate keys.
        /// </summary>
        public static class Cabin
        {
            public static string Level
            {
                get
                {
                    return Locale.L ("ui.faction.main.facility.label.facility_level");
                }
            }

            public static string LevelUpgrading
            {
                get
                {
                    return Locale.L ("ui.faction.main.facility.label.facility_level_upgrading");
                }
            }

            public static string LevelZero
            {
                get
                {
                    return Locale.L ("ui.faction.message.facility_level_zero");
                }
            }

            public static string Locked
            {
                get
                {
                    return Locale.L ("ui.faction.message.facility_locked");
                }
            }

            public static string UnlockCondition
            {
                get
                {
                    return Locale.L ("ui.faction.main.facility.label.unlock_condition");
                }
            }

        }

        /// <summary>
        /// Reads keys under ui.faction.info, with these exceptions. The two NoAuth messages share
        /// the no_authority prefix with the NoAuth properties in FacilityUpgrade, Notification and
        /// Recruit, and OutOfRanking reads a ranking label key.
        /// </summary>
        public static class CoreInfo
        {
            public static string FactionLevel { get { return Locale.L ("ui.faction.info.label.level"); } }

            public static string MemberCount { get { return Locale.L ("ui.faction.info.label.member_count"); } }

            public static string NameLength { get { return Locale.L ("ui.faction.info.message.name_length"); } }

            public static string NoAuthToModifyBulletin { get { return Locale.L ("ui.faction.message.no_authority.modify_bulletin"); } }

            public static string NoAuthToModifyName { get { return Locale.L ("ui.faction.message.no_authority.modify_name"); } }

            public static string OutOfRanking { get { return Locale.L ("ui.faction.label.ranking.zero"); } }
        }

        /// <summary>
        /// The four Template properties each read their own member_donation key; choosing which one
        /// to show is left to the caller.
        /// </summary>
        public static class Donation
        {
            public static string HaveDonatedToday
            {
                get
                {
                    return Locale.L ("ui.faction.message.have_donated_today");
                }
            }

            public static string ProgresIncrement
            {
                get
                {
                    return Locale.L ("ui.faction.label.donation_progress_increment");
                }
            }

            /// <summary>
            /// The reward dialog's caption and content come from two separate keys, so either can
            /// be reworded alone.
            /// </summary>
            public static string RewardDialogCaption
            {
                get
                {
                    return Locale.L ("ui.faction.label.donation.dialog_caption");
                }
            }

            public static string RewardDialogContent
            {
                get
                {
                    return Locale.L ("ui.faction.label.donation.dialog_content");
                }
            }

            public static string TemplateDeluxe
            {
                get
                {
                    return Locale.L ("ui.faction.label.member_donation.deluxe");
                }
            }

            public static string TemplateNone
            {
                get
                {
                    return Locale.L ("ui.faction.label.member_donation.none");
                }
            }

            public static string TemplatePremier
            {
                get
                {
                    return Locale.L ("ui.faction.label.member_donation.premier");
                }
            }

            public static string TemplateStandard
            {
                get
                {
                    return Locale.L ("ui.faction.label.member_donation.standard");
                }
            }
        }

        /// <summary>
        /// Caption, Content, Yes and No each read an expel_confirmation key, separate from the
        /// like-named members of Quit and HierarchyOperation.
        /// </summary>
        public static class Expulsion
        {
            public static string Caption { get { return Locale.L ("ui.faction.label.expel_confirmation.caption"); } }

            public static string Content { get { return Locale.L ("ui.faction.label.expel_confirmation.content"); } }

            public static string Yes { get { return Locale.L ("ui.faction.label.expel_confirmation.yes"); } }

            public static string No { get { return Locale.L ("ui.faction.label.expel_confirmation.no"); } }
        }

        /// <summary>
        /// AlreadyMaxLevel sits under the main facility message keys, while the countdown and level
        /// labels sit under ui.faction.facility.upgrade.
        /// </summary>
        public static class Facilities
        {
            public static string AlreadyMaxLevel { get { return Locale.L ("ui.faction.main.facility.message.already_max_level"); } }

            public static string Countdown { get { return Locale.L ("ui.faction.facility.upgrade.countdown"); } }

            public static string CurrentLevel { get { return Locale.L ("ui.faction.facility.upgrade.current_level"); } }

            public static string NextLevel { get { return Locale.L ("ui.faction.facility.upgrade.next_level"); } }

            public static string UpgradeFinished { get { return Locale.L ("ui.faction.message.facility_upgrade_finish"); } }

            public static string Upgrading { get { return Locale.L ("ui.faction.facility.message.upgrading"); } }
        }

        /// <summary>
        /// Met, unmet and absent level conditions each have their own key, alongside messages for
        /// an upgrade already in process, the other_upgrading case, missing authority and success.
        /// </summary>
        public static class FacilityUpgrade
        {
            public static string AlreadyUpgrading { get { return Locale.L ("ui.faction.facility.upgrade.already_under_upgrade_process"); } }

            public static string LevelMet { get { return Locale.L ("ui.faction.facility.upgrade.level_condition"); } }

            public static string LevelUnmet { get { return Locale.L ("ui.faction.facility.upgrade.level_condition_unmet"); } }

            public static string NoAuthToUpgrade { get { return Locale.L ("ui.faction.message.no_authority.upgrade_facility"); } }

            public static string NoLevelNeeded { get { return Locale.L ("ui.faction.facility.upgrade.no_level_condition"); } }

            public static string OtherUpgrading { get { return Locale.L ("ui.faction.facility.message.other_upgrading"); } }

            public static string Success { get { return Locale.L ("ui.faction.message.facility_pugrade_success"); } }
        }

        /// <summary>
        /// Met and unmet conditions for cash and for level are separate properties, so each state
        /// has its own wording.
        /// </summary>
        public static class Found
        {
            public static string CashNotEnough
            {
                get
                {
                    // Reads a ui.common tip key rather than a faction key, so editing that entry
                    // changes every place that reads the same key.
                    return Locale.L ("ui.common.tip.not.enough.cash");
                }
            }

            public static string LevelNotReached
            {
                get
                {
                    return Locale.L ("ui.faction.message.min_level_not_reached");
                }
            }

            public static string IllegalName
            {
                get
                {
                    return Locale.L ("ui.faction.message.illegal_name");
                }
            }

            public static string MetCashCondition
            {
                get
                {
                    return Locale.L ("ui.faction.found.label.cash_enough");
                }
            }

            public static string MetLevelCondition
            {
                get
                {
                    return Locale.L ("ui.faction.label.min_level_needed_to_found_new.reached");
                }
            }

            public static string NamePlaceholder
            {
                get
                {
                    return Locale.L ("ui.faction.label.found.default_input_value");
                }
            }

            public static string NumberNotAllowed
            {
                get
                {
                    return Locale.L ("ui.faction.label.found.number_not_allowed");
                }
            }

            public static string SpecifyName { get { return Locale.L ("ui.faction.message.specify_faction_name"); } }

            public static string UnmetCashCondition
            {
                get
                {
                    return Locale.L ("ui.faction.found.label.cash_not_enough");
                }
            }

            public static string UnmetLevelCondition
            {
                get
                {
                    return Locale.L ("ui.faction.label.min_level_needed_to_found_new.not_reached");
                }
            }
        }

        /// <summary>
        /// One key per hierarchy rank. These are display names only, and nothing here ties them to
        /// FactionMemberHierarchy values.
        /// </summary>
        public static class Hierarchy
        {
            public static string Courtesan { get { return Locale.L ("ui.faction.hierarchy.courtesan"); } }

            public static string Master
            {
                get
                {
                    return Locale.L ("ui.faction.hierarchy.master");
                }
            }

            public static string Regular { get { return Locale.L ("ui.faction.hierarchy.regular"); } }

            public static string ViceMaster { get { return Locale.L ("ui.faction.hierarchy.vice_master"); } }
        }

        /// <summary>
        /// The Make and Abort names mirror the Menu items but read hierarchy_operation_confirmation
        /// keys, so a menu label and its confirmation text can differ.
        /// </summary>
        public static class HierarchyOperation
        {
            public static string AbortAbdication { get { return Locale.L ("ui.faction.label.hierarchy_operation_confirmation.content.abort"); } }

            public static string Caption { get { return Locale.L ("ui.faction.label.hierarchy_operation_confirmation.caption"); } }

            public static string MakeCourtesan { get { return Locale.L ("ui.faction.label.hierarchy_operation_confirmation.content.make_courtesan"); } }

            public static string MakeMaster { get { return Locale.L ("ui.faction.label.hierarchy_operation_confirmation.content.make_master"); } }

            public static string MakeRegular { get { return Locale.L ("ui.faction.label.hierarchy_operation_confirmation.content.make_regular"); } }

            public static string MakeViceMaskter { get { return Locale.L ("ui.faction.label.hierarchy_operation_confirmation.content.make_vice_master"); } }

            public static string No { get { return Locale.L ("ui.faction.label.hierarchy_operation_confirmation.no"); } }

            public static string Yes { get { return Locale.L ("ui.faction.label.hierarchy_operation_confirmation.yes"); } }
        }

        /// <summary>
        /// The two AlreadyMember errors read hypertext error keys, unlike the plain message keys
        /// used by Accepted, Refused and Sent.
        /// </summary>
        public static class Invitation
        {
            public static string Accepted { get { return Locale.L ("ui.faction.message.accepted_invitation"); } }

            public static string AlreadyMemberOfFaction { get { return Locale.L ("ui.faction.hypertext.error.already_member_of_faction"); } }

            public static string AlreadyMemberOfInvitingFaction { get { return Locale.L ("ui.faction.hypertext.error.already_member_of_inviting_faction"); } }

            public static string FactionName { get { return Locale.L ("ui.faction.label.invite.content.faction"); } }

            public static string InvitorFightPower { get { return Locale.L ("ui.faction.label.invite.invitor_fight_power"); } }

            public static string InvitorName { get { return Locale.L ("ui.faction.label.invite.content.invitor"); } }

            public static string MemberCount { get { return Locale.L ("ui.faction.label.invite.member_count"); } }

            public static string Refused { get { return Locale.L ("ui.faction.message.refused_invitation"); } }

            public static string Sent
            {
                get
                {
                    return Locale.L ("ui.faction.message.sent_invitation");
                }
            }

            /// <summary>
            /// A literal one-character string that is not passed through Locale.L, so it does not
            /// change with the locale.
            /// </summary>
            public static string Yes { get { return "y"; } }
        }

        public static class Log
        {
            public static string Date { get { return Locale.L ("ui.faction.log.date"); } }
            
            /// <summary>
            /// A .NET custom date and time format. HH is the two-digit 24-hour hour and mm the
            /// two-digit minute; the square brackets are not format specifiers, so they are printed
            /// as they are. It is not localized.
            /// </summary>
            public static string Time { get { return "[HH:mm]"; } }
        }

        /// <summary>
        /// Member.Remarks and Menu.Remarks read different keys, one for a label and one for a menu
        /// item.
        /// </summary>
        public static class Member
        {
            public static string Remarks { get { return Locale.L ("ui.faction.label.remarks"); } }
        }

        /// <summary>
        /// AutoJoinFailed reads a ui.faction.join key, while the others read ui.faction.message
        /// keys.
        /// </summary>
        public static class Membership
        {
            public static string AutoJoinFailed { get { return Locale.L ("ui.faction.join.label.no_propriate_faction_to_join"); } }

            public static string Gained { get { return Locale.L ("ui.faction.message.gained_membership"); } }

            public static string Lost { get { return Locale.L ("ui.faction.message.lost_membership"); } }

            public static string NotAMember { get { return Locale.L ("ui.faction.message.not_member_of_any_faction"); } }

            public static string WaitForCooldown
            {
                get
                {
                    return Locale.L ("ui.faction.message.penalty_cooldown");
                }
            }
        }

        /// <summary>
        /// Each item reads its own key under ui.faction.member.menu.
        /// </summary>
        public static class Menu
        {
            public static string AbortAbdication { get { return Locale.L ("ui.faction.member.menu.abort"); } }

            public static string Expel { get { return Locale.L ("ui.faction.member.menu.expel"); } }

            public static string MakeCourtesan { get { return Locale.L ("ui.faction.member.menu.make_courtesan"); } }

            public static string MakeMaster { get { return Locale.L ("ui.faction.member.menu.make_master"); } }

            public static string MakeRegular { get { return Locale.L ("ui.faction.member.menu.make_regular"); } }

            public static string MakeViceMaster { get { return Locale.L ("ui.faction.member.menu.make_vice_master"); } }

            /// <summary>
            /// A menu label, unrelated to the keys read by the Quit confirmation class.
            /// </summary>
            public static string Quit { get { return Locale.L ("ui.faction.member.menu.quit"); } }

            public static string Remarks { get { return Locale.L ("ui.faction.member.menu.remarks"); } }

            public static string ViewInfo { get { return Locale.L ("ui.faction.member.menu.view_info"); } }
        }

        /// <summary>
        /// Three notification messages, each read from its own message key.
        /// </summary>
        public static class Notification
        {
            public static string NoAuthToSend { get { return Locale.L ("ui.faction.message.no_authority.notification"); } }

            public static string OutOfTimes { get { return Locale.L ("ui.faction.message.notification_used_up"); } }

            public static string SentSuccessfully { get { return Locale.L ("ui.faction.message.notification_sent"); } }
        }

        public static class Quit
        {
            public static string Caption { get { return Locale.L ("ui.faction.label.quit_confirmation.caption"); } }

            public static string Content { get { return Locale.L ("ui.faction.label.quit_confirmation.content"); } }

            /// <summary>
            /// Has its own content key, so the confirmation shown with a penalty can be worded
            /// differently from the plain Content.
            /// </summary>
            public static string Penalty { get { return Locale.L ("ui.faction.label.quit_confirmation.content_penalty"); } }

            public static string Yes { get { return Locale.L ("ui.faction.label.quit_confirmation.yes"); } }

            public static string No { get { return Locale.L ("ui.faction.label.quit_confirmation.no"); } }
        }

        /// <summary>
        /// Mixes key prefixes: the approval-mode and no-level labels sit under ui.faction.join, the
        /// level and manifesto texts under ui.faction.administrate, Broadcast under hypertext, and
        /// the three NoAuth messages under no_authority.
        /// </summary>
        public static class Recruit
        {
            public static string AutoApproval { get { return Locale.L ("ui.faction.join.label.conditions.approval.auto"); } }

            public static string Broadcast { get { return Locale.L ("ui.faction.hypertext.recruit"); } }

            public static string IllegalWordsInManifesto { get { return Locale.L ("ui.faction.administrate.conditions.manifesto.illegal"); } }

            public static string ManualApproval { get { return Locale.L ("ui.faction.join.label.conditions.approval.manual"); } }

            public static string LevelRestrictions
            {
                get
                {
                    return Locale.L ("ui.faction.administrate.conditions.label.level");
                }
            }

            public static string NoAuthToAdvertise { get { return Locale.L ("ui.faction.message.no_authority.advertise"); } }

            public static string NoAuthToRecruit { get { return Locale.L ("ui.faction.message.no_authority.recruit"); } }

            public static string NoAuthToSetConditions { get { return Locale.L ("ui.faction.message.no_authority.set_recruit_limitation"); } }

            public static string NoLevelRestrictions { get { return Locale.L ("ui.faction.join.label.conditions.no_level_restriction"); } }
        }
    }
}
