/*
 * Builds skill effect data objects from a numeric effect type and fills them from binary streams
 * or XML elements. EffectDataFactory reads the type tag first, maps it to a concrete EffectData
 * subclass, and then lets that subclass read its own fields. Each subclass reads and writes the
 * base fields first and then its own fields in a fixed order, so matching read and write methods
 * must stay in step. At fight time ProcessEffect applies the data to a caster or receiver, usually
 * by playing graphics and sound, starting an Effect on an EffectProcessor, adding a buff, or
 * changing cooldowns. HealInfo is a separate value record for heal logging.
 */
using System;
using System.IO;

using System.Xml;

using Unique.Xml;

namespace CALTAVIA
{
    namespace Fight
    {
        /// <summary>
        /// 效果数据工厂
        /// </summary>
        public static class EffectDataFactory
        {
            /// <summary>
            /// Reads a 32-bit type tag and then, only when Create returns an object, that object's
            /// fields. For EffectType.None or an unmapped tag it returns null, and the reader is
            /// left just past the four tag bytes.
            /// </summary>
            public static EffectData CreateReadBinary(BinaryReader reader)
            {
                // The tag must come before any field data, because the concrete class, and so the
                // field layout, is not known until it is read.
                EffectType effectType = (EffectType)reader.ReadInt32();
                /// 创建效果数据
                EffectData effectData = Create(effectType);
                /// 读取效果数据
                if (effectData != null)
                {
                    // Base fields are read first and then subclass fields, through the ReadBinary
                    // override chain.
                    effectData.ReadBinary(reader);
                }
                return effectData;
            }

            /// <summary>
            /// Works like CreateReadBinary, but takes the type from the element's "EffectType"
            /// attribute. All of the effect's other fields are read as attributes of that same
            /// element.
            /// </summary>
            public static EffectData CreateReadXml(XmlElement element)
            {
                EffectType effectType = (EffectType)XmlIO.ImportInt32Attribute(element, "EffectType");
                /// 创建效果数据
                EffectData skillData = Create(effectType);
                /// 读取效果数据
                if (skillData != null)
                {
                    skillData.ReadXml(element);
                }
                return skillData;
            }

            /// <summary>
            /// Maps each EffectType value to a new, empty instance of its data class; every call
            /// returns a fresh object. None returns null without a log entry, while any value with
            /// no case falls through to a warning and also returns null. Adding an EffectType value
            /// therefore also needs a case here, or data of that type loads as null.
            /// </summary>
            public static EffectData Create(EffectType effectType)
            {
                switch (effectType)
                {
                    case EffectType.None:
                        return null;
                    case EffectType.Resistance:
                        return new ResistanceEffectData();
                    case EffectType.Disperse:
                        return new DisperseEffectData();
                    case EffectType.Damage:
                        return new DamageEffectData();
                    case EffectType.ChangeHP:
                        return new ChangeHPEffectData();
                    case EffectType.ChangeRage:
                        return new ChangeRageEffectData();
                    case EffectType.BeatBack:
                        return new BeatBackEffectData();
                    case EffectType.Attract:
                        return new AttractEffectData();
                    case EffectType.Root:
                        return new RootEffectData();
                    case EffectType.Fly:
                        return new FlyEffectData();
                    case EffectType.ChangeAttribute:
                        return new ChangeAttributeEffectData();
                    case EffectType.AutoMove:
                        return new AutoMoveEffectData();
                    case EffectType.Passive:
                        return new PassiveEffectData();
                    case EffectType.SubCaster:
                        return new SubCasterEffectData();
                    case EffectType.Summon:
                        return new SummonEffectData();
                    case EffectType.Cosplay:
                        return new CosplayEffectData();
                    case EffectType.CameraDamping:
                        return new CameraDampingEffectData();
                    case EffectType.PushMove:
                        return new PushMoveEffectData();
                    case EffectType.Buff:
                        return new BuffEffectData();
                    case EffectType.Rotate:
                        return new RotateEffectData();
                    case EffectType.Zoom:
                        return new ZoomEffectData();
                    case EffectType.InterruptSkill:
                        return new InterruptSkillEffectData();
                    case EffectType.Action:
                        return new ActionEffectData();
                    case EffectType.Blink:
                        return new BlinkEffectData();
                    case EffectType.PlayAnimation:
                        return new PlayAnimationEffectData();
                    case EffectType.DarkScreen:
                        return new DarkScreenEffectData();
                    case EffectType.SlowMotion:
                        return new SlowMotionEffectData();
                    case EffectType.RadialBlur:
                        return new RadialBlurEffectData();
				    case EffectType.NegativeColor:
					    return new NegativeColorEffectData();
                    case EffectType.Shell:
                        return new ShellEffectData();
                    case EffectType.Scale:
                        return new ScaleEffectData();
                    case EffectType.CheckCondition:
                        return new CheckConditionEffectData();
                    case EffectType.PauseStageExceptCaster:
                        return new PauseStageExceptCasterEffectData();
                    case EffectType.CutFrame:
                        return new CutFrameEffectData();
                    case EffectType.AccelerateCooldown:
                        return new AccelerateCooldownEffectData();
                    case EffectType.Fear:
                        return new FearEffectData();
                    case EffectType.PauseAI:
                        return new PauseAIEffectData();
                    case EffectType.ChangeSkill:
                        return new ChangeSkillEffectData();
                    case EffectType.MultipleEffect:
                        return new MultipleEffectEffectData();
                    case EffectType.Vanish:
                        return new VanishEffectData();
                    case EffectType.UIAppear:
                        return new UIAppearEffectData();
                    case EffectType.TimeSlow:
                        return new TimeSlowEffectData();
                    case EffectType.BlinkUniversal:
                        return new BlinkUniversalEffectData();
                    case EffectType.PlayFX:
                        // PlayFX is the one case whose class name does not follow the type name.
                        return new FxEffectData();
                    case EffectType.ChangeSkillReceiver:
                        return new ChangeSkillReceiverEffectData();
                    case EffectType.ChangeEidolonPower:
                        return new ChangeEidolonPowerEffectData();
                    case EffectType.ShowPet:
                        return new ShowPetEffectData();
                }

                LogMan.Warning("{0}创建失败，请联系程序", effectType);
                return null;
            }
        }
        /// <summary>
        /// Base data for effects that carry a graphics path, timings and an attach bone; many
        /// effect data classes here derive from it. Used on its own, it plays these graphics and
        /// the sound on the receiver.
        /// </summary>
        public class FxEffectData : EffectData
        {
            /// <summary>
            /// Defaults to 1 on construction. ReadXml passes 0 as the third argument when importing
            /// this value, so a value loaded from XML can differ from this default.
            /// </summary>
            public float GFXTime = 1f;

