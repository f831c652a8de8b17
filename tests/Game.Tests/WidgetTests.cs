/*
 * Exercises the project's UI components by raising input events through UICamera.Notify and
 * advancing EngineLoop frames, then reading back transforms, active flags and clip regions. Each
 * test starts from EngineLoop.Reset and builds its own GameObject tree, so no scene state carries
 * over from another test. Tweens and deferred destroys only take effect after RunFrame or
 * RunFrames, so checks made before and after a frame see different states. Static hooks set on
 * UICamera are cleared in finally blocks so that a failing assertion cannot leave them set for
 * later tests.
 */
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
		/// <summary>
		/// Sends one full drag to the object: a start, one OnDrag per delta in order, then an end.
		/// </summary>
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
			// The private threshold is set to 30, so the drags below fall on either side of it.
			typeof(GUIFactionCabinPageSwipeNavi).GetField("threshold", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(navi, 30f);
			var swipes = new List<bool>();
			navi.Swipe += swipes.Add;
			var started = new List<GameObject>();
			// The static drag-start hook counts every drag, including those that raise no swipe.
			UICamera.onDragStart = started.Add;
			try
			{
				// The deltas add up to (-45, 0): longer than 30 and horizontal, so a leftward
				// swipe is raised as true.
				Drag(go, new Vector2(-20f, 5f), new Vector2(-25f, -5f));   // 45 to the left
				// Adds up to (25, 2), shorter than the threshold of 30.
				Drag(go, new Vector2(10f, 0f), new Vector2(15f, 2f));      // 25: too short
				// Adds up to (40, 60), more vertical than horizontal, so no swipe.
				Drag(go, new Vector2(40f, 0f), new Vector2(0f, 60f));      // mostly vertical
				// A rightward drag of 50 raises the swipe with false.
				Drag(go, new Vector2(50f, 0f));                            // 50 to the right
			}
			finally
			{
				UICamera.onDragStart = null;
			}

			Assert.Equal(new[] { true, false }, swipes);
			// All four drags reached the hook, even though only two raised a swipe.
			Assert.Equal(4, started.Count);
		}

		[Fact]
		public void EquipmentStars_ZeroHidesTheRowUnlessAsked_OtherCountsLightThatManyStars()
		{
			EngineLoop.Reset();
			GameObject row = new GameObject("stars");
			var stars = row.AddComponent<GUIEquipmentStars>();
			// Five star objects are parented to the row, so the row's active flag and each star's
			// flag can be checked separately.
			stars.stars = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				stars.stars[i] = new GameObject("star" + i);
				stars.stars[i].transform.SetParent(row.transform);
			}

			// A count of zero with the default second argument hides the whole row.
			stars.SetLightingStarsCount(0);
			Assert.False(row.activeSelf);

			// Passing false keeps the row shown, with every star unlit.
			stars.SetLightingStarsCount(0, false);
			Assert.True(row.activeSelf);
			Assert.DoesNotContain(stars.stars, s => s.activeSelf);

			stars.SetLightingStarsCount(2);
			Assert.True(row.activeSelf);
			// A count of 2 lights the first two stars in array order.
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
			// Raising StatusCount records the item's current position and active flag as the new
			// status, so each state must be set up before the count is raised.
			status.StatusCount = 1;
			status[0].key = "shown";
			item.transform.localPosition = new Vector3(-5f, 3f, 0f);
			item.SetActive(false);
			status.StatusCount = 2;
			status[1].key = "hidden";

			// SetStatus on the root reaches the status component on its child.
			UIStatus.SetStatus(root, "shown");
			Assert.True(item.activeSelf);
			Assert.Equal(new Vector3(10f, 0f, 0f), item.transform.localPosition);

			// An unknown key leaves the current status as it was, at index 0.
			UIStatus.SetStatus(root, "no such key");
			Assert.True(item.activeSelf);
			Assert.Equal(0, status.CurrentIndex);

			UIStatus.SetStatus(root, 1);
			Assert.False(item.activeSelf);
			Assert.Equal(new Vector3(-5f, 3f, 0f), item.transform.localPosition);
			Assert.Equal("hidden", status.CurrentStatus.key);
		}
			[Fact]
		public void Foldout_OpeningASection_TweensTheHeadersIntoPlaceAndOpensOnlyThatSection()
		{
			EngineLoop.Reset();
			GameObject root = new GameObject("foldout");
			var headers = new Transform[2];
			var contents = new UIPanel[2];
			for (int i = 0; i < 2; i++)
			{
				headers[i] = new GameObject("header" + i).transform;
				headers[i].SetParent(root.transform);
				contents[i] = new GameObject("content" + i).AddComponent<UIPanel>();
				contents[i].transform.SetParent(root.transform);
				contents[i].clipping = UIDrawCall.Clipping.SoftClip;
				// Each section's clip region is centred at y = -300 with a height (w) of 500.
				contents[i].baseClipRegion = new Vector4(0f, -300f, 400f, 500f);
			}
			var foldout = root.AddComponent<UIFoldout>();
			foldout.pivot = UIWidget.Pivot.Top;
			foldout.headerView = headers;
			foldout.contentView = contents;

			// After ten frames the tweens have settled: header 1 sits below header 0's -30 by a
			// further 240 plus the 500 of the open first section, which gives -770.
			EngineLoop.RunFrames(10);
			Assert.Equal(-30f, headers[0].localPosition.y, 3);
			Assert.Equal(-30f - 240f - 500f, headers[1].localPosition.y, 3);
			Assert.Equal(500f, contents[0].baseClipRegion.w, 3);

			foldout.currentIndex = 1;
			EngineLoop.RunFrame();
			// One frame after the switch, header 1 has only started moving and is still below its
			// final place of -270, so the move is tweened and does not jump.
			Assert.True(headers[1].localPosition.y < -270f);
			EngineLoop.RunFrames(10);
			Assert.Equal(-30f - 240f, headers[1].localPosition.y, 3);
			Assert.Equal(0f, contents[0].baseClipRegion.w, 3);
			// With the top pivot, closing section 0 keeps its top edge: -300 + 500/2 = -50 becomes
			// the centre once the height is 0.
			Assert.Equal(-50f, contents[0].baseClipRegion.y, 3);
			Assert.Equal(500f, contents[1].baseClipRegion.w, 3);
		}

		[Fact]
		public void TreeView_EntriesStackByTheirRows_FoldingOneByItsHeaderDropsItsRowsAndRestacks()
		{
			EngineLoop.Reset();
			GameObject root = new GameObject("tree");
			var view = root.AddComponent<GUITreeView>();
			view.ChildItems = new List<GUITreeItem>();
			for (int i = 0; i < 2; i++)
			{
				GameObject go = new GameObject("entry" + i);
				go.transform.SetParent(root.transform);
				var entry = go.AddComponent<GUITreeItem>();
				// The header is 40 high and each row is 30, so with three rows one entry takes 40
				// + 3 × 30 = 130.
				entry.HeaderHeight = 40f;
				entry.btnFold = go.AddComponent<BoxCollider>();
				GameObject row = new GameObject("row");
				row.transform.SetParent(go.transform);
				// The template row is a child of the entry, so the entry starts with one child
				// before any rows are spawned.
				var template = row.AddComponent<GUITreeSubItem>();
				template.Height = 30f;
				entry.Templates = new List<GUITreeSubItem> { template };
				view.ChildItems.Add(entry);
			}

			// As the mini map's refreshers do: rows only while unfolded.
			view.Init(e => { if (!e.IsFold) for (int r = 0; r < 3; r++) e.Spawn(0); },
				e => { if (!e.IsFold) e.Spawn(0); });
			// Entry 1 starts right after entry 0's 130.
			Assert.Equal(-130f, view.ChildItems[1].transform.localPosition.y, 3);
			// Child 3 is the third spawned row (child 0 is the template), at -(40 + 2 × 30) =
			// -100.
			Assert.Equal(-100f, view.ChildItems[0].transform.GetChild(3).localPosition.y, 3);

			UICamera.Notify(view.ChildItems[0].btnFold.gameObject, "OnClick", null);
			Assert.True(view.ChildItems[0].IsFold);
			// Folding leaves only entry 0's 40 header, so entry 1 moves up at once.
			Assert.Equal(-40f, view.ChildItems[1].transform.localPosition.y, 3);
			EngineLoop.RunFrame();
			// The rows are destroyed only at the end of the frame, after which just the template
			// is left.
			Assert.Equal(1, view.ChildItems[0].transform.childCount);

			UICamera.Notify(view.ChildItems[0].btnFold.gameObject, "OnClick", null);
			// Unfolding spawns the rows again and restacks entry 1 at -130.
			Assert.Equal(-130f, view.ChildItems[1].transform.localPosition.y, 3);
		}

		[Fact]
		public void RollMessager_StartedAgainWhileRolling_ShowsTheNewMessages()
		{
			EngineLoop.Reset();
			GameObject go = new GameObject("ticker");
			go.AddComponent<UIPanel>();
			var roller = go.AddComponent<UIRollMessager>();
			// The label given as org serves as the template for the message labels.
			roller.org = new GameObject("org").AddComponent<UILabel>();

			CALTAVIA.Game.LuaGameAPI.BeginRollMessager(roller, new[] { "first" });
			EngineLoop.RunFrame();
			// As a screen does when its news change: the ticker is begun again mid-roll.
			CALTAVIA.Game.LuaGameAPI.BeginRollMessager(roller, new[] { "second" });
			// Inactive children are included, so the label with the new message is found even if
			// it is not shown yet.
			Assert.Contains(roller.GetComponentsInChildren<UILabel>(true), l => l.text == "second");
		}
	}
}
