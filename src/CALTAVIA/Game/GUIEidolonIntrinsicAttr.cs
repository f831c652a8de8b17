/*
 * Shows one intrinsic attribute as a name and value pair, with the value tinted in a colour the
 * caller supplies.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonIntrinsicAttr : GUIView
    {
        [SerializeField]
        UILabel labelName;
        [SerializeField]
        UILabel labelValue;

        public void Setup(ConfCommonAttrSetPack attrSetPack, Color c)
        {
            labelName.SetTextEx(attrSetPack.AttrSetName);
            labelValue.SetTextEx(attrSetPack.AttrSetValue);
            labelValue.SetColorEx(c);
        }

        /// <summary>
        /// Blanks both labels but leaves the colour and the active state as they were.
        /// </summary>
        public void Clear()
        {
            labelName.SetTextEx(string.Empty);
            labelValue.SetTextEx(string.Empty);
        }
    }
}
