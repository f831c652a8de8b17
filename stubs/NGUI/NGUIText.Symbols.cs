// Stands in for the UI widget library (NGUI): the game's symbol-aware additions to the text layout and
// to text editing (how many characters a key takes). An inline symbol (an emoticon) is a character sequence in the text that takes the
// symbol's advance instead of its glyphs and makes its line as tall as the symbol's whole height.
// Nothing is rendered.
using System.Collections.Generic;
using UnityEngine;

/// <summary>An inline symbol as the text routines see it (the game's EmoticonSymbol).</summary>
public interface ITextSymbol
{
	string sequence { get; }
	int length { get; }
	int offsetX { get; }
	int offsetY { get; }
	int width { get; }
	int height { get; }
	int advance { get; }
	int wholeHeight { get; }
}

/// <summary>Where a printed symbol went (the game's EmoticonSymbolInfo).</summary>
public interface ITextSymbolInfo
{
	void Set (int symbolIndex, Rect rect);
}

public static partial class NGUIText
{
	delegate void LayoutUnit (int index, int symbol, float x, float top, float w, float h);

	/// The symbols of the label laid out last; the editing routines below work with them.
	static IReadOnlyList<ITextSymbol> mSymbols;

	/// Index of the longest symbol whose sequence starts at text[i], or -1.
	static int MatchSymbol (string text, int i, IReadOnlyList<ITextSymbol> symbols)
	{
		int best = -1;
		for (int s = 0; symbols != null && s < symbols.Count; ++s)
		{
			string seq = symbols[s] != null ? symbols[s].sequence : null;
			if (string.IsNullOrEmpty(seq) || i < 0 || i + seq.Length > text.Length) continue;
			if (string.CompareOrdinal(text, i, seq, 0, seq.Length) == 0 && (best < 0 || seq.Length > symbols[best].sequence.Length)) best = s;
		}
		return best;
	}

	/// Length of the symbol sequence that ends at text[end - 1], or 0.
	static int SymbolEndingAt (string text, int end)
	{
		int found = 0;
		for (int s = 0; mSymbols != null && s < mSymbols.Count; ++s)
		{
			string seq = mSymbols[s] != null ? mSymbols[s].sequence : null;
			if (!string.IsNullOrEmpty(seq) && seq.Length <= end && end <= text.Length && seq.Length > found
				&& string.CompareOrdinal(text, end - seq.Length, seq, 0, seq.Length) == 0) found = seq.Length;
		}
		return found;
	}

	static float LineHeightOf (List<int> heights, int line)
	{
		return heights != null && line < heights.Count ? heights[line] : fontSize;
	}

	/// Walks the text: each glyph or symbol with its index, its left x, its line's top y and height.
	static void Layout (string text, IReadOnlyList<ITextSymbol> symbols, List<int> heights, LayoutUnit unit)
	{
		if (string.IsNullOrEmpty(text)) return;
		float x = 0f, top = 0f;
		int line = 0;
		for (int i = 0; i < text.Length; )
		{
			float h = LineHeightOf(heights, line);
			char ch = text[i];
			if (ch == '\n')
			{
				x = 0f;
				top -= h + spacingY;
				++line;
				++i;
				continue;
			}
			int s = MatchSymbol(text, i, symbols);
			if (s >= 0)
			{
				float adv = symbols[s].advance + spacingX;
				unit(i, s, x, top, adv, h);
				x += adv;
				i += symbols[s].sequence.Length;
				continue;
			}
			if (encoding && ch == '[' && ParseSymbol(text, ref i)) continue;
			float w = GetGlyphWidth(ch);
			unit(i, -1, x, top, w, h);
			x += w;
			++i;
		}
	}

	/// The height of each line of the (wrapped) text: the font size, or a taller symbol's whole height.
	public static void GetLineHeightList (string text, ref List<int> heights, IReadOnlyList<ITextSymbol> symbols)
	{
		mSymbols = symbols;
		if (heights == null) heights = new List<int>();
		heights.Clear();
		int h = fontSize;
		for (int i = 0; text != null && i < text.Length; )
		{
			if (text[i] == '\n')
			{
				heights.Add(h);
				h = fontSize;
				++i;
				continue;
			}
			int s = MatchSymbol(text, i, symbols);
			if (s >= 0)
			{
				h = Mathf.Max(h, symbols[s].wholeHeight);
				i += symbols[s].sequence.Length;
				continue;
			}
			if (encoding && text[i] == '[' && ParseSymbol(text, ref i)) continue;
			++i;
		}
		heights.Add(h);
	}

