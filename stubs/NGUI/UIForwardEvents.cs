// Stands in for the UI widget library (NGUI): passes the chosen events of its object on to a target object.
using UnityEngine;

/// <summary>
/// Resends each event whose flag is set to target, under the same message name and value, and does
/// nothing while target is null.
/// </summary>
public class UIForwardEvents : MonoBehaviour
{
	public GameObject target;
	public bool onHover = false;
	public bool onPress = false;
	public bool onClick = false;
	public bool onDoubleClick = false;
	public bool onSelect = false;
	public bool onDrag = false;
	public bool onDrop = false;
	public bool onSubmit = false;
	public bool onScroll = false;
	public bool onHardPress = false;

	void Forward (bool on, string funcName, object obj)
	{
		if (on && target != null) target.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	void OnHover (bool isOver) { Forward(onHover, "OnHover", isOver); }
	void OnPress (bool pressed) { Forward(onPress, "OnPress", pressed); }
	void OnClick () { Forward(onClick, "OnClick", null); }
	void OnDoubleClick () { Forward(onDoubleClick, "OnDoubleClick", null); }
	void OnSelect (bool selected) { Forward(onSelect, "OnSelect", selected); }
	void OnDrag (Vector2 delta) { Forward(onDrag, "OnDrag", delta); }
	void OnDrop (GameObject go) { Forward(onDrop, "OnDrop", go); }
	void OnSubmit () { Forward(onSubmit, "OnSubmit", null); }
	void OnScroll (float delta) { Forward(onScroll, "OnScroll", delta); }
	void OnHardPress (bool pressed) { Forward(onHardPress, "OnHardPress", pressed); }
}
