/*
 * Bridges the game to a native Android SDK for login, payment, role reporting, sharing and
 * queries. It sends most calls by method name through two helpers: ExecuteAndroidCall logs and
 * swallows any exception, and ExecuteReturnAndroidCall returns a caller-supplied default when
 * AndroidCaller is not implemented or the call throws. Pay maps a game charge id to a channel
 * store id from Config tables for certain channels before sending the order. Level and VIP changes
 * are reported once per level crossed, each with a rewritten copy of the semicolon-separated role
 * info. Region-specific analytics go through SendCustomMessage, which calls AndroidCaller
 * directly, so its exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;
using Object = UnityEngine.Object;
using LitJson;
using ICSharpCode.SharpZipLib.Zip;

#pragma warning disable 649

namespace CALTAVIA.Unity
{
    public class SDKExternInterface
    {
        /// <summary>
        /// Fire-and-forget call with no IsImplemented check: any exception from AndroidCaller.Call
        /// is caught and logged as an error, so callers get no signal whether the native method
        /// ran.
        /// </summary>
        public void ExecuteAndroidCall(string methodName, params object[] args)
        {
            try
            {
                AndroidCaller.Call(methodName, args);
            }
            catch (Exception ex)
            {
                LogMan.Error("SDK Error: " + ex);
            }
        }

        /// <summary>
        /// Returns defaultValue in two cases: when AndroidCaller.IsImplemented is false, in which
        /// case no call is attempted, or when the call throws, which is logged through
        /// LogMan.Crash. For example, GetSDKType yields 0 when the caller is not implemented.
        /// </summary>
        public T ExecuteReturnAndroidCall<T>(string methodName, T defaultValue, params object[] args)
        {
            try
            {
                if (AndroidCaller.IsImplemented)
                {
                    return AndroidCaller.Call<T>(methodName, args);
                }
            }
            catch (Exception ex)
            {
                LogMan.Crash("SDK Error:" + ex);
            }
            return defaultValue;
        }

        #region 同步类型接口
        /// <summary>
        /// 下载apk并安装
        /// </summary>
        /// <param name="url"></param>
        public void downloadApkAndInstall(string url)
        {
            ExecuteAndroidCall("downloadApkAndInstall", url);
        }

        public bool InitIsSuccess()
        {
            return ExecuteReturnAndroidCall<bool>("initIsSuccess", false);
        }

        /// <summary>
        /// 初始化SDK接口
        /// </summary>
        public void InitSDK()
        {
            LogMan.StackDebugLog("Init SDK !!!!!!!");
            ExecuteAndroidCall("InitSDK");
        }

        /// <summary>
        /// 用户登陆SDK接口
        /// </summary>
        public void Login()
        {
            LogMan.StackDebugLog("Login SDK !!!!!!!");
            ExecuteAndroidCall("Login");
        }

        /// <summary>
        /// 登出SDK接口
        /// </summary>
        public void Logout()
        {
            LogMan.StackDebugLog("Logout SDK !!!!!!!");
            ExecuteAndroidCall("Logout");
        }

        public void Pay(int channel, SDKMan.PayOrder payOrder, string roleInfo, string uid, string sign, bool sdkCompatibility)
        {
            LogMan.Log(payOrder.ToString());
            var productName = payOrder.product;
            // The product id starts as the game charge id in text form and is replaced only on the
            // channel branch below.
            var productId = "" + payOrder.prdId;
            var productPrice = payOrder.Amount;

            LogMan.Log(string.Format("SDKMan.Instance.SdkInfo.sdkType:{0}", Bean<SDKMan>.Instance.SdkInfo.sdkType));
            // Channels 20, 40 and 44, and any overseas build, look up a channel-specific store id.
            // When the config table is missing, an error is logged and the plain charge id string
            // is still sent.
            if (20 == channel || 40 == channel || 44 == channel || Bean<SDKMan>.Instance.IsOversea())
            {
                if (Config.chargeforplatform != null && Config.chargeforplatform.android_charges != null)
                {
                    productId = GetProductId(channel, payOrder.prdId,
                        Config.chargeforplatform.android_charges);
                    LogMan.Log(productId);
                }
                else
                {
                    LogMan.Error(string.Format("ERROR:chargeforplatform表里没有找到{0}渠道的付费点配置", channel));
                }
            }

            var paySource = 1;
            // Channel 2 with sdkCompatibility gets the 12-argument form, which adds paySource
            // (fixed at 1), uid and sign. Every other case sends 9 arguments. Arguments are
            // positional, so their order is what the native PayOrder reads.
            if (channel == 2 && sdkCompatibility)
            {
                ExecuteAndroidCall("PayOrder", payOrder.serverId, payOrder.GameOrderId, productId, productName, productPrice, paySource, payOrder.productDesc, payOrder.extra, "", roleInfo, uid, sign);
            }
            else
            {
                ExecuteAndroidCall("PayOrder", payOrder.serverId, payOrder.GameOrderId, productId, productName, productPrice, payOrder.productDesc, payOrder.extra, "", roleInfo);
            }
        }

        /// <summary>
        /// Takes the first non-null entry whose channel_id equals channel, then the first of its
        /// items whose charge_id matches, and returns that item's channel_iap_id. If nothing
        /// matches, it falls back to the charge id as text; for example, channel 40 with no item
        /// for charge 7 returns "7".
        /// </summary>
        string GetProductId(int channel, int chargeId, ConfChannelCharge[] channelCharges)
        {
            var productId = "" + chargeId;
            var nChannelCharges = channelCharges.Length;
            for (var i = 0; i < nChannelCharges; i++)
            {
                var channelCharge = channelCharges[i];

                if (channelCharge != null && channel == channelCharge.channel_id)
                {
                    var chargeItems = channelCharge.channel_charge_items;
                    if (chargeItems != null)
                    {
                        var nChargeItems = chargeItems.Length;
                        for (var j = 0; j < nChargeItems; j++)
                        {
                            var channelChargeItem = chargeItems[j];
                            if (channelChargeItem != null && chargeId == channelChargeItem.charge_id)
                            {
                                productId = channelChargeItem.channel_iap_id;
                                break;
                            }
                        }
                    }
                    // Searching stops at the first matching channel even when that channel has no
                    // item for the charge, so later entries for the same channel are never
                    // consulted.
                    break;
                }
            }

            return productId;
        }

        /// <summary>
        /// Returns the first non-null special display item whose charge_id matches. Returns null
        /// when the config table or its array is missing, or when there is no match.
        /// </summary>
        ConfChargeSpecialDisplayItem GetSpecialDisplayItem(int chargeId)
        {
            ConfChargeSpecialDisplayItem specialDisplayItem = null;
            if (Config.chargespecialdisplay != null)
            {
                var manySpecialDisplayItems = Config.chargespecialdisplay.special_charges;
                if (manySpecialDisplayItems != null)
                {
                    var nSpecialDisplayItems = manySpecialDisplayItems.Length;
                    for (var i = 0; i < nSpecialDisplayItems; i++)
                    {
                        specialDisplayItem = manySpecialDisplayItems[i];
                        if (specialDisplayItem != null && chargeId == specialDisplayItem.charge_id)
                        {
                            break;
                        }
                        // Clearing the variable on every miss keeps the last inspected item from
                        // being returned when the loop ends without a match.
                        specialDisplayItem = null;
                    }
                }
            }

            return specialDisplayItem;
        }

        public void SubmitCreateRoleInfo(string roleInfo)
        {
            LogMan.Log("SubmitCreateRoleInfo roleInfo:{0}", roleInfo);
            ExecuteAndroidCall("submitCreateRoleInfo", roleInfo);
        }

        public void SubmitLoginInfo(string roleInfo)
        {
            LogMan.Log("SubmitLoginInfo roleInfo:{0}", roleInfo);
            ExecuteAndroidCall("submitloginInfo", roleInfo);
        }

        public void SubmitRoleLevelChange(string roleInfo, int oldLv, int newLv)
        {
            LogMan.Log("SubmitRoleLevelChange roleInfo:{0}, oldLv:{1}, newLv:{2}", roleInfo, oldLv, newLv);
            // The Korea and Iwplay checks are independent and run before the per-level SDK
            // reports, so a build matching both sends both sets of events.
            if (Bean<SDKMan>.Instance.IsKorea())
            {
                SubmitKoreaRoleLevelChange4Adjust(oldLv, newLv);
                SubmitKoreaRoleLevelChange4Igaworks(oldLv, newLv);
            }
            if (Bean<SDKMan>.Instance.IsIwplay())
            {
                SubmitIwplayRoleLevelChange(oldLv, newLv);
            }

            // Sends one report per level crossed: going from 3 to 5 submits levels 4 and 5. When
            // newLv is not above oldLv, nothing is sent.
            for (var i = oldLv + 1; i <= newLv; i++)
            {
                var fakedRoleInfo = BuildFakeRoleInfo(roleInfo, "" + i, null);
                LogMan.Log("SubmitRoleLevelChange fakedRoleInfo:{0}", fakedRoleInfo);
                ExecuteAndroidCall("submitRoleLevelChange", fakedRoleInfo);
            }
        }

        void SubmitKoreaRoleLevelChange4Adjust(int oldLv, int newLv)
        {
            // Only levels in this set produce an Adjust event named "lv" plus the level. For
            // example, jumping from level 9 to 12 tracks only lv10.
            var lvCollection = new HashSet<int>() { 2, 3, 4, 5, 6, 7, 8, 9, 10, 15, 20, 25, 30, 35, 40, 45, 50, 60, 70, 80, 90, 100, 110, 120 };
            for (var i = oldLv + 1; i <= newLv; i++)
            {
                var lvEventName = "lv" + i;
                if (lvCollection.Contains(i)) FFAdjustHelper.TrackEvent(lvEventName);
            }
        }

        void SubmitKoreaRoleLevelChange4Igaworks(int oldLv, int newLv)
        {
            // Sends messages only on a device iPhone build. A level can trigger both messages:
            // level 5 is in both sets, so it sends firstTimeExperience and retention, each with
            // "lv5".
            if (PlatformInfo.IsEditor || PlatformInfo.Platform != Platform.iPhone) return;
            var letLvCollection = new HashSet<int>() { 2, 3, 4, 5, 6, 7, 8, 9, 10, 15, 20, 25, 30, 35, 40, 45, 50 };
            var retentionLvCollection = new HashSet<int>() { 2, 5, 10, 15, 20, 25, 30, 35, 40, 50, 60, 70, 80, 90, 100, 110, 120 };
            for (var i = oldLv + 1; i <= newLv; i++)
            {
                var roleLv = "lv" + i;
                if (letLvCollection.Contains(i)) SendCustomMessage("firstTimeExperience", roleLv);
                if (retentionLvCollection.Contains(i)) SendCustomMessage("retention", roleLv);
            }
        }

        void SubmitIwplayRoleLevelChange(int oldLv, int newLv)
        {
            if (PlatformInfo.IsEditor) return;
            var tutorialCompleteLvCollection = new HashSet<int>() { 1, 2, 10, 20, 30 };
            for (var i = oldLv + 1; i <= newLv; i++)
            {
                // The payload is "previous;new", so reaching level 10 sends "9;10".
                var roleLv = string.Format("{0};{1}", i - 1, i);
                if (tutorialCompleteLvCollection.Contains(i)) SendCustomMessage("onRoleLevelChanged", roleLv);
                // Reaching level 4 always sends the tutorial-complete message with an empty
                // argument, independent of the set above.
                if (i == 4) SendCustomMessage("onToturialComplete", "");
            }
        }

        public void SubmitRoleVipLevelChange(string roleInfo, int oldLv, int newLv)
        {
            LogMan.Log("SubmitRoleVipLevelChange roleInfo:{0}, oldLv:{1}, newLv:{2}", roleInfo, oldLv, newLv);
            // Mirrors the level loop: each VIP level crossed gets its own report with field 5
            // rewritten, for example 0 to 2 sends VIP 1 and then VIP 2.
            for (var i = oldLv + 1; i <= newLv; i++)
            {
                var fakedRoleInfo = BuildFakeRoleInfo(roleInfo, null, "" + i);
                LogMan.Log("SubmitRoleVipLevelChange fakedRoleInfo:{0}", fakedRoleInfo);
                ExecuteAndroidCall("submitRoleVipLevelChange", fakedRoleInfo);
            }
        }

        /// <summary>
        /// Splits on ';', overwrites field 4 with the level and field 5 with the VIP level when
        /// they are non-null, then rejoins. For example, "a;b;c;d;7;2" with level "8" becomes
        /// "a;b;c;d;8;2". roleInfo must contain at least as many fields as the index written,
        /// otherwise the array access throws outside any catch.
        /// </summary>
        string BuildFakeRoleInfo(string roleInfo, string lv, string vipLv)
        {
            var parts = roleInfo.Split(';');

            if (lv != null) parts[4] = lv;
            if (vipLv != null) parts[5] = vipLv;

            return string.Join(";", parts);
        }

        public void SubmitFirstCharge(string roleInfo)
        {
            LogMan.Log("SubmitFirstCharge roleInfo:{0}", roleInfo);
            ExecuteAndroidCall("submitFirstCharge", roleInfo);
        }

        public void SubmitAchivement(string achivement)
        {
            LogMan.Log("SubmitAchivement {0}", achivement);
            ExecuteAndroidCall("submitAchivement", achivement);
        }

        public void SubmitResourceLoaded(string roleInfo)
        {
            LogMan.Log("SubmitResourceLoaded roleInfo:{0}", roleInfo);
            ExecuteAndroidCall("submitResourceLoaded", roleInfo);
        }

        /**
	     * 获取SDK类型
	     */
        public int GetSDKType()
        {
            return ExecuteReturnAndroidCall("GetSdkType", 0);
        }

        /**
         * 获取appId
         */
        public long GetAppID()
        {
            return ExecuteReturnAndroidCall("GetAppID", 0L);
        }

        /**
         * 获取channelId
         */
        public int GetChannelID()
        {
            return ExecuteReturnAndroidCall("getChannelID", 0);
        }

        /**
         * 获取渠道标识
         */
        public string GetChannelName()
        {
            // Both a missing SDK and an SDK reporting "OneSDK" come back as "none", so callers see
            // a single value for the two cases.
            string str = ExecuteReturnAndroidCall("getChannelName", "none");
            if ("OneSDK".Equals(str))
            {
                return "none";
            }
            return str;
        }

        public void Share(string sharePlatform, string content, string imagePath, string shareLinkUrl)
        {
            LogMan.Log (string.Format ("Share sharePlatform:{0}, content:{1}, imagePath:{2}, shareLinkUrl:{3}", sharePlatform, content, imagePath, shareLinkUrl));
            // From client version 1.7.0 on, the share link URL is passed as a fourth argument;
            // older clients receive only three.
            if (AppVersion.VersionCompare (PlatformInfo.clientVersion, "1.7.0") >= 0) {
                ExecuteAndroidCall ("ShareImage", sharePlatform, content, imagePath, shareLinkUrl);
            } else {
                ExecuteAndroidCall ("ShareImage", sharePlatform, content, imagePath);
            }
        }

        public void GetAdData()
        {
        }

        public void ChangeLanguage(string language)
        {
            LogMan.Info("ChangeLanguage(" + language + ")");
            ExecuteAndroidCall("ChangeLanguage", language);
        }
        #endregion

        public void UnityIsReady(string mainGameObject)
        {
            ExecuteAndroidCall("unityIsReady", mainGameObject);
        }

        public void RestartApp()
        {
            ExecuteAndroidCall("restartApp");
        }

        //用于和SDK互相通信
        public string SendCustomMessage(string type, string args = "")
        {
            // Has no try/catch and no IsImplemented check, so failures propagate to callers such
            // as the level-change helpers. The native string result is returned unchanged.
            return AndroidCaller.Call<string>("sendCustomMessage", type, args);
        }

        /// <summary>
        /// Both flags are constant false for this Android interface.
        /// </summary>
        public bool IsAppStoreOfficial { get { return false; } }

        public bool IsInhouse { get { return false; } }
    }
}
