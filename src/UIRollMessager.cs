/*
 * Scrolls text messages across an NGUI panel like a marquee. Init reads the panel's clip width and
 * gives the template label to the label pool. TryBeginShowMessage then takes the next string from
 * the messager, spawns a label and tweens it from beyond the right edge to beyond the left edge. A
 * coroutine waits, clears the rolling flag and tries again, so messages chain until no message or
 * label is available. Clear and OnDisable stop the chain and empty the messager and the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UIRollMessager : MonoBehaviour {

    private float width;
    public int speed = 100;
    private RollType rollType = RollType.LeftToRight;
    private IMessager messager;
    private ILabelCreater labPool;

    /// <summary>
    /// True from a successful spawn until the scheduled wait ends, so only one chain of messages
    /// runs at a time.
    /// </summary>
    private bool rolling;
    private Coroutine getNext;
    public ConnectType connectType = ConnectType.Link;

    public float timeInterval = 0.2f;
    public UILabel org;

    public ILabelCreater LabPool
    {
        get
        {
            return labPool;
        }

        set
        {
            labPool = value;
        }
    }

    public IMessager Messager
    {
        get
        {
            return messager;
        }

        set
        {
            messager = value;
        }
    }

    public void Init(IMessager mes, ILabelCreater pool)
    {
        Messager = mes;
        LabPool = pool;

        UIPanel selfPanel = GetComponent<UIPanel>();
        if (selfPanel == null)
        {
            Debug.LogError("this component needs UIpanel~！~！");
            enabled = false;
            return;
        }
        // finalClipRegion.z is the panel's clip width; positions below are local and centred on
        // the panel.
        width = selfPanel.finalClipRegion.z;
        org.gameObject.SetActive(false);
        labPool.Init(org);
    }

    void OnDisable()
    {
        rolling = false;
        Clear();
    }

    public bool TryBeginShowMessage()
    {
        if (Messager == null || rolling)
            return false;

        var msg = Messager.GetNext();

        if (string.IsNullOrEmpty(msg))
            return false;

        GenTweenMessage(msg);

        return true;
    }


    void GenTweenMessage(string message)
    {
        UILabel lab = LabPool.Spawn();

        if (lab != null)
        {
            rolling = true;

            lab.transform.SetParent(transform);

            lab.transform.localScale = Vector3.one;

            lab.gameObject.SetActive(true);



            // The one-second duration is replaced further down by GetDuration.
            TweenPosition tweenScl = UITweener.Begin<TweenPosition>(lab.gameObject, 1.0f);
            lab.text = message;

            tweenScl.from = GetFrom(lab);
            tweenScl.to = GetTo(lab);

            tweenScl.duration = GetDuration(lab);

            tweenScl.method = UITweener.Method.Linear;

            // The label returns to the pool only when its own tween finishes, which can be after
            // later labels have spawned.
            EventDelegate.Set(tweenScl.onFinished, () =>
            {
                LabPool.Despawn(lab);
            });

            getNext = StartCoroutine(GetNext(GetNextTime(lab)));
        }
    }

    IEnumerator GetNext(float sec)
    {
        // timeInterval adds a gap in both modes; at speed 100, 0.2 s is 20 units.
        yield return new WaitForSeconds(sec + timeInterval);
        rolling = false;
        TryBeginShowMessage();
    }

    Vector3 GetFrom(UILabel lab)
    {
        switch (rollType)
        {
            case RollType.LeftToRight:
                // Example: width 400 and label 100 give from 250 and to -250, so the label starts
                // and ends fully outside the clip. At speed 100 the 500-unit trip takes 5 s.
                return new Vector3(width / 2 + lab.width / 2, 0, 0);
        }
        return Vector3.zero;
    }

    Vector3 GetTo(UILabel lab)
    {
        switch (rollType)
        {
            case RollType.LeftToRight:
                return new Vector3(-width / 2 - lab.width / 2, 0, 0);
        }
        return Vector3.zero;
    }

    float GetDuration(UILabel lab)
    {
        switch (rollType)
        {
            case RollType.LeftToRight:
                return (width + lab.width) / speed;
        }
        return 0;
    }

    float GetNextTime(UILabel lab)
    {
        switch (rollType)
        {
            case RollType.LeftToRight:
                switch (connectType)
                {
                    case ConnectType.Disappear:
                        // Disappear waits the whole 5 s trip, so the next message starts once this
                        // one has left.
                        return (width + lab.width) / speed;

                    case ConnectType.Link:
                        // Link waits 1 s in the example, just until the trailing edge has entered,
                        // so labels follow closely.
                        return (float)lab.width / (float)speed;
                }
                break;
        }
        return 0;
    }

    public void Add(string str)
    {
        if (messager != null)
            messager.Add(str);
    }

    public void AddRage(IList<string> strs)
    {
        if (messager != null)
        {
            for (int i = 0; i < strs.Count; i++)
                messager.Add(strs[i]);
        }
    }

    public void Clear()
    {
        if (getNext != null)
        {
            StopCoroutine(getNext);
            getNext = null;
            // rolling is reset here only if a wait was pending.
            rolling = false;
        }

        if (messager != null)
            messager.Clear();

        if (labPool != null)
            labPool.Clear();
    }

    public enum RollType
    {
        LeftToRight,
    }

    public enum ConnectType
    {
        Disappear,
        Link,
    }

}
