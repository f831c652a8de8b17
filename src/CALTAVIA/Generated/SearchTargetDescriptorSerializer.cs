/*
 * Serializes a SearchTargetDescriptor as a presence byte and ten fields. attrs and unitTypes are
 * handed to list serializers, and the rest are written as bools, ints, a float and the searchMode
 * enum. Read and Write walk the fields in the same order, so each value is identified solely by
 * its position.
 */
using System.Collections.Generic;
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class SearchTargetDescriptorSerializer : IConfigSerializer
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
			Write(writer, (SearchTargetDescriptor)o);
		}

		public static SearchTargetDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			SearchTargetDescriptor d = new SearchTargetDescriptor();

			// attrs leads the record, so every later field's offset depends on how many bytes
			// ListCharacterAttributeSerializer uses.
			d.attrs = ListCharacterAttributeSerializer.Read(o); // List<CharacterAttribute>
			d.isSearchNpcTemplateID = o.ReadBoolean(); // bool
			d.layer = o.ReadInt32(); // int
			d.npcTemplateID = o.ReadInt32(); // int
			d.randomSelectTarget = o.ReadBoolean(); // bool
			d.searchCooldown = o.ReadSingle(); // float
			d.searchMode = (SearchPlayerMode)o.ReadInt32(); // SearchPlayerMode
			// targetTypes is a plain int on the wire, unlike searchMode, which is cast to and from
			// SearchPlayerMode.
			d.targetTypes = o.ReadInt32(); // int
			d.unitTypes = ListUnitTypeSerializer.Read(o); // List<UnitType>
			d.useLuaImpl = o.ReadBoolean(); // bool

			return d;
		}

		public static void Write(BinaryWriter o, SearchTargetDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;

			ListCharacterAttributeSerializer.Write(o, d.attrs); // List<CharacterAttribute>
			o.Write(d.isSearchNpcTemplateID); // bool
			o.Write(d.layer); // int
			o.Write(d.npcTemplateID); // int
			o.Write(d.randomSelectTarget); // bool
			o.Write(d.searchCooldown); // float
			o.Write((int)d.searchMode); // SearchPlayerMode
			o.Write(d.targetTypes); // int
			ListUnitTypeSerializer.Write(o, d.unitTypes); // List<UnitType>
			o.Write(d.useLuaImpl); // bool
		}
	}
}
