/*
 * Holds a faction's recruiting rules: an optional minimum level kept in a RangedValue built from
 * configured limits, a manual-approval flag and a manifesto. The Level setter turns the level
 * restriction on or off depending on how the value compares with the lower limit. Clone builds an
 * independent copy.
 */
namespace CALTAVIA
{
    public class FactionRecruitConditions
    {
        /// <summary>
        /// 加入本帮的最低等级。
        /// </summary>
        /// <value>
        /// 加入本帮的最低等级.
        /// </value>
        public RangedValue<int> MinimumLevel { get; private set; }

        public bool DoesRestrictLevel { get; private set; }

        /// <summary>
        /// 是否需要运营批准入帮申请。
        /// </summary>
        /// <value>
        /// 是否需要运营批准入帮申请.
        /// </value>
        public bool RequiresManualApproval { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        /// <value>
        /// 简介.
        /// </value>
        public string Manifesto { get; set; }

        /// <summary>
        /// Example with LowerLimit 10. When unrestricted, setting 9 is ignored, and setting 15
        /// stores 15 and turns the restriction on. When restricted, setting 9 turns the restriction
        /// off only if MinimumLevel.HitsBottom, keeping the stored value; otherwise 9 goes to
        /// MinimumLevel.
        /// </summary>
        public int Level
        {
            get
            {
                return this.MinimumLevel.Value;
            }
            set
            {
                if (this.DoesRestrictLevel) { // 帮派已经设置创建等级条件
                    if (this.MinimumLevel.HitsBottom && value < this.MinimumLevel.LowerLimit) { // 如果值设置为最低可能值则清除等级限制
                        this.DoesRestrictLevel = false;
                    } else {
                        this.MinimumLevel.Value = value;
                    }
                } else { // 帮派还没设置创建等级条件
                    if (value >= this.MinimumLevel.LowerLimit) {
                        this.MinimumLevel.Value = value;
                        this.DoesRestrictLevel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Private; both public constructors chain here, so MinimumLevel exists before their bodies
        /// run.
        /// </summary>
        FactionRecruitConditions ()
        {
            var min = Config.factionconst.min_level_to_file_in_member_application;
            var max = Config.roleconst.max_level;
            this.MinimumLevel = new RangedValue<int> (min, max, 0);
        }

        public FactionRecruitConditions (bool doesRestrictLevel, bool requiresManualApproval) : this ()
        {
            this.DoesRestrictLevel = doesRestrictLevel;
            this.RequiresManualApproval = requiresManualApproval;
        }

        /// <summary>
        /// The restriction is on only when minLevel is strictly above LowerLimit, so a minLevel
        /// equal to it stores the value yet leaves the level unrestricted. Any type other than Auto
        /// requires manual approval.
        /// </summary>
        public FactionRecruitConditions (int minLevel, FactionApplyOperationType type) : this ()
        {
            this.DoesRestrictLevel = minLevel > this.MinimumLevel.LowerLimit;
            this.RequiresManualApproval = FactionApplyOperationType.Auto != type;

            this.MinimumLevel.Value = minLevel;
        }

        /// <summary>
        /// The clone gets its own RangedValue through the constructor, so changing the clone's
        /// level leaves this one unchanged.
        /// </summary>
        public FactionRecruitConditions Clone ()
        {
            var clone = new FactionRecruitConditions (this.DoesRestrictLevel, this.RequiresManualApproval);
            clone.MinimumLevel.Value = this.MinimumLevel.Value;
            clone.Manifesto = this.Manifesto;

            return clone;
        }
    }
}
