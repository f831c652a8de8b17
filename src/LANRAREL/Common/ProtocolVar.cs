/*
 * Pairs a variable name with the descriptor of its type.
 */
namespace LANRAREL.Common
{
	public class ProtocolVar
	{
		public string		name;
		public ProtocolComplexType field;
	}
}
