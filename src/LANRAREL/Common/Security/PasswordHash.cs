/*
 * Creates and checks salted PBKDF2 password hashes using Rfc2898DeriveBytes. They are stored as
 * "iterations:saltHex:hashHex". ValidatePassword splits that string, derives again with the same
 * salt, iteration count and length, and compares the two results in constant time.
 */
using System;
using System.Security.Cryptography;

namespace LANRAREL.Common.Security
{
	public class PasswordHash
	{
		public const int SALT_BYTE_SIZE = 24;
		public const int HASH_BYTE_SIZE = 24;
		public const int PBKDF2_ITERATIONS = 1000;
		public const int ITERATION_INDEX = 0;
		public const int SALT_INDEX = 1;
		public const int PBKDF2_INDEX = 2;

		public static string CreateHash(string password)
		{
			RNGCryptoServiceProvider generator = new RNGCryptoServiceProvider();
			byte[] salt = new byte[SALT_BYTE_SIZE];
			generator.GetBytes(salt);
			byte[] hash = PBKDF2(password, salt, PBKDF2_ITERATIONS, HASH_BYTE_SIZE);
			// With 24-byte salt and hash, this gives "1000:" followed by 48 hex characters, a
			// colon, and 48 more.
			return string.Concat(new object[] { PBKDF2_ITERATIONS, ":", toHex(salt), ":", toHex(hash) });
		}

		public static bool ValidatePassword(string password, string correctHash)
		{
			char[] delimiter = new char[] { ':' };
			// A string with fewer than three parts throws IndexOutOfRangeException, and a
			// non-numeric first part makes int.Parse throw.
			string[] parts = correctHash.Split(delimiter);
			int iterations = int.Parse(parts[ITERATION_INDEX]);
			byte[] salt = fromHex(parts[SALT_INDEX]);
			byte[] hash = fromHex(parts[PBKDF2_INDEX]);
			byte[] testHash = PBKDF2(password, salt, iterations, hash.Length);
			return SlowEquals(hash, testHash);
		}

		private static byte[] fromHex(string hex)
		{
			// An odd-length string drops its last character; each pair of characters becomes one
			// byte.
			byte[] bytes = new byte[hex.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = (byte)Convert.ToInt32(hex.Substring(2 * i, 2), 16);
			}
			return bytes;
		}

		private static string toHex(byte[] array)
		{
			if (array == null || array.Length == 0)
				return "";

			string result = "";
			for (int i = 0; i < array.Length; i++)
			{
				// Each byte becomes two lowercase digits; for example, 10 becomes "0a".
				result += string.Format("{0:X2}", array[i] & 0xff).ToLower();
			}
			return result;
		}

		private static bool SlowEquals(byte[] a, byte[] b)
		{
			// Different lengths leave diff non-zero, so they never compare equal. The loop has no
			// early exit, so its running time does not depend on where the bytes differ.
			uint diff = (uint)(a.Length ^ b.Length);
			for (int i = 0; i < a.Length && i < b.Length; i++)
				diff |= (uint)(a[i] ^ b[i]);
			return diff == 0;
		}

		private static byte[] PBKDF2(string password, byte[] salt, int iterations, int outputBytes)
		{
			Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, salt);
			derive.IterationCount = iterations;
			return derive.GetBytes(outputBytes);
		}
	}
}
