/*
 * Generates configuration code in two passes. The C# pass writes serialization code for
 * ConfigHeader, Config and AppConfig, then the config init code. The Lua pass rebuilds Config
 * serialization into the C# folder and passes its MD5 to the Lua version file, Lua serializers and
 * Lua enums. Each pass sets the shared Generators.ExportOnlyLuaRelatedCode flag before creating
 * its generators.
 */
using System;
using UnityEngine;

namespace CALTAVIA
{
	/// <summary>
	/// 生成所有配置相关代码
	/// </summary>
	public class ConfigCodeGen
	{
		public static void Main(string[] args)
		{
			string csFolder = null;
			string luaFolder = null;
			string luaEnumFolder = null;

			// Arguments are parsed only when there are exactly four, read as two flag/value pairs
			// in either order; unknown flags are ignored.
			if (args.Length == 4)
			{
				for (int i = 0; i < args.Length; i += 2)
				{
					if (args[i] == "-lua")
					{
						luaFolder = args[i + 1];
						// Enums go to a sibling folder, e.g. "out/lua" gives "out/lua/../Enum".
						luaEnumFolder = args[i + 1] + "/../Enum";
					}
					else if (args[i] == "-cs")
					{
						csFolder = args[i + 1];
					}
				}
			}
			else
			{
				Console.WriteLine($"Usage: gen -cs <csfolder> -lua <luafolder>");
				return;
			}

			// If either flag was missing, nothing is exported, but completion is still printed.
			if (csFolder != null && luaFolder != null)
			{
				ExportCSCode(csFolder);
				ExportLuaCode(luaFolder, luaEnumFolder, csFolder);
			}

			Console.WriteLine($"Generate code complete");
		}

		static void ExportCSCode(string csFolder)
		{
			Generators.ExportOnlyLuaRelatedCode = false;

			// Config配置系统序列化代码
			var generator = new SerializationCodeGenerator();
			generator.Register(typeof(ConfigHeader));
			generator.RegisterStatic(typeof(Config));
			generator.RegisterStatic(typeof(AppConfig));
			generator.ExportGeneratedFiles(csFolder);
			// 配置系统数据版本与静态字段注册器
			var configGenerator = new ConfigInitCodeGen();
			configGenerator.ExportGeneratedFiles(csFolder);
		}

		static void ExportLuaCode(string luaFolder, string luaEnumFolder, string csFolder)
		{
			Generators.ExportOnlyLuaRelatedCode = true;

			// Config配置序列化代码
			var generator = new SerializationCodeGenerator();
			generator.RegisterStatic(typeof(Config));
			generator.ExportGeneratedFiles(csFolder); // 序列化用的东西到csFolder文件夹去
			// Read only after ExportGeneratedFiles has run on this generator.
			string configMd5 = generator.configMd5;

			var luaGenerator = new LuaCodeGenerator();
			luaGenerator.RegisterStatic(typeof(Config));
			// 生成的静态配置的序列化代码的版本文件
			luaGenerator.ExportVersionGenerator(luaFolder, configMd5);
			luaGenerator.ExportGeneratedFiles(luaFolder);

			luaGenerator.ExportEnums(luaEnumFolder); // 导出lua枚举类型
		}
	}
}
