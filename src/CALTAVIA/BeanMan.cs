/*
 * Keeps one registered bean per concrete type and runs each bean's OnInit, in registration order,
 * when InitAllBeans is called.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	public class BeanMan : Singleton<BeanMan>
	{
		[LeakCheckChildren]
		private readonly List<IBeanType> beans = new List<IBeanType>();
		private readonly HashSet<Type> beanTypes = new HashSet<Type>();
		
		public void RegisterBean(IBeanType obj)
		{
			if (obj == null) return;
			var type = obj.GetType();
			// A second bean of the same runtime type is reported through Crash and is not added to
			// the list.
			if (beanTypes.Contains(type))
			{
				LogMan.Crash("ManagerMan.RegisterBean() key exist :" + type);
				return;
			}

			beanTypes.Add(type);
			beans.Add(obj);
		}

		public void InitAllBeans()
		{
			for (int i = 0; i < beans.Count; ++i)
			{
				beans[i].OnInit();
			}
		}
	}
}
