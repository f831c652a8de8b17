/*
 * The console entry point of the config tool. The first argument chooses the mode: "export" writes
 * one XSD schema per tagged Config field, "checksprite" lists sprites that no config claims, and
 * anything else validates every locale's configs. The constructor sets the path context that each
 * mode uses to find boot configs, XML tables and locale folders. Warnings are collected by LogMan
 * and written to a result text file by FormatLogs. XSD export runs one shell-driven xsd job per
 * field on the thread pool. A shared counter makes the main thread wait until every job has
 * finished.
 */
using System;
using CALTAVIA;
using System.Xml.Schema;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using System.Runtime.CompilerServices;

namespace CALTAVIA
{
	public class GameConfigValidator
	{
		/// <summary>
		/// Set only by the checksprite mode. It switches the result file name to the sprite report.
		/// </summary>
		private bool IsSpriteCheck = false;
		/// <summary>
		/// The most matching log lines written to one result file.
		/// </summary>
		private const int MAX_LINE = 10000;
		private const bool xsdGenerateMutithread = true;

		/// <summary>
		/// The number of XSD jobs still pending. It is changed only through Interlocked and polled
		/// by GenerateXSDFiles.
		/// </summary>
		int xsdGenerateCount = 0;

		public GameConfigValidator()
		{
			AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(Path.GetFullPath("../com.lorderex.ff"), Path.GetFullPath("../com.lorderex.ff"), "zhcn", "save", Path.GetFullPath("../../ff_art"), "EditorWindows", AppConfig.editor_debug.GetDistrict());
		}

		public static void Main(string[] args)
		{
			GameConfigValidator gcv = new GameConfigValidator();
			if (args.Length > 0 && args[0] == "export")
			{
				gcv.GenerateXSDFiles();
			}
			else if (args.Length > 0 && args[0] == "checksprite") {
				gcv.IsSpriteCheck = true;
				gcv.FindUnusedSprite();
			}
			else
			{
				gcv.Validate();
			}
		}

		private string GetResultFilePath()
		{
			if (IsSpriteCheck) {
				return "sprite_check.txt";
			}

			// With several locales, each locale gets its own file, for example
			// validate_result_zhcn.txt. This keeps the per-locale runs in Validate from
			// overwriting each other.
			if (AppConfig.boot.all_locales.Length > 1)
			{
				return "validate_result_" + AppConfig.path_context.locale + ".txt";
			}
			else
			{
				return "validate_result.txt";
			}
		}

		private void Validate()
		{
			PrintSpellHead();

			System.Console.Out.WriteLine("正在加载配置文件");

			// Init the setting
			ConfigSerializer.ReadStaticFields(typeof(AppConfig), AppConfig.path.BootConfigFolder, FFDataFormat.DATA_FORMAT_XML, false, true, false);
			// Both validation switches are turned on before the Config tables are read.
			AppConfig.validation.validate_config = AppConfig.validation.validate_resource = true;

			// Init the configs
			ConfigSerializer.ResetStaticFields(typeof(Config));
			// Resetting first means no values from an earlier read survive into this load.
			ConfigSerializer.ReadStaticFields(typeof(Config), AppConfig.path.ExternalXMLConfigFolder, FFDataFormat.DATA_FORMAT_XML, false, true, false);

			System.Console.Out.WriteLine("配置文件加载完毕");

			// Each pass clears the sprite info, the logs and the locale tables before rebuilding
			// them for the new locale. Without this, one locale's warnings and text would leak
			// into the next locale's report.
			foreach (var locale in AppConfig.boot.all_locales)
			{
				AppConfig.path_context.locale = locale;

				System.Console.Out.WriteLine("正在检查" + locale + "的配置");

				ValidateUtils.ClearSpriteInfo();
				LogMan.Clear();
				LocaleReader.Clear();
				LocaleReader.AddLocaleFromFolder(AppConfig.path.BootLocaleFolder);
				LocaleReader.AddLocaleFromFolder(AppConfig.path.InitialLocaleFolder);

				ResourceValidation cv = new ResourceValidation();

				cv.ValidateConfigs();

				// The number returned counts only lines that were written, so it stops at MAX_LINE
				// even if more warnings exist.
				int logCount = FormatLogs(LogMan.Tag.Warning, MAX_LINE);

				if (logCount > 0)
				{
					System.Console.Out.WriteLine("当前" + locale + "检测完毕，经检测有" + logCount + "条锅，需要改配置");
				}
				else
				{
					System.Console.Out.WriteLine("当前" + locale + "检测完毕，经检测已经没有锅了，快来庆祝一下子吧");
				}

			}
		}

