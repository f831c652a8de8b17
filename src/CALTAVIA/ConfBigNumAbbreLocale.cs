/*
 * A record read from XML that links an id to an array of big-number abbreviation rule ids.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("bignumabbrelocale")]
	[Serializable]
	public class ConfBigNumAbbreLocale
	{
		[ID]
		//每个LanguageID具有一个唯一的记录
		public int id;
		//缩写规则id的列表
		public int[] bigNumAbbreRules;
	}
}
