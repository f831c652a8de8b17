/*
 * Holds feature tables as plain data: a ConfFeature row carries a debug name, an optional sex tag,
 * a cover_fashion flag and an array of FeatureBag entries. Each bag can point at a career, a
 * character view and a list of models, and it maps integer action keys to voice bundle names or
 * action names through VoiceCeil and ActionCeil pairs.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// Feature可选择资源包
    /// </summary>    
    [Serializable]
    public class FeatureBag
    {
        // 注意：只适用于角色的Feature
        [Optional]
        public int targetId; // 角色的Career Id

        // 注意：只适用于NPC的Feature
        [Optional]
        [RefID(dict = typeof(ConfCharacterView))]
        public int viewId; // uiview Id、对象的Model资源包ID

        [Optional]
        [RefID(dict = typeof(ConfModel))]
        public int[] modelIds; // model list，如果有view id，则替换其中main_id为modelIds[0]

        [Optional]
        public VoiceCeil[] voices; // 动作到音效的对应关系

        [Optional]
        public ActionCeil[] actions; // 动画替换
    }

    [Serializable]
    public class VoiceCeil
    {
        public int key; // Action
        public string value; // 语音资源包
    }

    [Serializable]
    public class ActionCeil
    {
        public int key; // Action
        public string value; // 动作名称
    }

    /// <summary>
    /// Feature表，为NPC和GADGET提供资源包选择表
    /// </summary>
    [Serializable]
    public class ConfFeature
        : Metadata.Template
    {
        [Optional]
        public string name; // 调试描述
        /// <summary>
        /// Unlike the other fields of this row, features carries no [Optional] mark.
        /// </summary>
        public FeatureBag[] features;

        // 注意：只适用于角色的Feature
        [Optional]
        public string sex; // 对白里这个名字里代表性别，目前支持：male，female

        // 注意当前只有角色的Feature生效，NPC与Gadget的Feature不生效
        public bool cover_fashion = false; // 是否覆盖时装
    }
}
