// Stand-in for the Wwise sound engine: the result codes, callback types and settings objects the game passes to it.

public enum AKRESULT
{
	AK_NotImplemented = 0,
	AK_Success = 1,
	AK_Fail = 2,
	AK_FileNotFound = 3,
	AK_IDNotFound = 4,
}

public enum AkCallbackType
{
	AK_EndOfEvent = 0x0001,
}

public class AkMemSettings
{
	public uint uMaxNumPools;
}

public class AkDeviceSettings
{
}

public class AkStreamMgrSettings
{
	public uint uMemorySize;
}

public class AkInitSettings
{
	public uint uDefaultPoolSize;
}

public class AkPlatformInitSettings
{
	public uint uLEngineDefaultPoolSize;
	public float fLEngineDefaultPoolRatioThreshold;
}

public class AkMusicSettings
{
}
