/*
 * Tip command payloads. CmdTip holds the rectangle the tip is anchored to, a drag-hide flag and an
 * ordered list of preferred pivot placements, and each subclass adds the data one tip kind needs.
 * Every subclass here chains through the rect-only constructor, so all are tagged CmdID.CmdTip
 * with disableDragHide false; the third base constructor lets a subclass pass another id.
 * CmdTipSkill differs from the rest: it builds its display text on demand from a skill id, level,
 * star values and an optional hero. It reads the skill configuration through Config and composes
 * strings with Locale.L.
 */
using UnityEngine;

namespace CALTAVIA.Game 
{
	public abstract class CmdTip : CALTAVIA.Unity.CmdBase
	{
		/// <summary>
		/// One candidate placement that pairs a pivot on the target with a pivot on the tip. In the
		/// presets below, the pivot components are 0 or 1. The ignoreX and ignoreY flags are set
		/// only by CenterInScreen.
		/// </summary>
		public struct PreferredPosition
		{
			public Vector2 pivotTarget;
			public Vector2 pivotTip;
			public bool ignoreX;
			public bool ignoreY;
		}
		
		/// <summary>
		/// Each corner preset pairs opposite values on both axes: a 0 on the target goes with a 1
		/// on the tip on the same axis. For example, target (0,1) goes with tip (1,0).
		/// </summary>
		public static readonly PreferredPosition RightBottomToLeftTop = new PreferredPosition
                {
	                pivotTarget = new Vector2(0.0f, 1.0f),
                    pivotTip = new Vector2(1.0f, 0.0f),
                };

		public static readonly PreferredPosition LeftBottomToRightTop = new PreferredPosition
                {
	                pivotTarget = new Vector2(1.0f, 1.0f),
                    pivotTip = new Vector2(0.0f, 0.0f),
                };

		public static readonly PreferredPosition RightTopToLeftBottom = new PreferredPosition
                {
	                pivotTarget = new Vector2(0.0f, 0.0f),
                    pivotTip = new Vector2(1.0f, 1.0f),
                };

		public static readonly PreferredPosition LeftTopToRightBottom = new PreferredPosition
                {
	                pivotTarget = new Vector2(1.0f, 0.0f),
                    pivotTip = new Vector2(0.0f, 1.0f),
                };

		/// <summary>
		/// Sets only the two ignore flags, so both pivots keep their default of (0,0).
		/// </summary>
		public static readonly PreferredPosition CenterInScreen = new PreferredPosition
                {
	                ignoreX = true,
                    ignoreY = true,
                };

		/// <summary>
		/// Rectangle of the element the tip is anchored to; every constructor sets it.
		/// </summary>
		public Rect targetRect;
		public bool disableDragHide;

		/// <summary>
		/// Placements in order of preference, with CenterInScreen as the last entry. The
		/// initializer builds a new array for each instance, so one tip can reorder or replace its
		/// list without touching another tip's list.
		/// </summary>
		public PreferredPosition[]      preferredPositions = new PreferredPosition[]
                                                {
                                                    RightBottomToLeftTop,
                                                    LeftBottomToRightTop,
                                                    RightTopToLeftBottom,
                                                    LeftTopToRightBottom,
                                                    CenterInScreen,
                                                };

		/// <summary>
		/// Chains to the two-argument form with disableDragHide false, so the command id is
		/// CmdID.CmdTip.
		/// </summary>
		protected CmdTip(Rect rect) : this(rect, false)
		{
		}

		protected CmdTip(Rect rect, bool disable_drag_hide) : base(CmdID.CmdTip)
		{
			this.targetRect = rect;
			this.disableDragHide = disable_drag_hide;
		}

		/// <summary>
		/// For subclasses that need an id other than CmdID.CmdTip; this form always sets
		/// disableDragHide to false.
		/// </summary>
		protected CmdTip(Rect rect, CmdID id) : base(id)
		{
			this.targetRect = rect;
			this.disableDragHide = false;
		}
	} // class CmdTip

	/// <summary>
	/// The constructor takes only the rect, so the caller fills the icon, name, description, info
	/// and title strings and the bonus config array after construction.
	/// </summary>
	public class CmdTipBonuses : CmdTip
	{
		#region Method
		public string icon;
		public string name;
		public string desc;
		public string info;
		public string title;
		public ConfBonus[] bonuses;

