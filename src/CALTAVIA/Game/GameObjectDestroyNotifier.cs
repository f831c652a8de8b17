/*
 * Calls OnObjectDestroy with this component when its GameObject is destroyed, unless the app is
 * exiting.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GameObjectDestroyNotifier : MonoBehaviour
    {
        public Action<GameObjectDestroyNotifier> OnObjectDestroy;

        private void OnDestroy()
        {
            if (OnObjectDestroy != null && !App.IsExiting)
            {
                OnObjectDestroy(this);
            }
        }
    }
}
