/*
 * World-space name label that follows a 3D hero. SetText must run first: it caches the transform,
 * stores the target and binds the follower to the hero's view with an offset. LateTick then moves
 * the label with the hero each frame and shrinks it when the camera is close.
 */
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;
using Unique;
using Client;


namespace CALTAVIA.Game
{
    public class GUITreasurePlunderOpponentName : MonoBehaviour
    {
        public UILabel opponentName;

        void Start()
        {
            // The label's text shader is swapped once when the component starts.
            opponentName.ChangeShader("Unlit/Text (AlphaTest)");
        }

        static Vector3 orgScale = new Vector3(3f, 3f, 3f);

        TransformFollower3D follower = new TransformFollower3D();
        Transform trans = null;

        Client.Character.DemoHero target = null;

        public void SetText(Client.Character.DemoHero target_, string name, Vector3 offset)
        {
            trans = transform;
            target = target_;

            opponentName.SetTextEx(name);

            follower.Init(trans, new SimpleTransformObject(target_.View.transform), offset);
        }

        public void LateTick(float deltaTime)
        {
            // The label is turned on whenever a target is set; nothing here turns it off again.
            if (target != null)
                gameObject.SetActive(true);

            if (gameObject.activeSelf)
            {
                follower.LateTick();
                float sq = ((Vector3)Unique.Cameras.SmartCamera.Instance.GetPosition() - trans.position).sqrMagnitude;
                // Inside 9 units (81 is 9 squared), the scale grows with distance from the camera.
                // At distance 4.5, sq is 20.25 and the factor is 4.5 / 9 = 0.5, which gives a
                // scale of 1.5 on each axis. From 9 units out the full scale of 3 is used.
                if (sq < 81f)
                {
                    trans.localScale = orgScale * (Mathf.Sqrt(sq) / 9f);
                }
                else
                {
                    trans.localScale = orgScale;
                }
            }
        }

    }
}
