/*
 * Holds one draw controller per lottery type and passes login and config reload events on to every
 * one of them. The controllers raise LotteryEvent here to report each draw reply as a
 * LotteryRetState.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace CALTAVIA
{
    /// <summary>
    /// The result passed to LotteryEvent; among the shown controllers, only the gem controller sets
    /// bonus.
    /// </summary>
    public class LotteryRetState
    {
        public bool isAccept;
        public bool innerCommit;
        public bool isTenth;
        public DataItem[] items;
        public ConfBonus bonus;
    }
    

    public class LotteryMan : Bean<LotteryMan>
    {
        public enum LotteryType
        {
            None,
            Gem,
            Equipment,
            Pet,
        }

        /// <summary>
        /// Each controller's reply handler invokes this after checking it for null.
        /// </summary>
        public FFAction<LotteryRetState> LotteryEvent;

        private Dictionary<LotteryType,SubLotteryController> dicControllerMap = new Dictionary<LotteryType, SubLotteryController>(comparer);
        /// <summary>
        /// Because it is static, it is initialized before any instance field, including the
        /// dictionary that takes it as its comparer.
        /// </summary>
        private static LotteryTypeComparer comparer = new LotteryTypeComparer();

        /// <summary>
        /// Two types are equal when their values match, and each type hashes to its integer value.
        /// </summary>
        private class LotteryTypeComparer : IEqualityComparer<LotteryType>
        {
            public bool Equals(LotteryType x, LotteryType y)
            {
                return x == y;
            }

            public int GetHashCode(LotteryType obj)
            {
                return (int) obj;
            }
        }


        /// <summary>
        /// Registers the gem, equipment and pet controllers; None gets no controller. A second call
        /// would throw, because Add rejects a key that is already present.
        /// </summary>
        public override void OnInit()
        {
            dicControllerMap.Add(LotteryType.Gem, new GemLotteryController());
            dicControllerMap.Add(LotteryType.Equipment, new EquipmentLotteryController());
            dicControllerMap.Add(LotteryType.Pet, new PetLotteryController());
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += OnRoleBasicLoginSuccess;
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
        }

        private void OnRoleBasicLoginSuccess(NetRoleData data)
        {
            Dictionary<LotteryType,SubLotteryController>.Enumerator enumerator =  dicControllerMap.GetEnumerator();
            while (enumerator.MoveNext()) { enumerator.Current.Value.OnRoleBasicLoginSuccess(data); }
        }

        private void OnConfigLoadOrReload(bool isFirstLoad)
        {
            Dictionary<LotteryType, SubLotteryController>.Enumerator enumerator = dicControllerMap.GetEnumerator();
            while (enumerator.MoveNext()) { enumerator.Current.Value.OnConfigLoadOrReload(isFirstLoad); }
        }

        #region 是否忽略召唤币购买

        private void ApplyIgnoreSummonCoinBuy(bool value)
        {
            Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInGemLottery = value;
            Bean<SettingsMan>.Instance.SaveLocal();
        }

        #endregion

        /// <summary>
        /// Returns null for None or for any type that has no registered controller.
        /// </summary>
        public SubLotteryController GetSubController(LotteryType type)
        {
            return dicControllerMap.ContainsKey(type)?dicControllerMap[type]:null;
        }
    }
}
