/*
 * Groups battle tuning parameters by game mode under ConfFightSettingConst, which is read from XML
 * as fightsettingconst. All three modes use the camera settings. Faction battle adds the full
 * fight settings, crystal explore carries only the eidolon skill switch and damage factor inline,
 * and the tower uses camera settings alone.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 战斗参数
    /// </summary>
    [Serializable]public class FightSettingParams
    {
        public bool cast_eidolon_skill;                 // 是否使用圣灵技
        public float eidolon_damage_factor;             // 圣灵技伤害系数
        public float beatBackFactor;                    // 击退值系数
        public bool enablePVPDamageFactor;              // 是否启用PVP伤害系数
        public ConfRealFightAttributeBuff[] attributeBuff;  // 额外属性 Buff Debuff
    }

    /// <summary>
    /// 视角插排相关
    /// </summary>
    [Serializable]public class CameraSettingParams
    {
        public Metadata.CameraMetadata[] cameraPoses;   // 视角插排
        public float cameraFollowSmoothTime;            // 平滑度
        public float fovChangeSpeed;                    // fov调整速度
    }  

    /// <summary>
    /// 水晶探索战斗参数
    /// </summary>
    [Serializable]public class CrystalExploreSettingParams
    {
        public CameraSettingParams camera;
        
        public bool cast_eidolon_skill;                 // 是否使用圣灵技
        public float eidolon_damage_factor;             // 圣灵技伤害系数
    }

    /// <summary>
    /// 军团战（势力战）参数
    /// </summary>
    [Serializable]public class FactionBattleSettingParams
    {
        public CameraSettingParams camera;
        public FightSettingParams fight;
    }

    /// <summary>
    /// 爬塔参数
    /// </summary>
    [Serializable]public class TowerettingParams
    {
        public CameraSettingParams camera;
    }

    [Serializable]
    [XmlType(TypeName = "fightsettingconst")]
    public class ConfFightSettingConst
    {
        /// <summary>
        /// XmlSerializer takes the field name as the element name, so the XML must spell it
        /// crystalExport.
        /// </summary>
        public CrystalExploreSettingParams crystalExport;   // 水晶探索
        public FactionBattleSettingParams factionBattle;    // 势力战战斗参数
        public TowerettingParams tower;                     // 爬塔
    }
}
