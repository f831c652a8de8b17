/*
 * Thin facade over BundlePathMan that maps bundle names to their quality variant and back,
 * optionally combining device quality with a per-prefab quality.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Unity
{
	public class BundleRemapMan
	{
		private static readonly BundleRemapMan s_instance = new BundleRemapMan();
		public static BundleRemapMan Instance { get { return s_instance; } }
		public string GetOriginalBundle(string bundle)
		{
			return Singleton<BundlePathMan>.Instance.GetOriginalBundle(bundle);
		}

		public string Remap(string bundle)
		{
			return Singleton<BundlePathMan>.Instance.GetBundleByQuality(bundle);
		}
		
		public string Remap(string bundle, PrefabQuality pq)
		{
			return Singleton<BundlePathMan>.Instance.GetBundleByQuality(bundle, GetBunldeQuality(pq));
		}

		/// <summary>
		/// Low wins if either side is Low. A High device serves the prefab's High or Medium, and a
		/// Medium device serves Medium for a High prefab and Low otherwise, e.g. a Medium device
		/// with a Medium prefab gives Low.
		/// </summary>
		private DeviceQuality GetBunldeQuality(PrefabQuality quality)
		{
			DeviceQuality devQuality = Os.DeviceQuality;
			if(devQuality == DeviceQuality.Low || quality == PrefabQuality.Low )
				return DeviceQuality.Low;
			if(devQuality == DeviceQuality.High){
				if(quality == PrefabQuality.High )
					return DeviceQuality.High;
				if (quality == PrefabQuality.Medium )
					return DeviceQuality.Medium;
			}

			if(devQuality == DeviceQuality.Medium){
				if(quality == PrefabQuality.High)
					return DeviceQuality.Medium;
				else
					return DeviceQuality.Low;
			}
			return DeviceQuality.Low;
		}
	}
}
