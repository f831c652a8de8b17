/*
 * Two phone-binding tasks. TaskRequestCaptcha sends MobilePhoneBind with only the phone number and
 * finishes with no result. TaskMobilePhoneBind sends MobilePhoneBindVerify with the number and a
 * numeric code and finishes with the award from the reply.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.Common;
using LANRAREL.IO;

namespace CALTAVIA
{
	/// <summary>
	/// Declared with no access modifier, so it is internal to its assembly, unlike
	/// TaskRequestCaptcha.
	/// </summary>
	class TaskMobilePhoneBind : NetworkCommitTask
	{
		private string phoneNumber;
		/// <summary>
		/// Held and sent as an int, so any leading zeros in the code are not kept.
		/// </summary>
		private int captcha;

		public TaskMobilePhoneBind(string phoneNumber, int captcha)
		{
			this.phoneNumber = phoneNumber;
			this.captcha = captcha;
		}

		protected override void RemoteTaskBegin()
		{
			MobilePhoneBindVerify req = new MobilePhoneBindVerify
			{
				phoneNumber = phoneNumber,
				code = captcha,
			};

			Send(req);
		}

		private void OnMobilePhoneBindVerify_Re(MobilePhoneBindVerify_Re re)
		{
			Result result = new Result
			{
				gAward = re.award
			};

			SetFinishAccept(result);
		}

		public class Result
		{
			public GCostOrBonusResult gAward;
		}
	}

	public class TaskRequestCaptcha : NetworkCommitTask
	{
		private string phoneNumber;

		public TaskRequestCaptcha(string phoneNumber)
		{
			this.phoneNumber = phoneNumber;
		}

		protected override void RemoteTaskBegin()
		{
			MobilePhoneBind req = new MobilePhoneBind
			{
				phoneNumber = phoneNumber
			};
			Send(req);
		}

		private void OnMobilePhoneBind_Re(MobilePhoneBind_Re re)
		{
			// Finishes with null, and the reply's content is not read.
			SetFinishAccept(null);
		}
	}
}
