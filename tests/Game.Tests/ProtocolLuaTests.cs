using LANRAREL.Common;
using LuaInterface;
using Xunit;

namespace Game.Tests
{
    [Collection("lua")]
    public class ProtocolLuaTests
    {
        [Fact]
        public void LuaBuildsOctetsFromTextAndSlices_ThroughTheOctetsWrapper()
        {
            var mgr = new LuaScriptMgr();
            LANRAREL_Common_OctetsWrap.Register(mgr.lua.L);

            object[] ret = mgr.lua.DoString(
                "local a = LANRAREL.Common.Octets.New('abcdef') " +
                "local b = LANRAREL.Common.Octets.New(a, 2, 3) " +
                "return a, b:getString(), b:dump(), a:CompareTo(b) < 0, b:size()");
            Assert.Equal("abcdef", Assert.IsType<Octets>(ret[0]).getString());
            Assert.Equal("cde", ret[1]);
            Assert.Equal("[63 64 65]", ret[2]);
            Assert.Equal(true, ret[3]);
            Assert.Equal(3.0, ret[4]);

            var e = Assert.Throws<LuaScriptException>(() => mgr.lua.DoString("return LANRAREL.Common.Octets.New(1, 2)"));
            Assert.Contains("invalid arguments to method: LANRAREL.Common.Octets.New", e.Message);
            mgr.Destroy();
        }
    }
}
