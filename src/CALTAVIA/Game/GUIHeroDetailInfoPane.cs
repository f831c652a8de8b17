/*
 * Shows one hero's attributes, destiny, skills, leader skill, relations, talents and base info, or
 * one fashion's attributes, as sections stacked in a single scrolling vertical layout. OnRefresh
 * reads the window's Cmd and applies a SubInfo preset, which turns section GameObjects on or off
 * and records the preset in SubInfo.Flag. It then calls RefreshHeroInfo or RefreshFashionInfo,
 * which store the hero and fashion in DataHero_ and DataFashion_ and run the section refreshers.
 * Most refreshers return early unless Flag holds their section, so the preset must be applied
 * before them. After filling, the layout is rebuilt and its BoxCollider is resized to the content
 * height. Static helpers let other code scroll this pane or read label positions, and the two Fill
 * methods show a troop change as old values followed by shaken new ones.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroDetailInfoPane : GUIWindow
    {
        #region --Structure --
        /// <summary>
        /// OnRefresh maps each mode to a preset. Simple gives HeroInfoSimple with the brief
        /// relation list, Detail gives HeroInfoDetail, and Fashion gives HeroFashionInfo and reads
        /// Cmd.fashion instead of Cmd.hero.
        /// </summary>
        public enum Mode
        {
            Simple = 0,
            Detail = 1,
            Fashion = 2,
        }

        /// <summary>
        /// Names one section as a scroll target and as the section OpenHeroInfo asks the hero info
        /// window to show. ScrollToSpecificView moves only for Relation; every other value leaves
        /// the view at its reset position.
        /// </summary>
        public enum SubInfoFlag
        {
            Attribute = 0,
            Destiny = 1,
            Skill = 2,
            Relation = 3,
            Talent = 4,
            Type = 5,
        }

        /// <summary>
        /// Holds the top-level GameObject of each section. It is Serializable so the fields can be
        /// assigned on the window's prefab.
        /// </summary>
        [Serializable]
        public class SubInfo
        {
            public GameObject fashionAttribute;
            public GameObject heroAttribute;
            // 英雄属性按钮区域，比如合成、升级等按钮
            public GameObject arrtibuteButtons;
            public GameObject heroDestiny;
            public GameObject heroSkill;
            // 英雄技能按钮区域，比如技能等级升级，放在英雄技能面板下方
            public GameObject skillButtons;
            public GameObject heroLeaderSkill;
            public GameObject heroRelation;
            // 英雄羁绊简略版本
            public GameObject heroRelationSimple;
            public GameObject heroTalent;
            // 天赋等级升级按钮
            public GameObject talentButtons;
            public GameObject heroType;

            // 组合后的实际功能标志，一般用来外部控制使用，可以看下列枚举定义
            public ShowFlag Flag { get; private set; }

            /// <summary>
            /// Holds one bit per section, and the presets below OR those bits together. For
            /// example, HeroInfoSimple = Attribute | Destiny | RelationSimple = 1 + 4 + 64 = 69.
            /// SetActivePanel toggles no object for SuperWeaponInfo; that bit is only kept in Flag,
            /// where IsFlagEnable can test it.
            /// </summary>
            [Flags]
            public enum ShowFlag
            {
                Attribute = 1 << 0,
                FashionAttribute = 1 << 1,
                Destiny = 1 << 2,
                Skill = 1 << 3,
                LeaderSkill = 1 << 4,
                Relation = 1 << 5,
                RelationSimple = 1 << 6,
                Talent = 1 << 7,
                Type = 1 << 8,
                AttributeButton = 1 << 9,
                SkillButton = 1 << 10,
                TalentButton = 1 << 11,
                SuperWeaponInfo = 1 << 12,

                /// <summary>
                /// Passing None to SetActivePanel hides every section object.
                /// </summary>
                None = 0,

                // 英雄界面，编辑队伍
                HeroTroop = Attribute | Destiny | Skill | LeaderSkill | Relation | Talent | Type | SuperWeaponInfo,
				HeroAssistance = Destiny | Relation, //援军界面
                HeroInfoSimple = Attribute | Destiny | RelationSimple,
                HeroInfoDetail = Attribute | Destiny | Skill | LeaderSkill | Relation | Talent | Type | AttributeButton | SkillButton | TalentButton | SuperWeaponInfo,
                HeroInfoDialog = Attribute | Destiny | Skill | LeaderSkill | Relation | Talent | Type | SuperWeaponInfo,
                HeroFashionInfo = FashionAttribute | Skill | LeaderSkill | Talent | Type,
                HeroFashionDialog = Skill | LeaderSkill | Talent,
            }



            public void ShowAsHeroTroop()
            {
                SetActivePanel(ShowFlag.HeroTroop);
            }

			public void ShowAsHeroAssistance()
			{
				SetActivePanel (ShowFlag.HeroAssistance);
			}

            public void ShowAsHeroInfoSimple()
            {
                SetActivePanel(ShowFlag.HeroInfoSimple);
            }

            public void ShowAsHeroInfoDetail()
            {
                SetActivePanel(ShowFlag.HeroInfoDetail);
            }

            public void ShowAsHeroInfoDialog()
            {
                SetActivePanel(ShowFlag.HeroTroop);
            }

            public void ShowAsHeroFashionInfo()
            {
                SetActivePanel(ShowFlag.HeroFashionInfo);
            }

            public void ShowAsHeroFashionDialog()
            {
                SetActivePanel(ShowFlag.HeroFashionDialog);
            }
            
            /// <summary>
            /// Stores the flag first because the refreshers test Flag rather than whether an object
            /// is active. Each object is then shown exactly when its bit is set, so everything
            /// outside the preset is hidden. For example, HeroAssistance leaves only heroDestiny
            /// and heroRelation active.
            /// </summary>
            void SetActivePanel(ShowFlag flag)
            {
                Flag = flag;
                heroAttribute.SetActiveEx((flag & ShowFlag.Attribute) != 0);
                fashionAttribute.SetActiveEx((flag & ShowFlag.FashionAttribute) != 0);
                arrtibuteButtons.SetActiveEx((flag & ShowFlag.AttributeButton) != 0);
                heroDestiny.SetActiveEx((flag & ShowFlag.Destiny) != 0);
                heroSkill.SetActiveEx((flag & ShowFlag.Skill) != 0);
                skillButtons.SetActiveEx((flag & ShowFlag.SkillButton) != 0);
                heroLeaderSkill.SetActiveEx((flag & ShowFlag.LeaderSkill) != 0);
                heroRelation.SetActiveEx((flag & ShowFlag.Relation) != 0);
                heroRelationSimple.SetActiveEx((flag & ShowFlag.RelationSimple) != 0);
                heroTalent.SetActiveEx((flag & ShowFlag.Talent) != 0);
                talentButtons.SetActiveEx((flag & ShowFlag.TalentButton) != 0);
                heroType.SetActiveEx((flag & ShowFlag.Type) != 0);
            }


            // 检查组合后的实际功能标志是否存在某个组件
            public bool IsFlagEnable(ShowFlag flag)
            {
                // Returns true when any bit of the argument is present. A combined argument such
                // as Skill | Talent therefore passes when only one of the two sections is shown.
                return (Flag & flag) != 0;
            }
        }

        /// <summary>
        /// Carries the request into the window. mode chooses the preset and decides whether hero or
        /// fashion is read.
        /// </summary>
        public class Cmd : CmdBase
        {
            public Mode mode;
            public DataHero hero;
            public DataHeroFashion fashion;
            /// <summary>
            /// OnRefresh applies this after the hero refresh, so it overrides the click-zone state
            /// that RefreshHeroInfo derives from IsHostHeroData.
            /// </summary>
            public bool enableClickZone = true;

            public Cmd(CmdID id, Mode mode) : base(id)
            {
                this.mode = mode;
            }
        }
        #endregion

        public GUIHeroFashionAttrDisplay fashionAttrs;
        public VerticalLayout layout;//放在最外侧，处理内容的自动布局
        public TableLayout hero_talent;
        public DataSetLayout hero_relation;//英雄羁绊列表
        public GridLayout hero_relation_simple;//英雄羁绊(简单)列表
        public Collider HeroDetailAttrButton;
        public GUIHeroDetailAttrDisplay HeroDetailAttrDisplay;

        public UILabel hero_fight_power;
        public UILabel hero_potential_name;
        public UILabel hero_potential_value;
        public UILabel hero_lv;
        public UILabel hero_desc;
        public UILabel hero_grade;
        public UILabel hero_qualification;

        public UILabel leader_skill_title;
        public UILabel leader_skill_desc;

        public UILabel[] attr_val;
        public UILabel[] attr_name;

        public GameObject ClickZoneAttribute;//点击英雄属性所在的区域
        public GameObject ClickZoneRelation;//点击英雄羁绊所在的区域

        public UIUnifiedIcon[] hero_skill;
        public GUIHeroDestinyDisplay hero_destiny;
        private DataHero DataHero_;
        private DataHeroFashion DataFashion_;

        public SubInfo subInfo;//每个部分是可控的，每个可控部分都是一个顶层GameObject

        public Transform heroRelationPoint;//羁绊模块节点，用于查找位置
        public Transform superweaponPoint;//升级神器节点，用于查找位置

        /// <summary>
        /// Holds the relation array from HeroUtils.GetRelations and is bound to both relation
        /// lists. Its Count also sets how many list items ClearAllIcons walks.
        /// </summary>
        private readonly ListProvider relations = new ListProvider();
        private readonly ListProvider talents = new ListProvider();
        /// <summary>
        /// Holds entries taken from ObjectPool. Each RefreshTalent returns all of them to the pool
        /// before it builds the list again.
        /// </summary>
        readonly List<GUIHeroTalentAttr.TalentAttrData> talent_data = new List<GUIHeroTalentAttr.TalentAttrData>();


        /// <summary>
        /// Makes the GetComponent lookup run at most once. After the first lookup the result is
        /// kept even when it is null. ScrollToSpecificView is the only user here that checks for
        /// null.
        /// </summary>
        private bool HasSearchScrollView_ = false;
        private UIScrollView ScrollView_;
        private UIScrollView ScrollView
        {
            get 
            { 
                if(HasSearchScrollView_ == false && ScrollView_ == null)
                {
                    HasSearchScrollView_ = true;
                    ScrollView_ = layout.GetComponent<UIScrollView>();
                }
                return ScrollView_;
            }
        }

        /// <summary>
        /// Clears text and icons only; active states set by earlier refreshes stay as they were.
        /// Null label or icon arrays count as empty.
        /// </summary>
        public void ResetData()
        {
            SetLabelsEmpty(attr_name);
            SetLabelsEmpty(attr_val);//属性清空
            SetIconsEmpty(hero_skill);
            hero_lv.SetTextEx(string.Empty);
            hero_desc.SetTextEx(string.Empty);
            hero_grade.SetTextEx(string.Empty);
            hero_fight_power.SetTextEx(string.Empty);
            leader_skill_desc.SetTextEx(string.Empty);
            leader_skill_title.SetTextEx(string.Empty);
            hero_qualification.SetTextEx(string.Empty);
            hero_potential_name.SetTextEx(string.Empty);
            hero_potential_value.SetTextEx(string.Empty);
            if (hero_destiny != null) hero_destiny.ResetData();
        }

        /// <summary>
        /// A null array counts as length zero. The elements themselves are not checked for null.
        /// </summary>
        void SetIconsEmpty(UIUnifiedIcon[] icons)
        {
            for (int i = 0, length = icons == null ? 0 : icons.Length; i < length; i++)
            {
                UIUnifiedIcon icon = icons[i];
                icon.Clear(); 
            }
        }
        void SetLabelsEmpty(UILabel[] labels)
        {
            for (int i = 0, length = labels == null ? 0 : labels.Length; i < length; i++)
            {
                UILabel label = labels[i];
                label.SetTextEx(string.Empty);
            }
        }
        /// <summary>
        /// ResetData blanks leader_skill_title, so the localized title must be set after it.
        /// Swapping the two calls would leave the title empty.
        /// </summary>
        protected override void OnInit()
        {
            ResetData();
            InitEventHandler();
            leader_skill_title.SetTextEx(Locale.L("ui.hero.leader_skill.title"));
            if (HeroDetailAttrDisplay != null) HeroDetailAttrDisplay.OnInit();
        }

        /// <summary>
        /// Moves the scroll view's vertical offset from its transform into the panel's clip offset,
        /// so the content starts at the origin. Only y is carried over; any x offset is dropped.
        /// For example, localPosition y = 120 and clipOffset (0, -50) become transform (0, 0, 0)
        /// and clipOffset (0, 70).
        /// </summary>
        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            UIStatus.SetStatus(CacheGameObject, GetCmdID().ToString());
            Vector2 offset = ScrollView.transform.localPosition;
            ScrollView.transform.localPosition = Vector3.zero;
            offset = ScrollView.panel.clipOffset + new Vector2(0, offset.y);
            ScrollView.panel.clipOffset = offset;
        }

        protected override void OnShow()
        {
            // Hides the batch attribute popup each time the window is shown, so a popup left open
            // earlier does not come back.
            HeroDetailAttrDisplay.SetActiveEx(false);
        }

        /// <summary>
        /// With no Cmd, the sections keep their previous state and only the bounds are restricted.
        /// RestrictWithinBounds(true) snaps the content back inside the panel at once instead of
        /// springing.
        /// </summary>
        protected override void OnRefresh()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                switch (cmd.mode)
                {
                    case Mode.Detail:
                        subInfo.ShowAsHeroInfoDetail();
                        RefreshHeroInfo(cmd.hero, true);
                        break;
                    case Mode.Simple:
                        subInfo.ShowAsHeroInfoSimple();
                        RefreshHeroInfo(cmd.hero, false);
                        break;
                    case Mode.Fashion:
                        subInfo.ShowAsHeroFashionInfo();
                        RefreshFashionInfo(cmd.fashion);
                        break;
                }
                EnableClickZone(cmd.enableClickZone);
            }
            ScrollView.RestrictWithinBounds(true);
        }

        protected override void OnHide()
        {
            // Stops any NGUI spring still moving the scroll content, so it does not keep animating
            // while the window is hidden.
            SpringPanel spring = layout.GetComponent<SpringPanel>();
            if (spring != null) spring.enabled = false;

        }

        /// <summary>
        /// Walks as many relation list items as relations holds and clears each group's icons.
        /// Items that are missing are skipped. It then removes every delayed action under the
        /// HeroDeatilInfo tag, which includes the Relayout and ScrollToTop that RefreshFashionInfo
        /// queued.
        /// </summary>
        public void ClearAllIcons()
        {
            int count = relations.Count;
            if (hero_relation == null) return;
            for (int i = 0; i < count; i++)
            {
                UIListItem item = hero_relation.ItemAt(i);
                if (item == null) continue;
                GUIHeroRelationGroup group = item as GUIHeroRelationGroup;
                _ClearAllIcons(group.relationIcons);
            }
            DelayExecuteTool.Remove(DelayExecuteTool.Tag.HeroDeatilInfo);
        }

        /// <summary>
        /// Skips a null array, null entries and entries without an icon.
        /// </summary>
        void _ClearAllIcons(GUIHeroRelationGroup.GUIHeroRelationIcon[] icons)
        {
            if (icons == null) return;
            int count = icons.Length;
            for (int i = 0; i < count; i++)
            {
                GUIHeroRelationGroup.GUIHeroRelationIcon icon = icons[i];
                if (icon == null || icon.icon == null) continue;
                icon.icon.Clear();
            }
        }

        #region -- events open --
        /// <summary>
        /// Called once from OnInit. All three handlers read DataHero_ when they fire, not when they
        /// are registered.
        /// </summary>
        private void InitEventHandler()
        {
            HeroDetailAttrButton.OnClick(OnClickHeroDetailAttr);
            ClickZoneAttribute.OnClick(OnClickHeroAttributeZone);
            ClickZoneRelation.OnClick(OnClickHeroRealtionZone);
        }

        // 批量属性窗口按钮按下
        void OnClickHeroDetailAttr()
        {
            // Passes whatever DataHero_ holds at click time, which is null before any hero has
            // been shown.
            if (HeroDetailAttrDisplay != null) HeroDetailAttrDisplay.OnShow(DataHero_);
        }

        // 打开英雄属性
        void OnClickHeroAttributeZone()
        {
            OpenHeroInfo(GUIHeroInfo.HeroInfoTab.Info, GUIHeroInfo.HeroSequence.Troop);
        }

        // 打开英雄羁绊
        void OnClickHeroRealtionZone()
        {
            // Uses the same tab as the attribute zone but passes SubInfoFlag.Relation, so the
            // relation section is requested instead of the default Attribute.
            OpenHeroInfo(GUIHeroInfo.HeroInfoTab.Info, GUIHeroInfo.HeroSequence.Troop, SubInfoFlag.Relation);
        }

        // 打开英雄升级
        void OnClickHeroLevelUp()
        {
            OpenHeroInfo(GUIHeroInfo.HeroInfoTab.LevelUp, GUIHeroInfo.HeroSequence.Troop);
        }

        // 打开英雄进化
        void OnClickHeroEvolve()
        {
            OpenHeroInfo(GUIHeroInfo.HeroInfoTab.Evolve, GUIHeroInfo.HeroSequence.Troop);
        }

        // 打开英雄突破
        void OnClickHeroBreakthrough()
        {
            OpenHeroInfo(GUIHeroInfo.HeroInfoTab.Skill, GUIHeroInfo.HeroSequence.Troop);
        }

        /// <summary>
        /// Does nothing until a hero has been shown. The hero's troop index is looked up from
        /// HeroMan at click time.
        /// </summary>
        void OpenHeroInfo(GUIHeroInfo.HeroInfoTab tab, GUIHeroInfo.HeroSequence sequence, SubInfoFlag flag = SubInfoFlag.Attribute)
        {
            if (DataHero_ != null)
            {
                HeroTool.OpenHeroInfo(DataHero_, tab, sequence,
                                        Bean<HeroMan>.Instance.GetTroopHeroIndex(DataHero_),
                                        0, true, flag);
            }
        }

        /// <summary>
        /// Both zones are always switched together.
        /// </summary>
        public void EnableClickZone(bool enable)
        {
            ClickZoneAttribute.SetActiveEx(enable);
            ClickZoneRelation.SetActiveEx(enable);
        }
        #endregion


        #region -- refresh --

        /// <summary>
        /// A null hero is ignored and the previous content stays on screen. Click zones are enabled
        /// only when HeroMan reports IsHostHeroData. DataFashion_ is cleared so the fashion section
        /// is skipped. The sections filled depend on the current subInfo.Flag, so a preset must be
        /// applied first. Relayout runs right away, unlike the deferred relayout in the fashion
        /// path.
        /// </summary>
        public void RefreshHeroInfo(DataHero hero, bool is_detail = true)
        {
            if (hero == null) return;

            bool active = Bean<HeroMan>.Instance.IsHostHeroData;
            EnableClickZone(active);
            DataHero_ = hero;
            DataFashion_ = null;
            RefreshDetailInfo(is_detail);
            this.CallLua("SetData", hero);
            Relayout();
        }

        /// <summary>
        /// Null or the Dummy fashion is ignored. The hero comes from the fashion, and relations are
        /// always built in detail form. Relayout and ScrollToTop are queued under one tag so that
        /// ClearAllIcons can cancel both. Lua's SetData is called here without the hero argument.
        /// </summary>
        public void RefreshFashionInfo(DataHeroFashion fashion)
        {
            if (null == fashion || fashion == DataHeroFashion.Dummy)
                return;

            DataHero_ = fashion.Hero;
            DataFashion_ = fashion;
            RefreshDetailInfo(true);

            // 必须延迟到RefreshDetailInfo以外来排序，因为里面有数比较多的排序。
            DelayExecuteTool.Add(DelayExecuteTool.Tag.HeroDeatilInfo, Relayout, false);
            // 显示完毕后滚动到顶部
            DelayExecuteTool.Add(DelayExecuteTool.Tag.HeroDeatilInfo, ScrollToTop, true);
            this.CallLua("SetData");
        }

        /// <summary>
        /// Each step reads DataHero_ and DataFashion_ as set by the caller. RefreshBaseInfo and
        /// RefreshHeroDetailAttrs run whatever the flag is, so DataHero_ must not be null here.
        /// </summary>
        void RefreshDetailInfo(bool is_detail)
        {
            RefreshionFashionAttrs();
            RefreshBaseAttrs();
            RefreshDestiny();
            RefreshSkill();
            RefreshLeaderSkillDescription();
            RefreshRelation(is_detail);
            RefreshTalent();
            RefreshBaseInfo();
            RefreshHeroDetailAttrs();
        }

        void RefreshionFashionAttrs()
        {
            // Runs only when a fashion is set and the preset includes FashionAttribute. This makes
            // it a no-op in every path that goes through RefreshHeroInfo.
            if (DataFashion_ == null || !subInfo.Flag.HasFlag(SubInfo.ShowFlag.FashionAttribute))
                return;

            fashionAttrs.Base.ShowEx(DataFashion_.BaseAttrs, true);
            fashionAttrs.Strengthen.ShowEx(DataFashion_.PersonalAttrs, true);
            fashionAttrs.Qualification.ShowEx(Locale.L("ui.hero.fashion.qulification.name"), DataFashion_.ConfHero.InitQualification);
        }

        /// <summary>
        /// False only while the troop window exists, is active and is playing its fly text. In that
        /// case the fight power shown mid-animation is not overwritten. A missing or inactive troop
        /// window gives true.
        /// </summary>
        bool CouldRefreshAttr
        {
            get
            {
                GUIHeroTroop troopWnd = Bean<UIMan>.Instance.GetWindow<GUIHeroTroop>(WindowID.WinHeroTroop);
                if (troopWnd && troopWnd.GetActiveSelfEx())
                {
                    //战力飞字过程中不刷新战力值
                    return !troopWnd.IsFlyTextPlaying;
                }

                return true;
            }
        }

        /// <summary>
        /// When the section is off or fly text is playing, the whole method is skipped, including
        /// the attribute list. The potential labels are hidden when the score is 0 or below, but
        /// the value text is still written. The attribute loop runs over attr_name, and attr_val is
        /// indexed in step with it.
        /// </summary>
        void RefreshBaseAttrs()
        {
            if (!subInfo.Flag.HasFlag(SubInfo.ShowFlag.Attribute) || !CouldRefreshAttr)
                return;

            hero_qualification.SetTextEx(DataHero_.Qualification);
            hero_fight_power.SetTextEx(DataHero_.FightPower);

            // 潜能，为0的话不显示
            long potentialScore = DataHero_.PotentialScore;
            bool active = potentialScore > 0;
            hero_potential_name.SetActiveEx(active);
            hero_potential_value.SetActiveEx(active);
            hero_potential_value.SetTextEx(potentialScore);

            // If either array is null or empty, the attribute slots are left untouched.
            bool empty = attr_name == null || attr_name.Length == 0 || attr_val == null || attr_val.Length == 0;
            if (empty) return;
            //读取属性
            using (var attrs = HeroUtils.GetDisplayAttrs(DataHero_))
            {
                // For example, 6 slots and 4 display attributes fill slots 0 to 3 and hide slots 4
                // and 5. The attribute collection is disposed when the using block ends.
                int len_name = attr_name.Length;
                int len_attr = attrs.Count;
                for (int i = 0; i < len_name; i++)//设置属性数值
                {
                    if (i < len_attr)
                    {
                        attr_name[i].SetActiveEx(true);
                        attr_val[i].SetActiveEx(true);
                        attr_name[i].SetTextEx(attrs[i].GetDisplayType());
                        attr_val[i].SetTextEx(attrs[i].GetDisplayValue());//规则自定义，比如扩大10倍，比如加百分号
                    }
                    else
                    {
                        // Slots past the end of the attribute list are hidden. A later hero with
                        // more attributes shows them again in the branch above.
                        attr_name[i].SetActiveEx(false);
                        attr_val[i].SetActiveEx(false);
                    }
                }
            }
        }

        void RefreshHeroDetailAttrs()
        {
            // Refreshes the popup even when it is hidden and whatever the preset is. This keeps it
            // current for the next click.
            if (HeroDetailAttrDisplay != null) HeroDetailAttrDisplay.OnRefresh(DataHero_);
        }

        void RefreshDestiny()
        {
            if (!subInfo.Flag.HasFlag(SubInfo.ShowFlag.Destiny))
                return;

            hero_destiny.SetHero(DataHero_);
        }

        /// <summary>
        /// Shows min(skills, icons) entries and clears the rest. For example, 3 skills and 5 icons
        /// fill icons 0 to 2 and clear icons 3 and 4. A locked skill gets a lock badge and is drawn
        /// darkened.
        /// </summary>
        void RefreshSkill()
        {
            if (!subInfo.Flag.HasFlag(SubInfo.ShowFlag.Skill)) return;

            List<HeroSkillData> skill_data = DataHero_.AllSkillData;
            int skill_length = hero_skill.Length;
            int count = Mathf.Min(skill_data.Count, skill_length);
            //显示技能
            for (int i = 0; i < count; i++)
            {
                UIUnifiedIcon icon = hero_skill[i];
                HeroSkillData skill_datum = skill_data[i];
                if (icon != null)
                {
                    icon.Params.HasLock = !skill_datum.IsUnlocked;
                    icon.Show(skill_datum).SetDarken(!skill_datum.IsUnlocked);
                }
            }
            //技能置空
            for (int i = count; i < skill_length; i++)
            {
                UIUnifiedIcon icon = hero_skill[i];
                icon.Clear();
            }
        }

        void RefreshLeaderSkillDescription()
        {
            if (!subInfo.Flag.HasFlag(SubInfo.ShowFlag.LeaderSkill))
                return;

            // The fallback text is used only when no hero is set.
            string text = DataHero_ != null ? DataHero_.LeaderSkillDescription : Locale.L("ui.hero.leader_skill.no.description");
            leader_skill_desc.SetTextEx(text);
        }

        /// <summary>
        /// Runs when either relation variant is in the preset. Assistance mode is chosen only when
        /// Flag equals the HeroAssistance preset exactly, not when it merely contains those bits.
        /// Pending delayed relation actions are removed before rebinding. The same provider feeds
        /// both lists, and SetActivePanel hides the one not in use.
        /// </summary>
        void RefreshRelation(bool isShowDetail)
        {
            if (!subInfo.Flag.HasFlag(SubInfo.ShowFlag.Relation) &&
                !subInfo.Flag.HasFlag(SubInfo.ShowFlag.RelationSimple))
                return;

            var  isAssistanceTroop = (subInfo.Flag == SubInfo.ShowFlag.HeroAssistance);
            DelayExecuteTool.Remove(DelayExecuteTool.Tag.HeroDetailInfoRalation);
            HeroRelationData[] array = HeroUtils.GetRelations(DataHero_, isShowDetail, isAssistanceTroop);
            relations.Set(array);
            if (hero_relation != null) hero_relation.SetData(relations);
            if (hero_relation_simple != null) hero_relation_simple.SetData(relations);
        }

        /// <summary>
        /// Returns the previous entries to the pool, then rebuilds them. Row 0 of TalentInfo is
        /// skipped. Each later row index i is used both as the level shown in the text and as the
        /// threshold compared with grade. For example, grade 3 with rows 1 to 5 marks rows 1 to 3
        /// active and rows 4 and 5 inactive.
        /// </summary>
        void RefreshTalent()
        {
            if (!subInfo.Flag.HasFlag(SubInfo.ShowFlag.Talent))
                return;
            if (hero_talent == null) return;
            // attr
            int count = talent_data.Count;
            for (int i = 0; i < count; i++)
            {
                ObjectPool<GUIHeroTalentAttr.TalentAttrData>.Dealloc(talent_data[i]);
            }
            talent_data.Clear();
            List<List<string>> talent = DataHero_.TalentInfo;
            int hero_length = talent == null ? 0 : talent.Count;
            for (int i = 1; i < hero_length; i++)//从1开始
            {
                List<string> talent_attr = talent[i];
                // A row with an empty first column takes row i of TeamAttrInfo instead. If that
                // row is also empty, nothing is added for this level.
                if (string.IsNullOrEmpty(talent_attr[0]))//用种族属性补足
                {
                    talent_attr = DataHero_.TeamAttrInfo[i];
                }
                if (string.IsNullOrEmpty(talent_attr[0]))
                {
                    continue;
                }

                GUIHeroTalentAttr.TalentAttrData data = ObjectPool<GUIHeroTalentAttr.TalentAttrData>.Alloc();
                // A null result from the pool is skipped, so that level is left out of the list.
                if (data != null)
                {
                    data.IsActive = i <= DataHero_.grade;
                    data.Description = Locale.L("ui.hero.talent.description", talent_attr[0], i);
                    talent_data.Add(data);
                }
            }

            talents.Set(talent_data);

            hero_talent.SetData(talents);
        }

        void RefreshBaseInfo()
        {
            // Not gated by any flag, so it runs in every mode.
            hero_desc.SetTextEx(DataHero_.Conf.Description1);
            hero_lv.SetTextEx(DataHero_.level);
        }

        /// <summary>
        /// After the layout is rebuilt, the collider is sized to the content height and centred at
        /// -height/2, so it reaches down from the layout's top. For example, a height of 800 gives
        /// size.y = 800 and center.y = -400, covering y from 0 to -800.
        /// </summary>
        void Relayout()
        {
            layout.Relayout();

            // 更新ScrollView的内容总高度
            BoxCollider collider = layout.GetComponent<BoxCollider>();
            if (collider != null)
            {
                float height = layout.GetHeight();
                collider.size = new Vector3(collider.size.x, height, collider.size.z);
                collider.center = new Vector3(collider.center.x, -height * 0.5f, collider.center.z);
            }
        }

        public void ScrollToTop()
        {
            // ResetPosition inside ScrollToSpecificView does the scrolling here; the Attribute
            // case adds no further move.
            ScrollToSpecificView(SubInfoFlag.Attribute);
        }

        /// <summary>
        /// Static entry for other windows. It does nothing unless the WinHeroInfoDetail window
        /// exists and is active and enabled.
        /// </summary>
        public static void ScrollToSpecific(SubInfoFlag flag)
        {
            GUIHeroDetailInfoPane window = Bean<UIMan>.Instance.GetWindow<GUIHeroDetailInfoPane>(WindowID.WinHeroInfoDetail);
            if (window != null && window.isActiveAndEnabled)
                window.ScrollToSpecificView(flag);
        }

        /// <summary>
        /// Resets the scroll first, then for Relation moves by the negated local position of the
        /// relation section, bringing it to the top. For example, a section at (0, -600, 0) gives
        /// MoveRelative(0, 600, 0). heroRelation is preferred when assigned; otherwise
        /// heroRelationSimple is used.
        /// </summary>
        void ScrollToSpecificView(SubInfoFlag flag)
        {
            UIScrollView scrollView = ScrollView;
            if (scrollView == null)
                return;
            
            scrollView.ResetPosition();
            switch (flag)
            {
                case SubInfoFlag.Attribute:
                    break;
                case SubInfoFlag.Destiny:
                    break;
                case SubInfoFlag.Skill:
                    break;
                case SubInfoFlag.Relation:
                    GameObject currentSubInfo = subInfo.heroRelation ?? subInfo.heroRelationSimple;
                    if (currentSubInfo != null)
                    {
                        scrollView.MoveRelative(-currentSubInfo.transform.localPosition);
                    }
                    break;
                case SubInfoFlag.Talent:
                    break;
                case SubInfoFlag.Type:
                    break;
            }
        }

        /// <summary>
        /// Shows the values saved in the tracker: the level and the attack, defend and hp rows,
        /// matched by display attribute type. Other attribute rows are left as they are. A negative
        /// troop index does nothing. Relation names are darkened when their list index is not in
        /// tracker.heroRelations for this troop. The index i serves both as the item index and as
        /// the relation id checked.
        /// </summary>
        public void FillHeroInfoWithOldData(TroopModifyAttrTracker tracker, int troopIndex)
        {
            if (troopIndex < 0) return;
            hero_lv.SetTextEx(tracker.heroInfos.level);
            DataHero troopHeroData = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
            if (troopHeroData != null)
            {
                using (var attrs = HeroUtils.GetDisplayAttrs(troopHeroData))//刷新属性
                {
                    for (int i = 0, length = attrs.Count; i < length; i++)
                    {
                        if (attrs[i].type == TroopModifyAttrTracker.AttackAttributeType)
                        {
                            attr_val[i].SetTextEx(tracker.heroInfos.attack);
                        }
                        else if (attrs[i].type == TroopModifyAttrTracker.DefendAttributeType)
                        {
                            attr_val[i].SetTextEx(tracker.heroInfos.defend);
                        }
                        else if (attrs[i].type == TroopModifyAttrTracker.HpAttributeType)
                        {
                            attr_val[i].SetTextEx(tracker.heroInfos.hp);
                        }
                    }
                }

                for (int i = 0, length = hero_relation.Count; i < length; i++)  // 刷新羁绊
                {
                    GUIHeroRelationGroup group = hero_relation.ItemAt(i) as GUIHeroRelationGroup;
                    if (group != null)
                    {
                        group.relation_name.SetDarkenEx(!tracker.heroRelations[troopIndex].Contains(i));
                    }
                }
            }

        }

        /// <summary>
        /// Compares the troop hero's current values with the same tracker snapshot that
        /// FillHeroInfoWithOldData shows. Only labels whose value differs are rewritten and shaken.
        /// Attribute values are cast to long before comparing, so fractional differences do not
        /// count.
        /// </summary>
        public void FillHeroInfoWithNewData(TroopModifyAttrTracker tracker, int troopIndex)
        {
            if (troopIndex < 0) return;
            DataHero troopHeroData = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
            if (troopHeroData != null)
            {
                if (troopHeroData.level != tracker.heroInfos.level)
                {
                    hero_lv.SetTextEx(troopHeroData.level);
                    GUIFlyAttrWnd.ShakeLabel(hero_lv);
                }
                if (troopHeroData.FightPower != tracker.heroInfos.fightpower)
                {
                    hero_fight_power.SetTextEx(troopHeroData.FightPower);
                    GUIFlyAttrWnd.ShakeLabel(hero_fight_power);
                }
                using (var attrs = HeroUtils.GetDisplayAttrs(troopHeroData))//刷新属性
                {
                    for (int i = 0, length = attrs.Count; i < length; i++)
                    {
                        if (attrs[i].type == TroopModifyAttrTracker.AttackAttributeType && (long)attrs[i].value != tracker.heroInfos.attack)
                        {
                            attr_val[i].SetTextEx((long)attrs[i].value);
                            GUIFlyAttrWnd.ShakeLabel(attr_val[i]);
                        }
                        else if (attrs[i].type == TroopModifyAttrTracker.DefendAttributeType && (long)attrs[i].value != tracker.heroInfos.defend)
                        {
                            attr_val[i].SetTextEx((long)attrs[i].value);
                            GUIFlyAttrWnd.ShakeLabel(attr_val[i]);
                        }
                        else if (attrs[i].type == TroopModifyAttrTracker.HpAttributeType && (long)attrs[i].value != tracker.heroInfos.hp)
                        {
                            attr_val[i].SetTextEx((long)attrs[i].value);
                            GUIFlyAttrWnd.ShakeLabel(attr_val[i]);
                        }
                    }
                }

                for (int i = 0, length = hero_relation.Count; i < length; i++)  // 刷新羁绊
                {
                    GUIHeroRelationGroup group = hero_relation.ItemAt(i) as GUIHeroRelationGroup;
                    if (group != null)
                    {
                        // Active groups are undarkened, and they shake only when the tracker did
                        // not already list them. This means only newly formed relations draw
                        // attention. Inactive groups are darkened.
                        if (Bean<HeroMan>.Instance.IsHeroRelationGroupActive(troopHeroData, i))
                        {
                            group.relation_name.SetDarkenEx(false);
                            if (!tracker.heroRelations[troopIndex].Contains(i))
                                GUIFlyAttrWnd.ShakeLabel(group.relation_name);
                        }
                        else
                            group.relation_name.SetDarkenEx(true);
                    }
                }
            }
        }
        /// <summary>
        /// Returns Vector3.zero when the detail window is missing or inactive, the same value an
        /// unknown position gives.
        /// </summary>
        public static Vector3 GetLabelWorldPosition(LabelPosition pos, int index)
        {
            GUIHeroDetailInfoPane me = Bean<UIMan>.Instance.GetWindow<GUIHeroDetailInfoPane>(WindowID.WinHeroInfoDetail);
            return (me != null && me.isActiveAndEnabled) ? me.GetLabelPosition(pos, index) : Vector3.zero;
        }

        /// <summary>
        /// For HeroAttributes, index 0 is the level label and index n ≥ 1 maps to attr_val[n - 1].
        /// For example, index 2 gives the position of attr_val[1].
        /// </summary>
        Vector3 GetLabelPosition(LabelPosition pos, int index)
        {
            switch (pos)
            {
                case LabelPosition.HeroAttributes:
                    {
                        if (index == 0) return hero_lv.cachedTransform.position;

                        UILabel lb = attr_val[index - 1];
                        return lb.cachedTransform.position;
                    }
                case LabelPosition.HeroRelation:
                    return heroRelationPoint.position;
                case LabelPosition.SuperWeaponGifts:
                    return superweaponPoint.position;
            }
            return Vector3.zero;
        }
        #endregion


        #region -- other API --
        /// <summary>
        /// Returns the hero last set by RefreshHeroInfo or RefreshFashionInfo, or null before
        /// either has run.
        /// </summary>
        public DataHero GetCurrentDataHero()
        {
            return DataHero_;
        }
        #endregion
    }
}