		private void PrintSpellHead()
		{
			Console.Out.Write("卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍\n");
			Console.Out.Write("卍                             _ooOoo_                              卍\n");
			Console.Out.Write("卍                            o8888888o                             卍\n");
			Console.Out.Write("卍                            88\" . \"88                             卍\n");
			Console.Out.Write("卍                            (| -_- |)                             卍\n");
			Console.Out.Write("卍                            O\\  =  /O                             卍\n");
			Console.Out.Write("卍                        ____ /`---'\\____                          卍\n");
			Console.Out.Write("卍                       .'  \\\\|     |//  `.                        卍\n");
			Console.Out.Write("卍                      /  \\\\|||  :  |||//  \\                       卍\n");
			Console.Out.Write("卍                     /  _||||| -:- |||||-  \\                      卍\n");
			Console.Out.Write("卍                     |     \\\\\\  -  /// |   |                      卍\n");
			Console.Out.Write("卍                     | \\_|  ''\\---/''  |   |                      卍\n");
			Console.Out.Write("卍                     \\  .-\\__  `-`  ___/-. /                      卍\n");
			Console.Out.Write("卍                   ___`. .'  /--.--\\  `. . __                     卍\n");
			Console.Out.Write("卍                .\"\" '<  `.___\\_<|>_/___.'  >' \"\".                 卍\n");
			Console.Out.Write("卍               | | :  `- \\`.;`\\ _ /`;.`/ - ` : | |                卍\n");
			Console.Out.Write("卍               \\  \\ `-.   \\_ __\\ /__ _/   .-` /  /                卍\n");
			Console.Out.Write("卍          ======`-.____`-.___\\_____/___.-`____.-'======           卍\n");
			Console.Out.Write("卍                             `=---='                              卍\n");
			Console.Out.Write("卍          ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^           卍\n");
			Console.Out.Write("卍                    佛祖保佑          永无BUG                     卍\n");
			Console.Out.Write("卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍卍\n");
		}

        // Find unused sprites starting from the configs
        private void FindUnusedSprite()
        {
            ConfigSerializer.ReadStaticFields(typeof(AppConfig), AppConfig.path.BootConfigFolder, FFDataFormat.DATA_FORMAT_XML, false, true, false);
            // Unlike Validate, validation is switched off here, so loading only fills the tables
            // for the sprite walk.
            AppConfig.validation.validate_config = AppConfig.validation.validate_resource = false;
            ConfigSerializer.ResetStaticFields(typeof(Config));
            ConfigSerializer.ReadStaticFields(typeof(Config), AppConfig.path.ExternalXMLConfigFolder, FFDataFormat.DATA_FORMAT_XML, true, true, false);
            // Read on worker threads: the tables are only queued until the workers run, as ConfigGen runs them.
            ConfigSerializer.StartWorkersAndWaitForComplete();
            // Locales are added only after the worker read has completed.
            LocaleReader.AddLocaleFromFolder(AppConfig.path.BootLocaleFolder);
            LocaleReader.AddLocaleFromFolder(AppConfig.path.InitialLocaleFolder);
            CheckUnusedSprite checker = new CheckUnusedSprite();
            checker.CheckConfig();
            FormatLogs(LogMan.Tag.Warning, MAX_LINE);
        }

        /// <summary>
        /// Writes every log line whose tag shares a bit with tagFilter, and stops at maxLine. With
        /// a maxLine of 10000 and 12000 warnings, only the first 10000 are written and 10000 is
        /// returned. The file is overwritten on each call.
        /// </summary>
        private int FormatLogs(LogMan.Tag tagFilter, int maxLine)
		{
			StreamWriter output = new StreamWriter(GetResultFilePath());
			LogLine[] lines = LogMan.CopyCurrentMemoryLog();

			int logCount = 0;
			for(int i = 0; i < lines.Length; ++i)
			{
				if ((lines[i].tag & tagFilter) != 0)
				{
					output.WriteLine(lines[i].msg);

					if (++logCount >= maxLine)
					{
						break;
					}
				}
			}

			output.Flush();
			output.Close();

			return logCount;
		}

