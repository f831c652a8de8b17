/*
 * Registers itself with the nearest enabling UIPanel and applies SortingOrder to every Renderer
 * beneath it. Changing Depth only asks the panel to recompute sorting. Registration happens in
 * CreatePanel and is retried each Update while no panel is held. It is undone on disable, and on
 * destroy unless App.IsExiting. A flagged transform change applies the sorting order again.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
[ExecuteInEditMode]
public class UIRendererDepth : GUIView
{
    /// <summary>
    /// Serialized but hidden in the inspector, so it persists with the scene.
    /// </summary>
    [HideInInspector][SerializeField] int mDepth;
    /// <summary>
    /// Private and not serialized, so it is 0 after loading until something sets it.
    /// </summary>
    int mSortingOrder;

    /// <summary>
    /// Depth controls the rendering order -- lowest to highest.
    /// </summary>
    public int Depth
    {
        get
        {
            return mDepth;
        }
        set
        {
            if(mDepth != value)
            {
                mDepth = value;
                if(mPanel != null)
                    mPanel.SetSortingOrderNeedUpdate();
            }
        }
    }

    public int SortingOrder
    {
        get { return mSortingOrder; }
        set
        {
            if(mSortingOrder != value)
            {
                mSortingOrder = value;
                UpdateDepth();
            }
        }
    }


    UIPanel mPanel;

	/// <summary>
	/// Find the panel responsible for drawing this widget.
	/// </summary>

	public UIPanel CreatePanel ()
	{
        // The lookup runs only while the component is enabled and its object is active. The panel
        // is told about this component each time CreatePanel finds one.
        if (mPanel == null && enabled && NGUITools.GetActive(gameObject))
        {
            mPanel = UIPanel.Find(CacheTransform, true, CacheGameObject.layer);
        }

        if (mPanel != null)
        {
            mPanel.AddRendererDepth(this);
            mPanel.SetSortingOrderNeedUpdate();
        }
        
        return mPanel;
    }

    protected void Start()
    {
        mPanel = null;
        CreatePanel();
    }

    protected void Update()
    {
        if (mPanel == null) CreatePanel();

        // The flag is cleared after use, so later frames react only to new transform changes.
        if(CacheTransform.hasChanged)
        {
            UpdateDepth();
            CacheTransform.hasChanged = false;
        }
    }
    /// <summary>
    /// Only applies the sorting order. Registration waits for the next Update, because OnDisable
    /// cleared mPanel.
    /// </summary>
    protected void OnEnable()
    {
        UpdateDepth();
    }
    protected void OnDisable()
    {
        RemoveFromPanel();
    }
    

    protected void OnDestroy ()
    {
        // Deregistration is skipped while App.IsExiting is true.
        if (!App.IsExiting)
        {

            RemoveFromPanel();
        }
	}

	/// <summary>
	/// Unparent the widget.
	/// </summary>
    void RemoveFromPanel()
    {
        if (mPanel != null) mPanel.RemoveRendererDepth(this);
        mPanel = null;
    }

    /// <summary>
    /// The true argument includes inactive children and this object's own Renderer.
    /// </summary>
    void UpdateDepth()
    {
        foreach(Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            r.sortingOrder = mSortingOrder;
        }
    }
}
}
