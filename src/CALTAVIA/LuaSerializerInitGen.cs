/*
 * Builds SerializerInit.lua, whose RequireSerializers includes each named module into
 * _G.Serializers. The file is written only by Dispose.
 */
using System;
using System.IO;
using System.Text;

namespace CALTAVIA
{
	public class LuaSerializerInitGen : IDisposable
	{
		private string folder;
		private readonly StringBuilder luaSerializers = new StringBuilder();

		public LuaSerializerInitGen(string folder)
		{
			this.folder = folder;
			luaSerializers.Append(@"namespace ""FF""
function RequireSerializers()
	local serializers = { }
");
		}

		public void AddSerializer(string serializer)
		{
			luaSerializers.Append(string.Format("	serializers.{0} = include(\"FF.{0}\")\n", serializer));
		}

		public void Dispose()
		{
			luaSerializers.Append(@"	_G.Serializers = serializers
end

function ClearSerializers()
	_G.Serializers = nil
end
");

			if (folder != null)
				File.WriteAllText(Path.Combine(folder, "SerializerInit.lua"), luaSerializers.ToString().Replace("\n", "\r\n"));

		}
	}
}
