// Stand-in for the Wwise sound engine (a device): it plays no sound. It keeps its base paths, file
// packages, banks and the events playing on each game object; the language, game parameters,
// switches, states and the listener are accepted and not kept. Stopping an event ends it and queues the
// end-of-event callback its poster asked for, which AkCallbackManager.PostCallbacks then delivers.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class AkSoundEngine
{
	public const int AK_DEFAULT_POOL_ID = -1;

	class PlayingEvent
	{
		public uint id;
		public string name;
		public GameObject gameObject;
		public uint flags;
		public AkCallbackManager.EventCallback callback;
		public object cookie;
	}

	static bool initialized;
	static uint nextID = 1;
	static readonly List<string> basePaths = new List<string>();
	static readonly Dictionary<uint, string> filePackages = new Dictionary<uint, string>();
	static readonly Dictionary<string, uint> banks = new Dictionary<string, uint>();
	static readonly List<PlayingEvent> playing = new List<PlayingEvent>();

	// The settings objects start at their defaults, so nothing is changed here.
	public static void GetDefaultDeviceSettings(AkDeviceSettings settings) {}
	public static void GetDefaultInitSettings(AkInitSettings settings) {}
	public static void GetDefaultPlatformInitSettings(AkPlatformInitSettings settings) {}
	public static void GetDefaultMusicSettings(AkMusicSettings settings) {}

	public static AKRESULT Init(AkMemSettings memSettings, AkStreamMgrSettings streamSettings, AkDeviceSettings deviceSettings,
		AkInitSettings initSettings, AkPlatformInitSettings platformSettings, AkMusicSettings musicSettings, uint preparePoolSize)
	{
		if (initialized)
			return AKRESULT.AK_Fail;
		initialized = true;
		return AKRESULT.AK_Success;
	}

	public static void Term()
	{
		StopAll();
		filePackages.Clear();
		banks.Clear();
		basePaths.Clear();
		initialized = false;
	}

	public static AKRESULT RenderAudio()
	{
		return Accepted();
	}

	public static AKRESULT Suspend() { return Accepted(); }
	public static AKRESULT WakeupFromSuspend() { return Accepted(); }

	public static AKRESULT SetBasePath(string basePath)
	{
		basePaths.Clear();
		return AddBasePath(basePath);
	}

	public static AKRESULT AddBasePath(string basePath)
	{
		if (!Directory.Exists(basePath))
			return AKRESULT.AK_Fail;
		basePaths.Add(basePath);
		return AKRESULT.AK_Success;
	}

	public static AKRESULT SetCurrentLanguage(string language) { return Accepted(); }

	public static AKRESULT LoadFilePackage(string fileName, out uint packageID, int poolID)
	{
		packageID = 0;
		foreach (string basePath in basePaths)
		{
			if (File.Exists(Path.Combine(basePath, fileName)))
			{
				packageID = nextID++;
				filePackages[packageID] = fileName;
				return AKRESULT.AK_Success;
			}
		}
		return AKRESULT.AK_FileNotFound;
	}

	public static AKRESULT UnloadFilePackage(uint packageID)
	{
		return filePackages.Remove(packageID) ? AKRESULT.AK_Success : AKRESULT.AK_IDNotFound;
	}

	public static AKRESULT UnloadAllFilePackages()
	{
		filePackages.Clear();
		return AKRESULT.AK_Success;
	}

	/// <summary>
	/// Any bank name succeeds once initialized and no file is read; Wwise looks the bank up and
	/// fails when it can't be found.
	/// </summary>
	public static AKRESULT LoadBank(string bankName, int poolID, out uint bankID)
	{
		bankID = 0;
		if (!initialized)
			return AKRESULT.AK_Fail;
		bankID = nextID++;
		banks[bankName] = bankID;
		return AKRESULT.AK_Success;
	}

	public static AKRESULT UnloadBank(string bankName)
	{
		return banks.Remove(bankName) ? AKRESULT.AK_Success : AKRESULT.AK_IDNotFound;
	}

	public static AKRESULT ClearBanks()
	{
		banks.Clear();
		return AKRESULT.AK_Success;
	}

	// Returns the playing ID, or 0 when the event can't be posted.
	public static uint PostEvent(string eventName, GameObject gameObject)
	{
		return PostEvent(eventName, gameObject, 0, null, null);
	}

	/// <summary>
	/// Any non-empty name is kept as playing until a StopAll; Wwise returns 0 for an event it can't
	/// find in a loaded bank, and ends an event by itself once its sounds finish, which this stub
	/// never does.
	/// </summary>
	public static uint PostEvent(string eventName, GameObject gameObject, uint flags, AkCallbackManager.EventCallback callback, object cookie)
	{
		if (!initialized || string.IsNullOrEmpty(eventName))
			return 0;
		PlayingEvent e = new PlayingEvent();
		e.id = nextID++;
		e.name = eventName;
		e.gameObject = gameObject;
		e.flags = flags;
		e.callback = callback;
		e.cookie = cookie;
		playing.Add(e);
		return e.id;
	}

	public static void StopAll()
	{
		StopPlaying(null, true);
	}

	public static void StopAll(GameObject gameObject)
	{
		StopPlaying(gameObject, false);
	}

	static void StopPlaying(GameObject gameObject, bool all)
	{
		for (int i = 0; i < playing.Count; )
		{
			PlayingEvent e = playing[i];
			if (!all && e.gameObject != gameObject)
			{
				i++;
				continue;
			}
			playing.RemoveAt(i);
			if (e.callback != null && (e.flags & (uint)AkCallbackType.AK_EndOfEvent) != 0)
				AkCallbackManager.Enqueue(e.callback, e.cookie, AkCallbackType.AK_EndOfEvent, e.gameObject);
		}
	}

	public static AKRESULT PostTrigger(string trigger, GameObject gameObject) { return Accepted(); }
	public static AKRESULT SetRTPCValue(string name, float value) { return Accepted(); }
	public static AKRESULT SetRTPCValue(string name, float value, GameObject gameObject) { return Accepted(); }
	public static AKRESULT ResetRTPCValue(string name, GameObject gameObject) { return Accepted(); }
	public static AKRESULT SetSwitch(string switchGroup, string switchState, GameObject gameObject) { return Accepted(); }
	public static AKRESULT SetState(string stateGroup, string state) { return Accepted(); }

	public static AKRESULT SetListenerPosition(float frontX, float frontY, float frontZ, float topX, float topY, float topZ,
		float posX, float posY, float posZ, uint listenerIndex)
	{
		return Accepted();
	}

	static AKRESULT Accepted()
	{
		return initialized ? AKRESULT.AK_Success : AKRESULT.AK_Fail;
	}
}