            public float GFXTimeToDisapper = 0f;

            private String gfxPath;

            /// <summary>
            /// Starts as "hh_hit" and is kept only until ReadBinary or ReadXml overwrites it.
            /// </summary>
            private String gfxAttachBone = "hh_hit";

            /// <summary>
            /// The getter never returns null: a null backing field reads as "", and otherwise
            /// surrounding whitespace is trimmed. The setter stores null as "" but keeps
            /// whitespace, which is only removed on read.
            /// </summary>
            public override String GFXPath
            {
                get
                {
                    return (this.gfxPath == null) ? "" : this.gfxPath.Trim();
                }

                protected set
                {
                    this.gfxPath = ((value == null) ? "" : value);
                }
            }

            /// <summary>
            /// Uses the same null-to-empty and trim rules as GFXPath, so values such as " bone "
            /// come back as "bone".
            /// </summary>
            protected String GFXAttachBone
            {
                get
                {
                    return (this.gfxAttachBone == null) ? "" : this.gfxAttachBone.Trim();
                }

                set
                {
                    this.gfxAttachBone = ((value == null) ? "" : value);
                }
            }

            /// <summary>
            /// Lets subclasses reuse these fields while reporting their own EffectType to the base
            /// class.
            /// </summary>
            public FxEffectData(EffectType effectType) : base(effectType)
            {
            }

            public FxEffectData() : this(EffectType.PlayFX)
            {
            }

            /// <summary>
            /// Plays the graphics and sound only when the receiver is a Client.Character.Character.
            /// It reports success even when the receiver is some other kind, so callers cannot tell
            /// the two cases apart.
            /// </summary>
            public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
            {
                Client.Character.Character character = receiver as Client.Character.Character;
                if (character != null)
                {
                    character.PlayGFXSFX(this.GFXPath, this.GFXTime, this.GFXTimeToDisapper, this.GFXAttachBone, this.SFXPath);
                }

                return true;
            }

            /// <summary>
            /// The binary layout is base fields, then path, time, disappear time, bone. WriteBinary
            /// writes the same sequence, and both must change together.
            /// </summary>
            public override void ReadBinary(BinaryReader reader)
            {
                base.ReadBinary(reader);

                // Goes through the property setter, so a stored null becomes "".
                this.GFXPath = reader.ReadString();

                this.GFXTime = reader.ReadSingle();

                this.GFXTimeToDisapper = reader.ReadSingle();

                this.GFXAttachBone = reader.ReadString();
            }

            public override void WriteBinary(BinaryWriter writer)
            {
                base.WriteBinary(writer);

                // Writes through the getter, so the trimmed, never-null string is what gets
                // stored.
                writer.Write(this.GFXPath);

                writer.Write(this.GFXTime);

                writer.Write(this.GFXTimeToDisapper);

                writer.Write(this.GFXAttachBone);
            }

