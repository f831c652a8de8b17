/*
 * Extends ConfFakeActivityDetails with a subscription type, price, mail id and bonuses.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("subscription")]
	public class ConfSubscription : ConfFakeActivityDetails
	{
	    public SubscriptionType type;
        public int price;
	    public int mail_id;
        public ConfBonus[] bonuses;
	}
}
