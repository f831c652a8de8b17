// The hero troop's treasure and gem slots: a put-on puts the piece in the slot asked for
// (taking it out of any other slot), a put-off empties the slot, the one-key put-on fills the hero's
// slots with the pieces the client names in slot order (equipment then treasures, or gems), the
// one-key put-off empties them. The slots are the role's flat ones (numbered from 1, as the client's
// GetPosIndex counts them: troop index times the slots a hero has, from the const tables). Plain: no
// level or position check, nothing taken or given.
using System.Collections.Generic;
using System.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		private GItem ItemOf(GRoleData role, long uuid)
		{
			return role.rolebags.SelectMany(b => b.gItems).FirstOrDefault(i => i.uuid == uuid);
		}

		private static void PutInSlot(Dictionary<int, long> slots, int pos, long uuid)
		{
			foreach (int other in slots.Where(s => s.Value == uuid).Select(s => s.Key).ToList())
				slots.Remove(other);
			if (uuid > 0)
				slots[pos] = uuid;
			else
				slots.Remove(pos);
		}

		private int ConstValue(string table, string field)
		{
			return (int)ConfigTable(table).Element(field);
		}

		private Protocol OnTreasurePutOn(GRoleData role, TreasurePutOn p)
		{
			lock (mutex)
			{
				GItem on = ItemOf(role, p.uuid);
				if (on == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no treasure " + p.uuid };
				long old;
				GItem off = role.treasure_slots.TryGetValue(p.pos, out old) ? ItemOf(role, old) : null;
				PutInSlot(role.treasure_slots, p.pos, p.uuid);
				return new TreasurePutOn_Re { pos = p.pos, on_item = on, off_item = off ?? new GItem() };
			}
		}

		private Protocol OnTreasurePutOff(GRoleData role, TreasurePutOff p)
		{
			lock (mutex)
			{
				long held;
				if (!role.treasure_slots.TryGetValue(p.pos, out held) || held != p.uuid)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "treasure " + p.uuid + " not in slot " + p.pos };
				role.treasure_slots.Remove(p.pos);
				return new TreasurePutOff_Re { pos = p.pos, item = ItemOf(role, p.uuid) };
			}
		}

		private Protocol OnGemPutOn(GRoleData role, GemPutOn p)
		{
			lock (mutex)
			{
				if (ItemOf(role, p.uuid) == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no gem " + p.uuid };
				long old;
				role.gem_slots.TryGetValue(p.pos, out old);
				PutInSlot(role.gem_slots, p.pos, p.uuid);
				return new GemPutOn_Re { off_uuid = old, gem_uuids = HeroGems(role, p.hero_uuid) };
			}
		}

		private Protocol OnGemPutOff(GRoleData role, GemPutOff p)
		{
			lock (mutex)
			{
				long held;
				if (!role.gem_slots.TryGetValue(p.pos, out held) || held != p.uuid)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "gem " + p.uuid + " not in slot " + p.pos };
				role.gem_slots.Remove(p.pos);
				return new GemPutOff_Re { off_uuid = p.uuid, gem_uuids = HeroGems(role, p.hero_uuid) };
			}
		}

		/// <summary>
		/// The gems in the hero's slots, in slot order (0 for an empty slot).
		/// </summary>
		private List<long> HeroGems(GRoleData role, long heroUuid)
		{
			int count = ConstValue("itemgemconst", "hero_max_slots"), first = role.hero_troops.IndexOf(heroUuid) * count + 1;
			long uuid;
			return Enumerable.Range(first, count).Select(pos => role.gem_slots.TryGetValue(pos, out uuid) ? uuid : 0).ToList();
		}

		/// <summary>
		/// The hero's slots a one-key put-on or put-off of this type touches: (slots, first pos, count).
		/// </summary>
		private List<(Dictionary<int, long>, int, int)> HeroSlots(GRoleData role, long heroUuid, int type)
		{
			int troop = role.hero_troops.IndexOf(heroUuid);
			if (type == 1)
			{
				int gems = ConstValue("itemgemconst", "hero_max_slots");
				return new List<(Dictionary<int, long>, int, int)> { (role.gem_slots, troop * gems + 1, gems) };
			}
			int equipments = ConstValue("equipconst", "equipment_count_per_hero_pos"), treasures = ConstValue("treasureconst", "treasure_count_per_hero_pos");
			return new List<(Dictionary<int, long>, int, int)> { (role.equipment_slots, troop * equipments + 1, equipments), (role.treasure_slots, troop * 2 + 1, treasures) };
		}

		private Protocol OnPutOnPatch(GRoleData role, PutOnPatch p)
		{
			lock (mutex)
			{
				if (!role.hero_troops.Contains(p.heroUuid))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "hero not in the troop " + p.heroUuid };
				var slots = HeroSlots(role, p.heroUuid, p.type);
				if (p.on_uuids.Count != slots.Sum(s => s.Item3))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "slot count " + p.on_uuids.Count };
				int next = 0;
				foreach (var (dict, first, count) in slots)
					for (int i = 0; i < count; i++)
						PutInSlot(dict, first + i, p.on_uuids[next++]);
				return new PutOnPatch_Re { success = true };
			}
		}

		private Protocol OnPutOffPatch(GRoleData role, PutOffPatch p)
		{
			lock (mutex)
			{
				if (!role.hero_troops.Contains(p.heroUuid))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "hero not in the troop " + p.heroUuid };
				var re = new PutOffPatch_Re { type = p.type, heroUuid = p.heroUuid };
				long uuid;
				foreach (var (dict, first, count) in HeroSlots(role, p.heroUuid, p.type))
					for (int pos = first; pos < first + count; pos++)
						if (dict.TryGetValue(pos, out uuid) && dict.Remove(pos))
							re.items.Add(ItemOf(role, uuid));
				return re;
			}
		}
	}
}
