/*
 * Provides the fight's seeded random numbers. Every draw goes through one generator, and each draw
 * that consumes a value increments a counter and records the generator's current seed in a state
 * object; Init resets that state along with the seed. The static helpers for dialogue, weighted
 * choice and shuffling all draw from the singleton instance, so they share one reproducible
 * sequence.
 */
using System;
using System.Collections.Generic;
using Unique;

namespace CALTAVIA.Fight
{
    public class FightRandomMan : Singleton<FightRandomMan>, IRandomGenerator
    {
        private readonly IRandomCore gen = new GLibcRandomCore();
        private DataRandomState state = new DataRandomState();

        public FFRotation1 RandomRotation()
        {
            // Scales a unit draw by a full turn in radians.
            return FFRotation1.FromRadian(RandomSingle() * 6.2831855f);
        }

        public FFRotation1 RandomRotation(float minDegree, float maxDegree)
        {
            return FFRotation1.FromDegree(RandomSingleRange(minDegree, maxDegree));
        }

        public const int WEIGHT_FACTOR = 10000;

        //随机生成一条台词的显示,返回是否成功显示
        public static bool RandomShowDlg(Client.Character.Character talker, float chance, int[] dlgIDs)
        {
            //条件不满足则返回false
            if (dlgIDs == null || dlgIDs.Length == 0 || talker == null)
                return false;

            //随机生成
            if (FightRandomMan.Instance.RandomSingle() < chance)
            {
                //从对应的ID列表里面随机选取一个id给FightUIManager显示出来
                int id = dlgIDs[FightRandomMan.Instance.RandomIntRange(0, dlgIDs.Length)];
                // The index comes from RandomIntRange(0, Length), which covers every entry. A
                // shown dialogue costs two draws and a skipped one costs one.
                FightUIManager.Instance.ShowDialogue(id, talker);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Reseeding restarts the sequence and resets the draw count to 0.
        /// </summary>
        public void Init(int seed)
        {
            gen.SetSeed(seed);

            state = new DataRandomState();
            state.count = 0;
            state.curseed = seed;
        }

        public IRandomCore GetRandomCore()
        {
            return gen;
        }

        public int GetSeed()
        {
            return gen.GetSeed();
        }

        public float RandomSingle()
        {
            float random = gen.RandSingle();
            state.count++;
            state.curseed = gen.GetSeed();
            return random;
        }

        public float RandomSingleRange(float min, float max)
        {
            // An empty or reversed range returns min without drawing, so it does not advance the
            // sequence or the count.
            if (max <= min)
                return min;

            float random = gen.RandSingle() * (max - min) + min;
            state.count++;
            state.curseed = gen.GetSeed();
            return random;
        }

        public int RandomInt()
        {
            int random = gen.Rand();
            state.count++;
            state.curseed = gen.GetSeed();
            return random;
        }

        /// <summary>
        /// Example: a draw of 0.37 with RandomIntRange(2, 12) gives (int)(0.37 * 10) + 2 = 5. Each
        /// call costs one draw, through RandomSingle.
        /// </summary>
        public int RandomIntRange(int min, int max)
        {
            if (max <= min)
                return min;
            // "RandomInt(0, 10)->范围[0,10)"
            float fres = RandomSingle();
            return (int) (fres * (max - min)) + min;
        }

        // 按照权重选取结果
        public static T RandomSelectByWeight<T>(IEnumerable<T> elements, Func<T, int> weightGetter)
        {
            // A single-pass weighted pick. Each element replaces the current choice with
            // probability weight / (running total including it); with uniform draws, this leaves
            // each element chosen in proportion to its weight. Example with weights 1 and 3: the
            // first is taken when its draw is above 0, and the second replaces it when 4 * r > 1,
            // three times in four. Each element costs one draw, and a null sequence returns the
            // default.
            if (elements == null)
                return default(T);
            float total = 0;
            T ret = default(T);
            foreach (var element in elements)
            {
                float weight = weightGetter(element);
                if ((weight + total) * FightRandomMan.Instance.RandomSingle() > total)
                {
                    ret = element;
                }

                total += weight;
            }

            return ret;
        }

        // 打乱顺序
        public static void ShuffleInPlace<T>(IList<T> list)
        {
            // "RandomIntRange(0, 10)->范围[0,10)"
            for (int i = 0; i < list.Count - 1; i++)
            {
                // The swap partner is drawn from i to the end, so each position is filled from the
                // items not yet placed. The last position needs no draw.
                int randomIndex = FightRandomMan.Instance.RandomIntRange(i, list.Count);
                if (i != randomIndex)
                {
                    var tmp = list[randomIndex];
                    list[randomIndex] = list[i];
                    list[i] = tmp;
                }
            }
        }

        /// <summary>
        /// Negative weights become 0. Otherwise the weight is scaled and truncated, so 0.25 becomes
        /// 2500 and 0.00009 becomes 0.
        /// </summary>
        public static int GetWeightInInt(float weight)
        {
            if (weight < 0f)
            {
                return 0;
            }

            // "小数乘以10000取整"
            return (int) (weight * WEIGHT_FACTOR);
        }
    }
}
