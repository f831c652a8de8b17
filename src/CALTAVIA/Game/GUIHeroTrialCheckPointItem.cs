/*
 * A screen-space button that follows a checkpoint transform. Ini binds the target and the owning
 * HeroTrialLevelCheckPoint and resets the follower, and LateTick must be called from outside each
 * frame to move the button. A click asks the owner to open the level dialogue and disables the
 * button if that succeeds; SetCollider turns it back on.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
public class GUIHeroTrialCheckPointItem : GUIView 
{
    private TransformFollower2D follower = new TransformFollower2D();

    private Unique.SimpleTransformObject _target = null;
 
    public GameObject uiCollider;

    public UnityEngine.Vector3 offset;
    public bool isEditOffset = false;
    private bool isInied = false;
    private HeroTrialLevelCheckPoint owner;
    private Collider buttonCollider;

    public void Ini(Transform target, HeroTrialLevelCheckPoint _owner)
    {
        _target = new Unique.SimpleTransformObject(target);
        owner = _owner;
        IniFollower();

        // This guard makes repeated Ini calls register the click handler only once.
        if (!isInied)
        {
            buttonCollider = GetComponent<Collider>();
            if (buttonCollider != null)
                buttonCollider.enabled = true;
            buttonCollider.OnClick(OnBtnOpen);
            isInied = true;
        }
    }

    public void OnBtnOpen()
    {
        if (owner != null)
        {
            if (owner.OpenLevelInfoDialogue())
            {
                buttonCollider.enabled = false;
            }
        }
    }

    public void SetCollider(bool enable)
    {
        if (buttonCollider != null)
            buttonCollider.enabled = enable;
    }

    public void LateTick()
    {
        if (isEditOffset)
        {
            // Re-initialising every frame while editing makes changes to offset show up at once.
            follower.Init(transform, _target, offset, false, 1f, 0.5f);
        }
        follower.LateTick();

    }

    public void IniFollower()
    {
        follower.Init(transform, _target, offset, false, 1f, 0.5f);

    }
}
}
