namespace CALTAVIA
{
	/// <summary>
	/// 模型品质: which model prefab a unit uses.
	/// </summary>
	public enum PrefabQuality
	{
		Low,
		Medium,
		High,
	}
}
