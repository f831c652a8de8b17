/*
 * Renders one or more 3D models into a UITexture. Awake builds an off-screen root at a
 * per-instance slot, a camera writing into a new RenderTexture that uiTexture shows, and a model
 * root that drags rotate. Each added model is wrapped in its own child GameObject and appended to
 * a list. Index-based calls for transforms, actions, effects and hidden children all refer to
 * models by insertion order. Release removes models and effects, and OnDestroy frees the root, the
 * texture and the slot.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;
using System.Collections.Generic;
using LuaInterface;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIModel : MonoBehaviour
	{
		/// <summary>
		/// Transform calls move the wrapper root rather than the model itself. The model sits under
		/// the wrapper.
		/// </summary>
		private class ModelObject
		{
			public GameObject root;
			
			public Model model;
		}

		private List<ModelObject> models = new List<ModelObject>();

		/// <summary>
		/// Effects keyed by the index of the model they were attached to. ClearGFX empties a list
		/// but keeps its key.
		/// </summary>
		Dictionary<int, List<GFX>> gfxs = new Dictionary<int, List<GFX>>();

		public int textureWidth;

		public int textureHeight;

		public UITexture uiTexture;

		public Vector3 cameraOffset = new Vector3(0, 0, -2);

		public Vector3 cameraRot;

		public float cameraFOV = 35;

		public Collider dragRegion;

		public float dragSpeed = 0.6f;

		public bool dragableX = true;

		public bool dragableY = false;

		public bool staticBundle;

		public string bundle;

		public Vector3 rootRotation;

		public Light[] lights;

		private GameObject root;

		private GameObject goCamera;

		private Camera modelCamera;

		private RenderTexture renderTexture;

		private GameObject modelRoot;

		/// <summary>
		/// A copy of the inspector rootRotation that Release restores, undoing drag rotation.
		/// </summary>
		private Vector3 rootOriRotaion;

		/// <summary>
		/// Each instance's root is placed at this offset times a slot number that no live instance
		/// holds, for example slot 3 at (3000,3000,3000), so scenes do not overlap. The slot is
		/// freed in OnDestroy.
		/// </summary>
		private static Vector3 rootOffset = new Vector3(1000, 1000, 1000);

		private static int instanceCount = 0;

		/// <summary>
		/// Shared by all instances. Awake takes the lowest free slot from 1 upward; for example,
		/// with {1, 3} in use it takes 2.
		/// </summary>
		private static HashSet<int> usedSlots = new HashSet<int>();

		private int slot;

		public void Awake()
		{
			++instanceCount;
			slot = 1;
			while (usedSlots.Contains(slot))
				++slot;
			usedSlots.Add(slot);
			rootOriRotaion = rootRotation;
			root = new GameObject ("UIModel");
			root.transform.localPosition = rootOffset * slot;
			if (uiTexture)
			{
				renderTexture = new RenderTexture(textureWidth, textureHeight, 24);

				goCamera = new GameObject ("camera");
				goCamera.transform.SetParent (root.transform, false);
				goCamera.transform.localPosition = cameraOffset;
				goCamera.transform.localRotation = Quaternion.Euler (cameraRot);
				modelCamera = goCamera.AddComponent<Camera> ();
				modelCamera.fieldOfView = cameraFOV;
				modelCamera.farClipPlane = 100f;
				modelCamera.nearClipPlane = 0.01f;
				modelCamera.clearFlags = CameraClearFlags.SolidColor;
				// Every layer except the UITexture's own is drawn, so the UI widget does not show
				// up in its own texture. For example, layer 5 clears only bit 5.
				modelCamera.cullingMask = ~(1 << uiTexture.gameObject.layer);
				modelCamera.targetTexture = renderTexture;
				uiTexture.mainTexture = renderTexture;
				uiTexture.width = renderTexture.width;
				uiTexture.height = renderTexture.height;
			}

			modelRoot = new GameObject ("root");
			// The rotation is set while modelRoot has no parent. Because SetParent is called with
			// false, that value becomes its local rotation under root.
			modelRoot.transform.rotation = Quaternion.Euler (rootRotation);
			modelRoot.transform.SetParent (root.transform, false);
			
			if (lights != null)
			{
				for (int i = 0; i < lights.Length; ++i)
				{
					// Lights start disabled, and SetLightEnable turns individual ones on.
					lights[i].SetEnabledEx(false);
				}
			}

			if (dragRegion != null)
				dragRegion.OnDrag(OnDrag);

			// A static bundle is loaded at once, so it becomes model index 0.
			if (staticBundle && !string.IsNullOrEmpty(bundle))
			{
				AddModel(bundle);
			}
		}

		/// <summary>
		/// Overrides the slot-based position chosen in Awake.
		/// </summary>
		public void SetRootPosition(Vector3 pos)
		{
			root.transform.position = pos;
		}

		public void OnDestroy ()
		{
			GameObjectUtil.Destroy (root);
			--instanceCount;
			usedSlots.Remove(slot);
			if (renderTexture != null)
			{
				// The RenderTexture is not a child of root, so destroying root does not free it.
				Destroy(renderTexture);
				renderTexture = null;
			}
		}

		/// <summary>
		/// Values are always stored, but they reach the camera only if one was made, which requires
		/// uiTexture.
		/// </summary>
		public void SetCamera (Vector3 pos, Vector3 rot, float fov)
		{
			cameraOffset = pos;
			cameraRot = rot;
			cameraFOV = fov;
			if (goCamera != null && modelCamera != null)
			{
				goCamera.transform.localPosition = cameraOffset;
				goCamera.transform.localRotation = Quaternion.Euler (cameraRot);
				modelCamera.fieldOfView = cameraFOV;
			}
		}

		/// <summary>
		/// root is not parented under this object, so it is hidden and shown by hand along with
		/// this component.
		/// </summary>
		void OnDisable ()
		{
			root.SetActiveEx(false);
		}

		void OnEnable ()
		{
			root.SetActiveEx(true);
		}

		public void Release()
		{
			// Effects are cleared first, while the models they are attached to still exist.
			foreach (var item in gfxs)
			{
				ClearGFX(item.Key);
			}

			for (int i = 0; i < models.Count; ++i)
			{
				ModelObject m = models[i];
				m.model.SetParent(null, false);
				m.model.Destroy();
				GameObjectUtil.Destroy(m.root);
			}
			models.Clear();

			if (modelRoot != null)
				modelRoot.transform.localRotation = Quaternion.Euler(rootOriRotaion);
		}

		public void AddModel (string bundle)
		{
			AddModel(bundle, null);
		}

		/// <summary>
		/// The model is added to the list as soon as it is created, so its index is valid right
		/// away. The Lua callback receives the argument that CreateModel passes to its callback.
		/// </summary>
		public void AddModel (string bundle, LuaFunction luaCallback)
		{
			GameObject model = new GameObject ("model");
			model.transform.SetParent (modelRoot.transform, false);
			Model m = null;
			if (luaCallback != null)
			{
				m = ModelManager.Instance.CreateModel(ResourceGameObjectTag.UI, bundle, 1, true, x=>luaCallback.Call(x));
			}
			else
			{
				m = ModelManager.Instance.CreateModel(ResourceGameObjectTag.UI, bundle, 1, true, null);
			}
			
			m.SetParent (model.transform,false);
			ModelObject o = new ModelObject ();
			o.root = model;
			o.model = m;
			models.Add (o);
		}

		public void AddModel(Model model)
		{
			if (model == null)
				return;
			GameObject root = new GameObject ("model");
			root.transform.SetParent (modelRoot.transform, false);
			model.SetParent (root.transform, false);
			ModelObject o = new ModelObject ();
			o.root = root;
			o.model = model;
			models.Add (o);
		}

		/// <summary>
		/// An unknown modelId adds nothing, so the next model added takes the index this one would
		/// have had. func is called with no arguments.
		/// </summary>
		public void AddModel (int modelId, LuaFunction func)
		{
			CALTAVIA.ConfModel conf = Config.Get<CALTAVIA.ConfModel> (modelId);
			if (conf != null)
			{
				GameObject model = new GameObject ("model");
				model.transform.SetParent (modelRoot.transform, false);
				ModelInfo info = ModelInfo.Create (conf, false, true, PrefabQuality.High);
				var m = ModelManager.Instance.CreateModel(ResourceGameObjectTag.UI, info,true, x=>{
					if (func != null)
						func.Call();
				});

				m.SetParent (model.transform,false);
				ModelObject o = new ModelObject ();
				o.root = model;
				o.model = m;
				models.Add (o);
			}
		}

		/// <summary>
		/// An index without a model is ignored. An empty bone attaches the effect to the model
		/// itself.
		/// </summary>
		public void AddGfx (string bundle, string bone, int index = 0)
		{
			if (models.Count > index)
			{
				Model m = models[index].model;
				if (m != null)
				{
					GFX gfx = GFXManager.Instance.CreateGFX (m, ResourceGameObjectTag.UI);
					gfx.Load (bundle, PrefabQuality.High);
					gfx.Play ();
					if (string.IsNullOrEmpty(bone))
					{
						m.AttachChild (gfx); 
					}
					else
					{
						m.AttachChildToBone (gfx, bone);
					}
					if (!gfxs.ContainsKey (index))
					{
						gfxs.Add (index, new List<GFX>());
					}
					gfxs [index].Add (gfx);
				}
			}
		}

		/// <summary>
		/// Effects already destroyed elsewhere are skipped, and the list is emptied either way.
		/// </summary>
		public void ClearGFX (int index = 0)
		{
			if (gfxs.ContainsKey (index))
			{
				var list = gfxs [index];
				for (int i = 0; i < list.Count; ++i)
				{
					var gfx = list[i];
					if (gfx != null && !gfx.IsDestroyed)
					{
						GFXManager.Instance.DestroyGFX (gfx);
					}
				}
				list.Clear ();
			}
		}

		public void PlayAction (string action, int index = 0)
		{
			if (models.Count > index)
			{
				Model m = models[index].model;
				if (m != null)
				{
					m.PlayGFXAction (action, 1, 0, 0.2f);
				}
			}
		}

		public bool IsPlayingAction (string action, int index = 0)
		{
			if (models.Count > index)
			{
				Model m = models[index].model;
				if (m != null)
				{
					return m.IsPlayingGFXAction (action);
				}
			}
			// Returns false when there is no model, so callers that wait for an action to finish do
			// not wait forever.
			return false;
		}

		/// <summary>
		/// The position is local to the wrapper under the rotating model root, so dragging moves
		/// the model with it.
		/// </summary>
		public void SetPosition (int index, float x, float y, float z)
		{
			if (models.Count > index)
			{
				ModelObject o = models[index];
				o.root.transform.localPosition = new Vector3 (x, y, z);
			}
		}

		public void SetRotation (int index, float x, float y, float z)
		{
			if (models.Count > index)
			{
				ModelObject o = models[index];
				o.root.transform.localRotation = Quaternion.Euler (new Vector3 (x, y, z));
			}
		}

		public void SetScale (int index, float s)
		{
			if (models.Count > index)
			{
				ModelObject o = models[index];
				o.root.transform.localScale = new Vector3 (s, s, s);
			}
		}

		public void SetLightEnable(int lightIndex, bool enable)
		{
			if (lights != null && lights.Length > lightIndex)
			{
				lights[lightIndex].SetEnabledEx(enable);
			}
		}

		/// <summary>
		/// Each axis reads the current Euler angles again before adding to them. For example,
		/// offset.x 10 with dragSpeed 0.6 lowers the yaw by 6 degrees.
		/// </summary>
		private void OnDrag(Vector2 offset)
		{
			if (dragableX)
			{
				Vector3 workRotator = modelRoot.transform.localRotation.eulerAngles;
				
				workRotator.y += -offset.x * dragSpeed;
				
				modelRoot.transform.localRotation = Quaternion.Euler (workRotator);
			}

			if (dragableY)
			{
				Vector3 workRotator = modelRoot.transform.localRotation.eulerAngles;
				
				workRotator.x += -offset.y * dragSpeed;
				
				modelRoot.transform.localRotation = Quaternion.Euler (workRotator);
			}
		}

		/// <summary>
		/// Deactivates the child found by name under the model at index, if there is one.
		/// </summary>
		public void HideGameObject(int index, string objName)
		{
			if (models.Count <= index)
				return;
			ModelObject o = models[index];
			Transform t = o.model.GetChildTransform(objName);
			if (t)
			{
				t.gameObject.SetActiveEx(false);
			}
		}


	    public void DisableChildScript(int index, System.Type scriptType)
		{
			if (models.Count <= index)
				return;
			
			ModelObject o = models[index];
			Transform model = o.model.GetTransform();
			if (model != null)
			{
                // Only the first match that GetComponentInChildren finds is disabled, and a result
                // that is not a MonoBehaviour is ignored.
                var script = model.GetComponentInChildren(scriptType) as MonoBehaviour;
			    if (script != null)
				{
					script.enabled = false;
				}
			}
		}

		/// <summary>
		/// Resolves the NPC template to its present template, then to its character view, then to a
		/// model, and starts the town stand action.
		/// </summary>
		public void AddNpc(int npcId)
		{
			GameObject model = new GameObject ("model");
			model.transform.SetParent (modelRoot.transform, false);
			Metadata.TalkingNPCTemplate npcTemp = Config.Get<Metadata.TalkingNPCTemplate> (npcId);
			Metadata.NPCPresentTemplate conf = Config.Get<Metadata.NPCPresentTemplate> (npcTemp.presentId);
			ModelInfo i = ModelInfo.GetMainModelInfo (conf.characterViewID, true, true, PrefabQuality.High);
			Model m = ModelManager.Instance.CreateModel(ResourceGameObjectTag.UI, i, false, null);
			m.PlayGFXAction(conf.ActionGroup.town_stand_action, 1, 0, 0.2f);
			m.SetParent (model.transform,false);
			ModelObject o = new ModelObject ();
			o.root = model;
			o.model = m;
			models.Add (o);
		}

		/// <summary>
		/// Returns null for a negative or out-of-range index.
		/// </summary>
		public Model GetModel(int index)
		{
			if (index >= 0 && models != null && models.Count > index)
			{
				return models[index].model;
			}
			return null;
		}
	}
}
