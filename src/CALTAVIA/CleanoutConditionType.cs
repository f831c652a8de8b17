/*
 * Cleanout conditions take the bit values 1, 2 and 4, so 3 is unnamed.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
public enum CleanoutConditionType
{
	RoleLevel=1,
	StarLevel=2,
	VipLevel=4,
}
}
