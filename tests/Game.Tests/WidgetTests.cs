using System.Collections.Generic;
using System.Reflection;
using CALTAVIA.Game;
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
	}
}
