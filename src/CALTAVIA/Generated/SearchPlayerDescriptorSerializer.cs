/*
 * Serializes a SearchPlayerDescriptor as a presence byte and eight fields: layer, searchCooldown,
 * three search-target bools, searchMode, specificHatred and useLuaImpl. Every field is a primitive
 * or an enum, so a present descriptor always takes 1+4+4+1+1+1+4+4+1 = 21 bytes.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class SearchPlayerDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (SearchPlayerDescriptor)o);
		}

		public static SearchPlayerDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			SearchPlayerDescriptor d = new SearchPlayerDescriptor();

			d.layer = o.ReadInt32(); // int
			d.searchCooldown = o.ReadSingle(); // float
			d.searchForLeader = o.ReadBoolean(); // bool
			d.searchForNonLeader = o.ReadBoolean(); // bool
			d.searchForSummonedMonster = o.ReadBoolean(); // bool
			// searchMode is stored as a 4-byte int and cast back without a range check, so an
			// unrecognised number becomes an undefined SearchPlayerMode value instead of an error.
			d.searchMode = (SearchPlayerMode)o.ReadInt32(); // SearchPlayerMode
			d.specificHatred = o.ReadInt32(); // int
			d.useLuaImpl = o.ReadBoolean(); // bool

			return d;
		}

		public static void Write(BinaryWriter o, SearchPlayerDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.layer); // int
			o.Write(d.searchCooldown); // float
			o.Write(d.searchForLeader); // bool
			o.Write(d.searchForNonLeader); // bool
			o.Write(d.searchForSummonedMonster); // bool
			o.Write((int)d.searchMode); // SearchPlayerMode
			o.Write(d.specificHatred); // int
			o.Write(d.useLuaImpl); // bool
		}
	}
}
