/*
 * Rewrites the render queue of GFX effect materials as bundles load, packing wide source ranges
 * into narrow target ranges. Filter loads every Material from an AssetBundle and sends those whose
 * shader name is in a fixed set to the first allocator whose inclusive source range contains the
 * current queue. That allocator assigns a queue from its target range once per material, recycling
 * the queues of destroyed materials before handing out new ones.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class MeterialFilterMan : Singleton<MeterialFilterMan>
	{
		private class DepthRangeAllocater
		{
			private readonly Dictionary<Material, int> materialDepth = new Dictionary<Material, int>();
			private readonly Stack<int> freeDepth = new Stack<int>();
			readonly int depthFrom;
			readonly int depthTo;
			readonly int depthTargetFrom;
			readonly int size;
			int nextIndex;
			public DepthRangeAllocater(int depthFrom,int depthTo, int depthTargetFrom, int depthTargetTo)
			{
				this.depthFrom = depthFrom;
				this.depthTo = depthTo;
				this.depthTargetFrom = depthTargetFrom;
				// The target range is half-open: a target of 2800 to 2805 yields 2800 through
				// 2804.
				this.size = depthTargetTo - depthTargetFrom;
				this.nextIndex = 0;
			}

			public bool CanAccpet(Material mat)
			{
				return mat.renderQueue >= this.depthFrom && mat.renderQueue <= this.depthTo ;
			}

			public void Filter(Material mat)
			{
				// A material that already has a queue keeps it, so loading another bundle with the
				// same material does not reshuffle it.
				if(materialDepth.ContainsKey(mat))
					return;
				RemoveUnused();
				mat.renderQueue = materialDepth[mat] = AllocRenderQueue(mat);
			}
			
			private void RemoveUnused()
			{
				using (TempList<Material> unuseds = TempList<Material>.Alloc()) 
				{
					var e = materialDepth.GetEnumerator();
					while (e.MoveNext())
					{
						// Unity's equality reports destroyed materials as null, so their keys are
						// removed and their queues freed for reuse.
						if (e.Current.Key == null)
						{
							unuseds.Add(e.Current.Key);
							freeDepth.Push(e.Current.Value);
						}
					}

					for(int i=0;i<unuseds.Count;++i)
					{
						materialDepth.Remove(unuseds[i]);
					}
				}
			}

			private int AllocRenderQueue(Material mat) 
			{
				if(freeDepth.Count>0)
				{
					return freeDepth.Pop();
				}
				else
				{
					// Without freed queues, the target range is handed out in turn and wraps. For
					// example, target 2900 to 2910 gives 2900, 2901 up to 2909, then 2900 again,
					// so materials may share a queue.
					int ret = depthTargetFrom + (nextIndex++)%this.size;
					return ret;
				}
			}
		}

		private static readonly HashSet<string> additiveGfxShaderNames;
		private readonly DepthRangeAllocater[] mappers;

		public MeterialFilterMan()
		{
			// Queues below 2800, from 3000 to 3049 and above 8000 match no allocator and are left
			// unchanged; queues from 3050 up are packed into 3010 through 3994.
			mappers = new DepthRangeAllocater[]{
				new DepthRangeAllocater(2800, 2899, 2800, 2805),
				new DepthRangeAllocater(2900, 2999, 2900, 2910),
				new DepthRangeAllocater(3050, 3099, 3010, 3020),
				new DepthRangeAllocater(3100, 3149, 3020, 3320),
				new DepthRangeAllocater(3150, 3199, 3320, 3340),
				new DepthRangeAllocater(3200, 3249, 3340, 3940),
				new DepthRangeAllocater(3250, 3299, 3940, 3980),
				new DepthRangeAllocater(3300, 8000, 3980, 3995)
			};
		}
		public void Filter(AssetBundle bundle)
		{
			foreach (var mat in bundle.LoadAllAssets<Material>())
			{
				FilterGfxForDepth(mat);
			}
		}

		private void FilterGfxForDepth(Material mat)
		{
			if (mat == null || mat.shader == null)
				return;
			if (!IsGfxShader(mat.shader.name))
				return;
			// Only the first matching allocator is used; the source ranges do not overlap, so at
			// most one matches.
			for (int i=0;i<mappers.Length;++i)
			{
				var mapper = mappers[i];
				if(mapper.CanAccpet(mat))
				{
					mapper.Filter(mat);
					break;
				}
			}
		}

		private bool IsGfxShader(string shadername)
		{
			return additiveGfxShaderNames.Contains(shadername);
		}
		
		static MeterialFilterMan()
		{
			// Names are compared ordinally, so a shader name must match exactly, including case.
			var hash = new HashSet<string>(StringComparer.Ordinal);
			hash.Add("Unique/GFX/Mesh(Additive)");
			hash.Add("Unique/GFX/Mesh(Additive)VertexAlpha");
			hash.Add("Unique/GFX/Particle(Additive)");
			hash.Add("Unique/GFX/Plane(Additive)");
			hash.Add("Unique/GFX/PlaneAdditiveDissolve");
			hash.Add("Unique/GFX/Plane(Fluid Additive)");
			hash.Add("Unique/GFX/Plane(Mask Additive)");
			
			hash.Add("Unique/GFX/Mesh(Alpha Blended)");
			hash.Add("Unique/GFX/Mesh(Alpha Blended)VertexAlpha");
			hash.Add("Unique/GFX/Particle(Alpha Blended)");
			hash.Add("Unique/GFX/Plane(Alpha Blended)");
			hash.Add("Unique/GFX/PlaneAlphaBlendedDissolve");
			hash.Add("Unique/GFX/Plane(Fluid Alpha Blended)");
			hash.Add("Unique/GFX/Plane(Mask Alpha Blended)");
			additiveGfxShaderNames = hash;
		}
	}
}
