namespace Unique {
    using System;
    using UnityEngine;

    static public class ExtendedObject {
        static public void DestroyEx(this UnityEngine.Object obj) {
            // In the editor, play mode included, the object goes at once. Builds defer removal to
            // the end of the frame.
            if (Application.isEditor){
                UnityEngine.Object.DestroyImmediate(obj);
            } else {
                UnityEngine.Object.Destroy(obj);
            }
        }

        /// <summary>
        /// The same as DestroyEx, under the name most callers use.
        /// </summary>
        static public void Destroy(this UnityEngine.Object obj) {
            DestroyEx(obj);
        }
    }
}
