/*
 * Builds a debug console page that asks the server for a selected hero's fight-power breakdown and
 * checks each reported value against the client's own numbers. SendDebugData queues the request,
 * and the reply comes back through the UserMan event wired in the constructor to OnFightPowerRet.
 * That handler runs each attribute item through ConcatLine, or through ConcatCustom for names that
 * are not attributes, and colours each line lime or red by IsRightValue. OnGUI then shows the
 * stored text. The nested SourceReverseMap turns numeric source codes back into names for the
 * breakdown lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CALTAVIA.Unity;
using UnityEngine;
using Action = System.Action;
using System.Reflection;


namespace CALTAVIA.Unity
{
	public class ConsolePageFightPower : ConsolePage
	{
		/// <summary>
		/// Lazily built name lookup for attribute-source and skill-factor codes. The C# constants
		/// are collected first and the Lua members second, so a Lua member with the same numeric
		/// key replaces the C# name.
		/// </summary>
		private class SourceReverseMap : Singleton<ConsolePageFightPower.SourceReverseMap>
		{
			private Dictionary<int, string> attributeSourceMap;
			private Dictionary<long, string> skillIdentifierMap;

			public SourceReverseMap()
			{
				attributeSourceMap = new Dictionary<int, string>(Singleton<Int32EqualityComparer>.Instance);
				skillIdentifierMap = new Dictionary<long, string>(Singleton<Int64EqualityComparer>.Instance);
				AddCSharpSources();
				AddLuaSources();
				AddCSharpIds();
				AddLuaIds();
			}

			/// <summary>
			/// The int indexer reads source names and the long indexer reads skill-factor names.
			/// The overload is picked by the key's static type, and an unknown key returns its own
			/// ToString().
			/// </summary>
			public string this[int key] { get { return ValueOrDefault(key, attributeSourceMap); } }
			public string this[long key] { get { return ValueOrDefault(key, skillIdentifierMap); } }

			public IEnumerable<long> Ids
			{
				get
				{
					foreach (var id in skillIdentifierMap.Keys) yield return id;
				}
			}

			public string LongestIdName
			{
				get
				{
					// The ascending sort by length is reversed, so the first element is the
					// longest name. An empty map gives null.
					return skillIdentifierMap.Values.OrderBy(n => n.Length).Reverse().FirstOrDefault();
				}
			}

			private string ValueOrDefault<T>(T key, Dictionary<T, string> dict)
			{
				var v = string.Empty;
				if (!dict.TryGetValue(key, out v)) { v = key.ToString(); }
				return v;
			}

			private void AddCSharpSources()
			{
				CollectConstantsInType(typeof(AttributeSource), attributeSourceMap);
			}

			private void AddCSharpIds()
			{
				CollectConstantsInType(typeof(SkillAttributeFactor), skillIdentifierMap);
			}

			private void AddLuaSources()
			{
				foreach (var pair in EnumerateNumericMembersInClass(typeof(AttributeSource).FullName))
				{
					attributeSourceMap[(int)pair.Key] = pair.Value;
				}
			}

			private void AddLuaIds()
			{
				foreach (var pair in EnumerateNumericMembersInClass(typeof(SkillAttributeFactor).FullName))
				{
					skillIdentifierMap[(long)pair.Key] = pair.Value;
				}
			}

			/// <summary>
			/// Maps the value of each public static field whose declared type is exactly T to the
			/// field's name. When two fields share a value, the later field wins.
			/// </summary>
			private void CollectConstantsInType<T>(Type type, Dictionary<T, string> map)
			{
                FieldInfo[] arrFields = type.GetFields(
					BindingFlags.Static | BindingFlags.Public);
                int count = arrFields.Length;
                for (int i = 0; i < count; i++)
                {
                    FieldInfo fi = arrFields[i];
                    var fieldType = fi.FieldType;
					if (fieldType == typeof(T))
                    {
                        object value = fi.GetValue(null);
                        T key = (T)value;
                        string name = fi.Name;
                        map[key] = name;
					}
				}
			}

			/// <summary>
			/// Yields the number members of a Lua class as pairs of (value, name). The values are
			/// doubles, and the callers cast them to int or long, which truncates any fraction.
			/// </summary>
			private IEnumerable<KeyValuePair<double, string>> EnumerateNumericMembersInClass(string luaClazz)
			{
				var memberName = string.Empty;
				double memberValue = 0;
				var lua = Singleton<VirtualLuaMan>.Instance;
				var names = lua.CallStaticLuaFunc(luaClazz, "GetNumberMembers");
				// A Lua class without GetNumberMembers yields nothing
				// rather than failing.
				if (names == null) { yield break; }
				foreach (var name in names)
				{
					memberName = name.ToString();
					if (string.IsNullOrEmpty(memberName)) continue;
					memberValue = lua.CallStaticLuaFuncAndReturnNumber(luaClazz, "GetMemberValue", memberName);
					yield return new KeyValuePair<double, string>(memberValue, memberName);
				}
			}
		}

		private long _selectedHeroUuid;
		private int _selectedHeroIndex = 0;
		private bool topArenaSpecial = false;
		/// <summary>
		/// Base attribute types whose breakdown has already been printed in the current response.
		/// This stops repeated breakdown blocks when several real attributes share a base type.
		/// </summary>
		private HashSet<AttributeType> printDetailTypes;
		private string _result = "";

		public ConsolePageFightPower() : base("FightPower")
		{
			printDetailTypes = new HashSet<AttributeType>(Singleton<AttributeTypeEqualityComparer>.Instance);

			UserMan um = Bean<UserMan>.Instance;
			// The page subscribes for its whole lifetime, and results arrive here asynchronously
			// after SendDebugData.
			um.OnHeroFightPowerDebugRet += OnFightPowerRet;
		}

		public void OnFightPowerRet(long uuid, string info)
		{
			var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(uuid);
			if (hero == null) { return; }
			if (topArenaSpecial)
			{
				// In the top-arena mode the comparison runs against a stripped copy of the hero,
				// matching the flag sent with the request.
				hero = DataHero.CopyStripped(hero);
			}
			// The set is cleared per response so that every new reply prints each breakdown once.
			printDetailTypes.Clear();
			var sb = new StringBuilder();
			var infoLen = info.Length;
			// Matches tokens such as "Hp:1500" or "Atk:1.5E+3", meaning a name that starts with a
			// letter, a colon, and a number with an optional fraction and exponent.
			const string pattern = @"[A-Za-z]+\w*:\d+(\.\d*(E[+-]?\d+)?)?";
			var regex = new Regex(pattern);
			var items = regex.Split(info);
			var matches = regex.Matches(info);
			foreach (Match match in matches)
			{
				ConcatLine(sb, info, 0, 1, hero, match.Value);
			}
			// The second line of the reply is also run through ConcatLine after a blank line. A
			// line without a colon is copied as is.
			var firstPart = info.Split('\n')[1].Trim();
			sb.AppendLine();
			ConcatLine(sb, info, 0, 1, hero, firstPart);
			ConcatSummary(sb, hero);
			_result = sb.ToString();
			// Storing the result lets DrawResult show it on every frame until Clear or the next
			// reply.
			return;
		}

		public override void OnGUI()
		{
			GUILayout.BeginVertical("box");
			using (new GUILayout.HorizontalScope("box"))
			{
				Button("Send", SendDebugData);
				Button("Clear", ClearDebugData);
				Button("Copy", CopyDebugData);
			}
			DrawHeroList();
			DrawResult();
			GUILayout.EndVertical();
		}

		private void DrawResult()
		{
			GUILayout.Label(_result);
		}

		private void DrawHeroList()
		{
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			GUILayout.Label("Hero:");
			var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(_selectedHeroUuid);
			if (hero != null) GUILayout.Label(hero.Name);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			var heros = Bean<HeroMan>.Instance.GetSortedAll();
			for (var i = 0; i < heros.Count; i++)
			{
				var h = heros[i];
				var inTroop = Bean<HeroMan>.Instance.IsInTroop(h.uuid);
				// Heroes that are in the troop are tinted green, and the colour is reset after
				// each toggle so that the tint does not spread.
				if (inTroop) GUI.color = Color.green;
				// The selection is kept both as an index, to drive the toggle highlight, and as a
				// uuid, for the lookups and the request.
				if (GUILayout.Toggle(i == _selectedHeroIndex, h.Name))
				{
					_selectedHeroIndex = i;
					_selectedHeroUuid = h.uuid;
				}
				if (inTroop) GUI.color = Color.white;
			}
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			topArenaSpecial = GUILayout.Toggle(topArenaSpecial, "巅峰竞技场特化英雄");
		}

		private void SendDebugData()
		{
			// A uuid of 0 means no hero has been picked yet.
			if (_selectedHeroUuid == 0) return;
			var cmd = new TaskDebugCommand();
			// The second argument is 1 for top-arena mode and 0 otherwise. The answer comes back
			// through OnFightPowerRet.
			cmd.QueueGetHeroFightPower(_selectedHeroUuid, topArenaSpecial ? 1 : 0);
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}

		private void ClearDebugData()
		{
			_result = string.Empty;
		}

		private void CopyDebugData()
		{
			GUIUtility.systemCopyBuffer = _result;
		}

		private void ConcatLine(StringBuilder sb, string info, int startIndex, int length, DataHero hero, string item)
		{
			// With the caller's length of 1 the guard passes. A zero length writes nothing.
			if (!(length > 0)) { return; }
			var loopItem = item;
			var colonIndex = loopItem.IndexOf(':');
			if (colonIndex < 0)
			{
				sb.AppendLine(loopItem);
				return;
			}
			var realName = loopItem.Substring(0, colonIndex);
			RealAttributeType realAttributeType;
			try
			{
				// A name that is not a RealAttributeType value makes Enum.Parse throw, and such
				// items are handed to ConcatCustom.
				realAttributeType = (RealAttributeType)Enum.Parse(typeof(RealAttributeType), realName);
			}
			catch (Exception)
			{
				ConcatCustom(sb, loopItem, hero);
				return;
			}
			var valueString = loopItem.Substring(colonIndex + 1);
			double sValue;
			try
			{
				double.TryParse(valueString, out sValue);
			}
			catch (Exception)
			{
				sb.AppendLine(loopItem);
				return;
			}
			sb.Append("<color=");
			var cValue = hero.RealData.GetValue(realAttributeType);
			// The server value parsed from the item is compared with the client's computed value,
			// and the client value is shown in parentheses after the item.
			var same = IsRightValue(sValue, cValue);
			sb.Append(same ? "lime" : "red");
			sb.Append(">");
			sb.Append(loopItem);
			sb.Append("(")
						.Append(cValue)
						.Append(")");
			sb.AppendLine("</color>");
			// For a mismatch, the base types feeding this real attribute are listed. The block
			// contributions of each base type (target, resolved source name, extra, value) are
			// printed only the first time that type appears.
			if (same) { return; }
			var breakdownChain = hero.RealData.VomitBaseTypesUsedForRealType(realAttributeType);
			foreach (var type in breakdownChain)
			{
				sb.Append("\t<color=blue>").Append(type).AppendLine("</color>");
				if (printDetailTypes.Contains(type)) { continue; }
				printDetailTypes.Add(type);
				var attributeCollection = hero.BaseData.AttributeCollection;
				foreach (var blockvalue in attributeCollection.BreakDownChain(type))
				{
					sb.Append('\t')
						.Append("Target: ")
						.Append(blockvalue.Target)
						.Append(", Source: ")
						.Append(Singleton<SourceReverseMap>.Instance[blockvalue.Source])
						.Append(", Extra: ")
						.Append(blockvalue.Extra)
						.Append(", Value: ")
						.Append(blockvalue.Value)
						.AppendLine();
				}
			}
		}

		private void ConcatCustom(StringBuilder sb, string item, DataHero hero)
		{
			var loopItem = item;
			var colonIndex = loopItem.IndexOf(':');
			// Custom names are matched after lowercasing and trimming. For example,
			// "Hero_Factor:1.2" selects the hero_factor case.
			var customName = loopItem.Substring(0, colonIndex).ToLower().Trim();
			var customValue = loopItem.Substring(colonIndex + 1);
			double server = 0;
			var needsCompare = false;
			sb.Append("<color=");
			double client = 0;
			string txtClient = string.Empty;
			// Numeric cases compare with tolerance through IsRightValue. The id, uuid, sumpower
			// and credit cases compare by exact string equality of the server text with the client
			// text.
			switch (customName)
			{
				case "hero_uuid":
					txtClient = _selectedHeroUuid.ToString();
					needsCompare = false;
					break;
				case "hero_id":
					txtClient = hero.cfgId.ToString();
					needsCompare = false;
					break;
				case "hero_factor":
					client = hero.Conf.quality_induced_fightpower_factor;
					needsCompare = true;
					break;
				case "skill_factor":
					client = Config.rolefightpowerparamconst.skill_base_fight_power_factor;
					needsCompare = true;
					break;
				case "attr_fight_power":
					var attrParamPack = GetFightPowerParameterPackage(hero);
					client = attrParamPack.AttributeFightPower;
					needsCompare = true;
					break;
				case "skill_fight_power":
					var skillParamPack = GetFightPowerParameterPackage(hero);
					client = skillParamPack.SkillFightPower;
					needsCompare = true;
					break;
				case "sumpower":
					txtClient = hero.FightPower.ToString();
					needsCompare = false;
					break;
				case "credit":
					txtClient = Bean<HeroPotentialMan>.Instance.GetHeroPotentialScore(_selectedHeroUuid).ToString();
					needsCompare = false;
					break;
				default:
					sb.AppendLine(loopItem);
					break;
			}
			if (needsCompare)
			{
				try
				{
					double.TryParse(customValue, out server);
				}
				catch (Exception)
				{
					needsCompare = false;
					txtClient = client.ToString();
				}
			}
			var same = true;
			if (needsCompare)
			{
				same = IsRightValue(server, client);
				txtClient = client.ToString();
			}
			else
			{
				same = string.Equals(customValue, txtClient);
			}
			sb.Append(same ? "lime" : "red");
			sb.Append(">")
				.Append(loopItem)
				.Append("(")
				.Append(txtClient)
				.Append(")")
				.AppendLine("</color>");
			return;
		}

		private void ConcatSummary(StringBuilder sb, DataHero hero)
		{
			var fightPower = hero.FightPower;
			sb.Append("client summary: ").Append(fightPower).AppendLine();
		}


		/// <summary>
		/// Returns null when either the hero or its summarizer is null.
		/// </summary>
		public FightPowerSummarizer.ParameterPackage GetFightPowerParameterPackage(DataHero hero)
		{
			var fightPowerSummarizer = hero == null ? null : hero.FightPowerSummarizer;
			return fightPowerSummarizer == null ? null : fightPowerSummarizer.GetFightPowerParamterPackage();
		}

		/// <summary>
		/// Values match when they are equal, when they differ by at most 1e-8 in absolute terms, or
		/// when they differ by at most 1e-6 relative to the server value (the client value when the
		/// server value is 0). For example, 1000000 against 1000000.5 has a relative gap of 5e-7
		/// and so matches.
		/// </summary>
		private bool IsRightValue(double serverValue, double clientValue) {
			return serverValue == clientValue || Math.Abs(serverValue - clientValue) <= 1e-8 ||
				Math.Abs((serverValue - clientValue) / (serverValue == 0 ? clientValue : serverValue)) <= 1e-6;
		}
	}
}
