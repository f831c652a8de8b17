/*
 * Writes example XML for Config and AppConfig into cleared example folders. It fills their static
 * fields with example values, serializes them and clears them again, then writes one
 * "<field>.enums.txt" enum listing per field.
 */
using System;
using UnityEngine;
using CALTAVIA.Generated;

namespace CALTAVIA
{
	public class ExportExampleConfig
	{
		public static void ExportExampleConfigAndEnum()
		{
			// 清理老的配置文件
			FileUtils.ClearDirectory(AppConfig.path.ExampleExternalXMLConfigFolder);
			FileUtils.ClearDirectory(AppConfig.path.ExampleBootConfigFolder);
			// 导出示例XML
			WriteExampleConfig(typeof(Config), AppConfig.path.ExampleExternalXMLConfigFolder);
			WriteExampleConfig(typeof(AppConfig), AppConfig.path.ExampleBootConfigFolder);
		}
		
		static void WriteExampleConfig(Type type, string folder)
		{
			var ofieldInfos = ConfigExampleBuilder.GetOXMLFields(type);
			ConfigExampleBuilder.SetStaticFieldsWithExample(ofieldInfos);
			ConfigSerializer.WriteStaticFields(type, folder, FFDataFormat.DATA_FORMAT_XML, false);
			// Cleared right after writing, so example values do not stay in the static fields that
			// later steps load.
			ConfigExampleBuilder.ClearStaticFields(ofieldInfos);
			
			// 导出各个字段的枚举
			foreach (var f in ofieldInfos)
			{
				var fpath = string.Format("{0}/{1}.enums.txt", folder, f.Name);
				ConfigEnumWriter.CheckAndWriteAllEnum(fpath, f.FieldType);
			}
		}
	}
}
