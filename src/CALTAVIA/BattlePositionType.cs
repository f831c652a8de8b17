/*
 * Battle position kinds numbered in order: Attack 0, Defense 1, ArenaDefense 2.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	public enum BattlePositionType
	{
		Attack,
		Defense,
		ArenaDefense,
	}
}
