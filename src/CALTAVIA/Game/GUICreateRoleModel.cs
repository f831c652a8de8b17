/*
 * Hosts the 3D role model used during role creation and drives its loading. Before showing, it
 * locks the UI behind one bundle load operation covering the model bundles, a default face and
 * hair model for every career, and the creation UI bundles. On show it instantiates the model and
 * shows the content and navigator windows. On refresh it hands the model to the registered
 * onModelLoaded callback. The waiting lock is released in late update once loading is done,
 * refresh has run and the model reports all parts visible.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICreateRoleModel : GUIWindow
    {
        public BoxCollider2D clickable;
        public Collider rotatable;
        #region instance
        /// <summary>
        /// Set in OnShow and cleared in OnHide. GetGUIModel looks the window up through UIMan
        /// whenever this is null.
        /// </summary>
        private static GUICreateRoleModel guiModel = null;

        /// <summary>
        /// 是否决定该点击
        /// </summary>
        public static bool IsModelClickable(Vector3 screenPos)
        {
            return GetGUIModel().IsClickable(screenPos);
        }

        public static GUICreateRoleModel GetGUIModel()
        {
            if (guiModel == null)
                guiModel = Bean<UIMan>.Instance.GetWindow<GUICreateRoleModel>(WindowID.WinCreateRoleModel);

            return guiModel;
        }

        public CreateRoleModel GetRoleModel()
        {
            return roleModel;
        }
        public bool IsClickable(Vector3 pos)
        {
            // Converts the screen position to world space through the UI camera handling the
            // current event, then tests it against the 2D click area.
            var worldPos = UICamera.currentCamera.ScreenToWorldPoint(pos);
            return this.clickable.OverlapPoint(worldPos);
        }
        #endregion

        public class Cmd : CmdBase
        {
            /// <summary>
            /// One-shot callback: OnModelLoaded invokes it and then sets it to null, so one
            /// registered later waits for the next refresh.
            /// </summary>
            public Action<CreateRoleModel> onModelLoaded;

            public Cmd() : base(CmdID.CmdCreateRoleModel) { }
        }


        private UIWaitingLock waitingLock;
        private CreateRoleModel roleModel;



        private Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnShow()
        {
            guiModel = this;

            // The created model is returned through the out parameter into roleModel.
            Singleton<UIAppendedModelMan>.Instance.Instantiate(GetNode(), UISceneModelSituation.CreateRole, out roleModel);
            RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;

            rotatable.OnDrag(this.OnDragRoleModel);

            //navigate 
            Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdCreateRoleContent), null, true, default(Vector3), false);

            Bean<UIMan>.Instance.NavigateShow(new GUICreateRoleNavigator.Cmd(), null, true, default(Vector3), false);
        }

        IBundleLoadOperation op;
        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            waitingLock = new UIWaitingLock(UIWaitingLock.Reason.CreateRoleLoad, true, true);
            waitingLock.Lock();

            op = this.PreloadCreateRole();
            operations.Add(op);

            // The lock displays the progress of the combined load operation.
            waitingLock.SetLoadingProcess(op);
        }

        protected override void OnHide()
        {
            base.OnHide();

            Unique.Cameras.SmartCamera.Instance.Visible = true;

            guiModel = null;
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            this.OnModelLoaded();

            // Records that refresh has run. It is one of the conditions that gate the unlock in
            // _OnLateUpdate.
            loadfinish = true;

        }

        bool loadfinish = false;

        protected override void _OnLateUpdate()
        {
            if (this.waitingLock != null && this.op != null && this.op.isDone
                && loadfinish && null != roleModel
                && roleModel.IsAllVisible)
            {
                // Clearing op and resetting both flags makes the unlock happen once per load. The
                // model must report visibility again before another unlock.
                op = null;
                this.waitingLock.Unlock();
                this.loadfinish = false;
                this.roleModel.IsAllVisible = false;
            }

            base._OnLateUpdate();
        }

        private IBundleLoadOperation PreloadCreateRole()
        {
            using (TempList<IBundleLoadOperation> list = TempList<IBundleLoadOperation>.Alloc())
            {
                Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.CreateRole, list);

                list.Add(Singleton<ResourceManAsync>.Instance.LoadSoloObject("t_black", null));

                // InitConf runs before the career, face and hair arrays below are read.
                CreateRoleModel.InitConf();
                ConfRoleCareer[] confCareers = CreateRoleModel.ConfCareers;
                ConfRoleFace[] faces = CreateRoleModel.femaleRoleFaces;
                ConfRoleHair[] hairs = CreateRoleModel.FemaleRoleHairs;
                ConfRoleFace[] menFaces = CreateRoleModel.maleRoleFaces;
                ConfRoleHair[] menHairs = CreateRoleModel.MaleRoleHairs;
                for (int i = 0; i < confCareers.Length; i++)
                {
                    var careerInfo = confCareers[i];
                    var playerInfo = new Client.PlayerInfo(careerInfo);
                    // Each career is preloaded with the first hair and face of its gender, so
                    // these arrays must not be empty.
                    playerInfo.HairStyle = careerInfo.gender == Gender.GENDERTYPE_MALE ? menHairs[0].id : hairs[0].id;
                    playerInfo.FaceStyle = careerInfo.gender == Gender.GENDERTYPE_MALE ? menFaces[0].id : faces[0].id;

                    global::Client.Character.HeroPreloader.PreloadCreateRoleModel(playerInfo, list);
                }

                list.AddIfNotNull(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("ui_createrole_navigator"));
                list.AddIfNotNull(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("ui_createrole_vocation"));
                list.AddIfNotNull(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("ui_createrole_appearance"));

                // Combines every queued load into one operation before the pooled list is released
                // by the using block.
                IBundleLoadOperation op = Singleton<ResourceManAsync>.Instance.GetBundleLoadOperation(list);
                return op;
            }
        }


        private void OnModelLoaded()
        {
            if (Command.onModelLoaded != null && roleModel != null)
            {
                Command.onModelLoaded(roleModel);
                Command.onModelLoaded = null;
            }
        }

        public override bool HideCurrentSceneLight()
        {
            return true;
        }



        #region event handlers
        private void OnDragRoleModel(Vector2 pos)
        {
            // Converts horizontal drag into degrees: a drag across the full screen width turns
            // -360. For example, 480 pixels on a 1920-wide screen gives -90.
            var angle = -360f * pos.x / Screen.width;
            roleModel.RotateCurrentDemoplayer(angle);
        }
        #endregion
    }

}
