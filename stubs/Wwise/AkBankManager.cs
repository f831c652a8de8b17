// Stand-in for the Wwise bank manager: counts the loads of each bank, and unloads a bank from the
// sound engine at the next DoUnloadBanks after its last UnloadBank.
using System.Collections.Generic;

public static class AkBankManager
{
	static readonly Dictionary<string, int> refCounts = new Dictionary<string, int>();
	static readonly List<string> toUnload = new List<string>();

	public static void LoadBank(string name)
	{
		int count;
		if (refCounts.TryGetValue(name, out count))
		{
			refCounts[name] = count + 1;
			toUnload.Remove(name);
			return;
		}
		uint bankID;
		AKRESULT ret = AkSoundEngine.LoadBank(name, AkSoundEngine.AK_DEFAULT_POOL_ID, out bankID);
		if (ret != AKRESULT.AK_Success)
		{
			UnityEngine.Debug.LogWarning("Wwise: Bank " + name + " failed to load (" + ret + ")");
			return;
		}
		refCounts[name] = 1;
	}

	public static void UnloadBank(string name)
	{
		int count;
		if (!refCounts.TryGetValue(name, out count))
			return;
		if (count > 1)
		{
			refCounts[name] = count - 1;
			return;
		}
		refCounts.Remove(name);
		toUnload.Add(name);
	}

	public static void DoUnloadBanks()
	{
		foreach (string name in toUnload)
			AkSoundEngine.UnloadBank(name);
		toUnload.Clear();
	}

	public static void Reset()
	{
		refCounts.Clear();
		toUnload.Clear();
	}
}