		public CmdTipBonuses(Rect rect) : base(rect)
		{
		}
		#endregion
	} // class CmdTipBonuses

	public class CmdTipTitle : CmdTip
	{
		public ConfTitle conf;

		public CmdTipTitle(Rect rect) : base(rect)
		{
		}
	} // class CmdTipTitle

	public class CmdTipGalleryItem : CmdTip
	{
		public ConfGalleryItem conf;

		public CmdTipGalleryItem(Rect rect) : base(rect)
		{
		}
	} // class CmdTipGalleryItem

	public class CmdTipFarmSkill : CmdTip
	{
		public ConfFarmArea.ConfFarmAssistant conf;

		public CmdTipFarmSkill(Rect rect) : base(rect)
		{
		}
	} // class CmdTipFarmSkill

	/// <summary>
	/// Identifies the skill's owner by pet id and star count rather than by a config object.
	/// </summary>
	public class CmdTipPetSkill : CmdTip
	{
		public int petId;
		public int currentStars;
		public CmdTipPetSkill(Rect rect) : base(rect)
		{
		}
	} // class CmdTipPetSkill

	/// <summary>
	/// The amount is held as a string; the two-argument constructor leaves it null.
	/// </summary>
	public class CmdTipCurrency : CmdTip
	{
		public EGoodsType currencyType;
		public string count;

		public CmdTipCurrency(Rect rect, EGoodsType currencyType, string count) : base(rect)
		{
			this.currencyType = currencyType;
			this.count = count;
		}

		/// <summary>
		/// Used when no amount is supplied; count stays null.
		/// </summary>
		public CmdTipCurrency(Rect rect, EGoodsType currencyType) : base(rect)
		{
			this.currencyType = currencyType;
			this.count = null;
		}
	} // class CmdTipCurrency

	public class CmdTipEidolonInfo : CmdTip
	{
		#region Property
		public DataEidolon Eidolon
		{
			get; set;
		}
		#endregion

		#region Method
		public CmdTipEidolonInfo(Rect rect, DataEidolon eidolon) : base(rect)
		{
			this.Eidolon = eidolon;
		}
		#endregion
	} // class CmdTipEidolonInfo

	public class CmdTipEidolonSkill : CmdTip
	{
		#region Property
		public int SkillId
		{
			get; set;
		}
		#endregion

		#region Method
		public CmdTipEidolonSkill(Rect rect, int skillId) : base(rect)
		{
			this.SkillId = skillId;
		}	
		#endregion
	} // class CmdTipEidolonSkill

	public class CmdTipEquipment : CmdTip
	{
		public ConfItemEquipment conf;

		public CmdTipEquipment(Rect rect) : base(rect)
		{
		}
	} // class CmdTipEquipment

	public class CmdTipHero : CmdTip
	{
		public ConfHero conf;

		public CmdTipHero(Rect rect) : base(rect)
		{
		}
	} // class CmdTipHero

	public class CmdTipCommonHero : CmdTip
	{
		public string iconPath;
		public string name;
		public string info;
		public string desc;

		public CmdTipCommonHero(Rect rect) : base(rect)
		{
		}
	} // class CmdTipCommonHero

	public class CmdTipItem : CmdTip
	{
		public ConfItem conf;
		public string count;

		public CmdTipItem(Rect rect) : base(rect)
		{
		}
	} // class CmdTipItem

	public class CmdTipCommon : CmdTip
	{
		#region Field
		public string iconPath;
		public string name;
		public string info;
		public string desc;
		#endregion

		#region Method
		public CmdTipCommon(Rect rect) : base(rect)
		{
		}
		#endregion
	} // class CmdTipCommon

	/// <summary>
	/// Adds no fields of its own: it reuses CmdTipCommon's strings and differs from it only by
	/// type.
	/// </summary>
	public class CmdTipTransformation : CmdTipCommon
	{
		#region Method
		public CmdTipTransformation(Rect rect) : base(rect)
		{
		}
		#endregion
	} // class CmdTipTransformation

