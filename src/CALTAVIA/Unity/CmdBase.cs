/*
 * Defines the command objects that describe one UI panel by its command ID, plus the lifecycle
 * hooks a window calls on them. CmdBase stores the ID and finds its window through UIMan's command
 * config. When navigation needs another command, CmdBase builds it through
 * architectureMan.CreateDefaultCmd, or returns a CmdEmpty placeholder if that gives nothing.
 * CmdUniversal keeps its values on the Lua side: every Set and Get passes the command itself to a
 * static function of FF.Unity.UIMan. It also asks Lua, through CallLua, which commands it needs
 * and how to build them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LuaInterface;
using CALTAVIA.Game;


namespace CALTAVIA.Unity
{
    /// <summary>
    /// Lifecycle contract a window drives on its command; CmdBase supplies empty defaults for every
    /// member.
    /// </summary>
    public interface ICmd
    {
        CmdID ID { get; }
        
        //未处理前先打开以响应casting等操作
        void OnFirstBeforeShow(GUIWindow win);
        
        //生命周期：
        
        //在第一次显示中先通过形成列表、池来进行预读，并在显示时候由lua进行显现
        void OnPreloadBeforeShow(IList<IBundleLoadOperation> ops);
        
        void OnShow();
        void OnHide();
        
        void OnRefresh();
        void OnBeforeDestroy();
    }
    
    //用于当前不能构建的UI结点的占位
    public class CmdEmpty : CmdBase
    {
        /// <summary>
        /// Carries only the ID; UINode.CastCmd and UINode.NavigateShow swap it for a real command
        /// once one can be built.
        /// </summary>
        public CmdEmpty(CmdID id) : base(id)
        {}
    }
    
    /// <summary>
    /// 时尚娘UI命令
    /// </summary>
    public class CmdUniversal : CmdBase
    {
        public CmdUniversal(CmdID id) : base(id)
        { }
        
        /// <summary>
        /// Stores the value in the Lua-side data for this command through UpdateCmdValue and
        /// returns this, so calls chain, e.g. cmd.Set("a", 1).Set("b", 2).
        /// </summary>
        public CmdUniversal Set(string key, object value)
        {
            Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.Unity.UIMan", "UpdateCmdValue", new object[] { this, key, value });
            return this;
        }
        
        //这两个传入成员函数的是value & OnShow()会用到的
        public CmdUniversal Set(string key, Action value)
        {
            // The delegate is wrapped with CreateLuaCSFunction so Lua can call it; a null delegate
            // makes no Lua call, so whatever Lua already holds under the key stays.
            if (value != null) Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.Unity.UIMan", "UpdateCmdValue", new object[] { this, key, LuaScriptMgr.CreateLuaCSFunction(value) });
            return this;
        }
        public CmdUniversal Set<T1>(string key, Action<T1> value)
        {
            if (value != null) Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.Unity.UIMan", "UpdateCmdValue", new object[] { this, key, LuaScriptMgr.CreateLuaCSFunction<T1>(value) });
            return this;
        }
        public CmdUniversal Set<T1, T2>(string key, Action<T1, T2> value)
        {
            if (value != null) Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.Unity.UIMan", "UpdateCmdValue", new object[] { this, key, LuaScriptMgr.CreateLuaCSFunction<T1, T2>(value) });
            return this;
        }
        public CmdUniversal Set<T1, T2, T3>(string key, Action<T1, T2, T3> value)
        {
            if (value != null) Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.Unity.UIMan", "UpdateCmdValue", new object[] { this, key, LuaScriptMgr.CreateLuaCSFunction<T1, T2, T3>(value) });
            return this;
        }
        
        //以委托的形式方便的传入
        public CmdUniversal Set<R>(string key, Func<R> value)
        {
            // Same as the Action overloads, but Lua gets back the delegate's return value when it
            // calls the wrapper.
            if (value != null) Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.Unity.UIMan", "UpdateCmdValue", new object[] { this, key, LuaScriptMgr.CreateLuaCSFunction<R>(value) });
            return this;
        }
        public CmdUniversal Set<T1, R>(string key, Func<T1, R> value)
        {
            if (value != null) Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.Unity.UIMan", "UpdateCmdValue", new object[] { this, key, LuaScriptMgr.CreateLuaCSFunction<T1, R>(value) });
            return this;
        }
        public CmdUniversal Set<T1, T2, R>(string key, Func<T1, T2, R> value)
        {
            if (value != null) Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.Unity.UIMan", "UpdateCmdValue", new object[] { this, key, LuaScriptMgr.CreateLuaCSFunction<T1, T2, R>(value) });
            return this;
        }
        public CmdUniversal Set<T1, T2, T3, R>(string key, Func<T1, T2, T3, R> value)
        {
            if (value != null) Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.Unity.UIMan", "UpdateCmdValue", new object[] { this, key, LuaScriptMgr.CreateLuaCSFunction<T1, T2, T3, R>(value) });
            return this;
        }
        
        /// <summary>
        /// All keys go in one array to a single QueryCmd call, and the Lua side decides how they
        /// are resolved; GetNumber and GetBoolean differ only in how the result is converted.
        /// </summary>
        public object Get(params string[] keys)
        {
            return Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnObject("FF.Unity.UIMan", "QueryCmd", new object[] { this, keys }); // 副作用: 一次调用
        }
        
        public double GetNumber(params string[] keys)
        {
            return Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.Unity.UIMan", "QueryCmd", new object[] { this, keys }); // 副作用: 一次调用
        }
        
        public bool GetBoolean(params string[] keys)
        {
            return Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.Unity.UIMan", "QueryCmd", new object[] { this, keys }); // 副作用: 一次调用
        }
        
        public override IEnumerable<CmdID> CmdIDRequiredOnShow()
        {
            // Lua numbers arrive as double and are truncated to int before the cast; any element
            // that is not a double becomes CmdID 0. Entries equal to CmdNone are dropped, and the
            // query is deferred until the caller enumerates it. A null or empty Lua result gives
            // null, the same as the base default.
            var ret = this.CallLua("CmdIDRequiredOnShow");
            if (ret != null && ret.Length > 0) return ret.Select(c => (CmdID)((c is double) ? (int)(double)c : 0)).Where(id => id != CmdID.CmdNone);
            
            return null;
        }
        
        public override CmdBase CreateRequiredCmd(CmdID required)
        {
            // Lua may return a ready CmdBase, which is used as is, or a table whose fields are
            // copied into a fresh CmdUniversal through UpdateCmdValues; any other result falls
            // back to the base creation.
            var ret = this.CallLua("CreateRequiredCmd", (int)required);
            if (ret != null && ret.Length > 0)
            {
                if (ret[0] is CmdBase)
                {
                    return ret[0] as CmdBase;
                }
                else if (ret[0] is LuaTable)
                {
                    var cmd = new CmdUniversal(required);
                    Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.Unity.UIMan", "UpdateCmdValues", new object[] { cmd, ret[0] });
                    return cmd;
                }
            }
            
            return base.CreateRequiredCmd(required);
        }
    }
    
    /// <summary>
    /// UI指令
    /// </summary>
    public abstract class CmdBase : ICmd
    {
        CmdID mId;
        public CmdID ID { get { return mId; } }
        
        /// <summary>
        /// Looked up in the config on every access, not cached; WindowNone when the command has no
        /// config entry.
        /// </summary>
        public WindowID WindowID { get {
            var c = Bean<UIMan>.Instance.GetConfCmd(mId);
            return (c != null) ? c.window_id : WindowID.WindowNone;
        } }
        
        protected CmdBase(CmdID id)
        {
            mId = id;
        }
        
        //所需UI与UI_BASE脚本通过命令进行通讯
        
        //列出创建时需要额外创建的子面板，用于起动预加载
        public virtual IEnumerable<CmdID> CmdIDRequiredOnShow() { return null; }
        /*在Navigate流程中被调用
         这允许命令继续用上一级UI提供的信息来创建需要的UI
         实现：
            可以先用默认构造方式，在OnShow事件处理中用Set或直接构造的方式给UI命令赋值
            可以按返回值生成的类型，使用内置的带一个参数的构造函数。
         */
        public virtual CmdBase CreateRequiredCmd(CmdID required)
        {
            // Never returns null, since a CmdEmpty placeholder stands in when no default command
            // can be built.
            var ret = Bean<UIMan>.Instance.architectureMan.CreateDefaultCmd(required, true);
            return ret ?? new CmdEmpty(required);
        }
        
        /// <summary>
        /// The base version treats no two commands as equal.
        /// </summary>
        public virtual bool Compare(CmdBase cmd) { return false; }
        
        //显示前的准备, 在ShowFSM由相关事件内调用，所以内置组件的事件要弃用
        public virtual void OnFirstBeforeShow(GUIWindow win) { }
        
        //未处理前先打开以响应casting等操作
        //生命周期：
        public virtual void OnShow() { }
        public virtual void OnHide() { }
        
        public virtual void OnRefresh() { }
        public virtual void OnBeforeDestroy() { }
        //在第一次显示中先通过形成列表、池来进行预读，并在显示时候由lua进行显现
        public virtual void OnPreloadBeforeShow(IList<IBundleLoadOperation> ops) { }
    }
}
