/*
 * Writes the draw-hero constants for Lua after a presence flag. The stream mixes scalar fields
 * with single and array cost records, word-bonus entries and an integer array of word ids. Any
 * reader of this stream has to take the fields in exactly this order, so a new field must be
 * placed identically on both sides.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneDrawHeroConstSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneDrawHeroConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            o.Write(d.anim_id);
            o.Write(d.elite_mail_id);
            o.Write(d.elite_scores);
            o.Write(d.freeDrawCountPerDay);
            o.Write(d.id);
            o.Write(d.messageCount);
            o.Write(d.normal_mail_id);
            ConfCostSerializer.LuaWrite(o, d.oneDrawCost);
            ArrayConfCostSerializer.LuaWrite(o, d.resetCosts);
            ConfCostSerializer.LuaWrite(o, d.tenDrawCost);
            ArrayConfFortuneDrawHeroConst_WordActiveBonusSerializer.LuaWrite(o, d.wordActiveBonuses);
            o.Write(d.wordExpMax);
            ArrayInt32Serializer.LuaWrite(o, d.wordIds);
        }
    }
}
