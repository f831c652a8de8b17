/*
 * Makes a pet model wander inside a circular area in a UI scene. Awake builds a cage frame from
 * three optional marker transforms: a center, an up axis, two perpendicular radius vectors and the
 * ring's height offset. It also creates a root object that carries the model and a look target
 * used to turn it. SetPet swaps the model in. Update ticks the model and runs a state machine:
 * ScaleUp grows the root from zero, then March (a straight walk to a point on the ring) and Turn
 * (rotating toward the next ring point) take turns. Each phase moves motionDelta from 0 to 1
 * through Progress.
 */
using System.Collections.Generic;
using CALTAVIA;
using UnityEngine;
using Unique;

namespace CALTAVIA.Game {

public class GUIPetTroopWanderer : MonoBehaviour {
    [SerializeField]
    Transform up;
    [SerializeField]
    Transform center;
    [SerializeField]
    Transform onCircle;
    [SerializeField]
    float escapeThetaDeg;

    [SerializeField]
    float scaleSpeed;
    [SerializeField]
    float scaleCurveCoef;

    [SerializeField]
    float turnSpeedRad;

    [SerializeField]
    float marchSpeed;
    [SerializeField]
    bool useConfMarchSpeed;

    Model petModel;
    List<GFX> additionalEffects;
    int currentPetId;

    enum State {
        Blank,
        ScaleUp,
        Turn,
        March,
    }

    State currentState;
    Transform rootTransform;

    /// <summary>
    /// Meaning depends on the state. In March, motionFrom and motionTo are positions and
    /// motionTotal is the distance. In Turn, they are unit directions and motionTotal is a signed
    /// angle in radians. In ScaleUp, motionTotal is 1. motionDelta is always progress from 0 to 1.
    /// </summary>
    Vector3 motionFrom;
    Vector3 motionTo;
    float motionTotal;
    float motionDelta;

    Vector3 cageCenter;
    Vector3 cageUp;
    Vector3 cageBack;
    Vector3 cageRight;

    /// <summary>
    /// The part of the onCircle offset that lies along the up axis, so ring points sit at that
    /// marker's height.
    /// </summary>
    Vector3 ringVerticalOffset;

    /// <summary>
    /// Current target point on the ring and its angle; NextTheta derives the next angle from
    /// thetaRad.
    /// </summary>
    Vector3 turningPoint;
    float thetaRad;
    float confMarchSpeed;

    Transform lookTransform;

    public GUIPetTroopWanderer() {
        additionalEffects = new List<GFX>();
        currentState = State.Blank;
    }
    
    public int CurrentPetId {
        get {
            return currentPetId;
        }
    }

    void Awake() {
        if (center != null) {
            cageCenter = center.localPosition;
        }

        if (up != null) {
            cageUp = (up.localPosition - cageCenter).normalized;
        } else {
            cageUp = Vector3.up;
        }

        if (onCircle != null) {
            var pos = onCircle.localPosition - cageCenter;
            // Projecting into the plane normal to up makes cageRight lie flat; its length is the
            // ring radius.
            cageRight = Vector3.ProjectOnPlane(pos, cageUp);
            // cageBack is perpendicular to both up and right and has the same length, so the
            // cos/sin mix in PointOnCircle traces a circle rather than an ellipse.
            cageBack = Vector3.Cross(cageUp, cageRight).normalized * cageRight.magnitude;
            ringVerticalOffset = pos - cageRight;
        } else {
            // Without an onCircle marker, the radius is 1 and the vertical offset stays zero.
            cageRight = Vector3.right;
            cageBack = Vector3.back;
        }

        // The helper objects go under the parent of the first marker that is set, falling back to
        // this object's own parent.
        var parent = (center ?? up ?? onCircle ?? transform).parent;

        rootTransform = new GameObject("WalkingPetModel").transform;
        rootTransform.SetParent(parent, false);
        rootTransform.localPosition = RandomPointWithinCircle();

        lookTransform = new GameObject("LookAtMe").transform;
        lookTransform.SetParent(parent, false);
    }

