// Stands in for the UI widget library (NGUI): a text widget; it keeps, wraps and measures its text, nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
		Outline8,
	}

	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	public enum Crispness
	{
		Never,
		OnDesktop,
		Always,
	}

	public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;
	/// The game's big-number abbreviation rule for this label (0: none); kept for the game to read.
	public int bigNumAbbreCode = 0;

	[HideInInspector] [SerializeField] UIFont mFont;
	[HideInInspector] [SerializeField] string mText = "";
	[HideInInspector] [SerializeField] int mFontSize = 16;
	[HideInInspector] [SerializeField] bool mEncoding = true;
	[HideInInspector] [SerializeField] int mMaxLineCount = 0;
	[HideInInspector] [SerializeField] Effect mEffectStyle = Effect.None;
	[HideInInspector] [SerializeField] Color mEffectColor = Color.black;
	[HideInInspector] [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[HideInInspector] [SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
	[HideInInspector] [SerializeField] bool mApplyGradient = false;
	[HideInInspector] [SerializeField] Color mGradientTop = Color.white;
	[HideInInspector] [SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
	[HideInInspector] [SerializeField] int mSpacingX = 0;
	[HideInInspector] [SerializeField] int mSpacingY = 0;

	[System.NonSerialized] string mProcessedText = null;
	[System.NonSerialized] Vector2 mCalculatedSize = Vector2.zero;
	[System.NonSerialized] bool mShouldBeProcessed = true;

	public string text
	{
		get { return mText; }
		set
		{
			if (mText == value) return;
			mText = value ?? "";
			MarkAsChanged();
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set
		{
			value = Mathf.Clamp(value, 0, 256);
			if (mFontSize != value)
			{
				mFontSize = value;
				MarkAsChanged();
			}
		}
	}

	public int maxLineCount
	{
		get { return mMaxLineCount; }
		set
		{
			if (mMaxLineCount != value)
			{
				mMaxLineCount = Mathf.Max(value, 0);
				MarkAsChanged();
			}
		}
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set
		{
			if (mOverflow != value)
			{
				mOverflow = value;
				MarkAsChanged();
			}
		}
	}

	public NGUIText.Alignment alignment
	{
		get { return mAlignment; }
		set
		{
			if (mAlignment != value)
			{
				mAlignment = value;
				MarkAsChanged();
			}
		}
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set
		{
			if (mEffectColor != value)
			{
				mEffectColor = value;
				if (mEffectStyle != Effect.None) mChanged = true;
			}
		}
	}

	public Color gradientTop
	{
		get { return mGradientTop; }
		set
		{
			if (mGradientTop != value)
			{
				mGradientTop = value;
				if (mApplyGradient) mChanged = true;
			}
		}
	}

	public Color gradientBottom
	{
		get { return mGradientBottom; }
		set
		{
			if (mGradientBottom != value)
			{
				mGradientBottom = value;
				if (mApplyGradient) mChanged = true;
			}
		}
	}

	public int spacingX
	{
		get { return mSpacingX; }
		set
		{
			if (mSpacingX != value)
			{
				mSpacingX = value;
				MarkAsChanged();
			}
		}
	}

	public int spacingY
	{
		get { return mSpacingY; }
		set
		{
			if (mSpacingY != value)
			{
				mSpacingY = value;
				MarkAsChanged();
			}
		}
	}

	/// The text as wrapped to the label's size.
	public string processedText
	{
		get
		{
			if (mShouldBeProcessed) ProcessText();
			return mProcessedText;
		}
	}

	/// Size the processed text takes.
	public Vector2 printedSize
	{
		get
		{
			if (mShouldBeProcessed) ProcessText();
			return mCalculatedSize;
		}
	}

	public override Vector2 localSize
	{
		get
		{
			if (mShouldBeProcessed) ProcessText();
			return base.localSize;
		}
	}

	public override Material material
	{
		get
		{
			if (mMat != null) return mMat;
			return (mFont != null && mFont.atlas != null) ? mFont.atlas.spriteMaterial : null;
		}
		set { base.material = value; }
	}

	public override void MarkAsChanged ()
	{
		mShouldBeProcessed = true;
		base.MarkAsChanged();
	}

	/// Hands the label's settings to the text layout.
	public void UpdateNGUIText ()
	{
		// Font, effect and gradient settings are not handed to NGUIText here, though NGUI's label
		// passes them on before wrapping and printing.
		NGUIText.fontSize = mFontSize;
		NGUIText.spacingX = mSpacingX;
		NGUIText.spacingY = mSpacingY;
		NGUIText.encoding = mEncoding;
		NGUIText.maxLines = mMaxLineCount;
		bool freeWidth = mOverflow == Overflow.ResizeFreely;
		bool freeHeight = freeWidth || mOverflow == Overflow.ResizeHeight;
		NGUIText.regionWidth = freeWidth ? 1000000 : mWidth;
		NGUIText.regionHeight = freeHeight ? 1000000 : mHeight;
		// Automatic alignment always becomes Left here. NGUI's label picks left, centre or right
		// from its pivot.
		NGUIText.alignment = mAlignment == NGUIText.Alignment.Automatic ? NGUIText.Alignment.Left : mAlignment;
	}

	/// Wraps the text to the label's size and, for the resizing overflows, fits the size to the text.
	void ProcessText ()
	{
		mChanged = true;
		mShouldBeProcessed = false;
		UpdateNGUIText();
		string t = mText ?? "";
		if (!WrapText(t, out mProcessedText, false) && mOverflow == Overflow.ShrinkContent && mFontSize > 1)
		{
			int size = mFontSize;
			while (size > 1)
			{
				// The shrunk size lives only in NGUIText while wrapping. OnFill calls
				// UpdateNGUIText again, which puts mFontSize back, whereas NGUI's label keeps the
				// shrunk size for printing.
				NGUIText.fontSize = --size;
				if (WrapText(t, out mProcessedText, false)) break;
			}
		}
		mCalculatedSize = !string.IsNullOrEmpty(mProcessedText) ? CalculatePrintedSize(mProcessedText) : Vector2.zero;
		if (mOverflow == Overflow.ResizeFreely)
		{
			mWidth = Mathf.Max(minWidth, Mathf.RoundToInt(mCalculatedSize.x));
			mHeight = Mathf.Max(minHeight, Mathf.RoundToInt(mCalculatedSize.y));
		}
		else if (mOverflow == Overflow.ResizeHeight)
		{
			mHeight = Mathf.Max(minHeight, Mathf.RoundToInt(mCalculatedSize.y));
		}
	}

	protected virtual bool WrapText (string contex, out string finalText, bool keepCharCount)
	{
		return NGUIText.WrapText(contex, out finalText, keepCharCount);
	}

	protected virtual Vector2 CalculatePrintedSize (string contex)
	{
		return NGUIText.CalculatePrintedSize(contex);
	}

	protected virtual void PrintText (string contex, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		Color c = color;
		c.a = finalAlpha;
		NGUIText.Print(contex, verts, uvs, cols, c);
	}

	protected virtual void PrintExactCharacterPositions (string text, BetterList<Vector3> verts, BetterList<int> indices)
	{
		NGUIText.PrintExactCharacterPositions(text, verts, indices);
	}

	/// One caret quad before character start; a highlight quad over each character from start to end.
	protected virtual void PrintCaretAndSelection (string text, int start, int end, BetterList<Vector3> caret, BetterList<Vector3> highlight)
	{
		BetterList<Vector3> verts = new BetterList<Vector3>();
		BetterList<int> indices = new BetterList<int>();
		NGUIText.PrintExactCharacterPositions(text, verts, indices);
		NGUIText.PrintCaretAndSelection(verts, indices, start, end, caret, highlight);
	}

	/// The label's text as printed, offset to the widget's rect.
	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		string t = processedText;
		if (string.IsNullOrEmpty(t)) return;
		int offset = verts.size;
		UpdateNGUIText();
		PrintText(t, verts, uvs, cols);
		// Text is offset from the top-left corner only, and no shadow or outline copies are added.
		// NGUI's label offsets it by alignment and pivot and draws its effect style.
		Vector4 d = drawingDimensions;
		for (int i = offset; i < verts.size; ++i)
			verts.buffer[i] = new Vector3(verts.buffer[i].x + d.x, verts.buffer[i].y + d.w, verts.buffer[i].z);
	}

	/// Index of the character at the world position, or -1.
	public int GetCharacterIndexAtPosition (Vector3 worldPos)
	{
		string t = processedText;
		if (string.IsNullOrEmpty(t)) return -1;
		Vector3 local = cachedTransform.InverseTransformPoint(worldPos);
		Vector4 d = drawingDimensions;
		UpdateNGUIText();
		BetterList<Vector3> verts = new BetterList<Vector3>();
		BetterList<int> indices = new BetterList<int>();
		PrintExactCharacterPositions(t, verts, indices);
		return NGUIText.GetExactCharacterIndex(verts, indices, new Vector2(local.x - d.x, local.y - d.w));
	}

	/// The link of the [url=...] tag around the character at the world position, or null.
	public string GetUrlAtPosition (Vector3 worldPos)
	{
		int index = GetCharacterIndexAtPosition(worldPos);
		if (index == -1) return null;
		string t = processedText;
		int linkStart = t.LastIndexOf("[url=", index, System.StringComparison.Ordinal);
		if (linkStart == -1) return null;
		linkStart += 5;
		int closingBracket = t.IndexOf("]", linkStart, System.StringComparison.Ordinal);
		if (closingBracket == -1) return null;
		int urlEnd = t.IndexOf("[/url]", closingBracket, System.StringComparison.Ordinal);
		if (urlEnd == -1 || index <= urlEnd) return t.Substring(linkStart, closingBracket - linkStart);
		return null;
	}
}
