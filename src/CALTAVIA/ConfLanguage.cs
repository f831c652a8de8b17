/*
 * Language records read from XML, plus two static helpers that check them against the boot
 * settings. Each record has an id, a name, and references into the big-number, audio and
 * name-validation tables. CheckBuildLanguages throws in three cases: boot's all_locales is
 * missing, the boot locale is not in all_locales, or an all_locales entry matches no record name.
 * GenRuntimeLanguages builds a map from name to record for the entries in all_locales, and logs
 * unmatched names instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using System.Linq;

namespace CALTAVIA
{
	[XmlTypeAttribute("language")]
	[Serializable]
	public class ConfLanguage
	{
		//货币符号
		public string currencyMark;
		//languageName
		public string name;

		[ID]
		public int id;
		//大数量转字符的配置
		[RefID(dict = typeof(ConfBigNumAbbreLocale))]
		public int bigNumberId;
		//对应的默认WWise版本
		[RefID(dict = typeof(ConfAudioLanguage))]
		public int defaultWwiseLanguage;
		//名字校验
		[RefID(dict = typeof(ConfNameValidate))]
		public int nameValidateId;
		//允许的音频语言
		[RefID(dict = typeof(ConfAudioLanguage))]
		public int[] allowedVoiceLanguages;

		public static void CheckBuildLanguages()
		{
			if(AppConfig.boot.all_locales == null)
			{
				string msg = "boot.xml 中找不到 all_locales";
				ConsoleUtil.ConsoleOutput(msg, ConsoleColor.Red);
				throw new Exception(msg);
			}

			// The set uses the default string comparer, so matching is exact and case-sensitive.
			HashSet<string> all_locales = new HashSet<string>(AppConfig.boot.all_locales);
			if(!all_locales.Contains(AppConfig.boot.locale))
			{
				string msg = string.Format("多语言配置不对！！！ boot.xml 中的 locale 必须是 all_locales 中的一项！ locale:{0}, all_locales:{1}", 
					AppConfig.boot.locale, string.Join("|", AppConfig.boot.all_locales));
				throw new Exception(msg);
			}

			var baseLanguages = Config.ReadFullDict<ConfLanguage> ();
			// Records are matched by name, not by id, and repeated names collapse into one set
			// entry.
			HashSet<string> baseLanguagesNames = new HashSet<string>(baseLanguages.Values.Select(x=>x.name));
			foreach (var loc in AppConfig.boot.all_locales)
			{
				if (!baseLanguagesNames.Contains(loc))
				{
					string msg = string.Format("多语言配置不对！！！boot.xml 中的 all_locales 只能从 baselanguages.xml 中挑选！all_locales:{0}, baselanguages:{1}", 
						string.Join("|", AppConfig.boot.all_locales), 
						string.Join("|", baseLanguages.Values.Select(x=>x.name).ToArray()));
					throw new Exception(msg);
				}
			}

			Console.WriteLine("多语言配置成功！！！boot.xml [locale={0} all_locales={1}] baselanguages.xml [{2}]",
					AppConfig.boot.locale, string.Join("|", AppConfig.boot.all_locales), 
					string.Join("|", baseLanguages.Values.Select(x=>x.name).ToArray()));
		}

		public static Dictionary<string, ConfLanguage> GenRuntimeLanguages()
		{
			Dictionary<string, ConfLanguage> runtimeLanguages = new Dictionary<string, ConfLanguage>(StringComparer.Ordinal);
			var baseLanguages = Config.ReadFullDict<ConfLanguage> ();

			Dictionary<string, ConfLanguage> baseLanguagesDict = new Dictionary<string, ConfLanguage>();
			// The indexer overwrites silently, so if two records share a name, the one enumerated
			// last wins.
			foreach(var lang in baseLanguages.Values)
				baseLanguagesDict[lang.name] = lang;

            foreach (var lang in AppConfig.boot.all_locales)
			{
				if(baseLanguagesDict.ContainsKey(lang))
				{
					// Add throws if all_locales lists the same name twice, because the map is
					// filled with Add rather than the indexer.
					runtimeLanguages.Add(lang, baseLanguagesDict[lang]);
				}
				else
				{
					// Unknown names are logged and skipped, so the result can hold fewer entries
					// than all_locales.
					LogMan.Error("baselanguage don't have {0}, allowed items are:{1}",
						lang, string.Join("|", baseLanguagesDict.Values.Select(x=>x.name).ToArray()));
				}
            }
			return runtimeLanguages;
		}
	}
}
