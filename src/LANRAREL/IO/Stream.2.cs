/*
 * An OctetsStream tied to its session, carrying the header-check state that Protocol.Decode keeps
 * between calls on a partly received frame.
 */
using LANRAREL.Common;
using LANRAREL.Common.Security;


namespace LANRAREL.IO
{
	public sealed class Stream : OctetsStream
	{
		internal Session session;

		internal bool check_policy = true;
		internal int checked_size = 0;

		
		internal Stream(Session s)
		{
			session = s;
		}

        internal Stream(Session s, int size)
			: base(size)
		{
			session = s;
		}
	}
}