	/// <summary>
	/// Holds the magic item at a slot position together with its eidolon. The field defaults are
	/// null and 0, but the constructor overwrites all three.
	/// </summary>
	public class CmdTipMagic : CmdTip
	{
		public DataItemMagic nowMagic = null;
		public DataEidolon nowEidolon = null;
		public int pos = 0;

		public CmdTipMagic(Rect rect, DataEidolon eidolon, int pos, DataItemMagic magic) : base(rect)
		{
			nowEidolon = eidolon;
			nowMagic = magic;
			this.pos = pos;
		}
	} // class CmdTipMagic

	/// <summary>
	/// Only displayIcon comes from the constructor; the caller sets posInDish and isEquiped
	/// afterwards.
	/// </summary>
	public class CmdTipMagicStone : CmdTip
	{
		public IDisplayIcon displayIcon;
		public int posInDish;
		public bool isEquiped = false;

		public CmdTipMagicStone(Rect rect, IDisplayIcon displayIcon) : base(rect)
		{
			this.displayIcon = displayIcon;
		}

	} // class CmdTipMagicStone

	public class CmdTipMagicStoneEnergy : CmdTip
	{
		public int energyPoint;

		public CmdTipMagicStoneEnergy(Rect rect) : base(rect)
		{
		}
	} // class CmdTipMagicStoneEnergy



    /// <summary>
    /// The caller sets skillId, skillLv, the star fields and optionally hero first, and then reads
    /// the text properties. Each property builds its string from those fields at the time it is
    /// read.
    /// </summary>
    public class CmdTipSkill : CmdTip
    {
        #region Field
        /// <summary>
        /// 技能Id
        /// </summary>
        public int skillId;
        public int skillLv;
        public int heroStar;
        /// <summary>
        /// IsSkillLocked compares this value with heroStar. For example, unlockStar 5 with heroStar
        /// 4 is locked, while equal values count as unlocked.
        /// </summary>
        public int unlockStar;
        public bool destinyActived;
        public bool destinyShowed;
        /// <summary>
        /// May be null. The destiny, captain and super-weapon properties then return false or an
        /// empty string, but SkillNormalDescription still passes null on to HeroUtils.GetSkillDesc.
        /// </summary>
        public DataHero hero;
        #endregion

        #region Constructor
        public CmdTipSkill(Rect rect) : base(rect)
        {
        }
        #endregion

        #region Property

        /// <summary>
        /// Cache behind SkillConf. It is reloaded whenever its id no longer equals skillId, so a
        /// changed skillId is picked up on the next read.
        /// </summary>
        private ConfSkill SkillConf_;

        /// <summary>
        /// 技能配置
        /// </summary>
        public ConfSkill SkillConf
        {
            get
            {
                if (SkillConf_ == null || SkillConf_.id != skillId)
                    SkillConf_ = Config.Get<ConfSkill>(skillId, true);
                
                return SkillConf_;
            } 
        }

        /// <summary>
        /// Cache behind SkillCommonData. It is filled from skillLv on the first read and then
        /// returned unchanged; unlike SkillConf_, it is not checked against skillId or skillLv
        /// again.
        /// </summary>
        private SkillCommonData SkillCommonData_;
        /// <summary>
        /// 技能表格
        /// </summary>
        public SkillCommonData SkillCommonData
        {
            get
            {
                if (SkillCommonData_ == null)
                    SkillCommonData_ = SkillConf.GetSkillCommonData(skillLv);

                return SkillCommonData_;
            }
        }

        /// <summary>
        /// 技能是否锁定
        /// </summary>
        public bool IsSkillLocked
        {
            get { return unlockStar > heroStar; }
        }

        /// <summary>
        /// 技能类型定义
        /// </summary>
        private string SkillTypeName
        {
            get
            {
                return !string.IsNullOrEmpty(SkillConf.SkillTypeName) ? Locale.L("ui.tip.skill.type", SkillConf.SkillTypeName) : string.Empty;
            }
        }

        /// <summary>
        /// 技能属性
        /// </summary>
        private string SkillPropertyName
        {
            get
            {
                return !string.IsNullOrEmpty(SkillConf.DamageAttributeName) ? Locale.L("ui.tip.skill.property", SkillConf.DamageAttributeName) : string.Empty;
            }
        }

