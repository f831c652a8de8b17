/*
 * Holds all bag packages keyed by BagType. Set replaces the whole set with a received one, after
 * flagging every item of the old set as abandoned so holders of those DataItem objects can tell
 * they are stale. Clear drops the dictionary entirely, and Set tolerates that null.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;
    public class DataItemsRun
    {
        /// <summary>
        /// Built with the comparer below, which compares keys by value and hashes them by their
        /// integer value.
        /// </summary>
        public Dictionary<BagType, DataPackage> packages = new Dictionary<BagType, DataPackage>(bagTypeComparer);
        /// <summary>
        /// Static fields are initialised before instance field initialisers run, so this is ready
        /// when packages is built.
        /// </summary>
        private static BagTypeComparer bagTypeComparer = new BagTypeComparer();
        private class BagTypeComparer : IEqualityComparer<BagType>
        {
            public bool Equals(BagType x, BagType y)
            {
                return x == y;
            }

            public int GetHashCode(BagType obj)
            {
                return (int)obj;
            }
        }

		public void Clear()
		{
			packages = null;
		}
        public void Set(DataItemsRun income)
        {
			if (packages != null) 
			{
				var enumPacket = packages.GetEnumerator ();

				while (enumPacket.MoveNext ()) 
				{
					var dataPacket = enumPacket.Current.Value;

					var enumItem = dataPacket.items.GetEnumerator ();

					while (enumItem.MoveNext ()) 
					{
						var dataItem = enumItem.Current.Value;

						if (dataItem != null)
							dataItem.abandoned_by_debug_command = true;
					}
				}
			}

            // Takes the incoming dictionary by reference rather than copying entries.
            packages = income.packages;
        }

        public DataItem GetPromoteItem()
        {
            return null;
        }
            
    }

}