    void Update() {
        var deltaTime = Time.deltaTime;
        if (petModel != null) {
            petModel.Tick(deltaTime);
        } else {
            // With no model, the state falls back to Blank, so setting a pet later starts again
            // with a scale-up.
            currentState = State.Blank;
        }

        switch (currentState) {
            case State.Blank:
                if (petModel != null) {
                    SetupScaleUp();
                }
                break;
            case State.ScaleUp:
                ScaleUpProgress(deltaTime);
                // Once the pet is full size it switches to its run action and walks toward the
                // first turning point.
                if (motionDelta >= 1f) {
                    var conf = Config.Get<ConfPet>(currentPetId);
                    petModel.PlayGFXAction(conf.run_action, 1f, 0f, 0.2f, PlayMode.StopAll);
                    SetupMarch();
                }
                break;
            case State.Turn:
                TurnProgress(deltaTime);
                if (motionDelta >= 1f) {
                    SetupMarch();
                }
                break;
            case State.March:
                MarchProgress(deltaTime);
                if (motionDelta >= 1f) {
                    SetupTurn();
                }
                break;
        }
    }

    // --- interfaces ---
    // --- interfaces ---
    // --- interfaces ---

    public void SetPet(int petId) {
        // The old model and its effects are removed first. currentPetId is set even if the config
        // is missing; the model then stays null and Update falls back to Blank.
        Clear();

        currentPetId = petId;
        var conf = Config.Get<ConfPet>(petId);
        if (conf == null) {
            return;
        }

        petModel = ModelManager.Instance.CreateModel(
            ResourceGameObjectTag.UI, conf.model,
            1f, true);

        petModel.SetParent(rootTransform, false);

        // A pet set before walking begins stands; one set mid-walk runs right away.
        if (currentState == State.Blank || currentState == State.ScaleUp) {
            petModel.PlayGFXAction(conf.stand_action, 1f, 0f, 0.2f, PlayMode.StopAll);
        } else {
            petModel.PlayGFXAction(conf.run_action, 1f, 0f, 0.2f, PlayMode.StopAll);
        }

        // Used in MarchProgress only when useConfMarchSpeed is set.
        confMarchSpeed = conf.moveSpeed;
    }

    /// <summary>
    /// Effects are tracked so that Clear can destroy them. An empty bone name attaches the effect
    /// to the model itself.
    /// </summary>
    public void AddGEffect(string bone, string effectBundle, float scale) {
        if (petModel == null) {
            return;
        }

        var effectNew = Singleton<GFXManager>.Instance.CreateGFX(petModel, ResourceGameObjectTag.UI);
        effectNew.Load(effectBundle, PrefabQuality.High);
        effectNew.Play();
        if (string.IsNullOrEmpty(bone)) {
            petModel.AttachChild(effectNew);
        } else {
            petModel.AttachChildToBone(effectNew, bone);
        }
        additionalEffects.Add(effectNew);
    }

    public void SetScale(float scale) {
        if (petModel != null) {
            petModel.SetScale(scale);
        }
    }

    public void Clear() {
        RemoveEffects();
        RemoveModel();
    }

    void RemoveModel() {
        if (petModel == null) {
            return;
        }

        petModel.SetParent(null, false);
        petModel.Destroy();
        petModel = null;
    }

    void RemoveEffects() {
        GenericUtils.Each(additionalEffects, RemoveEffectListOperation.Instance);
        additionalEffects.Clear();
    }

    // --- state switching ---
    // --- state switching ---
    // --- state switching ---

    float NextTheta(float t) {
        // The escape angle is clamped to 0–180 degrees and halved. With 90 degrees, the next
        // offset is drawn from 45 to 315 degrees, so the next point lies at least 45 degrees from
        // the current one in either direction.
        float escapeThetaRad = Mathf.Deg2Rad * escapeThetaDeg;
        escapeThetaRad = Mathf.Clamp(escapeThetaRad, 0, Mathf.PI);
        escapeThetaRad /= 2f;

        float thetaNext = t + Random.Range(escapeThetaRad, 2 * Mathf.PI - escapeThetaRad);
        // Wraps the angle back into the range −π to π.
        while (thetaNext < -Mathf.PI) {
            thetaNext += 2 * Mathf.PI;
        }
        while (thetaNext > Mathf.PI) {
            thetaNext -= 2 * Mathf.PI;
        }
        return thetaNext;
    }

    float RandomTheta() {
        return Random.Range(-Mathf.PI, Mathf.PI);
    }

    Vector3 PointOnCircle(float t) {
        // t = 0 gives the point along cageRight, and t = π/2 gives the point along cageBack, both
        // raised by the ring offset.
        return cageCenter + ringVerticalOffset + (cageRight * Mathf.Cos(t) + cageBack * Mathf.Sin(t));
    }

    Vector3 RandomPointWithinCircle() {
        float theta = RandomTheta();
        // A random direction and a radius up to the ring radius. The result lies in the plane
        // through the center, without the ring's vertical offset.
        float radius = Random.Range(0, cageRight.magnitude);
        var centerToCircle = PointOnCircle(theta) - cageCenter;
        return cageCenter + radius * centerToCircle.normalized;
    }

