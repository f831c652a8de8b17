using System;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace LANRAREL.Common.Security
{
	/// <summary>
	/// Output side of the link after the key exchange: deflates each block (flushed, so the other
	/// side can inflate it at once), then encrypts it with ARC4.
	/// </summary>
	public sealed class CompressARC4Security : Security
	{
		private readonly ARC4Security arc4 = new ARC4Security();
		private readonly Deflater deflater = new Deflater(Deflater.DEFAULT_COMPRESSION, true);
		private readonly byte[] chunk = new byte[4096];

		internal CompressARC4Security()
		{
			this.type = 5;
		}

		public override object Clone()
		{
			return new CompressARC4Security();
		}

		public override void SetParameter(Octets o)
		{
			arc4.SetParameter(o);
		}

		public override Octets Update(Octets o)
		{
			deflater.SetInput(o.getBytes());
			deflater.Flush();
			o.clear();
			int n;
			while ((n = deflater.Deflate(chunk)) > 0)
				o.insert(o.size(), chunk, 0, n);
			return arc4.Update(o);
		}
	}

	/// <summary>
	/// Input side of the link after the key exchange: decrypts with ARC4, then inflates what has
	/// arrived so far.
	/// </summary>
	public sealed class DecompressARC4Security : Security
	{
		private readonly ARC4Security arc4 = new ARC4Security();
		private readonly Inflater inflater = new Inflater(true);
		private readonly byte[] chunk = new byte[4096];

		internal DecompressARC4Security()
		{
			this.type = 6;
		}

		public override object Clone()
		{
			return new DecompressARC4Security();
		}

		public override void SetParameter(Octets o)
		{
			arc4.SetParameter(o);
		}

		public override Octets Update(Octets o)
		{
			arc4.Update(o);
			inflater.SetInput(o.getBytes());
			o.clear();
			int n;
			while ((n = inflater.Inflate(chunk)) > 0)
				o.insert(o.size(), chunk, 0, n);
			return o;
		}
	}
}
