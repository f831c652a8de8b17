/*
 * Fills a fixed row of attribute describers from config attribute packs and tints them by whether
 * the creature is unlocked. Setup pairs packs with describers by position and clears every
 * describer left without a pack; Clear empties all of them.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEidolonIntrinsicAttrGroup : GUIView
    {
        [SerializeField]
        Color colorSummoned;

        [SerializeField]
        Color colorNotYetSummoned;

        [SerializeField]
        GUIEidolonIntrinsicAttr[] attributeDescribers;

        public void Setup( bool unlocked, ConfCommonAttrSetPack[] attrSetPacks )
        {
            Color c = unlocked ? colorSummoned : colorNotYetSummoned;
            
            int attrCount = attrSetPacks == null ? 0 : attrSetPacks.Length;

            int maxAttrIconInGUI = attributeDescribers == null ? 0 : attributeDescribers.Length;

            // Only the smaller count is filled. With 5 packs and 3 describers, 3 are filled and 2
            // packs are ignored; with 2 packs and 4 describers, 2 are filled.
            int attrIconShow = attrCount < maxAttrIconInGUI ? attrCount : maxAttrIconInGUI;

            ConfCommonAttrSetPack data = null;
            GUIEidolonIntrinsicAttr attrDesc = null;

            // Declared outside the loop so the clearing loop below resumes where the filling loop
            // stopped.
            int i = 0;

            for (i = 0; i < attrIconShow; ++i)
            {
                data = attrSetPacks[i];
                attrDesc = attributeDescribers[i];

                // An empty slot in the describer array is skipped, not treated as the end.
                if (attrDesc == null)
                    continue;

                // A null pack clears its describer and is not handed to Setup.
                if (data == null)
                {
                    attrDesc.Clear();
                    continue;
                }

                attrDesc.Setup( data, c );
            }

            // clear remains
            for (; i < maxAttrIconInGUI; ++i)
            {
                attrDesc = attributeDescribers[i];
                if (attrDesc == null)
                    continue;

                attrDesc.Clear();
            }
        }

        public void Clear()
        {
            GUIEidolonIntrinsicAttr desc = null;
            int count = attributeDescribers != null ? attributeDescribers.Length : 0;
            for (int i = 0; i < count; ++i)
            {
                desc = attributeDescribers[i];
                if (desc == null)
                    continue;

                desc.Clear();
            }
        } 
    
    }
}
