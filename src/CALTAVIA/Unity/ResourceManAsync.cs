#define EDITOR_MODE

using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using Unique;

namespace CALTAVIA.Unity
{
	public class ResourceManAsync : Singleton<ResourceManAsync>
	{
		readonly ICallbackProcessor parallelCallbackProcessor = new ParallelCallbackProcessor();
		readonly ICallbackProcessor sequentialCallbackProcessor = new SequentialCallbackProcessor();
		readonly ResourceAllocatorAsync allocator = new ResourceAllocatorAsync();
		readonly List<UnityEngine.Object> lockedGlobalObjects = new List<UnityEngine.Object>();

		readonly string[] residentBundles =
		{
			"font_number",
			"atlas_general_chat", "atlas_general_common", "atlas_general_emji_tiger",
			"atlas_general_mix_adorn", "atlas_general_mix_board", "atlas_general_other",
			"atlas_general_other_add", "atlas_general_tutorial", "ui_common_currency",
			"ui_main_contents_menu", "ui_dungeon_list", "ui_main_town",
		};

		/// <summary>
		/// 游戏启动时需要加载的资源
		/// </summary>
		readonly string[] gameBootNeedBundles =
		{
			"ui_animation", Unique.Cameras.SmartCamera.UI_BLACK, CALTAVIA.Game.UIRenderToTexture.BundleName,
		};

		#region 资源加载
		public void RegisterLoadCallbackParallel(IBundleLoadOperation op, Action callback)
		{
			if (op != null)
				parallelCallbackProcessor.RegisterLoadCallback(op, callback);
		}
	
		public void RegisterLoadCallbackSequential(IBundleLoadOperation op, Action callback)
		{
			if (op != null)
				sequentialCallbackProcessor.RegisterLoadCallback(op, callback);
		}

		public IBundleLoadOperation PushLoadedSequential(Action callback, string bundle)
		{
			var ops = BundleLoadOperation.GetAlreadyLoadedBundleLoadOperation(bundle);
			RegisterLoadCallbackSequential(ops, callback);
			return ops;
		}

		/// <summary>
		/// 克隆一份资源。克隆出来的对象放到bundle中，方便骨骼动画BoneAnimationBinder。克隆出的资源，不会自动释放引用。
		/// </summary>
		/// <remarks>
		/// 注意：克隆资源后，还需要自动释放引用。执行UnloadUnsed会造成卡顿。
		/// </remarks>
		public IBundleLoadOperation CloneWithReference(string bundle, Action<GameObject> callback)
		{
            Global.Assert(callback != null);
			return this.Clone(bundle, () => CloneWithReferenceCallback(bundle, callback));
		}

		public IBundleLoadOperation CloneUI(string bundle, Action<GameObject> callback)
		{
            Global.Assert(callback != null);
			return this.Clone(bundle, () => CloneLoadedWithoutMainReference(bundle, callback));
		}

		private IBundleLoadOperation Clone(string bundle, Action callback)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
            Global.Assert(callback != null);

			#if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif
			MarkLoadMainAndDependent(bundle);
			IBundleLoadOperation ops = allocator.UnloadUnusedAndLoadParallel();
			RegisterLoadCallbackParallel(ops, callback);
			return ops;
		}

		private void CloneWithReferenceCallback(string bundle, Action<GameObject> callback)
		{
			GameObject go = CloneLoadedWithReference(bundle);
			callback(go);
			MarkUnloadMainAndDependent(bundle);
		}

		/// <summary>
		/// 同步克隆GameObject 主要用于骨骼动画 记得和MarkDestroyClonedFromReference配对
		/// </summary> 
		public GameObject CloneLoadedWithReference(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			#if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif
			return allocator.CloneLoadedWithReference(bundle, false);
		}

		/// <summary>
		///  分离Clone的引用，避免被ResourceManAsync释放
		/// </summary>
		public void MarkDetechClonedFromReference(string bundle, GameObject go)
		{
			allocator.DetechClonedWithReference(bundle, go);
		}