        /// <summary>
        /// 技能冷却时间
        /// </summary>
        private string CoolTime
        {
            get
            {
                // Empty when the cooldown is zero or less, and also for InnateSkill skills even if
                // they have a cooldown.
                return SkillCommonData.CoolTime > 0 && SkillConf.skill_type != SkillType.InnateSkill ? Locale.L("ui.tip.skill.cd", this.SkillCommonData.CoolTime.ToString()) : string.Empty;
            }
        }

        public string SkillIntro
        {
            get
            {
                // heroconst turns unlockStar into a quality. That quality minus one is cast to
                // RaffleColorType to choose the color string, so quality 1 maps to the enum value
                // 0.
                int qualityStart = Config.heroconst.GetHeroQualityByStar(unlockStar);
                string qualityStartStr = CrystalTransportTool.GetColorString((RaffleColorType)(qualityStart - 1));
                int starShow = Config.heroconst.GetHeroStarDisplayCount(unlockStar);
                // A locked skill shows only its unlock requirement. Otherwise the result is three
                // lines (type, property, cooldown), and any of them may be blank.
                return IsSkillLocked
                        ? Locale.L("ui.hero.skill.unlock.tip1", qualityStartStr, starShow)
                        : string.Format("{0}\n{1}\n{2}", SkillTypeName, SkillPropertyName, CoolTime);
            }
        }

        public string SkillNormalDescription
        {
            get
            {
                return HeroUtils.GetSkillDesc(skillId, hero, skillLv, false);
            }
        }

        /// <summary>
        /// Needs a hero that has destiny and the destinyShowed flag; destinyActived only chooses
        /// the header in SkillDestinyDescription.
        /// </summary>
        public bool ShowSkillDestinyDescription
        {
            get { return hero != null && hero.HasDestiny && destinyShowed; }
        }

        private string SkillDestinyDescriptionRaw
        {
            get { return HeroUtils.GetSkillDesc(skillId, hero, skillLv, true); }
        }

        /// <summary>
        /// 命运技能描述
        /// </summary>
        public string SkillDestinyDescription
        {
            get
            {
                var text = SkillDestinyDescriptionRaw;
                // With no destiny text, the header is left out too, so the result stays empty.
                if (string.IsNullOrEmpty(text)) return string.Empty;

                // 是否激活
                string title = destinyActived ? Locale.L("ui.hero.skill.destiny.active") : Locale.L("ui.hero.skill.destiny.deactive");
                return string.Format("{0}\n{1}", title, text);
            }
        }

        /// <summary>
        /// 技能额外属性（被动技能）
        /// </summary>
        public string SkillPersonalAttr
        {
            get
            {
                var packs = SkillCommonData.personal_attrs;
                // Only the first personal_attrs entry is shown; a null or empty array gives an
                // empty string.
                return packs != null && packs.Length > 0 ? packs[0].AttrSetDesc : string.Empty;
            }
        }

        /// <summary>
        /// 团队技能额外属性（被动技能）
        /// </summary>
        public string SkillTeamAttr
        {
            get
            {
                var packs = SkillCommonData.team_attrs;
                return packs != null && packs.Length > 0 ? Locale.L("ui.hero.talent.team.attribute", packs[0].AttrSetDesc) : string.Empty;
            }
        }

        /// <summary>
        /// 受击被动技能额外属性描述（受击被动累加个人属性以及团队属性）
        /// </summary>
        public string SkillExtraAttrDescription
        {
            // Joins both parts and trims newlines at the ends, so an empty part leaves no blank
            // line. For example, "A" plus "" gives "A\n", which is trimmed to "A".
            get { return (SkillPersonalAttr + "\n" + SkillTeamAttr).Trim('\n'); }
        }


        /// <summary>
        /// 是否已按收队长技能
        /// </summary>
        public bool IsCaptainEffectActive
        {
            get
            {
                var condition = SkillConf.captainEffectUnlockCondtion;
                if (condition == null || hero == null) return false;

                return condition != null && hero != null && condition.IsUnlock(hero);
            }
        }

        /// <summary>
        /// 是否显示队长技能
        /// </summary>
        public bool IsCaptainEffectVisible
        {
            get
            {
                var condition = SkillConf.captainEffectUnlockCondtion;
                if (condition == null || hero == null) return false;

                return condition != null && hero != null && condition.IsVisible(hero);
            }
        }

