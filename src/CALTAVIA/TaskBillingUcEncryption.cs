/*
 * Sends payment order details to the server and finishes with the cipher and uid the server
 * returns. The constructor captures eight string values, and RemoteTaskBegin copies them field for
 * field into a BillingUcEncryption request. The reply's cipher and uid become the Result.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.Common;
using LANRAREL.IO;

namespace CALTAVIA{
	public class TaskBillingUcEncryption : NetworkCommitTask
	{
		/// <summary>
		/// Every field starts as an empty string, but the constructor overwrites each one, so a
		/// null argument is sent as null.
		/// </summary>
		private string roleId = "";
		private string roleName = "";
		private string grade = "";
		private string callbackInfo = "";
		private string amount = "";
		private string serverId = "";
		private string notifyUrl = "";
        private string cpOrderId = "";

		public TaskBillingUcEncryption(string roleId, string roleName, string grade,
                                       string callbackInfo, string amount, 
                                       string serverId, string notifyUrl, 
                                       string cpOrderId)
		{
			this.roleId = roleId;
			this.roleName = roleName;
			this.grade = grade;
			this.callbackInfo = callbackInfo;
			this.amount = amount;
			this.serverId = serverId;
			this.notifyUrl = notifyUrl;
            this.cpOrderId = cpOrderId;
		}
		protected override void RemoteTaskBegin()
		{
			BillingUcEncryption billingUcEncryption = new BillingUcEncryption
			{
				roleId = roleId,
				roleName = roleName,
				grade = grade,
				callbackInfo = callbackInfo,
				amount = amount,
				serverId = serverId,
				notifyUrl = notifyUrl,
                cpOrderId = cpOrderId
			};
			Send(billingUcEncryption);
		}
		
		/// <summary>
		/// Passes cipher and uid through unchanged, with no local checks on either.
		/// </summary>
		private void OnBillingUcEncryption_Re(BillingUcEncryption_Re p)
		{
			Result result = new Result
			{
				cipher=p.cipher,
				uid=p.uid
			};
			SetFinishAccept(result);
		}

		public class Result
		{
			public string cipher;
			public string uid;
		}
	}
}
