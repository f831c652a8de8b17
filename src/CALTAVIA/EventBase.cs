/*
 * Defines events and a listener list that delivers them. EventBase carries a name and one untyped
 * parameter, which can be read raw or converted to bool or int, and subclasses override Dispatch
 * to call the right listener method. EventDispatcher keeps listeners in insertion order, and
 * DispatchEvent skips null slots and then removes them. CurrencyAttribute marks a currency field
 * and may carry a condition expression.
 */
using System;
using CALTAVIA;

namespace CALTAVIA
{

    public abstract class EventBase
    {
        public readonly string name;

        private readonly object param;

        public bool BoolenParam {
            // Convert.ToBoolean gives false for a null param, and Int32Param likewise gives 0.
            get { return Convert.ToBoolean (this.param); }
        }

        public object ObjectParam {
            get { return this.param; }
        }

        public int Int32Param {
            get { return Convert.ToInt32 (this.param); }
        }

        protected EventBase (string name, object param = null)
        {
            this.name = name;
            this.param = param;
        }

        /// <summary>
        /// This does nothing by default, so an event type that does not override it reaches no
        /// listener.
        /// </summary>
        public virtual void Dispatch (IEventListener listener)
        {
        }

    }

}
namespace CALTAVIA
{

    using System.Collections.Generic;

    public class EventDispatcher<T> where T : class, IEventListener
    {

        private readonly List<IEventListener> listeners = new List<IEventListener> ();

        public void AddListener (T listener)
        {
            // A null listener is ignored, so the list never gets a null from this call.
            if (listener != null)
                listeners.Add (listener);
        }

        public void RemoveListener (T listener)
        {
            // The slot is nulled rather than removed, so a DispatchEvent loop that is already
            // running keeps valid indices; DispatchEvent drops the null afterwards.
            var index = listeners.IndexOf (listener);
            if (index >= 0)
                listeners [index] = null;
        }

        public void Clear ()
        {
            this.listeners.Clear ();
        }

        public void DispatchEvent (EventBase evt)
        {
            if (evt != null)
            {
                int i = 0;
                for (; i < this.listeners.Count; ++i)
                {
                    if (this.listeners [i] != null)
                    {
                        evt.Dispatch (this.listeners [i]);
                    }
                }

                // The loop walks backwards so that RemoveAt does not shift entries that have not
                // been checked yet.
                for (i = this.listeners.Count - 1; i >= 0; --i)
                {
                    if (this.listeners [i] == null)
                        this.listeners.RemoveAt (i);
                }
            }
        }
    }


}
namespace CALTAVIA
{
	using System;

	/// <summary>
	/// 标注到字段上表示该字段表示一个货币，已经名字是一个货币的名称
	/// 货币可以使用条件表达式注入条件
	/// </summary>
	public class CurrencyAttribute : Attribute
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrencyAttribute"/> class.
		/// </summary>
		public CurrencyAttribute ()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrencyAttribute"/> class.
		/// </summary>
		/// <param name="conditionCode">Condition code.</param>
		public CurrencyAttribute (string conditionCode)
		{
			this.conditionCode = conditionCode;
		}

		public CurrencyAttribute (string conditionName, ObjectiveConditionType condition)
		{
			// For conditionName "kind", the text is "d.kind == CALTAVIA.ObjectiveConditionType."
			// followed by the enum value's name.
			conditionCode = string.Format ("d.{0} == CALTAVIA.ObjectiveConditionType.{1}", conditionName, condition);
		}

		/// <summary>
		/// 货币的条件可以是一个表达式
		/// 默认表达式是null，此时不会注入任何条件判断
		/// 表达式中可以使用以下几个参数：
		/// d	: CurrencyType  
		/// </summary>
		public readonly string conditionCode;
	}
}
