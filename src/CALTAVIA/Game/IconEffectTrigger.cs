using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 条件触发工具类
    /// 检查条件是否满足，满足则返回true
    /// </summary>
    public static class IconEffectTrigger
    {
        /// <summary>
        /// 条件的定义方式，如果不能满足args.Length == 参数所求
        /// 则会Crash
        /// </summary>
        /// <param name="objects"></param>
        /// <returns></returns>
        private delegate bool ConditionFunction(params object[] objects);
        /// <summary>
        /// 条件回调，每个条件都对应一个回调函数，在这个字典中
        /// ConfIconEffectConditions中的时候有注释
        /// </summary>
        private static readonly Dictionary<IconEffectConditionName, ConditionFunction> ConditionFunctions_ = new Dictionary<IconEffectConditionName, ConditionFunction>()
        {
            {IconEffectConditionName.ItemEqualQ1, (objects) => {return ConditionItemEqualQualityK(1,objects);} },
            {IconEffectConditionName.ItemEqualQ2, (objects) => {return ConditionItemEqualQualityK(2,objects);} },
            {IconEffectConditionName.ItemEqualQ3, (objects) => {return ConditionItemEqualQualityK(3,objects);} },
            {IconEffectConditionName.ItemEqualQ4, (objects) => {return ConditionItemEqualQualityK(4,objects);} },
            {IconEffectConditionName.ItemEqualQ5, (objects) => {return ConditionItemEqualQualityK(5,objects);} },
            {IconEffectConditionName.ItemEqualQ6, (objects) => {return ConditionItemEqualQualityK(6,objects);} },
            {IconEffectConditionName.ItemOverQ5, (objects) => {return ConditionItemOverQualityK(5,objects);} },
            {IconEffectConditionName.HeroOverQ5, (objects) => {return ConditionHeroOverQ5(objects);} },
        };
        /// <summary>
        /// 是否满足任何一个条件
        /// </summary>
        /// <param name="effect"></param>
        /// <param name="objects"></param>
        /// <returns></returns>
        public static bool Activable(ConfIconEffect effect,params object[] objects)
        {
            // Condition functions read objects[0], so an empty argument array is rejected here
            // instead of throwing inside them.
            if(effect == null || effect.condtions == null || objects == null || objects.Length == 0)
            {
                return false;
            }
            IconEffectConditionName [] conditions = effect.condtions;
            int length = conditions.Length;
            for(int i = 0;i<length;++i)
            {
                // Conditions are ORed: the first one that holds is enough.
                if(Satisfy(conditions[i],objects))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 判断触发条件name是否满足
        /// </summary>
        /// <param name="name"></param>
        /// <param name="objects"></param>
        /// <returns></returns>
        private static bool Satisfy(IconEffectConditionName name,params object[] objects)
        {
            ConditionFunction func = null;
            if(ConditionFunctions_.TryGetValue(name,out func))
            {
                return func(objects);
            }
            else
            {
                // A condition name with no registered function counts as not satisfied.
                return false;
            }
        }
        /// <summary>
        /// @@\n
        /// 1，英雄是否大于等于5
        /// 2，传入DataHero类对象
        /// 3，英雄品质是否大于等于5
        /// </summary>
        /// <param name="objects"></param>
        /// <returns></returns>
        private static bool ConditionHeroOverQ5(params object[] objects)
        {
            //解析参数
            DataHero heroData = objects[0] as DataHero;
            // A first argument that is not a DataHero yields false rather than throwing.
            return heroData != null &&
                (heroData.Quality >= 5);
        }
        /// <summary>
        /// @@\n
        /// 1，物品是否品质等于quality
        /// 2，传入ConfItem类对象
        /// 3，物品品质是否等于quality
        /// </summary>
        /// <param name="objects"></param>
        /// <returns></returns>
        private static bool ConditionItemEqualQualityK(int quality,params object[] objects)
        {
            //解析参数
            ConfItem itemConf = objects[0] as ConfItem;
            // This compares with equality, so an item of quality 5 satisfies only
            // ItemEqualQ5.
            return itemConf != null &&
                (itemConf.quality == quality);
        }
        /// <summary>
        /// @@\n
        /// 1，物品是否品质大于等于quality
        /// 2，传入ConfItem类对象
        /// 3，物品品质是否大于等于quality
        /// </summary>
        /// <param name="objects"></param>
        /// <returns></returns>
        private static bool ConditionItemOverQualityK(int quality,params object[] objects)
        {
            //解析参数
            ConfItem itemConf = objects[0] as ConfItem;
            // This matches any item whose quality is at or above the given quality.
            return itemConf != null &&
                (itemConf.quality >= quality);
        }
    }
}
