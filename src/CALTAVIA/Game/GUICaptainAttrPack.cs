/*
 * Fills a fixed set of attribute rows from matching pairs of current and next attribute packs, and
 * clears the rows left over.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainAttrPack : GUIView
    {
        public GUICaptainAttr[] attrs;

        /// <summary>
        /// Pairs are taken by position, up to the shorter array and the number of rows; a pair is
        /// passed over when either side is null or the ids differ. Filled rows are packed from the
        /// first. With three pairs, four rows and a mismatched middle pair, rows 0 and 1 get pairs
        /// 0 and 2, and rows 2 and 3 are cleared.
        /// </summary>
        public void Setup(ConfCommonAttrSetPack[] currentPacks, ConfCommonAttrSetPack[] nextPacks)
        {
            int currentPackCount = currentPacks == null ? 0 : currentPacks.Length;
            int nextPackCount = nextPacks == null ? 0 : nextPacks.Length;
            int attrCount = attrs == null ? 0 : attrs.Length;

            int packCount = currentPackCount <= nextPackCount ? currentPackCount : nextPackCount;
            int attrIdx = 0;
            ConfCommonAttrSetPack current;
            ConfCommonAttrSetPack next;

            for (int i = 0; i < packCount; ++i)
            {
                if (i >= attrCount)
                    break;

                current = currentPacks[i];
                next = nextPacks[i];
                if(current == null || next == null || current.attrset_id != next.attrset_id)
                    continue;

                GUICaptainAttr attr = attrs[attrIdx];
                if(attr == null)
                    continue;
                attr.Setup(current.attrset_id, (int) current.attrset_count, (int) next.attrset_count);
                ++attrIdx;
            }

            // Rows after the last filled one are cleared so values from an earlier Setup do not
            // remain.
            for (; attrIdx < attrCount; ++attrIdx)
            {
                GUICaptainAttr attr = attrs[attrIdx];
                if (attr != null)
                    attr.Clear();
            }
        }

        public void Clear()
        {
            if (attrs == null)
                return;
            for (int i = 0; i < attrs.Length; ++i)
            {
                GUICaptainAttr attr = attrs[i];
                if (attr == null)
                    continue;
                attr.Clear();
            }
        }
    }
}
