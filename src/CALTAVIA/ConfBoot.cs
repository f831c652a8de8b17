/*
 * Holds boot settings, with their defaults given as field initialisers. They cover district and
 * locale choice, config format and log level, switches that skip loading classes of assets, and
 * object-pool cleanup timing for normal and low-memory states. They also define per-platform
 * quality tiers by minimum screen height, DPI and a pad DPI rate. ValidateUtils reads
 * atlas_split_names from here to decide which bundle names count as split atlases.
 */
using CALTAVIA;


namespace CALTAVIA{
	public class ConfBoot
	{
		public string district;

		public string locale;

		public string[] all_locales;

		public string[] protocol_whitelist;

		public FFDataFormat configFormat = FFDataFormat.DATA_FORMAT_XML;

        public LogLevel log_level = LogLevel.Profile;

        public bool send_crash_log = true;

        public bool config_use_filestream = true;

        public bool cache_common_ui = true;

        public string[] direct_bundle_patterns = {

            "assets/main/ui",
            "assets/main/character",
            "assets/main/location"
        };

        /// <summary>
        /// 启动时安卓内存的限制，若可用内存小于这个值则进入低内存设置模式
        /// </summary>
        public int android_launch_memory_warning = 400;
        /// <summary>
        /// Works with android_launch_memory_warning above: the check is on by default and the
        /// threshold is 400.
        /// </summary>
        public bool android_launch_check_memory = true;

        /// <summary>
        /// 阶段资源预加载开关（如主城资源 / 战场资源）
        /// </summary>
        public bool cache_stage_asset = true;

        /// <summary>
        /// 资源平滑加载调试
        /// </summary>
        public bool debug_smooth_load = false;
        public bool debug_smooth_load_list_assets = false;

        /// <summary>
        /// 启用资源加载的 profile 输出
        /// </summary>
        public bool debug_load = false;

        /// <summary>
        /// 不启用声音引擎
        /// </summary>
        public bool dont_use_audio_engine = false;

        /// <summary>
        /// 不加载 GlobalUnitCache 里的贴图
        /// </summary>
        public bool dont_load_gfx_global_texture = true;

        /// <summary>
        /// 不加载 GFXUnitCache + UITexture 里相关贴图
        /// 包括角色头像，Activity
        /// </summary>
        public bool dont_load_gfx = true;

        /// <summary>
        /// 不加载 Atlas 及在 Atlas 之外的 UI 贴图资源
        /// </summary>
        public bool dont_load_atlas = true;

        /// <summary>
        /// 不加载 UITexture
        /// 主要是各种对话场景中的背景图
        /// </summary>
        public bool dont_load_uitexture = true;

        /// <summary>
        /// 不加载 story animation 资源
        /// </summary>
        public bool dont_load_story_animation = true;

        /// <summary>
        /// The dont_load_* flags are split by default: texture, atlas, model, character and clip
        /// classes are skipped, while hero, npc, scene, host and others are loaded.
        /// </summary>
        public bool dont_load_scene_texture = true;

        public bool dont_load_scene_atlas_model = true;

        public bool dont_load_character = true;

        public bool dont_load_anim_clip = true;

        public bool debug_load_character = false;

        public bool dont_load_hero = false;

        public bool dont_load_npc = false;

        public bool dont_load_scene = false;

        public bool dont_load_host = false;

        public bool dont_load_others = false;

        public bool use_lod = true;

        public bool use_second_camera = true;

        /// <summary>
        /// Pool caching is disabled on iOS and kept on Android by default.
        /// </summary>
        public bool dont_cache_object_in_pool_ios = true;

        public bool dont_cache_object_in_pool_android = false;

        /// <summary>
        /// iOS 内存不足时的对象池清理间隔时间
        /// </summary>
        public float pool_clean_time_low_memory = 10.0f;
        /// <summary>
        /// Low-memory counterparts of the settings below. A cleanup interval of 10 instead of 200
        /// clears pools 20 times as often, and by default preload and temporary pools are cleaned
        /// only in this state.
        /// </summary>
        public bool clean_preload_pool_low_memory = true;
        public bool clean_when_create_temp_pool_low_memory = true;

        /// <summary>
        /// iOS 不清理  其他平台 清理
        /// </summary>
        public float pool_clean_time = 200.0f;
        public bool clean_preload_pool = false;
        public bool clean_when_create_temp_pool = false;

        /// <summary>
        /// Boss 支援重型武器模型的表现
        /// </summary>
        public bool enable_superweapon_model = true;

        /// <summary>
        /// A separate Android minimum height of 520, below the 768 used for the low tier.
        /// </summary>
        public float android_1g_min_height = 520f;

        /// <summary>
        /// 表现等级：低
        /// </summary>
        public float android_low_quality_min_height = 768f;
        /// <summary>
        /// The low and medium tiers share 768 on Android, so only the high tier needs a larger
        /// height, 840.
        /// </summary>
        public float android_med_quality_min_height = 768f;    //768
        public float android_high_quality_min_height = 840f;   //840

        /// 表现等级：低跟高
        public float android_low_quality_dpi = 220f;
        public float android_med_quality_dpi = 280f;
        public float android_high_quality_dpi = 300f;

        /// <summary>
        /// One pad rate per tier, paired with the DPI values above; Android keeps the low tier at
        /// 1.0.
        /// </summary>
        public float android_low_quality_pad_dpi_rate = 1.0f;
        public float android_med_quality_pad_dpi_rate = 0.8f;
        public float android_high_quality_pad_dpi_rate = 0.8f;

        /// <summary>
        /// 表现等级：低
        /// </summary>
        public float ios_low_quality_min_height = 768f;

        /// <summary>
        /// 表现等级：高
        /// </summary>
        public float ios_med_quality_min_height = 840f;
        public float ios_high_quality_min_height = 840f;

        /// 表现等级：低跟高
        public float ios_low_quality_dpi = 220f;
        public float ios_med_quality_dpi = 280f;
        public float ios_high_quality_dpi = 300f;

        /// <summary>
        /// iOS pad rates rise with the tier: 0.5, 0.7, then 0.8.
        /// </summary>
        public float ios_low_quality_pad_dpi_rate = 0.5f;
        public float ios_med_quality_pad_dpi_rate = 0.7f;
        public float ios_high_quality_pad_dpi_rate = 0.8f;

        /// <summary>
        /// ValidateUtils.AtlasSplitMan compares bundle names with these entries by ordinal
        /// equality, so case and full spelling must match.
        /// </summary>
        public string[] atlas_split_names = {
            "atlas_icon_gem", "atlas_icon_item", "atlas_icon_hero", "atlas_icon_skill"
        };
	}
}
