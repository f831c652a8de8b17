/*
 * Implements the RC4 stream cipher: SetParameter runs the key schedule over a 256-byte
 * permutation, and Update XORs keystream bytes into the data in place. The index and permutation
 * state carry over between Update calls, so consecutive calls continue one keystream. The same
 * operation both encrypts and decrypts.
 */
using System;
using Object = System.Object;

namespace LANRAREL.Common.Security
{
    /// <summary>
    /// Arc4安全算法
    /// </summary>
    public sealed class ARC4Security : Security
    {
        internal ARC4Security()
        {
            this.type = 2;
        }

        public override Object Clone()
        {
            var that = new ARC4Security();
            Array.Copy(perm, 0, that.perm, 0, 256);
            return that;
        }

        public override void SetParameter(Octets o)
        {
            var size = o.size();
            byte index = 0;
            // An empty key makes i % size divide by zero; a shorter key repeats, so a 16-byte key
            // uses byte i % 16.
            for (var i = 0; i < 256; i++)
                this.perm[i] = (byte)i;

            for (var i = 0; i < 256; i++)
            {
                index += this.perm[i];
                index += o.getByte(i % size);
                var buf = this.perm[i];
                this.perm[i] = this.perm[(index & 0xff)];
                this.perm[(index & 0xff)] = buf;
            }
            this.index2 = this.index1 = 0;
        }

        /// <summary>
        /// Changes o itself and returns that same object.
        /// </summary>
        public override Octets Update(Octets o)
        {
            var size = o.size();
            for (var i = 0; i < size; i++)
            {
                this.index2 += this.perm[++this.index1 & 0xff];
                var buf = this.perm[this.index1 & 0xff];
                this.perm[this.index1 & 0xff] = this.perm[this.index2 & 0xff];
                this.perm[this.index2 & 0xff] = buf;
                var x = (byte)(this.perm[this.index1 & 0xff] + this.perm[this.index2 & 0xff]);
                o.setByte(i, (byte)(o.getByte(i) ^ this.perm[x & 0xff]));
            }
            return o;
        }

        private byte index1;
        private byte index2;
        private readonly byte[] perm = new byte[256];
    }
}
