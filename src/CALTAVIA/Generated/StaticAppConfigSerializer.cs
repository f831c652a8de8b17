/*
 * Saves and loads the static application settings held in AppConfig's fields rather than in an
 * object passed in. Write sends the eleven AppConfig fields through their own serializers in a
 * fixed order, and Read assigns them back in that order, overwriting the current values. Fields
 * describes the same eleven entries in the same order, each in Const mode keyed by id. The
 * object-based IConfigSerializer methods both throw.
 */
namespace CALTAVIA.Generated{
using System;

using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;

public class StaticAppConfigSerializer: IConfigSerializer
{
	/// <summary>
	/// Each entry pairs a setting name with its config type, Const mode and the key field "id".
	/// Entries appear in the same order that Write and Read process the settings.
	/// </summary>
	static readonly ConfigFieldInfo[] fields=new ConfigFieldInfo[]{
		new ConfigFieldInfo("announcementData", typeof(ConfAnnouncementData), ConfigFieldInfo.Mode.Const, null, "id", false, false, false),
		new ConfigFieldInfo("announcementpath", typeof(ConfAnnouncementPath), ConfigFieldInfo.Mode.Const, null, "id", false, false, false),
		new ConfigFieldInfo("boot", typeof(ConfBoot), ConfigFieldInfo.Mode.Const, null, "id", false, false, false),
		new ConfigFieldInfo("bootui", typeof(ConfBootUi), ConfigFieldInfo.Mode.Const, null, "id", false, false, false),
		new ConfigFieldInfo("debug", typeof(ConfDebug), ConfigFieldInfo.Mode.Const, null, "id", false, false, false),
		new ConfigFieldInfo("functionswitchconst", typeof(ConfFunctionSwitchConst), ConfigFieldInfo.Mode.Const, null, "id", false, false, false),
		new ConfigFieldInfo("locale", typeof(ConfLocale), ConfigFieldInfo.Mode.Const, null, "id", false, false, false),
		new ConfigFieldInfo("patchdownload", typeof(ConfPatchdownload), ConfigFieldInfo.Mode.Const, null, "id", false, false, false),
		new ConfigFieldInfo("serverlistparam", typeof(ConfServerListParam), ConfigFieldInfo.Mode.Const, null, "id", false, false, false),
		new ConfigFieldInfo("ui_panel_offset", typeof(ConfUIPanelOffset), ConfigFieldInfo.Mode.Const, null, "id", false, false, false),
		new ConfigFieldInfo("update_url", typeof(ConfUpdateUrl), ConfigFieldInfo.Mode.Const, null, "id", false, false, false)
	};
	public ConfigFieldInfo[] Fields{get{
		return fields;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		// Always throws NotSupportedException. Callers must use the static Read and Write, which
		// take no config object.
		throw new System.NotSupportedException();
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		throw new System.NotSupportedException();
	}
	

	/// <summary>
	/// Reads the AppConfig fields at call time, so they must be filled before calling. A null field
	/// is passed to its serializer as it stands.
	/// </summary>
	public static void Write(BinaryWriter o){
		ConfAnnouncementDataSerializer.Write(o, AppConfig.announcementData);
		ConfAnnouncementPathSerializer.Write(o, AppConfig.announcementpath);
		ConfBootSerializer.Write(o, AppConfig.boot);
		ConfBootUiSerializer.Write(o, AppConfig.bootui);
		ConfDebugSerializer.Write(o, AppConfig.debug);
		ConfFunctionSwitchConstSerializer.Write(o, AppConfig.functionswitchconst);
		ConfLocaleSerializer.Write(o, AppConfig.locale);
		ConfPatchdownloadSerializer.Write(o, AppConfig.patchdownload);
		ConfServerListParamSerializer.Write(o, AppConfig.serverlistparam);
		ConfUIPanelOffsetSerializer.Write(o, AppConfig.ui_panel_offset);
		ConfUpdateUrlSerializer.Write(o, AppConfig.update_url);
	}
	/// <summary>
	/// Replaces the AppConfig fields one at a time. If any serializer throws, the earlier fields
	/// already hold new values while the later ones keep their old ones.
	/// </summary>
	public static void Read(BinaryReader o){
		AppConfig.announcementData = ConfAnnouncementDataSerializer.Read(o);
		AppConfig.announcementpath = ConfAnnouncementPathSerializer.Read(o);
		AppConfig.boot = ConfBootSerializer.Read(o);
		AppConfig.bootui = ConfBootUiSerializer.Read(o);
		AppConfig.debug = ConfDebugSerializer.Read(o);
		AppConfig.functionswitchconst = ConfFunctionSwitchConstSerializer.Read(o);
		AppConfig.locale = ConfLocaleSerializer.Read(o);
		AppConfig.patchdownload = ConfPatchdownloadSerializer.Read(o);
		AppConfig.serverlistparam = ConfServerListParamSerializer.Read(o);
		AppConfig.ui_panel_offset = ConfUIPanelOffsetSerializer.Read(o);
		AppConfig.update_url = ConfUpdateUrlSerializer.Read(o);
	}

}

}
