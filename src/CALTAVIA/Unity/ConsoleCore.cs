/*
 * Draws a debug console with IMGUI. Pages are registered as sets of a main page plus an optional
 * subpage. A header bar holds a fold toggle, the header widgets and a close button, and unfolding
 * it shows a grid of page names above a scroll view that renders every page of the chosen set.
 * Visibility and folding also drive UIMan's UI lock, which is taken while content is shown and
 * released on fold or hide. Sizes come from bh, recomputed only when DPI or screen size changes,
 * and the rebuilt GUISkin is swapped in around each draw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class ConsoleCore : Bean<ConsoleCore>
	{
		public float MinButtonHeightInch_Mobile = 0.2f;
		public int MinButtonCountInScreen = 8;
		public int MaxButtonCountInScreen = 20;
		public float ButtonAspect = 2.8f;
		public float FontToBh = 0.4f;
		private const float MinFailDefaultButtonHeightPixel_PC = 50;
		private const float MinButtonHeightPixel_PC = 30;

		private const int MaxButtonColumnInConsole = 12;
		private const float ConsoleBorderToBh = 3.5f;

		public FFAction<bool> OnVisibleChanged;

		/// <summary>
		/// Each entry is one page set: index 0 is the main page, whose name appears in the
		/// selection grid and whose type FindPage matches; index 1, if present, is drawn below it.
		/// </summary>
		private readonly List<ConsolePage[]> pages = new List<ConsolePage[]>();
		private readonly List<ConsoleHeaderWidget> headers = new List<ConsoleHeaderWidget>();
		private int curPageIndex = 0;
		/// <summary>
		/// Names for the selection grid, built lazily by GetPageNames and reset to null by AddPage
		/// so a newly added set shows up.
		/// </summary>
		private string[] cachedPageNames;

		private bool visible;
		/// <summary>
		/// Whether the page area is unfolded; it is kept across hide and show, and on hide it
		/// decides whether the UI lock must be released.
		/// </summary>
		private bool showContent;
		private Vector2 scrollCommands = Vector2.zero;

		private GUISkin styleSkin;
		private GUISkin defaultSkin;

		/// <summary>
		/// DPI and screen size the current styleSkin was built for; any difference makes
		/// StyleConsoleBegin rebuild it.
		/// </summary>
		private float lastDpi;
		private int lastWidth;
		private int lastHeight;

		public float bh { get; private set; }
		/// <summary>
		/// Truncated to whole pixels, e.g. bh 32.24 with aspect 2.8 gives 90.
		/// </summary>
		public float bw { get { return (int)(ButtonAspect * bh); } }
		public int consolewidth { get; private set; }
		/// <summary>
		/// Column count of the page grid: the width left after a border of 3.5 bh, divided by bw
		/// and floored. Example: consolewidth 1170, bh 32.24 and bw 90 give floor(1057.2 / 90) =
		/// 11; a width too small for one button still yields 1.
		/// </summary>
		public int lineBtnCount
		{
			get
			{
				int count = (int)Math.Floor((consolewidth - ConsoleBorderToBh * bh) / bw);
				return Math.Max(count, 1);
			}
		}

		public override void OnInit()
		{
			showContent = false;
			// Starts folded and hands this instance to ConsoleHost.
			ConsoleHost.instance.AttachCore(this);
		}

		public void AddPage(ConsolePage page, ConsolePage subPage = null)
		{
			Global.Assert(page != null);

			// A single page becomes a one-element set.
			if (subPage == null)
				pages.Add(new[] { page });
			else
				pages.Add(new[] { page, subPage });
			ClearCache();
		}

		public ConsolePage FindPage(Type type)
		{
			// Compares the exact runtime type of each set's main page, so subpages and derived
			// types never match; returns null when nothing matches.
			foreach (var pageSet in pages)
			{
				if (pageSet[0].GetType() == type)
					return pageSet[0];
			}
			return null;
		}

		public void AddHeader(ConsoleHeaderWidget header, bool enabled = true)
		{
			Global.Assert(header != null);
			// Disabled headers still receive OnFrame in Update but are skipped when drawing, and
			// can be re-enabled from DrawHeaderWidgetOptions.
			header.enabled = enabled;

			headers.Add(header);
		}

		public bool IsVisible()
		{
			return visible;
		}

		public void SetVisible(bool setVisible)
		{
			if (visible != setVisible)
			{
				visible = setVisible;
				NotifyVisibleChanged();
				// On hide the UI lock is released only if content was unfolded, since that is when
				// DrawPaged or SetFold took it; the console lock is cleared either way.
				if (!setVisible && Bean<UIMan>.Instance != null)
				{
					if (showContent)
						Bean<UIMan>.Instance.SetUILocked(false, "ConsoleCore", true);
					Bean<UIMan>.Instance.SetConsoleLocked(false);
				}
			}
		}

		public void SetFold(bool isFold)
		{
			bool wasShown = showContent;
			showContent = !isFold;
			// While hidden only showContent is recorded and no lock is touched; while visible the
			// UI lock follows the fold state only on an actual change.
			if (IsVisible() && Bean<UIMan>.Instance != null)
			{
				if (showContent != wasShown)
					Bean<UIMan>.Instance.SetUILocked(showContent, "ConsoleCore", true);
				Bean<UIMan>.Instance.SetConsoleLocked(false);
			}
		}

		public void OnGUI()
		{
			if (!IsVisible())
				return;

			// Size warnings are paused for the whole draw; drawing exceptions are logged, not
			// rethrown, so the resume call below is still reached.
			ConfigStreamReader.PauseSizeWarning(ConfigStreamReader.Reasons.GUI);
			try
			{
				DrawGUI();
			}
			catch (Exception e)
			{
				LogMan.Crash("ConsoleCore.OnGUI: {0}", e);
			}
			ConfigStreamReader.ResumeSizeWarning(ConfigStreamReader.Reasons.GUI);
		}

		public void DrawHeaderWidgetOptions()
		{
			GUILayout.Label("控制台标题显示: ");
			GUILayout.BeginHorizontal("box");
			// Each toggle writes straight back to the widget's enabled flag.
			for (int i = 0; i < headers.Count; i++)
			{
				headers[i].enabled = GUILayout.Toggle(headers[i].enabled, headers[i].Name());
			}
			GUILayout.EndHorizontal();
		}

		public void Update()
		{
			// Every header gets OnFrame while the console is visible, enabled or not.
			if (!IsVisible()) return;
			UpdateHeaderWidgets();
		}

		public void RefreshStyle()
		{
			// Zeroing the stored DPI makes StyleConsoleBegin see a change and rebuild the skin on
			// the next draw, as long as RealDpi is not 0.
			lastDpi = 0;
		}

		/// <summary>
		/// The styled skin wraps both modes; a full-screen page replaces the header bar and the
		/// page grid entirely.
		/// </summary>
		private void DrawGUI()
		{
			StyleConsoleBegin();
			if (FullScreen())
			{
				DrawFullScreen();
			}
			else
			{
				DrawPaged();
			}
			StyleConsoleEnd();
		}

		private bool FullScreen()
		{
			return FindFullScreenPage() != null;
		}

		private void DrawFullScreen()
		{
			ConsolePage page = FindFullScreenPage();
			if (page != null) page.OnGUI();
		}

		private ConsolePage FindFullScreenPage()
		{
			// The first page of the current set flagged FullScreen wins; the result is null when
			// the set has no such page or GetPageSet returns null.
			ConsolePage[] pageSet = GetPageSet(curPageIndex);
			if (pageSet != null)
			{
				for (int i = 0; i < pageSet.Length; i++)
					if (pageSet[i].FullScreen)
						return pageSet[i];
			}
			return null;
		}

		private void DrawPaged()
		{
			//drawheader
			GUILayout.BeginHorizontal("box");
			// The state before the toggle is kept so NotifyExitAndEnter can compare against it
			// after the grid may also have changed the index.
			bool curShowContent = showContent;
			bool toggleResult = GUILayout.Toggle(showContent, "Console");
			if (toggleResult != showContent)
			{
				// A manual toggle takes or releases the UI lock directly, matching what SetFold
				// does.
				if (Bean<UIMan>.Instance != null)
					Bean<UIMan>.Instance.SetUILocked(toggleResult, "ConsoleCore", true);
				showContent = toggleResult;
			}
			DrawHeaderWidgets();

			if (GUILayout.Button("x"))
			{
				SetVisible(false);
			}
			GUILayout.EndHorizontal();

			int lastPageIndex = curPageIndex;

			//draw left button container
			if (showContent)
			{
				// This vertical group is closed by the EndVertical in the second showContent
				// block; showContent does not change between the two blocks, so they stay paired.
				GUILayout.BeginVertical("box", GUILayout.Width(consolewidth));
				//select page
				using (new GUILayout.VerticalScope("box"))
				{
					curPageIndex = GUILayout.SelectionGrid(curPageIndex, GetPageNames(), lineBtnCount);
				}
			}

			// Runs every frame but acts only when the index or the fold state changed.
			NotifyExitAndEnter(lastPageIndex, curPageIndex, curShowContent, showContent);

			if (showContent)
			{
				//console page
				scrollCommands = GUILayout.BeginScrollView(scrollCommands);

				// Rendering errors are caught inside the scroll view so EndScrollView and
				// EndVertical still run and the layout groups stay balanced.
				try
				{
					ConsolePage[] pageset = GetPageSet(curPageIndex);
					for (int i = 0; i < pageset.Length; i++)
						RenderPage(pageset[i]);
				}
				catch (Exception e)
				{
					LogMan.Crash("ConsoleCore.RenderPage: {0}", e);
				}

				GUILayout.EndScrollView();

				GUILayout.EndVertical();
			}
		}

		private void NotifyExitAndEnter(int lastIndex, int index, bool lastShow, bool show)
		{
			// Pages are compared as sets, so a page object present in both the old and the new set
			// gets neither callback. Example: folding while on set 2 gives lastPages = set 2 and
			// nextPages empty, so every page of set 2 gets OnExitPage; unfolding does the reverse.
			// Exits are sent before enters.
			if (lastIndex != index || lastShow != show)
			{
				HashSet<ConsolePage> lastPages = new HashSet<ConsolePage>();

				if (lastShow)
				{
					var lastPageSet = GetPageSet(lastIndex);
					if (lastPageSet != null)
					{
						foreach (var page in lastPageSet)
							lastPages.Add(page);
					}
				}

				HashSet<ConsolePage> nextPages = new HashSet<ConsolePage>();

				if (show)
				{
					var nextPageSet = GetPageSet(index);
					if (nextPageSet != null)
					{
						foreach (var page in nextPageSet)
							nextPages.Add(page);
					}
				}

				foreach (var p in lastPages)
				{
					if (!nextPages.Contains(p))
						OnExitPage(p);
				}

				foreach (var p in nextPages)
				{
					if (!lastPages.Contains(p))
						OnEnterPage(p);
				}

			}
		}

		private void UpdateHeaderWidgets()
		{
			for (int i = 0; i < headers.Count; i++)
			{
				headers[i].OnFrame();
			}
		}

		private void DrawHeaderWidgets()
		{
			for (int i = 0; i < headers.Count; i++)
			{
				if (headers[i].enabled)
					headers[i].OnGUI();
			}
		}

		private void NotifyVisibleChanged()
		{
			if (OnVisibleChanged != null) OnVisibleChanged(IsVisible());
		}

		private void ClearCache()
		{
			cachedPageNames = null;
		}

		private string[] GetPageNames()
		{
			if (cachedPageNames == null)
			{
				cachedPageNames = new string[pages.Count];
				for (int i = 0; i < pages.Count; i++)
				{
					// Only the main page of each set is named; subpages have no grid entry.
					cachedPageNames[i] = pages[i][0].GetName();
				}
			}
			return cachedPageNames;
		}

		private void RenderPage(ConsolePage page)
		{
			if (page != null) page.OnGUI();
		}

		private void OnEnterPage(ConsolePage page)
		{
			if (page != null) page.OnEnterPage();
		}

		private void OnExitPage(ConsolePage page)
		{
			if (page != null) page.OnExitPage();
		}

		public ConsolePage[] GetPageSet(int index)
		{
			return CollectionUtils.GetItemEx(pages, index);
		}

		//---------------------- render -------------------

		private void StyleConsoleBegin()
		{
			// The current skin is saved on every draw so StyleConsoleEnd can restore it
			// afterwards.
			defaultSkin = GUI.skin;
			// Rebuilds only when DPI or screen size differs from the last build, so the skin and
			// styles below are not reallocated every frame.
			if (lastDpi != ResolutionAdjuster.RealDpi || lastWidth != Screen.width || lastHeight != Screen.height)
			{
				lastDpi = ResolutionAdjuster.RealDpi;
				lastWidth = Screen.width;
				lastHeight = Screen.height;

				bh = CalculateButtonHeight();
				// Room for 13 columns of bw, capped at the screen width: bw 90 gives 1170.
				consolewidth = Math.Min((int)(bw * (MaxButtonColumnInConsole + 1)), Screen.width);

				// Font size is 0.4 bh and margins are 0.1 bh, both truncated: bh 32.24 gives 12
				// and 3 pixels.
				int fontSizeInPixel = (int)(FontToBh * bh);
				int buttonMarginSize = (int)(0.1 * bh);

				styleSkin = ScriptableObject.CreateInstance<GUISkin>();

				styleSkin.box = new GUIStyle(defaultSkin.box);
				styleSkin.font = defaultSkin.font;
				styleSkin.button = new GUIStyle(defaultSkin.button)
				{
					fontSize = fontSizeInPixel,
					fixedHeight = bh,
					fixedWidth = bw,
					margin = new RectOffset(buttonMarginSize, buttonMarginSize, buttonMarginSize, buttonMarginSize)
				};
				styleSkin.toggle = new GUIStyle(defaultSkin.toggle)
				{
					fontSize = fontSizeInPixel,
					fixedHeight = bh,
					fixedWidth = bw,
					margin = new RectOffset(buttonMarginSize, buttonMarginSize, buttonMarginSize, buttonMarginSize)
				};
				styleSkin.textArea = new GUIStyle(defaultSkin.textArea)
				{
					fontSize = fontSizeInPixel,
					margin = new RectOffset(buttonMarginSize, buttonMarginSize, buttonMarginSize, buttonMarginSize)
				};
				styleSkin.textField = new GUIStyle(defaultSkin.textField)
				{
					fontSize = fontSizeInPixel,
					margin = new RectOffset(buttonMarginSize, buttonMarginSize, buttonMarginSize, buttonMarginSize)
				};
				styleSkin.label = new GUIStyle(defaultSkin.label)
				{
					fontSize = fontSizeInPixel,
					margin = new RectOffset(buttonMarginSize, buttonMarginSize, buttonMarginSize, buttonMarginSize),
				};
				// Scrollbars are sized from bh as well: 1.5 bh wide vertically and bh tall
				// horizontally.
				styleSkin.verticalScrollbar = new GUIStyle(defaultSkin.verticalScrollbar)
				{
					fixedWidth = 1.5f * bh,
				};
				styleSkin.verticalScrollbarThumb = new GUIStyle(defaultSkin.verticalScrollbarThumb)
				{
					fixedWidth = 1.5f * bh,
				};
				styleSkin.horizontalScrollbar = new GUIStyle(defaultSkin.horizontalScrollbar)
				{
					fixedHeight = bh,
				};
				styleSkin.horizontalScrollbarThumb = new GUIStyle(defaultSkin.horizontalScrollbarThumb)
				{
					fixedHeight = bh,
				};
			}

			GUI.skin = styleSkin;
		}

		private float CalculateButtonHeight()
		{
			float height;
			// Starting height is a fixed 30 pixels with a mouse; otherwise it is the configured
			// inches times the real DPI, or 50 pixels when DPI is 0.
			if (PlatformInfo.HasMouse)
			{
				height = MinButtonHeightPixel_PC;
			}
			else
			{
				if (ResolutionAdjuster.RealDpi != 0)
				{
					height = MinButtonHeightInch_Mobile * ResolutionAdjuster.RealDpi;
				}
				else
				{
					height = MinFailDefaultButtonHeightPixel_PC;
				}
			}

			// Clamps the height so the screen width holds between MinButtonCountInScreen and
			// MaxButtonCountInScreen buttons plus the border. With the defaults the factors are
			// 2.8*20+3.5 = 59.5 and 2.8*8+3.5 = 25.9. At width 1920 a 30 pixel height fits more
			// than 20 buttons, so it grows to 1920/59.5*0.999 ≈ 32.24; at width 600 it is too big
			// for 8 and shrinks to 600/25.9*0.999 ≈ 23.14. The 0.999 keeps the result just inside
			// the bound.
			if (height * (ButtonAspect * MaxButtonCountInScreen + ConsoleBorderToBh) < Screen.width)
				height = Screen.width / (ButtonAspect * MaxButtonCountInScreen + ConsoleBorderToBh) * 0.999f;

			if (height * (ButtonAspect * MinButtonCountInScreen + ConsoleBorderToBh) > Screen.width)
				height = Screen.width / (ButtonAspect * MinButtonCountInScreen + ConsoleBorderToBh) * 0.999f;

			return height;
		}

		private void StyleConsoleEnd()
		{
			GUI.skin = defaultSkin;
		}
	}
}
