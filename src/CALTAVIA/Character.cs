/*
 * Bone anchors numbered in order, and character kinds as flags, e.g. Hero | Summoned = 5.
 */
using System;

namespace CALTAVIA
{
	/*角色骨骼类型*/
	public enum CharacterBoneType
	{
		hh_hit = 0,
		hh_center,
		hh_head,
	}
	
	[Flags]
	public enum CharacterType
	{
		Hero = 1,
		Monster = 2,
		Summoned = 4
	}
	
}
