/*
 * Fills a fixed array of attribute rows from paired current and next set packs. Valid pairs go
 * into the first rows and the remaining rows are cleared.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonAttrPack : GUIView
    {
        [SerializeField]
        GUIEidolonAttr[] attrs;

        public GUIEidolonAttr[] Attrs { get { return attrs; } }

        public void Setup(ConfCommonAttrSetPack[] currentPacks, ConfCommonAttrSetPack[] nextPacks)
        {
            int currentAttrPackCount = currentPacks == null ? 0 : currentPacks.Length;
            int nextAttrPackCount = nextPacks == null ? 0 : nextPacks.Length;
            int guiAttrCount = attrs == null ? 0 : attrs.Length;
            // Only as many pairs as the shorter array holds are considered; a null array counts as
            // empty.
            int size = currentAttrPackCount <= nextAttrPackCount ? currentAttrPackCount : nextAttrPackCount;

            // guiIndex advances only when a row is filled, so skipped pairs leave no gaps. For
            // example, if pairs 0 and 2 are valid and pair 1 has mismatched ids, rows 0 and 1 are
            // filled.
            int guiIndex = 0;
            ConfCommonAttrSetPack currentAttr = null, nextAttr = null;
            GUIEidolonAttr guiAttr = null;
            for (int i = 0; i < size; ++i)
            {
                // guiIndex never exceeds i, so stopping once i reaches the row count also keeps
                // attrs[guiIndex] in range.
                if (i >= guiAttrCount)
                    break;
                currentAttr = currentPacks[i];
                nextAttr = nextPacks[i];
                if (currentAttr == null || nextAttr == null)
                    continue;
                if (currentAttr.attrset_id != nextAttr.attrset_id) // 两个pack不对应(一般发生在英灵满级情况下)
                    continue;
                guiAttr = attrs[guiIndex];
                if (guiAttr == null)
                    continue;
                guiAttr.Setup(
                    currentAttr.attrset_id,
                    currentAttr.attrset_count,
                    nextAttr.attrset_count);
                ++guiIndex;
            }
            // Clears every row not filled in this pass, so rows left over from a previous eidolon
            // are emptied.
            while (guiIndex < guiAttrCount)
            {
                guiAttr = attrs[guiIndex];
                if (guiAttr != null)
                {
                    guiAttr.Clear();
                }
                ++guiIndex;
            }
        }

        public void Clear()
        {
            if (attrs == null)
                return;
            for (int i = 0; i < attrs.Length; ++i)
            {
                var attr = attrs[i];
                if (attr == null)
                    continue;
                attr.Clear();
            }
        }
    }
}
