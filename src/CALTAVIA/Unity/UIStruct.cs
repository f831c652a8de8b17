/*
 * Serializable containers: UISerilaizeItem holds one keyed value in typed slots, and
 * GUITransViewData groups such items under a view type name.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
    [Serializable]
    public class UISerilaizeItem
    {
        public string key;//唯一key
        public string typeName;//类型名
        public GameObject objData;
        public float singleData;
        public int intData;
        public string strData;
        public GameObject[] objArrayData;
    }

    [Serializable]
    public class GUITransViewData
    {
        public string viewTypeName;
        public UISerilaizeItem[] items;
    }
}
