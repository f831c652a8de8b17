using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Project behaviours run through the engine stand-in's frame loop. Tests that drive the
	// engine's scene share this collection, since the scene and its clock are global.
	[Collection("Engine")]
	public class EngineTests
	{
		static Component Add(GameObject go, string typeName)
		{
			// The type is looked up by its assembly-qualified name in Game, with throwOnError set,
			// so a misspelt name throws here instead of passing null to AddComponent.
			return go.AddComponent(Type.GetType(typeName + ", Game", true));
		}

		[Fact]
		public void ObjectInactivator_DeactivatesItsObjectAfterTheDelay_AfterEveryEnable()
		{
			EngineLoop.Reset();
			GameObject go = new GameObject("flash");
			Add(go, "Unique.Scripts.MBObjectInactivator");

			// The delay ends between frame 20 and frame 35. The same window repeats after
			// SetActive(true), which shows the delay restarts on each enable.
			EngineLoop.RunFrames(20);
			Assert.True(go.activeSelf);
			EngineLoop.RunFrames(15);
			Assert.False(go.activeSelf);

			go.SetActive(true);
			EngineLoop.RunFrames(20);
			Assert.True(go.activeSelf);
			EngineLoop.RunFrames(15);
			Assert.False(go.activeSelf);
		}

		[Fact]
		public void Billboarding_TurnsTowardTheMainCamera_OnceThereIsOne()
		{
			EngineLoop.Reset();
			GameObject board = new GameObject("board");
			Add(board, "Unique.Scripts.MBBillboarding");

			// With no main camera, one frame leaves the board facing its default forward.
			EngineLoop.RunFrame();
			Assert.Equal(Vector3.forward, board.transform.forward);

			GameObject cam = new GameObject("camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.transform.position = new Vector3(0f, 10f, 0f);
			EngineLoop.RunFrame();
			// With the camera straight above the board at the origin, the board's forward becomes
			// up. On failure, the message shows the actual vector.
			Assert.True(Vector3.Distance(Vector3.up, board.transform.forward) < 1e-4f, board.transform.forward.ToString());
		}

		[Fact]
		public void TextureUVAnimator_ScrollsTheMaterialOffsetAndWrapsIt_OrStopsWithoutAMaterial()
		{
			EngineLoop.Reset();
			GameObject quad = new GameObject("water");
			Material material = new Material(Shader.Find("Unlit/Texture"));
			quad.AddComponent<MeshRenderer>().sharedMaterial = material;
			Component animator = Add(quad, "Unique.Scripts.MBTextureUVAnimator");
			animator.GetType().GetField("speed").SetValue(animator, new Vector2(0.5f, 0f));

			// At a speed of 0.5, an offset of 0.5 after 30 frames means 30 frames make one second
			// of the clock. After 75 frames the offset is 1.25, which wraps to 0.25.
			EngineLoop.RunFrames(30);
			Assert.Equal(0.5f, material.mainTextureOffset.x, 3);
			EngineLoop.RunFrames(45);
			Assert.Equal(0.25f, material.mainTextureOffset.x, 3);
			Assert.Equal(0f, material.mainTextureOffset.y);

			GameObject bare = new GameObject("bare");
			Behaviour idle = (Behaviour)Add(bare, "Unique.Scripts.MBTextureUVAnimator");
			// Adding the animator alone leaves a Renderer on the object. The animator still
			// disables itself because that renderer has no material.
			Assert.NotNull(bare.GetComponent<Renderer>());
			Assert.False(idle.enabled);
		}

		[Fact]
		public void ObjectLinker_SmoothedToOneBone_TurnsPartWayTowardTheBone_EveryFrameAfterTheFirst()
		{
			EngineLoop.Reset();
			GameObject bone = new GameObject("bone");
			bone.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
			var all = new Unique.Scripts.XYZBool { linkX = true, linkY = true, linkZ = true };
			var linker = new GameObject("sword").AddComponent<Unique.Scripts.MBObjectLinker>();
			linker.Init(all, all, bone.transform);
			linker.Smooth = true;
			linker.SmoothFactor = 0.5f;

			// The first frame copies the bone's 90°. After that, a smooth factor of 0.5 moves
			// halfway toward the bone: 90 + (30 − 90) × 0.5 = 60.
			EngineLoop.RunFrame();
			Assert.Equal(90f, linker.transform.eulerAngles.y, 2);
			bone.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
			EngineLoop.RunFrame();
			Assert.Equal(60f, linker.transform.eulerAngles.y, 2);
		}

		[Fact]
		public void ParticleScaler_GrowsTheEffectWithItsParent_AndRestoresItWhenTheParentIsBackToOne()
		{
			EngineLoop.Reset();
			GameObject hero = new GameObject("hero");
			GameObject effect = new GameObject("glow");
			effect.transform.parent = hero.transform;
			ParticleSystem particles = effect.AddComponent<ParticleSystem>();
			effect.AddComponent<ParticleSystemRenderer>();
			effect.AddComponent<Unique.Scripts.MBParticleScaler>().RebuildSerializationData();

			hero.transform.localScale = new Vector3(2f, 2f, 2f);
			EngineLoop.RunFrame();
			Assert.Equal(2f, particles.startSize);
			hero.transform.localScale = Vector3.one;
			EngineLoop.RunFrame();
			Assert.Equal(1f, particles.startSize);
		}

		// A pooled dictionary once built with the default comparer, then asked for with a
		// case-insensitive one.
		[Fact]
		public void TempDictionary_AllocAfterADisposeWithAnotherComparer_UsesTheComparerAsked()
		{
			// The dictionary is built with the default comparer and then disposed. The next Alloc
			// asks for a case-insensitive comparer, and the lookup of "ANN" proves it is used.
			CALTAVIA.TempDictionary<string, EngineTests>.Alloc(null).Dispose();
			using (var names = CALTAVIA.TempDictionary<string, EngineTests>.Alloc(StringComparer.OrdinalIgnoreCase))
			{
				names["Ann"] = null;
				Assert.True(names.ContainsKey("ANN"));
			}
		}
	}
}
