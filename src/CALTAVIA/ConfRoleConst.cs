/*
 * Holds global role constants from the roleconst table: level cap, recovery intervals,
 * notification texts, slot and point limits, interaction distances, bounty settings and
 * name-length bounds. MaxSkillPoint and SkillPointRecoverElapse do not read their like-named
 * fields; each read asks Bean<VIPMan>.Instance for a VIP privilege value, logs an error if that
 * value is negative, and clamps it to zero. The nested ConfEverydayNotification pairs a time
 * string with localized content and parses the time only when it is asked for.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("roleconst")]
    public class ConfRoleConst
    {
        [Serializable]
        [XmlType("notification")]
        public class ConfEverydayNotification
        {
            public string time;

            [Locale]
            public string content;

            [XmlIgnore]
            public TimeSpan NotificationTime
            {
                get
                {
                    // A null or empty time gives TimeSpan.Zero. Any other text goes through
                    // TimeSpan.Parse on every read, so "08:30" yields 8 h 30 min, and a malformed
                    // string throws FormatException at the caller.
                    return (string.IsNullOrEmpty(time) ? TimeSpan.Zero : TimeSpan.Parse(time));
                }
            }
        }

        [Min(1)]
        public int max_level;

        [Min(0)]
        public float spirit_recover_elapse;

        [Min(0)]
        public float stamina_recover_elapse;

        [Locale]
        public string notification_ios_action;
        [Locale]
        public string notification_android_title;
        [Locale]
        public string notification_sp_full_recover; //体力满，体力回满提示
        [Locale]
        public string notification_st_full_recover; //精力满，精力回满提示
        [Locale]
        public string notification_skill_point_full_recover; // 技能点恢复满

        [Min(0)]
        public int magic_stone_slot_init_num;

        [Min(1)]
        public int exp_per_hero_point;

        [Min(0)]
        public int skill_point_recover_elapse;

        public int skill_point_max;
        public float auto_path_find_effective_distance;
        public float npc_chat_effective_distance;

        public int gadget_interact_effective_distance; //和gameobject交互的有效距离

        public int max_rage; // 怒气点满值

        public int activity_point_max; // 活跃度满点数

        public int free_refresh_bounty_mission_max_count; //每日免费刷新悬赏令任务的最大次数
        public int bounty_mission_default_num; // 悬赏令每日任务默认数量
        public int bounty_mission_retain_star_level; //n星剩余件保留生成的星级

        public int min_name_half_length;
        public int max_name_half_length;

        public string NotificationSkillPointFullRecover
        {
            get
            {
                // Passes the stored value through Locale.L and returns that result, not the raw
                // field.
                return (Locale.L(notification_skill_point_full_recover));
            }
        }

        public int MaxSkillPoint
        {
            get
            {
                int int_value = Bean<VIPMan>.Instance.GetPrivilegeValue(ConfVIP.PrivilegeType.HERO_SKILL_POINT_EXTRA);

                if (int_value < 0)
                {
                    LogMan.Error("＠策划大大，PrivilegeType.HERO_SKILL_POINT_EXTRA: value = {0}, 技能点上限小于零啦，不能升级技能啦，这有问题吧= =", int_value);
                }

                // Example: a privilege value of -2 logs the error and returns 0, while a value of
                // 5 returns 5. The skill_point_max field is not consulted here.
                return (Math.Max(0, int_value));
            }
        }

        public int SkillPointRecoverElapse
        {
            get
            {
                int int_value = Bean<VIPMan>.Instance.GetPrivilegeValue(ConfVIP.PrivilegeType.HERO_SKILL_POINT_RECOVER_SPEED);

                if (int_value < 0)
                {
                    LogMan.Error("＠策划大大，PrivilegeType.HERO_SKILL_POINT_RECOVER_SPEED: vlaue = {0}, 回复速度小于零啦，已经超神啦，这有问题吧= =", int_value);
                }

                // Same clamp as MaxSkillPoint; the skill_point_recover_elapse field is not
                // consulted either.
                return (Math.Max(0, int_value));
            }
        }

        /// <summary>
        /// Starts as an empty array rather than null, so a loop over it runs zero times when no
        /// entries are set.
        /// </summary>
        public ConfEverydayNotification[] everyday_notifications = new ConfEverydayNotification[0];
    }
}
