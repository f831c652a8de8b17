/*
 * Holds device-wide settings kept in the global save folder rather than per role: audio, graphics,
 * patch download, custom server, login history and the charge info object. A hook that runs before
 * binary deserialization presets several fields. Fields present in the stream then overwrite those
 * presets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CALTAVIA
{
    [System.Serializable]
    public class DataSaveGlobal
    {
        public int customChannel = 0;
        public int customserverport = 0;
        public bool useCustom = false;
        public bool useFakeId = false;
        public bool play_music = true;
        public bool useCustomIp = false;
        public bool forceUseWWW = false;
        public bool play_vibrate = true;
        public bool skill_gfx_off = false;
        public bool DEBUG_PrintLog = false;
        public bool qualitySettingOn = false;        
        public bool play_voice_sound = true;
        public bool play_sound_effect = true;
        public bool firstCGMoviePlayed = false;
        public bool play_cut_animation = true;
        public bool loadResidentBundles = true;
        public bool set_play_cut_animation_on = false;
        public int patch_download_status = 0;
        public bool patch_download_only_wifi = true;
        public bool guienter_allowextradownload = true;
        public string locale = "";
        public string customUid = "";
        public string fakeIdentity = "";
        public string voiceLanguage = "";
        public string customserverip = "";
        public ConfServer serverWeDeleted;
        public DeviceQuality deviceQualitySetting = DeviceQuality.High;
        public List<DataSaveTutorial> tutorial_history;
        public string lastLoginRoleName = string.Empty;
        public int auto_update_mode = 0;
        public bool override_auto_update_setting = false;
        public GlobalSettingType globalSetting;
        public int serverListMode = 0;
        public int serverIdWeDeleted = 0;
        public int voiceLanguageId = 0;
        public List<KeyValuePair<int, int>> loginedServersId = new List<KeyValuePair<int, int>>();
        public DataSaveFakeCharge fakechargeinfo = new DataSaveFakeCharge();

        public List<DataSaveLastServer> loginedServers = new List<DataSaveLastServer>();
        /// <summary>
        /// 保存通用热更新信息
        /// </summary>
        public Dictionary<string, DataSavePatchInfo> patch_package_info = new Dictionary<string, DataSavePatchInfo>();

        /// <summary>
        /// Runs before the stored values are read, because binary deserialization skips field
        /// initializers. A new DataSaveFakeCharge is created here with preset order fields; any
        /// fakechargeinfo stored in the stream replaces it, and fields the stream lacks keep the
        /// presets.
        /// </summary>
        [OnDeserializing]
        void SetDefaultValue(StreamingContext context)
        {
            fakechargeinfo = new DataSaveFakeCharge();
            voiceLanguage = "";
            fakechargeinfo.payStatus = "1";
            fakechargeinfo.appOrder = "0_3";
            fakechargeinfo.appId = "YOUR_APP_ID";
            fakechargeinfo.amount = "4500";
            fakechargeinfo.serverId = "10006";
            fakechargeinfo.sign = "YOUR_SIGN";
            customserverip = "10.12.7.36";
            fakechargeinfo.baseUrl = "10.12.7.36:29050";
            useCustomIp = false;
            play_vibrate = true;
            guienter_allowextradownload = true;
            customserverport = 29007;
            serverListMode = 0;
        }

        public bool performanceSettingInited = false;

        public int antiAliasing = 0;
        public int postProcessorQuality = 2;
        public bool showFPS = false;
        public int maxFPSValue = 30;
        public int particleSystemQuality = 2;
        public int mainCityPlayerCount = 0;
        public bool onlyShowTitle = false;
        public int resolution = 0;
        public int shadowQuality = 0;
    }

    /// <summary>
    /// One entry per role the player logged into, holding the server plus the role's career, look
    /// ids and level.
    /// </summary>
    [System.Serializable]
    public class DataSaveLastServer
    {
        public ConfServer loginedServer;
        public int carreerId;
        public long roleID;
        public int faceID;
        public int hairID;
        public int hairColorID;
        public int level;

        public DataSaveLastServer(ConfServer server, int careerid, long roleID, int faceID, int hairID, int hairColorID, int level)
        {
            loginedServer = server;
            carreerId = careerid;
            this.roleID = roleID;
            this.faceID = faceID;
            this.hairID = hairID;
            this.hairColorID = hairColorID;
            this.level = level;
        }
    }
}
