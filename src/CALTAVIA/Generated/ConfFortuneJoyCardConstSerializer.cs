/*
 * Writes the joy-card constants for Lua: a presence flag, then hard_freeshuffle_count,
 * hardranking_threashold, normal_freeshuffle_count, and finally preview_anim_interval and
 * preview_anim_pause.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneJoyCardConstSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneJoyCardConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.hard_freeshuffle_count);
            o.Write(d.hardranking_threashold);
            o.Write(d.normal_freeshuffle_count);
            o.Write(d.preview_anim_interval);
            o.Write(d.preview_anim_pause);
        }
    }
}