		private void GenerateXSDFiles()
		{
			xsdGenerateCount = 0;

			{
				foreach (var field in typeof(CALTAVIA.Config).GetTagedFields(typeof(FFDataAttribute)))
				{
					// The counter is raised before the job is queued, so it cannot reach zero
					// while jobs are still being queued.
					Interlocked.Add(ref xsdGenerateCount, 1);
					if (xsdGenerateMutithread) { 
						ThreadPool.QueueUserWorkItem(GenerateXsdFile, field);
					}
					else
					{
						GenerateXsdFile(field);
					}
				}
			}

			if (xsdGenerateMutithread) { 
				// Polls once a second until every queued job has decremented the counter.
				while (xsdGenerateCount > 0)
				{
					Thread.Sleep(1000);
				}
			}
		}

		/// <summary>
		/// Every exit path decrements xsdGenerateCount exactly once: the two early returns and the
		/// finally block.
		/// </summary>
		private void GenerateXsdFile(object obj)
		{
			FieldInfo field = obj as FieldInfo;
			if (field == null)
			{
				Interlocked.Add(ref xsdGenerateCount, -1);
				return;
			}

			// When the field is a collection, array or dictionary, the schema is generated for its
			// element type, and isCollection later tells XSDTransformer to wrap it in a list root.
			bool isCollection = false;
			Type xmlRootObjectType = field.FieldType;

			if (xmlRootObjectType.IsCollection())
			{
				xmlRootObjectType = xmlRootObjectType.GetCollectionValueType();
				isCollection = true;
			}
			else if(xmlRootObjectType.IsArray)
			{
				xmlRootObjectType = xmlRootObjectType.GetElementType();
				isCollection = true;
			}
			else if (xmlRootObjectType.IsSubclassOfDictionary() || xmlRootObjectType.IsSubclassOfObjectDictionary())
			{
				// A dictionary table's XML is its rows, as a list table's is.
				xmlRootObjectType = xmlRootObjectType.GetDictionaryValueType();
				isCollection = true;
			}

			// A field whose element type is itself a collection is skipped and gets no schema.
			if (xmlRootObjectType.IsCollection())
			{
				Interlocked.Add(ref xsdGenerateCount, -1);
				return;
			}

			try { 
				var osVersion = Environment.OSVersion;
				var platform = osVersion.Platform;
				// Unix and macOS use sh, and every other platform uses cmd.exe. The output file
				// name below depends on this choice.
				bool isLinux = platform == PlatformID.MacOSX || platform == PlatformID.Unix;
				System.Diagnostics.Process prc = new System.Diagnostics.Process();
				prc.StartInfo.FileName = isLinux ? "sh" : "cmd.exe";
				prc.StartInfo.UseShellExecute = false;
				prc.StartInfo.RedirectStandardInput = true;
				prc.StartInfo.RedirectStandardOutput = true;
				prc.Start();

				// Each field gets a work folder, for example xsd/heroes next to the assembly. The
				// final schema becomes xsd/heroes.xsd, and the folder is then deleted.
				var output = Path.GetDirectoryName(GetType().Assembly.Location) + "/xsd";

				output += "/" + field.Name;

				Directory.CreateDirectory(output);

				// The command is written into the shell's standard input and runs xsd on this
				// assembly for the single root type.
				prc.StandardInput.WriteLine("xsd \"{0}\" /o:\"{1}\" /type:{2}",
					GetType().Assembly.Location, output + "/", xmlRootObjectType.FullName);
				prc.StandardInput.WriteLine("exit");
				// Closed, not only flushed: at the end of its input the shell ends, even on a line it could not finish.
				prc.StandardInput.Close();

				prc.WaitForExit();

				prc.Close();

				// The file name xsd produces differs by platform. If the file is missing, no
				// schema is written, but the work folder is still removed.
				string srcFile = output + "/" + (isLinux ? "schema.xsd" : "schema0.xsd");

				if (File.Exists(srcFile))
				{
					string distFile = output + ".xsd";
					XSDTransformer xsdt = new XSDTransformer(srcFile, field.Name, xmlRootObjectType);
					xsdt.TransformXSD(distFile, isCollection);
					File.Delete(srcFile);
				}

				Console.WriteLine("delete dir " + srcFile);
				Directory.Delete(output, true);
			}
			catch (Exception err) {
				Console.WriteLine(err.ToString());
			} finally
			{
				Interlocked.Add(ref xsdGenerateCount, -1);
			}
		}
	}
}
