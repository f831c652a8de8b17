/*
 * Object pool of emoticon sprites that always recovers unused items automatically after
 * recoverTime.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class ChatEmoticonPool : MonoComponentObjPool<UIEmoticonSprite>
    {
        public ChatEmoticonPool(string resource, int recoverTime = 60)
            : base(resource, autoRecover: true, recoverTime: recoverTime)
        { }
    }
}
