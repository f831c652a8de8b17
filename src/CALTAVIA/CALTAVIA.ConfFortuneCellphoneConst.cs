/*
 * Cellphone bind timings: effective time, cooldown time, and the maximum number of captcha
 * requests.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "fortunecellphonebindconst")]
	public class ConfFortuneCellphoneConst 
	{
		public int effectiveTime;
        public int coolDownTime;
        public int maxGetCaptchaCount;
	}
}
