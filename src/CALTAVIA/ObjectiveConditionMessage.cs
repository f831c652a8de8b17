/*
 * Base for objective-condition messages, with a per-type object pool. Each subclass carries its
 * condition type in Target and implements RefreshData and RefreshTaskStatus. A subclass's New
 * calls ReUse first and constructs only when that yields null. Recycle hands the instance to
 * StripOffReferences and then queues it for the next New of the same runtime type.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public abstract class ObjectiveConditionMessage
	{
        /// <summary>
        /// Keyed by runtime type, so a queued instance is only ever handed back to the class that
        /// created it.
        /// </summary>
        private static readonly Dictionary<System.Type, Queue<ObjectiveConditionMessage>> 
            Wasted = new Dictionary<System.Type, Queue<ObjectiveConditionMessage>>();

        protected ObjectiveConditionMessage()
        {
        }
        public ObjectiveConditionType Target { get; set; }
		
		public bool ReCompute
		{
			get;
			set;
		}
        public abstract void RefreshData();

        public abstract void RefreshTaskStatus(IList<int> changeList);

        public void Recycle()
        {
            Recycle(this);
        }

        protected static T ReUse<T>() where T : ObjectiveConditionMessage
        {
            Queue<ObjectiveConditionMessage> queue = null;
            var ret = default(T);
            var key = typeof(T);

            // Both a missing queue and an empty one give null, which callers treat as the signal
            // to construct.
            if (!Wasted.TryGetValue(key, out queue))
                return ret;
            if (queue.Count > 0)
                ret = queue.Dequeue() as T;

            return ret;
        }


        protected static void Recycle(ObjectiveConditionMessage message)
        {
            if (null == message)
                return;

            // Subclass cleanup runs before the instance enters the pool. Target and ReCompute are
            // not reset here, and New sets only Target.
            message.StripOffReferences();

            Queue<ObjectiveConditionMessage> queue = null;
            var key = message.GetType();
            // The queue for a type is created on its first recycle, so ReUse finds nothing for a
            // type that has never been recycled.
            if (!Wasted.TryGetValue(key, out queue))
            {
                queue = new Queue<ObjectiveConditionMessage>();
                Wasted[key] = queue;
            }

            queue.Enqueue(message);
        }

        protected virtual void StripOffReferences()
        {

        }
	}
}
