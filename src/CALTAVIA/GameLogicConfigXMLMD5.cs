/*
 * Computes one MD5 over Config's game-logic XML files. Each existing file is hashed, and the
 * digests are concatenated in sorted path order and hashed again. Fields marked NonGameLogic are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

namespace CALTAVIA
{
	public static class GameLogicConfigXMLMD5
	{
		public static string GetMD5()
		{
			var bytes = new List<byte>();
			foreach (var s in EachGameLogicXml())
			{
				if (File.Exists(s))
				{
					bytes.AddRange(MD5Utils.MD5(File.ReadAllBytes(s)));
				}
				else
				{
					// A missing file is warned about and left out of the hash instead of failing.
					LogMan.Warning("Generate md5 of gamelogic related xml: file {0} not exsit", s);
				}
			}
			return MD5Utils.Md5ToString(MD5Utils.MD5(bytes.ToArray()));
		}

		static List<string> EachGameLogicXml()
		{
			var ret = new List<string>();
			foreach (var field in ConfigExampleBuilder.GetOXMLFields(typeof(Config)))
			{
				if (field.IsDefined(typeof(NonGameLogicAttribute), false)) continue;
				ret.AddRange(ConfigSerializer.GetXMLFiles(AppConfig.path.ExternalXMLConfigFolder, field.Name));
			}
			// Sorting keeps the result independent of field order.
			ret.Sort();
			return ret;
		}
	}
}
