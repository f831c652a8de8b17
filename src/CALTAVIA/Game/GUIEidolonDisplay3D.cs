/*
 * Connects the eidolon window to HeroSceneModel's 3D scene. Show loads the scene, switches it to
 * an eidolon view and hooks click and drag on btnDemo, and Hide undoes these in reverse. Setup
 * shows one eidolon and records it, and OnClickBtnActivate asks EidolonMan to activate that
 * recorded eidolon.
 */
using System.Collections.Generic;
using Anim;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonDisplay3D : GUIView
    {
        [SerializeField]
        UnityEngine.Collider btnDemo;

        // 当前显示的英灵
        DataEidolon currentlyDisplaying;


        #region Show, Hide

        public void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            HeroSceneModel.PreloadBeforeShow(operations, UISceneModelSituation.Hero);
        }

        /// <summary>
        /// isSecondLogin selects the second-login eidolon view instead of the normal one.
        /// </summary>
        public void Show(GUIWindow window, bool isSecondLogin = false)
        {
            HeroSceneModel.LoadScene(window);
            if (isSecondLogin)
                HeroSceneModel.SwitchToSecondLoginEidolon();
            else
                HeroSceneModel.SwitchToEidolon();
            HeroSceneModel.AddClickEvent(btnDemo, OnClickBtnDemo);
            HeroSceneModel.AddDragEvent(btnDemo, OnDragDemo);
        }

        /// <summary>
        /// Removes the upgrade effect and the eidolon, and detaches the input events, before the
        /// scene is unloaded.
        /// </summary>
        public void Hide()
        {
            HeroSceneModel.HideEidolonGfx(Config.eidolonconst.upgrade_effect_type);
            HeroSceneModel.HideEidolon();
            HeroSceneModel.DelClickEvent(btnDemo);
            HeroSceneModel.DelDragEvent(btnDemo);
            HeroSceneModel.UnloadScene();
        }

        #endregion
        
        public void OnClickBtnActivate()
        {
            // 点击招募英灵
            Bean<EidolonMan>.Instance.Activate(currentlyDisplaying);
        }

        public void OnClickBtnDemo(GUIEidolonModel model)
        {
            // 点击英灵模型，表演人物动作
            if(model != null)
                model.PlayNextAnimClip();
        }

        /// <summary>
        /// Dragging turns the model by the negated horizontal delta; for example, a delta.x of 10
        /// calls Rotate(-10).
        /// </summary>
        public void OnDragDemo(GUIEidolonModel model, Vector2 delta)
        {
            // 旋转英灵视角
            if (model != null)
                model.Rotate(-delta.x);
        }

        #region 刷新窗口

        /// <summary>
        /// A null eidolon is ignored and leaves currentlyDisplaying unchanged.
        /// </summary>
        public void Setup(DataEidolon eidolon, bool isSecondLogin = false)
        {
            if (eidolon == null)
                return;
            HeroSceneModel.ShowEidolon(eidolon, isSecondLogin);
            currentlyDisplaying = eidolon;
        }

        /// <summary>
        /// Uses the same effect type that Hide removes.
        /// </summary>
        public void PlayUpgradeGfx()
        {
            HeroSceneModel.ShowEidolonGfx(Config.eidolonconst.upgrade_effect_type);
        }

        #endregion
    }
}
