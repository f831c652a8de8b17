/*
 * Object pool that keeps recycled instances in one FIFO queue per concrete runtime type. Recycle
 * makes an item drop its object references, then queues it. The Reuse overloads take a queued
 * instance of the requested type and pass it to a resetter with the new parameters; when none is
 * queued, they build one through a spawner. Spawner and resetter interfaces exist for zero to four
 * parameters. The parameterless Reuse has no resetter, so a reused instance comes back as it was
 * recycled.
 */
namespace CALTAVIA
{
	using System;
	using System.Collections.Generic;

	public static class Recycled
	{
		/// <summary>
		/// Implemented by pooled items to clear the references they hold before being queued.
		/// </summary>
		public interface IReusable
		{
			void LoseObjectReferences();
		}

		public class Stashes<T> where T : class, IReusable
		{
			#region Fields

			/// <summary>
			/// Maps each concrete type to its queue of idle instances.
			/// </summary>
			private Dictionary<Type, Queue<T>> stash;

			#endregion

			#region Methods

			public Stashes()
			{
				this.stash = new Dictionary<Type, Queue<T>>();
			}
			
			/// <summary>
			/// Null items are ignored.
			/// </summary>
			public void Recycle (T item)
			{
				if (item == null)
				{
					return;
				}

				// implier strip off
				item.LoseObjectReferences();

				Queue<T> queue = null;

				// The item is keyed by its runtime type, not by T, so a subclass goes to its own
				// queue; each queue is created on first use.
				Type type = item.GetType();
				if (!this.stash.TryGetValue(type, out queue))
				{
					queue = new Queue<T>();
					this.stash[type] = queue;
				}

				queue.Enqueue(item);
			}

			/// <summary>
			/// Returns a queued instance unchanged when one exists, otherwise a new one from the
			/// spawner.
			/// </summary>
			public TD Reuse<TD>(ISpawner<TD> spawner) where TD : class, T
			{
				TD result = null;
				if (!this.Reuse<TD>(out result))
				{
					result = spawner.Spawn();
				}

				return result;
			}

			/// <summary>
			/// A queued instance is reset with param1 and a new one is spawned with it, so both
			/// paths set up the item from the same argument.
			/// </summary>
			public TD Reuse<TD, TP1>(ISpawner<TD, TP1> spawner, IResetter<TD, TP1> resetter, TP1 param1) where TD : class, T
			{
				TD result = null;
				if (this.Reuse<TD>(out result))
				{
					resetter.Reset(result, param1);
				}
				else
				{
					result = spawner.Spawn(param1);
				}

				return result;
			}

			public TD Reuse<TD, TP1, TP2>(ISpawner<TD, TP1, TP2> spawner, IResetter<TD, TP1, TP2> resetter, TP1 param1, TP2 param2) where TD : class, T
			{
				TD result = null;
				if (this.Reuse<TD>(out result))
				{
					resetter.Reset(result, param1, param2);
				}
				else
				{
					result = spawner.Spawn(param1, param2);
				}

				return result;
			}

			public TD Reuse<TD, TP1, TP2, TP3>(
				ISpawner<TD, TP1, TP2, TP3> spawner, 
				IResetter<TD, TP1, TP2, TP3> resetter, 
				TP1 param1,
				TP2 param2,
				TP3 param3) where TD : class, T
			{
				TD result = null;
				if (this.Reuse<TD>(out result))
				{
					resetter.Reset(result, param1, param2, param3);
				}
				else
				{
					result = spawner.Spawn(param1, param2, param3);
				}
				
				return result;
			}

			public TD Reuse<TD, TP1, TP2, TP3, TP4>(
				ISpawner<TD, TP1, TP2, TP3, TP4> spawner, 
				IResetter<TD, TP1, TP2, TP3, TP4> resetter, 
				TP1 param1,
				TP2 param2,
				TP3 param3,
				TP4 param4) where TD : class, T
			{
				TD result = null;
				if (this.Reuse<TD>(out result))
				{
					resetter.Reset(result, param1, param2, param3, param4);
				}
				else
				{
					result = spawner.Spawn(param1, param2, param3, param4);
				}
				
				return result;
			}

			/// <summary>
			/// Looks up the exact type TD, so an instance recycled as a subclass of TD is not
			/// returned here. A missing or empty queue gives false and a null item.
			/// </summary>
			private bool Reuse<TD>(out TD item) where TD : class, T
			{
				Queue<T> queue = null;
				Type type = typeof(TD);

				item = null;

				if (!this.stash.TryGetValue(type, out queue) || queue.Count == 0)
				{
					return false;
				}
				
				// The queue key equals TD, so the cast succeeds for any item that Recycle placed
				// there.
				item = queue.Dequeue() as TD;
				return true;
			}

			#endregion
		}

		public interface ISpawner<T>
		{
			T Spawn ();
		}
		
		public interface ISpawner<T, TP1>
		{
			T Spawn (TP1 param1);
		}
		
		public interface ISpawner<T, TP1, TP2>
		{
			T Spawn (TP1 param1, TP2 param2);
		}
		
		public interface ISpawner<T, TP1, TP2, TP3>
		{
			T Spawn (TP1 param1, TP2 param2, TP3 param3);
		}

		public interface ISpawner<T, TP1, TP2, TP3, TP4>
		{
			T Spawn (TP1 param1, TP2 param2, TP3 param3, TP4 param4);
		}

		public interface IResetter<T, TP1>
		{
			void Reset (T t, TP1 param1);
		}
		
		public interface IResetter<T, TP1, TP2>
		{
			void Reset (T t, TP1 param1, TP2 param2);
		}
		
		public interface IResetter<T, TP1, TP2, TP3>
		{
			void Reset (T t, TP1 param1, TP2 param2, TP3 param3);
		}
		
		public interface IResetter<T, TP1, TP2, TP3, TP4>
		{
			void Reset (T t, TP1 param1, TP2 param2, TP3 param3, TP4 param4);
		}
	}
}
