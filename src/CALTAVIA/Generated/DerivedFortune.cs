/*
 * Writes fortune-activity configuration records to binary streams and, for some record types,
 * reads them back. Each serializer first writes a presence flag. It stops there when the record is
 * null; otherwise it writes the record's fields in a fixed order with System.IO.BinaryWriter and
 * hands nested records, arrays and strings to their own serializers. LuaWrite methods produce one
 * output form through the nested serializers' LuaWrite methods. Classes that implement
 * IConfigSerializer add a static Read/Write pair that must consume and produce fields in exactly
 * the same order, and their interface members only forward to those static methods.
 */
namespace CALTAVIA.Generated {
    /// <summary>
    /// Deck records have only a LuaWrite form, and nothing in this file reads them back, so this
    /// field sequence is the whole definition of their layout here.
    /// </summary>
    public class ConfFortuneJoyCardDeckSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneJoyCardDeck d) {
            // The flag comes before any field so a reader can tell a missing record from a present
            // one; a null record costs exactly one byte, false, and nothing else.
            o.Write(d != null);
            // Returning here limits the null case to the flag alone; the field accesses below
            // would throw on a null record.
            if (d == null) return;
            o.Write(d.activity_id);
            // Nested arrays go through their own LuaWrite, which encodes their length and
            // contents; this method only fixes where in the stream the array appears.
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.deck_weight);
            o.Write(d.elite);
            o.Write(d.id);
            ArrayConfSequenceSerializer.LuaWrite(o, d.sequences);
        }
    }

    /// <summary>
    /// Flop-cost records mix an array of costs with two single ConfCost values, so the record's
    /// length depends on what ConfCostSerializer writes for each shuffle cost.
    /// </summary>
    public class ConfFortuneJoyCardFlopCostSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneJoyCardFlopCost d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.elite);
            ArrayConfCostSerializer.LuaWrite(o, d.flopcosts);
            o.Write(d.id);
            // The cash cost is written before the item cost; a reader has to take them in this
            // same order to tell them apart, since nothing in the stream names a field.
            ConfCostSerializer.LuaWrite(o, d.shuffle_cost_cash);
            ConfCostSerializer.LuaWrite(o, d.shuffle_cost_item);
        }
    }

    /// <summary>
    /// Sequence records carry a list of card indexes written through ArrayInt32Serializer between
    /// activity_id and id.
    /// </summary>
    public class ConfFortuneJoyCardFlopSequenceSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneJoyCardFlopSequence d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayInt32Serializer.LuaWrite(o, d.cardindexes);
            o.Write(d.id);
        }
    }

    /// <summary>
    /// Besides LuaWrite, this serializer implements IConfigSerializer with a Read and Write pair
    /// whose field orders must match: activity_id, bonuses, id, min_rank. Swapping two Int32 fields
    /// would still parse without error but would put the values into the wrong members.
    /// </summary>
    public class ConfFortuneJoyCardHardRankingAwardSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneJoyCardHardRankingAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.min_rank);
        }

        /// <summary>
        /// Fields returns null, so no per-field description is available from this serializer; the
        /// binary layout exists only in the order of the Read and Write calls.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }

        /// <summary>
        /// This explicit implementation is only reachable through an IConfigSerializer reference,
        /// and it returns the typed record, or null, as object.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }

        /// <summary>
        /// The cast runs before any byte is written, so an object of another type throws
        /// InvalidCastException and leaves the stream untouched, while a null object passes the
        /// cast and is written as the single false flag.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneJoyCardHardRankingAward)o);
        }

        /// <summary>
        /// Reads fields in the order Write emits them. A leading 01 byte followed by activity_id,
        /// the bonus array, id and min_rank as little-endian Int32 values yields a filled record,
        /// while a leading 00 byte yields null after consuming one byte.
        /// </summary>
        public static ConfFortuneJoyCardHardRankingAward Read(System.IO.BinaryReader o) {
            // A false flag means the writer had a null record; returning here consumes nothing
            // more, which matches the one-byte null encoding.
            if (!o.ReadBoolean()) return null;
            // The record is returned only after every field is read; if the stream ends early,
            // BinaryReader throws EndOfStreamException and this partly filled object is discarded.
            var a = new ConfFortuneJoyCardHardRankingAward();
            a.activity_id = o.ReadInt32();
            // The array serializer advances the stream by however many bytes its Write produced,
            // so id is read from the right offset only if ArrayConfBonusSerializer's Read and
            // Write agree.
            a.bonuses = ArrayConfBonusSerializer.Read(o);
            a.id = o.ReadInt32();
            a.min_rank = o.ReadInt32();
            return a;
        }

        public static void Write(System.IO.BinaryWriter o, ConfFortuneJoyCardHardRankingAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            // Write uses the array serializer's Write, not LuaWrite, so this stream pairs with
            // Read above, while LuaWrite output is a separate form.
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.min_rank);
        }
    }

    /// <summary>
    /// Mirrors the hard ranking award serializer field for field, but the two classes share no
    /// code, so a layout change to one does not carry over to the other.
    /// </summary>
    public class ConfFortuneJoyCardNormalRankingAwardSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneJoyCardNormalRankingAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.min_rank);
        }

        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneJoyCardNormalRankingAward)o);
        }

        /// <summary>
        /// The null check and field order match Write below, so any reordering has to be made in
        /// both methods.
        /// </summary>
        public static ConfFortuneJoyCardNormalRankingAward Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            var a = new ConfFortuneJoyCardNormalRankingAward();
            a.activity_id = o.ReadInt32();
            a.bonuses = ArrayConfBonusSerializer.Read(o);
            a.id = o.ReadInt32();
            a.min_rank = o.ReadInt32();
            return a;
        }

        public static void Write(System.IO.BinaryWriter o, ConfFortuneJoyCardNormalRankingAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.min_rank);
        }
    }

    /// <summary>
    /// Point awards are Lua-only, and point is the last field, following id.
    /// </summary>
    public class ConfFortuneJoyCardPointAwardSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneJoyCardPointAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.point);
        }
    }

    /// <summary>
    /// Unlike the bonus arrays elsewhere, preview awards carry one bonus written through
    /// ConfBonusSerializer, followed by elite, id and order.
    /// </summary>
    public class ConfFortuneJoyCardPreviewAwardSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneJoyCardPreviewAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ConfBonusSerializer.LuaWrite(o, d.bonus);
            o.Write(d.elite);
            o.Write(d.id);
            o.Write(d.order);
        }
    }

    /// <summary>
    /// Shuffle animations consist only of an animation-fragment array and an id, with the array
    /// written first.
    /// </summary>
    public class ConfFortuneJoyCardShuffleAnimSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneJoyCardShuffleAnim d) {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfAnimFragmentSerializer.LuaWrite(o, d.animfragments);
            o.Write(d.id);
        }
    }

    /// <summary>
    /// Control-point records write a Vec2 array first and then id and time; the C# type of time
    /// decides how many bytes BinaryWriter emits for it.
    /// </summary>
    public class ConfFortuneJoyCardShuffleControlPointSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneJoyCardShuffleControlPoint d) {
            o.Write(d != null);
            if (d == null) return;
            ArrayVec2Serializer.LuaWrite(o, d.controlpoints);
            o.Write(d.id);
            o.Write(d.time);
        }
    }

    /// <summary>
    /// Here min_impression follows id, and the bonus array is stored in additional_reward rather
    /// than bonuses.
    /// </summary>
    public class ConfFortuneLuHanFlowerAwardSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuHanFlowerAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.additional_reward);
            o.Write(d.id);
            o.Write(d.min_impression);
        }
    }

    /// <summary>
    /// This ranking award has no activity_id, so its Read/Write layout starts directly with the
    /// bonus array after the flag, then id and max_rank.
    /// </summary>
    public class ConfFortuneLuHanFlowerRankingAwardSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuHanFlowerRankingAward d) {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.max_rank);
        }

        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneLuHanFlowerRankingAward)o);
        }

        /// <summary>
        /// Mirrors Write: flag, bonus array, id, max_rank, each Int32 taking four bytes.
        /// </summary>
        public static ConfFortuneLuHanFlowerRankingAward Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            var a = new ConfFortuneLuHanFlowerRankingAward();
            a.bonuses = ArrayConfBonusSerializer.Read(o);
            a.id = o.ReadInt32();
            a.max_rank = o.ReadInt32();
            return a;
        }

        public static void Write(System.IO.BinaryWriter o, ConfFortuneLuHanFlowerRankingAward d) {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.max_rank);
        }
    }

    /// <summary>
    /// Flower records hold two strings before the numeric fields; the strings are delegated to
    /// StringSerializer, which owns how their length and null values are encoded.
    /// </summary>
    public class ConfFortuneLuHanFlowerSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuHanFlower d) {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.LuaWrite(o, d.buttonName);
            StringSerializer.LuaWrite(o, d.buttonPath);
            o.Write(d.fortune_feature_id);
            o.Write(d.has_effect);
            o.Write(d.id);
        }

        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneLuHanFlower)o);
        }

        /// <summary>
        /// The strings are read first, in the same order Write puts them, so buttonName and
        /// buttonPath would swap silently if only one method were reordered.
        /// </summary>
        public static ConfFortuneLuHanFlower Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            var a = new ConfFortuneLuHanFlower();
            a.buttonName = StringSerializer.Read(o);
            a.buttonPath = StringSerializer.Read(o);
            a.fortune_feature_id = o.ReadInt32();
            // has_effect is read as one boolean byte, matching BinaryWriter.Write(bool) in Write.
            a.has_effect = o.ReadBoolean();
            a.id = o.ReadInt32();
            return a;
        }

        public static void Write(System.IO.BinaryWriter o, ConfFortuneLuHanFlower d) {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.buttonName);
            StringSerializer.Write(o, d.buttonPath);
            o.Write(d.fortune_feature_id);
            o.Write(d.has_effect);
            o.Write(d.id);
        }
    }

    /// <summary>
    /// Talk records write two string arrays, flower_talks before id and talks last.
    /// </summary>
    public class ConfFortuneLuHanFlowerTalkSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuHanFlowerTalk d) {
            o.Write(d != null);
            if (d == null) return;
            ArrayStringSerializer.LuaWrite(o, d.flower_talks);
            o.Write(d.id);
            o.Write(d.min_impression);
            ArrayStringSerializer.LuaWrite(o, d.talks);
        }
    }

    /// <summary>
    /// The lucky board constants are the widest record in this file, mixing Int32, Single, string,
    /// ConfCost and enum fields; LuaWrite, Read and Write each list the same 21 fields in the same
    /// order.
    /// </summary>
    public class ConfFortuneLuckyBoardConstSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuckyBoardConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activityId);
            o.Write(d.afterDiceAnimPause);
            // controlledDiceItemId holds a ConfCost, so it goes through ConfCostSerializer and
            // occupies however many bytes that serializer writes, not a fixed four.
            ConfCostSerializer.LuaWrite(o, d.controlledDiceItemId);
            o.Write(d.dailyFreeDiceAmount);
            o.Write(d.diceAnimTime);
            StringSerializer.LuaWrite(o, d.diceModelPath);
            o.Write(d.diceScale);
            o.Write(d.eliteRankMailId);
            o.Write(d.eliteRankingListThreshold);
            o.Write(d.gridCount);
            o.Write(d.mysteriousShopDiamondRatio);
            ConfCostSerializer.LuaWrite(o, d.nTimesUIShowCost);
            o.Write(d.normalRankMailId);
            o.Write(d.oneShotRollTimes);
            o.Write(d.randomAdvanceMax);
            o.Write(d.randomAdvanceMin);
            ConfCostSerializer.LuaWrite(o, d.refreshLuckyBoardShopItemId);
            o.Write(d.refreshParam);
            // The enum is cast to int, so it takes four bytes; Read casts the Int32 back without a
            // range check, so an unlisted number becomes an undefined LuckyBoardRefreshType value
            // rather than an error.
            o.Write((int)d.refreshType);
            o.Write(d.rollNTimesSpeed);
            o.Write(d.rollOnceSpeed);
        }

        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneLuckyBoardConst)o);
        }

        /// <summary>
        /// ReadSingle and ReadInt32 both consume four bytes, so confusing them would not shift
        /// later offsets but would garble that one value; the string and ConfCost reads consume
        /// variable lengths and must pair exactly with their writers.
        /// </summary>
        public static ConfFortuneLuckyBoardConst Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            var a = new ConfFortuneLuckyBoardConst();
            a.activityId = o.ReadInt32();
            a.afterDiceAnimPause = o.ReadSingle();
            a.controlledDiceItemId = ConfCostSerializer.Read(o);
            a.dailyFreeDiceAmount = o.ReadInt32();
            a.diceAnimTime = o.ReadSingle();
            a.diceModelPath = StringSerializer.Read(o);
            a.diceScale = o.ReadSingle();
            a.eliteRankMailId = o.ReadInt32();
            a.eliteRankingListThreshold = o.ReadInt32();
            a.gridCount = o.ReadInt32();
            a.mysteriousShopDiamondRatio = o.ReadSingle();
            a.nTimesUIShowCost = ConfCostSerializer.Read(o);
            a.normalRankMailId = o.ReadInt32();
            a.oneShotRollTimes = o.ReadInt32();
            a.randomAdvanceMax = o.ReadInt32();
            a.randomAdvanceMin = o.ReadInt32();
            a.refreshLuckyBoardShopItemId = ConfCostSerializer.Read(o);
            a.refreshParam = o.ReadInt32();
            // Reverses the int cast used at the same position in Write.
            a.refreshType = (LuckyBoardRefreshType)o.ReadInt32();
            a.rollNTimesSpeed = o.ReadInt32();
            a.rollOnceSpeed = o.ReadInt32();
            return a;
        }

        /// <summary>
        /// Write must stay in lockstep with Read above: a new field goes at the same position in
        /// both, and in LuaWrite too if the Lua form should carry it.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfFortuneLuckyBoardConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activityId);
            o.Write(d.afterDiceAnimPause);
            ConfCostSerializer.Write(o, d.controlledDiceItemId);
            o.Write(d.dailyFreeDiceAmount);
            o.Write(d.diceAnimTime);
            StringSerializer.Write(o, d.diceModelPath);
            o.Write(d.diceScale);
            o.Write(d.eliteRankMailId);
            o.Write(d.eliteRankingListThreshold);
            o.Write(d.gridCount);
            o.Write(d.mysteriousShopDiamondRatio);
            ConfCostSerializer.Write(o, d.nTimesUIShowCost);
            o.Write(d.normalRankMailId);
            o.Write(d.oneShotRollTimes);
            o.Write(d.randomAdvanceMax);
            o.Write(d.randomAdvanceMin);
            ConfCostSerializer.Write(o, d.refreshLuckyBoardShopItemId);
            o.Write(d.refreshParam);
            o.Write((int)d.refreshType);
            o.Write(d.rollNTimesSpeed);
            o.Write(d.rollOnceSpeed);
        }
    }

    /// <summary>
    /// upperBoundCount comes last, after the cost record and id.
    /// </summary>
    public class ConfFortuneLuckyBoardDiceAmountCostSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuckyBoardDiceAmountCost d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ConfCostSerializer.LuaWrite(o, d.cost);
            o.Write(d.id);
            o.Write(d.upperBoundCount);
        }
    }

    /// <summary>
    /// Board function records carry four disable flags of one byte each between the background
    /// string and grid_count.
    /// </summary>
    public class ConfFortuneLuckyBoardFunctionSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuckyBoardFunction d) {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.LuaWrite(o, d.activity_bg);
            o.Write(d.disable_change_card);
            o.Write(d.disable_lap_reward);
            o.Write(d.disable_ranking_list);
            o.Write(d.disable_shop);
            o.Write(d.grid_count);
            StringSerializer.LuaWrite(o, d.grid_view_type);
            o.Write(d.id);
            o.Write(d.refreshParam);
            // refreshType is written as its int value, as in the constants record.
            o.Write((int)d.refreshType);
            ConfCostSerializer.LuaWrite(o, d.uiShowCost);
        }
    }

    /// <summary>
    /// Grid records are Lua-only and nest three kinds of sub-record: two ConfBonus values, bonus
    /// and bonus_change, an array of change situations, and a ConfLuckyBoardBonus in specialBonus,
    /// which is written last.
    /// </summary>
    public class ConfFortuneLuckyBoardGridSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuckyBoardGrid d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ConfBonusSerializer.LuaWrite(o, d.bonus);
            o.Write(d.bonus_animId);
            ConfBonusSerializer.LuaWrite(o, d.bonus_change);
            o.Write(d.bonus_change_animId);
            o.Write(d.bonus_change_extra_score);
            o.Write(d.bonus_change_situation_id);
            o.Write(d.bonus_change_talkId);
            StringSerializer.LuaWrite(o, d.bonus_change_tip);
            o.Write(d.bonus_talkId);
            StringSerializer.LuaWrite(o, d.bonus_tip);
            // Change situations go through the array serializer for the nested GridChangeSituation
            // type, placed between bonus_tip and the enum gridType.
            ArrayConfFortuneLuckyBoardGrid_GridChangeSituationSerializer.LuaWrite(o, d.gridChangeSituations);
            // gridType is cast to int, so it takes four bytes.
            o.Write((int)d.gridType);
            o.Write(d.grid_animId);
            o.Write(d.grid_talkId);
            StringSerializer.LuaWrite(o, d.grid_tip);
            o.Write(d.id);
            ConfLuckyBoardBonusSerializer.LuaWrite(o, d.specialBonus);
        }
    }

    /// <summary>
    /// Serializer for the nested GridChangeSituation class: flag, change_effect string,
    /// situation_id, target_grid and the use_change_effect value.
    /// </summary>
    public class ConfFortuneLuckyBoardGrid_GridChangeSituationSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuckyBoardGrid.GridChangeSituation d) {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.LuaWrite(o, d.change_effect);
            o.Write(d.situation_id);
            o.Write(d.target_grid);
            o.Write(d.use_change_effect);
        }
    }

    /// <summary>
    /// Lap rewards end with lapCount after id.
    /// </summary>
    public class ConfFortuneLuckyBoardLapRewardSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuckyBoardLapReward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.lapCount);
        }
    }

    /// <summary>
    /// The flower constants record has no id. Its layout is flag, announcement_id,
    /// flower_effect_path and mail_id in LuaWrite, Read and Write alike, apart from which string
    /// serializer method is called.
    /// </summary>
    public class ConfFortuneLuhanFlowerConstSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuhanFlowerConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.announcement_id);
            StringSerializer.LuaWrite(o, d.flower_effect_path);
            o.Write(d.mail_id);
        }

        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneLuhanFlowerConst)o);
        }

        /// <summary>
        /// A false flag returns before the string is read, so a missing record never reaches
        /// StringSerializer.
        /// </summary>
        public static ConfFortuneLuhanFlowerConst Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            var a = new ConfFortuneLuhanFlowerConst();
            a.announcement_id = o.ReadInt32();
            a.flower_effect_path = StringSerializer.Read(o);
            a.mail_id = o.ReadInt32();
            return a;
        }

        public static void Write(System.IO.BinaryWriter o, ConfFortuneLuhanFlowerConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.announcement_id);
            StringSerializer.Write(o, d.flower_effect_path);
            o.Write(d.mail_id);
        }
    }

    /// <summary>
    /// Luxury sign-in records are Lua-only and are the one place in this file that passes a value
    /// through a converter other than a cast before writing it.
    /// </summary>
    public class ConfFortuneLuxurySignInSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuxurySignIn d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfFortuneLuxurySignIn_BonusInfoSerializer.LuaWrite(o, d.bonus_infos);
            // charge_amount is not written directly: the stream receives whatever
            // Generators.ToLocalCurrency returns, and that return type decides the byte width.
            o.Write(Generators.ToLocalCurrency(d.charge_amount));
            o.Write(d.id);
            o.Write(d.level);
        }
    }

    /// <summary>
    /// Each bonus info is a bonus array followed by its weight.
    /// </summary>
    public class ConfFortuneLuxurySignIn_BonusInfoSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuxurySignIn.BonusInfo d) {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.weight);
        }
    }

    /// <summary>
    /// Monday-home records are the only ones here with a date field, and they convert it on both
    /// sides of the stream.
    /// </summary>
    public class ConfFortuneMondayHomeSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneMondayHome d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activityId);
            ArrayConfBonusSerializer.LuaWrite(o, d.award);
            // awardtime is converted with TimeUtil.DateToCTime before writing; Read takes it back
            // with ReadInt64 and CTimeToDate, so the written value must occupy eight bytes for id
            // to line up afterwards.
            o.Write(TimeUtil.DateToCTime(d.awardtime));
            o.Write(d.id);
        }

        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneMondayHome)o);
        }

        public static ConfFortuneMondayHome Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            var a = new ConfFortuneMondayHome();
            a.activityId = o.ReadInt32();
            a.award = ArrayConfBonusSerializer.Read(o);
            // Reverses the conversion in Write; the 64-bit read must match the width at which
            // DateToCTime's result was written.
            a.awardtime = TimeUtil.CTimeToDate(o.ReadInt64());
            a.id = o.ReadInt32();
            return a;
        }

        public static void Write(System.IO.BinaryWriter o, ConfFortuneMondayHome d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activityId);
            ArrayConfBonusSerializer.Write(o, d.award);
            o.Write(TimeUtil.DateToCTime(d.awardtime));
            o.Write(d.id);
        }
    }

    /// <summary>
    /// Monthly sign-in records hold an array of daily bonuses between activity_id and id.
    /// </summary>
    public class ConfFortuneMonthlySignInSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneMonthlySignIn d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfFortuneMonthlySignIn_DailyBonusSerializer.LuaWrite(o, d.daily_bonuses);
            o.Write(d.id);
        }
    }

    /// <summary>
    /// Each daily bonus is one ConfBonus, then double_need_vip_level and the is_double_bonus value.
    /// </summary>
    public class ConfFortuneMonthlySignIn_DailyBonusSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneMonthlySignIn.DailyBonus d) {
            o.Write(d != null);
            if (d == null) return;
            ConfBonusSerializer.LuaWrite(o, d.bonus);
            o.Write(d.double_need_vip_level);
            o.Write(d.is_double_bonus);
        }
    }

    /// <summary>
    /// The newbie gift constant has a single field, so a present record is just the flag followed
    /// by the bonus array.
    /// </summary>
    public class ConfFortuneNewbieGiftConstSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneNewbieGiftConst d) {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
        }
    }

    /// <summary>
    /// lottery_elapse is written last, through the serializer for arrays of SerializableTimeSpan.
    /// </summary>
    public class ConfFortuneOnlineAwardConstSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneOnlineAwardConst d) {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.LuaWrite(o, d.background);
            ConfCostSerializer.LuaWrite(o, d.cost);
            o.Write(d.count);
            o.Write(d.id);
            ArraySerializableTimeSpanSerializer.LuaWrite(o, d.lottery_elapse);
        }
    }

    /// <summary>
    /// awards holds ConfFortuneOnlineAwardWeight entries written by their array serializer, and
    /// min_level follows id.
    /// </summary>
    public class ConfFortuneOnlineAwardSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneOnlineAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfFortuneOnlineAwardWeightSerializer.LuaWrite(o, d.awards);
            o.Write(d.id);
            o.Write(d.min_level);
        }
    }

    /// <summary>
    /// One weighted entry: a bonus, then its weight.
    /// </summary>
    public class ConfFortuneOnlineAwardWeightSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneOnlineAwardWeight d) {
            o.Write(d != null);
            if (d == null) return;
            ConfBonusSerializer.LuaWrite(o, d.bonus);
            o.Write(d.weight);
        }
    }

    /// <summary>
    /// pointRequired follows id, after the bonus array.
    /// </summary>
    public class ConfFortunePromotionBoxSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortunePromotionBox d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.pointRequired);
        }
    }

    /// <summary>
    /// The promotion constants have no id or activity_id; four numeric layer fields are followed by
    /// three strings.
    /// </summary>
    public class ConfFortunePromotionConstSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortunePromotionConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.bindPointFirstLayer);
            o.Write(d.bindPointSecondLayer);
            o.Write(d.chargeToPointFirstLayer);
            o.Write(d.chargeToPointSecondLayer);
            StringSerializer.LuaWrite(o, d.emptyBox);
            StringSerializer.LuaWrite(o, d.fullBox);
            StringSerializer.LuaWrite(o, d.shareBg);
        }
    }

    /// <summary>
    /// task is a PromotionTask written last through PromotionTaskSerializer, after the description
    /// string and id.
    /// </summary>
    public class ConfFortunePromotionTaskSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortunePromotionTask d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.completeTimes);
            StringSerializer.LuaWrite(o, d.description);
            o.Write(d.id);
            PromotionTaskSerializer.LuaWrite(o, d.task);
        }
    }

    /// <summary>
    /// Question bonuses end with an array of FortuneQuestionScore entries.
    /// </summary>
    public class ConfFortuneQuestionBonusSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneQuestionBonus d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            o.Write(d.id);
            o.Write(d.level);
            ArrayFortuneQuestionScoreSerializer.LuaWrite(o, d.scores);
        }
    }

    /// <summary>
    /// Question constants mix three arrays of different element types with scalar fields, and
    /// reset_type is written as its int value.
    /// </summary>
    public class ConfFortuneQuestionConstSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneQuestionConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayBonusWeightSerializer.LuaWrite(o, d.bonusList);
            o.Write(d.dailyTimes);
            o.Write(d.id);
            ArrayFortuneQuestionClassSerializer.LuaWrite(o, d.questionClasses);
            o.Write(d.randomWeight);
            o.Write((int)d.reset_type);
            ArrayConfBonusSerializer.LuaWrite(o, d.showBonuses);
            o.Write(d.stayTime);
        }
    }

    /// <summary>
    /// questionType is cast to int and written last, after the question text and picture strings.
    /// </summary>
    public class ConfFortuneQuestionSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneQuestion d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayFortuneQuestionAnswerSerializer.LuaWrite(o, d.answers);
            o.Write(d.classification);
            o.Write(d.id);
            o.Write(d.level);
            StringSerializer.LuaWrite(o, d.question);
            StringSerializer.LuaWrite(o, d.questionPic);
            o.Write((int)d.questionType);
        }
    }

    /// <summary>
    /// The questionnaire serializer has Read and Write but no LuaWrite, so its records are produced
    /// and consumed only through the static methods or the IConfigSerializer members.
    /// </summary>
    public class ConfFortuneQuestionnaireSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneQuestionnaire)o);
        }

        /// <summary>
        /// The URL string comes first, before activity_id and id, in both Read and Write.
        /// </summary>
        public static ConfFortuneQuestionnaire Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            var a = new ConfFortuneQuestionnaire();
            a.URL = StringSerializer.Read(o);
            a.activity_id = o.ReadInt32();
            a.id = o.ReadInt32();
            return a;
        }

        public static void Write(System.IO.BinaryWriter o, ConfFortuneQuestionnaire d) {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.URL);
            o.Write(d.activity_id);
            o.Write(d.id);
        }
    }

    /// <summary>
    /// Ranking list awards embed one interval record, written through
    /// ConfFortuneRankingListIntervalSerializer below, followed by mailId and the enum type.
    /// </summary>
    public class ConfFortuneRankingListAwardSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneRankingListAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            o.Write(d.id);
            ConfFortuneRankingListIntervalSerializer.LuaWrite(o, d.interval);
            o.Write(d.mailId);
            // type is written as its int value, four bytes.
            o.Write((int)d.type);
        }
    }

    /// <summary>
    /// An interval is a bonus array followed by threshould, written as it stands.
    /// </summary>
    public class ConfFortuneRankingListIntervalSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneRankingListInterval d) {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.threshould);
        }
    }
}
