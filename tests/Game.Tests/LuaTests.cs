using System;
using LANRAREL.Common;
using LuaInterface;
using Xunit;

namespace Game.Tests
{
    public class LuaTests
    {
        [Fact]
        public void Wrapper_CallsTheWrappedMethodWithArguments_AndChecksTheArgumentCount()
        {
            var mgr = new LuaScriptMgr();
            TimeSpanWrap.Register(mgr.lua.L);

            object[] ret = mgr.DoString("local t = System.TimeSpan.New(1, 2, 3) return t.TotalSeconds, t:Add(System.TimeSpan.FromSeconds(7))");
            Assert.Equal(3723.0, ret[0]);
            Assert.Equal(new TimeSpan(1, 2, 10), ret[1]);

            var e = Assert.Throws<LuaScriptException>(() => mgr.DoString("local t = System.TimeSpan.New(1, 2) return t"));
            Assert.Equal("[string \"chunk\"]:1: invalid arguments to method: TimeSpan.New", e.Message);
            mgr.Destroy();
        }

        [Fact]
        public void ObjectsMapBackToThemselves_AndFieldsGoThroughTheWrapper()
        {
            var mgr = new LuaScriptMgr();
            LANRAREL_Common_ProtocolVarWrap.Register(mgr.lua.L);
            var v = new ProtocolVar { name = "hp" };
            var set = (LuaFunction)mgr.DoString("return function(a, b) a.name = a.name .. '!' return rawequal(a, b), a end")[0];

            object[] ret = set.Call(v, v);
            Assert.Equal(true, ret[0]);
            Assert.Same(v, ret[1]);
            Assert.Equal("hp!", v.name);
            mgr.Destroy();
        }

        [Fact]
        public void ErrorsInWrappedCalls_BecomeLuaErrors_ThatScriptsCanCatch()
        {
            var mgr = new LuaScriptMgr();
            TimeSpanWrap.Register(mgr.lua.L);

            object[] ret = mgr.DoString("local ok, err = pcall(System.TimeSpan.Parse, 'not a time') return ok, err, System.TimeSpan.Parse('0:01:00').TotalSeconds");
            Assert.Equal(false, ret[0]);
            Assert.Contains("FormatException", (string)ret[1]);
            Assert.Equal(60.0, ret[2]);

            var e = Assert.Throws<LuaScriptException>(() => mgr.DoString("return System.TimeSpan.FromSeconds(1, 2)"));
            Assert.Contains("arguments", e.Message);
            mgr.Destroy();
        }
    }
}
