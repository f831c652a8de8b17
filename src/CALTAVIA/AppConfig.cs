/*
 * Holds the program's configuration as public static fields, each created when the class is first
 * used, so readers find an object in every field except path_context. Fields marked FFData make up
 * the serializable configuration data, while path, editor_debug and validation are plain statics;
 * editor_debug is the shared ConfEditorDebug singleton. Other code reads these fields directly, as
 * ValidateUtils does with boot.atlas_split_names and path.AtlasInfoFilePath.
 */
namespace CALTAVIA{
	public class AppConfig {

        /// <summary>
        /// Starts null; ValidateUtils.BuildAllAtlasInfos reads its locale, so it must be assigned
        /// before atlas data is built.
        /// </summary>
        public static ConfPathContext path_context = null;
        public static ConfPath path = new ConfPath ();
        public static ConfEditorDebug editor_debug = ConfEditorDebug.GetInstance ();
		public static ConfValidation validation = new ConfValidation ();
		
		/////////////////////////////////////
        // FF Data Format
        // FF数据格式 - 可序列化的配置数据

        [FFData]
		public static ConfDebug      debug = new ConfDebug();
		[FFData]
		public static ConfUpdateUrl  update_url = new ConfUpdateUrl();
		[FFData]
		public static ConfBoot       boot = new ConfBoot();
		[FFData]
		public static ConfBootUi	 bootui = new ConfBootUi();
		[FFData]
		public static ConfLocale     locale = new ConfLocale();
		[FFData]
		public static ConfServerListParam     serverlistparam = new ConfServerListParam();
		
		[FFData]
        public static ConfAnnouncementPath   announcementpath = new ConfAnnouncementPath();
		[FFData]
        
		public static ConfAnnouncementData   announcementData = new ConfAnnouncementData();
		[FFData]
        
		public static ConfPatchdownload   patchdownload = new ConfPatchdownload();
		
		[FFData]
		public static ConfUIPanelOffset   ui_panel_offset = new ConfUIPanelOffset();
		
		[FFData]
        [LuaConf(false)]
        public static ConfFunctionSwitchConst functionswitchconst = new ConfFunctionSwitchConst();
	}
}
