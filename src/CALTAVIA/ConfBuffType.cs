/*
 * Buff type record keyed by id, with an optional array of Overlie entries, each holding a count,
 * effect asset paths and an attach bone.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("bufftype")]
    public 
        class ConfBuffType
    {
        [ID]
        public int id;
        [Optional]
        public Overlie[] overlies;

    }
    [Serializable]
    [XmlType("overlie")]
    public class Overlie
    {
        public int count;
        [Bundle]
        public string[] gfx_path;
        public string gfx_attach_bone;

        /// <summary>
        /// Picks a trimmed path by index. A bad index falls back to the first path, and an empty or
        /// null array gives an empty string.
        /// </summary>
        public string GetGfxPath(int index)
        {
            if (gfx_path == null || gfx_path.Length == 0)
            {
                return "";
            }
            else if ((index < 0) || !(index < gfx_path.Length))
            {
                return gfx_path[0].Trim();
            }
            return gfx_path[index].Trim();
        }


    }
}
