/*
 * Declares an abstract stream type adding no members to OctetsStream.
 */
using LANRAREL.Common;

namespace LANRAREL.IO
{
	public abstract class Stream : OctetsStream
	{

	}
}
