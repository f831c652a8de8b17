/*
 * Holds fixed integer ids for distribution channels as compile-time constants, so they can be
 * compared with a reported id and used as switch case labels. Domestic ids run without gaps from 1
 * to 86, and overseas ids form a second block from 1001 to 1017.
 */
namespace CALTAVIA.Unity
{
    /// <summary>
    /// Channel ids the native kit reports through GetChannelID(); SDKMan maps each to its name in
    /// channelMap. None (0) is the build without a kit;
    /// the overseas channels run from 1001 in channelMap's order (App reads ids below 1001 as domestic,
    /// the test console 1005 as Vietnam, SyncLayer 1006 as the third-pay channel of 1001).
    /// </summary>
    public static class ChannelConst
    {
        /// <summary>
        /// Zero is kept for None, so a default-initialised int field reads as no channel.
        /// </summary>
        public const int None = 0;
        /// <summary>
        /// These are const, so every use has the value built into it at compile time; renumbering
        /// an id means rebuilding every assembly that refers to it.
        /// </summary>
        public const int NinetyOne = 1;
        public const int Uc = 2;
        public const int Qihoo360 = 3;
        public const int Dangle = 4;
        public const int Baidu = 5;
        public const int Xiaomi = 6;
        public const int Huawei = 7;
        public const int Oppo = 8;
        public const int Laohu = 9;
        public const int Pp = 10;
        public const int ChinaMobile = 11;
        public const int Tbt = 12;
        public const int Wdj = 13;
        public const int Anzhi = 14;
        public const int Ky = 15;
        public const int Kugou = 16;
        public const int Itools = 17;
        public const int XyWan = 18;
        public const int Muzhiwan = 19;
        public const int Yyh = 20;
        public const int Zongheng = 21;
        public const int Yy = 22;
        public const int Sw4399 = 23;
        public const int Pptv = 24;
        public const int I4 = 25;
        public const int Haima = 26;
        public const int Xy = 27;
        public const int Renren = 28;
        public const int Pps = 29;
        public const int Ledou = 30;
        public const int Sy07073 = 31;
        public const int Yymobile = 32;
        public const int Gfan = 33;
        public const int Kuwo = 34;
        public const int Yywan = 35;
        public const int Mogoo = 36;
        public const int Zhangyue = 37;
        public const int Vivo = 38;
        public const int Sdo37 = 39;
        public const int Lenovo = 40;
        public const int Yxtt = 41;
        public const int Lff = 42;
        public const int Amigo = 43;
        public const int Coolpad = 44;
        public const int Sogou = 45;
        public const int Youku = 46;
        public const int Xinwo = 47;
        public const int Anqu = 48;
        public const int Sdo = 49;
        public const int Ewanh = 50;
        public const int Ewanvga = 51;
        public const int Sina = 52;
        public const int Egame = 53;
        public const int Sohu49You = 54;
        public const int Nibiru = 55;
        public const int StarGame = 56;
        public const int Msdk = 57;
        public const int Yaowan = 58;
        public const int Lewan = 59;
        public const int Channel8090 = 60;
        public const int Iiapple = 61;
        public const int Guopan = 62;
        public const int Shando = 63;
        public const int Ttyx = 64;
        public const int Letv = 65;
        public const int Kaop = 66;
        public const int Qihu360NoFee = 67;
        public const int MeizuFlyme = 68;
        public const int ASYX = 69;
        public const int TongBuLv = 70;
        public const int Mmw = 71;
        public const int Songguo = 72;
        public const int Linnyou = 73;
        public const int Paojiao = 74;
        public const int Youlong = 75;
        public const int Qxz = 76;
        public const int Lba = 77;
        public const int Tt52 = 78;
        public const int TouTiao = 79;
        public const int Shunwang = 80;
        public const int DouYuYouXi = 81;
        public const int YXD = 82;
        public const int SinaEver = 83;
        /// <summary>
        /// Names keep their casing as written (nubia, ZHANGYUERH, ASYX), and code that refers to
        /// them must match it exactly.
        /// </summary>
        public const int nubia = 84;
        public const int ZHANGYUERH = 85;
        /// <summary>
        /// X7sy is the highest domestic id; a new domestic channel would take 87, which keeps the
        /// domestic block below 1001.
        /// </summary>
        public const int X7sy = 86;
        /// <summary>
        /// Overseas ids start at 1001, which leaves every value under 1001 to the domestic block.
        /// </summary>
        public const int Iwplay = 1001;
        public const int Ralvilor_Indo = 1002;
        public const int Ralvilor_Malay = 1003;
        public const int Ralvilor_Thai = 1004;
        public const int Ralvilor_Viet = 1005;
        /// <summary>
        /// Iwplay_Thirdpay is 1006, after the four Ralvilor ids, and not next to Iwplay, so
        /// adjacent numbers don't imply related channels.
        /// </summary>
        public const int Iwplay_Thirdpay = 1006;
        /// <summary>
        /// The Thirdpay and Fourthpay entries are ids of their own, so code that checks a single id
        /// for a region won't match them.
        /// </summary>
        public const int Ralvilor_Indo_Thirdpay = 1007;
        public const int Ralvilor_Indo_Fourthpay = 1008;
        public const int Korea_Google = 1009;
        public const int Korea_One = 1010;
        public const int Korea_IOS = 1011;
        /// <summary>
        /// The six Oasis ids take 1012 to 1017, and a new overseas channel would take the next free
        /// number, 1018.
        /// </summary>
        public const int Oasis_ENAU = 1012;
        public const int Oasis_RU = 1013;
        public const int Oasis_TR = 1014;
        public const int Oasis_ESSA = 1015;
        public const int Oasis_PTSA = 1016;
        public const int Oasis_AE = 1017;
    }
}
