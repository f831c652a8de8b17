using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;

namespace CALTAVIA.Unity {
    public interface ICmd
    {
        void OnFirstBeforeShow(GUIWindow win);
        /// <summary>
        /// Add bundle loads to ops so they finish before the window is shown.
        /// </summary>
        void OnPreloadBeforeShow(IList<IBundleLoadOperation> ops);
        void OnShow();
        void OnHide();
        void OnRefresh();
        void OnBeforeDestroy();      
    }    

    public interface ICmdAction<T> where T : GUIView
    {
        void OnRefresh(T win);
    }
}
