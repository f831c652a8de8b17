/*
 * Diagnoses and recovers stalled bundle loads: a bundle of an operation counts as stuck when the
 * async loader has neither loaded nor queued it. CheckLoadingStuck only reports such bundles along
 * with the given state type, while RescueLoadingStuck queues them again with their resource type.
 */
using System.Text;
using System;
using System.Collections.Generic;

namespace CALTAVIA.Unity
{
	public class LoadingHelper
	{
		public static readonly LoadingHelper Instance = new LoadingHelper();
		public bool CheckLoadingStuck(IBundleLoadOperation op, Type state)
		{
			if(op == null)
				return false;

			bool result = false;
			List<string> missBundles = null;
			// The temporary list comes from the operation and is disposed when the block ends.
			using(TempList<string> bundles = op.GetBundles())
			{
				for (int i = 0; i < bundles.Count; ++i)
				{
					string bundle =  bundles[i];
					if (!BundleLoaderAsync.Instance.IsLoaded(bundle) &&
					    !BundleLoaderAsync.Instance.IsInLoadingQueue(bundle))
					{
						result = true;
						if(missBundles == null)
							missBundles = new List<string>(8);
						missBundles.Add(bundle);
					}
				}
			}
			
			// missBundles is non-null whenever result is true, since both are set together.
			if (result)
			{
				
				var sb = new StringBuilder();
				sb.AppendLine(string.Format("Detect stuck in {0}, stucked bundles:", state));

				for (int i = 0; i < missBundles.Count; ++i)
				{
					sb.AppendLine(missBundles[i]);
				}
			
				LogMan.Warning(sb.ToString());
			}
			return result;
		}

		public void RescueLoadingStuck(IBundleLoadOperation op)
		{
			if(op == null)
				return;
			using(TempList<string> bundles = op.GetBundles())
			{
			

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < bundles.Count; ++i)
			{
				string bundle = bundles[i];
				if (!BundleLoaderAsync.Instance.IsLoaded(bundle) &&
				    !BundleLoaderAsync.Instance.IsInLoadingQueue(bundle))
				{
					if(sb.Length==0)
						sb.AppendFormat("RescueLoadingStuck:\n");
					sb.AppendFormat("{0}\n", bundle);
                    // Each stuck bundle is queued again under the resource type the resource
                    // manager reports, and the warning lists every bundle rescued in this call.
                    ResourceType type = Singleton<ResourceManAsync>.Instance.GetResourceType(bundle);
					BundleLoaderAsync.Instance.Load(bundle, type);
				}
			}
			if(sb.Length > 0)
				LogMan.Warning(sb.ToString());
			}
		}
	}
}
