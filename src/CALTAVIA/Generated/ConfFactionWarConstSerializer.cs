/*
 * Serializes ConfFactionWarConst, a large settings record mixing 4-byte integers, round and
 * faction-colour arrays, fort outputs, win and lose bonus arrays, and eight time spans. Each time
 * span is stored as an 8-byte count of whole seconds and scaled to ticks on reading. Fields follow
 * ordinal name order, so PVEBattleId and Rounds precede the lower-case fields, and Read and Write
 * must keep one shared sequence.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionWarConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionWarConst)o);
		}

		public static ConfFactionWarConst Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionWarConst d = new ConfFactionWarConst();
			d.PVEBattleId = o.ReadInt32();
			d.Rounds = ArrayConfFactionWarRoundSerializer.Read(o);
			// Seconds times 10,000,000 give ticks, so a stored 300 becomes 3,000,000,000 ticks,
			// five minutes; every time span below is scaled the same way.
			d.attackCountRecoveryInterval = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			d.attackCountShopItemId = o.ReadInt32();
			d.cityFlagThreshold = o.ReadInt32();
			d.cityProduceInterval = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			d.combatTimeEveryday = o.ReadInt32();
			d.crossServerOpenDays = o.ReadInt32();
			d.dropDecidingTime = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			// The faction colours are delegated to ArrayFactionWarFactionColorSerializer, and
			// their bytes sit between dropDecidingTime and firstGradeBonusTimes.
			d.factionColors = ArrayFactionWarFactionColorSerializer.Read(o);
			d.firstGradeBonusTimes = o.ReadInt32();
			d.firstGradeThreshold = o.ReadInt32();
			d.fortOutputs = ArrayInt32Serializer.Read(o);
			d.groupingTime = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			d.initialOpenResrcPt = o.ReadInt32();
			d.loseBonuse = ArrayConfBonusSerializer.Read(o);
			d.maxSnatchedScore = o.ReadInt32();
			d.occupiedResourcePointsLimit = o.ReadInt32();
			d.resourceProduceInterval = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			d.resrcPtOutput = o.ReadInt32();
			d.resrcPtProtectTime = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			d.secondGradeBonusTimes = o.ReadInt32();
			d.secondGradeThrehold = o.ReadInt32();
			d.sectionCount = o.ReadInt32();
			d.systemOpenWeek = o.ReadInt32();
			d.warEndTime = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			// warOpenTime is read after warEndTime because of the name order; since both are
			// 8-byte values, swapping them in only one method would silently exchange the two
			// times.
			d.warOpenTime = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			d.winBonuses = ArrayConfBonusSerializer.Read(o);
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionWarConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.PVEBattleId);
			ArrayConfFactionWarRoundSerializer.Write(o, d.Rounds);
			// Dividing ticks by 10,000,000 keeps only whole seconds, so 2.9 s is stored as 2 and
			// reads back as 2 s; negative values round toward zero.
			o.Write(d.attackCountRecoveryInterval.Ticks / 10000000L);
			o.Write(d.attackCountShopItemId);
			o.Write(d.cityFlagThreshold);
			o.Write(d.cityProduceInterval.Ticks / 10000000L);
			o.Write(d.combatTimeEveryday);
			o.Write(d.crossServerOpenDays);
			o.Write(d.dropDecidingTime.Ticks / 10000000L);
			ArrayFactionWarFactionColorSerializer.Write(o, d.factionColors);
			o.Write(d.firstGradeBonusTimes);
			o.Write(d.firstGradeThreshold);
			ArrayInt32Serializer.Write(o, d.fortOutputs);
			o.Write(d.groupingTime.Ticks / 10000000L);
			o.Write(d.initialOpenResrcPt);
			ArrayConfBonusSerializer.Write(o, d.loseBonuse);
			o.Write(d.maxSnatchedScore);
			o.Write(d.occupiedResourcePointsLimit);
			o.Write(d.resourceProduceInterval.Ticks / 10000000L);
			o.Write(d.resrcPtOutput);
			o.Write(d.resrcPtProtectTime.Ticks / 10000000L);
			o.Write(d.secondGradeBonusTimes);
			o.Write(d.secondGradeThrehold);
			o.Write(d.sectionCount);
			o.Write(d.systemOpenWeek);
			o.Write(d.warEndTime.Ticks / 10000000L);
			o.Write(d.warOpenTime.Ticks / 10000000L);
			ArrayConfBonusSerializer.Write(o, d.winBonuses);
		}
	}

	#pragma warning restore 219, 162
}
