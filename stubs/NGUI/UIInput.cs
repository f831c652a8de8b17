// Stands in for the UI widget library (NGUI): a text field that keeps, checks and shows its value; typing
// is handed to it (no keyboard is read).
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum InputType
	{
		Standard,
		AutoCorrect,
		Password,
	}

	public enum Validation
	{
		None,
		Integer,
		Float,
		Alphanumeric,
		Username,
		Name,
		Filename,
	}

	public enum KeyboardType
	{
		Default = 0,
		ASCIICapable = 1,
		NumbersAndPunctuation = 2,
		URL = 3,
		NumberPad = 4,
		PhonePad = 5,
		NamePhonePad = 6,
		EmailAddress = 7,
	}

	public delegate char OnValidate (string text, int charIndex, char addedChar);

	/// How many characters a key takes at the caret (removes or steps over) when nothing is selected;
	/// the game swaps in hooks that take a symbol's whole sequence.
	public delegate int DoSymbolImpl (string text, int selectionStart, int selectionEnd);
	public static DoSymbolImpl DoBackspaceImpl = (t, s, e) => 1;
	public static DoSymbolImpl DoDeleteImpl = (t, s, e) => 1;
	public static DoSymbolImpl DoLeftArrowImpl = (t, s, e) => 1;
	public static DoSymbolImpl DoRightArrowImpl = (t, s, e) => 1;

	/// The field that has the focus.
	public static UIInput selection;
	public static UIInput current;
	/// First character drawn of a field that is wider than its label.
	public static int mDrawStart = 0;

	public UILabel label;
	public InputType inputType = InputType.Standard;
	public KeyboardType keyboardType = KeyboardType.Default;
	public bool hideInput = false;
	[System.NonSerialized] public bool selectAllTextOnFocus = true;
	public Validation validation = Validation.None;
	public int characterLimit = 0;
	public string savedAs;
	public Color activeTextColor = Color.white;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public OnValidate onValidate;

	[SerializeField] [HideInInspector] protected string mValue;

	[System.NonSerialized] protected string mDefaultText = "";
	[System.NonSerialized] protected Color mDefaultColor = Color.white;
	[System.NonSerialized] protected bool mDoInit = true;
	[System.NonSerialized] protected bool mLoadSavedValue = true;
	[System.NonSerialized] protected int mSelectionStart = 0;
	[System.NonSerialized] protected int mSelectionEnd = 0;
	[System.NonSerialized] protected int mSelectMe = -1;
	[System.NonSerialized] protected UITexture mCaret = null;
	[System.NonSerialized] protected float mNextBlink = 0f;
	[System.NonSerialized] protected float mLastAlpha = 0f;
	[System.NonSerialized] protected string mCached = "";

	public string defaultText
	{
		get
		{
			if (mDoInit) Init();
			return mDefaultText;
		}
		set
		{
			if (mDoInit) Init();
			mDefaultText = value;
			UpdateLabel();
		}
	}

	public string text { get { return value; } set { this.value = value; } }

	public string value
	{
		get
		{
			if (mDoInit) Init();
			return mValue;
		}
		set
		{
			if (mDoInit) Init();
			mDrawStart = 0;
			value = Validate(value);
			if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
			if (mValue != value)
			{
				mValue = value;
				mLoadSavedValue = false;
				if (isSelected)
				{
					if (string.IsNullOrEmpty(value)) mSelectionStart = mSelectionEnd = 0;
					else mSelectionStart = mSelectionEnd = value.Length;
				}
				else SaveToPlayerPrefs(value);
				UpdateLabel();
				ExecuteOnChange();
			}
		}
	}

	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (!value) { if (isSelected) selection = null; }
			else if (selection != this)
			{
				selection = this;
				mSelectMe = Time.frameCount;
			}
		}
	}

	/// Keeps of the text only the characters the validation (or onValidate) lets through.
	public string Validate (string val)
	{
		if (string.IsNullOrEmpty(val)) return "";
		System.Text.StringBuilder sb = new System.Text.StringBuilder(val.Length);
		for (int i = 0; i < val.Length; ++i)
		{
			char c = val[i];
			if (onValidate != null) c = onValidate(sb.ToString(), sb.Length, c);
			else if (validation != Validation.None) c = Validate(sb.ToString(), sb.Length, c);
			if (c != 0) sb.Append(c);
		}
		return sb.ToString();
	}

	protected char Validate (string text, int pos, char ch)
	{
		if (validation == Validation.None || !enabled) return ch;
		if (validation == Validation.Integer)
		{
			if (ch >= '0' && ch <= '9') return ch;
			if (ch == '-' && pos == 0 && !text.Contains("-")) return ch;
		}
		else if (validation == Validation.Float)
		{
			if (ch >= '0' && ch <= '9') return ch;
			if (ch == '-' && pos == 0 && !text.Contains("-")) return ch;
			if (ch == '.' && !text.Contains(".")) return ch;
		}
		else if (validation == Validation.Alphanumeric || validation == Validation.Username)
		{
			if (ch >= 'A' && ch <= 'Z') return validation == Validation.Username ? (char)(ch - 'A' + 'a') : ch;
			if ((ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9')) return ch;
		}
		else if (validation == Validation.Filename)
		{
			if ("/\\:*?\"<>|".IndexOf(ch) == -1 && ch >= ' ') return ch;
		}
		else if (validation == Validation.Name)
		{
			if (char.IsLetter(ch) || ch == ' ' || ch == '\'') return ch;
		}
		return (char)0;
	}

	protected void Init ()
	{
		if (mDoInit && label != null)
		{
			mDoInit = false;
			mDefaultText = label.text;
			mDefaultColor = label.color;
			if (mValue == null) mValue = "";
		}
	}

	protected void SaveToPlayerPrefs (string val)
	{
		if (!string.IsNullOrEmpty(savedAs))
		{
			if (string.IsNullOrEmpty(val)) PlayerPrefs.DeleteKey(savedAs);
			else PlayerPrefs.SetString(savedAs, val);
		}
	}

	protected void ExecuteOnChange ()
	{
		if (current == null && EventDelegate.IsValid(onChange))
		{
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	/// Runs the submit delegates (and the OnSubmit message of the object).
	public void Submit ()
	{
		if (current == null)
		{
			current = this;
			EventDelegate.Execute(onSubmit);
			current = null;
		}
		SaveToPlayerPrefs(mValue);
	}

	/// Backspace, Delete and the arrow keys on the selected field, through the hooks above (the engine's
	/// key events are not read: the key is handed in). A selection is removed or collapsed whole.
	public bool ProcessKey (KeyCode key)
	{
		if (!isSelected) return false;
		string t = value;
		int start = Mathf.Min(mSelectionStart, mSelectionEnd), end = Mathf.Max(mSelectionStart, mSelectionEnd), caret;
		bool none = start == end;
		if (key == KeyCode.Backspace || key == KeyCode.Delete)
		{
			if (none && key == KeyCode.Backspace) start = Mathf.Max(0, start - DoBackspaceImpl(t, start, end));
			else if (none) end = Mathf.Min(t.Length, end + DoDeleteImpl(t, start, end));
			value = t.Remove(start, end - start);
			caret = start;
		}
		else if (key == KeyCode.LeftArrow) caret = none ? Mathf.Max(0, start - DoLeftArrowImpl(t, start, end)) : start;
		else if (key == KeyCode.RightArrow) caret = none ? Mathf.Min(t.Length, end + DoRightArrowImpl(t, start, end)) : end;
		else return false;
		mSelectionStart = mSelectionEnd = caret;
		return true;
	}

	/// Shows the value on the label, or the default text in the default colour when it is empty.
	public void UpdateLabel ()
	{
		if (label == null) return;
		if (mDoInit) Init();
		bool selected = isSelected;
		string fullText = value;
		bool isEmpty = string.IsNullOrEmpty(fullText);
		string processed;
		if (isEmpty)
		{
			processed = selected ? "" : mDefaultText;
			label.color = mDefaultColor;
		}
		else
		{
			processed = inputType == InputType.Password ? new string('*', fullText.Length) : fullText;
			label.color = selected ? activeTextColor : mDefaultColor;
		}
		label.text = processed;
		mLastAlpha = label.finalAlpha;
	}

	protected void Start ()
	{
		if (mLoadSavedValue && !string.IsNullOrEmpty(savedAs) && PlayerPrefs.HasKey(savedAs)) value = PlayerPrefs.GetString(savedAs);
		else if (mDoInit) Init();
	}

	protected virtual void Update ()
	{
		if (isSelected && mDoInit) Init();
	}

	protected void OnDisable ()
	{
		if (isSelected) isSelected = false;
	}
}
