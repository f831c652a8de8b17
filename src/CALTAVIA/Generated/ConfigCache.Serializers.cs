/*
 * Converts game configuration records to and from a compact binary stream, with one serializer
 * class per record type. Each class has typed static Read and Write methods, plus an
 * IConfigSerializer implementation that forwards object-typed calls to them. Generic code can
 * therefore handle any record, while nested fields call the static methods directly. Every Write
 * shown here first emits a one-byte presence flag, then the record's fields in a fixed order, and
 * Read must consume exactly that sequence, so the two methods of a class have to change together.
 * Nested records, arrays, lists and strings are handed to other serializers, so a record's bytes
 * contain its children's bytes inline.
 */
namespace CALTAVIA.Generated {
    /// <summary>
    /// Serializes ConfDailyTasksGift records. Int32 fields, strings through StringSerializer and
    /// the bonus list through ListConfBonusSerializer are interleaved in one fixed order.
    /// </summary>
    public class ConfDailyTasksGiftSerializer : IConfigSerializer {
        /// <summary>
        /// Returns null rather than field metadata, so callers of IConfigSerializer.Fields get no
        /// per-field description from this class.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        /// <summary>
        /// Explicit interface member that lets code holding only an IConfigSerializer read a record
        /// as object. It forwards to the typed static Read below.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        /// <summary>
        /// Casts the object to ConfDailyTasksGift before writing. An object of another type throws
        /// InvalidCastException, while null passes the cast and is written as an absent record, a
        /// single false byte.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDailyTasksGift)o);
        }
        /// <summary>
        /// Reads the presence flag first: a false byte means Write was given null, so null is
        /// returned and no further bytes are consumed. Otherwise the fields are read in exactly the
        /// order Write emits them, and a stream that ends early makes BinaryReader throw
        /// EndOfStreamException.
        /// </summary>
        public static ConfDailyTasksGift Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                // Fields are filled in alphabetical order by name, matching Write field for field.
                // Inserting or moving a field in one method but not the other shifts every later
                // value by the size of that field.
                var d = new ConfDailyTasksGift();
                d.activitypoint = o.ReadInt32();
                d.desc = StringSerializer.Read(o); 
                d.duration = StringSerializer.Read(o); 
                d.id = o.ReadInt32();
                // ListConfBonusSerializer owns the list's byte layout. This method only fixes
                // where the list sits in the record, after id and before needrolelevel.
                d.items = ListConfBonusSerializer.Read(o); 
                d.needrolelevel = o.ReadInt32();
                d.price = o.ReadInt32();
                d.probability = o.ReadInt32();
                d.title = StringSerializer.Read(o); 
                d.transformStatusID = o.ReadInt32();
                d.weight = o.ReadInt32();
                return d;
            }
        }
        /// <summary>
        /// Writes a bool presence flag (one byte) and, for a non-null record, each field in the
        /// order Read expects. BinaryWriter writes each Int32 as four little-endian bytes.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfDailyTasksGift d) {
            o.Write(d != null);
            // Returning right after the false flag keeps a null record to one byte and mirrors
            // Read, which returns null without reading further.
            if(d==null)return;
            o.Write(d.activitypoint); 
            StringSerializer.Write(o, d.desc); 
            StringSerializer.Write(o, d.duration); 
            o.Write(d.id); 
            ListConfBonusSerializer.Write(o, d.items); 
            o.Write(d.needrolelevel); 
            o.Write(d.price); 
            o.Write(d.probability); 
            StringSerializer.Write(o, d.title); 
            o.Write(d.transformStatusID); 
            o.Write(d.weight); 
        }
    }
    /// <summary>
    /// Serializes ConfDamageFormulaConst, a record made only of float fields, each read and written
    /// as a 4-byte Single.
    /// </summary>
    public class ConfDamageFormulaConstSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDamageFormulaConst)o);
        }
        /// <summary>
        /// A present record takes 1 flag byte plus 27 floats of 4 bytes each, 109 bytes in all; an
        /// absent one takes 1 byte. Read consumes exactly that much, so the next record in the
        /// stream starts at the right offset.
        /// </summary>
        public static ConfDamageFormulaConst Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDamageFormulaConst();
                // Order matters even though every field has the same type. Swapping two lines here
                // would not fail; it would silently give each field the other's value.
                d.critical_damage_max = o.ReadSingle();
                d.critical_ratio_transform_max = o.ReadSingle();
                d.critical_transform_extreme_critical_ratio = o.ReadSingle();
                d.critical_transform_max = o.ReadSingle();
                d.critical_weak_transform_param1 = o.ReadSingle();
                d.critical_weak_transform_param2 = o.ReadSingle();
                d.cure_hp_ratio_standard = o.ReadSingle();
                d.damage_float_rate = o.ReadSingle();
                d.lost_hp_enemy_ratio_standard = o.ReadSingle();
                d.lost_hp_ratio_standard = o.ReadSingle();
                d.miss_ratio_transform_max = o.ReadSingle();
                d.miss_transform_extreme_miss_ratio = o.ReadSingle();
                d.miss_transform_max = o.ReadSingle();
                d.miss_weak_transform_param1 = o.ReadSingle();
                d.miss_weak_transform_param2 = o.ReadSingle();
                d.multiple_rate = o.ReadSingle();
                d.penetration_rate = o.ReadSingle();
                d.per_attack_need_denfence = o.ReadSingle();
                d.per_attack_need_hp = o.ReadSingle();
                d.per_defence_need_attack = o.ReadSingle();
                d.per_defence_need_hp = o.ReadSingle();
                d.per_hp_need_attack = o.ReadSingle();
                d.per_hp_need_defence = o.ReadSingle();
                d.physic_damage_add_reduce_extreme = o.ReadSingle();
                d.physic_damage_add_reduce_max = o.ReadSingle();
                d.physic_damage_add_reduce_param1 = o.ReadSingle();
                d.physic_damage_add_reduce_param2 = o.ReadSingle();
                return d;
            }
        }
        /// <summary>
        /// Must list the same 27 fields in the same order as Read. Values are written bit for bit
        /// with no range check, so NaN or infinity round-trips unchanged.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfDamageFormulaConst d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.critical_damage_max); 
            o.Write(d.critical_ratio_transform_max); 
            o.Write(d.critical_transform_extreme_critical_ratio); 
            o.Write(d.critical_transform_max); 
            o.Write(d.critical_weak_transform_param1); 
            o.Write(d.critical_weak_transform_param2); 
            o.Write(d.cure_hp_ratio_standard); 
            o.Write(d.damage_float_rate); 
            o.Write(d.lost_hp_enemy_ratio_standard); 
            o.Write(d.lost_hp_ratio_standard); 
            o.Write(d.miss_ratio_transform_max); 
            o.Write(d.miss_transform_extreme_miss_ratio); 
            o.Write(d.miss_transform_max); 
            o.Write(d.miss_weak_transform_param1); 
            o.Write(d.miss_weak_transform_param2); 
            o.Write(d.multiple_rate); 
            o.Write(d.penetration_rate); 
            o.Write(d.per_attack_need_denfence); 
            o.Write(d.per_attack_need_hp); 
            o.Write(d.per_defence_need_attack); 
            o.Write(d.per_defence_need_hp); 
            o.Write(d.per_hp_need_attack); 
            o.Write(d.per_hp_need_defence); 
            o.Write(d.physic_damage_add_reduce_extreme); 
            o.Write(d.physic_damage_add_reduce_max); 
            o.Write(d.physic_damage_add_reduce_param1); 
            o.Write(d.physic_damage_add_reduce_param2); 
        }
    }
    /// <summary>
    /// Serializes Metadata.ConfDamageNumber, which mixes two nested visibility records, two 2D
    /// vectors written by FFVector2Serializer, two float timings and twelve text fields.
    /// </summary>
    public class ConfDamageNumberSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (Metadata.ConfDamageNumber)o);
        }
        /// <summary>
        /// Nested values are read inline. The whole ConfDamageNumberVisible block for arena, with
        /// its own flag and four detail blocks, lies between the outer flag and
        /// damageNumVisibleTime, so no later field can be reached without decoding the earlier
        /// ones.
        /// </summary>
        public static Metadata.ConfDamageNumber Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new Metadata.ConfDamageNumber();
                // Example: if arena and all four of its details are present, this call consumes 1
                // + 4 × 7 = 29 bytes. If arena was null when written, it consumes only its 1 flag
                // byte.
                d.arena = ConfDamageNumberVisibleSerializer.Read(o); 
                d.damageNumVisibleTime = o.ReadSingle();
                // damageOffset and damageOffsetAnchor use the same serializer back to back, so
                // their order is the only thing that tells them apart in the stream.
                d.damageOffset = FFVector2Serializer.Read(o); 
                d.damageOffsetAnchor = FFVector2Serializer.Read(o); 
                d.normalDungeon = ConfDamageNumberVisibleSerializer.Read(o); 
                // The twelve string fields all go through StringSerializer the same way and are
                // told apart only by position, so adding one in the middle moves every text after
                // it.
                d.resistConfusionText = StringSerializer.Read(o); 
                d.resistDamageText = StringSerializer.Read(o); 
                d.resistDemonDamageText = StringSerializer.Read(o); 
                d.resistDizzyText = StringSerializer.Read(o); 
                d.resistElectrificationText = StringSerializer.Read(o); 
                d.resistFearText = StringSerializer.Read(o); 
                d.resistFireDamageText = StringSerializer.Read(o); 
                d.resistFreezeText = StringSerializer.Read(o); 
                d.resistIceDamageText = StringSerializer.Read(o); 
                d.resistNatureDamageText = StringSerializer.Read(o); 
                d.resistStunText = StringSerializer.Read(o); 
                d.silenceText = StringSerializer.Read(o); 
                d.vampirismShowTime = o.ReadSingle();
                return d;
            }
        }
        /// <summary>
        /// Mirror of Read. Nested records go through the same static serializers Read uses, so each
        /// nested block carries its own presence flag, and a null arena or normalDungeon is stored
        /// as a single false byte.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfDamageNumber d) {
            o.Write(d != null);
            if(d==null)return;
            ConfDamageNumberVisibleSerializer.Write(o, d.arena); 
            o.Write(d.damageNumVisibleTime); 
            FFVector2Serializer.Write(o, d.damageOffset); 
            FFVector2Serializer.Write(o, d.damageOffsetAnchor); 
            ConfDamageNumberVisibleSerializer.Write(o, d.normalDungeon); 
            StringSerializer.Write(o, d.resistConfusionText); 
            StringSerializer.Write(o, d.resistDamageText); 
            StringSerializer.Write(o, d.resistDemonDamageText); 
            StringSerializer.Write(o, d.resistDizzyText); 
            StringSerializer.Write(o, d.resistElectrificationText); 
            StringSerializer.Write(o, d.resistFearText); 
            StringSerializer.Write(o, d.resistFireDamageText); 
            StringSerializer.Write(o, d.resistFreezeText); 
            StringSerializer.Write(o, d.resistIceDamageText); 
            StringSerializer.Write(o, d.resistNatureDamageText); 
            StringSerializer.Write(o, d.resistStunText); 
            StringSerializer.Write(o, d.silenceText); 
            o.Write(d.vampirismShowTime); 
        }
    }
    /// <summary>
    /// Serializes Metadata.ConfDamageNumberVisibleDetail, six bool flags. It is the innermost
    /// record reached from ConfDamageNumber through ConfDamageNumberVisible.
    /// </summary>
    public class ConfDamageNumberVisibleDetailSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (Metadata.ConfDamageNumberVisibleDetail)o);
        }
        /// <summary>
        /// A present detail is 7 bytes: the presence flag plus one byte per bool. ReadBoolean
        /// treats any non-zero byte as true, so only a zero byte reads back as false.
        /// </summary>
        public static Metadata.ConfDamageNumberVisibleDetail Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new Metadata.ConfDamageNumberVisibleDetail();
                d.showCritialDamge = o.ReadBoolean();
                d.showCritialHarm = o.ReadBoolean();
                d.showCritialHeal = o.ReadBoolean();
                d.showDamage = o.ReadBoolean();
                d.showHarm = o.ReadBoolean();
                d.showHeal = o.ReadBoolean();
                return d;
            }
        }
        /// <summary>
        /// BinaryWriter stores each bool as one byte, 1 or 0, and the six are written in the order
        /// Read assigns them.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfDamageNumberVisibleDetail d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.showCritialDamge); 
            o.Write(d.showCritialHarm); 
            o.Write(d.showCritialHeal); 
            o.Write(d.showDamage); 
            o.Write(d.showHarm); 
            o.Write(d.showHeal); 
        }
    }
    /// <summary>
    /// Serializes Metadata.ConfDamageNumberVisible as four ConfDamageNumberVisibleDetail blocks:
    /// currentHero, eidolon, monster and partner.
    /// </summary>
    public class ConfDamageNumberVisibleSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (Metadata.ConfDamageNumberVisible)o);
        }
        /// <summary>
        /// ConfDamageNumberVisibleDetailSerializer.Read decodes each detail with its own flag, so
        /// any of the four can be null on its own while the others still read correctly.
        /// </summary>
        public static Metadata.ConfDamageNumberVisible Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new Metadata.ConfDamageNumberVisible();
                d.currentHero = ConfDamageNumberVisibleDetailSerializer.Read(o); 
                d.eidolon = ConfDamageNumberVisibleDetailSerializer.Read(o); 
                d.monster = ConfDamageNumberVisibleDetailSerializer.Read(o); 
                d.partner = ConfDamageNumberVisibleDetailSerializer.Read(o); 
                return d;
            }
        }
        /// <summary>
        /// The details must be written in the order currentHero, eidolon, monster, partner, which
        /// is the order Read assigns them. A null detail takes one byte instead of seven, and Read
        /// follows that because it checks each flag.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfDamageNumberVisible d) {
            o.Write(d != null);
            if(d==null)return;
            ConfDamageNumberVisibleDetailSerializer.Write(o, d.currentHero); 
            ConfDamageNumberVisibleDetailSerializer.Write(o, d.eidolon); 
            ConfDamageNumberVisibleDetailSerializer.Write(o, d.monster); 
            ConfDamageNumberVisibleDetailSerializer.Write(o, d.partner); 
        }
    }
    /// <summary>
    /// Serializes ConfDataMonsterAttOfLevel as an attribute array followed by an Int32 level.
    /// </summary>
    public class ConfDataMonsterAttOfLevelSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDataMonsterAttOfLevel)o);
        }
        /// <summary>
        /// The array comes first in the stream, so its full encoding must be consumed by
        /// ArrayConfAttributeSerializer before level can be read.
        /// </summary>
        public static ConfDataMonsterAttOfLevel Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDataMonsterAttOfLevel();
                d.attributes = ArrayConfAttributeSerializer.Read(o); 
                d.level = o.ReadInt32();
                return d;
            }
        }
        public static void Write(System.IO.BinaryWriter o, ConfDataMonsterAttOfLevel d) {
            o.Write(d != null);
            if(d==null)return;
            ArrayConfAttributeSerializer.Write(o, d.attributes); 
            o.Write(d.level); 
        }
    }
    /// <summary>
    /// Two Int32 levels, monster_level before player_level. A present record is 9 bytes: the flag
    /// plus 4 + 4.
    /// </summary>
    public class ConfDataMonsterAttributeMatchSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDataMonsterAttributeMatch)o);
        }
        public static ConfDataMonsterAttributeMatch Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDataMonsterAttributeMatch();
                d.monster_level = o.ReadInt32();
                d.player_level = o.ReadInt32();
                return d;
            }
        }
        public static void Write(System.IO.BinaryWriter o, ConfDataMonsterAttributeMatch d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.monster_level); 
            o.Write(d.player_level); 
        }
    }
    /// <summary>
    /// Same layout as ConfDataMonsterAttOfLevelSerializer, attributes then level, but for
    /// ConfDataRobotHeroAttOfLevel. The two byte forms are identical, so only the serializer the
    /// caller picks decides which type comes back.
    /// </summary>
    public class ConfDataRobotHeroAttOfLevelSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDataRobotHeroAttOfLevel)o);
        }
        public static ConfDataRobotHeroAttOfLevel Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDataRobotHeroAttOfLevel();
                d.attributes = ArrayConfAttributeSerializer.Read(o); 
                d.level = o.ReadInt32();
                return d;
            }
        }
        public static void Write(System.IO.BinaryWriter o, ConfDataRobotHeroAttOfLevel d) {
            o.Write(d != null);
            if(d==null)return;
            ArrayConfAttributeSerializer.Write(o, d.attributes); 
            o.Write(d.level); 
        }
    }
    /// <summary>
    /// Serializes ConfDebug, two bools and two Int32 indexes. A present record is 1 + 1 + 4 + 4 + 1
    /// = 11 bytes.
    /// </summary>
    public class ConfDebugSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDebug)o);
        }
        /// <summary>
        /// Bools and ints are interleaved, so this order fixes the byte offsets. Counting the flag
        /// as offset 0, debugPostEvent is at 1, the two indexes start at 2 and 6, and showConsole
        /// is at 10.
        /// </summary>
        public static ConfDebug Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDebug();
                d.debugPostEvent = o.ReadBoolean();
                d.shareSinaConfigIndex = o.ReadInt32();
                d.shareWeixinConfigIndex = o.ReadInt32();
                d.showConsole = o.ReadBoolean();
                return d;
            }
        }
        public static void Write(System.IO.BinaryWriter o, ConfDebug d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.debugPostEvent); 
            o.Write(d.shareSinaConfigIndex); 
            o.Write(d.shareWeixinConfigIndex); 
            o.Write(d.showConsole); 
        }
    }
    /// <summary>
    /// Serializes ConfDetailAttrDisplay as three arrays passed to ArrayRealAttributeTypeSerializer,
    /// in the order advanced_types, base_types, rare_types.
    /// </summary>
    public class ConfDetailAttrDisplaySerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDetailAttrDisplay)o);
        }
        public static ConfDetailAttrDisplay Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDetailAttrDisplay();
                d.advanced_types = ArrayRealAttributeTypeSerializer.Read(o); 
                d.base_types = ArrayRealAttributeTypeSerializer.Read(o); 
                d.rare_types = ArrayRealAttributeTypeSerializer.Read(o); 
                return d;
            }
        }
        /// <summary>
        /// All three arrays use one serializer, so only their position tells them apart when
        /// reading.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfDetailAttrDisplay d) {
            o.Write(d != null);
            if(d==null)return;
            ArrayRealAttributeTypeSerializer.Write(o, d.advanced_types); 
            ArrayRealAttributeTypeSerializer.Write(o, d.base_types); 
            ArrayRealAttributeTypeSerializer.Write(o, d.rare_types); 
        }
    }
    /// <summary>
    /// Serializes ConfDialogConst, two Single values. A present record is 9 bytes, with the wait
    /// time before the speed value.
    /// </summary>
    public class ConfDialogConstSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDialogConst)o);
        }
        public static ConfDialogConst Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDialogConst();
                d.aut_next_sentence_wait_time = o.ReadSingle();
                d.show_word_peed = o.ReadSingle();
                return d;
            }
        }
        public static void Write(System.IO.BinaryWriter o, ConfDialogConst d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.aut_next_sentence_wait_time); 
            o.Write(d.show_word_peed); 
        }
    }
    /// <summary>
    /// Serializes ConfDialogueDB with the dialogues array before id. id can only be read after the
    /// whole array has been decoded by ArrayDialogueContentSerializer.
    /// </summary>
    public class ConfDialogueDBSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDialogueDB)o);
        }
        public static ConfDialogueDB Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDialogueDB();
                d.dialogues = ArrayDialogueContentSerializer.Read(o); 
                d.id = o.ReadInt32();
                return d;
            }
        }
        public static void Write(System.IO.BinaryWriter o, ConfDialogueDB d) {
            o.Write(d != null);
            if(d==null)return;
            ArrayDialogueContentSerializer.Write(o, d.dialogues); 
            o.Write(d.id); 
        }
    }
    /// <summary>
    /// Serializes ConfDialogue, including the DialogueShowType enum, which is stored as its Int32
    /// value.
    /// </summary>
    public class ConfDialogueSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDialogue)o);
        }
        public static ConfDialogue Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDialogue();
                d.id = o.ReadInt32();
                d.sentences = ArrayInt32Serializer.Read(o); 
                d.showOption = o.ReadBoolean();
                // The Int32 is cast straight to DialogueShowType. C# enum casts do not check the
                // value, so a number with no matching member still yields an enum value instead of
                // an error.
                d.showType = (DialogueShowType)o.ReadInt32();
                d.skipMinSentence = o.ReadInt32();
                d.skipMinTime = o.ReadSingle();
                return d;
            }
        }
        public static void Write(System.IO.BinaryWriter o, ConfDialogue d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.id); 
            ArrayInt32Serializer.Write(o, d.sentences); 
            o.Write(d.showOption); 
            // Writes the enum's underlying number, the same form Read casts back.
            o.Write((int)d.showType); 
            o.Write(d.skipMinSentence); 
            o.Write(d.skipMinTime); 
        }
    }
    /// <summary>
    /// Serializes ConfDrawHeroEliteRankingList through two write paths, Write and LuaWrite, and a
    /// single Read.
    /// </summary>
    public class ConfDrawHeroEliteRankingListSerializer : IConfigSerializer {
        /// <summary>
        /// Writes the same flag and field order as Write. The only difference is that bonuses go
        /// through ArrayConfBonusSerializer.LuaWrite instead of ArrayConfBonusSerializer.Write, so
        /// this class's Read can decode the result only when those two array writers produce the
        /// same layout.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ConfDrawHeroEliteRankingList d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.activity_id); 
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses); 
            o.Write(d.id); 
            o.Write(d.rankThreshold); 
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDrawHeroEliteRankingList)o);
        }
        /// <summary>
        /// Reads bonuses with ArrayConfBonusSerializer.Read, the reader that pairs with Write's
        /// path.
        /// </summary>
        public static ConfDrawHeroEliteRankingList Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDrawHeroEliteRankingList();
                d.activity_id = o.ReadInt32();
                d.bonuses = ArrayConfBonusSerializer.Read(o); 
                d.id = o.ReadInt32();
                d.rankThreshold = o.ReadInt32();
                return d;
            }
        }
        public static void Write(System.IO.BinaryWriter o, ConfDrawHeroEliteRankingList d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.activity_id); 
            ArrayConfBonusSerializer.Write(o, d.bonuses); 
            o.Write(d.id); 
            o.Write(d.rankThreshold); 
        }
    }
    /// <summary>
    /// Same byte layout and same two write paths as ConfDrawHeroEliteRankingListSerializer, but for
    /// ConfDrawHeroNormalRankingList. Nothing in the bytes marks which of the two types they came
    /// from.
    /// </summary>
    public class ConfDrawHeroNormalRankingListSerializer : IConfigSerializer {
        /// <summary>
        /// Differs from Write only in sending bonuses through ArrayConfBonusSerializer.LuaWrite;
        /// the flag and the three ints are written identically.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ConfDrawHeroNormalRankingList d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.activity_id); 
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses); 
            o.Write(d.id); 
            o.Write(d.rankThreshold); 
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDrawHeroNormalRankingList)o);
        }
        public static ConfDrawHeroNormalRankingList Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDrawHeroNormalRankingList();
                d.activity_id = o.ReadInt32();
                d.bonuses = ArrayConfBonusSerializer.Read(o); 
                d.id = o.ReadInt32();
                d.rankThreshold = o.ReadInt32();
                return d;
            }
        }
        public static void Write(System.IO.BinaryWriter o, ConfDrawHeroNormalRankingList d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.activity_id); 
            ArrayConfBonusSerializer.Write(o, d.bonuses); 
            o.Write(d.id); 
            o.Write(d.rankThreshold); 
        }
    }
    /// <summary>
    /// Serializes ConfDrop as an array of ConfDrop.Drop entries, handled by
    /// ArrayConfDrop_DropSerializer, followed by id.
    /// </summary>
    public class ConfDropSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDrop)o);
        }
        public static ConfDrop Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDrop();
                d.drops = ArrayConfDrop_DropSerializer.Read(o); 
                d.id = o.ReadInt32();
                return d;
            }
        }
        public static void Write(System.IO.BinaryWriter o, ConfDrop d) {
            o.Write(d != null);
            if(d==null)return;
            ArrayConfDrop_DropSerializer.Write(o, d.drops); 
            o.Write(d.id); 
        }
    }
    /// <summary>
    /// Serializes one ConfDrop.Drop entry as four Int32 values, including the EGoodsType enum
    /// stored as its number. A present entry is 17 bytes.
    /// </summary>
    public class ConfDrop_DropSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDrop.Drop)o);
        }
        public static ConfDrop.Drop Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDrop.Drop();
                d.count = o.ReadInt32();
                d.id = o.ReadInt32();
                // Cast without validation: an Int32 with no matching EGoodsType member becomes an
                // undefined enum value rather than throwing.
                d.type = (EGoodsType)o.ReadInt32();
                d.weight = o.ReadInt32();
                return d;
            }
        }
        /// <summary>
        /// Writes count, id, type and weight in that order. type is cast to int so that it takes
        /// the same four bytes Read expects.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfDrop.Drop d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.count); 
            o.Write(d.id); 
            o.Write((int)d.type); 
            o.Write(d.weight); 
        }
    }
    /// <summary>
    /// Serializes ConfDungeonChapter in one fixed order: ints, a string, two Int32 arrays, an array
    /// of star awards and the DungeonChaptersType enum.
    /// </summary>
    public class ConfDungeonChapterSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDungeonChapter)o);
        }
        public static ConfDungeonChapter Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDungeonChapter();
                d.anim_id = o.ReadInt32();
                d.chapter_id = o.ReadInt32();
                // dungeons and pre_dungeon_ids both use ArrayInt32Serializer and are separated
                // only by id, map_index and name, so position alone keeps them apart.
                d.dungeons = ArrayInt32Serializer.Read(o); 
                d.id = o.ReadInt32();
                d.map_index = o.ReadInt32();
                d.name = StringSerializer.Read(o); 
                d.pre_dungeon_ids = ArrayInt32Serializer.Read(o); 
                d.req_rank = o.ReadInt32();
                d.require_level = o.ReadInt32();
                d.roll_notice_starlevel = o.ReadInt32();
                d.star_awards = ArrayConfDungeonStarAwardSerializer.Read(o); 
                // The enum comes last and is an unchecked cast from Int32, as with the other enum
                // fields here.
                d.type = (DungeonChaptersType)o.ReadInt32();
                return d;
            }
        }
        /// <summary>
        /// Ends with the enum written as int. Every field before it must be written exactly as Read
        /// consumes it, or Read takes the type value from the wrong bytes.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfDungeonChapter d) {
            o.Write(d != null);
            if(d==null)return;
            o.Write(d.anim_id); 
            o.Write(d.chapter_id); 
            ArrayInt32Serializer.Write(o, d.dungeons); 
            o.Write(d.id); 
            o.Write(d.map_index); 
            StringSerializer.Write(o, d.name); 
            ArrayInt32Serializer.Write(o, d.pre_dungeon_ids); 
            o.Write(d.req_rank); 
            o.Write(d.require_level); 
            o.Write(d.roll_notice_starlevel); 
            ArrayConfDungeonStarAwardSerializer.Write(o, d.star_awards); 
            o.Write((int)d.type); 
        }
    }
    /// <summary>
    /// Serializes ConfDungeonClassify as six arrays handled by ArrayDungeonPlayTypeSerializer. The
    /// arrays are told apart only by their order, which Read and Write must share.
    /// </summary>
    public class ConfDungeonClassifySerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDungeonClassify)o);
        }
        public static ConfDungeonClassify Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDungeonClassify();
                d.coop_boss_dungeons = ArrayDungeonPlayTypeSerializer.Read(o); 
                d.coop_dungeons = ArrayDungeonPlayTypeSerializer.Read(o); 
                d.peak_dungeons = ArrayDungeonPlayTypeSerializer.Read(o); 
                d.pvp_dungeons = ArrayDungeonPlayTypeSerializer.Read(o); 
                d.stripped_dungeons = ArrayDungeonPlayTypeSerializer.Read(o); 
                d.triple_room_dungeons = ArrayDungeonPlayTypeSerializer.Read(o); 
                return d;
            }
        }
        public static void Write(System.IO.BinaryWriter o, ConfDungeonClassify d) {
            o.Write(d != null);
            if(d==null)return;
            ArrayDungeonPlayTypeSerializer.Write(o, d.coop_boss_dungeons); 
            ArrayDungeonPlayTypeSerializer.Write(o, d.coop_dungeons); 
            ArrayDungeonPlayTypeSerializer.Write(o, d.peak_dungeons); 
            ArrayDungeonPlayTypeSerializer.Write(o, d.pvp_dungeons); 
            ArrayDungeonPlayTypeSerializer.Write(o, d.stripped_dungeons); 
            ArrayDungeonPlayTypeSerializer.Write(o, d.triple_room_dungeons); 
        }
    }
    /// <summary>
    /// Serializes ConfDungeonConst: two attribute arrays, a reset time string, five floats and a
    /// cost array.
    /// </summary>
    public class ConfDungeonConstSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfDungeonConst)o);
        }
        /// <summary>
        /// Fixed order: nightmare attribute array, reset time string, five floats, cost array, solo
        /// attribute array. The first and last use the same serializer, so swapping them in one
        /// method would load each rate set into the other field without any error.
        /// </summary>
        public static ConfDungeonConst Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean())return null;
            else {
                var d = new ConfDungeonConst();
                d.nightmare_dungeon_enemy_rate = ArrayConfAttributeSerializer.Read(o); 
                d.normal_reset_time_spot = StringSerializer.Read(o); 
                // The five Single values take 20 bytes together, between the string and the cost
                // array. The two endless-challenge bounds sit right after their matching normal
                // bounds.
                d.pvp_skip_fightpower_ratio = o.ReadSingle();
                d.recommend_fight_power_range_high = o.ReadSingle();
                d.recommend_fight_power_range_high_for_endlesschallenge = o.ReadSingle();
                d.recommend_fight_power_range_low = o.ReadSingle();
                d.recommend_fight_power_range_low_for_endlesschallenge = o.ReadSingle();
                d.reset_dungeon_costs = ArrayConfCostSerializer.Read(o); 
                d.solo_dungeon_enemy_rate = ArrayConfAttributeSerializer.Read(o); 
                return d;
            }
        }
        /// <summary>
        /// Mirrors Read field for field, with the nested arrays and the string encoded inline by
        /// their own serializers.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfDungeonConst d) {
            o.Write(d != null);
            if(d==null)return;
            ArrayConfAttributeSerializer.Write(o, d.nightmare_dungeon_enemy_rate); 
            StringSerializer.Write(o, d.normal_reset_time_spot); 
            o.Write(d.pvp_skip_fightpower_ratio); 
            o.Write(d.recommend_fight_power_range_high); 
            o.Write(d.recommend_fight_power_range_high_for_endlesschallenge); 
            o.Write(d.recommend_fight_power_range_low); 
            o.Write(d.recommend_fight_power_range_low_for_endlesschallenge); 
            ArrayConfCostSerializer.Write(o, d.reset_dungeon_costs); 
            ArrayConfAttributeSerializer.Write(o, d.solo_dungeon_enemy_rate); 
        }
    }
}
