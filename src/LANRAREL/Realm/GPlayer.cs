/*
 * Holds one player's profile as public fields and renders it as one XML-like element through
 * AppendTo. GetDataType returns the fixed type code 15916, and New gives an instance with every
 * field at its default.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	/// <summary>
	/// Network record holding a player's public profile; every field is public and can also be read
	/// and set from Lua through LANRAREL_Realm_GPlayerWrap.
	/// </summary>
	public sealed class GPlayer : Bean
	{
		public override int GetDataType()
		{
			return 15916;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// body, position and pet must be set before this runs, since ToString is called on
			// each of them directly. A null rolename or factionName concatenates as empty text,
			// and nested beans are wrapped in braces.
			sb.Append("<GPlayer roleid=\"" + roleid + "\" career=\"" + career + "\" sex=\"" + sex + "\" body=\"{" + body.ToString() + "}\" rolename=\"" + rolename + "\" level=\"" + level + "\" mainHeroId=\"" + mainHeroId + "\" change_npc_id=\"" + change_npc_id + "\" titleId=\"" + titleId + "\" up_star=\"" + up_star + "\" vipLevel=\"" + vipLevel + "\" factionId=\"" + factionId + "\" factionName=\"" + factionName + "\" status=\"" + status + "\" sceneId=\"" + sceneId + "\" position=\"{" + position.ToString() + "}\" featureId=\"" + featureId + "\" pet=\"{" + pet.ToString() + "}\">");
			sb.Append("</GPlayer>");
			// Returns the same builder that was passed in, so calls can be chained.
			return sb;
		}

		public static GPlayer New()
		{
			return new GPlayer();
		}

		public long roleid;

		public int career;

		public byte sex;

		// 幻化
		public GRoleSurface body;

		public string rolename;

		public int level;

		public int mainHeroId;

		public int change_npc_id;

		public int titleId;

		public int up_star;

		public int vipLevel;

		public long factionId;

		// 门派名字
		public string factionName;

		public int status;

		// B玩家在[线下个人模式]时为:-1,[线下组队忙碌状态][线下组队闲时状态]时为:0,其他情况为当前所在场景ID
		public int sceneId;

		public GPosition position;

		// 玩家光之子的特效ID
		public int featureId;

		public GPetSimpleInfo pet;
	}
}
