/*
 * Holds an item's height, its click collider and an indexed list of decorator objects that are
 * read back by position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITreeSubItem : MonoBehaviour
    {
        public int Index { get; set; }
        public float Height;
        public Collider btnClick;

        public List<GameObject> Decorators;

        public T Get<T>(int index) where T : Component
        {
            // An index past the end returns null, but a negative index passes this check and the
            // list indexer throws.
            if (Decorators.Count > index)
            {
                return Decorators[index].GetComponent<T>();
            }

            return null;
        }

        public GameObject Get(int index)
        {
            if(Decorators.Count > index)
            {
                return Decorators[index];
            }

            return null;
        }
    }
}
