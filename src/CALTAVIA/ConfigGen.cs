/*
 * Builds the binary config from XML. It takes the serializer MD5s from the generated version
 * tables and assembles the external XML folder from the common and district override folders. It
 * then exports example XML and enum lists, reads the exchange rate, and loads AppConfig and Config
 * into their static fields. Finally it writes codegen binaries stamped with the serializer and XML
 * MD5s. AppConfig.path_context is set first because later steps resolve folders through
 * AppConfig.path.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using CALTAVIA.Generated;

namespace CALTAVIA
{
	public class ConfigGen
	{
		public static void Main(string[] args)
		{
			var isCS = false;
			var isLua = false;
			var isOnlyPatch = false;
			string district = null;
			var list = new List<string>();
			// Flags may appear anywhere, and every other argument is kept in order as a positional
			// one, so "gen r1 src -lua" gives rev "r1" and folder "src"; "--district" consumes the
			// following argument as its value.
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "-cs") isCS = true;
				else if (args[i] == "-lua") isLua = true;
				else if(args[i] == "--district") district = args[++i];
				else if (args[i] == "-only_patch") isOnlyPatch = true;
				else
				{
					list.Add(args[i]);
				}
			}

			// Passing neither -cs nor -lua selects both outputs.
			if (!isCS && !isLua) isCS = isLua = true;

			// A null MD5 means that output is never written. The values come from the generated
			// typeMd5 tables compiled into this tool.
			var csMd5 = isCS ? GeneratorVersion.typeMd5[typeof(Config)] : null;
			var luaMd5 = isLua ? LuaGeneratorVersion.typeMd5[typeof(Config)] : null;

			args = list.ToArray();

			if (csMd5 != null) Console.WriteLine($"SerializerMd5: {csMd5}");
			if (luaMd5 != null) Console.WriteLine($"LuaSerializerMd5: {luaMd5}");

			if (args.Length < 2)
			{
				Console.WriteLine($"Reads XML config, generates codegen binary config, optionally patchs XML and export patched codegen binary. Also export example xml.\nUsage: gen <revstring> <srcfolder> [<patchfolder> <patchoutfolder> [<patchfolder> <patchoutfolder>] [...]] [-cs] [-lua] [--locale [locale]]");
				return;
			}
			var rev = args[0];
			var folder = args[1];

			Console.WriteLine($"Reversion: {rev}");

			// Must run before any use of AppConfig.path; the source folder is passed as both of
			// the first two path arguments.
			AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(folder, folder, null, null, "", "", district);

			// 避免代码里有 LogMan.Log 之类的报错
			LogMan.EventReceiveLog += LogManOnEventReceiveLog;
			// Runs before ReadConfExchangeRate and WriteAllConfig, which read from the external
			// XML folder that this step deletes and refills.
			CopyOverrideConfigToConfig(district);

			using (new OProfiler("ExportExampleConfigAndEnum"))
			{
				ExportExampleConfig.ExportExampleConfigAndEnum();
			}
			ReadConfExchangeRate();
			using (new OProfiler("WriteAllConfig"))
			{
				WriteAllConfig(rev, csMd5, luaMd5, AppConfig.path.InitialBinaryConfigFolder, null);
			}
			// Runs last, after AppConfig has already been read from the boot folder.
			XmlBOMCleaner.ClearDirBOM(AppConfig.path.BootConfigFolder);
		}

		// 将配置的覆盖到配置
		static void CopyOverrideConfigToConfig(string district)
		{
			// 覆盖的配置
			string rootDir = AppConfig.path.ExternalXMLConfigOverrideFolder + "/common";
			string districtDir = AppConfig.path.ExternalXMLConfigOverrideFolder +"/"+ district;
			// 配置
			string outputDir;

			// A missing district folder aborts the whole run with an exception, while a missing
			// external folder only skips the copy with a warning.
			if (!Directory.Exists(districtDir))
			{
				string msg =$"所选的语言配置在 config_override 文件夹不存在：{district}";
				ConsoleUtil.ConsoleOutput(msg, ConsoleColor.Red);
				throw new Exception(msg);
			}
			
			if (!Directory.Exists(AppConfig.path_context.external_folder))
			{
				string msg =$"{AppConfig.path_context.external_folder} doesn't exist or could not be found, skip CopyOverrideConfigToConfig";
				ConsoleUtil.ConsoleOutput(msg, ConsoleColor.DarkYellow);
				return;
			}

			outputDir = AppConfig.path.ExternalXMLConfigFolder;

			//当前打包区域所配置相同目录下的文件删除
			// 删除外部配置
			if (Directory.Exists(outputDir))
			{
				// The delete is recursive, so every file in the XML config folder is removed
				// before copying, including files that neither override folder provides.
				Directory.Delete(outputDir, true);
			}

			Directory.CreateDirectory(outputDir);

			//区域文件复制时会替换Config相同文件
			DirectoryCopy(rootDir, AppConfig.path_context.external_folder, true);
			// Common is copied first and the district second, both with overwrite, so for a file
			// in both, such as common/item.xml and <district>/item.xml, the district copy wins.
			DirectoryCopy(districtDir, AppConfig.path_context.external_folder, true);
		}

		// sourceFileName文件不会被剪切
		private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
		{
			// Get the subdirectories for the specified directory.
			DirectoryInfo dir = new DirectoryInfo(sourceDirName);
			// A missing source folder is reported and skipped rather than thrown, so an absent
			// common folder does not stop the run.
			if (!dir.Exists)
			{
				ConsoleColor fgcolor = Console.ForegroundColor;
				Console.ForegroundColor = ConsoleColor.DarkYellow;
				Console.WriteLine(dir.FullName +
				                  " doesn't exist or could not be found, skip CopyOverrideConfigToConfig");
				Console.ForegroundColor = fgcolor;
				return;
			}

			DirectoryInfo[] dirs = dir.GetDirectories();
			// If the destination directory doesn't exist, create it.
			if (!Directory.Exists(destDirName))
			{
				Directory.CreateDirectory(destDirName);
			}

			// Get the files in the directory and copy them to the new location.
			FileInfo[] files = dir.GetFiles();
			foreach (FileInfo file in files)
			{
				string temppath = Path.Combine(destDirName, file.Name);
				// Existing destination files are overwritten; the console color is restored after
				// each message.
				file.CopyTo(temppath, true);
				var fgcolor = Console.ForegroundColor;
				Console.ForegroundColor = ConsoleColor.Green;
				Console.WriteLine("Copy {0} to {1} success", file.FullName, Path.GetFullPath(temppath));
				Console.ForegroundColor = fgcolor;
			}

			// If copying subdirectories, copy them and their contents to new location.
			if (copySubDirs)
			{
				foreach (DirectoryInfo subdir in dirs)
				{
					string temppath = Path.Combine(destDirName, subdir.Name);
					// Each call handles one level and recurses into subfolders, mirroring the
					// source tree under the destination.
					DirectoryCopy(subdir.FullName, temppath, copySubDirs);
				}
			}
		}


		/// <summary>
		/// Echoes each LogMan line to the console as "tag [thread]: message".
		/// </summary>
		private static void LogManOnEventReceiveLog(LogLine log)
		{
			Console.WriteLine($"{log.tag} [{log.thread}]: {log.msg}");
		}

		private static void WriteAllConfig(string rev, string serializerMd5, string luaSerializerMd5, string outFolder, string patchFolder = null, bool useMultiThread = true)
		{
			// Hashes the external XML before it is loaded, so the stamp reflects the files on disk
			// after the override copy.
			var xmlMd5 = GameLogicConfigXMLMD5.GetMD5();
			Console.WriteLine($"\nXmlMd5: {xmlMd5}");

			Console.WriteLine($"Export Config");
			// 写日志、多语言
			ConfigSerializer.ReadStaticFields(typeof(AppConfig), AppConfig.path.BootConfigFolder, FFDataFormat.DATA_FORMAT_XML, false);
			// 读静态配置到内存
			ConfigSerializer.ResetStaticFields(typeof(Config));
			// The duplicate-ID and zero-ID warning scopes wrap both the reads and the worker wait,
			// so multithreaded reading also finishes inside them.
			using (var id = new ConfigSerializer.WarnOnDuplicatedId())
			{
				using (var zero = new ConfigSerializer.WarnOnZeroId())
				{
					ConfigSerializer.ReadStaticFields(typeof(Config), AppConfig.path.ExternalXMLConfigFolder, FFDataFormat.DATA_FORMAT_XML, useMultiThread);
					// A patch folder is read after the main folder into the same fields; this
					// caller always passes null.
					if (patchFolder != null) ConfigSerializer.ReadStaticFields(typeof(Config), patchFolder, FFDataFormat.DATA_FORMAT_XML, useMultiThread);

					// 记录版本号
					var version = new ConfConfigDataMD5
					{
						gameLogic = xmlMd5,
						rev = rev,
					};
					// Set before any write, so the C# and Lua binaries carry the same revision and
					// XML MD5.
					Config.version = version;

					// With multithreading, the loaded data is used only after this call returns.
					if (useMultiThread) ConfigSerializer.StartWorkersAndWaitForComplete();
				}
			}

			// 先序列化为二进制前做处理
			Config.BeforeBinaryExport();
			// Both steps run once, before either binary is written, so the C# and Lua outputs come
			// from the same processed data.
			ConfLanguage.CheckBuildLanguages();

			// C# is written first, then Lua, into the same folder; each only if its MD5 was
			// requested.
			if (serializerMd5 != null) WriteConfig(rev, serializerMd5, xmlMd5, outFolder, false);
			if (luaSerializerMd5 != null) WriteConfig(rev, luaSerializerMd5, xmlMd5, outFolder, true);
		}

		// 写二进制
		private static void WriteConfig(string rev, string serializerMd5, string xmlMd5, string outFolder, bool lua)
		{
			// The revision text pairs both hashes, e.g. "serializer\nabc\nxml\ndef", and is stored
			// under "config" for C# or "luaconfig" for Lua.
			var configRev = $"serializer\n{serializerMd5}\nxml\n{xmlMd5}";
			ConfigSerializer.WriteStaticFields(typeof(Config), outFolder, FFDataFormat.DATA_FORMAT_CODEGEN, lua);
			ConfigSerializer.WriteBinaryRev(outFolder, lua ? "luaconfig" : "config", configRev);
		}

		// 读取汇率配置
		private static void ReadConfExchangeRate()
		{
			// Reset first, so a rate from an earlier call cannot survive when no country matches.
			Generators.ExchangeRate = null;
			ConfExchangeRateConst exchange_rate_config = XMLUtil.Read(AppConfig.path.ExternalXMLConfigFolder
				+ "/exchangerateconst.xml", typeof(ConfExchangeRateConst), "exchangerateconst") as ConfExchangeRateConst;
			// A null read result or a null rates list aborts the run with an exception.
			if (exchange_rate_config == null || exchange_rate_config.rates == null)
				throw new Exception("Invalid exchangerateconst");
			foreach (var curr in exchange_rate_config.rates)
			{
				// The first rate whose country_name equals current_country is used. If none
				// matches, the rate stays null and the log shows "Default" with rate 1.
				if (exchange_rate_config.current_country == curr.country_name)
				{
					Generators.ExchangeRate = curr;
					break;
				}
			}

			var fgcolor = Console.ForegroundColor;
			Console.ForegroundColor = ConsoleColor.DarkCyan;
			Console.WriteLine("当前汇率（软妹币/目标货币【{0}】）: {1}",
				Generators.ExchangeRate == null ? "Default" : Generators.ExchangeRate.country_name,
				Generators.ExchangeRate == null ? 1 : Generators.ExchangeRate.rate);
			Console.ForegroundColor = fgcolor; 
		}
	}
}
