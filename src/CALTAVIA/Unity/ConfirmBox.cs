/*
 * A generic refresh hook, constrained to GUIView types, that receives the window to update.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;

namespace CALTAVIA.Unity {
    public interface ICmdAction<T> where T : GUIView
    {
        void OnRefresh(T win);
    }
}
