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
			return go.AddComponent(Type.GetType(typeName + ", Game", true));
		}

		[Fact]
		public void ObjectInactivator_DeactivatesItsObjectAfterTheDelay_AfterEveryEnable()
		{
			EngineLoop.Reset();
			GameObject go = new GameObject("flash");
			Add(go, "Unique.Scripts.MBObjectInactivator");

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

			EngineLoop.RunFrame();
			Assert.Equal(Vector3.forward, board.transform.forward);

			GameObject cam = new GameObject("camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.transform.position = new Vector3(0f, 10f, 0f);
			EngineLoop.RunFrame();
			Assert.True(Vector3.Distance(Vector3.up, board.transform.forward) < 1e-4f, board.transform.forward.ToString());
		}
	}
}
