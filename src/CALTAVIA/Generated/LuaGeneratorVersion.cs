/*
 * Builds a static lookup from runtime Type objects to fixed 32-character lowercase hexadecimal
 * strings, the format of a hex MD5 digest. The keys cover configuration classes, their nested
 * types, enums, primitives, arrays and closed ObjectDictionary instantiations. A second public map
 * from Type to IConfigSerializer is created empty beside it. Both maps are public static readonly
 * fields, so callers read them directly with typeof(...) or obj.GetType() as the key. The static
 * constructor fills typeMd5 once, before the first access to either field, so every reader sees
 * the full table. Nothing here compares, recomputes or validates the strings; a lookup returns
 * exactly what was stored.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA.Generated {
    /// <summary>
    /// Every member is static, so callers go through LuaGeneratorVersion.typeMd5 and
    /// LuaGeneratorVersion.typeSerializer. An instance made with the implicit public constructor
    /// holds no state of its own and gives access to nothing extra.
    /// </summary>
    public class LuaGeneratorVersion {
        /// <summary>
        /// Lookups match on exact Type identity. A derived class, an array of a listed type, or a
        /// different closed generic never reaches its relative's entry. readonly fixes only the
        /// reference, so any code may still add, replace or remove entries after the constructor
        /// runs. Reading the indexer with an unregistered type throws KeyNotFoundException, so code
        /// probing arbitrary types should use TryGetValue or ContainsKey.
        /// </summary>
        public static readonly Dictionary<Type, string> typeMd5 = new Dictionary<Type, string> ();
        /// <summary>
        /// Starts empty through its initializer, and the static constructor below writes only to
        /// typeMd5. Any serializer found here was put there by a caller writing to this public
        /// field. Dictionary is not safe for concurrent writes, so registration from several
        /// threads at once needs outside locking.
        /// </summary>
        public static readonly Dictionary<Type, IConfigSerializer> typeSerializer = new Dictionary<Type, IConfigSerializer> ();
        /// <summary>
        /// Runs once, after both field initializers have created their dictionaries and before the
        /// first use of either field; the runtime holds other threads until it returns. If anything
        /// in the body throws, the type stays uninitialized. Every later access to either field
        /// then raises TypeInitializationException instead of returning a partial table.
        /// </summary>
        static LuaGeneratorVersion () {

        // Indexer assignment adds a key or overwrites it. Line order matters only if a type is
        // repeated: the later line silently wins, where Add would have thrown. The value on this
        // line recurs across many entries, among them the next line, bool, int, long, float,
        // double and DateTime. Equal values never make two types interchangeable as keys.
        typeMd5[typeof(ActivityRefreshType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ActivityType)] = "d41d8cd98f00b204e9800998ecf8427e";
        // Types in the Anim.Config namespace are written fully qualified. The rest resolve through
        // the enclosing CALTAVIA.Generated namespaces and the two using directives. The key is the
        // resolved Type, not its spelling, so the prefix only decides which type the compiler
        // binds.
        typeMd5[typeof(Anim.Config.AnimOverrideConfig)] = "eef930aa219465441837b43bca21a1a0";
        typeMd5[typeof(Anim.Config.AnimTickType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(BagType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(Anim.Config.BarrageItem)] = "2a5311ec74cb064cfa8e906d90340ef0";
        // Worked case: typeof(Anim.Config.BarrageItem[]) is a different Type object from
        // typeof(Anim.Config.BarrageItem). An array lookup therefore reaches only this entry and
        // gets a value unlike the element's. The dictionary has no fallback from an array type to
        // its element type, so each element and array form is written as its own line.
        typeMd5[typeof(Anim.Config.BarrageItem[])] = "700d56d90320635eeedf19bf40641fc3";
        typeMd5[typeof(BonusWeight)] = "e0abb0297091d73479226985f0e01eb2";
        // BonusWeight and BonusWeight[] carry different strings. A field changed from a single
        // BonusWeight to an array of them is matched by this line instead of the one above.
        typeMd5[typeof(BonusWeight[])] = "2c481e612440b74b9b67c2625fb5751d";
        typeMd5[typeof(bool)] = "d41d8cd98f00b204e9800998ecf8427e";
        // Arrays of primitives get their own strings even though the primitive itself carries the
        // shared recurring value. A caller cannot work out an array's entry from its element's and
        // must look up the array type itself.
        typeMd5[typeof(bool[])] = "a13c678b4275842d77a170a4bc96964a";
        typeMd5[typeof(BossDungeonId)] = "b89e1833431a73d96209023821f3f022";
        typeMd5[typeof(BossDungeonId[])] = "915cce25b014c16c8b8b08321b41a3c7";
        typeMd5[typeof(BuildingBenefitType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(BuildingConditionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(CmdID)] = "d41d8cd98f00b204e9800998ecf8427e";
        // ConfAccess also appears as the value type of ObjectDictionary<ModuleName, ConfAccess>
        // near the end. That closed generic is a separate key with its own string, so a lookup for
        // the table never returns this element entry.
        typeMd5[typeof(ConfAccess)] = "46c7a71136a7c630444d36690e779ece";
        // A nested type is keyed as its own Type. ConfAccess.ConfCondition and ConfAccess get
        // separate entries, and neither is reached by looking up the other.
        typeMd5[typeof(ConfAccess.ConfCondition)] = "da71dfc23097ee9452a8c5e1b4724206";
        // ConfActivity is keyed three ways in this table: itself, its nested FixedTime on the next
        // line, and ObjectDictionary<int, ConfActivity> further down. Each is looked up
        // independently, and none falls back to another.
        typeMd5[typeof(ConfActivity)] = "b51731ec16369fe792b10fc878e0b8b6";
        typeMd5[typeof(ConfActivity.FixedTime)] = "cf5893a8f2dc7edbf24ecfd7429095a9";
        typeMd5[typeof(ConfAnimFragment)] = "d82be95332f103da25e5ba62acdc1d3d";
        // Only the element and array forms of ConfAnimFragment are registered. No ObjectDictionary
        // keyed to it appears in this table, so a lookup for such a dictionary type finds no key.
        typeMd5[typeof(ConfAnimFragment[])] = "46b82ce57405f0e765ca37e2e3f39823";
        typeMd5[typeof(ConfAppStoreAudit)] = "ffe0203bee5c25478d653669feeaed5c";
        typeMd5[typeof(ConfAppStoreAudit.ModuleType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfAugite)] = "c5c8f28600b4201510c9be15d391814c";
        // OpenTrialCondition has a distinct string, while OpenTrialConditionType on the next line
        // carries the recurring one. The two nested types are unrelated keys even though one name
        // extends the other.
        typeMd5[typeof(ConfAugite.OpenTrialCondition)] = "c7bea38c5cbf9c241169fd7e8a2b5e44";
        typeMd5[typeof(ConfAugite.OpenTrialConditionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfAugiteStar)] = "81d506e669245959dbad2d27b7b58e6b";
        typeMd5[typeof(ConfAugiteTrial)] = "dbcf1f9c59a6eb5005e91b690372aa4e";
        // Only the nested PocketType of ConfBagConst is registered, not ConfBagConst itself.
        // typeMd5[typeof(ConfBagConst)] would throw KeyNotFoundException.
        typeMd5[typeof(ConfBagConst.PocketType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfBagShow)] = "62ef6bf03ffb0fc42d92b03df2045842";
        typeMd5[typeof(ConfBagShow.BagItemPair)] = "ffd52d2d8246b488d95171b81e51abd5";
        typeMd5[typeof(ConfBagShow.BagItemPair[])] = "bed08e3b8358723020fd6f1124620279";
        // ConfBagShow has two nested types, BagItemPair and PageInfo, each listed with its array.
        // ConfBagShow itself and ObjectDictionary<int, ConfBagShow> have entries of their own, so
        // a bag display table touches up to five separate keys.
        typeMd5[typeof(ConfBagShow.PageInfo)] = "10ff4853b5b6e5f32f4b2e9684faafb8";
        typeMd5[typeof(ConfBagShow.PageInfo[])] = "e5c282cf1d2040cf0ad010887c5c9c3d";
        // Qualified with Anim.Config like the other animation types. It is placed among the ConfB
        // names by its simple name, so namespace prefixes do not group the listing.
        typeMd5[typeof(Anim.Config.ConfBarrageConst)] = "7020c6486b13d9e621e447edcde6b7c7";
        typeMd5[typeof(ConfBonus)] = "c330ce52e1b86af11658794a8c593bd3";
        // ConfBonus appears in three keyed forms: the element above, this array, and
        // List<ConfBonus> near the end. Each is a different Type with its own string, so switching
        // a field between array and list changes which line matches.
        typeMd5[typeof(ConfBonus[])] = "12441a8bc69b2a4b56ec9ef914273fb9";
        typeMd5[typeof(ConfChangeCardElement)] = "967c89d278b1d7d5d57260d04bf7b0b8";
        typeMd5[typeof(ConfChannelDirectlyRebate)] = "6b5a33f7c2be8b1e9fcec6620c05f9a8";
        typeMd5[typeof(ConfChannelLevelRebate)] = "2019ffc857701cef42589e4f4c84bea4";
        typeMd5[typeof(ConfChannelRebateConst)] = "f16429feb4f3b24f514f59ea6a431919";
        typeMd5[typeof(ConfChannelRechargeRebate)] = "68e81cfdde780622a2010f41167a339c";
        typeMd5[typeof(ConfChargeCommodity)] = "a0925dea07e0f017790ded3d2b1ab921";
        typeMd5[typeof(ConfChargeMonthlyRankingAward)] = "525b1aaf1b86741618df2f6dfb730754";
        typeMd5[typeof(ConfChargeWeeklyRankingAward)] = "468c034967725157cc9abfd1396e88b0";
        typeMd5[typeof(ConfCommonAttrSetPack)] = "ac2ca1dc675a80dcf4e62e545abde4a3";
        typeMd5[typeof(ConfCommonAttrSetPack[])] = "3a9a84c3d467222fbf13ea113b1c0362";
        // ConfCost and ConfCost[] are a plain element and array pair with no dictionary form in
        // this table. Only those two types find a value.
        typeMd5[typeof(ConfCost)] = "babaa7c0dd210f1173df0f008dfbcc25";
        typeMd5[typeof(ConfCost[])] = "758b4561f73e5cb11bb35de8049379fd";
        typeMd5[typeof(ConfCrossServerConst)] = "41136242cdbf00194a00d93fa6d1cb88";
        typeMd5[typeof(ConfDailyTargetConst)] = "7ea97c8afa49b0a09522d5b8ac90e695";
        typeMd5[typeof(ConfDrawHeroEliteRankingList)] = "d22d3a6542a78122320b364f27f40f44";
        typeMd5[typeof(ConfDrawHeroNormalRankingList)] = "287f34f2e5509b1e3cc77b16a42446a1";
        typeMd5[typeof(ConfRalvilorPhoneBindConst)] = "f45fea29b047259bcd285c8c873caf58";
        typeMd5[typeof(ConfEidolonAdventConst)] = "ebf923e52f6878be0939dc3f0057af00";
        typeMd5[typeof(ConfEnemyInvasion)] = "65ae57c8584ba93e0d81c275bb0af57b";
        typeMd5[typeof(ConfEnemyInvasionConst)] = "6b60fe5ab2ce28b9880323d615896b91";
        typeMd5[typeof(ConfFactionReinforceConst)] = "1ed6b12e17f40979a79dd4ec4ef7f709";
        typeMd5[typeof(ConfFactionReinforceSalary)] = "a4bd8755b4a483705b8d4e52a85a7ebd";
        typeMd5[typeof(ConfFakeActivity)] = "0c28c8713821b99df2e75af1ba18d66c";
        // Another Anim.Config type. Its table type ObjectDictionary<int,
        // Anim.Config.ConfFakeBarrage> is also registered and must be written with the same
        // qualification to bind to the same class.
        typeMd5[typeof(Anim.Config.ConfFakeBarrage)] = "98a66c358d8794b023474f4e9f431ae7";
        typeMd5[typeof(ConfFaq)] = "94bc24945f4de782844e3014fc8170f2";
        typeMd5[typeof(ConfFaqItem)] = "63ee05f68ac3a068caf1c24a8d973317";
        typeMd5[typeof(ConfFaqItem[])] = "b4c74c2bc1624249652e1143b7308e8d";
        // ConfFaq, ConfFaqItem and ConfFaqItemGroup are three top-level types, not nested ones.
        // There is no dot in their names, and each has its own entry and, for the last two, an
        // array entry.
        typeMd5[typeof(ConfFaqItemGroup)] = "af1b344ba33addbc884293eb02328087";
        typeMd5[typeof(ConfFaqItemGroup[])] = "3206e8af80ab96f7018a2900b9c1c286";
        typeMd5[typeof(ConfFightPowerMonthlyRankingAward)] = "2d2b1f5d19914e8149cdba2b506b3014";
        typeMd5[typeof(ConfFightPowerWeeklyRankingAward)] = "587115a69fb4d524ef4ef5d85c2bc445";
        typeMd5[typeof(ConfFlower)] = "0d3339908e0efb7fd78e9ecf8545c50a";
        typeMd5[typeof(ConfFlower[])] = "a431a039c0a118b317a4895a55b79c3e";
        typeMd5[typeof(ConfFlowerConst)] = "630dfe0cd9c06fbb5da2a06b5bdda63f";
        typeMd5[typeof(ConfFortuneBackShopConst)] = "0ffe0a34a06c09635d3f0a7ef3707ff5";
        typeMd5[typeof(ConfFortuneBackShopItem)] = "d028c8a851f540a393fc48f621202f58";
        typeMd5[typeof(ConfFortuneCatWave)] = "ace803825a060859215822a016efd6e9";
        // Magnification is nested inside ConfFortuneCatWave, so its key is written through the
        // outer class. The array of the nested type on the next line is a third independent key
        // beside the outer class's own.
        typeMd5[typeof(ConfFortuneCatWave.Magnification)] = "50f62ee12f6c3e7815d1ede8ef09385f";
        typeMd5[typeof(ConfFortuneCatWave.Magnification[])] = "0f1ebda0aa21e85b3eaf100a604f0deb";
        typeMd5[typeof(ConfFortuneConst)] = "5f6ff0033869d368c3eec2bdaec653bc";
        typeMd5[typeof(ConfFortuneContinuousRechargeAward)] = "47ff05b05b25ca28b38e78368e88c8bf";
        typeMd5[typeof(ConfFortuneCumulativeCharge)] = "0c8bbf15c30c1a9a3764e4f0f36e0c27";
        typeMd5[typeof(ConfFortuneDailyTarget)] = "06f51b11fd2c49e4ceba5ae012c3687f";
        typeMd5[typeof(ConfFortuneDiscountShop)] = "90e5708045e5c8faae441742d243d194";
        typeMd5[typeof(ConfFortuneDiscountShop.Discount)] = "04a70e42cefb9b749e3419259342be47";
        typeMd5[typeof(ConfFortuneDiscountShop.Discount[])] = "ddb00839bdf66376584030f42cb25e05";
        typeMd5[typeof(ConfFortuneDoubleAward)] = "ca877d0f89c1d32f82480f0c0fe041a6";
        typeMd5[typeof(ConfFortuneDoubleAward.DoubleAward)] = "984c515fe8251f2856e9154d3cf463b2";
        typeMd5[typeof(ConfFortuneDoubleAward.DoubleAward[])] = "2b401818d0fa11b49600e366cfd9fd14";
        // A nested type carrying the recurring value sits between two nested types with distinct
        // values. The shared string says nothing about how closely a type relates to its
        // neighbours.
        typeMd5[typeof(ConfFortuneDoubleAward.DoubleAwardType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfFortuneDoubleAward.FortuneDoubleInfo)] = "1365daab0edbb23253e8994dffaaf943";
        typeMd5[typeof(ConfFortuneDoubleAward.FortuneDoubleInfo[])] = "8f093fc261ee154ffb82cf846812c260";
        typeMd5[typeof(ConfFortuneDrawHeroAward)] = "5fa701069195e3db483ca02f6eb54221";
        typeMd5[typeof(ConfFortuneDrawHeroConst)] = "f88636100bf2cd61b27f139fa11ecb07";
        // WordActiveBonus lives inside the constant class ConfFortuneDrawHeroConst rather than
        // inside an award class. Moving it to another outer class would change its Type, and this
        // line would then stop compiling or point elsewhere.
        typeMd5[typeof(ConfFortuneDrawHeroConst.WordActiveBonus)] = "ebfaa6fe152246369f48b55b9805f3e4";
        typeMd5[typeof(ConfFortuneDrawHeroConst.WordActiveBonus[])] = "a3534e3c373de27c5abc7ce040402609";
        typeMd5[typeof(ConfFortuneDrawHeroWordExp)] = "67d3059faac702971ae83361b47a594b";
        typeMd5[typeof(ConfFortuneDrawHeroWordExp.WordExpRange)] = "a531887c2bb7aa4710ca914e11b15cad";
        typeMd5[typeof(ConfFortuneDrawHeroWordExp.WordExpRange[])] = "dcf17a165b63a793e802886f162b3837";
        typeMd5[typeof(ConfFortuneFeature)] = "a49935d2affa0dd11165017d540706cb";
        typeMd5[typeof(ConfFortuneFestival)] = "b8d0574679779cc13bfa9758349bf6eb";
        typeMd5[typeof(ConfFortuneFestival.FestivalType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfFortuneFestival.Tab)] = "6415da203c2ea7e52923ed0cea9f1907";
        typeMd5[typeof(ConfFortuneFestival.Tab[])] = "f9b40ba684ceabfdedb0fa4884f7fe72";
        typeMd5[typeof(ConfFortuneFestivalHappyBox)] = "9b7b56a839dcc63191b25845e7c62b3f";
        typeMd5[typeof(ConfFortuneFestivalHappyConst)] = "0c6e7935b57bedd117bf0277ce42f5e3";
        typeMd5[typeof(ConfFortuneFestivalHappyRecord)] = "7a1ac258275fd6d083c833435ea30489";
        typeMd5[typeof(ConfFortuneFestivalHappyTable)] = "0cb3393c0e7b18b2759ed989395f1b4f";
        typeMd5[typeof(ConfFortuneFestivalTask)] = "b2e39e56e8aef88ec26d89c72df1784d";
        // The nested FestivalTask is distinct from the top-level ConfFortuneFestivalTaskInfo two
        // lines below. Similar names do not link entries; only exact Type identity decides a
        // match.
        typeMd5[typeof(ConfFortuneFestivalTask.FestivalTask)] = "9e457ab1f44ac171d092f009596e7e50";
        typeMd5[typeof(ConfFortuneFestivalTask.FestivalTask[])] = "2c4a2e77317d46b672ba7564c09bc11a";
        typeMd5[typeof(ConfFortuneFestivalTaskInfo)] = "482b008015c6f779572145d256f97ba4";
        typeMd5[typeof(ConfFortuneFirstNewIcon)] = "6298c1ed0f05b127a6526b4801d90d96";
        typeMd5[typeof(ConfFortuneGroupBuying)] = "3c59c1013f6ddf624907d09f83d4f484";
        typeMd5[typeof(ConfFortuneGroupBuyingItem)] = "a867d606801b819828b4ae12f2395ef9";
        // ConfFortuneGroupBuyingItemDiscount is a top-level type despite sharing a prefix with
        // ConfFortuneGroupBuyingItem. It is written without a dot, unlike the nested entries
        // elsewhere, and keyed on its own.
        typeMd5[typeof(ConfFortuneGroupBuyingItemDiscount)] = "1d8ed5e9e65031195057af620ba4e638";
        typeMd5[typeof(ConfFortuneGroupBuyingItemDiscount[])] = "ee40f334ba071078f8990ec682ffa9e6";
        typeMd5[typeof(ConfFortuneGroupBuyingScoreAward)] = "37a4a9a7ab039da736afd0178075d449";
        typeMd5[typeof(ConfFortuneGrowFundAward)] = "9b86c25a408cd9b48ac6010f7e09829f";
        typeMd5[typeof(ConfFortuneGrowFundConst)] = "bed3f33e9226f58da568143989873876";
        typeMd5[typeof(ConfFortuneGrowFundFakeData)] = "3fd748e3da9b1a8516bcc3cd07b026a9";
        typeMd5[typeof(ConfFortuneGrowFundServerAward)] = "1e71f721be13cdf8556524b4a83cec1a";
        typeMd5[typeof(ConfFortuneJoyCardConst)] = "2e206443ab4950062267fb4be1f16530";
        typeMd5[typeof(ConfFortuneJoyCardDeck)] = "284b8c4092b3b01f5a50ca57705cf4bb";
        typeMd5[typeof(ConfFortuneJoyCardFlopCost)] = "75a7c13318a4419d2a9af14e3d7b4b94";
        typeMd5[typeof(ConfFortuneJoyCardFlopSequence)] = "f242a1dba94065ee8a9c4dc43264e190";
        typeMd5[typeof(ConfFortuneJoyCardHardRankingAward)] = "cfdf374ec684b55455b235afac9820c3";
        typeMd5[typeof(ConfFortuneJoyCardNormalRankingAward)] = "cd1f080b16f1afcba3e6be0fc1132f7e";
        typeMd5[typeof(ConfFortuneJoyCardPointAward)] = "54228566f3b0c4732ff7130b1a5ab0c0";
        typeMd5[typeof(ConfFortuneJoyCardPreviewAward)] = "5ab7592d0112158ed997a2d019b02a1a";
        typeMd5[typeof(ConfFortuneJoyCardShuffleAnim)] = "c139bcd1faa835a31ba3f411d439cfb8";
        typeMd5[typeof(ConfFortuneJoyCardShuffleControlPoint)] = "b860d84688fa60ca5b9e1b1cf834c131";
        typeMd5[typeof(ConfFortuneLuckyBoardConst)] = "5045eba8fd0a5af66f8103cf7e0b687d";
        typeMd5[typeof(ConfFortuneLuckyBoardDiceAmountCost)] = "16c64da502d3915d3dbe31654ee868bd";
        typeMd5[typeof(ConfFortuneLuckyBoardFunction)] = "0e176f79961f6f4767baf591f82abe09";
        typeMd5[typeof(ConfFortuneLuckyBoardGrid)] = "d420ad60a3a2327df80a3bb152635a08";
        // ConfFortuneLuckyBoardGrid.GridChangeSituation is nested and distinct from the top-level
        // ConfLuckyBoardGridChangeSituation registered further down. The two names overlap but
        // share no entry.
        typeMd5[typeof(ConfFortuneLuckyBoardGrid.GridChangeSituation)] = "0593a26d1190f40e501603154111d7a2";
        typeMd5[typeof(ConfFortuneLuckyBoardGrid.GridChangeSituation[])] = "342ff198137c5e9325e1ad10f1c4b202";
        typeMd5[typeof(ConfFortuneLuckyBoardGrid.GridType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfFortuneLuckyBoardLapReward)] = "cd9628617b662c1b935c9800c20744ca";
        typeMd5[typeof(ConfFortuneLuHanFlower)] = "ff57f7e3c78587422d16a1f8feb3bb52";
        typeMd5[typeof(ConfFortuneLuHanFlowerAward)] = "0019ac81d87da161484ed7115e554348";
        typeMd5[typeof(ConfFortuneLuhanFlowerConst)] = "b5b9153a5475dce1843b9feec4935780";
        typeMd5[typeof(ConfFortuneLuHanFlowerRankingAward)] = "2b1ac97b9551c98653f9f996ab839a8d";
        typeMd5[typeof(ConfFortuneLuHanFlowerTalk)] = "934d73a50772fdca1e1aa0ae3b069663";
        typeMd5[typeof(ConfFortuneLuxurySignIn)] = "ab6e7a28a14ff6d5c255c48b06023b39";
        typeMd5[typeof(ConfFortuneLuxurySignIn.BonusInfo)] = "a7f74dde40057f3537d03b7bb85af2ef";
        typeMd5[typeof(ConfFortuneLuxurySignIn.BonusInfo[])] = "2845c3dd3b278f8c651ec6060923e30a";
        typeMd5[typeof(ConfFortuneMondayHome)] = "ebca9203b0e3eb5a6a53df6bce77a097";
        typeMd5[typeof(ConfFortuneMonthlySignIn)] = "deb582dc04d9e47e8c26c0029ff1bfcb";
        typeMd5[typeof(ConfFortuneMonthlySignIn.DailyBonus)] = "63b7f10452eb5b1489bf5262b6eca96e";
        typeMd5[typeof(ConfFortuneMonthlySignIn.DailyBonus[])] = "deb139033f0aa49bab69863a373e316e";
        typeMd5[typeof(ConfFortuneNewbieGiftConst)] = "69def5c2af9a47a5f5d85d7ac4e144d1";
        typeMd5[typeof(ConfFortuneOnlineAward)] = "40318fce1033ae1d404b6a7d5b904f01";
        typeMd5[typeof(ConfFortuneOnlineAwardConst)] = "8c0b1756b41181cb2d921e21d9b7d7bc";
        typeMd5[typeof(ConfFortuneOnlineAwardWeight)] = "9010c66cfc3212e1f835b3f7b487ae92";
        typeMd5[typeof(ConfFortuneOnlineAwardWeight[])] = "49bbf8f8c9c533492db362d549076206";
        typeMd5[typeof(ConfFortunePromotionBox)] = "528bd66099ebbb25a51cdf36df7677dc";
        typeMd5[typeof(ConfFortunePromotionConst)] = "96b7f8aea1cef091c7c8e76df6c22e36";
        typeMd5[typeof(ConfFortunePromotionTask)] = "f999528e135bdff9e2d2a66b26d891be";
        typeMd5[typeof(ConfFortuneQuestion)] = "05b0065c1cd2a67d61875113111c7737";
        typeMd5[typeof(ConfFortuneQuestionBonus)] = "2b628c9e144e63e9b99ea04f633dc810";
        typeMd5[typeof(ConfFortuneQuestionConst)] = "2095da0eb2b749625b54b0263651a36f";
        typeMd5[typeof(ConfFortuneRankingListAward)] = "478adc0b1e8047bbf9aeb4a4188b3b20";
        typeMd5[typeof(ConfFortuneRankingListInterval)] = "605c37d1c87aa87d5626a1b6f88ebc03";
        typeMd5[typeof(ConfFortuneRebateConst)] = "d67bc7d53535f6b9702b6c4fbcf3cce1";
        typeMd5[typeof(ConfFortuneRebateDurative)] = "5963554b3e59003bfd5449133f405253";
        typeMd5[typeof(ConfFortuneSecondLoginAward)] = "d1e76f93f4610ed3f28e22dc8bab3c34";
        typeMd5[typeof(ConfFortuneServerOpenBox)] = "496214beef01e877f7479ab4a743ec76";
        typeMd5[typeof(ConfFortuneServerOpenRecord)] = "d4cc84451750f65dcd55783fd328b4fe";
        typeMd5[typeof(ConfFortuneServerOpenTable)] = "a152f3ff8e27d6b3794ad4e090e8493a";
        typeMd5[typeof(ConfFortuneShare)] = "719b1e305eb78204eee9092a43d0d4ca";
        typeMd5[typeof(ConfFortuneSignInAward)] = "97b2d78edfb8e49cb29345b74d1b8cde";
        typeMd5[typeof(ConfFortuneSignInHeroModelParam)] = "8783ea84a6c7b2799e9d4e4bafe62222";
        // The array of ConfFortuneSignInHeroModelParam has its own value, unlike the element
        // above. A sign-in setup holding several parameter sets is matched here, not on the
        // previous line.
        typeMd5[typeof(ConfFortuneSignInHeroModelParam[])] = "162d3384cd871a4ddb0d5873c9d14610";
        typeMd5[typeof(ConfFortuneSingleChargeReturn)] = "648aae7292ec4a34a7617cc0183c8b20";
        typeMd5[typeof(ConfFortuneSpiritTake)] = "d782e2e18d29ef5c296aaf0b57dab2c8";
        typeMd5[typeof(ConfFortuneStarPraiseConst)] = "081bb9039258189acaf1a745c6c18bd5";
        typeMd5[typeof(ConfFortuneTripleDungeon)] = "3b53e0fc7b9f09449865b31e13b062bb";
        // Two nested types of ConfFortuneTripleDungeon both carry the recurring value. They remain
        // distinct keys, and neither equals the top-level ConfTripleDungeon or its nested
        // Difficulty registered later.
        typeMd5[typeof(ConfFortuneTripleDungeon.TripleDungeonType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfFortuneTripleDungeon.UIListType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfFortuneWorldBoss)] = "97f403e1f6f6dd970041b945a049f78e";
        typeMd5[typeof(ConfFriendConst)] = "2de4e1cd933795dfb399d1a2c15c562c";
        typeMd5[typeof(ConfFriendPhotoAnimation)] = "ef9c4836d9f638d9195b99d6269dcf47";
        typeMd5[typeof(ConfFunctionMaskConst)] = "e9cd3b1e3079f733d27b4c88b2e64826";
        typeMd5[typeof(ConfFunctionMaskConst.StageWormHole)] = "3d111a5f88b463358fbfb91e805d7c57";
        typeMd5[typeof(ConfFunctionMaskConst.StageWormHole[])] = "24bd85a3e15712524eed0e267e8f3240";
        // ConfFurnaceCapability is not the same type as FurnaceCapability near the end, which
        // carries the recurring value. The two map to different strings.
        typeMd5[typeof(ConfFurnaceCapability)] = "5a0e7ae0dfd4ac919501cedf84b9106e";
        typeMd5[typeof(ConfFurnaceLuaItem)] = "f1bbc34f9a9695b03bc3ee80822706e5";
        typeMd5[typeof(ConfFurnaceSuperweaponRebornCost)] = "1b856710c3889082391b550056aa6690";
        typeMd5[typeof(ConfGallery)] = "477ea3dffddb47082165aa9b52cdcba8";
        typeMd5[typeof(ConfGallery.GalleryModelInfo)] = "be44731bfda5bc61fd85c827a0f46d19";
        typeMd5[typeof(ConfGallery.GalleryModelInfo[])] = "6deda86eabd7bb79be73d13613a3dccb";
        // Three different nested types named UnlockCondition are registered: this one in
        // ConfGallery, one in ConfWishingBottleLottery and one in ConfWishingItem. Each typeof
        // resolves through its outer class, so they never collide as keys despite the shared
        // simple name.
        typeMd5[typeof(ConfGallery.UnlockCondition)] = "f7e8721419bafc54573c801b14c1836b";
        typeMd5[typeof(ConfGalleryConst)] = "255e59550f8ceac30e751e3f0023367c";
        typeMd5[typeof(ConfGalleryItem)] = "ea1d03c46e5df0c0b7836d18b2bde473";
        typeMd5[typeof(ConfGemAttribute)] = "f9d865660c5776e7ede85051c0e80c78";
        typeMd5[typeof(ConfGemAttribute[])] = "0b224015b656728344782f4e214b2fb7";
        typeMd5[typeof(ConfGiftCode)] = "ca00996d7d850e4c08337edbcfdbfd91";
        typeMd5[typeof(ConfHero)] = "2975625348a069f102f21b8954beefb8";
        // ConfHero.SuperWeaponSkill is nested in ConfHero, while ConfItemSuperWeapon has its own
        // nested SuperWeapon types further down. Their names do not connect them; each is a
        // separate key.
        typeMd5[typeof(ConfHero.SuperWeaponSkill)] = "6c48c5f47f0f6651243ba66e03a82b75";
        typeMd5[typeof(ConfHero.SuperWeaponSkill[])] = "6d18b68c5904b05a1e971a46b099042b";
        typeMd5[typeof(ConfHeroPotentialAttributeLib)] = "91288bc143d8593852f38566185377ee";
        typeMd5[typeof(ConfHeroPotentialAttributePack)] = "0a1e63d3c446f5002a558b99ab3fac7f";
        typeMd5[typeof(ConfHeroPotentialAttributePack[])] = "f787ba67f65298cf4381d151265755a3";
        typeMd5[typeof(ConfHeroPotentialConst)] = "68fcb1baf1929d8629b91ccb519fbaeb";
        // LotteryCost and LuckLib are both nested in ConfHeroPotentialConst and listed with their
        // arrays. ConfHeroPotentialLotteryProbability, by contrast, is top-level with its own
        // dictionary entry.
        typeMd5[typeof(ConfHeroPotentialConst.LotteryCost)] = "cc130ad00640b9df53dd6acb043957f3";
        typeMd5[typeof(ConfHeroPotentialConst.LotteryCost[])] = "0c73b3061a5011f75522eb213d11eba7";
        typeMd5[typeof(ConfHeroPotentialConst.LuckLib)] = "87d36521b7c73428f28f6c1fa4d76650";
        typeMd5[typeof(ConfHeroPotentialConst.LuckLib[])] = "85d11b0a477c8834309fc632f6e9d6d3";
        typeMd5[typeof(ConfHeroPotentialLotteryProbability)] = "47572053de1549deff27fb5cbe38a040";
        typeMd5[typeof(ConfHeroPotentialSlotUnlockCondition)] = "69ad74de308aa939feeb43a323cd6dbe";
        typeMd5[typeof(ConfHeroPotentialSlotUnlockCondition[])] = "9e35fc0c564cb2eff3310de0adc76856";
        typeMd5[typeof(ConfHeroPotentialUnlock)] = "d847a565435484ab9a5e04b7e21c7863";
        typeMd5[typeof(ConfHeroRelation)] = "499baa2e45e579f2f864d2ff61ff0a2a";
        typeMd5[typeof(ConfHeroRelation.CaptainCondition)] = "78aeee28cee75cb577dfad6a17545534";
        typeMd5[typeof(ConfHeroRelation.HeroRelationType)] = "d41d8cd98f00b204e9800998ecf8427e";
        // RelationAttr and its array are keyed through ConfHeroRelation. Looking up the outer
        // ConfHeroRelation or ObjectDictionary<int, ConfHeroRelation> never reaches these lines.
        typeMd5[typeof(ConfHeroRelation.RelationAttr)] = "a706bb7af185e4b5ae9c785de7be7ccd";
        typeMd5[typeof(ConfHeroRelation.RelationAttr[])] = "6c997125c9aca228d6a365ceaff0983e";
        typeMd5[typeof(ConfHomeLandBlackShopBuilding)] = "7f4f1cb045efefd9dddd1d8c3d6b2e60";
        typeMd5[typeof(ConfHomeLandBoss)] = "f655a14dfe313d0c4e05daa311108f05";
        typeMd5[typeof(ConfHomeLandBossChallengeAward)] = "649230054d2f9961ccfd4721413a7c2b";
        typeMd5[typeof(ConfHomeLandBossChallengeAward.DamageBonus)] = "a943d6f4f676f4d1aa3f87b9870ed1b6";
        typeMd5[typeof(ConfHomeLandBossChallengeAward.DamageBonus[])] = "5e5f812cdf7c1c4b1c14f41e13c1f597";
        // The array of the outer ConfHomeLandBossChallengeAward follows its nested DamageBonus
        // entries. Only key identity matters, so this placement does not tie the array to
        // DamageBonus.
        typeMd5[typeof(ConfHomeLandBossChallengeAward[])] = "6293459efd7991f02b912113d465a5ab";
        typeMd5[typeof(ConfHomeLandBossConst)] = "b2621c268f22a860559fe10388b97d06";
        typeMd5[typeof(ConfHomeLandBossKillAward)] = "e8d0cb1e5d2a0c6ec3b47e4e092f9640";
        typeMd5[typeof(ConfHomeLandBossKillAward[])] = "722fcd38d953f1a1553d7e3972e1d12a";
        // Only nested types of ConfHomeLandBuildingBase, the benefit and levelup condition with
        // their arrays, are registered, not the base class itself. ConfHomeLandDecorationBase a
        // few lines down likewise appears only through its nested DecorationType.
        typeMd5[typeof(ConfHomeLandBuildingBase.ConfBuildingBenefit)] = "4a7aa1f1e699f2e01545925a95efbf51";
        typeMd5[typeof(ConfHomeLandBuildingBase.ConfBuildingBenefit[])] = "5769e1dd45fe9969d9829e37db1b561f";
        typeMd5[typeof(ConfHomeLandBuildingBase.ConfBuildingLevelupCondition)] = "12d41493ba2fdf680c1f17e08bda8b1d";
        typeMd5[typeof(ConfHomeLandBuildingBase.ConfBuildingLevelupCondition[])] = "d09fc522ae658cdac42b20014f53cce8";
        typeMd5[typeof(ConfHomeLandDecorationBase.DecorationType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfHomeLandDecorationCenterBuilding)] = "93a4638f55dc2226928a7628642504f5";
        typeMd5[typeof(ConfHomeLandDecorationConst)] = "9f19a48610c4469f878bbac0cfcc4f56";
        typeMd5[typeof(ConfHomeLandDecorationItem)] = "1dadea8167f28c15b9fae7cb0c5a3ff5";
        typeMd5[typeof(ConfHomeLandDecorationPaper)] = "ec90ac46e27423c76508f9194cb52dd6";
        typeMd5[typeof(ConfHomeLandDecorationValue)] = "8c6d6d90a08dbc7e8c90969f6b73ba98";
        typeMd5[typeof(ConfHomeLandFarmConst)] = "2ff26318d3196ea2c1338ec9a2250dd6";
        typeMd5[typeof(ConfHomeLandFarmRandEvent)] = "c6e0742a3f3be17fdb25c73df1745e85";
        typeMd5[typeof(ConfHomeLandFarmRandEvent.ConfEventResult)] = "ae1600b9d898c1e5c0ae5b34e6957206";
        typeMd5[typeof(ConfHomeLandHeroTrainingBuilding)] = "1eb02802718836c0239a9c6cfa5d2935";
        typeMd5[typeof(ConfHomeLandHeroTrainingConst)] = "6e98522855fcb5b12d002b0a3df2e121";
        typeMd5[typeof(ConfHomeLandMainBuilding)] = "da84eb98b735afc848ef160aeaafb44e";
        typeMd5[typeof(ConfHomeLandPetTrainingBuilding)] = "a980c79c02af4bb01638dba1851333f1";
        typeMd5[typeof(ConfHomeLandPetTrainingConst)] = "0b800e47b53646fc3033927ae6fddf32";
        typeMd5[typeof(ConfHomeLandSceneConst)] = "531be2ddb22fa43694845faa531e3e27";
        // ConfHomeLandSceneConst carries three nested types, each with an array entry. A scene
        // constant class therefore spans seven separate keys in this table.
        typeMd5[typeof(ConfHomeLandSceneConst.BuildingLevelUpGFX)] = "8ba2e92ca7fda66d6ba5497d8ed87118";
        typeMd5[typeof(ConfHomeLandSceneConst.BuildingLevelUpGFX[])] = "1915b21cb741a8880e37962bfced31cc";
        typeMd5[typeof(ConfHomeLandSceneConst.HomelandPathFinding)] = "a8daff863e1679834c2a1f5f5ef09cf2";
        typeMd5[typeof(ConfHomeLandSceneConst.HomelandPathFinding[])] = "0ba82fb36b117ff45f6d45559bc821e6";
        typeMd5[typeof(ConfHomeLandSceneConst.HomeLandSceneFixCameraPos)] = "97315509b28057d85b0825ac9dc9305a";
        typeMd5[typeof(ConfHomeLandSceneConst.HomeLandSceneFixCameraPos[])] = "864cd0e30608bef3e4bd6d42aa50f9e0";
        typeMd5[typeof(ConfHomeLandWishingBottleBuilding)] = "ebcc9db9d890fe6a18ba9c65370c365e";
        typeMd5[typeof(ConfHomeLandWishingBottleConst)] = "3394800310a5d97dd1b87197a64e7441";
        // Config here binds to a type reached without a prefix, distinct from the Anim.Config
        // qualifier used on other lines. The resolved Type is the key, and it has its own string.
        typeMd5[typeof(Config)] = "93519cb8b2660e738146df22dfd3d773";
        // This key is a type named Type nested inside ConfItem, not System.Type. Qualifying it
        // with ConfItem keeps the using System directive from capturing the name.
        typeMd5[typeof(ConfItem.Type)] = "d41d8cd98f00b204e9800998ecf8427e";
        // An array of ConfItem.Type gets its own distinct value, while the element above shares
        // the recurring one. The usual element and array split applies to nested types too.
        typeMd5[typeof(ConfItem.Type[])] = "648dd18ae49b4e564d8cf3e244fc5e56";
        typeMd5[typeof(ConfItemAugiteFragment)] = "fa028ba7a3e7bce33539d2c043ef2ed6";
        typeMd5[typeof(ConfItemChangeCard)] = "3984e7d787bcfc25c5224bf315d35cac";
        typeMd5[typeof(ConfItemDungeon)] = "1f267ad298978052130a20e5ddb2bc9a";
        typeMd5[typeof(ConfItemDungeonGroup)] = "9163a67e2aaff0814c882f2c8bb6aeaf";
        typeMd5[typeof(ConfItemEXPMedicine)] = "8b7030aee9b59f180b750e6cba1c2fa1";
        typeMd5[typeof(ConfItemFeature)] = "6fbf3642478ce7ede5f692cb05568ab8";
        typeMd5[typeof(ConfItemFriendGift)] = "e5cb3911fd3f5404fcc38839d1249696";
        typeMd5[typeof(ConfItemGem)] = "1cbbe0ffc408448d9a6b3321d67ceb63";
        typeMd5[typeof(ConfItemGift)] = "db94b873da719e48a256a92385ce8328";
        typeMd5[typeof(ConfItemGift.BatchStopCondition)] = "59b1f34551e1c25fa4e8c1548e202e1c";
        typeMd5[typeof(ConfItemGift.BatchStopType)] = "d41d8cd98f00b204e9800998ecf8427e";
        // GiftContainedItem and its array are nested in ConfItemGift. The BatchStopType and
        // GiftType neighbours carry the recurring value, while BatchStopCondition has its own.
        typeMd5[typeof(ConfItemGift.GiftContainedItem)] = "835dfe37f9b23ba4301a22f7406f94f4";
        typeMd5[typeof(ConfItemGift.GiftContainedItem[])] = "6a4507df09b5fa4f7b83ad08e34cbba2";
        typeMd5[typeof(ConfItemGift.GiftType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfItemGiftGuaranteed)] = "e09dc7f96c46b28b7dd9e3568fb9c550";
        typeMd5[typeof(ConfItemHeroFragment)] = "76420f3edf29f152e1878b47e93156d9";
        typeMd5[typeof(ConfItemHomeLandSeed)] = "8da73fa2ba5f8383692cf5c741dd4dff";
        typeMd5[typeof(ConfItemHomeLandSeed.ConfPlantState)] = "bc59a323a0c3da0c74f9afacb1566b53";
        typeMd5[typeof(ConfItemHomeLandSeed.ConfPlantState[])] = "328e58e9efa109112ee9054131cb2929";
        typeMd5[typeof(ConfItemHomeLandSeed.ConfRandEventRate)] = "4819f410bc0fb939d609510670e8a160";
        typeMd5[typeof(ConfItemHomeLandSeed.ConfRandEventRate[])] = "f85cbeaffdb94dea82476ea5ca5e9dca";
        // ConfItemNormal is one of many ConfItem* classes, each registered alone and again as the
        // value of an ObjectDictionary<int, ...> entry in the block below. Both keys are needed
        // for an item table and its rows to be found.
        typeMd5[typeof(ConfItemNormal)] = "52d09aaf9cf42cb7b3e6ed2ea7b412e5";
        typeMd5[typeof(ConfItemPetExpMedicine)] = "b975ffd30bd7aa672114d90d5ed096d0";
        typeMd5[typeof(ConfItemPetFragment)] = "d1e2864f3c877a6bfe49b262ac48b817";
        typeMd5[typeof(ConfItemSuperWeapon)] = "834ba168e20b5b8c874a084eb52cebcc";
        // ConfItemSuperWeapon holds three nested info types, each with an array. A lookup for any
        // of them goes straight to its own line rather than through the outer class.
        typeMd5[typeof(ConfItemSuperWeapon.SuperWeaponGradeInfo)] = "bdc656ccdb30bf0d63d61c7f78e75a83";
        typeMd5[typeof(ConfItemSuperWeapon.SuperWeaponGradeInfo[])] = "85e79eb86622361b0a5c98696be84b3c";
        typeMd5[typeof(ConfItemSuperWeapon.SuperWeaponHeroInfo)] = "ddf43d14d6825a2d630f2dbfc72b8d21";
        typeMd5[typeof(ConfItemSuperWeapon.SuperWeaponHeroInfo[])] = "d138029c489d5700899acca85a571828";
        typeMd5[typeof(ConfItemSuperWeapon.SuperWeaponModelInfo)] = "c55fe0290291d0a76922d62d5e88dd02";
        typeMd5[typeof(ConfItemSuperWeapon.SuperWeaponModelInfo[])] = "4642f9b9480ef432506384583aae6c7f";
        typeMd5[typeof(ConfItemSuperWeaponConst)] = "67a81be2a81c0493ffa5f8a6eb1bf172";
        typeMd5[typeof(ConfItemSuperWeaponFragment)] = "07c48e373415f01b89ffbf7422f5a968";
        typeMd5[typeof(ConfItemVirtual)] = "a162e51d55d8302bcd4ff81ed07bc2b3";
        typeMd5[typeof(ConfItemWeddingRingExp)] = "bf237453fdbdd7706f75ab6c601b80d6";
        typeMd5[typeof(ConfKeyAndSecret)] = "97bbb32100fd668d1fbe2baf957bc44a";
        typeMd5[typeof(ConfKeyAndSecret[])] = "fff2f6f6fdad62c2a24805f84a832612";
        typeMd5[typeof(ConfLuckyBoardBonus)] = "d4faefe4f5978a96a0749f65e1e4a85a";
        typeMd5[typeof(ConfLuckyBoardEliteRankingList)] = "7da084d0406ccdcb5e5b8b2a03186d68";
        typeMd5[typeof(ConfLuckyBoardGridBonusChangeSituation)] = "ab2cca211f0e644446e78ad1253214fe";
        // ConfLuckyBoardGridChangeSituation is the top-level type, separate from the nested
        // GridChangeSituation inside ConfFortuneLuckyBoardGrid listed earlier. Each has its own
        // value and array handling.
        typeMd5[typeof(ConfLuckyBoardGridChangeSituation)] = "2e88e4495fa6206cb874ce2e63441ecc";
        typeMd5[typeof(ConfLuckyBoardNormalRankingList)] = "48da2a4194c8220ba2b7657ea5ea7ccc";
        typeMd5[typeof(ConfLuhanWhisper)] = "8aaf958b7a61181043ed16ad3dcc8f49";
        typeMd5[typeof(ConfLuhanWhisper[])] = "dc9ec5da0ce58ce45f5040a3c31d5845";
        typeMd5[typeof(ConfObtainWay)] = "011f5343c2947eee131dfcbd972deab6";
        typeMd5[typeof(ConfObtainWay.WayType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfOpenServerConst)] = "5128e62dcbb0c721f1a212c55c4524a9";
        typeMd5[typeof(ConfPathFind)] = "ea52974a93a35ebf5526749d9a1c982e";
        typeMd5[typeof(ConfPet)] = "949e8ded1f6e828bd4db37772206a6ec";
        typeMd5[typeof(ConfPetConst)] = "ce2ceb0bbcd9b07260ce47b5c13ef4cb";
        // ConfPetFeed is nested inside ConfPetConst. ConfPetConst has no ObjectDictionary entry in
        // this table, so a dictionary of ConfPetConst finds no key.
        typeMd5[typeof(ConfPetConst.ConfPetFeed)] = "bc23fdd8a2d382f94a55fe0b84e517b9";
        typeMd5[typeof(ConfPetGallery)] = "e4dcb593d9200442f438a27751314120";
        typeMd5[typeof(ConfPetLevelRule)] = "a0d134b362f3dba714ee7f6211d9fa26";
        typeMd5[typeof(ConfPetPanningAttrs)] = "dc2b8dbeeeae443017b66f2341cf5a95";
        typeMd5[typeof(ConfPetPanningAttrs.MaxValue)] = "eb9a5db9b09e03a2e3900a06dea635dc";
        typeMd5[typeof(ConfPetPanningAttrs.MaxValue[])] = "a745735332e81e797de83e5eaa92018d";
        typeMd5[typeof(ConfPetPanningCount)] = "c81a5688ba037cd2f79ea1a228f2d5e7";
        typeMd5[typeof(ConfPetPanningQuality)] = "4a515555119e373836667bc285e98801";
        // Only the nested Transition and its array are registered for ConfPetPanningTransition.
        // The outer class itself has no entry.
        typeMd5[typeof(ConfPetPanningTransition.Transition)] = "5794df692d3723894f77ffaf8bb5160c";
        typeMd5[typeof(ConfPetPanningTransition.Transition[])] = "1ca28cf05643234394120960f2bd9e23";
        typeMd5[typeof(ConfPetPanningValueRange)] = "0bda2dc62670bc0a1e392bd2942451fe";
        typeMd5[typeof(ConfPetStar)] = "6ae52b612abda7aac2327df748909025";
        typeMd5[typeof(ConfPetStar.ExtraGfx)] = "f61a1181a6e2086d25b174c6c5fd5f94";
        typeMd5[typeof(ConfPetStar.ExtraGfx[])] = "88610eb5a02c9720bcdaba8e8e0c3ac1";
        // ConfRankingList has an element entry but no array and no ObjectDictionary entry.
        // ConfRankingListItem, below it, is listed with its array instead.
        typeMd5[typeof(ConfRankingList)] = "6604f29774897079b9093280a0927235";
        typeMd5[typeof(ConfRankingListItem)] = "748be35c723b51309979c289b9b65d63";
        typeMd5[typeof(ConfRankingListItem[])] = "7805a331918cd52fd81a3c7a8d942e34";
        typeMd5[typeof(ConfRegulation)] = "116c39c38b08918953671a95c041ab4d";
        typeMd5[typeof(ConfRegulation.DetailItem)] = "5a1bd4a03a2ae2b6ac64acba35457ee8";
        typeMd5[typeof(ConfRegulation.DetailItem[])] = "6ae8e824175c923498b8984e13c7fefd";
        typeMd5[typeof(ConfRenderToUISet)] = "8c93ea77c6c6ee8b53aa7c69ff59beb6";
        typeMd5[typeof(ConfRoleCareer)] = "fac1551ff7065871b3d1660197af7b39";
        typeMd5[typeof(ConfRoleEventBroadcastMessage)] = "f818bf501e0a1bb05ca495ddee84b375";
        typeMd5[typeof(ConfSequence)] = "0975bddeccaf3648f8d169a5dc97345e";
        typeMd5[typeof(ConfSequence[])] = "632094373af44d16c3050ddd4830126e";
        typeMd5[typeof(ConfServerBattleBastion)] = "41a64b6042ec527c0f1cfdd1e396dac2";
        typeMd5[typeof(ConfServerBattleConst)] = "8fdf12a625c511f5c895d86e3d229797";
        typeMd5[typeof(ConfServerBattleMission)] = "23623412ee25b794d47241c7a8acadf8";
        typeMd5[typeof(ConfServerBattleRank)] = "fa3597b89d993771c4d5a9b8a1003350";
        typeMd5[typeof(ConfShareConst)] = "e9ac563cdb77cf1f9fd81cd8c2895296";
        typeMd5[typeof(ConfShareLuHanAnim)] = "9aab6b377928be18d86bb54ff3011844";
        typeMd5[typeof(ConfSharePlatformKey)] = "963b1c4e0a968a59df52546958e595da";
        typeMd5[typeof(ConfShareTask)] = "9b5974c4a92b670111cd0f7cd0e2055b";
        // ConfShopConst.ShopType and ConfSurpriseShopConst.ShopType further down are different
        // nested types. The array form is registered only for ConfShopConst.ShopType.
        typeMd5[typeof(ConfShopConst.ShopType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfShopConst.ShopType[])] = "a216e29a3946324e8f4d5155c21fa254";
        typeMd5[typeof(ConfShopFestivalItems)] = "fd171392d5aa4215aa77508fd9e853d3";
        typeMd5[typeof(ConfShopFortuneItems)] = "8dca769863d28156056357df00f10b44";
        typeMd5[typeof(ConfShopHideItems)] = "a911b562a908976e2e1b051b950ef73d";
        typeMd5[typeof(ConfShopItem.BuyLimitCondition)] = "53c192bd0ba7c73e9d490a69af826ff4";
        typeMd5[typeof(ConfShopItem.BuyLimitCondition[])] = "52f5ee37d2b6fb9c49413df8b2b1d9a9";
        typeMd5[typeof(ConfShopItem.GrowPrice)] = "61c88adba0cb8b99312dfedd9a97b4d5";
        typeMd5[typeof(ConfShopItem.GrowPrice[])] = "71082b41afd98ec5f3b47c54911fc46f";
        typeMd5[typeof(ConfShopItem.ShopBuyLimitConditionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfShopItem.ShopConditionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        // A name ending in Type does not predict the value. SubConditionType and
        // WeightConditionType have their own strings and array entries, unlike ShopConditionType
        // and ShopBuyLimitConditionType just above.
        typeMd5[typeof(ConfShopItem.SubConditionType)] = "64030b871dbd0dfa723f9dca0ed3882b";
        typeMd5[typeof(ConfShopItem.SubConditionType[])] = "8824aa461234ce4e9573a09d6815c487";
        typeMd5[typeof(ConfShopItem.WeightConditionType)] = "693db4915e40f904fdadc0a271948804";
        typeMd5[typeof(ConfShopItem.WeightConditionType[])] = "321c08dcc28d653c593c01ac2a18ec16";
        typeMd5[typeof(ConfStock)] = "49d37b90858383af51ad437d5273c8fc";
        typeMd5[typeof(ConfStockAchievement)] = "768b0a1e7581c943704ed24430959af7";
        typeMd5[typeof(ConfStockAchievement.ConditionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfStockConst)] = "301f899fe3b7d90eb4bc5dd7b14e47d1";
        typeMd5[typeof(ConfStockNews)] = "61020fbba887cb36d6e4161d4edd5609";
        typeMd5[typeof(ConfStockNews.NewsInfluence)] = "c6d197997603ac571822dea496569b91";
        typeMd5[typeof(ConfStockNews.NewsInfluence[])] = "4260cbaae967b8ceba411edd71cae79e";
        typeMd5[typeof(ConfStockNews.NewsType)] = "d41d8cd98f00b204e9800998ecf8427e";
        // The spelling ConfStockNewsControll must match the declared class exactly. typeof binds
        // by name at compile time, and its nested StockNewsCount and array are keyed through it.
        typeMd5[typeof(ConfStockNewsControll)] = "c8405834cf0b51390a92741b769dd7b2";
        typeMd5[typeof(ConfStockNewsControll.StockNewsCount)] = "a5dcaf176a9272da5485a5c727ef982b";
        typeMd5[typeof(ConfStockNewsControll.StockNewsCount[])] = "4d61ba4db39afeecc4dc31458a8b6fa2";
        typeMd5[typeof(ConfStockType)] = "df9ea47ea4f5294aad78c5e7a7956a53";
        // ConfSubscription and the SubscriptionType registered later are separate keys with
        // different values. An enum-like field of the latter never matches the configuration
        // class.
        typeMd5[typeof(ConfSubscription)] = "323f27ce927aa18298f0e4fb16a86bdc";
        typeMd5[typeof(ConfSuperWeaponGrade)] = "7eea3a58cff0dc3e265cad3bc9a2a7f3";
        typeMd5[typeof(ConfSuperWeaponTransformCost)] = "c0421d83cda167de37847b4da239edf8";
        typeMd5[typeof(ConfSurpriseShopConst)] = "f2c087a0816eabf57b315523d9c280bd";
        typeMd5[typeof(ConfSurpriseShopConst.ShopGroup)] = "27d17b1417e9997d312013c8f0100701";
        typeMd5[typeof(ConfSurpriseShopConst.ShopGroup[])] = "f456626835d4c65091747c04fe737a66";
        typeMd5[typeof(ConfSurpriseShopConst.ShopType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfSurpriseShopGiftItem)] = "10e196661a020abf46411207451e1e9c";
        typeMd5[typeof(ConfSurpriseShopGiftItem.ShopShowConditionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfSurpriseShopGiftItem.ShowCondition)] = "b800eb33b28cde1b5d874b100eb25125";
        typeMd5[typeof(ConfSurpriseShopGiftItem.ShowCondition[])] = "dc22d33c0fabcfc68cb10466d6d415e9";
        typeMd5[typeof(ConfTeamRandomDungeon)] = "c4a3e97792daeab8738a990b55e1305b";
        typeMd5[typeof(ConfTeamRandomDungeonConst)] = "03a4b4d137635e6bcb9dcc4722c4cab5";
        typeMd5[typeof(ConfTeamRandomDungeonMission)] = "dd2eca11a713df235f96cbf7efe6dc0e";
        typeMd5[typeof(ConfTencentVIPGift)] = "d1b1c587164b244b1b88259d3f44ddd4";
        typeMd5[typeof(ConfTencentVIPGiftConst)] = "13c9b485782f8ab224280d82f21607ab";
        typeMd5[typeof(ConfTimeLimitedGuildingCharge)] = "2c975ecf151ae6df4f60dfa05cff4407";
        // ConfTitle has a dictionary entry further down, while the TitleShowType used alongside it
        // carries the recurring value. A lookup for each goes to its own line.
        typeMd5[typeof(ConfTitle)] = "a1ee19f6f0767797a542261011326b60";
        typeMd5[typeof(ConfTopArenaConst)] = "5d4a29fe1fe9450d46c9a58c4255f7a4";
        typeMd5[typeof(ConfTopArenaMilitaryRank)] = "4a4e04d9a48c8c007904ea2705b7461d";
        typeMd5[typeof(ConfTopArenaRankingReward)] = "7602e8edd450f3c45a56c088acd0d99b";
        typeMd5[typeof(ConfTopTournamentConst)] = "f38fdf9188f8f9ddb6ba4e44eb999803";
        typeMd5[typeof(ConfTopTournamentEligibility)] = "f490559bfe0ab7d1e0290c40da8e572a";
        typeMd5[typeof(ConfTopTournamentEligibility[])] = "eb471932fbf95d89ebbbdcc3224564f5";
        typeMd5[typeof(ConfTopTournamentPoint)] = "e5d175b1041c0e97c201941abaa7ad6e";
        typeMd5[typeof(ConfTopTournamentPoint[])] = "5c0b4f2b699ce8b62636be079f21ff0f";
        typeMd5[typeof(ConfTopTournamentZone)] = "c236703df40d75ef333e20a7ce157f21";
        typeMd5[typeof(ConfTournamentRankingAward)] = "92927c8fb94f2fdaf5969a6792066a4d";
        typeMd5[typeof(ConfTournamentRankingAward[])] = "960dfb66f147e71183dbd3597f69fc9f";
        typeMd5[typeof(ConfTournamentSeason)] = "86f498d315f1002453ef586c2e58f5f2";
        typeMd5[typeof(ConfTripleDungeon)] = "9ff2a72dee46517f5897703faf6be844";
        typeMd5[typeof(ConfTripleDungeon.Difficulty)] = "d41d8cd98f00b204e9800998ecf8427e";
        // ConfTripleDungeon has element and array entries but no ObjectDictionary entry. The
        // dictionary registered later belongs to the different type ConfFortuneTripleDungeon.
        typeMd5[typeof(ConfTripleDungeon[])] = "56d176a2e5470838d4d5c96482542a1a";
        typeMd5[typeof(ConfVIP)] = "267ebe9e91bb665cfc30a590ee2c5be5";
        // Among ConfVIP's nested types only Privilege has an array form. An array of DailyGift,
        // FreeGift, LevelGift or WeeklyGift would find no key.
        typeMd5[typeof(ConfVIP.DailyGift)] = "92137366696205ab7ecfa3132a2ce1fa";
        typeMd5[typeof(ConfVIP.FreeGift)] = "352b9c12dcaff1145c2a3aa6cef63beb";
        typeMd5[typeof(ConfVIP.LevelGift)] = "c22532398c8dc7596140cf988ef4fc4f";
        typeMd5[typeof(ConfVIP.Privilege)] = "6a24cddbc65628566dd37d5456ecc4ea";
        typeMd5[typeof(ConfVIP.Privilege[])] = "5d016f1086d65b890ee44ecc0321e80b";
        typeMd5[typeof(ConfVIP.PrivilegeType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ConfVIP.WeeklyGift)] = "abde074994383058d135d23203145c68";
        typeMd5[typeof(ConfVIPConst)] = "ca37c9b722039e6c518359397f039dec";
        typeMd5[typeof(ConfVIPInheritConst)] = "c4ce95d4709b7ac06af84c6a5b04a928";
        // ActivityBindEffectTime and its array are nested in ConfVIPInheritConst. The neighbouring
        // ConfVIPInherit* award classes are top-level, each with its own dictionary entry.
        typeMd5[typeof(ConfVIPInheritConst.ActivityBindEffectTime)] = "338d3bd1b32d0818e69019dfcaa25142";
        typeMd5[typeof(ConfVIPInheritConst.ActivityBindEffectTime[])] = "f4da0f7079abe20fe1487a68db0e4e3d";
        typeMd5[typeof(ConfVIPInheritDirectlyAward)] = "e6279bcf88e0096b1f654b2521579783";
        typeMd5[typeof(ConfVIPInheritLevelAward)] = "a142dc50f511e371d6d1046ca3c0469f";
        typeMd5[typeof(ConfWearablesGrading)] = "40a9a48da4d58f408e458ca20612ba3a";
        typeMd5[typeof(ConfWeddingConst)] = "ce143ded208bd999ff1bccc8badf2961";
        // ConfWeddingCeremony is nested inside ConfWeddingConst, and its array is keyed
        // separately. The other wedding types in this run are top-level, and most are listed with
        // their arrays.
        typeMd5[typeof(ConfWeddingConst.ConfWeddingCeremony)] = "0dfe029f4f048693ddf1d77960f934d2";
        typeMd5[typeof(ConfWeddingConst.ConfWeddingCeremony[])] = "f4764b4f4bc862f90f2e7dbe72f21808";
        typeMd5[typeof(ConfWeddingDrawBonus)] = "140efbf318a8acfda9e9119f7962d19b";
        typeMd5[typeof(ConfWeddingDrawBonus[])] = "b9ee73837f3b6bbc7d4e73964dc951a5";
        typeMd5[typeof(ConfWeddingGift)] = "1ae6c1ee608fc29a36e9bd07075f945c";
        typeMd5[typeof(ConfWeddingGift[])] = "297edd68df4db44d92fdcf6aca0df6ae";
        typeMd5[typeof(ConfWeddingHostBonus)] = "cb18b12ee592ac1775ac7b1f50ff09e1";
        typeMd5[typeof(ConfWeddingHostBonus[])] = "66cbe5d0743c3b4ce1564f5204196dea";
        typeMd5[typeof(ConfWeddingMainUIAnim)] = "a697578d476f720be0a3ba2c7ea1e1b3";
        typeMd5[typeof(ConfWeddingRingLevel)] = "3841f4c830e089395f785d7e18d9eb7c";
        typeMd5[typeof(ConfWeddingRingLevel[])] = "0a395ba89d506504d0233e75423f7a9e";
        typeMd5[typeof(ConfWeddingRingResonance)] = "986db6be976570bdcedbd842f900955c";
        typeMd5[typeof(ConfWeddingRingResonance[])] = "c7bffc6860d69f91da8269b6efe7504e";
        typeMd5[typeof(ConfWeddingScene)] = "8ff40f6669369567d9f87467f56a0d31";
        typeMd5[typeof(ConfWeddingSceneConst)] = "666b7bb441f63dd4e48bd8f88312a45f";
        typeMd5[typeof(ConfWeddingViewSet)] = "b89d45ee9ed135e185e82fcb995842ff";
        // ConfWindow appears both here and as the value of ObjectDictionary<WindowID, ConfWindow>.
        // The two lookups return different strings.
        typeMd5[typeof(ConfWindow)] = "844f01a88421d91ed80b4fefc33da87d";
        typeMd5[typeof(ConfWishingBottleLottery)] = "8a9855f8cff84a680ea1d0d6ff4a5f35";
        typeMd5[typeof(ConfWishingBottleLottery.UnlockCondition)] = "4f36f2789a39ab0f2839e0c1cd376cb3";
        typeMd5[typeof(ConfWishingBottleLotteryItem)] = "9535f1d373ee93c239fd99ed546bdbd3";
        // LotteryAward is nested inside ConfWishingBottleLotteryItem, not
        // ConfWishingBottleLottery. Moving it between those outer classes would change its Type
        // and this key.
        typeMd5[typeof(ConfWishingBottleLotteryItem.LotteryAward)] = "68f48371769437fac69730330667586e";
        typeMd5[typeof(ConfWishingBottleLotteryItem.LotteryAward[])] = "be27b461bc21e9eed39414f555ebf4df";
        typeMd5[typeof(ConfWishingItem)] = "afe4f80dc633e34acb1792177d67e7cd";
        typeMd5[typeof(ConfWishingItem.UnlockCondition)] = "02aa8551ab8f5bf2e4910442d64c5b5a";
        typeMd5[typeof(ConfWishingItem.UnlockCondition[])] = "029c34ada7439333cf502d1b5d57dc08";
        typeMd5[typeof(ConfWorldBossConst)] = "f53d17a0ae663f23935b0d90fdead5da";
        typeMd5[typeof(ConfWorldBossDamageReward)] = "19b98e1a9ac846de668c83d38d453d65";
        typeMd5[typeof(ConfWorldBossLevelReward)] = "be72f89a88c932b08a05d9b5243f6912";
        typeMd5[typeof(ConfWorldBossRankingReward)] = "59eea95fe779c794821308639f18967b";
        typeMd5[typeof(ConfWorshipConst)] = "905050021905334b4782b1098aaae629";
        typeMd5[typeof(ConfWorshipReward)] = "5cc070e794c32509a0ce168e0cedee0f";
        // CoupleType carries the recurring value. It is also the key type of the first
        // ObjectDictionary entry below, a separate Type with its own string.
        typeMd5[typeof(CoupleType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(DailyPlayType)] = "d41d8cd98f00b204e9800998ecf8427e";
        // DailyPlayType[] has a distinct value while DailyPlayType shares the recurring one. The
        // same pattern holds for ModuleName, RankingType and SerializableTimeSpan further on.
        typeMd5[typeof(DailyPlayType[])] = "9c2f63d8efcb6a730233244844fc9560";
        typeMd5[typeof(DataSource)] = "6fa5c8e54d76f9e93910d86c45187996";
        typeMd5[typeof(DataSource[])] = "ae9172901a4264d994877b8250dc9f62";
        // System.DateTime, available through the using System directive. It carries the recurring
        // value, and no DateTime[] entry is registered.
        typeMd5[typeof(DateTime)] = "d41d8cd98f00b204e9800998ecf8427e";
        // System.Double, placed among the D names by its runtime name. No double[] entry exists,
        // so a lookup for typeof(double[]) throws on the indexer.
        typeMd5[typeof(double)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(DungeonPlayType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(EGoodsType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(EOneTimeRewardShowType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(EServerBattleMissionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(FakeActivityType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(FestivalHappyTabType)] = "d41d8cd98f00b204e9800998ecf8427e";
        // FFVector3 and Anim.Config.Vector3 near the end are distinct types with different values.
        // A vector field is matched only under the exact type it was declared with.
        typeMd5[typeof(FFVector3)] = "83e1dfd8d89932ca1c5743fe6b7e799f";
        // FortuneQuestionAnswer, FortuneQuestionClass and FortuneQuestionScore are each listed
        // with an array. FortuneQuestionType carries the recurring value with no array.
        typeMd5[typeof(FortuneQuestionAnswer)] = "8206312e92b7f9e73ecf1e843afddc8b";
        typeMd5[typeof(FortuneQuestionAnswer[])] = "4e162f2d4a31cf0317cdce3f2bb32e13";
        typeMd5[typeof(FortuneQuestionClass)] = "8114d2c30186b1af1f18abc37ae7818d";
        typeMd5[typeof(FortuneQuestionClass[])] = "0e340dc5d1507ee1b7ec0da221a0f242";
        typeMd5[typeof(FortuneQuestionScore)] = "5941c5c53f857eaa4bf3fc85487c81d9";
        typeMd5[typeof(FortuneQuestionScore[])] = "13c19b4379ebda1100688b78d3c38ef5";
        typeMd5[typeof(FortuneQuestionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        // FurnaceCapability carries the recurring value, while ConfFurnaceCapability earlier has a
        // distinct one. Similar names do not share entries.
        typeMd5[typeof(FurnaceCapability)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(FurnaceLuaItemType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(GalleryType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(GalleryUnlockConditionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(Gender)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(GiftCodeType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(HeroElement)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(HeroPotentialSlotUnlockConditionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(HomeLandBuildingType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(HomeLandFarmEventResultType)] = "d41d8cd98f00b204e9800998ecf8427e";
        // System.Int32 sits after the HomeLand names and before long, which is System.Int64. Both
        // carry the recurring value. int[] has its own string, but there is no long[] entry, so
        // typeof(long[]) finds nothing.
        typeMd5[typeof(int)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(int[])] = "0d0309407a965a98c588c82157b91bb6";
        typeMd5[typeof(long)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(Line)] = "64a0907ce4291c7c2fccf26ea452d208";
        // The only List<> key in the table. typeof of a closed generic matches exactly
        // List<ConfBonus>, so List<int> or any other List instantiation is absent, and ConfBonus[]
        // above stays a separate key.
        typeMd5[typeof(List<ConfBonus>)] = "8d451376762fe526036b8b66fa39dc34";
        typeMd5[typeof(LuckyBoardGridBonusChangeType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(LuckyBoardGridChangeType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(LuckyBoardRefreshType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(LuHanActivityType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ModuleName)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ModuleName[])] = "5ff3ffeb671c42a7aad4118e1c3f6450";
        // From here each closed ObjectDictionary<K, V> is its own key. The runtime creates a
        // distinct Type for each pair of type arguments, so no two instantiations share an entry,
        // and the open ObjectDictionary<,> is not registered. This first one is keyed by
        // CoupleType rather than int.
        typeMd5[typeof(ObjectDictionary<CoupleType, ConfWeddingMainUIAnim>)] = "2b607d41a849d9c1e007277b0be1b8c1";
        // The type argument is written with its Anim.Config qualifier. The key is
        // ObjectDictionary<int, Anim.Config.AnimOverrideConfig>, whose value differs from that of
        // Anim.Config.AnimOverrideConfig near the top.
        typeMd5[typeof(ObjectDictionary<int, Anim.Config.AnimOverrideConfig>)] = "d144fe22d24334efc25632b3999e94e3";
        typeMd5[typeof(ObjectDictionary<int, ConfActivity>)] = "986cf5736cf1e9a2610003f8a475529e";
        typeMd5[typeof(ObjectDictionary<int, ConfAppStoreAudit>)] = "1d68857e09ad218ec5bef7ef985c630c";
        typeMd5[typeof(ObjectDictionary<int, ConfAugite>)] = "7bb6401f497c5985055670975f839080";
        typeMd5[typeof(ObjectDictionary<int, ConfAugiteStar>)] = "48eb840af5c7fe1d655d1c744637d14a";
        typeMd5[typeof(ObjectDictionary<int, ConfAugiteTrial>)] = "6f84cec4a88e4340891d00ad35473601";
        typeMd5[typeof(ObjectDictionary<int, ConfBagShow>)] = "c87f2d53a26808c5b32ff2ba9b9a2144";
        typeMd5[typeof(ObjectDictionary<int, ConfChangeCardElement>)] = "ba6a6f08452dbdf6c8f9bd83c57e4966";
        typeMd5[typeof(ObjectDictionary<int, ConfChannelDirectlyRebate>)] = "a971e2deb6995e96ce0631dcbd5e81a4";
        typeMd5[typeof(ObjectDictionary<int, ConfChannelLevelRebate>)] = "54d57c54d18a469fbfe26676da81f99f";
        typeMd5[typeof(ObjectDictionary<int, ConfChannelRechargeRebate>)] = "3cfb70984dbb917ed62ee3c3df6cb25b";
        typeMd5[typeof(ObjectDictionary<int, ConfChargeCommodity>)] = "7d1a4759dbdb1c1748b7b12419a45391";
        typeMd5[typeof(ObjectDictionary<int, ConfChargeMonthlyRankingAward>)] = "d6f32ce413b921c1f777e295ae13c56d";
        typeMd5[typeof(ObjectDictionary<int, ConfChargeWeeklyRankingAward>)] = "50887c1c5641ab34eeaa17a0d0d698da";
        typeMd5[typeof(ObjectDictionary<int, ConfDrawHeroEliteRankingList>)] = "185156e785d785ca702d14f9ba2737fe";
        typeMd5[typeof(ObjectDictionary<int, ConfDrawHeroNormalRankingList>)] = "e75c8e70a073037be3c4c9c7cba52de0";
        typeMd5[typeof(ObjectDictionary<int, ConfEnemyInvasion>)] = "548e0255c6fb27dd15aa4e36e112086b";
        typeMd5[typeof(ObjectDictionary<int, ConfFactionReinforceSalary>)] = "c6dddb54888fa002ce4f5455cf13a37b";
        typeMd5[typeof(ObjectDictionary<int, ConfFakeActivity>)] = "ad32c5edd7daec5bfbfe83d94c624740";
        typeMd5[typeof(ObjectDictionary<int, Anim.Config.ConfFakeBarrage>)] = "29874c4af18b618a61d9d8dd98f484db";
        typeMd5[typeof(ObjectDictionary<int, ConfFightPowerMonthlyRankingAward>)] = "45633ddef955edb13637fc3e4f8749d1";
        typeMd5[typeof(ObjectDictionary<int, ConfFightPowerWeeklyRankingAward>)] = "bb737da7cf4f57dfca7207afd7bb656a";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneBackShopConst>)] = "8588811a553ef4b759f4d8fa59210d40";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneBackShopItem>)] = "27b72f8eafb7e1c820bd25a537088905";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneCatWave>)] = "e25324ff7117bb872bbf4e03c2db297a";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneContinuousRechargeAward>)] = "44e255291e52f4f1498a9b491196c2da";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneCumulativeCharge>)] = "1342dd547c878bfaca2801c27d082c94";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneDailyTarget>)] = "07469dc8b03b3a9c1a2d17b13ded3c04";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneDiscountShop>)] = "a1d01803f72846975f4f5e615a45fc3a";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneDoubleAward>)] = "317e7d722934ab46d9dbfff8295f78f2";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneDrawHeroAward>)] = "31aaffbc97b02aa93de9336673ddfb8c";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneDrawHeroConst>)] = "7c11490d281cfbaeead2ba4fa59aebe2";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneDrawHeroWordExp>)] = "ab3f36100b89cbe1afe27fcb1e5a950d";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneFeature>)] = "fe6ed2b99d1834ac4a7e0f90080832b8";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneFestival>)] = "ded2da5901b404d226d5f4e122264138";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneFestivalHappyBox>)] = "79ebd3e7309e8d52d8afb86845e31b00";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneFestivalHappyConst>)] = "e5baf2e4435fd7d28364d3fb27c754ee";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneFestivalHappyRecord>)] = "42a982601ef9a6231ca7a98061e17509";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneFestivalHappyTable>)] = "b3d72ba779e7a23e7bf633507c60fed9";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneFestivalTask>)] = "b5b24c02470c10bdf05b27f17b16db2d";
        // ObjectDictionary<int, ConfFortuneFestivalTaskInfo> and ObjectDictionary<int,
        // ConfFortuneFestivalTask> on the line above are different instantiations. Each table type
        // maps to its own string regardless of how similar the value types are.
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneFestivalTaskInfo>)] = "4c83196b4f40eb0a24ac06b53ee101dc";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneGroupBuying>)] = "ed4e017e76114091575a02c75ecbd35d";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneGroupBuyingItem>)] = "897d21c24cdd6afa641a83c1e6de25da";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneGroupBuyingScoreAward>)] = "0c7f624cd44fa0a1e04e6d08c3ca0b9f";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneGrowFundAward>)] = "1db938cd5e68827e9db373c7515778fa";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneGrowFundConst>)] = "7529de4335dedd8173bf8ad6b44dc9e1";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneGrowFundFakeData>)] = "ed017749f9072f036f01b938f81cb427";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneGrowFundServerAward>)] = "f4f1346922fb908b48233258789c26b9";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneJoyCardDeck>)] = "be3abd2056c7e3fdd5bc284bb1d7b189";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneJoyCardFlopCost>)] = "6b0dae4f86e982a5892c1d3bf279d1f4";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneJoyCardFlopSequence>)] = "f519b151003b44bd06e89dee409b7fd6";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneJoyCardHardRankingAward>)] = "2316a629fea8c8cc2c5318dbfed1657c";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneJoyCardNormalRankingAward>)] = "d109a867235ba9f5063c942ae93e073d";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneJoyCardPointAward>)] = "960baf0ee3bfb7526a89c259d8c28c90";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneJoyCardPreviewAward>)] = "dd4f50886df7c6bacbac478dbc96f652";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneJoyCardShuffleAnim>)] = "8ad1078ac38a363c8abe4ff8d7caffb7";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneJoyCardShuffleControlPoint>)] = "690dbcbddb989aee2957f1f83c716b05";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneLuckyBoardDiceAmountCost>)] = "353e11a0d66846458f4de83e60b68edb";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneLuckyBoardFunction>)] = "f73cb385b3a35a1fd508caf87c1d0430";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneLuckyBoardGrid>)] = "9ce932a3dc175d114ef67f36dd1608d7";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneLuckyBoardLapReward>)] = "42fd733d9551618689e2521decf2cc0f";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneLuHanFlower>)] = "159fd79e183a41cb36cb0aa574193879";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneLuHanFlowerAward>)] = "2b6a6c5f81a31a7cdd894743fd2dac6b";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneLuHanFlowerRankingAward>)] = "debb11caa56453d9c4c20f6bfbc2a7b9";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneLuHanFlowerTalk>)] = "a61c783cb2ec9216b634e818af5549c3";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneLuxurySignIn>)] = "1f8cbd34121bc47e1a7086e01435483f";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneMondayHome>)] = "0e5157f013edf6142c6e7e1e5001a9ed";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneMonthlySignIn>)] = "11f67ba3af1995f624b509791a46ff2f";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneOnlineAward>)] = "b514e10c1ec65cc1c0780350c3e683e8";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneOnlineAwardConst>)] = "42e00fcf85e3868109c0dee21d8e0a97";
        typeMd5[typeof(ObjectDictionary<int, ConfFortunePromotionBox>)] = "eb4486caf07891483cceea0cb111e85e";
        typeMd5[typeof(ObjectDictionary<int, ConfFortunePromotionTask>)] = "8afbf13e32af89e30e2f429674591a36";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneQuestion>)] = "a0cb68def2f6eed343372038153e6349";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneQuestionBonus>)] = "f27061feab834b0c48eb9879cb1ff564";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneQuestionConst>)] = "a3059f93e4510655deaa7e7a5d329a09";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneRankingListAward>)] = "5a9b1519eff4acfb27f3e0582a75edf3";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneRebateDurative>)] = "cf130ccf748a5258d10680a93dec50b3";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneSecondLoginAward>)] = "d3eaec2af9be1cb14c15e638e64664f3";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneServerOpenBox>)] = "fe6a22b267ac51182d5e4c233fe820fd";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneServerOpenRecord>)] = "2479603704b89c642fc5402f20d46972";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneServerOpenTable>)] = "936c3986fb7d92dbf60c43e3ab7e5e0c";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneShare>)] = "fa8f2e711beefdae9b3179e3a70c6ae6";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneSignInAward>)] = "21c794e42690c7ffcd5efd6984c649e3";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneSingleChargeReturn>)] = "b53dfd0e8a0e04c004e0d26e617a2368";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneSpiritTake>)] = "2e997fb9be21445bce3461435d63d7c7";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneTripleDungeon>)] = "825fb8d0b91fee0c0c222c7f3ce09937";
        typeMd5[typeof(ObjectDictionary<int, ConfFortuneWorldBoss>)] = "092a5f895b1986a4a2c38229ef25d95c";
        typeMd5[typeof(ObjectDictionary<int, ConfFriendPhotoAnimation>)] = "02231dfa89f84027307c318de88cbc68";
        typeMd5[typeof(ObjectDictionary<int, ConfFurnaceCapability>)] = "bf3a48fd61fbc318ae3eca2aef5bf631";
        typeMd5[typeof(ObjectDictionary<int, ConfFurnaceLuaItem>)] = "86fdfa31a11b93bb0bc22b2612605e53";
        typeMd5[typeof(ObjectDictionary<int, ConfFurnaceSuperweaponRebornCost>)] = "9c5b8e92f2542c4fdb44610126bcccfa";
        typeMd5[typeof(ObjectDictionary<int, ConfGallery>)] = "2a951cec6a5005bf2f72af119647bea8";
        typeMd5[typeof(ObjectDictionary<int, ConfGalleryItem>)] = "0fe6671b9adb46d036fe28930bfa32d8";
        typeMd5[typeof(ObjectDictionary<int, ConfGiftCode>)] = "faf4560ad8ca597a06bbed031d11ccf6";
        // Worked lookup: for a dictionary whose GetType() is ObjectDictionary<int, ConfHero>,
        // typeMd5[thatType] returns this line's string. ConfHero alone returns its earlier entry,
        // and ConfHero.SuperWeaponSkill[] returns yet another, so each level of a nested structure
        // needs its own key.
        typeMd5[typeof(ObjectDictionary<int, ConfHero>)] = "3c11d26def3db490612367b3d415d3ac";
        typeMd5[typeof(ObjectDictionary<int, ConfHeroPotentialAttributeLib>)] = "a9307ceca01e60d1881f682ce25ddd76";
        typeMd5[typeof(ObjectDictionary<int, ConfHeroPotentialLotteryProbability>)] = "005e3480641b2eabdd5657da0f820420";
        typeMd5[typeof(ObjectDictionary<int, ConfHeroPotentialUnlock>)] = "208467a0ac96000e20b51ae27e9d5d96";
        typeMd5[typeof(ObjectDictionary<int, ConfHeroRelation>)] = "93ad14f0767ce9e97cb45e8d965eca42";
        typeMd5[typeof(ObjectDictionary<int, ConfHomeLandBlackShopBuilding>)] = "5b9f1f5c43c5a53f340639fd8348e139";
        typeMd5[typeof(ObjectDictionary<int, ConfHomeLandBoss>)] = "1a0db6b6763093f1eac6773f452309c8";
        typeMd5[typeof(ObjectDictionary<int, ConfHomeLandDecorationCenterBuilding>)] = "7737105dadae3aad699af707a012b269";
        typeMd5[typeof(ObjectDictionary<int, ConfHomeLandDecorationItem>)] = "4a10f0b7a093881fd01883fbbafc3219";
        typeMd5[typeof(ObjectDictionary<int, ConfHomeLandDecorationPaper>)] = "ede700e2e9b5e658666282357de55f03";
        typeMd5[typeof(ObjectDictionary<int, ConfHomeLandDecorationValue>)] = "648a9419d079dfb4ae4db3a64c287b43";
        typeMd5[typeof(ObjectDictionary<int, ConfHomeLandFarmRandEvent>)] = "4c7669fb13dbbf0e2ed8bdf6aa266022";
        typeMd5[typeof(ObjectDictionary<int, ConfHomeLandHeroTrainingBuilding>)] = "4994b1e0964692d594715f61042e1f13";
        typeMd5[typeof(ObjectDictionary<int, ConfHomeLandMainBuilding>)] = "32c533d63a1b18dd50b67de71a09c143";
        typeMd5[typeof(ObjectDictionary<int, ConfHomeLandPetTrainingBuilding>)] = "067298eaa494a158d1dd20d9b0a1322c";
        typeMd5[typeof(ObjectDictionary<int, ConfHomeLandWishingBottleBuilding>)] = "dcbe31ae6ac43e0aa083b8020ad7263d";
        typeMd5[typeof(ObjectDictionary<int, ConfItemAugiteFragment>)] = "61e587ef54145e9c792a5df20387c95c";
        typeMd5[typeof(ObjectDictionary<int, ConfItemChangeCard>)] = "891be177d8ba4663ee55e25813a782ca";
        typeMd5[typeof(ObjectDictionary<int, ConfItemDungeon>)] = "ad3c1b950063467276333accc02a06ad";
        typeMd5[typeof(ObjectDictionary<int, ConfItemDungeonGroup>)] = "608937e2db6a2875fe07bda5e957e67c";
        typeMd5[typeof(ObjectDictionary<int, ConfItemEXPMedicine>)] = "ffa4f07d98ddb11f4f28dd5ff076f1c1";
        typeMd5[typeof(ObjectDictionary<int, ConfItemFeature>)] = "3c7697dd1ef0b746b21cbe21152aaa69";
        typeMd5[typeof(ObjectDictionary<int, ConfItemFriendGift>)] = "7a93a4469fe8e8fdb1d9294d7a62a334";
        typeMd5[typeof(ObjectDictionary<int, ConfItemGem>)] = "1b68a91fcdabcebec2429590ef6b3766";
        // Matched only when the dictionary's value type is exactly ConfItemGift. A dictionary of
        // ConfItemGiftGuaranteed uses the next line even though the names share a prefix.
        typeMd5[typeof(ObjectDictionary<int, ConfItemGift>)] = "01e38a08a0580ec5029c8ce29beb9f54";
        typeMd5[typeof(ObjectDictionary<int, ConfItemGiftGuaranteed>)] = "38002e309cda23d0453e6acd4dbfe9f6";
        typeMd5[typeof(ObjectDictionary<int, ConfItemHeroFragment>)] = "9db14b680858f194a5674c7c1e3efcde";
        typeMd5[typeof(ObjectDictionary<int, ConfItemHomeLandSeed>)] = "a894b94b3bf5b594774a1ee6b72265b8";
        typeMd5[typeof(ObjectDictionary<int, ConfItemNormal>)] = "fe7c280fcda5d7250f47ab684f87f119";
        typeMd5[typeof(ObjectDictionary<int, ConfItemPetExpMedicine>)] = "319a37d823f72aea24ff34586c923a0b";
        typeMd5[typeof(ObjectDictionary<int, ConfItemPetFragment>)] = "70978cb5672df2b4055ca2fb5c19ff35";
        typeMd5[typeof(ObjectDictionary<int, ConfItemSuperWeapon>)] = "f4e044b08a04854a7f3ba3a357e0a1db";
        typeMd5[typeof(ObjectDictionary<int, ConfItemSuperWeaponFragment>)] = "563dd21e38791e197407120f3af6da64";
        typeMd5[typeof(ObjectDictionary<int, ConfItemVirtual>)] = "ca85fe98b83c1a32b734ebd668c642aa";
        typeMd5[typeof(ObjectDictionary<int, ConfItemWeddingRingExp>)] = "d77338c486e377a9caccc1103b1ab105";
        typeMd5[typeof(ObjectDictionary<int, ConfLuckyBoardEliteRankingList>)] = "d7071cd20ffc42ea89841bfecf006dae";
        typeMd5[typeof(ObjectDictionary<int, ConfLuckyBoardGridBonusChangeSituation>)] = "b1352f96c7099ed79407988b9b6d2938";
        typeMd5[typeof(ObjectDictionary<int, ConfLuckyBoardGridChangeSituation>)] = "4f4d66bc8e65f5b815bc79f34193984f";
        typeMd5[typeof(ObjectDictionary<int, ConfLuckyBoardNormalRankingList>)] = "238cf31596632ca287556336e92a3273";
        typeMd5[typeof(ObjectDictionary<int, ConfObtainWay>)] = "33271b083a4b7e4fa1c82f4e1b1f6978";
        // Not every registered Conf type has a dictionary entry. ConfPetConst and
        // ConfPetStar.ExtraGfx appear above only as plain types, while ConfPet and ConfPetStar
        // have both forms.
        typeMd5[typeof(ObjectDictionary<int, ConfPet>)] = "83f8579349c6fb7c422f115df1556d5a";
        typeMd5[typeof(ObjectDictionary<int, ConfPetGallery>)] = "1139259d766393e6542fb8a5242e0461";
        typeMd5[typeof(ObjectDictionary<int, ConfPetLevelRule>)] = "7dcebf86ff833935ce5c4c512ef408ce";
        typeMd5[typeof(ObjectDictionary<int, ConfPetPanningAttrs>)] = "ff5152dab88c37726c5a62359aaa6910";
        typeMd5[typeof(ObjectDictionary<int, ConfPetPanningCount>)] = "70b5d53811d8b3fadaeb9ca0a73870a3";
        typeMd5[typeof(ObjectDictionary<int, ConfPetPanningQuality>)] = "6f87bb57c9d7c06fb2d5686c24491d04";
        typeMd5[typeof(ObjectDictionary<int, ConfPetPanningValueRange>)] = "498e248357e6d11ee524aeb6e51274fe";
        typeMd5[typeof(ObjectDictionary<int, ConfPetStar>)] = "18027a67919337d6d5ec686ed81255fd";
        typeMd5[typeof(ObjectDictionary<int, ConfRoleCareer>)] = "bafa08c17479f26e5678faa06aefe090";
        typeMd5[typeof(ObjectDictionary<int, ConfRoleEventBroadcastMessage>)] = "b1094412bd0c255c452b3df4cfc4732e";
        typeMd5[typeof(ObjectDictionary<int, ConfServerBattleBastion>)] = "961b7248067c5331f38f16d27dd30947";
        typeMd5[typeof(ObjectDictionary<int, ConfServerBattleMission>)] = "f5ed4319d3bdc5a8ce279886687f31e9";
        typeMd5[typeof(ObjectDictionary<int, ConfServerBattleRank>)] = "aad4551e8e48cc22f85ee556b79ee212";
        typeMd5[typeof(ObjectDictionary<int, ConfShareLuHanAnim>)] = "0e6917002bba8b72b1b724be2ea5342d";
        typeMd5[typeof(ObjectDictionary<int, ConfSharePlatformKey>)] = "ecfe9b347d27dc6f948adf329aecc697";
        typeMd5[typeof(ObjectDictionary<int, ConfShareTask>)] = "81b6b4aa85e689ce60b183c3aa3cbcad";
        typeMd5[typeof(ObjectDictionary<int, ConfShopFestivalItems>)] = "c48bb9c7756bae2d04df8f99cb42d133";
        typeMd5[typeof(ObjectDictionary<int, ConfShopFortuneItems>)] = "67568a490b6c614822141f3ca440c412";
        typeMd5[typeof(ObjectDictionary<int, ConfShopHideItems>)] = "9d177cf1b9b6984ee92039ec2228a4c6";
        // The ConfStock* tables each get a dictionary entry here. ConfStockConst does not, so a
        // dictionary of the constant class would find no key.
        typeMd5[typeof(ObjectDictionary<int, ConfStock>)] = "df12f9e25ca67fb27ced4ed12612a71b";
        typeMd5[typeof(ObjectDictionary<int, ConfStockAchievement>)] = "c1ebc6444c436df90c13e5329ea7fcd0";
        typeMd5[typeof(ObjectDictionary<int, ConfStockNews>)] = "6a61c669df341077be6a0d3e72a14e3f";
        typeMd5[typeof(ObjectDictionary<int, ConfStockNewsControll>)] = "53dc1b19ee51d9e1646e6c5d90f2df05";
        typeMd5[typeof(ObjectDictionary<int, ConfStockType>)] = "dbd6f7942eb42ea328f8867f9c1f2451";
        typeMd5[typeof(ObjectDictionary<int, ConfSubscription>)] = "bba618792a71439b6815c635d1896811";
        typeMd5[typeof(ObjectDictionary<int, ConfSuperWeaponGrade>)] = "570a023b30632d2e4568bec09d8acf59";
        typeMd5[typeof(ObjectDictionary<int, ConfSuperWeaponTransformCost>)] = "b9afc7b689e12695f168ae2e179d4560";
        typeMd5[typeof(ObjectDictionary<int, ConfSurpriseShopGiftItem>)] = "487d0b4c433c092618fe15374df4d1a0";
        typeMd5[typeof(ObjectDictionary<int, ConfTeamRandomDungeon>)] = "271c8973960f9b0b5bbe7d6a89f1399a";
        typeMd5[typeof(ObjectDictionary<int, ConfTeamRandomDungeonMission>)] = "c24852c2626a30e303c8732e80cd07be";
        typeMd5[typeof(ObjectDictionary<int, ConfTencentVIPGift>)] = "31b99a7519ff9cdcc20ebdb5fd970e65";
        typeMd5[typeof(ObjectDictionary<int, ConfTimeLimitedGuildingCharge>)] = "6c27c49946bdcbca1ea227c2c6a8d455";
        typeMd5[typeof(ObjectDictionary<int, ConfTitle>)] = "ac4c1cb20dc006b11e077261db475341";
        typeMd5[typeof(ObjectDictionary<int, ConfTopArenaMilitaryRank>)] = "9502a74c94166b36a3757f53da823401";
        typeMd5[typeof(ObjectDictionary<int, ConfTopArenaRankingReward>)] = "90edda612a07035cad75347f08f9ecc5";
        typeMd5[typeof(ObjectDictionary<int, ConfTopTournamentZone>)] = "f09d7621b7a1ac64b199add8ecdd6c96";
        typeMd5[typeof(ObjectDictionary<int, ConfTournamentSeason>)] = "286b03efdf92005f78a77e41def61221";
        typeMd5[typeof(ObjectDictionary<int, ConfVIP>)] = "9326ca0ba63f9263a177ccde000aa4ea";
        typeMd5[typeof(ObjectDictionary<int, ConfVIPInheritDirectlyAward>)] = "fdb3903e6d3996bb7969020618a8ea40";
        typeMd5[typeof(ObjectDictionary<int, ConfVIPInheritLevelAward>)] = "31fee8b134ee327f415195d21f51aa75";
        typeMd5[typeof(ObjectDictionary<int, ConfWeddingScene>)] = "9be337ead441f0d237908f4e5f2bf075";
        typeMd5[typeof(ObjectDictionary<int, ConfWishingBottleLottery>)] = "e999a0692e1d19353f12ad247a5b7d46";
        typeMd5[typeof(ObjectDictionary<int, ConfWishingBottleLotteryItem>)] = "62ed25daf6fb830fd3ae12b77446e72e";
        typeMd5[typeof(ObjectDictionary<int, ConfWishingItem>)] = "6b10c964a78864a32bb5343f7f1e297d";
        typeMd5[typeof(ObjectDictionary<int, ConfWorldBossDamageReward>)] = "ee4db4d21d952ce2eba5cd501f1f14b9";
        typeMd5[typeof(ObjectDictionary<int, ConfWorldBossLevelReward>)] = "93f3729ce95f1003d632956d1080301c";
        typeMd5[typeof(ObjectDictionary<int, ConfWorldBossRankingReward>)] = "d44d906c5d60c3380687dd4506404e65";
        typeMd5[typeof(ObjectDictionary<int, ConfWorshipReward>)] = "62158815ac7361a1a4f4e119a1957893";
        // Only three dictionaries use a key type other than int: CoupleType at the start of this
        // block, ModuleName here, and WindowID next. Changing a table's key type changes which
        // entry a lookup reaches.
        typeMd5[typeof(ObjectDictionary<ModuleName, ConfAccess>)] = "0dcf23f9b6d222b118aaefc0041c1c92";
        // WindowID is also registered alone near the end. The standalone enum entry and this
        // dictionary entry are independent and hold different strings.
        typeMd5[typeof(ObjectDictionary<WindowID, ConfWindow>)] = "b09e88133aed1a6fbe98880b51a7db89";
        // ObjectiveCondition has its own value and an array entry, while ObjectiveConditionType
        // carries the recurring one. They are looked up separately.
        typeMd5[typeof(ObjectiveCondition)] = "33fe1ea6e43c2d8948ed782d4d6b163d";
        typeMd5[typeof(ObjectiveCondition[])] = "5d99eb2a80f28418838f101e4d5171da";
        typeMd5[typeof(ObjectiveConditionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(PathFindType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(PlatformAccess)] = "d41d8cd98f00b204e9800998ecf8427e";
        // PromotionTask is a top-level type distinct from ConfFortunePromotionTask, with its own
        // string. PromotionTaskCondition carries the recurring value.
        typeMd5[typeof(PromotionTask)] = "9f608c272621bd40e41e36775d422b63";
        typeMd5[typeof(PromotionTaskCondition)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(QuestionResetType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(RankingType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(RankingType[])] = "86bdc42c9f5728a16b8a095f8719ff6e";
        typeMd5[typeof(RoleEventType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(RollMsgDisplayType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(SeasonType)] = "d41d8cd98f00b204e9800998ecf8427e";
        // SerializableTimeSpan carries the recurring value, and its array has a distinct one. No
        // System.TimeSpan entry is registered, so that type finds no key.
        typeMd5[typeof(SerializableTimeSpan)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(SerializableTimeSpan[])] = "44be0ab6f87b8b1b3551babe11fed5bc";
        typeMd5[typeof(ServerOpenTabType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(ShuffleAnimStatus)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(SilhouettePlayer)] = "799095813b12518da286db94180b5ad4";
        // System.Single, which is why it sits between SilhouettePlayer and sint rather than among
        // the F names. It shares the recurring value with the other primitives, while float[] on
        // the next line differs.
        typeMd5[typeof(float)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(float[])] = "cde52dd499dfdea2473f7fad26cec0a3";
        // sint has its own string, different from int's recurring one. A value typed sint is never
        // matched by the int entry, nor the other way round.
        typeMd5[typeof(sint)] = "b86592275c99038e2200b25b9bca627f";
        typeMd5[typeof(SpecialWeight)] = "2c0b3193360996a9e309dd8a3f1aa248";
        typeMd5[typeof(SpecialWeight[])] = "970007c6ae7220a2bdaebbd3ae82721c";
        // Unlike int, long, bool, float and double, System.String has a value of its own rather
        // than the recurring one. string[] on the next line has a further distinct value.
        typeMd5[typeof(string)] = "b2ef624c3245ab7f302957469a0d7f58";
        typeMd5[typeof(string[])] = "35f462ebf90266f5839cd9498cc1b195";
        typeMd5[typeof(SubscriptionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(TaskRefreshType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(TimeRange)] = "8c786d19db25867f0e9858db3d70e786";
        typeMd5[typeof(TitleShowType)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(Twitter)] = "836a89d132df72928bd61e8fb9b17a89";
        // Vec2 and Vec2[] are a plain element and array pair. They are unrelated to the vector
        // types registered as FFVector3 and Anim.Config.Vector3.
        typeMd5[typeof(Vec2)] = "285527acadd509af24b8855239ed82ec";
        typeMd5[typeof(Vec2[])] = "7e8c08e4e1e983044e8457671b6991a9";
        // Qualified with Anim.Config and keyed separately from FFVector3 above. A field declared
        // with either type is looked up only under that type.
        typeMd5[typeof(Anim.Config.Vector3)] = "51cf1bbb34ce3ad75dfe12aa9c149506";
        typeMd5[typeof(Wechat)] = "79dd4194554c5e8775adf5f6771f20a9";
        typeMd5[typeof(Weibo)] = "cfb694b8c2397958982e4826ffaaff79";
        // Registered here as a plain key, and also used as the key type of
        // ObjectDictionary<WindowID, ConfWindow>. The two entries are independent.
        typeMd5[typeof(WindowID)] = "d41d8cd98f00b204e9800998ecf8427e";
        typeMd5[typeof(WishingLotteryUnlockConditionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        // This is the last assignment. Once the constructor returns here, the type is marked
        // initialized, and any thread that touched either field before now continues with the
        // complete table.
        typeMd5[typeof(WishingPointUnlockConditionType)] = "d41d8cd98f00b204e9800998ecf8427e";
        }
    }
}
