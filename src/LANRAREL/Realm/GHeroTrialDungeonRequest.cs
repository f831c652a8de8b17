/*
 * Carries one int, chapterId, which is written to and read from an OctetsStream by field name;
 * AppendTo gives a text form of it.
 */
using System.Text;


namespace LANRAREL.Realm
{
	public class GHeroTrialDungeonRequest : LANRAREL.Common.MarshalData
	{

		public int chapterId = 0;

		public GHeroTrialDungeonRequest()
		{
		}


		public override int GetDataType()
		{
			return 211;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "chapterId")
			{
				__os__.marshal(chapterId);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Replaces chapterId with the next int in the stream when the name matches. Otherwise it
		/// returns false without reading.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapterId")
			{
				chapterId = __os__.unmarshal_int();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GHeroTrialDungeonRequest:{") ;
			sb.Append("chapterId:").Append(chapterId);
			sb.Append("}}");
		
			return sb;
		}
	}
}
