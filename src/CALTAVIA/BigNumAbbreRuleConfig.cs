/*
 * Data shapes read from XML for big-number abbreviation: a rule with an id holds an array of
 * clauses, and each clause has a threshold, a divisor, a precision and a format string.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("bignumabbreclause")]
	[Serializable]
	public class ConfBigNumAbbreClause
	{
		//阈值
		public long threadShold;
		//除数
		public long dividor;
		//小数点后保留的位数
		public int precision;
		//输出的格式字符串
		public string formatStr;
	}

	[XmlTypeAttribute("bignumabbrerule")]
	[Serializable]
	public class ConfBigNumAbbreRule
	{
		[ID]
		//id
		public int id;
		//各种算式
		public ConfBigNumAbbreClause[] clauses;
	}
}
