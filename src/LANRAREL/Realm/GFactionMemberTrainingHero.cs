/*
 * Holds one training-hero entry made of an index, an assist count and a nested GSimpleHero, and
 * moves each field to or from an OctetsStream by name, returning false for names it does not know.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFactionMemberTrainingHero : LANRAREL.Common.MarshalData
	{
		public int index = 0;
		public int assist_count = 0;
		/// <summary>
		/// Begins as a new GSimpleHero; UnmarshalField hands this instance to the stream and stores
		/// the object that comes back.
		/// </summary>
		public GSimpleHero hero = new GSimpleHero();
		public GFactionMemberTrainingHero()
		{
		}

		public override int GetDataType() 
		{
			return 103;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "index")
			{
				__os__.marshal(index);
				return true;
			}
		if (fieldName == "assist_count")
			{
				__os__.marshal(assist_count);
				return true;
			}
		if (fieldName == "hero")
			{
				__os__.marshal(hero);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "index")
			{
				index = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "assist_count")
			{
				assist_count = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "hero")
			{
				hero = (GSimpleHero)__os__.unmarshal(hero);
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GFactionMemberTrainingHero:{");
			// Prints as {GFactionMemberTrainingHero:{index:1,assist_count:3,hero:...}}, with the
			// hero's text supplied by AppendEx.
			sb.Append("index:").Append(index);
			sb.Append(",assist_count:").Append(assist_count);
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",hero:"), hero);
			sb.Append("}}");
			return sb;
		}

	}

}
