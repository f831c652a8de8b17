/*
 * Displays hero attribute changes when a hero attribute tracker finishes. The parameterless OnShow
 * subscribes a handler that turns each diff into a coloured text shown in attrLabels. The OnShow
 * overload that takes a GUIFlyAttrWnd subscribes a handler that sends only gains to that window as
 * fly labels. Reset clears every label and deactivates the GameObject; Show reactivates it after
 * filling labels.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	/// <summary>
	/// GUI hero attr indicator.
	/// </summary>
	public class GUIHeroAttrIndicator : CALTAVIA.Unity.GUIView
	{
		void Update ()
		{
			if (_animIsPlaying && !UITool.IsAnimationPlaying (this.gameObject)) {
				ResetAnim ();
			}
		}
		
		public void OnInit ()
		{
			InitView ();
		}
		
		private void InitView ()
		{
			Reset ();
		}
		
		void ResetLabels ()
		{
			int i = 0;
			for (int max = attrLabels.Length; i < max; i ++) {
				UILabel label = attrLabels [i];
				label.SetTextEx (string.Empty);
			}
		}
		
		void ResetAnim ()
		{
			_animIsPlaying = false;
			CacheGameObject.SetActiveEx (false);
		}
		
		public void OnShow ()
		{
			Reset ();
			Bean<UITrackerMan>.Instance.OnHeroAttrTrackerFinished += OnHeroAttrTrackerFinished;
		}
		
		public void OnShow (GUIFlyAttrWnd wnd)
		{
			Reset ();
			this.wnd = wnd;
			// A different handler from the plain OnShow; OnHide and OnDestroy remove both.
			Bean<UITrackerMan>.Instance.OnHeroAttrTrackerFinished += OnHeroAttrTrackerFinishedNew;
		}
		
		private void OnHeroAttrTrackerFinished (HeroAttrTracker attr)
		{
			// The temporary collections are disposed at the end of each using block, so they are
			// used only inside it, including by the Show call.
			using (TempDictionary<RealAttributeType, int> diffs = attr.GetDiff()) {
				using (TempList<string> attriTexts = TempList<string>.Alloc()) {
					using (TempList<Color> colors = TempList<Color>.Alloc()) {
						foreach (var kvp in diffs) {
							var type = kvp.Key;
							var diff = kvp.Value;
							// Gains show as "+5 Name" in green. Losses and zero show as "-3 Name"
							// or "0 Name" in red.
							attriTexts.Add(string.Format("{0} {1}", diff > 0 ? "+"+diff : diff.ToString(), Locale.L(type.ToString())));
							colors.Add(diff > 0 ? Color.green : Color.red);
						}
						Show(attriTexts, colors);
					}
				}
			}
		}
		private void OnHeroAttrTrackerFinishedNew(HeroAttrTracker attr)
		{
			if (wnd == null)
				return;
			using (TempDictionary<RealAttributeType, int> diffs = attr.GetDiff()) {
				var enumrator = diffs.GetEnumerator ();
				int i = 0;
				while (enumrator.MoveNext()) {
					var type = enumrator.Current.Key;
					var diff = enumrator.Current.Value;
					// i advances only for gains, so fly labels get consecutive positions 0, 1, 2
					// regardless of any skipped losses.
					if(diff > 0)
						wnd.AddFlyLabel(Locale.L("ui.fly.hero.attr.add", Locale.L(type.ToString()), diff), LabelType.Common, LabelPosition.BelowWnd,i++);
				}
			}
		}
		
		public void OnHide ()
		{
			Reset ();
			wnd = null;
			// Removing a handler that was never added leaves the event unchanged, so both removals
			// can run whichever OnShow was used.
			Bean<UITrackerMan>.Instance.OnHeroAttrTrackerFinished -= OnHeroAttrTrackerFinished;
			Bean<UITrackerMan>.Instance.OnHeroAttrTrackerFinished -= OnHeroAttrTrackerFinishedNew;
		}
		
		private void OnDestroy ()
		{
			Bean<UITrackerMan>.Instance.OnHeroAttrTrackerFinished -= OnHeroAttrTrackerFinished;
			Bean<UITrackerMan>.Instance.OnHeroAttrTrackerFinished -= OnHeroAttrTrackerFinishedNew;
		}
		
		public void Reset ()
		{
			ResetLabels ();
			ResetAnim ();
		}
		
		/// <summary>
		/// Pairs every text with white and passes both lists to the coloured overload.
		/// </summary>
		public void Show (TempList<string> attr)
		{
			Reset ();
			if (attr == null)
				return;
			using (TempList<Color> colors = TempList<Color>.Alloc()) {
				int i = 0;
				int max = attr.Count;
				for (; i < max; i++)
					colors.Add (Color.white);
				Show (attr, colors);
			}
		}
		
		/// <summary>
		/// Clears the labels first. A null list or mismatched counts leave everything cleared and
		/// hidden. Texts beyond attrLabels.Length are dropped: 5 texts with 3 labels show only the
		/// first 3.
		/// </summary>
		public void Show (TempList<string> attr, TempList<Color> labelColor)
		{
			Reset ();
			
			if (attr == null || labelColor == null)
				return;
			
			if (attr.Count != labelColor.Count)
				return;
			
			int i = 0;
			int max = attr.Count;
			for (; i < max; i ++) {
				if (i < attrLabels.Length) {
					UILabel label = attrLabels [i];
					label.SetTextEx (attr [i]);
					label.color = labelColor [i];
				}
			}
			
			// Animation
			CacheGameObject.SetActiveEx (true);
		}
		
		public UILabel[] attrLabels;
		private bool _animIsPlaying;
		private GUIFlyAttrWnd wnd;
	}
}
