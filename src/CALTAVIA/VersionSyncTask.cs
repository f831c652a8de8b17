/*
 * Base for commit tasks that expose a version string and a received protocol, both settable only
 * by subclasses.
 */
using System;
using LANRAREL.IO;

namespace CALTAVIA
{
	public abstract class VersionSyncTask : NetworkCommitTask
	{
		public string Version { get; protected set; }

		public Protocol ReceiveProtocol { get; protected set; }
	}
}
