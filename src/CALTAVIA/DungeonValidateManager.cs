/*
 * Holds one shared record of battle figures for a dungeon and runs a small Diffie-Hellman style
 * key agreement over the prime 733. DiffieHellman() must run first: it puts clientKey into Data
 * and returns the value to send out. Once Data.serverKey is filled, GetCurrentDiffieHellmanToken
 * combines both keys. CollectValidateData raises OnCollectValidateData only when something is
 * subscribed.
 */
using System;
using System.Collections.Generic;
namespace CALTAVIA
{
    public class DungeonValidateData
    {
        public long roleDamage;// 角色造成的伤害值，不包括召唤兽等
        public long roleHurt;// 角色造成的伤害值，包括召唤兽等
        public long roleHeal;//治疗值
        public long enemyHurt;//敌人造成的掉血值
        public long roleHP;//角色血量
        public long clientKey;//客户端生成的加密私钥 用于生成secret
        public long serverKey;//服务器返回的公钥 用于生成secret
    }
    public class DungeonValidateManager: Singleton<DungeonValidateManager>
    {
        public DungeonValidateData Data = new DungeonValidateData();
        public List<DungeonValidateData> PeakDatas = new List<DungeonValidateData>();

        public FFAction OnCollectValidateData;
        //首先生成客户端私钥，然后加密生成客户端公钥，发送给服务器。服务器接收到公钥
        //生成服务器私钥，之后生成服务器公钥（s_pub = 服务器随机数 对 g 取模） 
        //服务器会发送回自己的公钥,我们使用素数p (733) 以及服务器公有数g(6) 生成最后的key
        private const long p = 733;
        private const long g = 6;
        public long DiffieHellman()
        {
            byte[] bytes = new byte[4];
            System.Security.Cryptography.RandomNumberGenerator.Create().GetBytes(bytes);
            // The remainder of 99 plus one keeps clientKey in 1..99, and the final modulo by 733
            // leaves that unchanged.
            Data.clientKey = (1 + BitConverter.ToUInt32(bytes, 0) % 99) % p;
            return DiffieHellman(Data.clientKey, g, p);
        }

        public long GetCurrentDiffieHellmanToken()
        {
            return DiffieHellman(Data.clientKey, Data.serverKey, p);
        }

        /// <summary>
        /// Computes r to the power n modulo p by n repeated multiplications, reducing after each
        /// one; an n of zero or less returns 1. Example: n 3, r 100, p 733 gives 100, then 471,
        /// then 188.
        /// </summary>
        private long DiffieHellman(long n, long r, long p)
        {
            long result = 1;
            for (int i = 0; i < n; i++)
            {
                result *= r;
                result %= p;
            }
            return result;
        }

        public void ClearPeakValidateData()
        {
            PeakDatas.Clear();
        }

        public void CollectValidateData()
        {
            if (OnCollectValidateData != null)
            {
                OnCollectValidateData();
            }
        }
    }
}
