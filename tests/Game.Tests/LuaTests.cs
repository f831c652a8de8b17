/*
 * Each test makes its own LuaScriptMgr, registers only the wrapper its script needs, runs Lua
 * through DoString and destroys the manager at the end. Together the tests follow values and
 * errors across the C#–Lua boundary: wrapped methods and fields, object identity, lists turned
 * into tables and back, exceptions raised on either side, and listener removal keyed by the Lua
 * function. Lua numbers come back to C# as double, which is why counts and seconds are compared as
 * 60.0 and 1.0.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using LANRAREL.Common;
using LuaInterface;
using Xunit;

namespace Game.Tests
{
    [Collection("lua")]
    public class LuaTests
    {
        [Fact]
        public void Wrapper_CallsTheWrappedMethodWithArguments_AndChecksTheArgumentCount()
        {
            var mgr = new LuaScriptMgr();
            FF_DataUserVersionWrap.Register(mgr.lua.L);
            var data = new DataUserVersion { version = new Dictionary<string, string> { { "friend", "3" } } };
            // Lua's .. operator appends ".1" to "3". SetVersion writes into the same dictionary,
            // so C# sees "3.1" afterwards.
            var bump = (LuaFunction)mgr.lua.DoString("return function(d) d:SetVersion('friend', d:GetVersion('friend') .. '.1') return d:GetVersion('friend') end")[0];

            Assert.Equal("3.1", bump.Call(data)[0]);
            Assert.Equal("3.1", data.version["friend"]);

            // New with the wrong argument count fails inside the wrapper, and the error reaches C#
            // with the chunk name and line number.
            var e = Assert.Throws<LuaScriptException>(() => mgr.lua.DoString("local d = FF.DataUserVersion.New(1) return d"));
            Assert.Equal("[string \"chunk\"]:1: invalid arguments to method: FF.DataUserVersion.New", e.Message);
            mgr.Destroy();
        }

        [Fact]
        public void ObjectsMapBackToThemselves_AndFieldsGoThroughTheWrapper()
        {
            var mgr = new LuaScriptMgr();
            LANRAREL_Common_ProtocolVarWrap.Register(mgr.lua.L);
            var v = new ProtocolVar { name = "hp" };
            var set = (LuaFunction)mgr.lua.DoString("return function(a, b) a.name = a.name .. '!' return rawequal(a, b), a end")[0];

            // Passing the same object twice gives a userdata that is rawequal to itself, and the
            // function returns the very same C# instance.
            object[] ret = set.Call(v, v);
            Assert.Equal(true, ret[0]);
            Assert.Same(v, ret[1]);
            Assert.Equal("hp!", v.name);
            mgr.Destroy();
        }

        [Fact]
        public void AListHandedToTheScriptAsATable_GoesBackIntoAMethodThatTakesAList()
        {
            var mgr = new LuaScriptMgr();
            FF_FurnaceManWrap.Register(mgr.lua.L);
            // The first call turns a Lua table into the list MergeBonuses takes. The list that
            // comes back is a table again and is merged a second time.
            var merge = (LuaFunction)mgr.lua.DoString("return function(a, b, c) local m = FF.FurnaceMan.MergeBonuses({a, b, c}) return FF.FurnaceMan.MergeBonuses(m) end")[0];
            var a = new ConfBonus { bonus_type = EGoodsType.GOODS_ITEM, bonus_id = 7, bonus_count = 2 };
            var b = new ConfBonus { bonus_type = EGoodsType.GOODS_ITEM, bonus_id = 7, bonus_count = 3 };
            var c = new ConfBonus { bonus_type = EGoodsType.GOODS_ITEM, bonus_id = 8, bonus_count = 1 };

            var merged = (LuaTable)merge.Call(a, b, c)[0];
            // Bonuses a and b share id 7, so 2 + 3 = 5. The unchanged second merge keeps that
            // value, and c stays at index 2 as Lua tables count from 1.
            Assert.Equal(5, ((ConfBonus)merged[1]).bonus_count);
            Assert.Equal(8, ((ConfBonus)merged[2]).bonus_id);
            mgr.Destroy();
        }

        [Fact]
        public void ErrorsCrossBetweenCSharpAndLua_AsErrorsTheOtherSideCatches()
        {
            var mgr = new LuaScriptMgr();
            TimeSpanWrap.Register(mgr.lua.L);

            // pcall catches the FormatException as a Lua error whose message names the exception.
            // A valid "0:01:00" parses to 60 seconds.
            object[] ret = mgr.lua.DoString("local ok, err = pcall(System.TimeSpan.Parse, 'not a time') return ok, err, System.TimeSpan.Parse('0:01:00').TotalSeconds");
            Assert.Equal(false, ret[0]);
            Assert.Contains("FormatException", (string)ret[1]);
            Assert.Equal(60.0, ret[2]);

            // A C# method called from Lua with the wrong number of arguments surfaces in C# as
            // LuaScriptException.
            var e = Assert.Throws<LuaScriptException>(() => mgr.lua.DoString("return System.TimeSpan.FromSeconds(1, 2)"));
            Assert.Contains("arguments", e.Message);

            var game = (LuaTable)mgr.lua.DoString("return setmetatable({}, {__index = function(t, k) error('no ' .. k) end})")[0];
            // An error raised inside __index during a C# table lookup comes back as
            // LuaScriptException carrying the Lua message.
            e = Assert.Throws<LuaScriptException>(() => game["Tick"]);
            Assert.Contains("no Tick", e.Message);
            mgr.Destroy();
        }

        [Fact]
        public void AHyperlinkListenerRemovedWithTheLuaFunctionItWasAddedWith_NoLongerFires()
        {
            var mgr = new LuaScriptMgr();
            FF_VirtualUIManWrap.Register(mgr.lua.L);

            object[] ret = mgr.lua.DoString("local n = 0 local f = function(s) n = n + 1 end local M = FF.VirtualUIMan " +
                "M.AddLabelHyperlinkClickListener(1, f) M.OnClickLabelHyperlink(1, 'a') M.RemoveChatHyperlinkClickListener(1, f) M.OnClickLabelHyperlink(1, 'b') return n");
            // n counts the listener's calls: the click before removal fires it and the click after
            // does not, so the result is 1.
            Assert.Equal(1.0, ret[0]);
            mgr.Destroy();
        }
    }
}
