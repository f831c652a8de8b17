// Stands in for the UI widget library (NGUI): text markup parsing and a plain monospaced text layout
// (each glyph is half the font size wide, a wide glyph the full size); nothing is rendered.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static partial class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}

	/// The dynamic font of the label being laid out, if it has one.
	public static Font dynamicFont;
	public static int fontSize = 16;
	public static float spacingX = 0f;
	public static float spacingY = 0f;
	public static int regionWidth = 1000000;
	public static int regionHeight = 1000000;
	public static int maxLines = 0;
	public static bool encoding = true;
	public static Alignment alignment = Alignment.Left;

	public static Color ParseColor (string text, int offset) { return ParseColor24(text, offset); }

	/// A colour written as six hex digits RRGGBB from offset; white where the digits are not hex.
	public static Color ParseColor24 (string text, int offset)
	{
		int r = (HexToDecimal(text[offset]) << 4) | HexToDecimal(text[offset + 1]);
		int g = (HexToDecimal(text[offset + 2]) << 4) | HexToDecimal(text[offset + 3]);
		int b = (HexToDecimal(text[offset + 4]) << 4) | HexToDecimal(text[offset + 5]);
		float f = 1f / 255f;
		return new Color(f * r, f * g, f * b);
	}

	public static int HexToDecimal (char ch)
	{
		if (ch >= '0' && ch <= '9') return ch - '0';
		if (ch >= 'a' && ch <= 'f') return ch - 'a' + 10;
		if (ch >= 'A' && ch <= 'F') return ch - 'A' + 10;
		return 0xF;
	}

	static bool IsHex (char ch)
	{
		return (ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f') || (ch >= 'A' && ch <= 'F');
	}

	static readonly string[] mTags = { "[-]", "[b]", "[/b]", "[i]", "[/i]", "[u]", "[/u]", "[s]", "[/s]", "[c]", "[/c]", "[sub]", "[/sub]", "[sup]", "[/sup]", "[/url]" };

	/// True when a markup tag starts at index; index is then moved past it.
	public static bool ParseSymbol (string text, ref int index)
	{
		int length = text.Length;
		if (index + 3 > length || text[index] != '[') return false;
		for (int i = 0; i < mTags.Length; ++i)
		{
			string tag = mTags[i];
			if (string.CompareOrdinal(text, index, tag, 0, tag.Length) == 0)
			{
				index += tag.Length;
				return true;
			}
		}
		if (index + 5 <= length && text.Substring(index, 5) == "[url=")
		{
			int closing = text.IndexOf(']', index + 4);
			if (closing != -1)
			{
				index = closing + 1;
				return true;
			}
		}
		if (index + 8 <= length && text[index + 7] == ']')
		{
			for (int i = 1; i < 7; ++i) if (!IsHex(text[index + i])) return false;
			index += 8;
			return true;
		}
		if (index + 10 <= length && text[index + 9] == ']')
		{
			for (int i = 1; i < 9; ++i) if (!IsHex(text[index + i])) return false;
			index += 10;
			return true;
		}
		return false;
	}

	public static float GetGlyphWidth (char ch)
	{
		return (ch < 0x1100 ? fontSize * 0.5f : fontSize) + spacingX;
	}

	public static float lineHeight { get { return fontSize + spacingY; } }

	/// Breaks the text into lines no wider than regionWidth and keeps at most maxLines of them
	/// (or as many as regionHeight holds); false when some of the text did not fit.
	public static bool WrapText (string text, out string finalText, bool keepCharCount)
	{
		finalText = "";
		if (string.IsNullOrEmpty(text)) return true;
		int lines = maxLines > 0 ? maxLines : int.MaxValue;
		int heightLines = Mathf.Max(1, Mathf.FloorToInt((regionHeight + spacingY) / Mathf.Max(1f, lineHeight)));
		if (heightLines < lines) lines = heightLines;
		StringBuilder sb = new StringBuilder();
		float x = 0f;
		int lineCount = 1;
		for (int i = 0; i < text.Length; )
		{
			char ch = text[i];
			if (ch == '\n')
			{
				if (lineCount == lines) { finalText = sb.ToString(); return false; }
				sb.Append('\n');
				++lineCount;
				x = 0f;
				++i;
				continue;
			}
			int start = i;
			if (encoding && ch == '[' && ParseSymbol(text, ref i))
			{
				sb.Append(text, start, i - start);
				continue;
			}
			float w = GetGlyphWidth(ch);
			if (x > 0f && x + w > regionWidth)
			{
				if (lineCount == lines) { finalText = sb.ToString(); return false; }
				sb.Append('\n');
				++lineCount;
				x = 0f;
				if (ch == ' ') { ++i; continue; }
			}
			sb.Append(ch);
			x += w;
			++i;
		}
		finalText = sb.ToString();
		return true;
	}

	/// Width of the widest line and height of all lines.
	public static Vector2 CalculatePrintedSize (string text)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		float x = 0f, maxX = 0f;
		int lines = 1;
		for (int i = 0; i < text.Length; )
		{
			char ch = text[i];
			if (ch == '\n')
			{
				maxX = Mathf.Max(maxX, x);
				x = 0f;
				++lines;
				++i;
				continue;
			}
			if (encoding && ch == '[' && ParseSymbol(text, ref i)) continue;
			x += GetGlyphWidth(ch);
			++i;
		}
		maxX = Mathf.Max(maxX, x);
		return new Vector2(maxX, lines * lineHeight - spacingY);
	}

	/// One quad per printed glyph, lines going down from y = 0.
	public static void Print (string text, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, Color32 color)
	{
		if (string.IsNullOrEmpty(text)) return;
		float x = 0f, y = 0f;
		for (int i = 0; i < text.Length; )
		{
			char ch = text[i];
			if (ch == '\n')
			{
				x = 0f;
				y -= lineHeight;
				++i;
				continue;
			}
			if (encoding && ch == '[' && ParseSymbol(text, ref i)) continue;
			float w = GetGlyphWidth(ch) - spacingX;
			verts.Add(new Vector3(x, y - fontSize));
			verts.Add(new Vector3(x, y));
			verts.Add(new Vector3(x + w, y));
			verts.Add(new Vector3(x + w, y - fontSize));
			for (int j = 0; j < 4; ++j)
			{
				uvs.Add(Vector2.zero);
				cols.Add(color);
			}
			x += w + spacingX;
			++i;
		}
	}

	/// Two corners per character (its left-top and right-bottom) and the character's index.
	public static void PrintExactCharacterPositions (string text, BetterList<Vector3> verts, BetterList<int> indices)
	{
		if (string.IsNullOrEmpty(text)) return;
		float x = 0f, y = 0f;
		for (int i = 0; i < text.Length; )
		{
			char ch = text[i];
			if (ch == '\n')
			{
				x = 0f;
				y -= lineHeight;
				++i;
				continue;
			}
			if (encoding && ch == '[' && ParseSymbol(text, ref i)) continue;
			float w = GetGlyphWidth(ch);
			indices.Add(i);
			verts.Add(new Vector3(x, y));
			verts.Add(new Vector3(x + w, y - lineHeight));
			x += w;
			++i;
		}
	}

	/// Index of the character under the point (in the layout's space), or -1.
	public static int GetExactCharacterIndex (BetterList<Vector3> verts, BetterList<int> indices, Vector2 pos)
	{
		for (int i = 0; i < indices.size; ++i)
		{
			int lhs = i << 1;
			Vector3 tl = verts[lhs];
			Vector3 br = verts[lhs + 1];
			if (pos.x >= tl.x && pos.x < br.x && pos.y <= tl.y && pos.y > br.y) return indices[i];
		}
		return -1;
	}
}
