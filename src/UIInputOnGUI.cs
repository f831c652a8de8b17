/*
 * Empty component whose only effect is making Unity add and keep a UIInput beside it.
 */
using UnityEngine;

[RequireComponent(typeof(UIInput))]
public class UIInputOnGUI : MonoBehaviour {
}
