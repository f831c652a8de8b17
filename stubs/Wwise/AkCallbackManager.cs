// Stand-in for the Wwise callback manager: callbacks raised by the sound engine wait in a queue
// until the game calls PostCallbacks, which delivers them on the caller's thread.
using System.Collections.Generic;

public static class AkCallbackManager
{
	public delegate void EventCallback(object in_cookie, AkCallbackType in_type, object in_info);
	public delegate void MonitoringCallback(int in_errorCode, int in_errorLevel, uint in_playingID, ulong in_gameObjID, string in_msg);

	struct Pending
	{
		public EventCallback callback;
		public object cookie;
		public AkCallbackType type;
		public object info;
	}

	static readonly Queue<Pending> pending = new Queue<Pending>();
	static bool initialized;

	public static AKRESULT Init()
	{
		initialized = true;
		return AKRESULT.AK_Success;
	}

	public static void Term()
	{
		pending.Clear();
		initialized = false;
	}

	// Monitoring messages come from a real engine's profiler; this one raises none.
	public static void SetMonitoringCallback(int in_level, MonitoringCallback in_cb)
	{
	}

	internal static void Enqueue(EventCallback callback, object cookie, AkCallbackType type, object info)
	{
		Pending p;
		p.callback = callback;
		p.cookie = cookie;
		p.type = type;
		p.info = info;
		pending.Enqueue(p);
	}

	// Delivers the waiting callbacks and returns how many there were.
	public static int PostCallbacks()
	{
		if (!initialized)
			return 0;
		int count = pending.Count;
		for (int i = 0; i < count; i++)
		{
			Pending p = pending.Dequeue();
			p.callback(p.cookie, p.type, p.info);
		}
		return count;
	}
}
