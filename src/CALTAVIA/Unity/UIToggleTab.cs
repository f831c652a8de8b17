/*
 * Ties together serialized arrays of tab toggles, "new" indicators and labels that share the same
 * index. While it is enabled, it listens to every toggle's onChange. When a toggle turns on, it
 * sends an "OnClickTabItem" TabEvent with the current selection to the registered listeners. The
 * index-based setters silently ignore indexes that are out of range and slots that are null.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA.Unity {
[ExecuteInEditMode]
public class UIToggleTab : MonoBehaviour
{
    [SerializeField]
    private UIToggle[] toggleButtons;
    [SerializeField]
    private UINewIndicator[] toggleIndicators; //左侧标签的new提示图标
    [SerializeField]
    private UILabel[] toggleButtonLabels; //标签页面tab文字描述

    /// <summary>
    /// Listeners added through AddEventListener receive the TabEvent from OnTabClick.
    /// </summary>
    private EventDispatcher<TabEventListener> eventDispatcher = new EventDispatcher<TabEventListener>();
    public void AddEventListener(TabEventListener listener)
    {
        eventDispatcher.AddListener(listener);
    }

    public void RemoveEventListener(TabEventListener listener)
    {
        eventDispatcher.RemoveListener(listener);
    }

    /// <summary>
    /// Get returns the first toggle that is on. It also gives 0 when none is on, which cannot be
    /// told apart from the first tab. Set only switches the chosen toggle on, and ignores an
    /// invalid index.
    /// </summary>
    public int SelectionIndex
    {
        get
        {
            if (toggleButtons != null && toggleButtons.Length > 0)
            {
                for (int i = 0, n = toggleButtons.Length; i < n; ++i)
                {
                    if (toggleButtons[i] != null && toggleButtons[i].value) return i;
                }
            }
            return 0;
        }
        set
        {
            if (HasToggleItemWithIndex(value))
                toggleButtons[value].value = true;
        }
    }

    public void SetIndicatorNum(int index, int num)
    {
        if (HasIndicatorWithIndex(index))
            UIExtension.SetNumEx(toggleIndicators[index], num);
    }

    public void SetButtonLabel(int index, string title)
    {
        if (HasToggleButtonLabelWithIndex(index))
            UIExtension.SetTextEx(toggleButtonLabels[index], title);
    }

    /// <summary>
    /// Adding here and removing in OnDisable keep the subscriptions paired, so a disabled tab bar
    /// sends no events.
    /// </summary>
    void OnEnable()
    {
        if (toggleButtons != null && toggleButtons.Length > 0)
        {
            for (int i = 0, n = toggleButtons.Length; i < n; ++i)
            {
                if (toggleButtons[i] != null)
                {
                    EventDelegate.Add(toggleButtons[i].onChange, OnTabClick);
                }
            }
        }
    }

    void OnDisable()
    {
        if (toggleButtons != null && toggleButtons.Length > 0)
        {
            for (int i = 0, n = toggleButtons.Length; i < n; ++i)
            {
                if (toggleButtons[i] != null)
                {
                    EventDelegate.Remove(toggleButtons[i].onChange, OnTabClick);
                }
            }
        }
    }

    void OnTabClick()
    {
        if (toggleButtons != null && toggleButtons.Length > 0)
        {
            // onChange also fires for the toggle that turns off. Checking UIToggle.current.value
            // lets only the toggle that turned on send an event, so one click gives one event.
            if (UIToggle.current != null && UIToggle.current.value)
            {
                // SelectionIndex is read after the change, so the event carries the newly selected
                // tab.
                TabEvent te = new TabEvent("OnClickTabItem", SelectionIndex, null);
                eventDispatcher.DispatchEvent(te);
            }
        }
    }

    /// <summary>
    /// The check shared by the SelectionIndex setter: the index must be in range and the slot must
    /// not be null.
    /// </summary>
    private bool HasToggleItemWithIndex(int index)
    {
        return index > -1 && toggleButtons != null && index < toggleButtons.Length && toggleButtons[index] != null;
    }

    private bool HasIndicatorWithIndex(int index)
    {
        return index > -1 && toggleIndicators != null && index < toggleIndicators.Length && toggleIndicators[index] != null;
    }

    private bool HasToggleButtonLabelWithIndex(int index)
    {
        return index > -1 && toggleButtonLabels != null && index < toggleButtonLabels.Length && toggleButtonLabels[index] != null;
    }

    /// <summary>
    /// Returns the serialized array itself, so any change the caller makes to its elements affects
    /// this component.
    /// </summary>
    public UIToggle[] GetToggles()
    {
        return toggleButtons;
    }
}
}