    /// <summary>
    /// motionTotal of 1 makes scale progress equal scaleSpeed times time. The root starts at scale
    /// zero and faces the first ring point.
    /// </summary>
    void SetupScaleUp() {
        motionDelta = 0f;
        motionTotal = 1f;
        motionFrom = RandomPointWithinCircle();
        motionTo = motionFrom;
        thetaRad = RandomTheta();
        turningPoint = PointOnCircle(thetaRad);

        lookTransform.localPosition = turningPoint;
        rootTransform.localPosition = motionFrom;
        rootTransform.localScale = Vector3.zero;
        rootTransform.LookAt(lookTransform);
        currentState = State.ScaleUp;
    }

    void SetupTurn() {
        thetaRad = NextTheta(thetaRad);
        turningPoint = PointOnCircle(thetaRad);

        // Positions become unit directions: the heading of the march just finished, and the
        // heading from its end point to the next ring point.
        motionFrom = (motionTo - motionFrom).normalized;
        motionTo = (turningPoint - motionTo).normalized;
        motionDelta = 0f;
        // Example: a right-angle change gives a motionTotal of π/2.
        motionTotal = Mathf.Deg2Rad * Vector3.Angle(motionTo, motionFrom);

        // The sign of the up-component of the cross product tells which way to rotate; it makes
        // motionTotal negative for one direction.
        if (Vector3.Dot(cageUp, Vector3.Cross(motionFrom, motionTo)) < 0f) {
            motionTotal = -motionTotal;
        }

        currentState = State.Turn;
    }

    void SetupMarch() {
        motionFrom = rootTransform.localPosition;
        motionTo = turningPoint;
        motionDelta = 0f;
        // Distance from the current root position to the turning point.
        motionTotal = (motionTo - motionFrom).magnitude;

        currentState = State.March;
    }

    void Progress(float deltaTime, float speed) {
        // Progress is normalized by motionTotal: with a distance of 4, a speed of 2 and a step of
        // 0.5 s, motionDelta rises by 0.25.
        motionDelta += deltaTime * speed / motionTotal;
        if (motionDelta > 1f) {
            motionDelta = 1f;
        }
    }

    // --- state progress ---
    // --- state progress ---
    // --- state progress ---

    void ScaleUpProgress(float deltaTime) {
        Progress(deltaTime, scaleSpeed);
        // Scale is d·(1 − c + c·d): c = 0 is linear, c = 1 is quadratic, and d = 1 always gives 1.
        // With c = 0.5 and d = 0.5, the scale is 0.375.
        float scaleNormalized = motionDelta * (1f - scaleCurveCoef + scaleCurveCoef * motionDelta);
        rootTransform.localScale = scaleNormalized * Vector3.one;
    }

    void TurnProgress(float deltaTime) {
        // 取正就是顺时，取负就是逆时
        Progress(deltaTime, (motionTotal > 0) ? turnSpeedRad : -turnSpeedRad);
        var vecMiddle = Vector3.Slerp(motionFrom, motionTo, motionDelta);
        var look = rootTransform.localPosition;

        // The look target sits one unit along the interpolated heading, so LookAt turns the root
        // smoothly between the two directions.
        look = rootTransform.localPosition + vecMiddle;
        lookTransform.localPosition = look;
        rootTransform.LookAt(lookTransform);
    }

    void MarchProgress(float deltaTime) {
        var speed = marchSpeed;
        if (useConfMarchSpeed) {
            speed *= confMarchSpeed;
        }

        Progress(deltaTime, speed);
        // Straight-line motion from the march start to the turning point.
        rootTransform.localPosition = Vector3.Lerp(motionFrom, motionTo, motionDelta);
    }

    // --- imnternal opeartion ---
    // --- imnternal opeartion ---
    // --- imnternal opeartion ---

    sealed class RemoveEffectListOperation : Singleton<RemoveEffectListOperation>, IListOperation<GFX> {
        #region IListOperation<GFX> Members
        /// <summary>
        /// Skips effects that are missing or already destroyed, and destroys the rest through the
        /// effect manager.
        /// </summary>
        public void Execute(int index, GFX item) {
            if (item == null || item.IsDestroyed) {
                return;
            }

            Singleton<GFXManager>.Instance.DestroyGFX(item);
        }

        public void Reset() { }
        #endregion
    }
}

} // end namespace
