/*
 * An abstract base for one skill effect: it holds the effect's timing, trigger chance, targeting,
 * area and condition settings, and copies them to and from binary and XML. CastEffect gates a cast
 * through the referenced conditions and the receiver's own check, hands the work to the subclass's
 * ProcessEffect, and when the call is watched and succeeds it raises the skill's Attribute and
 * Buff event blocks. The formula methods first resolve which skill data to use through
 * GetActualSkillData, and can add the casting skill's own values on top. The static helpers order
 * effects for execution and classify camps, target flags, element flags and effect types.
 * ReadBinary and WriteBinary must keep the same field order, and the effect type written first is
 * read by the caller before ReadBinary runs.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Unique.Xml;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 效果数据
    /// </summary>
    /// <remarks>
    /// 效果类型定义见《万古无懒虫 技能_被动技能数据表_V3.1》里的“3 效果类型定义”
    /// </remarks>
    public abstract class EffectData : ICloneable
    {
        #region 属性

        /// <summary>
        /// The base class has no extra fight data and always returns null; a subclass that carries
        /// extra data overrides this.
        /// </summary>
        public virtual EffectExtraFightData ExtraFightData
        {
            get { return null; }
        }

        /// <summary>
        /// Created by the constructor from the effect type; it holds the table ID,
        /// MaxExecutionCount, the type and the other-skill flags that the properties below forward
        /// to.
        /// </summary>
        public EffectBaseFightData BaseFightData;

        /// <summary>
        /// 效果类型
        /// </summary>
        public EffectType EffectType
        {
            // Neither reader reads the type back, so the value is fixed by the constructor
            // argument.
            get { return BaseFightData.Type; }
        }
        /// <summary>
        /// GUID，用于区分不同的效果
        /// </summary>
        public int Id { get; private set; }
        /// <summary>
        /// 效果名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 创建时间
        /// </summary>
        /// <remarks>
        /// 当相同时间时，决定执行顺序
        /// </remarks>
        long CreateTime = 0;

        /// <summary>
        /// 效果触发概率
        /// </summary>
        public float Chance = 1;
        /// <summary>
        /// 效果是否随强化而变化
        /// Deprecate
        /// </summary>
        public bool ChanceLevelUp = false;
        /// <summary>
        /// 是否受要害率影响
        /// </summary>
        public bool UseCriticalRate = false;
        /// <summary>
        /// 是否受回避率影响
        /// </summary>
        public bool UseMissRate = false;

        /// <summary>
        /// 效果发动起始时刻
        /// </summary>
        /// <remarks>
        /// 从技能发动起计算的时间
        /// </remarks>
        public float StartTime = 0;
        /// <summary>
        /// 持续时间
        /// 小于等于0为瞬时（PlayAnimation、ChangeSkillReciever、CheckCondition特殊处理）
        /// </summary>
        /// <remarks>
        /// 有些效果，发动后需要经过一定时间，才会回复正常
        /// 该属性为效果持续的时间
        /// </remarks>
        public float EffectiveTime
        {
            // The setter is private and is only written by ReadBinary and ReadXml, so a freshly
            // constructed effect keeps the default 0.
            get;
            private set;
        }
        /// <summary>
        /// 判断是否为瞬时效果
        /// </summary>
        public bool IsImmediately
        {
            // Decides from EffectiveTime alone, so with the default of 0 a new effect counts as
            // immediate until a reader loads a duration.
            get { return Unique.ExtendedFloat.IsZero(EffectiveTime); }
        }
        /// <summary>
        /// 间隔时间
        /// </summary>
        /// <remarks>
        /// 为0时仅有效一次
        /// </remarks>
        public float IntervalTime = 0;

        /// <summary>
        /// These three properties keep no state of their own; they read and write BaseFightData,
        /// and GetActualSkillData and the formula methods below rely on them.
        /// </summary>
        public bool UseOtherSkillAttribute
        {
            get { return BaseFightData.UseOtherSkillAttribute; }
            set { BaseFightData.UseOtherSkillAttribute = value; }
        }
        public int OtherSkillId
        {
            get { return BaseFightData.OtherSkillId; }
            set { BaseFightData.OtherSkillId = value; }
        }
        public bool CombineSkillAttribute
        {
            get { return BaseFightData.CombineSkillAttribute; }
            // The setter is private, so only ReadBinary and ReadXml can turn combining on.
            private set { BaseFightData.CombineSkillAttribute = value; }
        }     

        /// <summary>
        /// 特效资源路径
        /// </summary>
        public string SFXPath
        {
            // Reading never returns null: an unset path reads as "" and surrounding spaces are cut
            // on each read, so WriteBinary always gets a string to write.
            get { return sfxPath == null ? "" : sfxPath.Trim(); }
            // Null is stored as "" and the text is kept untrimmed; trimming happens only in the
            // getter, so " a.fx " is stored as given and read back as "a.fx".
            protected set { sfxPath = value == null ? "" : value; }
        }
        /// <summary>
        /// Null until the first assignment through SFXPath; the getter covers that case.
        /// </summary>
        string sfxPath;

        /// <summary>
        /// 技能倍率资源。
        /// </summary>
        public virtual string GFXPath
        {
            // The base class has no such resource: the getter always returns "" and the setter
            // drops the value, unless a subclass overrides both.
            get { return ""; }
            protected set {}
        }

        /// <summary>
        /// 作用目标类型
        /// </summary>
        /// <remarks>
        /// 取值参考EffectTargetType
        /// </remarks>
        public int TargetType = 0;
        /// <summary>
        /// 类型限定
        /// </summary>
        /// <remarks>
        /// 取值参考HeroElement
        /// </remarks>
        public int ElementType = -1;

        /// <summary>
        /// 效果影响范围
        /// </summary>
        /// <remarks>
        /// 取值参考EffectAreaType
        /// </remarks>
        public EffectAreaType AreaType = EffectAreaType.None;
        /// <summary>
        /// 范围半径
        /// </summary>
        /// <remarks>
        /// None：无效
        /// Single：最大值定义，小于最大值生效
        /// Area：普通范围定义，在范围内生效
        /// SelfCenter：自中心发出矩形范围，在矩形范围中生效
        /// AreaCenter：指定中心发出矩形范围，在矩形范围中生效
        /// </remarks>
        public float AreaRadius = 0;
        /// <summary>
        /// 范围长度
        /// </summary>
        /// <remarks>
        /// SelfCenter：自中心向前增加长度，在增加的部分中生效
        /// AreaCenter：指定中心向前增加长度，在增加的部分中生效
        /// </remarks>
        public float AreaRange = 0;
        /// <summary>
        /// 是否忽略角色的Targetable开关，默认下，Targetable开关影响目标搜索。
        /// </summary>
        public bool IgnoreTargetable = false;

       

        

        /// <summary>
        /// 判定条件
        /// </summary>
        /// <remarks>
        /// 注意引用判定条件后，判定条件表不可再修改
        /// </remarks>
        Dictionary<int, bool> Conditions = new Dictionary<int, bool>();

        /// <summary>
        /// 判定条件之间逻辑关系是否是与
        /// </summary>
        bool ConditionsIsAndLogic = true;

        #endregion

        #region 构造、析构

        /// <summary>
        /// Only subclasses can construct an effect; each passes its own type, which fixes
        /// EffectType for the life of the object.
        /// </summary>
        protected EffectData(EffectType effectType)
        {
            //查询表，从缓存获得数据模板
            BaseFightData = new EffectBaseFightData(effectType);
            // Stamps the creation time so Compare can order effects with the same start time and
            // type rank; ReadBinary and ReadXml later overwrite it with the stored value.
            CreateTime = TimeUtil.DateToCTime(DateTime.UtcNow);
        }

        #endregion

        #region 方法

        /// <summary>
        /// 发动效果
        /// </summary>
        /// <param name="skill">技能</param>
        /// <param name="caster">技能持有者</param>
        /// <param name="receiver">技能接受者</param>
        public virtual void CastEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch = false)
        {
            // A failed condition check ends the cast silently: ProcessEffect is not called and no
            // event is raised.
            if(CheckCondition(skill, caster, receiver))
            {
                // The receiver's own check is skipped when a subclass reports that it works only
                // on the caster or on the parent receiver; otherwise receiver is dereferenced here
                // and must not be null.
                if (!OnlyUseCaster() && !UseParentReceiver() && !receiver.CanReceiveEffect(caster, this))
                {
                    return;
                }
                // ProcessEffect runs whether or not watch is set, because it comes first in the
                // &&; the events below fire only when it returns true and watch is also true.
                if (ProcessEffect(skill, caster, receiver, watch) && watch)
                {
                    // Only a concrete Skill exposes TriggerSkillEventBlock; any other ISkill
                    // implementation skips the events.
                    Skill ph_skill = skill as Skill;
                    if (ph_skill != null)
                    {
                        // The Attribute block is raised before the Buff block, both with the same
                        // caster, receiver and this effect.
                        ph_skill.TriggerSkillEventBlock(SkillEventConditionType.Attribute, caster, receiver, this);
                        ph_skill.TriggerSkillEventBlock(SkillEventConditionType.Buff, caster, receiver, this);
                    }
                }
            }
        }

        /// <summary>
        /// 发动效果
        /// </summary>
        /// <returns>true：发动效果成功，do nothing；false：发动效果失败，do watch</returns>
        /// <param name="skill">技能</param>
        /// <param name="caster">技能持有者</param>
        /// <param name="receiver">技能接受者</param>
        public abstract bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch);

        /// <summary>
        /// 只使用施术者
        /// </summary>
        public virtual bool OnlyUseCaster()
        {
            // Default for most effects; a subclass returns true to skip the receiver's
            // CanReceiveEffect check in CastEffect.
            return false;
        }

        /// <summary>
        /// 使用父级施术者
        /// </summary>
        public virtual bool UseParentReceiver()
        {
            // Default false; a subclass returning true also skips the receiver check in
            // CastEffect.
            return false;
        }

        /// <summary>
        /// 检查判定条件
        /// </summary>
        /// <param name="skill">技能</param>
        /// <param name="caster">技能持有者</param>
        /// <param name="receiver">技能接受者</param>
        protected virtual bool CheckCondition(ISkill skill, ISkillCaster caster, ISkillReceiver receiver)
        {
            //默认检查判定条件
            //也就是位置效果子弹那种没有Caster属性的效果，采用这种策略判定条件
            bool passed = ConditionsIsAndLogic;
            // The result starts from the logic mode, so an empty table passes under AND and fails
            // under OR. Every condition is evaluated, with no early exit. Example with AND:
            // condition 5 true and condition 7 false gives true & true & false = false; the same
            // results under OR give false | true | false = true.
            foreach (var cond in Conditions)
            {
                // The stored flag picks whose ID is tested: true tests the caster, false tests the
                // receiver.
                bool checkCaster = cond.Value;
                bool ret = false;
                if (checkCaster)
                {
                    // A missing caster is tested as ID 0 rather than skipped; the same holds for a
                    // missing receiver below.
                    ret =  skill.CheckCondition(null == caster ? 0 : caster.GetID(), cond.Key);
                }
                else
                {
                    ret =  skill.CheckCondition(null == receiver ? 0 : receiver.GetID(), cond.Key);
                }
                // One mode applies to the whole table; it is loaded from the stored data, and a
                // new effect uses AND.
                if (ConditionsIsAndLogic)
                {
                    passed &= ret;
                }
                else
                {
                    passed |= ret;
                }
            }

            return passed;
        }

        /// <summary>
        /// 效果对施术者是否生效
        /// </summary>
        /// <param name="caster">技能持有者</param>
        /// <param name="setting">生效设置</param>
        protected bool IsEffectEffective(ISkillCaster caster, SkillEffectSetting setting)
        {
            // In PVP the PVP switch overrides every other setting: when it is off, the effect is
            // off for every caster.
            if (StageManager.Instance.IsPVP() && !setting.effective_for_pvp)
            {
                return false;
            }

            // NPC casters are sorted first into eidolons, then allies and convoy allies, and
            // everything else falls back to the monster setting.
            if (caster.IsNPC())
            {
                if (caster.IsEidolon())
                {
                    // Eidolons use a separate switch in coop battles.
                    return StageManager.Instance.IsCoopBattle() ? setting.effective_for_coop_eidolon : setting.effective_for_eidolon;
                }

                // The NPC is looked up again by ID; if the lookup fails or the character is not an
                // NPC, the monster setting applies.
                Client.Character.NPC npc = Client.Character.Character.GetCharacter(caster.GetID()) as Client.Character.NPC;
                if (npc != null)
                {
                    if (npc.MonsterTemplateData.monsterType == Metadata.MonsterType.Ally)
                    {
                        return setting.effective_for_ally;
                    }
                    if (npc.MonsterTemplateData.monsterType == Metadata.MonsterType.ConvoyAlly)
                    {
                        return setting.effective_for_convoy_ally;
                    }
                }
                // Reached by any NPC that is neither an eidolon, an ally nor a convoy ally.
                return setting.effective_for_monster;
            }

            // A caster that is neither NPC nor hero reaches the final false below.
            if (caster.IsHero())
            {
                // In coop battles the enemy, avatar and partner switches further down are not
                // consulted.
                if (StageManager.Instance.IsCoopBattle())
                {
                    if (Client.Character.PlayerManager.Instance != null)
                    {
                        Client.Character.Hero hero = caster as Client.Character.Hero;
                        Client.Character.HostPlayer hostPlayer = Client.Character.PlayerManager.Instance.GetHostPlayer();
                        // A hero owned by a player other than the host player is turned off
                        // outright; the check is skipped when the player manager, the hero cast or
                        // the host player is missing.
                        if (hero != null && hostPlayer != null && (object)hero.GetOwnerPlayer() != (object)hostPlayer)
                        {
                            return false;
                        }
                    }
                    // Reference comparison with the host leader: only that one hero gets the coop
                    // avatar switch, and every other hero in coop gets the other-hero switch.
                    if ((object)caster == (object)Singleton<Client.Character.HeroManager>.Instance.GetHostLeader())
                    {
                        return setting.effective_for_coop_avatar;
                    }
                    return setting.effective_for_coop_other_hero;
                }

                // Heroes hostile to the Good camp use the enemy-hero switch; this is checked
                // before the host-ownership test, so such a hero never reaches the avatar or
                // partner switches.
                if (IsEnemy(EffectCampType.Good, caster.GetCampType()))
                {
                    return setting.effective_for_enemy_hero;
                }
                if (caster.IsHostPlayerHero())
                {
                    // Among the host player's own heroes, the avatar and the partners have
                    // separate switches; heroes that are not the host's fall through to the
                    // other-partner switch.
                    return caster.IsAvatar() ? setting.effective_for_avatar : setting.effective_for_partner;
                }
                return setting.effective_for_other_partner_hero;
            }

            // Neither an NPC nor a hero: the effect is never effective.
            return false;
        }

        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            //克隆基本对象
            EffectData clone = (EffectData)this.MemberwiseClone();
            //克隆对象内部成员
            clone.Conditions = new Dictionary<int, bool>();
            // MemberwiseClone leaves the clone holding the original's dictionary, so a new one is
            // filled here; later additions to either table do not reach the other.
            foreach (var v in Conditions)
            {
                clone.Conditions.Add(v.Key, v.Value);
            }

            return clone;
        }
        #endregion

        #region 序列化、反序列化

        /// <summary>
        /// 二进制读入
        /// </summary>
        /// <param name="reader"></param>
        public virtual void ReadBinary(BinaryReader reader)
        {
            //EffectType类型已在EffectDataFactory中预先读取过
            //读入数据表ID
            BaseFightData.ID = reader.ReadInt32();
            // The read order must match WriteBinary field for field; the effect type, written
            // first there, has already been read by the caller.
            BaseFightData.MaxExecutionCount = reader.ReadInt32();

            Name = reader.ReadString();
            Id = reader.ReadInt32();
            CreateTime = reader.ReadInt64();

            Chance = reader.ReadSingle();
            ChanceLevelUp = reader.ReadBoolean();
            UseCriticalRate = reader.ReadBoolean();
            UseMissRate = reader.ReadBoolean();
            StartTime = reader.ReadSingle();
            // The only path besides ReadXml that sets EffectiveTime, which decides IsImmediately.
            EffectiveTime = reader.ReadSingle();
            IntervalTime = reader.ReadSingle();
            // Goes through the SFXPath setter, so the stored text is kept as written (WriteBinary
            // saved it already trimmed).
            SFXPath = reader.ReadString();

            // These three assignments go into BaseFightData through the forwarding properties.
            UseOtherSkillAttribute = reader.ReadBoolean();
            OtherSkillId = reader.ReadInt32();
            CombineSkillAttribute = reader.ReadBoolean();

            TargetType = reader.ReadInt32();
            ElementType = reader.ReadInt32();

            // The integer is cast to the enum without a range check, so an unknown value is kept
            // as is.
            AreaType = (EffectAreaType)reader.ReadInt32();
            AreaRadius = reader.ReadSingle();
            AreaRange = reader.ReadSingle();
            IgnoreTargetable = reader.ReadBoolean();
            

            // A count followed by that many ID/flag pairs. Add throws on a repeated ID, or on an
            // ID already present if the effect was loaded before.
            int nCount = reader.ReadInt32();
            for (int i = 0; i < nCount; ++i)
            {
                Conditions.Add(reader.ReadInt32(), reader.ReadBoolean());
            }
            // Written after the pairs, so it must be read after them.
            ConditionsIsAndLogic = reader.ReadBoolean();
        }

        /// <summary>
        /// 二进制写出
        /// </summary>
        /// <returns></returns>
        public virtual void WriteBinary(BinaryWriter writer)
        {
            //写入效果类型，辅助EffectDataFactory构造器自动构造
            writer.Write((int)EffectType);
            //写入数据表ID
            writer.Write(BaseFightData.ID);
            // Every write from here on must match the read order in ReadBinary.
            writer.Write(BaseFightData.MaxExecutionCount);

            writer.Write(Name);
            writer.Write(Id);
            writer.Write(CreateTime);

            writer.Write(Chance);
            writer.Write(ChanceLevelUp);
            writer.Write(UseCriticalRate);
            writer.Write(UseMissRate);
            writer.Write(StartTime);
            writer.Write(EffectiveTime);
            writer.Write(IntervalTime);
            // Writes the trimmed value from the getter, never null.
            writer.Write(SFXPath);

            writer.Write(UseOtherSkillAttribute);
            writer.Write(OtherSkillId);
            writer.Write(CombineSkillAttribute);

            writer.Write(TargetType);
            writer.Write(ElementType);

            writer.Write((int)AreaType);
            writer.Write(AreaRadius);
            writer.Write(AreaRange);
            writer.Write(IgnoreTargetable);

            // The count goes first so ReadBinary knows how many ID/flag pairs follow; dictionary
            // order decides the order of the pairs.
            writer.Write(Conditions.Count);
            foreach (var cond in Conditions)
            {
                writer.Write(cond.Key);
                writer.Write(cond.Value);
            }
            // Last field of the record; a subclass override that writes more should do so after
            // this call so its fields follow the base fields.
            writer.Write(ConditionsIsAndLogic);
        }

        /// <summary>
        /// XML读入
        /// </summary>
        public virtual void ReadXml(XmlElement element)
        {
            //EffectType类型已在EffectDataFactory中预先读取过
            Name = XmlIO.ImportStringAttribute(element, "Name");
            // Fields are read by attribute name, so their order in the file does not matter,
            // unlike the binary form.
            Id = XmlIO.ImportInt32Attribute(element, "Id");
            CreateTime = XmlIO.ImportInt64Attribute(element, "CreateTime");

            Chance = XmlIO.ImportSingleAttribute(element, "Chance", 0);
            ChanceLevelUp = XmlIO.ImportBooleanAttribute(element, "ChanceLevelUp");
            UseCriticalRate = XmlIO.ImportBooleanAttribute(element, "UseCriticalRate");
            UseMissRate = XmlIO.ImportBooleanAttribute(element, "UseMissRate");
            StartTime = XmlIO.ImportSingleAttribute(element, "StartTime", 0);
            EffectiveTime = XmlIO.ImportSingleAttribute(element, "EffectiveTime", 0);
            IntervalTime = XmlIO.ImportSingleAttribute(element, "IntervalTime", 0);

            UseOtherSkillAttribute = XmlIO.ImportBooleanAttribute(element, "UseOtherSkillAttribute");
            OtherSkillId = XmlIO.ImportInt32Attribute(element, "OtherSkillId");
            // Assigned through the private setter, which writes into BaseFightData.
            CombineSkillAttribute = XmlIO.ImportBooleanAttribute(element, "CombineSkillAttribute");

            TargetType = XmlIO.ImportInt32Attribute(element, "TargetType");
            ElementType = XmlIO.ImportInt32Attribute(element, "ElementType");

            // Cast without a range check, as in ReadBinary.
            AreaType = (EffectAreaType)XmlIO.ImportInt32Attribute(element, "AreaType");
            AreaRadius = XmlIO.ImportSingleAttribute(element, "AreaRadius", 0);
            AreaRange = XmlIO.ImportSingleAttribute(element, "AreaRange", 0);
            IgnoreTargetable = XmlIO.ImportBooleanAttribute(element, "IgnoreTargetable");

            //读取判定条件
            foreach (XmlNode node in element.ChildNodes)
            {
                // Only child elements named ReferenceCondition become conditions; other children
                // are ignored. A repeated ID makes Add throw.
                if (node.Name == "ReferenceCondition")
                {
                    Conditions.Add(
                        XmlIO.ImportInt32Attribute(node as XmlElement, "ID"),
                        XmlIO.ImportBooleanAttribute(node as XmlElement, "CheckCaster")
                        );
                }
            }
            // The logic mode is a separate attribute on the effect element, independent of the
            // condition children.
            ConditionsIsAndLogic = XmlIO.ImportBooleanAttribute(element, "ConditionsIsAndLogic");

            // Goes through the SFXPath setter, so a null result is stored as "".
            SFXPath = XmlIO.ImportStringAttribute(element, "SFXPath");
        }

        /// <summary>
        /// XML写出
        /// </summary>
        public virtual void WriteXml(XmlDocument doc, XmlElement element)
        {
            // The type attribute is written for the code that builds the effect; ReadXml itself
            // never reads it.
            XmlIO.ExportAttribute(doc, element, "EffectType", (int)EffectType);
            XmlIO.ExportAttribute(doc, element, "Name", Name, false);
            XmlIO.ExportAttribute(doc, element, "Id", Id);
            XmlIO.ExportAttribute(doc, element, "CreateTime", CreateTime);

            XmlIO.ExportAttribute(doc, element, "Chance", Chance);
            XmlIO.ExportAttribute(doc, element, "ChanceLevelUp", ChanceLevelUp);
            XmlIO.ExportAttribute(doc, element, "UseCriticalRate", UseCriticalRate);
            XmlIO.ExportAttribute(doc, element, "UseMissRate", UseMissRate);
            XmlIO.ExportAttribute(doc, element, "StartTime", StartTime);
            XmlIO.ExportAttribute(doc, element, "EffectiveTime", EffectiveTime);
            XmlIO.ExportAttribute(doc, element, "IntervalTime", IntervalTime);

            XmlIO.ExportAttribute(doc, element, "UseOtherSkillAttribute", UseOtherSkillAttribute);
            XmlIO.ExportAttribute(doc, element, "OtherSkillId", OtherSkillId);
            XmlIO.ExportAttribute(doc, element, "CombineSkillAttribute", CombineSkillAttribute);

            XmlIO.ExportAttribute(doc, element, "TargetType", TargetType);
            XmlIO.ExportAttribute(doc, element, "ElementType", ElementType);

            XmlIO.ExportAttribute(doc, element, "AreaType", (int)AreaType);
            XmlIO.ExportAttribute(doc, element, "AreaRadius", AreaRadius);
            XmlIO.ExportAttribute(doc, element, "AreaRange", AreaRange);
            XmlIO.ExportAttribute(doc, element, "IgnoreTargetable", IgnoreTargetable);

            // Each condition becomes its own ReferenceCondition child carrying ID and CheckCaster,
            // the shape ReadXml looks for.
            foreach (var cond in Conditions)
            {
                XmlElement condEle = doc.CreateElement("ReferenceCondition");
                XmlIO.ExportAttribute(doc, condEle, "ID", cond.Key);
                XmlIO.ExportAttribute(doc, condEle, "CheckCaster", cond.Value);
                element.AppendChild(condEle);
            }

            // XML attribute order has no meaning, so writing this after the children does not
            // affect ReadXml.
            XmlIO.ExportAttribute(doc, element, "ConditionsIsAndLogic", ConditionsIsAndLogic);
            XmlIO.ExportAttribute(doc, element, "SFXPath", SFXPath, false);
        }

        #endregion

        #region 公式
                /// <summary>
        /// 获取使用的技能的实际技能数据。如果效果设置了使用对应的技能数据，则使用效果中具体设置的技能数据（且该数据已读取完毕）
        /// </summary>
        /// <param name="skillData">使用效果的技能的技能数据</param>
        /// <param name="caster">释放技能者</param>
        /// <returns></returns>
        private ISkillData GetActualSkillData(ISkillCaster caster, ISkillData skillData)
        {
            // Other data is looked up only when the flag is on and the ID is positive; otherwise
            // the caller's data comes back unchanged.
            if (UseOtherSkillAttribute && OtherSkillId > 0)
            {
                ISkillData ret;

                if(null != caster)
                {
                    // The caster's own skills are tried first, active then passive, and that
                    // instance's data is returned whatever its level.
                    SkillProcessor processor = caster.GetSkillProcessor();
                    if (null != processor)
                    {
                        ISkill skill = processor.GetSkill(OtherSkillId);
                        if (null == skill)
                        {
                            skill = processor.GetPassiveSkill(OtherSkillId);
                        }
                        
                        if (null != skill && null != skill.Data)
                        {
                            return skill.Data;
                        }
                    }
                }
               
                // Falls back to the global tables at the calling skill's level, active table
                // first; skillData must not be null on this path.
                ret = SkillDataManager.Instance.GetSkillData(OtherSkillId, skillData.GetLevel());

                if (ret == null)
                {
                    ret = SkillDataManager.Instance.GetPassiveSkillData(OtherSkillId, skillData.GetLevel());
                }

                if (ret != null)
                    return ret;
            }
            // Reached when no other data was found or none was asked for, so callers cannot tell
            // from the result whether the lookup failed.
            return skillData;
        }

        /// <summary>
        /// Chance multiplier for the effect, taken from the resolved skill data and added to the
        /// calling skill's own value when combining applies.
        /// </summary>
        public float ChanceFactor(ISkillCaster caster,ISkillData skillData)
        {
            ISkillData actual_data = GetActualSkillData(caster, skillData);
            if (actual_data != null)
            {
                // Combining applies only when different data was actually found (a reference
                // check) and the caller passed its own; for example 0.3 from the other skill and
                // 0.5 from the calling skill give 0.8.
                if (CombineSkillAttribute && actual_data != skillData && skillData != null)
                {
                    return actual_data.ChanceFactor + skillData.ChanceFactor;
                }
                return actual_data.ChanceFactor;
            }
            // With no skill data at all, the factor is 1.
            return 1;
        }

        /// <summary>
        /// 计算技能伤害数值
        /// </summary>
        /// <returns></returns>
        public double DamageValue(ISkillCaster caster, ISkillData skillData)
        {
            ISkillData actual_data = GetActualSkillData(caster, skillData);
            if (actual_data != null)
            {
                // Base damage comes from the resolved data; when combining applies, the calling
                // skill's base damage is added, so 120 and 80 give 200.
                double value = SkillFormula.GetSkillBaseDamage(caster, actual_data);
                if (CombineSkillAttribute && actual_data != skillData && skillData != null)
                {
                    value += SkillFormula.GetSkillBaseDamage(caster, skillData);
                }
                return value;
            }
            // No skill data gives zero damage instead of an error.
            return 0;
        }

        /// <summary>
        /// 计算Buff伤害数值
        /// </summary>
        /// <returns></returns>
        public double BuffDamageValue(ISkillCaster caster, ISkillData skillData)
        {
            ISkillData actual_data = GetActualSkillData(caster, skillData);
            if (actual_data != null)
            {
                // Same resolve-and-combine pattern as DamageValue, using the buff damage formula.
                double value = SkillFormula.GetBuffBaseDamage(caster, actual_data);
                if (CombineSkillAttribute && actual_data != skillData && skillData != null)
                {
                    value += SkillFormula.GetBuffBaseDamage(caster, skillData);
                }
                return value;
            }
            return 0;
        }

        /// <summary>
        /// 召唤怪物血量计算公式。目前用于宠物。
        /// </summary>
        /// <returns></returns>
        public double SummonMonsterHP(ISkillCaster caster, ISkillData skillData)
        {
            ISkillData actual_data = GetActualSkillData(caster, skillData);
            if (actual_data != null)
            {
                // Base value plus one of the caster's attributes times a factor; base 1000,
                // attribute 500 and factor 2 give 2000. The caster must be an IFightActor or the
                // cast throws.
                double value = actual_data.SummonMonsterHPBaseValue + ((IFightActor)caster).GetVariableValue(actual_data.SummonMonsterHPAttributeType, false) * actual_data.SummonMonsterHPParam;
                if (CombineSkillAttribute && actual_data != skillData && skillData != null)
                {
                    // When combining, the calling skill's own formula result is added using the
                    // same caster attribute lookup.
                    value += skillData.SummonMonsterHPBaseValue + ((IFightActor)caster).GetVariableValue(skillData.SummonMonsterHPAttributeType, false) * skillData.SummonMonsterHPParam;
                }
                return value;
            }
            return 0;
        }


        public double SummonMonsterPhysicAttack(ISkillCaster caster, ISkillData skillData)
        {
            ISkillData actual_data = GetActualSkillData(caster, skillData);
            if (actual_data != null)
            {
                // Same formula shape as SummonMonsterHP, with the physical-attack base, attribute
                // type and factor.
                double value = actual_data.SummonMonsterPhysicAttackBaseValue + ((IFightActor)caster).GetVariableValue(actual_data.SummonMonsterPhysicAttackAttributeType, false) * actual_data.SummonMonsterPhysicAttackParam;
                if (CombineSkillAttribute && actual_data != skillData && skillData != null)
                {
                    value += skillData.SummonMonsterPhysicAttackBaseValue + ((IFightActor)caster).GetVariableValue(skillData.SummonMonsterPhysicAttackAttributeType, false) * skillData.SummonMonsterPhysicAttackParam;
                }
                return value;
            }
            return 0;
        }



        
        #endregion

        #region 静态方法
        /// <summary>
        /// Orders effects by start time, then by the type rank from GetEffectTypeCompareValue, then
        /// by creation time; the signature fits Comparison&lt;EffectData&gt;. Example: both at
        /// 0.5s, CheckCondition rank 2 and Damage rank 108, so CheckCondition sorts first.
        /// </summary>
        public static int Compare(EffectData x, EffectData y)
        {
            if (x.StartTime < y.StartTime)
            {
                return -1;
            }
            else if (x.StartTime > y.StartTime)
            {
                return 1;
            }

            // Only reached when start times are equal, so the type rank never moves an effect
            // ahead of an earlier start time.
            if (GetEffectTypeCompareValue(x.EffectType) < GetEffectTypeCompareValue(y.EffectType))
            {
                return -1;
            }
            else if (GetEffectTypeCompareValue(x.EffectType) > GetEffectTypeCompareValue(y.EffectType))
            {
                return 1;
            }

            // Last tiebreak; equal creation times give 0, and the relative order of those effects
            // is then up to the caller's sort.
            if (x.CreateTime < y.CreateTime)
            {
                return -1;
            }
            else if (x.CreateTime > y.CreateTime)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Maps each effect type to a sort rank; a lower rank runs earlier among effects that start
        /// together.
        /// </summary>
        private static int GetEffectTypeCompareValue(EffectType t)
        {
            switch (t)
            {
                // Ranks 0 to 4 put target changes, condition checks, stage pauses and animation
                // ahead of every other listed type.
                case EffectType.None:
                    return 0;
                case EffectType.ChangeSkillReceiver:
                    return 1;
                case EffectType.CheckCondition:
                    return 2;
                case EffectType.PauseStageExceptCaster:
                    return 3;
                case EffectType.PlayAnimation:
                    return 4;
                // Ordinary effects rank from 100 upward; the lowest come first, so Resistance and
                // Disperse run before movement and damage at the same start time.
                case EffectType.Resistance:
                    return 100;
                case EffectType.Disperse:
                    return 101;
                case EffectType.BeatBack:
                    return 102;
                case EffectType.Attract:
                    return 103;
                case EffectType.Root:
                    return 104;
                case EffectType.Fly:
                    return 105;
                case EffectType.PushMove:
                    return 106;
                case EffectType.AutoMove:
                    return 107;
                case EffectType.Damage:
                    return 108;
                case EffectType.SubCaster:
                    return 109;
                case EffectType.ChangeAttribute:
                    return 110;
                case EffectType.ChangeHP:
                    return 112;
                case EffectType.ChangeRage:
                    return 113;
                case EffectType.Passive:
                    return 114;
                case EffectType.Summon:
                    return 115;
                case EffectType.Cosplay:
                    return 116;
                case EffectType.CameraDamping:
                    return 117;
                case EffectType.Buff:
                    return 118;
                case EffectType.Rotate:
                    return 119;
                case EffectType.Zoom:
                    return 120;
                case EffectType.InterruptSkill:
                    return 121;
                case EffectType.Action:
                    return 122;
                case EffectType.Blink:
                    return 123;
                case EffectType.DarkScreen:
                    return 124;
                case EffectType.SlowMotion:
                    return 125;
                case EffectType.RadialBlur:
                    return 126;
                case EffectType.NegativeColor:
                    return 127;
                case EffectType.Shell:
                    return 128;
                case EffectType.Scale:
                    return 129;
                case EffectType.CutFrame:
                    return 130;
                case EffectType.AccelerateCooldown:
                    return 131;
                case EffectType.Fear:
                    return 132;
                case EffectType.PauseAI:
                    return 133;
                case EffectType.ChangeSkill:
                    return 134;
                case EffectType.MultipleEffect:
                    return 135;
                case EffectType.Vanish:
                    return 136;
                case EffectType.UIAppear:
                    return 137;
                case EffectType.TimeSlow:
                    return 138;
                case EffectType.ChangeEidolonPower:
                    return 139;
                case EffectType.BlinkUniversal:
                    return 140;
                case EffectType.PlayFX:
                    return 141;
                case EffectType.ShowPet:
                    return 142;
            }

            // Types not listed rank 10000 and sort after every listed type.
            return 10000;
        }

        /// <summary>
        /// Either flag is enough: with Partner and Enemy both set, any receiver that is a partner
        /// or an enemy of the caster qualifies.
        /// </summary>
        public static bool IsTarget(EffectTargetType targetTypes, EffectCampType casterCamp, EffectCampType receiverCamp)
        {
            if (IsTargetType(targetTypes, EffectTargetType.Partner) && IsPartner(casterCamp, receiverCamp))
            {
                return true;
            }

            if (IsTargetType(targetTypes, EffectTargetType.Enemy) && IsEnemy(casterCamp, receiverCamp))
            {
                return true;
            }
            return false;
        }

        public static bool IsTargetType(EffectTargetType targetTypes, EffectTargetType targetType)
        {
            // Bit test, so targetTypes of 0 never matches, and a combined mask matches when any of
            // its flags is present.
            return (targetTypes & targetType) != 0;
        }

        /// <summary>
        /// 是否是队友
        /// </summary>
        public static bool IsPartner(EffectCampType casterCamp, EffectCampType receiverCamp)
        {
            // The relation is one-way by caster: a Bench caster treats Good as a partner, but a
            // Good caster does not treat Bench as one.
            switch (casterCamp)
            {
                // Loner, Breakable and ShadowEtc casters have no partners at all, not even their
                // own camp.
                case EffectCampType.Loner: //野怪
                    return false;
                case EffectCampType.Good: //玩家Hero方（正常状态下）
                    return receiverCamp == EffectCampType.Good || receiverCamp == EffectCampType.ShadowTeammate;
                case EffectCampType.Bad: // 玩家Enemy方（正常状态下）
                    return receiverCamp == EffectCampType.Bad;
                case EffectCampType.Bench: // 替补席Hero
                    // The bench side counts every friendly camp as a partner, including the shadow
                    // slots, the vase NPCs and shadow teammates.
                    return receiverCamp == EffectCampType.Bench || receiverCamp == EffectCampType.Good || receiverCamp == EffectCampType.Shadow1 || receiverCamp == EffectCampType.Shadow2 || receiverCamp == EffectCampType.Shadow3 || receiverCamp == EffectCampType.ShadowEtc || receiverCamp == EffectCampType.VaseNPC || receiverCamp == EffectCampType.ShadowTeammate;
                case EffectCampType.Thief: //偷菜玩家Enemy方
                    return receiverCamp == EffectCampType.Bad || receiverCamp == EffectCampType.Thief;
                case EffectCampType.Breakable: //可破坏物体
                    return false;
                case EffectCampType.Spy: //间谍玩家Enemy方
                    return receiverCamp == EffectCampType.Bad;
                // Each shadow slot is a partner only of the same slot.
                case EffectCampType.Shadow1: //分身1号位
                    return receiverCamp == EffectCampType.Shadow1;
                case EffectCampType.Shadow2: //分身2号位
                    return receiverCamp == EffectCampType.Shadow2;
                case EffectCampType.Shadow3: //分身3号位
                    return receiverCamp == EffectCampType.Shadow3;
                case EffectCampType.ShadowEtc:   //额外分身阵容中，e.g. 助战，任务类型读的
                    return false;
                case EffectCampType.VaseNPC: //相同阵营的白花瓶
                    return receiverCamp == EffectCampType.Good || receiverCamp == EffectCampType.VaseNPC;
                case EffectCampType.ShadowTeammate:   // e.g. 三国时代的传，被魏国牵着走的小伙
                    return receiverCamp == EffectCampType.ShadowTeammate || receiverCamp == EffectCampType.Good;
            }
            // Camps not listed have no partners.
            return false;
        }

        /// <summary>
        /// 是否是敌人
        /// </summary>
        public static bool IsEnemy(EffectCampType casterCamp, EffectCampType receiverCamp)
        {
            // Like IsPartner, this is judged from the caster's side, so a pair can be hostile one
            // way and not the other: Loner treats Spy as neutral, and Spy is an enemy to nobody.
            switch (casterCamp)
            {
                case EffectCampType.Loner: //野怪
                    // A Loner caster is hostile to every camp except Breakable and Spy, including
                    // other Loners.
                    return receiverCamp != EffectCampType.Breakable && receiverCamp != EffectCampType.Spy;
                case EffectCampType.Good: //玩家Hero方（正常状态下）
                    return receiverCamp == EffectCampType.Bad || receiverCamp == EffectCampType.Loner || receiverCamp == EffectCampType.Breakable;
                case EffectCampType.Bad: // 玩家Enemy方（正常状态下）
                    // Bad and Thief casters treat the Good side, Loner, every shadow slot, vase
                    // NPCs and shadow teammates as enemies.
                    return receiverCamp == EffectCampType.Good || receiverCamp == EffectCampType.Loner || receiverCamp == EffectCampType.Shadow1 || receiverCamp == EffectCampType.Shadow2 || receiverCamp == EffectCampType.Shadow3 || receiverCamp == EffectCampType.ShadowEtc || receiverCamp == EffectCampType.VaseNPC || receiverCamp == EffectCampType.ShadowTeammate;
                case EffectCampType.Bench: // 替补席Hero
                    // Bench, Breakable and Spy casters have no enemies.
                    return false;
                case EffectCampType.Thief: //偷菜玩家Enemy方
                    return receiverCamp == EffectCampType.Good || receiverCamp == EffectCampType.Loner || receiverCamp == EffectCampType.Shadow1 || receiverCamp == EffectCampType.Shadow2 || receiverCamp == EffectCampType.Shadow3 || receiverCamp == EffectCampType.ShadowEtc || receiverCamp == EffectCampType.VaseNPC || receiverCamp == EffectCampType.ShadowTeammate;
                case EffectCampType.Breakable: //可破坏物体
                    return false;
                case EffectCampType.Spy: //间谍玩家Enemy方
                    return false;
                case EffectCampType.Shadow1: //分身1号位
                    // Shadow slots, vase NPCs and shadow teammates share Good's enemy list of Bad,
                    // Loner and Breakable.
                    return receiverCamp == EffectCampType.Bad || receiverCamp == EffectCampType.Loner || receiverCamp == EffectCampType.Breakable;
                case EffectCampType.Shadow2: //分身2号位
                    return receiverCamp == EffectCampType.Bad || receiverCamp == EffectCampType.Loner || receiverCamp == EffectCampType.Breakable;
                case EffectCampType.Shadow3: //分身3号位
                    return receiverCamp == EffectCampType.Bad || receiverCamp == EffectCampType.Loner || receiverCamp == EffectCampType.Breakable;
                case EffectCampType.ShadowEtc:   //额外分身阵容中，e.g. 助战，任务类型读的
                    return receiverCamp == EffectCampType.Bad || receiverCamp == EffectCampType.Loner || receiverCamp == EffectCampType.Breakable;
                case EffectCampType.VaseNPC: //不同阵营的白花瓶
                    return receiverCamp == EffectCampType.Bad || receiverCamp == EffectCampType.Loner || receiverCamp == EffectCampType.Breakable;
                case EffectCampType.ShadowTeammate:   // e.g. 三国时代的传，被魏国牵着走的小伙
                    return receiverCamp == EffectCampType.Bad || receiverCamp == EffectCampType.Loner || receiverCamp == EffectCampType.Breakable;
            }
            // Camps not listed have no enemies.
            return false;
        }

        /// <summary>
        /// 是否是伪装的玩家阵容
        /// </summary>
        public static bool IsShadows(EffectCampType casterCamp)
        {
            // Only the three numbered shadow slots and ShadowEtc count; ShadowTeammate is not a
            // shadow here.
            switch (casterCamp)
            {
                case EffectCampType.Shadow1: //分身1号位
                    return true;
                case EffectCampType.Shadow2: //分身2号位
                    return true;
                case EffectCampType.Shadow3: //分身3号位
                    return true;
                case EffectCampType.ShadowEtc:   //额外分身阵容中，e.g. 助战，任务类型读的
                    return true;
            }
            return false;
        }


        /// <summary>
        /// 判断效果类型是否是立刻执行的效果
        /// </summary>
        public static bool Immediately(EffectType type)
        {
            // Types in this list are treated as immediate by type alone, separate from the
            // EffectiveTime-based IsImmediately.
            switch (type)
            {
                case EffectType.AccelerateCooldown:
                case EffectType.Action:
                case EffectType.Blink:
                case EffectType.BlinkUniversal:
                case EffectType.CheckCondition:
                case EffectType.Disperse:
                case EffectType.InterruptSkill:
                case EffectType.MultipleEffect:
                case EffectType.PlayAnimation:
                case EffectType.ChangeSkillReceiver:
                case EffectType.ChangeEidolonPower:
                case EffectType.ShowPet:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 判断效果类型是否是非立刻执行的效果
        /// </summary>
        public static bool NotImmediately(EffectType type)
        {
            // A type may be in neither list: Damage, Buff and Summon, for example, are in neither,
            // so both methods return false for them.
            switch (type)
            {
                case EffectType.Attract:
                case EffectType.ChangeAttribute:
                case EffectType.CutFrame:
                case EffectType.DarkScreen:
                case EffectType.Fear:
                case EffectType.Fly:
                case EffectType.NegativeColor:
                case EffectType.PauseAI:
                case EffectType.PauseStageExceptCaster:
                case EffectType.PlayFX:
                case EffectType.PushMove:
                case EffectType.RadialBlur:
                case EffectType.Resistance:
                case EffectType.Root:
                case EffectType.Rotate:
                case EffectType.Scale:
                case EffectType.Shell:
                case EffectType.SlowMotion:
                case EffectType.TimeSlow:
                case EffectType.Vanish:
                case EffectType.Zoom:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 判断效果类型
        /// </summary>
        public static bool UseIntervalTime(EffectType type)
        {
            // Only these four types use the interval; none of them is in the Immediately or
            // NotImmediately list.
            switch (type)
            {
                case EffectType.SubCaster:
                case EffectType.ChangeHP:
                case EffectType.ChangeRage:
                case EffectType.Damage:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 属性匹配（基于位运算）
        /// </summary>
        public static bool IsElementMatch(HeroElement actorElementType, HeroElement effectElementTypes)
        {
            // Bit test: an actor flag that is part of the effect's mask matches, and an actor
            // element of 0 never matches. If the -1 default of ElementType is passed as the mask,
            // every bit is set and any nonzero actor element matches.
            return (actorElementType & effectElementTypes) != 0;
        }
        #endregion
    }
}
