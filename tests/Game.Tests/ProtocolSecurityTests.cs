using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.Common.Security;
using Xunit;

namespace Game.Tests
{
	public class ProtocolSecurityTests
	{
		// The link's compression and cipher as SyncLayer sets them after the key exchange
		// (RecvKeyExchange: CompressArc4 out, DecompressArc4 in, keyed by MD5 of the shared secret):
		// frames sent one by one come back whole however the socket cuts the stream.
		[Fact]
		public void LinkSecurity_AsSyncLayerSetsIt_RestoresTheFramesWhateverChunksTheyArriveIn()
		{
			var key = MD5Hash.Digest("secret" + "exchanged key");
			var output = Security.Create(Security.Type.CompressArc4);
			output.SetParameter(key);
			var input = Security.Create(Security.Type.DecompressArc4);
			input.SetParameter(key);

			var sent = new List<byte>();
			var wire = new List<byte>();
			for (int i = 0; i < 20; i++)
			{
				var frame = System.Text.Encoding.UTF8.GetBytes("frame " + i + new string('x', i * 13));
				sent.AddRange(frame);
				var o = new Octets(frame);
				output.Update(o);
				Assert.NotEqual(frame, o.getBytes());
				wire.AddRange(o.getBytes());
			}

			var received = new List<byte>();
			for (int pos = 0; pos < wire.Count; pos += 5)
			{
				var chunk = new Octets(wire.GetRange(pos, System.Math.Min(5, wire.Count - pos)).ToArray());
				received.AddRange(input.Update(chunk).getBytes());
			}
			Assert.Equal(sent, received);
		}
	}
}
