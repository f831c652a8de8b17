namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;
	using System;
	using Object = UnityEngine.Object;
	public class GUITextureHolder
	{
		struct UITextureGroup
		{
			public UITexture[] UITextures {
				get;
				set;
			}
			public TextureReplaceMethod Method {
				get;
				set;
			}
		}

		struct ResourceIdentity
		{
			public string Name {
				get;
				set;
			}

			public string Extra {
				get;
				set;
			}

			public TextureReplaceMethod Method {
				get;
				set;
			}
		}

		struct ExternalTexture
		{
			sealed class TextureReplacer : Singleton<TextureReplacer>
			{
				public Texture Texture {
					get;
					set;
				}

				public void SetTexture(UITexture uiTexture)
				{
					uiTexture.SetTextureEx(this.Texture);
				}
			}

			sealed class MaterialReplacer : Singleton<MaterialReplacer>
			{
				public Material Material {
					get;
					set;
				}

				public void SetTexture(UITexture uiTexture)
				{
					if (uiTexture == null) {
						return;
					}

					uiTexture.material = this.Material;
				}
			}

			sealed class MatTexReplacer : Singleton<MatTexReplacer>
			{
				public Dictionary<string, Texture> ShaderProperties {
					get;
					private set;
				}

				public MatTexReplacer()
				{
					this.ShaderProperties = new Dictionary<string, Texture>(Singleton<stringEqualityComparer>.Instance);
				}

				public void SetTexture(UITexture uiTexture)
				{
					if (uiTexture == null) {
						return;
					}

					var material = uiTexture.material;
					if (material == null) {
						return;
					}

					var i = this.ShaderProperties.GetEnumerator();
					while (i.MoveNext()) {
						material.SetTexture(i.Current.Key, i.Current.Value);
					}

					if (uiTexture.panel != null) {
						uiTexture.MarkAsChanged();
						uiTexture.panel.RebuildAllDrawCalls();
					}
				}
			}

			public ResourceIdentity ResourceIdentity {
				get;
				set;
			}

			private string ExtraOrDefault {
				get {
					return string.IsNullOrEmpty(this.ResourceIdentity.Extra) ? this.ResourceIdentity.Name : this.ResourceIdentity.Extra;
				}
			}

			public void SetTexture(UITexture[] uiTextures)
			{
				var extra = this.ExtraOrDefault;

				switch (this.ResourceIdentity.Method) {
					case TextureReplaceMethod.TexDirect:
						Singleton<TextureReplacer>.Instance.Texture = this.GetAsset<Texture>(extra);
						this.ForEachUiTexture(uiTextures, Singleton<TextureReplacer>.Instance.SetTexture);
						break;
					case TextureReplaceMethod.MatDirect:
						Singleton<MaterialReplacer>.Instance.Material = this.GetAsset<Material>(extra);
						this.ForEachUiTexture(uiTextures, Singleton<MaterialReplacer>.Instance.SetTexture);
						break;
					case TextureReplaceMethod.TexInMat:
						var main = this.GetAsset<Texture>(this.ResourceIdentity.Name);
						var alphaMask = this.GetAsset<Texture>(extra);
						Singleton<MatTexReplacer>.Instance.ShaderProperties.Clear();
						Singleton<MatTexReplacer>.Instance.ShaderProperties["_MainTex"] = main;
						Singleton<MatTexReplacer>.Instance.ShaderProperties["_AlphaMask"] = alphaMask;
						this.ForEachUiTexture(uiTextures, Singleton<MatTexReplacer>.Instance.SetTexture);
						break;
				}
			}

			private void ForEachUiTexture(UITexture[] uiTextures, Action<UITexture> callback)
			{
				if ((uiTextures == null) || callback == null) {
					return;
				}

				foreach (var uiTexture in uiTextures) {
					callback(uiTexture);
				}
			}

			private T GetAsset<T>(string assetName) where T : Object
			{
				return Singleton<ResourceManAsync>.Instance.GetLoadedAsset(this.ResourceIdentity.Name, assetName) as T;
			}
		}

		class LoadingTexture
		{
			public ResourceIdentity ResourceIdentity {
				get;
				set;
			}

			public int GroupOrdinal {
				get;
				set;
			}

			public bool Overwritten {
				get;
				set;
			}

			public GUITextureHolder Holder {
				get;
				set;
			}

			public void OnLoaded(Object o)
			{
				if (this.Holder == null || !this.Holder.isWindowShown) {
					return;
				}

				if (this.Overwritten) {
					return;
				}

				var name = this.ResourceIdentity.Name;
				Singleton<ResourceManAsync>.Instance.MarkForPlaceholder(name);
				this.Holder.Convert(this);
			}
		}

		class LoadedTextureSelector : Singleton<LoadedTextureSelector>, ISelector<ExternalTexture>
		{
			public string TargetName {
				get;
				set;
			}

			public bool Select(ExternalTexture item)
			{
				return String.Equals(item.ResourceIdentity.Name, this.TargetName);
			}
		}

		class LoadingTextureSelector : Singleton<LoadingTextureSelector>, ISelector<LoadingTexture>
		{
			public string TargetName {
				get;
				set;
			}

			public bool Select(LoadingTexture item)
			{
				return String.Equals(item.ResourceIdentity.Name, this.TargetName);
			}
		}

		private List<UITextureGroup> uiTextureGroupList;
		private List<ExternalTexture> holdingTextures;
		private List<LoadingTexture> loadingTextures;
		private bool isWindowShown;	// 新 UI 框架的 guiWindow 必然在调用本息的 OnShow 和 OnHide 前进行加载与卸载。

		public GUITextureHolder()
		{
			this.uiTextureGroupList = new List<UITextureGroup>();
			this.holdingTextures = new List<ExternalTexture>();
			this.loadingTextures = new List<LoadingTexture>();
		}

		public int RegisterUiTextureGroup(TextureReplaceMethod method, params UITexture[] uiTextures)
		{
			this.uiTextureGroupList.Add(new UITextureGroup {
				Method = method,
				UITextures = uiTextures
			});

			return this.uiTextureGroupList.Count;
		}

		public void SetTexture(string textureName, int groupOrdinal, string extra = null)
		{
			if (this.uiTextureGroupList.Count < groupOrdinal) {
				return;
			}

			Singleton<LoadedTextureSelector>.Instance.TargetName = textureName;
			var holdingIndex = this.holdingTextures.FindIndex(Singleton<LoadedTextureSelector>.Instance.Select);
			if (holdingIndex >= 0) {
#if DEBUG
				Debug.LogFormat("get texture {0} {1} from cache :D", textureName, extra);
#endif
				this.Overwrite(groupOrdinal);
				this.SetTexture(this.holdingTextures[holdingIndex], groupOrdinal);
				return;
			}

			this.Overwrite(groupOrdinal);

			var resIden = new ResourceIdentity {
				Name = textureName,
				Method = this.uiTextureGroupList[groupOrdinal - 1].Method,
				Extra = extra
			};

			var loading = new LoadingTexture {
				Holder = this,
				GroupOrdinal = groupOrdinal,
				ResourceIdentity = resIden
			};

			this.loadingTextures.Add(loading);

#if DEBUG
			Debug.LogFormat("load texture {0} {1} :D", textureName, extra);
#endif
			Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(textureName, loading.OnLoaded);
		}

		public void OnWindowShow()
		{
			this.isWindowShown = true;
		}

		public void OnWindowHide()
		{
			this.isWindowShown = false;

			var textureName = String.Empty;
			for (int count = this.holdingTextures.Count, index = count - 1; index >= 0; --index) {
				textureName = this.holdingTextures[index].ResourceIdentity.Name;
				this.holdingTextures.RemoveAt(index);
				Singleton<ResourceManAsync>.Instance.UnmarkMainAndDependentForPlaceholder(textureName);

#if DEBUG
				Debug.LogFormat("release texture {0} :D", textureName);
#endif
			}
		}

		private void Convert(LoadingTexture loading)
		{
			Singleton<LoadingTextureSelector>.Instance.TargetName = loading.ResourceIdentity.Name;
			var loadingIndex = this.loadingTextures.FindIndex(Singleton<LoadingTextureSelector>.Instance.Select);
			if (loadingIndex < 0) {
#if DEBUG
				Debug.LogFormat("awww texture {0} is not registered, you are not supposed to here! :(", loading.ResourceIdentity.Name);
#endif
				return;
			}

			this.loadingTextures.RemoveAt(loadingIndex);

			var holding = new ExternalTexture {
				ResourceIdentity = loading.ResourceIdentity
			};

			this.holdingTextures.Add(holding);
			this.SetTexture(holding, loading.GroupOrdinal);

#if DEBUG
			Debug.LogFormat("set texture {0} :D", loading.ResourceIdentity.Name);
#endif
		}

		private void SetTexture(ExternalTexture holding, int ordinal)
		{
			var uiTextureGroup = this.uiTextureGroupList.GetItemEx(ordinal - 1);
			var uiTextures = uiTextureGroup.UITextures;
			if (uiTextures == null) {
				return;
			}

			holding.SetTexture(uiTextures);
		}

		private void Overwrite(int groupOrdinal)
		{
			LoadingTexture loading = null;
			for (int count = this.loadingTextures.Count, index = 0; index < count; ++index) {
				loading = this.loadingTextures[index];
				if (loading.GroupOrdinal != groupOrdinal) {
					continue;
				}

				loading.Overwritten = true;
			}
		}
	}
}
