/*
 * Writes the festival happy constants for Lua after a presence flag: animTime, three box sprite
 * names, distance_per_scroll, two more sprite names, id, the sliderScales float array and
 * visible_box_count. The strings and the array go through their own serializers.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneFestivalHappyConstSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneFestivalHappyConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.animTime);
            StringSerializer.LuaWrite(o, d.boxAvailableSprite);
            StringSerializer.LuaWrite(o, d.boxNormalSprite);
            StringSerializer.LuaWrite(o, d.boxTakenSprite);
            o.Write(d.distance_per_scroll);
            StringSerializer.LuaWrite(o, d.gainAwardSprite);
            StringSerializer.LuaWrite(o, d.goToTargetSprite);
            o.Write(d.id);
            ArraySingleSerializer.LuaWrite(o, d.sliderScales);
            o.Write(d.visible_box_count);
        }
    }
}
