/*
 * Shows a moogle model in UI scenes from its farm area model config. The constructor creates the
 * view, then Load sets the collider, loads the model at its UI scale and starts the given action
 * at startTime, also registering it as the stand action. The owner drives Tick every frame.
 * Destroy takes effect only once.
 */
using CALTAVIA;

namespace Client.Character
{
    public class DemoMoogle
    {
        private CALTAVIA.ConfFarmArea cachedData;
        private CALTAVIA.Fight.CharacterView view;
        private bool isDestoryed;

        public DemoMoogle(CALTAVIA.ConfFarmArea.ConfMoogleModel moogleModel, int layer, string action, float startTime = 0)
        {
            CreateView(layer);
            Load(moogleModel, action, startTime);
        }

        private void CreateView(int layer)
        {
            this.view = new CALTAVIA.Fight.CharacterView(Unique.ResourceGameObjectTag.UI, "demoMoogle");
        }

        public CALTAVIA.Fight.CharacterView View
        {
            get { return this.view; }
        }

        public UnityEngine.Vector3 Position
        {
            set { this.view.transform.position = value; }
        }

        public UnityEngine.Quaternion Rotation
        {
            get { return view.transform.rotation; }
            set { view.transform.rotation = value; }
        }

        public void Rotate(float deltaDegree)
        {
            var t = this.view.transform;
            t.eulerAngles = t.eulerAngles + new UnityEngine.Vector3(0, deltaDegree, 0);
        }

        public void Destroy()
        {
            if(!isDestoryed)
            {
                isDestoryed = true;
                view.Destroy();
            }
        }

        /// <summary>
        /// Collider radius and height come from the config, and earlier content is cleared before
        /// the model loads at scale_in_ui. The action becomes the stand action before it starts
        /// playing at startTime.
        /// </summary>
        private void Load(CALTAVIA.ConfFarmArea.ConfMoogleModel conf, string action,float startTime)
        {
            float hieght = conf.physicsHeight;
            float radius = conf.physicsRadius;
            view.SetCollider(radius, hieght);
            view.UnloadAll();
            view.LoadModel(conf.model_path, conf.scale_in_ui);            
            view.SetStandAction(action);
            view.PlayGFXActionWithStartTime(action,startTime,0f,1f);
        }

        public void Tick(float deltaTime)
        {
            view.Tick(deltaTime);
        }

        /// <summary>
        /// Makes action both the stand action and the action now playing, starting at startTime.
        /// </summary>
        public void PlayLoopActionWithStartTime(string action, float startTime)
        {            
            view.SetStandAction(action);
            view.PlayGFXActionWithStartTime(action, startTime,0f,1f);
        }

        /// <summary>
        /// Plays action with a 0.2 fade and leaves the stand action unchanged.
        /// </summary>
        public void PlayAction(string action)
        {
            view.PlayGFXAction(action, 1.0f, 0.2f);
        }
    }
}
