/*
 * Tracks the completion state and optional result of an asynchronous operation, letting callers
 * register callbacks or yield in a coroutine until it finishes. SetFinish stores the result once
 * and invokes every queued callback, and later SetFinish calls are ignored. Callbacks added after
 * completion run at once with the stored result.
 */
using System;
using System.Collections;

namespace CALTAVIA
{
	/// <summary>
	/// 带返回值的等待结果.
	/// </summary>
	/// <typeparam name="TResult">返回值类型</typeparam>
	public class WaitResult<TResult>
	{
		private bool finished = false;
		private TResult result;
		private Action<TResult> onFinish;

		public bool IsFinished { get { return finished; } }
		public TResult Result { get { return result; } }

		/// <summary>
		/// 设置等待已完成后触发的动作. 若已完成则立即触发.
		/// </summary>
		/// <param name="onFinish"></param>
		/// <returns>返回自身引用</returns>
		public WaitResult<TResult> OnFinish(Action<TResult> onFinish)
		{
			if (finished)
			{
				onFinish(result);
			}
			else
			{
				// Callbacks are combined into one multicast delegate and run in the order they
				// were added.
				this.onFinish += onFinish;
			}
			return this;
		}

		/// <summary>
		/// Set the wait-finished and result, mostly called inside ResourceHelper.
		/// </summary>
		public void SetFinish(object result)
		{
			if (finished) { return; }
			// The cast happens before finished is set, so a failed cast rethrows and leaves the
			// wait unfinished.
			this.result = CastWithWarning(result); ;
			finished = true;
			// Clearing the delegate after invoking it drops references to the callers' closures; a
			// callback that throws stops later ones and leaves onFinish set.
			if (onFinish != null) { onFinish(this.result); onFinish = null; }
		}

		/// <summary>
		/// Set the wait-finished and result, mostly called inside ResourceHelper.
		/// </summary>
		public void SetFinish(TResult result)
		{
			if (finished) { return; }
			this.result = result;
			finished = true;
			if (onFinish != null) { onFinish(this.result); onFinish = null; }
		}

		/// <summary>
		/// 在协程中等待请求完成.
		/// </summary>
		public virtual IEnumerator Wait()
		{
			while (!IsFinished) yield return null;
		}

		public static WaitResult<TResult> CreateFinished(TResult result)
		{
			WaitResult<TResult> ret = new WaitResult<TResult>();
			ret.SetFinish(result);
			return ret;
		}

		/// <summary>
		/// Logs the source and target types before rethrowing, e.g. a string passed to
		/// WaitResult&lt;int&gt; logs "System.String" and "System.Int32".
		/// </summary>
		private static TResult CastWithWarning(object result)
		{
			try
			{
				return (TResult)result;
			}
			catch (Exception)
			{
				LogMan.Warning("WaitResult: Cannot cast from {0} to {1}", result == null ? "null" : result.GetType().ToString(), typeof(TResult));
				throw;
			}
		}
	}

	/// <summary>
	/// 不带返回值的等待结果.
	/// </summary>
	public class WaitResult
	{
		private bool finished = false;
		private Action onFinish;

		public bool IsFinished { get { return finished; } }

		public virtual void OnFinish(Action onFinish)
		{
			if (finished)
				onFinish();
			else
				this.onFinish += onFinish;
		}

		public virtual void SetFinish()
		{
			if (finished) { return; }
			finished = true;
			if (onFinish != null) { onFinish(); onFinish = null; }
		}

		public virtual IEnumerator Wait()
		{
			while (!IsFinished) yield return null;
		}

		public static WaitResult CreateFinished()
		{
			WaitResult ret = new WaitResult();
			ret.SetFinish();
			return ret;
		}
	}
}
