/*
 * Declares the services a stage uses for presentation, physics and timing. These are a factory for
 * character, gadget and dropped-item views, a collision system that makes agents and answers ray,
 * capsule and sphere casts, a time-scale control keyed by serials, and tick callbacks around scene
 * loading. Each Create method has a matching Destroy that takes the same type back.
 */
using FFFightServer;
using CALTAVIA.Unity;

namespace CALTAVIA.Fight
{
    public interface IStageModelViewSystem
    {
        ICharacterView CreateCharacterView(Client.Character.Character character);
        void DestroyCharacterView(ICharacterView view);

        Client.StageUnits.IGadgetView CreateGadgetView(Metadata.GadgetTemplate template, int stateIndex, int unitId, Unique.StageUnits.TransformableStageUnit tag, bool setHighlight, bool loadOnCreate);
        void DestroyGadgetView(Client.StageUnits.IGadgetView view);

        /// <summary>
        /// Two overloads place a dropped item either by a Hero or by a bare position; both take the
        /// same loot info and scale.
        /// </summary>
        IDroppedItemView CreateDroppedItemView(Metadata.ConfFight.LootViewInfo info, Client.Character.Hero owner, float scale);
        IDroppedItemView CreateDroppedItemView(Metadata.ConfFight.LootViewInfo info, FFVector3 owner, float scale);
        void DestroyDroppedItemView(IDroppedItemView view);
    }

    public interface IStageCollisionAgent
    {
        void SetProps(float radius, float height, int layer);

        FFVector3 Move(FFVector3 motion);
        void SetPosition(FFVector3 pos);

        bool IsGround {get;}
        bool IsCollidedSides { get; }

        float SkinWidth { get; }
        FFVector3 VerticalMove(float height);
    }


    public interface IStageCollisionSystem
    {
        IStageCollisionAgent CreateAgent();
        void DestroyAgent(IStageCollisionAgent agent);
        void Clear();

        void SetupSceneBoundary(Metadata.SceneBoundary area);
        void ClearScene();

        void SetLayerCollision(int layer1, int layer2, bool willCollide);
        bool GetLayerCollision(int layer1, int layer2);
        /// <summary>
        /// The three casts share defaults: maxDistance is float.MaxValue unless it is given, and
        /// layerMask is 1, which sets only bit 0.
        /// </summary>
        bool Raycast(FFVector3 origin, FFVector3 direction, out FFRaycastHit hit, float maxDistance = float.MaxValue, int layerMask = 1);
        bool CapsuleCast(FFVector3 bottom, float height, float radius, FFVector3 direction, out FFRaycastHit hitInfo, float maxDistance = float.MaxValue, int layerMask = 1);
        bool SphereCast(FFVector3 origin, float radius, FFVector3 direction, out FFRaycastHit hitInfo, float maxDistance = float.MaxValue, int layerMask = 1);
    }


    public interface ITimeScaleSystem
    {
        /// <summary>
        /// A caller gets a Serial here and passes it back with each SetGameTimeScale call;
        /// ClearGameTimeScale takes no serial.
        /// </summary>
        TimeScaleManager.Serial NewGameScaleSerial();
        void SetGameTimeScale(TimeScaleManager.Serial scaleSerial, float scale);
        void ClearGameTimeScale();
    }


    // 场景运行过程中的tick回调
    public interface IStageTickable
    {
        // 场景加载全部完成后开始tick
        void OnResumeTick();

        // 场景切出前暂停tick
        void OnPauseTick();

        // 场景正在运行动画，场景时间会暂停
        bool InAnim { get; }
    }
}
