/*
 * Fills a set of static config fields from XML files under the streaming assets config folder.
 * LoadInternalConfig takes the fields that TypeUtil.GetTagedFields returns for FFData, reads
 * config/<field name>.xml for each one, converts the bytes to the field's type with
 * XMLUtil.ReadFromBinary, and assigns the result. A file that cannot be opened leaves its field
 * unchanged. Inited is set afterwards whether or not any file loaded, and the summary log reads
 * packagesettings, adding the bundle identifier only when bundleid was loaded.
 */
using System.IO;
using UnityEngine;

namespace CALTAVIA
{
	public class InternalConfig
	{
		//FFData加载到的相关内容
        [FFData] public static ConfDeviceSettings devicesettings;
        [FFData] public static ConfPackageSettings packagesettings;
		[FFData] public static ConfUpdateSetting update_setting;
		[FFData] public static ConfBundleID bundleid;
		[FFData] public static ConfSDKVersion local_sdk_version;

		//整个FFData加载完成
		public static bool Inited
		{
			get;
			private set;
		}

		private static string GetInternalConfigPath(string name)
		{
			var dir = PlatformInfo.streamingAssetsPath;
			var path = Path.Combine(dir, string.Format("config/{0}.xml", name));

			return path;
		}

		private static byte[] GetInternalConfigData(string name)
		{
			var path = GetInternalConfigPath(name);

			using (var reader = FileUtils.OpenRead(path))
			{
                // When OpenRead yields null, this returns null so that the caller skips the field.
                if (reader == null)
                    return null;
                var data = new byte[reader.Length];
				reader.Read(data, 0, data.Length);
                return data;
			}
		}

		public static void LoadInternalConfig()
		{
			var fields = TypeUtil.GetTagedFields(typeof(InternalConfig), typeof(FFDataAttribute));
			foreach (var field in fields)
			{
				// The field name doubles as the file name, so renaming a field changes which file
				// is read.
				var name = field.Name;
				var data = GetInternalConfigData(name);
                if (data != null)
                {
                    var value = XMLUtil.ReadFromBinary(data, field.FieldType, name);
                    field.SetValue(null, value);
                }
			}
			Inited = true;
			if (bundleid != null)
			{
				LogMan.Log("[Internal Config] force_hd_device:{0} small_package:{1} naked_package:{2} original bundleIdentifier:{3}",
		    		packagesettings.force_hd_device, packagesettings.small_package, packagesettings.naked_package, bundleid.bundleIdentifier
				);
			} else {
				LogMan.Log("[Internal Config] force_hd_device:{0} small_package:{1} naked_package:{2}",
					packagesettings.force_hd_device, packagesettings.small_package, packagesettings.naked_package
				);
			}
		}
	}
}
