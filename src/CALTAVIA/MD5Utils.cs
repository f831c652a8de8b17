/*
 * Each overload ends in a fresh System.Security.Cryptography MD5 instance that is disposed after
 * one hash, so no hasher state outlives a call.
 */
using System.IO;
using System.Text;

namespace CALTAVIA
{
	/// <summary>
	/// MD5 digests of bytes, streams and text (UTF-8), and a digest as lower-case hex.
	/// </summary>
	public static class MD5Utils
	{
		public static byte[] MD5(byte[] data)
		{
			return MD5(data, 0, data.Length);
		}

		public static byte[] MD5(byte[] data, int offset, int count)
		{
			using (var md5 = System.Security.Cryptography.MD5.Create())
				return md5.ComputeHash(data, offset, count);
		}

		public static byte[] MD5(Stream stream)
		{
			using (var md5 = System.Security.Cryptography.MD5.Create())
				return md5.ComputeHash(stream);
		}

		public static byte[] MD5(string text)
		{
			return MD5(Encoding.UTF8.GetBytes(text));
		}

		public static string Md5ToString(this byte[] md5)
		{
			// Two lower-case hex digits per byte, so a 16-byte digest gives 32 characters, and
			// byte 0x0A becomes "0a".
			var sb = new StringBuilder(md5.Length * 2);
			foreach (var b in md5)
				sb.Append(b.ToString("x2"));
			return sb.ToString();
		}
	}
}
