/*
 * Holds sharing configuration as plain data. ConfShareConst carries icons, a background bundle,
 * key and secret lists and a click interval. ConfSharePlatformKey is one row per channel, with
 * platform keys, validity flags and nested Weibo, Wechat, Twitter and Line settings, each of which
 * has its own isValid flag. The animation table picks a female or male CG ID by an impression
 * threshold. ConfShareTask ties a share entry to a ConfTask by ID, with text, a background and an
 * order value.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("shareconst")]
    public class ConfShareConst
    {
        [Bundle]
        public string troopBg;

        [Sprite]
        public string wechatIcon;

        [Sprite]
        public string weiboIcon;

        [Sprite]
        public string facebookIcon;

        [Sprite]
        public string twitterIcon;

        [Sprite]
        public string lineIcon;

        /// <summary>
        /// Both lists hold ConfKeyAndSecret pairs, each an AppKey string and an AppSecret string.
        /// </summary>
        public ConfKeyAndSecret[] WeixinMoments;

        public ConfKeyAndSecret[] SinaWeibo;

        public float limitClickTime; // 被限制的按钮的点击间隔时间
    }

    [Serializable]
    [XmlType("keyandsecret")]
    public class ConfKeyAndSecret
    {
        public string AppKey;
        public string AppSecret;
    }

    [Serializable]
    [XmlType("luhananim")]
    public class ConfShareLuHanAnim
    {
        public int id;
        public int min_impression; // 情感值>=min_impression
        public int anim_id_female; // 女性角色旅行分享的动画CG
        public int anim_id_male; // 男性角色旅行分享的动画CG
    }

    [Serializable]
    [XmlType("shareplatformkey")]
    public class ConfSharePlatformKey
    {
        /// <summary>
        /// AllowZeroId lets 0 stand as a valid channel key in this table.
        /// </summary>
        [ID(AllowZeroId = true)]
        public int id; // 渠道ID(QQ/WybeChat/ZhiHu/Weibo/Wechat)

        [Optional]
        public string qrCode; // 这个平台的二维码

        public string shareSDKKeyIOS;
        public string shareSDKKeyAndroid;

        /// <summary>
        /// These are per-platform switches; each nested service object below also carries its own
        /// isValid flag.
        /// </summary>
        public bool androidValid;
        public bool facebookValid;
        public bool iosValid;

        public Weibo weibo;
        public Wechat wechat;
        public Twitter twitter;
        public Line line;
    }

    [Serializable]
    [XmlType("sinaweibo")]
    public class Weibo
    {
        public bool isValid;
        public string appKeyAndroid;
        public string appSecretAndroid;

        public string appKeyIOS;
        public string appSecretIOS;

        public string authType;
        public string redirectUrl;
        public string shareByAppClient;
    }

    [Serializable]
    [XmlType("wechat")]
    public class Wechat
    {
        public bool isValid;

        public string appIdAndroid;
        public string appSecretAndroid;

        public string appIdIOS;
        public string appSecretIOS;

        public string bypassApproval;
    }

    [Serializable]
    [XmlType("line")]
    public class Line
    {
        public bool isValid;
        public string redirectUrl;
    }

    [Serializable]
    [XmlType("twitter")]
    public class Twitter
    {
        public bool isValid;
        public string redirectUrl;
    }

    [Serializable]
    [XmlType("sharetask")]
    public class ConfShareTask
    {
        /// <summary>
        /// taskid is both the row key and a ConfTask reference, so rows are keyed by the task they
        /// share.
        /// </summary>
        [ID]
        [RefID(dict = typeof(ConfTask))]
        public int taskid;

        [Locale]
        public string locale;

        [Bundle]
        public string spritebg;

        public int order;
    }
}