            public override void ReadXml(XmlElement element)
            {
                base.ReadXml(element);

                this.GFXPath = XmlIO.ImportStringAttribute(element, "GFXPath");

                this.GFXTime = XmlIO.ImportSingleAttribute(element, "GFXTime", 0);

                this.GFXTimeToDisapper = XmlIO.ImportSingleAttribute(element, "GFXTimeToDisapper", 0);

                this.GFXAttachBone = XmlIO.ImportStringAttribute(element, "GFXAttachBone");

            }

            public override void WriteXml(XmlDocument doc, XmlElement element)
            {
                base.WriteXml(doc, element);

                XmlIO.ExportAttribute(doc, element, "GFXPath", this.GFXPath);

                XmlIO.ExportAttribute(doc, element, "GFXTime", this.GFXTime);

                XmlIO.ExportAttribute(doc, element, "GFXTimeToDisapper", this.GFXTimeToDisapper);

                XmlIO.ExportAttribute(doc, element, "GFXAttachBone", this.GFXAttachBone);
            }
        }

    /// <summary>
    /// 医疗数据结构，
    /// 方便医疗日志记录
    /// </summary>
    public struct HealInfo
    {
        /// <summary>
        /// A plain record of one heal; only the fields named in ToString appear in its log text.
        /// </summary>
        public int CasterID;
        public int ReceiverID;
        public int SkillID;
        public int SkillLevel;
        public Int64 Heal;
        public SkillBaseType FromType;
        public bool Critical;
        public bool IsShow;
        public Int64 EffectiveHeal;
        /// <summary>
        /// The output includes only CasterID, ReceiverID, Heal and FromType. SkillID, SkillLevel,
        /// Critical, IsShow and EffectiveHeal are not printed.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[HealInfo]\tCasterID:{0},ReceiverID:{1},Heal:{2}, FromType: {3}",
                CasterID, ReceiverID, Heal, FromType);
        }
    }
    /// <summary>
    /// 冷却时间缩减效果数据
    /// </summary>
    public class AccelerateCooldownEffectData : EffectData
    {
        /// <summary>
        /// 技能ID或者被动效果ID
        /// </summary>
        public Int32 SkillID = 0;
        /// <summary>
        /// 缩减冷却时间
        /// </summary>
        public float AccelerateSeconds = 0;

        public AccelerateCooldownEffectData() : base(EffectType.AccelerateCooldown)
        {
        }

        /// <summary>
        /// Shortens the cooldown of a skill belonging to the receiver, not the caster. The receiver
        /// is cast explicitly to ISkillCaster, so a receiver that does not implement it throws
        /// InvalidCastException instead of returning false.
        /// </summary>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            SkillProcessor sp = ((ISkillCaster)receiver).GetSkillProcessor();
            if (sp != null)
            {
                // Active skills are searched first. A passive skill is used only when no active
                // skill has this ID, so an ID shared by both affects only the active one.
                Skill s = sp.GetSkill(SkillID);
                if (s != null)
                {
                    s.AccelerateCooldown(AccelerateSeconds);
                    return true;
                }

                PassiveSkill ps = sp.GetPassiveSkill(SkillID);
                if (ps != null)
                {
                    ps.AccelerateCooldown(AccelerateSeconds);
                    return true;
                }
            }
            // Reached when there is no processor or no skill of either kind with this ID.
            return false;
        }

        /// <summary>
        /// The binary layout after the base fields is the skill ID as Int32, then the seconds as
        /// Single.
        /// </summary>
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            this.SkillID = reader.ReadInt32();
            this.AccelerateSeconds = reader.ReadSingle();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(this.SkillID);
            writer.Write(this.AccelerateSeconds);
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            this.SkillID = XmlIO.ImportInt32Attribute(element, "SkillID");
            this.AccelerateSeconds = XmlIO.ImportSingleAttribute(element, "AccelerateSeconds", 0);
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "SkillID", this.SkillID);
            XmlIO.ExportAttribute(doc, element, "AccelerateSeconds", this.AccelerateSeconds);
        }
    }
    /// <summary>
    /// 动作效果数据
    /// </summary>
    public class ActionEffectData : EffectData
    {
		/// <summary>
		/// 动作的名字
		/// </summary>
		public String ActionName;

		public ActionEffectData() : base(EffectType.Action)
		{
		}

        /// <summary>
        /// Returning true marks this effect as applied to the caster only; ProcessEffect uses the
        /// caster and ignores the receiver.
        /// </summary>
        public override bool OnlyUseCaster()
        {
            return true;
        }

        /// <summary>
        /// Finds the caster's character by ID and plays the named attack action. The skill's
        /// attack-speed and cast-speed flags are passed on, and the result of that call becomes the
        /// result here.
        /// </summary>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
		{
            Client.Character.Character c = Client.Character.Character.GetCharacter(caster.GetID());
            if (c != null)
            {
                return c.PlayAttackAction(ActionName, skill.IsUseAttackSpeed, skill.IsUseCastSpeed);
            }

		    // No character is registered under the caster's ID.
		    return false;
		}

		public override void ReadBinary(System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);

			this.ActionName = reader.ReadString();
		   
		}

		public override void WriteBinary(System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);

			writer.Write(this.ActionName);

		}

		public override void ReadXml(System.Xml.XmlElement element)
		{
			base.ReadXml(element);

			this.ActionName = XmlIO.ImportStringAttribute(element, "ActionName");

		}

		public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			base.WriteXml(doc, element);

			XmlIO.ExportAttribute(doc, element, "ActionName", this.ActionName);

		}
	}
    /// <summary>
    /// 吸引效果数据
    /// </summary>
    public class AttractEffectData : FxEffectData
    {
        /// <summary>
        /// Configuration values that this method only serializes; ProcessEffect itself reads none
        /// of them.
        /// </summary>
        public float Speed = 0; // 相对于自己的速度

        public float MinDistance = 0; // 距离施法者最近的距离

        public bool NotUseHit = false; // 不使用Hit了，NotUseHit默认为false

        public AttractEffectData() : base(EffectType.Attract)
		{
		}

        public override bool OnlyUseCaster()
        {
            return true;
        }

        /// <summary>
        /// Pulls toward the caster by starting a timed effect on the caster's own EffectProcessor.
        /// Only the non-immediate form is handled: with IsImmediately set, or with no character or
        /// processor, it returns false and does nothing.
        /// </summary>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            Client.Character.Character character = Client.Character.Character.GetCharacter(caster.GetID());

            if (character != null)
            {
                EffectProcessor ep = character.GetEffectProcessor();
                if (ep != null)
                {
                    if (!this.IsImmediately)
                    {
                        //去除同施法者的已有的吸引效果
                        ep.DisperseEffects(this.EffectType);

                        // The receiver is passed as null, so the effect is tied to the caster
                        // only. The result of the "as" cast is used without a null check, so
                        // EffectFactory must return an Effect for this data.
                        Effect effect = EffectFactory.Create(this, skill, caster, null, true) as Effect;
						// The graphics handle is stored on the effect, so the effect keeps a
						// reference to the graphics it played.
						effect.EffectGFX = character.PlayGFXSFX(this.GFXPath, this.GFXTime, this.GFXTimeToDisapper, this.GFXAttachBone, this.SFXPath);

                        // Starts only after the earlier same-type effects were dispersed, so at
                        // most one attract from this processor is left running.
                        ep.StartEffect(effect);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The binary layout after the FxEffectData fields is Speed, MinDistance, NotUseHit.
        /// </summary>
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);

            this.Speed = reader.ReadSingle();

            this.MinDistance = reader.ReadSingle();

            this.NotUseHit = reader.ReadBoolean();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);

            writer.Write(this.Speed);

            writer.Write(this.MinDistance);

            writer.Write(this.NotUseHit);
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            this.Speed = XmlIO.ImportSingleAttribute(element, "Speed", 0);

            this.MinDistance = XmlIO.ImportSingleAttribute(element, "MinDistance", 0);

            this.NotUseHit = XmlIO.ImportBooleanAttribute(element, "NotUseHit");
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            XmlIO.ExportAttribute(doc, element, "Speed", this.Speed);

            XmlIO.ExportAttribute(doc, element, "MinDistance", this.MinDistance);

            XmlIO.ExportAttribute(doc, element, "NotUseHit", this.NotUseHit);
        }
    }
    /// <summary>
    /// 自动移动效果数据
    /// </summary>
    public class AutoMoveEffectData : FxEffectData
    {
        /// <summary>
        /// Speed defaults to 1 on construction, but ReadXml passes 0 as the third argument when
        /// importing it.
        /// </summary>
        public float Speed = 1; // 自动移动的速度

        public float Acceleration = 0;// 自动移动的加速度

        public bool ManuallyDirection = false; // 手动指定方向

        /// <summary>
        /// Used only when ManuallyDirection is set. It is a direction relative to the character's
        /// current rotation, not a world direction.
        /// </summary>
        public FFVector3 Direction = FFVector3.zero; // 方向

        public bool MoveToTarget = false; // 朝向目标

        public bool FollowTarget = false; // 跟随目标

        public bool StopWhenDetectEnemy = false; // 检测到敌人的时候停止

        public bool StopWhenDetectTarget = false; // 检测到目标的时候停止

        public bool StopWhenTargetDead = false; // 当目标死掉的时候停止

        public bool Backstab = false; // 朝目标位置背后

        public bool StopWhenDetectWall = false; // 检测到墙壁的时候停止

        public bool InterruptSkillWhenStop = false; // 当移动停止的时候打断技能，使得可以打断移动技能的表现

        public bool InvalidInPVP = false; // 在PVP中无效

        public AutoMoveEffectData() : base(EffectType.AutoMove)
		{
		}

        /// <summary>
        /// Returning true asks for the parent receiver to be used. The movement itself is always
        /// applied to the caster's character.
        /// </summary>
        public override bool UseParentReceiver()
        {
            return true;
        }

        /// <summary>
        /// Moves the caster. It refuses when the caster is not an active Character, is stunned, or
        /// the stage is PVP while InvalidInPVP is set. It then clears any running moves, picks a
        /// direction, and either moves once or starts a timed AutoMoveEffect.
        /// </summary>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            Client.Character.Character character = caster as Client.Character.Character;

            if (character != null && character.IsActive())
            {
                if (character.IsStun)
                {
                    return false;
                }
                if (StageManager.Instance.IsPVP() && InvalidInPVP)
                {
                    return false;
                }

                EffectProcessor ep = character.GetEffectProcessor();
                if (ep != null)
                {
                    // 移除已有的同类移动和推动效果
                    ep.DisperseEffects(this.EffectType);
                    // Both the same-type effects and any PushMove effects are cleared first, so a
                    // new move never runs alongside an older move or push on this processor.
                    ep.DisperseEffects(EffectType.PushMove);

                    // Without either option the character keeps moving along its current forward
                    // rotation.
                    CALTAVIA.FFRotation1 q = character.Forward;

                    if (this.ManuallyDirection)
                    {
                        // ManuallyDirection wins over MoveToTarget. The configured direction is
                        // turned into a rotation and composed with the actor's rotation, so
                        // (0,0,1) means straight ahead of the character.
                        q = character.GetActorRotation() * CALTAVIA.FFRotation1.LookAt(this.Direction);
                    }
                    else if (this.MoveToTarget && skill != null && skill.Receiver != null && skill.Receiver != character)
                    {
                        
                        // Only used when the skill has a receiver that is not the mover itself,
                        // since aiming at one's own position gives no direction.
                        q = CALTAVIA.FFRotation1.LookFromTo(character.GetActorPosition(), skill.Receiver.GetActorPosition(), character.Rotation);
                    }

                    if (this.IsImmediately)
                    {
                        // Makes a single physics displacement of direction times Speed, with no
                        // effect object and no graphics. A unit direction and a Speed of 3 give a
                        // move of 3 units.
                        character.PhysicsMove(q.ToVector3() * this.Speed);
                    }
                    else
                    {
                        // The "as AutoMoveEffect" result is dereferenced without a check, so
                        // EffectFactory must return that type for AutoMove data.
                        AutoMoveEffect effect = EffectFactory.Create(this, skill, caster, receiver, true) as AutoMoveEffect;

                        effect.EffectGFX = caster.PlayGFXSFX(this.GFXPath, this.GFXTime, this.GFXTimeToDisapper, this.GFXAttachBone, this.SFXPath);
                        
                        // 设置方向
                        effect.direction = q.ToVector3();

                        ep.StartEffect(effect);
                    }

                    // Success is reported for both the immediate and the timed path once a
                    // processor exists.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The binary layout after the FxEffectData fields is Speed, Acceleration,
        /// ManuallyDirection, Direction x/y/z, then the flags, with StopWhenTargetDead last. This
        /// is not the declaration order, and WriteBinary must keep exactly this sequence.
        /// </summary>
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);

            this.Speed = reader.ReadSingle();

            this.Acceleration = reader.ReadSingle();

            this.ManuallyDirection = reader.ReadBoolean();

            this.Direction = new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());

            this.MoveToTarget = reader.ReadBoolean();

            this.FollowTarget = reader.ReadBoolean();

            this.StopWhenDetectEnemy = reader.ReadBoolean();

            this.StopWhenDetectTarget = reader.ReadBoolean();

            this.Backstab = reader.ReadBoolean();

            this.StopWhenDetectWall = reader.ReadBoolean();

            this.InterruptSkillWhenStop = reader.ReadBoolean();

            this.InvalidInPVP = reader.ReadBoolean();

            this.StopWhenTargetDead = reader.ReadBoolean();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);

            writer.Write(this.Speed);

            writer.Write(this.Acceleration);

            writer.Write(this.ManuallyDirection);

            writer.Write(this.Direction.x);

            writer.Write(this.Direction.y);

            writer.Write(this.Direction.z);

            writer.Write(this.MoveToTarget);

            writer.Write(this.FollowTarget);

            writer.Write(this.StopWhenDetectEnemy);

            writer.Write(this.StopWhenDetectTarget);

            writer.Write(this.Backstab);

            writer.Write(this.StopWhenDetectWall);

            writer.Write(this.InterruptSkillWhenStop);

            writer.Write(this.InvalidInPVP);

            writer.Write(this.StopWhenTargetDead);
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            this.Speed = XmlIO.ImportSingleAttribute(element, "Speed", 0);

            this.Acceleration = XmlIO.ImportSingleAttribute(element, "Acceleration", 0);

            this.ManuallyDirection = XmlIO.ImportBooleanAttribute(element, "ManuallyDirection");

            this.Direction = XmlIO.ImportVector3Attribute(element, "Direction");

            this.MoveToTarget = XmlIO.ImportBooleanAttribute(element, "MoveToTarget");

            this.FollowTarget = XmlIO.ImportBooleanAttribute(element, "FollowTarget");

            // The XML attribute name "StopWhenDetectMonster" differs from the field name. Renaming
            // either the field or the attribute on only one side stops existing XML from
            // round-tripping.
            this.StopWhenDetectEnemy = XmlIO.ImportBooleanAttribute(element, "StopWhenDetectMonster");

            this.StopWhenDetectTarget = XmlIO.ImportBooleanAttribute(element, "StopWhenDetectTarget");

            this.Backstab = XmlIO.ImportBooleanAttribute(element, "Backstab");

            this.StopWhenDetectWall = XmlIO.ImportBooleanAttribute(element, "StopWhenDetectWall");

            this.InterruptSkillWhenStop = XmlIO.ImportBooleanAttribute(element, "InterruptSkillWhenStop");

            this.InvalidInPVP = XmlIO.ImportBooleanAttribute(element, "InvalidInPVP");

            this.StopWhenTargetDead = XmlIO.ImportBooleanAttribute(element, "StopWhenTargetDead");
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            XmlIO.ExportAttribute(doc, element, "Speed", this.Speed);

            XmlIO.ExportAttribute(doc, element, "Acceleration", this.Acceleration);

            XmlIO.ExportAttribute(doc, element, "ManuallyDirection", this.ManuallyDirection);

            XmlIO.ExportAttribute(doc, element, "Direction", this.Direction);

            XmlIO.ExportAttribute(doc, element, "MoveToTarget", this.MoveToTarget);

            XmlIO.ExportAttribute(doc, element, "FollowTarget", this.FollowTarget);

            XmlIO.ExportAttribute(doc, element, "StopWhenDetectMonster", this.StopWhenDetectEnemy);

            XmlIO.ExportAttribute(doc, element, "StopWhenDetectTarget", this.StopWhenDetectTarget);

            XmlIO.ExportAttribute(doc, element, "Backstab", this.Backstab);

            XmlIO.ExportAttribute(doc, element, "StopWhenDetectWall", this.StopWhenDetectWall);

            XmlIO.ExportAttribute(doc, element, "InterruptSkillWhenStop", this.InterruptSkillWhenStop);

            XmlIO.ExportAttribute(doc, element, "InvalidInPVP", this.InvalidInPVP);

            XmlIO.ExportAttribute(doc, element, "StopWhenTargetDead", this.StopWhenTargetDead);
        }
    }
    /// <summary>
    /// 击退效果数据
    /// </summary>
    public class BeatBackEffectData : FxEffectData
    {
        /// <summary>
        /// Base knockback length before it is scaled by the receiver's BeatBackFactor and the
        /// damping coefficient.
        /// </summary>
        public float Distance = 1;
		
		/// <summary>
		/// NotChange and Diffuse choose the push direction; NotChange takes priority when both are
		/// set.
		/// </summary>
		private bool NotChange = false;

		private bool Diffuse = false;
		private float DampingCoefficient = 1f;
		/// <summary>
		/// Recalculated on each ProcessEffect call and stored on this shared data object, so it
		/// holds the value from the most recent call.
		/// </summary>
		public float RealDampingCoefficient {get; private set;}

        public BeatBackEffectData() : base(EffectType.BeatBack)
		{
		}
		
        /// <summary>
        /// Pushes the receiver away. It refuses when the receiver is not an active Character, is
        /// getting up, is rooted, or has a BeatBackFactor of zero or less, or when the processor's
        /// disperse call returns false. It then builds a flat unit direction and either moves once
        /// or starts a timed BeatBackEffect.
        /// </summary>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            Client.Character.Character character = receiver as Client.Character.Character;

            if (character != null && character.IsActive())
            {
                if (character.IsGettingUp())
                {
                    return false;
                }

                if (character.IsRooted())
                {
                    return false;
                }
                // 霸体在角色数据里面属于抗性，故直接读取角色抗性
	            if (character.GetCharacterData().BeatBackFactor <= 0f)
	            {
					return false;
	            }
				{
                    // 如果是玩家角色，则最大衰减为1
                    RealDampingCoefficient = (caster.IsHero() && caster.IsAvatar() && !character.GetCharacterData().BeatBackDamping) ? 1.0f : DampingCoefficient;
					// 避免无效击退的及时取消之前的，否则导致帧数不平刷新了
					EffectProcessor ep = character.GetEffectProcessor();
					// Processing goes on only when dispersing the earlier effects for this data
					// returns true. A null processor or a false result ends the call with false.
					if (ep != null && ep.DisperseEffects((EffectData)this))
					{
						// 方向
						FFVector3 direction = character.GetActorPosition() - caster.GetActorPosition();
						// NotChange优先
						if (NotChange)
						{
							// The push points out of the receiver's back, whatever the caster's
							// position.
							direction = character.GetActorRotation() * FFVector3.back;
							direction.y = 0;
						}
						else if (Diffuse)
						{
							// The push runs from the caster toward the receiver on the horizontal
							// plane, so targets around the caster are scattered outward.
							direction.y = 0;
						}
						else
						{
							// The default push follows the caster's facing, so all receivers move
							// the same way.
							direction = caster.GetActorRotation() * FFVector3.forward;
							direction.y = 0;
						}
						// A direction with no length is rejected rather than normalized. For
						// example, in Diffuse mode a receiver standing directly above or on the
						// caster gets no push and the call returns false.
						if (!Unique.ExtendedFloat.IsZero(direction.magnitude))
						{
							direction.Normalize();
							if (IsImmediately)
							{
								// The displacement is Distance × BeatBackFactor ×
								// RealDampingCoefficient along the unit direction. Distance 2,
								// factor 0.5 and coefficient 1 give a 1-unit push.
								character.PhysicsMove(direction * Distance * character.GetCharacterData().BeatBackFactor * RealDampingCoefficient);
							}
							else
							{
								// The cast result is used without a null check, so EffectFactory
								// must produce a BeatBackEffect for this data.
								var effect = EffectFactory.Create(this, skill, caster, character, true) as BeatBackEffect;
								effect.Direction = direction;
								effect.EffectGFX = character.PlayGFXSFX(this.GFXPath, this.GFXTime, this.GFXTimeToDisapper, this.GFXAttachBone, this.SFXPath);
								ep.StartEffect(effect);
							}
							return true;
						}
					}
				}
            }
            
            return false;
        }

		/// <summary>
		/// The binary layout after the FxEffectData fields is NotChange, Diffuse, Distance,
		/// DampingCoefficient, which differs from the declaration order. WriteBinary mirrors it.
		/// </summary>
		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);

			this.NotChange = reader.ReadBoolean();

			this.Diffuse = reader.ReadBoolean();
				
			this.Distance = reader.ReadSingle();

			this.DampingCoefficient = reader.ReadSingle();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);

			writer.Write(this.NotChange);

			writer.Write(this.Diffuse);

			writer.Write(this.Distance);

			writer.Write(this.DampingCoefficient);
		}

		public override void ReadXml(XmlElement element)
		{
			base.ReadXml(element);

			this.NotChange = XmlIO.ImportBooleanAttribute(element, "NotChange");

			this.Diffuse = XmlIO.ImportBooleanAttribute(element, "Diffuse");

			this.Distance = XmlIO.ImportSingleAttribute(element, "Distance", 0);

			this.DampingCoefficient = XmlIO.ImportSingleAttribute(element, "DampingCoefficient", 0);
		}

		public override void WriteXml(XmlDocument doc, XmlElement element)
		{
			base.WriteXml(doc, element);

			XmlIO.ExportAttribute(doc, element, "NotChange", this.NotChange);

			XmlIO.ExportAttribute(doc, element, "Diffuse", this.Diffuse);

			XmlIO.ExportAttribute(doc, element, "Distance", this.Distance);

			XmlIO.ExportAttribute(doc, element, "DampingCoefficient", this.DampingCoefficient);
		}
    }
    /// <summary>
    /// 闪现效果数据
    /// </summary>
    public class BlinkEffectData : FxEffectData
    {
        public BlinkEffectData() : base(EffectType.Blink)
        {
        }

        /// <summary>
        /// Returning true marks this effect as caster-only; the receiver argument is not used
        /// below.
        /// </summary>
        public override bool OnlyUseCaster()
        {
            return true;
        }
        /// <summary>
        /// Moves the character registered under the caster's ID. It takes the caster's rotation and
        /// asks the stage for a reachable position along the offset from the character to the
        /// caster's actor position, using the character's radius and skin width. Graphics play on
        /// the caster, and there are no extra serialized fields.
        /// </summary>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            Client.Character.Character character = Client.Character.Character.GetCharacter(caster.GetID());
            if (character != null)
            {
                character.Rotation = caster.GetActorRotation();

                character.Position = StageManager.GetReachablePositionForCharacter(
                                            character.Position,
                                            caster.GetActorPosition() - character.Position,
                                            character.Radius,
                                            character.SkinWidth);

                // 只是特效表现
                caster.PlayGFXSFX(this.GFXPath, this.GFXTime, this.GFXTimeToDisapper, this.GFXAttachBone, this.SFXPath);

                return true;
            }

            // No character is registered under the caster's ID.
            return false;
        }
    }
    /// <summary>
    /// 通用闪现效果数据，作用于接收者
    /// </summary>
    public class BlinkUniversalEffectData : FxEffectData
    {
        public BlinkUniversalEffectData() : base(EffectType.BlinkUniversal)
        {
        }

        /// <summary>
        /// Moves the receiver instead of the caster. The receiver takes the caster's rotation and
        /// is placed at a reachable position along the offset toward the caster. Graphics play on
        /// the caster, and the call returns false only when the receiver is not a Character.
        /// </summary>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            Client.Character.Character character = receiver as Client.Character.Character;
            if (character != null)
            {
                character.Rotation = caster.GetActorRotation();
                character.Position = StageManager.GetReachablePositionForCharacter(
                                            character.Position,
                                            caster.GetActorPosition() - character.Position,
                                            character.Radius,
                                            character.SkinWidth);

                // 只是特效表现
                caster.PlayGFXSFX(this.GFXPath, this.GFXTime, this.GFXTimeToDisapper, this.GFXAttachBone, this.SFXPath);
                return true;
            }

            return false;
        }
    }
    /// <summary>
    /// BUFF效果数据
    /// </summary>
    public class BuffEffectData : FxEffectData
    {
		/// <summary>
		/// Created once in the constructor and never replaced. ExtraFightData, Value and
		/// DamageRatio all read and write this same instance.
		/// </summary>
		private readonly BuffEffectFightData extraFightData;
		public override EffectExtraFightData ExtraFightData { get { return extraFightData; } }

		// proxy
		public Int32 Value
		{
			get { return extraFightData.Value; }
			set { extraFightData.Value = value; }
		}

		public BuffEffectData() : base(EffectType.Buff)
		{
			extraFightData = new BuffEffectFightData();
		}

        /// <summary>
        /// Adds a configured buff to the receiver. It refuses in a co-op battle when the caster's
        /// camp counts as shadows and the skill ignores buffs for shadows. It also refuses when the
        /// receiver has no BuffProcessor or the buff ID is not configured, and only the
        /// missing-configuration case logs a warning.
        /// </summary>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // skill is dereferenced only after the first two checks pass, so a null skill outside
            // co-op shadow casts does not reach this member access.
            if(StageManager.Instance.IsCoopBattle() && EffectData.IsShadows(caster.GetCampType()) && skill.Data.IgnoreBuffForShadows)
                return false;
            
            BuffProcessor bp = receiver.GetBuffProcessor();
            
            if (bp != null)
            {
                ConfBuff confBuff = Config.Get<ConfBuff>(this.Value);
                if (confBuff != null)
                {
                    // EffectiveTime is passed to the new buff, along with the skill, caster,
                    // receiver and this data.
                    Buff buff = new Buff(new BuffData(confBuff), skill, caster, receiver, this.EffectiveTime, this);

                    // The fight record gets the real caster ID worked out from the caster and
                    // skill, alongside the direct caster ID.
                    ISkillCaster realCaster = SkillUtil.RealCaster(caster, skill);
                    // 正常Buff，Data buff数据
                    Singleton<FightRecordMan>.Instance.OnSyncHP(caster.GetID());
                    Singleton<FightRecordMan>.Instance.OnSyncHP(receiver.GetID());
                    Singleton<FightRecordMan>.Instance.OnValidateBuff(skill, caster.GetID(), receiver.GetID(),
                        realCaster.GetID(), this, buff.BaseDamage);
                    bp.AddBuff(buff);
                    receiver.PlayGFXSFX(this.GFXPath, this.GFXTime, this.GFXTimeToDisapper, this.GFXAttachBone, this.SFXPath);
                    return true;
                }

                // This warning also dereferences skill, to include its ID.
                LogMan.Warning("技能:{0}配置了无法找到的Buff:{1}, 如果是有意为之，请忽略", skill.ID, this.Value);
            }

            return false;
        }

        /// <summary>
        /// The binary layout after the FxEffectData fields is Value as Int32, then DamageRatio as
        /// Single; both go through the proxy properties.
        /// </summary>
        public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);

			this.Value = reader.ReadInt32();
			this.DamageRatio = reader.ReadSingle();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);

			writer.Write(this.Value);
			writer.Write(this.DamageRatio);
		}
		/// <summary>
		/// Proxies the damage ratio stored in the extra fight data, just as Value does.
		/// </summary>
		public float DamageRatio
		{
			get { return extraFightData.DamageRatio; }
			set { extraFightData.DamageRatio = value; }
		}

		public override void ReadXml(XmlElement element)
		{
			base.ReadXml(element);

			this.Value = XmlIO.ImportInt32Attribute(element, "Value");
			this.DamageRatio = XmlIO.ImportSingleAttribute(element, "DamageRatio", 0);
		}

		public override void WriteXml(XmlDocument doc, XmlElement element)
		{
			base.WriteXml(doc, element);

			XmlIO.ExportAttribute(doc, element, "Value", this.Value);
			XmlIO.ExportAttribute(doc, element, "DamageRatio", this.DamageRatio);
		}
    }
    }
}
