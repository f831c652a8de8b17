/*
 * Caches one value per key together with the TimeMan.Now reading taken when it was stored, and
 * judges freshness through pluggable ExpirationPolicy objects. Set also records keys in a linked
 * list ordered by last write, oldest first. CheckDeleteExpired walks that list from the front,
 * removing entries while the oldest is expired under AutoRemoveExpiriationPolicy or the count
 * exceeds MaximumCachedItemCount. TryGet returns only unexpired data and may call Updater to ask
 * for a refresh, while the indexer and GetDispiteExpiration ignore expiry.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public abstract class ExpirationPolicy
	{
		public abstract bool Expired(TimedData timedData);
	}

	/// <summary>
	/// An entry is expired once Now passes LastUpdatedAt + ValidFor: updated at 1000 with ValidFor
	/// 60, it is still valid at 1060 and expired at 1061.
	/// </summary>
	public class ValidForExpirationPolicy : ExpirationPolicy
	{
		static ValidForExpirationPolicy defaultInstance;
		static ValidForExpirationPolicy()
		{
			// Shared by every collection constructed with a null policy; ValidFor has a public
			// setter, so changing Default.ValidFor changes all of them.
			defaultInstance = new ValidForExpirationPolicy(60/* secs */);
		}
		
		public static ValidForExpirationPolicy Default { get { return defaultInstance; } }

		public long ValidFor { get; set; }

		public ValidForExpirationPolicy(long validFor)
		{
			ValidFor = validFor;
		}

		public override bool Expired(TimedData timedData)
		{
			return timedData.LastUpdatedAt + ValidFor < Bean<TimeMan>.Instance.Now;
		}
	}
	
	/// <summary>
	/// Uses one absolute deadline that ignores update times, so every entry expires at the same
	/// moment.
	/// </summary>
	public class ValidThruExpirationPolicy : ExpirationPolicy
	{
		public long ValidThru { get; set; }

		public ValidThruExpirationPolicy(long validThru)
		{
			ValidThru = validThru;
		}

		public override bool Expired(TimedData timedData)
		{
			return ValidThru < Bean<TimeMan>.Instance.Now;
		}
	}

	public abstract class TimedData
	{
		public long LastUpdatedAt { get; protected set; }
	}
	
	public class TimedData<T> : TimedData
	{
		public T Data { get; protected set; }

		/// <summary>
		/// LastUpdatedAt 0 makes the entry count as expired under a ValidFor policy as soon as Now
		/// exceeds ValidFor.
		/// </summary>
		public TimedData()
		{
			LastUpdatedAt = 0;
		}
		
		public TimedData(T data)
		{
			Update(data);
		}
		
		public void Update(T data)
		{
			Data = data;
			this.LastUpdatedAt = Bean<TimeMan>.Instance.Now;
		}
	}

    public class TimedDataCollection<TKey, TData>
	{
		public delegate void UpdateMethod(TKey key);

        Dictionary<TKey, TimedData<TData>> innerCollection;
        /// <summary>
        /// Holds each key once, ordered by last Set, because Set removes an existing key before
        /// appending it again.
        /// </summary>
        LinkedList<TKey> timelinedData;

		public UpdateMethod Updater { get; set; }
		public ExpirationPolicy ExpirationPolicy { get; set; }
		/// <summary>
		/// Null turns CheckDeleteExpired into a no-op.
		/// </summary>
		public ExpirationPolicy AutoRemoveExpiriationPolicy { get; set; }
		public int MaximumCachedItemCount { get; set; }
		
		public bool AutoUpdateOnExpiration { get; set; }
		
		public TimedDataCollection() : this(null) { }
		
		public TimedDataCollection(ExpirationPolicy expirationPolicy)
		{
			if(expirationPolicy == null)
			{
				expirationPolicy = ValidForExpirationPolicy.Default;
			}

			MaximumCachedItemCount = 1024;
			
			this.ExpirationPolicy = expirationPolicy;
			
            innerCollection = new Dictionary<TKey, TimedData<TData>>();
            timelinedData = new LinkedList<TKey>();
		}
		
		public TData this[TKey key]
		{
			get
			{
				return GetDispiteExpiration(key);
			}
			set
			{
				Set(key, value);
			}
		}
		
		public bool TryGet(TKey key, out TData data)
		{
            TimedData<TData> innerData = null;
			if (innerCollection.TryGetValue(key, out innerData) &&
				innerData != null && 
			    !this.ExpirationPolicy.Expired(innerData))
			{
				data = innerData.Data;
				return true;
			}
			
			data = default(TData);
			// Updater runs when the key is missing or stored as null, and for expired entries only
			// if AutoUpdateOnExpiration is set. This call still returns false, so fresh data is
			// seen only on a later call after Updater has stored it.
			if((innerData == null || AutoUpdateOnExpiration) && (Updater != null))
			{
				Updater(key);
			}
			return false;
		}
		
		public TData GetDispiteExpiration(TKey key)
		{
            TimedData<TData> innerData = null;
            if (!innerCollection.TryGetValue(key, out innerData))
			{
				return default(TData);
			}
			
			if(innerData == null)
			{
				return default(TData);
			}

			return innerData.Data;
		}
		
		public void Set(TKey key, TData data)
		{
			TimedData<TData> innerData = null;
			if(!innerCollection.TryGetValue(key, out innerData))
			{
				innerData = new TimedData<TData>(data);
                innerCollection[key] = innerData;
			}
			else
			{
				timelinedData.Remove(key);
				innerData.Update(data);
			}

			timelinedData.AddLast(key);
		}
		
		public bool Remove(TKey key)
		{
			TimedData<TData> data = null;
			innerCollection.TryGetValue(key, out data);
			
			if(data != null)
			{
				timelinedData.Remove(key);
			}
			
			return innerCollection.Remove(key);
		}
		
		public void Clear()
		{
			innerCollection.Clear();
			timelinedData.Clear();
		}
		
		/// <summary>
		/// 用于按策略回收程序故意多维护的数据
		/// </summary>
		public void CheckDeleteExpired()
		{
			if(AutoRemoveExpiriationPolicy == null) return;

			LinkedListNode<TKey> currentDataNode = timelinedData.First;
			TimedData<TData> data = null;
			while(currentDataNode != null)
			{
				innerCollection.TryGetValue(currentDataNode.Value, out data);
				// Stops at the first entry it keeps, so later entries are not checked. The count
				// rule trims from the oldest: with a cap of 1024 and 1030 entries, the six oldest
				// go even if fresh.
				if(!ShouldDelete(data)) break;
				
				innerCollection.Remove(currentDataNode.Value);
				// Advances before RemoveFirst, because removal detaches the current node.
				currentDataNode = currentDataNode.Next;
				timelinedData.RemoveFirst();
			}
		}
		
		/// <summary>
		/// 获取列表
		/// 关于参数validOnly：注意它与本类的AutoRemoveExpiriationPolicy不完全等价
		/// 因为本类的AutoRemoveExpiriationPolicy有未对齐数据量的类型
		/// </summary>
		public List<TData> ToList(bool validOnly = true)
		{
            var ret = ToList<List<TData>>(new List<TData>(), validOnly);
            return ret;
		}
		
		public TempList<TData> ToTempList(bool validOnly = true)
		{
            var ret = this.ToList<TempList<TData>>(TempList<TData>.Alloc(), validOnly);
            return ret;
		}

		private TList ToList<TList>(TList list, bool validOnly = true) where TList : IList<TData>
		{
			if(list.Equals(default(TList))) return list;

			var enumerator = innerCollection.Values.GetEnumerator();
			while(enumerator.MoveNext())
			{
				TimedData<TData> data = enumerator.Current;
				if(data == null) continue;

				// validOnly filters with ExpirationPolicy, not the auto-remove policy, and items
				// come in dictionary order rather than timeline order.
				if(validOnly && ExpirationPolicy.Expired(data))
				{
					continue;
				}
				list.Add(data.Data);
			}

			return list;
		}

        private bool ShouldDelete(TimedData<TData> data)
        {
            return (data == null || AutoRemoveExpiriationPolicy.Expired(data)) || innerCollection.Count > this.MaximumCachedItemCount;
        }
	}
}
