/*
 * Defines drop tables read from XML. ConfDrop lists weighted goods entries, while
 * ConfDungeonMoneyDrop, ConfMultiDrop and ConfMultiGroupDrop list probability entries for money
 * heaps, for goods with a count range, and for whole ConfDrop tables. Each class nests its own
 * Drop type under the element name drop. ConfCleanoutCondition pairs a condition type with a
 * threshold value.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    // 掉落包（可同时掉落多个）
    [Serializable, XmlType("droptable")]
	public class ConfDrop
	{
		[ID]
		public int      id;
		public Drop[]	drops;
		
        [Serializable, XmlType("drop")]
		public class Drop
		{
			public int	        weight;
			public EGoodsType	type;
			public int	        id;
			public int	        count;
        }
    }

    [Serializable, XmlType("dropmoney")]
	public class ConfDungeonMoneyDrop
	{
		[ID]
		public int id;
		public Drop[] drops;

        [Serializable, XmlType("drop")]
        public class Drop
        {
            public int        probability;
            public int        heap_count;
            public MoneyType  type;
            public int        base_num;
            public int        random_range;
        }
    }

	[Serializable, XmlType("dropmulti")]
	public class ConfMultiDrop
	{
		[ID]
		public int 			id;
		public Drop[] 		drops;

        [Serializable, XmlType("drop")]
        public class Drop
		{
			public int				probability;
			public EGoodsType		type;
			public int				id;
			/// <summary>
			/// count_min and count_max bound the goods count, and nothing here checks that min is
			/// not above max.
			/// </summary>
			public int				count_min;
			public int				count_max;
        }
    }

	[Serializable, XmlType("dropmultigroup")]
	public class ConfMultiGroupDrop
	{
		[ID]
		public int			id;
		public Drop[]		drops;

        [Serializable, XmlType("drop")]
        public class Drop
		{
			public int 			probability;

			/// <summary>
			/// Links a group entry to a whole weighted ConfDrop table.
			/// </summary>
			[RefID(dict = typeof(ConfDrop))]
			public int			drop_id;
			public int 			count;
        }
    }

	[Serializable, XmlType("condition")]
	public class ConfCleanoutCondition
	{
		public CleanoutConditionType	contition_type;
		public int				        greater_than_value;
	}
}
