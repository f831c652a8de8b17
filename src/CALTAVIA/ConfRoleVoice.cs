/*
 * Groups voice packs by career. The row id is a ConfRoleCareer reference, and each pack lists its
 * voice events, panel background and decorations.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("rolevoice")]
    public class ConfRoleVoice
    {
        [RefID(dict = typeof(ConfRoleCareer))]
        public int id; // 角色职业ID

        public ConfRoleVoiceBag[] voice_bags;
    }

    [Serializable]
    [XmlType("rolevoicebag")]
    public class ConfRoleVoiceBag
    {
        public string name; // 语言包名字

        public string desc; // 语言包描述

        public string[] events; // 要播放的语音事件

        public string panel_bg; // 面板背景

        public string[] panel_dec; // 面板修饰
    }
}