        /// <summary>
        /// 队长技能描述
        /// </summary>
        public string SkillCaptainEffectDescription
        {
            get
            {
                // Returns empty when there is no hero, no captain effect text or no unlock
                // condition.
                if (hero == null) return string.Empty;

                string text = SkillConf.CaptainEffectDescription;
                var condition = SkillConf.captainEffectUnlockCondtion;
                if (string.IsNullOrEmpty(text) || condition == null) return string.Empty;

                // 是否激活
                bool actived = IsCaptainEffectActive;

                // 是否主英雄
                if (hero.IsMainHero)
                {
                    // For the main hero, the condition is shown as a star requirement.
                    // HeroStarLevel becomes a quality color and a displayed star count, the same
                    // way SkillIntro treats unlockStar.
                    int starNeed = condition.HeroStarLevel;
                    int heroQuality = Config.heroconst.GetHeroQualityByStar(starNeed);
                    string heroQualityStr = CrystalTransportTool.GetColorString((RaffleColorType)(heroQuality - 1));
                    int starShow = Config.heroconst.GetHeroStarDisplayCount(starNeed);
                    string condStr = Locale.L("ui.hero.skill.main.hero.effect", heroQualityStr, starShow);
                    // Active and inactive states wrap the same condition text in different
                    // templates; the effect text follows on the next line.
                    string header = actived ? Locale.L("ui.hero.skill.effect.active.template", condStr) : Locale.L("ui.hero.skill.effect.deactive.template", condStr);
                    return string.Format("{0}\n{1}", header, text);
                }
                else
                {
                    // Other heroes use the captain grade appended to the key prefix; for example,
                    // grade 2 gives the key ui.hero.skill.captain.effect.2.
                    int grade = condition.CaptainGrade;
                    string condStr = Locale.L("ui.hero.skill.captain.effect." + grade);
                    string header = actived ? Locale.L("ui.hero.skill.effect.active.template", condStr) : Locale.L("ui.hero.skill.effect.deactive.template", condStr);

                    return string.Format("{0}\n{1}", header, text);
                }
            }
        }

        /// <summary>
        /// 是否激活终极兵器技能
        /// </summary>
        public bool IsSuperWeaponSkillActive
        {
            get { return hero != null && hero.IsSuperWeaponSkillActive; }
        }

        /// <summary>
        /// 终极兵器技能描述
        /// </summary>
        public string SkillSuperWeaponDescription
        {
            get
            {
                if (hero == null) return string.Empty;

                string text = SkillConf.SuperWeaponDescription;
                // Also empty when the hero has no super-weapon skills. This check runs before
                // superweapon_skills[0] is read.
                if (string.IsNullOrEmpty(text) || !hero.HasSuperWeaponSkills) return string.Empty;

                // Only the first option's unlockGrade drives the condition text, and it is
                // appended to the key the same way as the captain grade.
                var option = hero.Conf.superweapon_skills[0];
                int grade = option.unlockGrade;
                string condStr = Locale.L("ui.hero.skill.tip.super.weapon.unlock." + grade);
                string header = hero.IsSuperWeaponSkillActive ? Locale.L("ui.hero.skill.tip.super.weapon.active.template", condStr) : Locale.L("ui.hero.skill.tip.super.weapon.deactive.template", condStr);
                return string.Format("{0}\n{1}", header, text);
            }
        }
        #endregion
    } // class CmdTipSkill

	/// <summary>
	/// Same shape as CmdTipCurrency but keyed by SystemIconType; the two-argument constructor
	/// leaves count null.
	/// </summary>
	public class CmdTipSystemIcon : CmdTip
	{
		public SystemIconType iconType;
		public string count;

		public CmdTipSystemIcon(Rect rect, SystemIconType iconType, string count) : base(rect)
		{
			this.iconType = iconType;
			this.count = count;
		}

		public CmdTipSystemIcon(Rect rect, SystemIconType iconType) : base(rect)
		{
			this.iconType = iconType;
			this.count = null;
		}
	} // class CmdTipSystemIcon
} // namespace CALTAVIA