	/// Width of the widest line and height of all lines, symbols taking their advance and line heights.
	public static Vector2 CalculatePrintedSizeWithSymbol (string text, IReadOnlyList<ITextSymbol> symbols, List<int> heights)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		float maxX = 0f;
		Layout(text, symbols, heights, (i, s, x, top, w, h) => maxX = Mathf.Max(maxX, x + w));
		int lines = text.Split('\n').Length;
		float height = spacingY * (lines - 1);
		for (int l = 0; l < lines; ++l) height += LineHeightOf(heights, l);
		return new Vector2(maxX, height);
	}

	/// Glyph quads on the bottom of their lines; each symbol gets no glyphs but an entry in infos
	/// with its index and its box.
	public static void PrintWithSymbol<TInfo> (string text, IReadOnlyList<ITextSymbol> symbols, List<int> heights,
		BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, ref List<TInfo> infos) where TInfo : ITextSymbolInfo, new()
	{
		if (infos == null) infos = new List<TInfo>();
		infos.Clear();
		List<TInfo> found = infos;
		Color32 white = new Color32(255, 255, 255, 255);
		Layout(text, symbols, heights, (i, s, x, top, w, h) =>
		{
			float bottom = top - h;
			if (s >= 0)
			{
				ITextSymbol sym = symbols[s];
				TInfo info = new TInfo();
				info.Set(s, new Rect(x + sym.offsetX, bottom + (h - sym.height) * 0.5f, sym.width, sym.height));
				found.Add(info);
				return;
			}
			float gw = w - spacingX;
			verts.Add(new Vector3(x, bottom));
			verts.Add(new Vector3(x, bottom + fontSize));
			verts.Add(new Vector3(x + gw, bottom + fontSize));
			verts.Add(new Vector3(x + gw, bottom));
			for (int j = 0; j < 4; ++j)
			{
				uvs.Add(Vector2.zero);
				cols.Add(white);
			}
		});
	}

	/// Two corners per character or symbol (left-top and right-bottom of its line box) and its index.
	public static void PrintExactCharacterPositionsWithSymbol (string text, BetterList<Vector3> verts, BetterList<int> indices,
		List<int> heights, IReadOnlyList<ITextSymbol> symbols)
	{
		Layout(text, symbols, heights, (i, s, x, top, w, h) =>
		{
			indices.Add(i);
			verts.Add(new Vector3(x, top));
			verts.Add(new Vector3(x + w, top - h));
		});
	}

	public static void PrintCaretAndSelectionWithSymbol (string text, int start, int end, BetterList<Vector3> caret, BetterList<Vector3> highlight,
		IReadOnlyList<ITextSymbol> symbols, List<int> heights)
	{
		BetterList<Vector3> verts = new BetterList<Vector3>();
		BetterList<int> indices = new BetterList<int>();
		PrintExactCharacterPositionsWithSymbol(text, verts, indices, heights, symbols);
		PrintCaretAndSelection(verts, indices, start, end, caret, highlight);
	}

	/// One caret quad before character start, as tall as its line; a highlight quad over each
	/// character (or symbol) from start to end.
	public static void PrintCaretAndSelection (BetterList<Vector3> verts, BetterList<int> indices, int start, int end,
		BetterList<Vector3> caret, BetterList<Vector3> highlight)
	{
		float x = 0f, y = 0f, h = lineHeight;
		for (int i = 0; i < indices.size; ++i)
		{
			int idx = indices[i];
			Vector3 tl = verts[i << 1];
			Vector3 br = verts[(i << 1) + 1];
			if (idx < start) { x = br.x; y = tl.y; h = tl.y - br.y; }
			else if (idx == start) { x = tl.x; y = tl.y; h = tl.y - br.y; }
			if (highlight != null && idx >= Mathf.Min(start, end) && idx < Mathf.Max(start, end))
			{
				highlight.Add(new Vector3(tl.x, br.y));
				highlight.Add(tl);
				highlight.Add(new Vector3(br.x, tl.y));
				highlight.Add(br);
			}
		}
		if (caret != null)
		{
			caret.Add(new Vector3(x, y - h));
			caret.Add(new Vector3(x, y));
			caret.Add(new Vector3(x + 1f, y));
			caret.Add(new Vector3(x + 1f, y - h));
		}
	}

	/// Backspace: takes the whole symbol sequence that ends at the caret, else one character.
	public static int DoBackspaceWithSymbol (string text, int selectionStart, int selectionEnd)
	{
		return Mathf.Max(1, SymbolEndingAt(text, selectionStart));
	}

	/// Delete: takes the whole symbol sequence that starts at the caret, else one character.
	public static int DoDeleteWithSymbol (string text, int selectionStart, int selectionEnd)
	{
		int s = MatchSymbol(text, selectionEnd, mSymbols);
		return s >= 0 ? mSymbols[s].sequence.Length : 1;
	}

	/// Left arrow: steps over the whole symbol sequence that ends at the caret.
	public static int DoLeftArrowWithSymbol (string text, int selectionStart, int selectionEnd)
	{
		return DoBackspaceWithSymbol(text, selectionStart, selectionEnd);
	}

	/// Right arrow: steps over the whole symbol sequence that starts at the caret.
	public static int DoRightArrowWithSymbol (string text, int selectionStart, int selectionEnd)
	{
		return DoDeleteWithSymbol(text, selectionStart, selectionEnd);
	}
}
