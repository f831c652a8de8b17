// Stands in for the UI widget library (NGUI): the base of the controls made of widgets.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour { }
