/*
 * Appends the clip name of every state in an Animation to the caller's list, without clearing the
 * list first.
 */
namespace Unique {
    using System.Collections.Generic;
    using UnityEngine;

    static public class ExtendedAnimation {
        static public void CollectClipNamesEx(this Animation animation, List<string> names) {
            var enumerator = animation.GetEnumerator();
            while (enumerator.MoveNext()) {
                var state = enumerator.Current as AnimationState;
                var clip = state.clip;
                names.Add(clip.name);
            }
        }
    }
}
