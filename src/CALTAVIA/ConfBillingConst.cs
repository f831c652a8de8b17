/*
 * Billing settings: a server wait time that must be at least 1, and a localized timeout hint.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [System.Serializable]
    [XmlType("billingconst")]
	public class ConfBillingConst
	{
		[Min(1)]
		public int wait_server_time;
		[Locale]
		public string time_out_hint;
	}
}