		/// <summary>
		/// 同步克隆GameObject
		/// </summary>
		public void CloneLoadedWithoutMainReference(string bundle, Action<GameObject> callback)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			#if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif
			GameObject go = allocator.CloneLoadedWithReference(bundle, true);
			callback(go);
			MarkUnloadMainAndDependent(bundle);
		}
		#endregion

		#region 资源加载/清理
		/// <summary>
		/// 导入bundle main Object与引用的bundle dependency Object。手工处理，避免引用计数忘记减1 造成资源泄露。
		/// </summary>
		/// <returns>若无资源加载，返回null</returns>
		public IBundleLoadOperation LoadMainAndDepend(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			#if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif
			MarkLoadMainAndDependent(bundle);
			IBundleLoadOperation ops = allocator.UnloadUnusedAndLoadParallel();
			RegisterLoadCallbackParallel(ops, () =>
			{
				this.MarkUnloadMainAndDependent(bundle);
			});
			return ops;
		}

		public IBundleLoadOperation LoadMainAndDepend(string bundle, Action<UnityEngine.Object> callback)
		{
            Global.Assert(!bundle.IsNullOrEmpty());

            if (callback == null)
                callback = (o) => { };

			#if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif
			MarkLoadMainAndDependent(bundle);
			IBundleLoadOperation ops = allocator.UnloadUnusedAndLoadParallel();
			RegisterLoadCallbackParallel(ops, () => LoadMainAndDependCallback(bundle, callback));
			return ops;
		}
		
		// ResourceManAsync里已经记录了引用次数
		private void LoadMainAndDependCallback(string bundle, Action<UnityEngine.Object> callback)
		{
			UnityEngine.Object obj = BundleLoaderAsync.Instance.GetLoadedMainAsset(bundle);
			callback(obj);
			this.MarkUnloadMainAndDependent(bundle);
		}

		/// <summary>
		/// 加载不打入依赖的资源，一般用于特效
		/// </summary>
		public IBundleLoadOperation LoadSoloObject(string bundle, Action<UnityEngine.Object, string> onLoad)
		{
            Global.Assert(!bundle.IsNullOrEmpty());

            #if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif

            if (onLoad == null)
                onLoad = (o, b) => { };

		    var ops = allocator.LoadSolo(bundle);
		    if (ops.isDone)
		    {
		        onLoad(BundleLoaderAsync.Instance.GetLoadedMainAsset(bundle), bundle);
				this.RegisterLoadCallbackParallel(ops, null);
            }
			else
            {
                MarkForPlaceholder(bundle);
                RegisterLoadCallbackParallel(ops, () => LoadSoloObjectCallback(bundle, onLoad)); 
            }
			return ops;
		}

		private void LoadSoloObjectCallback(string bundle, Action<UnityEngine.Object, string> onLoad)
		{
			UnityEngine.Object obj = BundleLoaderAsync.Instance.GetLoadedMainAsset(bundle);  // ResourceManAsync里已经记录了引用次数
			onLoad(obj, bundle);
            UnmarkForPlaceholder(bundle);
        }

		/// <summary>
		/// 卸载掉这个物体，这个物体必须没被实例化。
		/// </summary>
		public void UnloadSoloObject(string bundle)
		{
			if (bundle.IsNullOrEmpty())
				return;

			#if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif
			allocator.UnloadSoloObject(bundle);
		}

        public IBundleLoadOperation PreloadSoloObject(string bundle)
        {
            #if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif
			return LoadSoloObject(bundle, (obj, path) => UnloadSoloObject(path));
        }

        public void UnloadUnusedSoloObject(ResourceUsage.UsageType type)
        {
            allocator.UnloadUnusedSoloObject(type);
        }
              
		public void LoadBinaryFile(string file, Action<Stream> onLoad)
		{
			string path = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(file);
			if (FileUtils.FileExists(path))
			{
				using (Stream fs = FileUtils.OpenRead(path))
				{
					if (onLoad != null)
						onLoad(fs);
				}
				return;
			}
			LogMan.Crash("找不到文件 '{0}'", path);
		}

		public IBundleLoadOperation UnloadUnusedAndLoadParallel(Action callback = null)
		{
			IBundleLoadOperation op = allocator.UnloadUnusedAndLoadParallel();
			using (var list = op.GetBundles())
			{
				foreach (var bundle in list)
					MarkMainAndDependentForPlaceholder(bundle);
			}
			RegisterLoadCallbackParallel(op, () =>
			{
				using (var list = op.GetBundles())
				{
					foreach (var bundle in list)
					{
						UnmarkMainAndDependentForPlaceholder(bundle);
					}
				}
	
				if (callback != null)
					callback();
			});
			return op;
		}
	
		public IBundleLoadOperation UnloadUnusedAndLoadSequential(Action callback = null)
		{
			IBundleLoadOperation op = allocator.UnloadUnusedAndLoadSequential();
			using (var list = op.GetBundles())
			{
				foreach (var bundle in list)
					MarkMainAndDependentForPlaceholder(bundle);
			}
			RegisterLoadCallbackSequential(op, () =>
			{
				using (var list = op.GetBundles())
				{
					foreach (var bundle in list)
					{
						UnmarkMainAndDependentForPlaceholder(bundle);
					}
				}
	
				if (callback != null)
					callback();
			});
			return op;
		}
	
		/// <summary>
		/// 导入main 及非依赖项
		/// 控制内存释放的实际方法
		/// </summary>
		public int UnloadUnused()
		{
			return allocator.UnloadUnused();
		}
	
		public bool CanUnloadBundle(string file)
		{
			return allocator.CanUnloadBundle(file);
		}

		public void UnloadBreakedBundle(string bundle)
		{
			allocator.Remove(bundle);
			BundleLoaderAsync.Instance.UnloadAssets(bundle);
		}
		#endregion
	
		#region 打包管理
		public void MarkForPlaceholder(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			allocator.MarkForPlaceholder(bundle);
		}
        	
		public void UnmarkForPlaceholder(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			allocator.UnmarkForPlaceholder(bundle);
		}
	
		public void MarkMainAndDependentForPlaceholder(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			#if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif
			allocator.MarkMainAndDependentForPlaceholder(bundle);
			string[] depends = Singleton<BundleDependencyForMain>.Instance.GetDepend(bundle);
			if (depends != null)
			{
				foreach (string depend in depends)
				{
					this.MarkMainAndDependentForPlaceholder(depend);
				}
			}
		}
	
		public void UnmarkMainAndDependentForPlaceholder(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			#if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif
			allocator.UnmarkMainAndDependentForPlaceholder(bundle);
			string[] depends = Singleton<BundleDependencyForMain>.Instance.GetDepend(bundle);
			if (depends != null)
			{
				foreach (string depend in depends)
				{
					this.UnmarkMainAndDependentForPlaceholder(depend);
				}
			}
		}	

		/// <summary>
		/// 载入与释放 保持独立
		/// </summary>
		public void MarkLoadGlobal(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			MarkForPlaceholder(bundle);
			allocator.MarkLoadGlobal(bundle);
		}
		
		public void MarkUnloadGlobal(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			UnmarkForPlaceholder(bundle);
		}

		/// <summary>
		/// 载入与释放 保持独立
		/// </summary>
		public void MarkLoadAtom(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			MarkForPlaceholder(bundle);
			allocator.MarkLoadAtom(bundle);
		}
		
		public void MarkUnloadAtom(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			UnmarkForPlaceholder(bundle);
		}	

		/// <summary>
		/// 这是很通常的处理方式 1 MarkLoadMain 加载
		/// 引用计数+1
		/// </summary>
		public void MarkLoadMainAndDependent(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			#if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif
			MarkMainAndDependentForPlaceholder(bundle);
			allocator.MarkLoadMainAndDependent(bundle);
			string[] depends = Singleton<BundleDependencyForMain>.Instance.GetDepend(bundle);
			if (depends != null)
			{
				foreach (string depend in depends)
				{
					this.MarkLoadMainAndDependent(depend);
				}
			}
		}
	
		/// <summary>
		/// 这是很通常的处理方式 2 当处理完之后，引用计数-1，减少加载次数的时候就是 MarkUnloadMain 卸载
		/// </summary>
		public void MarkUnloadMainAndDependent(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			#if(EDITOR_MODE)
			bundle = BundleRemapMan.Instance.Remap(bundle);
			#endif
			this.UnmarkMainAndDependentForPlaceholder(bundle);
			string[] depends = Singleton<BundleDependencyForMain>.Instance.GetDepend(bundle);
			if (depends != null)
			{
				foreach (string depend in depends)
				{
					this.MarkUnloadMainAndDependent(depend);
				}
			}
		}
		#endregion

		#region 属性接口
	
		public bool IsBundleHasReference(string bundle)
		{
            if (!string.IsNullOrEmpty(bundle))
            {
                #if EDITOR_MODE
                bundle = BundleRemapMan.Instance.Remap(bundle);
                #endif
                return allocator.IsBundleHasReference(bundle);
            }
            else
                return false;
		}
		#endregion

		#region 管理相关
        public void Init()
        {
            this.SetLoadingPriority(DeviceClassifier.DeviceQuality == DeviceQuality.High ? UnityEngine.ThreadPriority.High : UnityEngine.ThreadPriority.Normal);
            this.SetWWWThreadPriority(DeviceClassifier.DeviceQuality == DeviceQuality.High ? UnityEngine.ThreadPriority.High : UnityEngine.ThreadPriority.Normal);
        }
        
        public void SetLoadingPriority(ThreadPriority priority)
        {
            UnityEngine.Application.backgroundLoadingPriority = priority;
        }

        public void SetWWWThreadPriority(ThreadPriority priority)
        {
            if (BundleLoaderAsync.Instance!=null)
                BundleLoaderAsync.Instance.SetWWWThreadPriority(priority);
        }

		public void Update()
		{
			allocator.Update();
			parallelCallbackProcessor.Update();
			sequentialCallbackProcessor.Update();
		}

		/// <summary>
		/// 清除所有资源
		/// </summary>
		public void Release()
		{
			allocator.Release();
			parallelCallbackProcessor.Clear();
	        sequentialCallbackProcessor.Clear();
            Singleton<BundleDependency>.Instance.Clear();
			Singleton<BundleDependencyForMain>.Instance.Clear();
		}

		/// <summary>
		/// 清除缓存
		/// </summary>
		public bool CleanCache()
		{
            bool success = false;
		    try
		    {
		        if (Caching.CleanCache())
		        {
                    success = true;
                    LogMan.Log("Clean unity cache success");
                }
		        else
		        {
                    LogMan.Log("Clean unity cache failed");
                }
		    }
		    catch (Exception ex)
		    {
                LogMan.Log("Clean unity cache failed:{0}", ex.Message);
            }
            return success;
        }

		/// <summary>
		/// 登出的时候清楚资源
		/// </summary>
		public void OnUserLogout()
		{
			parallelCallbackProcessor.Clear();
	        sequentialCallbackProcessor.Clear();
            ResourceReleaseMan.Instance.UnloadAll(ResourceUsage.UsageType.All);
            AtlasSplitMan.Instance.UnloadAll();
		}
		#endregion

		#region 获取相关
		public IBundleLoadOperation GetBundleLoadOperation(IEnumerable<IBundleLoadOperation> ops)
		{
            IBundleLoadOperation op = BundleLoadOperation.GetCombinedLoadOperation(ops);
            return op;
		}

		public UnityEngine.Object GetLoadedAsset(string bundle, string name)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			return BundleLoaderAsync.Instance.GetLoadedAsset(bundle, name);
		}
		
		public Shader GetLoadedShader(string shaderName)
		{
            Shader go = GetLoadedAsset("shaders", shaderName) as Shader;
            return go;
		}

		/// <returns>如果预载入没有完成，返回null</returns>
		public UnityEngine.Object GetLoadedMainAsset(string bundle)
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			return BundleLoaderAsync.Instance.GetLoadedMainAsset(bundle);
		}

		/// <returns>如果预载入没有完成，返回null</returns>
		public T GetLoadedMainAsset<T>(string bundle) where T : UnityEngine.Object
		{
			Global.Assert(!bundle.IsNullOrEmpty());
			return BundleLoaderAsync.Instance.GetLoadedMainAsset<T>(bundle);
		}
		
		public ResourceType GetResourceType(string bundle)
		{
			ResourceType type = Singleton<BundlePathMan>.Instance.GetResourceType(bundle);
			return type;
		}
		#endregion

		#region 资源管理相关
		/// <summary>
		/// 开机需要的资源，包括UI资源和黑屏图，资源加载结束后，调用UIAnimation的静态方法SetCustomPredefinedAnimations
		/// </summary>
		public IBundleLoadOperation LoadGameBootStateNeedResource()
		{
			foreach (string bundle in gameBootNeedBundles)
				this.MarkLoadMainAndDependent(bundle);
			
			IBundleLoadOperation asyncOperation = this.UnloadUnusedAndLoadParallel(() =>
			{
                UnityEngine.Object obj = GetLoadedMainAsset("ui_animation");
                UIAnimation.SetCustomPredefinedAnimations(obj);
                MarkUnloadMainAndDependent("ui_animation");
			});
			return asyncOperation;
		}

		/// <summary>
		/// 资源管理，加载常驻资源
		/// </summary>
		public void LoadResidentBundles()
		{
			LogMan.Log("load resident bundles");
			foreach (string bundle in residentBundles)
				this.MarkLoadMainAndDependent(bundle);
			
			this.UnloadUnusedAndLoadParallel(null);
		}

        /// <summary>
        /// 用于保存常驻的对象，防止被释放
        /// </summary>
        public void LockGlobalObjects(params UnityEngine.Object[] objs)
        {
            lockedGlobalObjects.AddRange(objs);
        }
        /// <summary>
        /// 清除用于保存常驻的对象
        /// </summary>
        public void ClearLockedGlobalObjects()
        {
            lockedGlobalObjects.Clear();
        }
		/// <summary>
		/// 卸载常驻资源
		/// </summary>
		public void UnloadResidentBundles()
		{
			foreach (string bundle in residentBundles)
				this.UnmarkMainAndDependentForPlaceholder(bundle);
		}

        /// <summary>
        /// 清除启动图和资源残留
        /// </summary>
        public void DestroyResourceResidue()
        {
            foreach (string bundle in gameBootNeedBundles)
                this.MarkUnloadMainAndDependent(bundle);

            this.UnloadResidentBundles();

            // 清除残留
            this.parallelCallbackProcessor.Clear();
            this.sequentialCallbackProcessor.Clear();
            ResourceReleaseMan.Instance.UnloadAll(ResourceUsage.UsageType.All);
        }

        /// <summary>
        /// 清除回调。这主要是为了，当应用从后台回来后，重建回调。（因为回调中还有重建的需求，所以要先清除，避免新方法被清除了）
        /// </summary>
        public void ClearCallbackProcessor()
        {
            this.parallelCallbackProcessor.Clear();
            this.sequentialCallbackProcessor.Clear();
        }
		#endregion
	}
}
