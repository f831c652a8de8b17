/*
 * Three award states numbered in order: Close 0, Open 1, Empty 2.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	public enum AwardStatus
	{
		Close,
		Open,
		Empty
	}
}
