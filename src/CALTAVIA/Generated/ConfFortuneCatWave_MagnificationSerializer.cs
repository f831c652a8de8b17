/*
 * Writes one magnification entry of a cat wave for Lua: a presence flag, then magnification and
 * weight; a null entry writes only false.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneCatWave_MagnificationSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneCatWave.Magnification d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.magnification);
            o.Write(d.weight);
        }
    }
}
