using System;
namespace CALTAVIA
{
	/// <summary>
	/// Bean 基类.
	/// 所有的 Bean 都继承自该类型.
	/// 在程序的背后确保 Bean 是单例的.
	/// 在新建 Bean 实例时, 请使用 CreateInstance 方法,
	/// 这样保证不同开发者使用 Bean 时, 能够统一地去获取实例, 避免造成一致性问题.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public abstract class Bean<T> : IBeanType where T : Bean<T>, new()
	{
		/// <summary>
		/// Each closed generic type has its own static field, so every Bean subclass T holds its
		/// own single instance.
		/// </summary>
		private static T instance;
		
		static Bean()
		{
			// This runs only in the editor, where the closed type is recorded in GenericTypeRoot.
			if (PlatformInfo.IsEditor)
				GenericTypeRoot.Register(typeof(Bean<T>));
		}

		/// <summary>
		/// Bean 实例
		/// </summary>
		public static T Instance { get { return instance; } }
		
		/// <summary>
		/// 创建 Bean 实例. 由于 Bean 是单例的,
		/// 若已存在实例则会返回已存在的实例.
		/// </summary>
		/// <returns></returns>
		public static T CreateInstance()
		{
			// Instance stays null until the first call here.
			T inst = instance;
			if (inst == null)
			{
				inst = Activator.CreateInstance<T>();
				instance = inst;
			}
			return inst;
		}

		/// <summary>
		/// 在 Add 之后、 Bean Manager 的 InitAllBeans 被调用时调用.
		/// 开发者需要实现初始化内容.
		/// </summary>
		public virtual void OnInit()
		{
		}
	}
}
