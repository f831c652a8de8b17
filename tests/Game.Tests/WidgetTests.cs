using System.Collections.Generic;
using System.Reflection;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The project's screen code run through the widget library stand-in (events raised on the
	// event camera) and the project's widget helpers, on the engine stand-in's scene.
	[Collection("Engine")]
	public class WidgetTests
	{
		static void Drag(GameObject go, params Vector2[] deltas)
		{
			UICamera.Notify(go, "OnDragStart", null);
			foreach (Vector2 d in deltas)
				UICamera.Notify(go, "OnDrag", d);
			UICamera.Notify(go, "OnDragEnd", null);
		}

		[Fact]
		public void CabinSwipe_DragsSentThroughTheEventCamera_SwipeOnlyWhenLongAndMostlyHorizontal()
		{
			EngineLoop.Reset();
			GameObject go = new GameObject("cabins");
			var navi = go.AddComponent<GUIFactionCabinPageSwipeNavi>();
			typeof(GUIFactionCabinPageSwipeNavi).GetField("threshold", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(navi, 30f);
			var swipes = new List<bool>();
			navi.Swipe += swipes.Add;
			var started = new List<GameObject>();
			UICamera.onDragStart = started.Add;
			try
			{
				Drag(go, new Vector2(-20f, 5f), new Vector2(-25f, -5f));   // 45 to the left
				Drag(go, new Vector2(10f, 0f), new Vector2(15f, 2f));      // 25: too short
				Drag(go, new Vector2(40f, 0f), new Vector2(0f, 60f));      // mostly vertical
				Drag(go, new Vector2(50f, 0f));                            // 50 to the right
			}
			finally
			{
				UICamera.onDragStart = null;
			}

			Assert.Equal(new[] { true, false }, swipes);
			Assert.Equal(4, started.Count);
		}

		[Fact]
		public void EquipmentStars_ZeroHidesTheRowUnlessAsked_OtherCountsLightThatManyStars()
		{
			EngineLoop.Reset();
			GameObject row = new GameObject("stars");
			var stars = row.AddComponent<GUIEquipmentStars>();
			stars.stars = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				stars.stars[i] = new GameObject("star" + i);
				stars.stars[i].transform.SetParent(row.transform);
			}

			stars.SetLightingStarsCount(0);
			Assert.False(row.activeSelf);

			stars.SetLightingStarsCount(0, false);
			Assert.True(row.activeSelf);
			Assert.DoesNotContain(stars.stars, s => s.activeSelf);

			stars.SetLightingStarsCount(2);
			Assert.True(row.activeSelf);
			Assert.Equal(new[] { true, true, false, false, false }, System.Array.ConvertAll(stars.stars, s => s.activeSelf));
		}
			[Fact]
		public void TransformStatus_SwitchedFromTheRootByKeyOrIndex_PutsBackTheRecordedState()
		{
			EngineLoop.Reset();
			GameObject root = new GameObject("root");
			GameObject item = new GameObject("item");
			item.transform.SetParent(root.transform);
			var status = item.AddComponent<UITransformStatus>();
			item.transform.localPosition = new Vector3(10f, 0f, 0f);
			status.StatusCount = 1;
			status[0].key = "shown";
			item.transform.localPosition = new Vector3(-5f, 3f, 0f);
			item.SetActive(false);
			status.StatusCount = 2;
			status[1].key = "hidden";

			UIStatus.SetStatus(root, "shown");
			Assert.True(item.activeSelf);
			Assert.Equal(new Vector3(10f, 0f, 0f), item.transform.localPosition);

			UIStatus.SetStatus(root, "no such key");
			Assert.True(item.activeSelf);
			Assert.Equal(0, status.CurrentIndex);

			UIStatus.SetStatus(root, 1);
			Assert.False(item.activeSelf);
			Assert.Equal(new Vector3(-5f, 3f, 0f), item.transform.localPosition);
			Assert.Equal("hidden", status.CurrentStatus.key);
		}
	}
}
