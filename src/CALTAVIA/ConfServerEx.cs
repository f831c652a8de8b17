/*
 * Extends ConfServer with a born time and a group; the copy constructor takes the base fields from
 * an existing ConfServer and starts borntime at zero and group empty.
 */
using System;

namespace CALTAVIA
{
	[Serializable]
	[Obsolete("please use ConfServerMultipleLanguage instead")]
	public class ConfServerEx : ConfServer
	{
		public double borntime;
		public string group;

		public ConfServerEx(ConfServer conf)
		{
			info = conf.info;
			name = conf.name;
			index = conf.index;
			zoneid = conf.zoneid;
			status = conf.status;
			serverid = conf.serverid;
			zonename = conf.zonename;
			addresses = conf.addresses;
			borntime = 0;
			group = string.Empty;
		}

		public ConfServerEx() { }
	}
}
