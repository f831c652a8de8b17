/*
 * Exposes game services to Lua as static methods. Most methods pass their arguments on to shared
 * manager instances reached through Bean<T> or Singleton<T>, converting Lua tables and functions
 * into C# arrays, lists, delegates and config objects along the way. Timestamps cross this
 * boundary in milliseconds on the Lua side and are divided or multiplied by 1000 around the
 * second-based time manager. Local settings are read and written through the settings manager's
 * dataSaveLocal and written to disk with SaveLocal. Several Set/Remove pairs keep a Lua table or
 * function in a static field and subscribe a private handler to a manager event; every Set adds
 * one more subscription until the matching Remove runs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using CALTAVIA;
using CALTAVIA.Unity;

using Anim;

using Client;
using Client.Character;

using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA.Game
{
    /// <summary>
    /// lua接口类
    /// </summary>
    public static class LuaGameAPI
    {
        /// <summary>
        /// Lua callback for surprise-shop charge results. SetPaySurpriseShopChargeCallback assigns
        /// it, OnBuySurpriseShopChargeSuccess invokes it, and ClearPaySurpriseShopChargeCallback
        /// sets it back to null.
        /// </summary>
        static LuaInterface.LuaFunction onSurpriseShopBuySuccess = null;

        /// <summary>
        /// Reads and writes the settings manager's flag directly, so Lua and C# share one value.
        /// The property itself makes no SaveLocal call.
        /// </summary>
        public static bool CellphoneBindViewed
        {
            get { return Bean<SettingsMan>.Instance.CellphoneBindViewed; }
            set { Bean<SettingsMan>.Instance.CellphoneBindViewed = value; }
        }
        #region Instantiate

        /// <summary>
        /// Clones the component's whole GameObject and returns the component of the same runtime
        /// type on the copy, so Lua gets a component back rather than a GameObject. A null
        /// component, or a failed clone, returns null.
        /// </summary>
        public static Component InstantiateGameObject(Component comp)
        {
            if (comp != null)
            {
                var gameObject = UnityEngine.Object.Instantiate(comp.gameObject);
                if (gameObject != null)
                {
                    // GetComponent with the exact runtime type returns the first component of that
                    // type on the clone.
                    return gameObject.GetComponent(comp.GetType());
                }
            }
            return null;
        }

        /// <summary>
        /// GameObject overload: a null original returns null instead of being passed to
        /// Instantiate, which rejects a null original.
        /// </summary>
        public static GameObject InstantiateGameObject(GameObject go)
        {
            if (go != null)
            {
                return UnityEngine.Object.Instantiate(go);
            }
            return null;
        }

        #endregion

        #region register

        /// <summary>
        /// Single-argument form: passes null as the rename to the same LuaMan call that the
        /// two-argument overload uses.
        /// </summary>
        public static void RegisterNamespace(string ns)
        {
            Bean<LuaMan>.Instance.RegisterNamespace(ns, null);
        }

        public static void RegisterNamespace(string ns, string rename)
        {
            Bean<LuaMan>.Instance.RegisterNamespace(ns, rename);
        }
          

        #endregion

        #region Log

        /// <summary>
        /// The logging helpers route Lua messages to the matching LogMan level: normal, warning,
        /// error, crash, net and verbose net.
        /// </summary>
        public static void Log(string str)
        {
            LogMan.Log(str);
        }

        public static void LogWarning(string str)
        {
            LogMan.Warning(str);
        }

        public static void LogError(string str)
        {
            LogMan.Error(str);
        }

        public static void LogCrash(string str)
        {
            LogMan.Crash(str);
        }

        public static void LogNet(string str)
        {
            LogMan.Net(str);
        }

        public static void LogNetVerbose(string str)
        {
            LogMan.NetVerbose(str);
        }

        #endregion

        #region Exception
        /// <summary>
        /// Lets Lua raise an FFException from a plain integer. The cast to FFResult is unchecked,
        /// so an int outside the named members still produces an exception that carries that raw
        /// value.
        /// </summary>
        public static void ThrownFFException(int result, params object[] args)
        {
            throw new FFException((FFResult)result, args);
        }

        /// <summary>
        /// Rethrows an exception object handed over from Lua. A null argument is ignored and the
        /// method returns normally, instead of executing throw null.
        /// </summary>
        public static void ThrownException(System.Exception e)
        {
            if (e != null)
                throw e;
        }
        #endregion

        #region Login task
        /// <summary>
        /// Wraps a Lua function as a Func&lt;NetworkTask&gt; for the login commit flow. Every
        /// invocation of the delegate calls the Lua function again. A NetworkTask result is
        /// returned as is; any other result becomes null. A null func produces a null delegate, not
        /// a delegate that fails later.
        /// </summary>
        public static System.Func<NetworkTask> CreateTaskCommitFunc(LuaInterface.LuaFunction func)
        {
            if (func == null)
                return null;

            System.Func<NetworkTask> cf = delegate()
            {
                object o = func.CallAndReturnObject();
                if (o is NetworkTask)
                {
                    return o as NetworkTask;
                }
                else
                {
                    // Non-null values of another type are dropped without a log entry; only a
                    // missing return value produces the warning.
                    if (o == null)
                    {
                        LogMan.Warning("Everytime you initiate a login NetworkCommit, you should return a task.");
                    }
                    return null;
                }
            };
            return cf;
        }
        #endregion


        #region TimeMan

        /// <summary>
        /// milliseconds
        /// </summary>
        /// <returns></returns>
        public static long CurTime()
        {
            // TimeMan.Now is scaled by 1000 for Lua, so a value of 1000 becomes 1000000. The
            // result is always a whole multiple of 1000 ms.
            return Bean<TimeMan>.Instance.Now * 1000;
        }

        /// <summary>
        /// 开服时间
        /// </summary>
        /// <returns></returns>
        public static long ServerBornTime()
        {
            // Returns 0 while the run data has no server or no connected entry, so Lua has to
            // treat 0 as "unknown". Otherwise bornTime is scaled by 1000, the same way as CurTime.
            if (Singleton<DataRun>.Instance.server == null || Singleton<DataRun>.Instance.server.connected == null)
                return 0;
            return Singleton<DataRun>.Instance.server.connected.bornTime * 1000;
        }

        /// <summary>
        /// 根据毫秒时间戳获取当天0点时间戳
        /// </summary>
        /// <param name="t">毫秒时间戳</param>
        /// <returns></returns>
        public static long BeginningOfDay(long t)
        {
            // Converts milliseconds to seconds for TimeMan and back again. Integer division drops
            // the sub-second part first: 90061500 ms becomes 90061 s, and the day start TimeMan
            // returns for that value is multiplied by 1000.
            return Bean<TimeMan>.Instance.BeginningOfDay(t / 1000) * 1000;
        }

        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="t">毫秒</param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string FormatTime(long t, string format)
        {
            // The millisecond input is truncated to whole seconds before TimeMan formats it as
            // server time with the given format.
            return Bean<TimeMan>.Instance.ServerTime(t / 1000, format);
        }

        public static int DayOfWeek(long t)
        {
            // Returns TimeMan's day value cast to int. GetDayOfWeek further down also maps this
            // value through TimeUtil, so the two methods can return different numbers for the same
            // time.
            return (int)Bean<TimeMan>.Instance.DayOfWeek(t / 1000);
        }

        /// <summary>
        /// 获取当前服务器UTC时间
        /// </summary>
        /// <returns></returns>
        public static DateTime CurTimeData()
        {
            // Returns a DateTime, not a millisecond number like the other helpers in this region.
            return Bean<TimeMan>.Instance.ServerUtcDateTime();
        }

        /// <summary>
        /// 转换成到UTC时间
        /// </summary>
        /// <param name="t">毫秒</param>
        /// <returns></returns>
        public static long ServerUtcTime(long t)
        {
            // Converts milliseconds to seconds, then to a date through TimeUtil.CTimeToDate.
            // TimeMan turns that date into a server UTC value in seconds, which is scaled back to
            // milliseconds.
            return Bean<TimeMan>.Instance.ServerUtcTime(TimeUtil.CTimeToDate(t / 1000)) * 1000;
        }

        /// <summary>
        /// Arg waitTime:多少秒之后执行action
        /// </summary>
        /// <param name="waitTime"></param>
        /// <param name="action"></param>
        public static void AddWaitTimeAction(float waitTime, System.Action action, bool allowDuplicate = true)
        {
            // The delay is a float in seconds, unlike the millisecond timestamps above.
            // allowDuplicate is passed to TimeMan unchanged.
            Bean<TimeMan>.Instance.AddWaitTimeAction(waitTime, action, allowDuplicate);
        }

        #endregion

        #region Lua

        public static void EnableWarningOnWrapMissing(bool enable)
        {
            // Pass-through to LuaMan's switch for warnings about missing wrappers.
            Bean<LuaMan>.Instance.EnableWarningOnWrapMissing(enable);
        }

        #endregion
               
        #region AtcController
        /// <summary>
        /// 播放动画
        /// </summary>
        /// <param name="confId"></param>
        /// <returns></returns>
        public static Anim.AnimController PlayAnim(int confId)
        {
            // Plays by config id with every other AnimController.Play argument left at its
            // default. The controller is returned so Lua can keep a handle to it.
            return Anim.AnimController.Play(confId);
        }

        public static Anim.AnimController PlayAnimWithParam(int confId, LuaInterface.LuaFunction func)
        {
            // Every message the animation raises is passed to the Lua function as a string. The
            // callback always answers AnimReaction.None, so Lua can observe messages but cannot
            // change the reaction. func must be non-null, because it is called when the first
            // message arrives.
            return Anim.AnimController.Play(confId, null, 0, null, null, (Anim.AnimController controller, string msg) => 
            {
                func.Call(msg);
                return Anim.AnimReaction.None;
            });
        }

        /// <summary>
        /// 强行播放动画
        /// </summary>
        /// <param name="confId"></param>
        /// <param name="onFinish"></param>
        /// <returns></returns>
        public static Anim.AnimController ForcePlayAnim(int confId, System.Action onFinish) {
            // Uses ForcePlay instead of Play and passes onFinish as the completion callback. No
            // message handler is set.
            return Anim.AnimController.ForcePlay(confId, null, 0, null, onFinish, null);
        }

        public static void PlayGetHeroAnim(int heroId)
        {
            // Opens the new-hero screen only when the hero config exists and has HasGetAnimation
            // set. In every other case nothing is shown and nothing is logged.
            ConfHero conf = Config.Get<ConfHero>(heroId);
            if (conf != null)
            {
                if (conf.HasGetAnimation)
                {
                    GUIGetHeroNew.ShowGetNewHero(conf, false, null);
                }
            }
        }

        #endregion

        #region timeLimitedActivity

        public static void SetTimeLimitedWindowPopedFlag(int activityId)
        {
            // Records that the activity's window has been shown and saves at once. When local save
            // data is not loaded, the call does nothing.
            if (Bean<SettingsMan>.Instance.dataSaveLocal != null) {
                Bean<SettingsMan>.Instance.dataSaveLocal.SetTimeLimitedWindowPopedFlag(activityId);
                Bean<SettingsMan>.Instance.SaveLocal();
            }
        }

        public static bool GetTimeLimitedWindowPopedFlag(int activityId)
        {
            // Without local save data the answer is false, the same as for a window that has never
            // been shown.
            if (Bean<SettingsMan>.Instance.dataSaveLocal != null)
            {
                return Bean<SettingsMan>.Instance.dataSaveLocal.GetTimeLimitedWindowPopedFlag(activityId);
            }
            return false;
        }
        #endregion

        #region NewState

        /// <summary>
        /// Maps a name sent from Lua to one of the saved id lists in newState by exact string
        /// match. An unknown name, or missing local save data, returns null. Only the pet list is
        /// created on demand; the other three lists are returned as stored.
        /// </summary>
        static List<long> FindNewStateWithName(string stateName)
        {
            DataSaveLocal save = Bean<SettingsMan>.Instance.dataSaveLocal;
            if (save == null)
                return null;

            if (stateName == "activityDataIsNew")
            {
                return save.newState.activityDataIsNew;
            }
            else if (stateName == "activityIsNew")
            {
                return save.newState.activityIsNew;
            }
            else if (stateName == "activityShowIsNew")
            {
                return save.newState.activityShowIsNew;
            } else if (stateName == "petIsNew") {
                // Creating the pet list on first use lets SaveNewState add to it instead of
                // returning early on null.
                if (save.newState.petIsNew == null)
                    save.newState.petIsNew = new List<long>();

                return save.newState.petIsNew;
            }

            return null;
        }

        /// <summary>
        /// Returns null both for an unknown name and for an empty list, so Lua gets nil rather than
        /// an empty array. ToArray returns a copy, so changing the array in Lua does not alter the
        /// saved list.
        /// </summary>
        public static long[] GetNewState(string stateName)
        {
           var d = FindNewStateWithName(stateName);
            return d != null && d.Count > 0 ? d.ToArray() : null;
        }

        /// <summary>
        /// Applies the additions first and then the removals, directly to the named list. The list
        /// changes in memory only and reaches disk at the next SaveLocal. An unknown name or
        /// missing save data makes the call a no-op.
        /// </summary>
        public static void SaveNewState(string stateName, LuaInterface.LuaTable added, LuaInterface.LuaTable removed)
        {
            var d = FindNewStateWithName(stateName);
            if (d == null)
                return;
            
            if (added != null)
            {
                // Every value is cast to string by the foreach; a value of any other type throws
                // an InvalidCastException. Null entries are skipped.
                foreach (string val in added.Values)
                {
                    if (val == null)
                        continue;

                    // Strips the last two characters and parses the rest as a long, so "4205xy"
                    // becomes 4205. A string shorter than two characters throws, and so does a
                    // remainder that is not numeric.
                    long activityId = long.Parse(val.Substring(0, val.Length - 2));
                    // Ids of zero or below are ignored, and the Contains check stops the same id
                    // from being stored twice.
                    if (activityId > 0 && !d.Contains(activityId))
                    {
                        d.Add(activityId);
                    }
                }
            }

            if (removed != null)
            {
                foreach (string val in removed.Values)
                {
                    if (val == null)
                        continue;

                    // Removal strips the suffix the same way, so added and removed entries have to
                    // use the same string format.
                    long activityId = long.Parse(val.Substring(0, val.Length - 2));
                    if (activityId > 0 && d.Contains(activityId))
                    {
                        d.Remove(activityId);
                    }
                }
            }
        }


        /// <summary>
        /// Returns 0 for an activity that has never been visited. dataSaveLocal is not null-checked
        /// here, so local save data must already be loaded.
        /// </summary>
        public static long GetActivityLastVisitTime(int activityId)
        {
            var visitDict = Bean<SettingsMan>.Instance.dataSaveLocal.activityVisit;
            return visitDict.ContainsKey(activityId) ? visitDict[activityId] : 0;
        }

        /// <summary>
        /// Overwrites any earlier time for the activity and saves at once. The time is stored
        /// exactly as given, with no unit conversion.
        /// </summary>
        public static void SetActivityVisitTime(int activityId, long time)
        {
            var visitDict = Bean<SettingsMan>.Instance.dataSaveLocal.activityVisit;
            visitDict[activityId] = time;
            Bean<SettingsMan>.Instance.SaveLocal();
        }

        public static bool GetStarPraised()
        {
            // Returns false when local save data is not loaded.
            return Bean<SettingsMan>.Instance.dataSaveLocal != null ? Bean<SettingsMan>.Instance.dataSaveLocal.starPraised : false;
        }

        public static void SetStarPraised(bool praised)
        {
            // Writes and saves only when local save data exists; otherwise the call has no effect.
            if (Bean<SettingsMan>.Instance.dataSaveLocal != null) {
                Bean<SettingsMan>.Instance.dataSaveLocal.starPraised = praised;
                Bean<SettingsMan>.Instance.SaveLocal();
            }
        }

        /// <summary>
        /// Same pattern as SetStarPraised: the write and the save happen only when local save data
        /// is present.
        /// </summary>
        public static void SetSubscribedState(bool state)
        {
            if (Bean<SettingsMan>.Instance.dataSaveLocal != null)
            {
                Bean<SettingsMan>.Instance.dataSaveLocal.hadSubscribed = state;
				Bean<SettingsMan>.Instance.SaveLocal();
            }
        }

        public static bool GetSubscribedState()
        {
            return Bean<SettingsMan>.Instance.dataSaveLocal != null ? Bean<SettingsMan>.Instance.dataSaveLocal.hadSubscribed : false;
        }

        /// <summary>
        /// Lets Lua write to disk changes made through helpers that do not save on their own, such
        /// as SaveNewState.
        /// </summary>
        public static void SaveLocal()
        {
            Bean<SettingsMan>.Instance.SaveLocal();
        }

        #endregion

        /// <summary>
        /// 根据Lua table 创建数组
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static System.Array CreateArray(Type elemType, LuaInterface.LuaTable table)
        {
            // A null table returns null, not an empty array.
            if (table == null)
                return null;

            // The array length is fixed from table.Count. The index guard below stops any write
            // past the end if Values yields more entries than that.
            Array array = Array.CreateInstance(elemType, table.Count);
            int index = 0;
            foreach (object o in table.Values)
            {
                if (index < array.Length)
                {
                    // Only values whose runtime type is exactly elemType are kept; every other
                    // value is written as null. For a value-type array such as int, a value
                    // arriving as a double is therefore stored as the default 0.
                    if (o == null || o.GetType() == elemType)
                        array.SetValue(o, index);
                    else
                        array.SetValue(null, index);
                    ++index;
                }
            }
            return array;
        }

        /// <summary>
        /// Builds a list from a table of GSimpleHero objects. Null entries are kept as null items.
        /// The first entry of any other type logs an error and stops the loop, so the list holds
        /// only the entries before it. table must be non-null.
        /// </summary>
        public static List<GSimpleHero> CreateGSimpleHeroList(LuaInterface.LuaTable table)
        {
            List<GSimpleHero> simpleHeroList = new List<GSimpleHero>();
            foreach (object o in table.Values)
            {
                if (o == null || o.GetType() == typeof(GSimpleHero))
                    simpleHeroList.Add(o as GSimpleHero);
                else
                {
                    LogMan.Error("LuaGameAPI CreateGSimpleHeroList obj is not GSimpleHero");
                    break;
                }
            }
            return simpleHeroList;
        }

        /// <summary>
        /// Finds a named control for Lua in three steps. First it locates a UIResource set, either
        /// on the behaviour itself or on a window or view component of the same GameObject. Then it
        /// takes the first component item whose key matches. Finally it checks that item against
        /// className. When no resource set is found at all, it falls back to behaviour.GetValueEx
        /// with the key.
        /// </summary>
        public static UnityEngine.Object GetControl(MonoBehaviour behaviour, string className, string key)
        {
            GUIUniversalWindow w = null;
            GUIUniversalView v = null;
            UIResource resources = null;
            // The behaviour's own type is tested before any GetComponent lookup, so a behaviour
            // that is itself a view or window uses its own resources.
            if (behaviour is GUIUniversalView)
                resources = (behaviour as GUIUniversalView).resources;
            else if (behaviour is GUIUniversalWindow)
                resources = (behaviour as GUIUniversalWindow).resources;
            else if (behaviour is GUIUniversalListItem)
                resources = (behaviour as GUIUniversalListItem).GetResources();
            else if (behaviour is UIUniversalLayoutViewItem)
                resources = (behaviour as UIUniversalLayoutViewItem).resources;
            else if ((w = behaviour.GetComponent<GUIUniversalWindow>()) != null)
                resources = w.resources;
            else if ((v = behaviour.GetComponent<GUIUniversalView>()) != null)
                resources = v.resources;

            if (resources != null && resources.componentItems != null)
            {
                UIResourceComponentItem res = resources.componentItems.FirstOrDefault(r => r.key == key);
                // An item with a null value counts as not found and returns null. The type check
                // accepts an exact match or a dotted suffix: className "UISprite" matches typeName
                // "NS.UISprite" but not "NS.MyUISprite".
                if (res != null && res.value != null)
                {
                    // check type
                    if (res.typeName == className || res.typeName.EndsWith("." + className, StringComparison.Ordinal))
                        return res.value;
                    else if (className == "GameObject")
                    {
                        // The stored value can be a GameObject or a component. For the className
                        // "GameObject", either form is reduced to its GameObject.
                        if (res.value is GameObject)
                            return res.value as GameObject;
                        else if (res.value is Component)
                            return (res.value as Component).gameObject;
                    }
                    else
                    {
                        // Any other className is looked up with GetComponent(string) on the stored
                        // object's GameObject, which returns null when no component of that name
                        // exists.
                        if (res.value is GameObject)
                            return (res.value as GameObject).GetComponent(className);
                        else if (res.value is Component)
                        {
                            return (res.value as Component).GetComponent(className);
                        }
                    }
                }
            }
            else if (resources == null)
            {
                // This fallback runs only when no resource set was found. A resource set whose
                // componentItems is null returns null instead.
                return behaviour.GetValueEx<UnityEngine.Object>(key);
            }

            return null;
        }

        public static string GetLocale(string key)
        {
            return Locale.L(key);
        }

        /// <summary>
        /// Copies the table's values into an object array and wraps it in a ListProvider. A null
        /// table returns null.
        /// </summary>
        public static CALTAVIA.Unity.ListProvider CreateFromLuaTable(LuaInterface.LuaTable luaTable)
        {
            if (luaTable != null)
            {
                object[] datas = luaTable.ToArray();
                return new CALTAVIA.Unity.ListProvider(datas);
            }
            return null;
        }


        /// <summary>
        /// 尝试寻路
        /// </summary>
        /// <param name="pathFindType"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void TryPathFinding(PathFindType pathFindType, int key, int value)
        {
            // Builds a temporary ConfPathFind from the three values instead of reading one from
            // config, then passes it to the path-finding manager with true as the second argument.
            UIPathFindingMan pathFindingMan = Bean<UIPathFindingMan>.Instance;
            ConfPathFind confPathFind = new ConfPathFind();
            confPathFind.path_type = pathFindType;
            confPathFind.key = key;
            confPathFind.value = value;
            pathFindingMan.TryPathFinding(confPathFind, true);
        }

        /// <summary>
        /// 弹出通用提示
        /// </summary>
        /// <param name="message"></param>
        public static void ShowSystemNormalMessage(string message)
        {
            // Pass-through to the shared UIUtils message popups; the error variant below works the
            // same way.
            UIUtils.ShowSystemNormalMessage(message);
        }

        /// <summary>
        /// 弹出通用错误提示
        /// </summary>
        /// <param name="message"></param>
        public static void ShowSystemErrorMessage(string message)
        {
            UIUtils.ShowSystemErrorMessage(message);
        }

        /// <summary>
        /// 获取物品描述
        /// </summary>
        public static string GoodsDesc(EGoodsType type, int id, int count, bool countNeed = false)
        {
            return Bean<ItemMan>.Instance.GoodsDesc(type, id, count, countNeed);
        }

        /// <summary>
        /// 将对手信息转换为竞技场对手类型
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static DataArenaEnemyItem ToDataArenaEnemyItem(GSimpleRoleInfo info)
        {
            // Always passes false as the second argument to NetDataUtil.
            return NetDataUtil.ToDataArenaEnemyItem(info, false);
        }

        /// <summary>
        /// Shows the title tooltip anchored to the widget's rectangle in UI-root coordinates.
        /// Nothing happens for an unknown title id or a null widget.
        /// </summary>
        public static void ShowTitleTips(int titleId, GameObject widget)
        {
            ConfTitle conf = Config.Get<ConfTitle>(titleId);
            if (conf != null && widget != null)
            {
                CmdTipTitle cmd = new CmdTipTitle(UIUtils.WidgetRectInUIRoot(widget));
                cmd.conf = conf;
                Bean<UIMan>.Instance.NavigateShow(cmd);
            }
        }

        /// <summary>
        /// 判断是否可以跳转
        /// </summary>
        /// <param name="type"></param>
        /// <param name="obtainWayId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool CanJumpEx(ConfObtainWay.WayType type, int obtainWayId = 0, int value = 0)
        {
            // The check is done by the Lua function CALTAVIA.JumpTool.CanJumpEx. This method only
            // passes the arguments through LuaMan and returns the boolean result; JumpToEx and
            // IsTopTournamentOpenEx below follow the same pattern.
            return Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("CALTAVIA.JumpTool", "CanJumpEx", type, obtainWayId, value);
        }

        /// <summary>
        /// 尝试跳转到某处
        /// </summary>
        public static bool JumpToEx(ConfObtainWay.WayType type, int obtainWayId = 0, int param = 0)
        {
            return Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("CALTAVIA.JumpTool", "JumpToEx", type, obtainWayId, param);
        }

        /// <summary>
        /// Checks if is top tournament open.
        /// </summary>
        /// <returns>
        /// <c>true</c> if is top tournament open; otherwise, <c>false</c>.
        /// </returns>
        /// <param name="isOpen">
        /// 是否需要弹出提示
        /// </param> 
        public static bool IsTopTournamentOpenEx(bool isOpen)
        {
            return Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("CALTAVIA.TopTournamentMan", "IsTopTournamentOpenEx", isOpen);
        }

        /// <summary>
        /// Calls the Lua EnemyDatas function through VirtualLuaMan. If its first return value is a
        /// table, every value is added to the list with an as-cast, so an entry of another type
        /// becomes a null item instead of being skipped. When the first return value is not a
        /// table, an empty list is returned. The return array itself must be non-null.
        /// </summary>
        public static List<DataArenaEnemyItem> GetTopTournamentEnemyDatas()
        {
            List<DataArenaEnemyItem> listData = new List<DataArenaEnemyItem>();
            object[] ret = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.TopTournamentMan", "EnemyDatas");
            if (ret.Length > 0)
            {
                LuaInterface.LuaTable enemyDatas = ret[0] as LuaInterface.LuaTable;
                if (enemyDatas != null)
                {
                    IEnumerator enumerator = enemyDatas.Values.GetEnumerator();
                    while(enumerator.MoveNext())
                    {
                        listData.Add(enumerator.Current as DataArenaEnemyItem);
                    }
                }
            }

            return listData;
        }

        /// <summary>
        /// Starts a cash payment through SDKMan. The price and gift id go with the fixed code 7,
        /// the localized description fills both text arguments, and the payment channel string is
        /// fixed.
        /// </summary>
        public static void PayCashToBuyTimeLimitedGift(int giftId, int price, string des)
        {
            Bean<CALTAVIA.Unity.SDKMan>.Instance.PayCash(price, giftId, 7, Locale.L(des), Locale.L(des), "PAY_GOOGLE");
        }

        public static void PayCashToBuySurpriseShopItem(int shopItemId, float price, string des)
        {
            // Same call as above, with a float price and the fixed code 20.
            Bean<CALTAVIA.Unity.SDKMan>.Instance.PayCash(price, shopItemId, 20, Locale.L(des), Locale.L(des), "PAY_GOOGLE");
        }

        /// <summary>
        /// Chooses the purchase description by luhan_type, then pays with the config's price and id
        /// under code 4. FEATURE and TITLE localize the name of the main bonus's item-feature or
        /// title config, or use an empty string if that config is missing. FLOWERS takes the first
        /// flower row with this feature id. Any other type leaves des null. An unknown
        /// fortuneFeatureId does nothing.
        /// </summary>
        public static void PayCashToBuyLuHanItem(int fortuneFeatureId)
        {
            ConfFortuneFeature conf = Config.Get<ConfFortuneFeature>(fortuneFeatureId);
            if (conf != null)
            {
                string des = null;
                if (conf.luhan_type == LuHanActivityType.FEATURE)
                {
                    ConfItemFeature confFeature = Config.Get<ConfItemFeature>(conf.main_bonus.bonus_id);
                    des = confFeature != null ? Locale.L(confFeature.name) : "";
                }
                else if (conf.luhan_type == LuHanActivityType.FLOWERS)
                {
                    // Size warnings are paused for the ReadFullDict call, which loads the entire
                    // flower table, and are resumed right after the scan.
                    ConfigStreamReader.PauseSizeWarning(ConfigStreamReader.Reasons.Loading);
                    var dict = Config.ReadFullDict<ConfFortuneLuHanFlower>();
                    foreach (var confObj in dict.Values)
                    {
                        if (confObj.fortune_feature_id == fortuneFeatureId)
                        {
                            // ButtonName is used as stored; it is not passed through Locale.L as
                            // in the other two branches.
                            des = confObj.ButtonName;
                            break;
                        }
                    }
                    ConfigStreamReader.ResumeSizeWarning(ConfigStreamReader.Reasons.Loading);
                    // Logs an error when no row matched or its name is empty, but PayCash still
                    // runs afterwards with that value.
                    if (string.IsNullOrEmpty(des))
                    {
                        LogMan.Error("fortune feature id = {0}, 找不到相关配置", fortuneFeatureId);
                    }
                }
                else if (conf.luhan_type == LuHanActivityType.TITLE)
                {
                    ConfTitle confTitle = Config.Get<ConfTitle>(conf.main_bonus.bonus_id);
                    des = confTitle != null ? Locale.L(confTitle.name) : "";
                }
                Bean<CALTAVIA.Unity.SDKMan>.Instance.PayCash(conf.price, conf.id, 4, des, des, "PAY_GOOGLE");
            }
        }

        /// <summary>
        /// 根据Id获取服务器名字
        /// </summary>
        /// <param name="serverId"></param>
        /// <returns></returns>
        public static string GetServerNameById(int serverId)
        {
            // Returns an empty string, not null, for an unknown server id.
            var conf = Bean<EnterMan>.Instance.GetConfServerById(serverId);
            if (conf == null)
                return string.Empty;
            return conf.Name;

        }

		/// <summary>
		/// 获取大乱斗简写的服务器名字（含序号）
		/// </summary>
		/// <param name="serverId"></param>
		/// <returns></returns>
		public static string GetSimpleCrossServerName(int serverId)
		{
			return Bean<EnterMan>.Instance.GetSimpleCrossServerName(serverId);
		}

		/// <summary>
		/// 获取大乱斗不简写的服务器名字（含序号）
		/// </summary>
		/// <param name="serverId"></param>
		/// <returns></returns>
		public static string GetFullCrossServerName(int serverId)
		{
			return Bean<EnterMan>.Instance.GetFullCrossServerName(serverId);
		}

		/// <summary>
		/// 觉醒活动 播放出手动作
		/// </summary>
		public static void LuHanPlaySkillAction(GUIHeroModel model) {
            // Chooses the career config id from the role. For a female role it is careerId − 1,
            // otherwise careerId, so careerId 12 reads config 11 for a female role and config 12
            // for any other.
            ConfRoleCareer carrerConf = Config.Get<ConfRoleCareer>(Bean<RoleMan>.Instance.GetRole().sex == CALTAVIA.Gender.GENDERTYPE_FEMALE ? Bean<RoleMan>.Instance.GetRole().careerId - 1 : Bean<RoleMan>.Instance.GetRole().careerId);
            if(carrerConf!=null && carrerConf.skill_actions!=null && carrerConf.skill_actions.Length > 0){
                // Picks one entry of skill_actions at random and plays it. The guard above means
                // an empty or missing list plays nothing.
                int idx = Rand.RandomInt(0, carrerConf.skill_actions.Length - 1);
                model.PlayAction(carrerConf.skill_actions[idx], false);
            }
        }

        /// <summary>
        /// Lua tables that hold the charge callbacks. When an event fires, the handler looks up a
        /// fixed key in the matching table and calls the function stored there.
        /// </summary>
        private static LuaInterface.LuaTable luhanRefresh = null;
        private static LuaInterface.LuaTable timeLImitedChargeRefresh = null;
        /// <summary>
        /// Stores the table and subscribes onLuHanRefresh. Each call adds one more subscription,
        /// which RemoveOnLuHanRefresh takes away again.
        /// </summary>
        public static void SetOnLuHanRefresh(LuaInterface.LuaTable tab)
        {
            luhanRefresh = tab;
            ChargeMan charge = Bean<ChargeMan>.Instance;
            charge.OnPayLuHanFeatrueFinish += onLuHanRefresh;
        }

        /// <summary>
        /// Subscribes a handler that runs once: after its first event it removes itself through
        /// RemoveOnTimeLimitedChargeRefresh.
        /// </summary>
        public static void SetOnTimeLimitedChargeRefresh(LuaInterface.LuaTable tab)
        {
            timeLImitedChargeRefresh = tab;
            ChargeMan charge = Bean<ChargeMan>.Instance;
            charge.OnPayTimeLimitedChargeFinish += OnTimeLimitedChargeRefresh;
        }

        public static void RemoveOnTimeLimitedChargeRefresh()
        {
            timeLImitedChargeRefresh = null;
            ChargeMan charge = Bean<ChargeMan>.Instance;
            // Assigning null, rather than using -=, removes every handler on
            // OnPayTimeLimitedChargeFinish, including ones subscribed elsewhere.
            charge.OnPayTimeLimitedChargeFinish = null;
        }

        /// <summary>
        /// On success, calls the table's onTimeLImitedChargeRefresh function. The registration is
        /// removed after either outcome, so a failed payment ends it as well.
        /// </summary>
        private static void OnTimeLimitedChargeRefresh(bool success)
        {
            if (success)
            {
                (timeLImitedChargeRefresh["onTimeLImitedChargeRefresh"] as LuaInterface.LuaFunction).Call();
            }
            RemoveOnTimeLimitedChargeRefresh();
        }

        /// <summary>
        /// Calls the table's onLuHanRefresh function only on success. Unlike the time-limited
        /// handler, it stays subscribed until RemoveOnLuHanRefresh is called.
        /// </summary>
        private static void onLuHanRefresh(bool success)
        {
            if (success)
            {
                (luhanRefresh["onLuHanRefresh"] as LuaInterface.LuaFunction).Call();
            }
        }

        /// <summary>
        /// Clears the table and unsubscribes. If Set was called several times, each -= removes only
        /// one of those subscriptions.
        /// </summary>
        public static void RemoveOnLuHanRefresh()
        {
            luhanRefresh = null;
            ChargeMan charge = Bean<ChargeMan>.Instance;
            charge.OnPayLuHanFeatrueFinish -= onLuHanRefresh;
        }

        private static LuaInterface.LuaTable shopRefreshCalls = null;
        /// <summary>
        /// Same pattern for ShopMan.onShopRefreshCalls; the handler calls the table's
        /// onShopRefreshed function.
        /// </summary>
        public static void SetOnShopRefreshCalls(LuaInterface.LuaTable tab)
        {
            shopRefreshCalls = tab;
            ShopMan shopMan = Bean<ShopMan>.Instance;
            shopMan.onShopRefreshCalls += onShopRefreshCalls;
        }

        /// <summary>
        /// Reads the stored table when the event fires, so the table must still be set, as it is
        /// between Set and Remove.
        /// </summary>
        private static void onShopRefreshCalls()
        {
            (shopRefreshCalls["onShopRefreshed"] as LuaInterface.LuaFunction).Call();
        }

        public static void RemoveOnShopRefreshCalls()
        {
            shopRefreshCalls = null;
            ShopMan shopMan = Bean<ShopMan>.Instance;
            shopMan.onShopRefreshCalls -= onShopRefreshCalls;
        }

        private static LuaInterface.LuaTable shopRefresh = null;
        public static void SetOnShopRefresh(LuaInterface.LuaTable tab)
        {
            shopRefresh = tab;
            ShopMan shopMan = Bean<ShopMan>.Instance;
            // Subscribes onShopRefresh to ShopMan.OnShopRefresh; RemoveOnShopRefresh undoes one
            // subscription.
            shopMan.OnShopRefresh += onShopRefresh;
        }

        /// <summary>
        /// The refresh flag carried by the event is not passed on; the Lua onShopRefresh function
        /// is called with no arguments.
        /// </summary>
        private static void onShopRefresh(bool refresh)
        {
            (shopRefresh["onShopRefresh"] as LuaInterface.LuaFunction).Call();
        }

        public static void RemoveOnShopRefresh()
        {
            shopRefresh = null;
            ShopMan shopMan = Bean<ShopMan>.Instance;
            shopMan.OnShopRefresh -= onShopRefresh;
        }

        public static float GetUIRootPixelSizeAdjustment()
        {
            // Returns the pixelSizeAdjustment value of the UI root's Root object to Lua.
            return Bean<UIMan>.Instance.GetRoot().Root.pixelSizeAdjustment;
        }

        public static bool IsPackagesIsFull()
        {
            return ItemTool.CheckPackageIsFull();
        }
     
        public static void RefreshOrUpdateTaskFinishValue(ObjectiveConditionType objType, int id,int count)
        {
            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(objType, id, count);
        }

        /// <summary>
        /// Opens the buy dialog with the shop item config. The config is not null-checked, so an
        /// unknown id gives the dialog a null confShop.
        /// </summary>
        public static void ShowBuyShopItemDialog(int shopId)
        {
            ConfShopItem confshop = Config.Get<ConfShopItem>(shopId);
            var uimgr = Bean<UIMan>.Instance;
            var cmd = new GUIShopBuyItem.Cmd();
            cmd.confShop = confshop;
            uimgr.NavigateShow(cmd);
        }

        /// <summary>
        /// 播放进度动画
        /// </summary>
        /// <param name="slider"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="onFinish"></param>
        public static void ProgressAnimation(UISlider slider, float from, float to, LuaInterface.LuaFunction onFinish)
        {
            // Animates the slider from the start value to the end value, with fixed timing
            // arguments 0.3 and 0, and calls the Lua function when it finishes. The animation runs
            // once it has been added to the UI animation manager.
            var progressAnimation = new ProgressAnimation(slider, from, to, 0.3f, 0);
            
            progressAnimation.AddAnimationListener(new AnimationEventListener()
            {
                onFinish = (CALTAVIA.Unity.AnimationEvent evt) =>
                {
                    // onFinish must be non-null, because it is called from the finish event.
                    onFinish.Call();
                }
            });

            Bean<UIMan>.Instance.animationMan.AddAnim(progressAnimation);
        }

        /// <summary>
        /// Builds and shows a cost confirmation dialog. Each button calls its own Lua function, so
        /// onYes and onNo must be non-null for any button that can be clicked.
        /// </summary>
        public static void ShowDialogConsumeCost(string message, ConfCost cost, string info, LuaInterface.LuaFunction onYes, LuaInterface.LuaFunction onNo, string yesLabel, string noLabel)
        {
            DialogConsumeCost dlg = new DialogConsumeCost();
            dlg.Message = message;
            dlg.Cost = cost;
            dlg.Info = info;
            dlg.ClickButtonYes += (object sender, EventArgs args) => { onYes.Call(); };
            dlg.ClickButtonNo += (object sender, EventArgs args) => { onNo.Call(); };
            dlg.ButtonYesText = yesLabel;
            dlg.ButtonNoText = noLabel;
            dlg.Show();
        }

        /// <summary>
        /// Returns the position stored for a card index in the normal or the prime map. A missing
        /// index returns 0, the same value as a stored 0.
        /// </summary>
        public static int QueryCardIndexMapping(int index, bool normal) 
        {
            Dictionary<int, int> dic = null;
            dic = normal ? Bean<SettingsMan>.Instance.dataSaveLocal.joyCardNormal : Bean<SettingsMan>.Instance.dataSaveLocal.joyCardPrime;
        
            int ret = 0;
            if(dic.TryGetValue(index,out ret))
                return ret;

            return 0;
        }

        /// <summary>
        /// 加载ab 带回调
        /// </summary>
        /// <param name="bundleName"></param>
        /// <param name="callback"></param>
        public static void LoadBundleWithCallback(string bundleName,LuaInterface.LuaFunction callback)
        {
            // Calls the Lua function once the bundle and its dependencies have loaded. The loaded
            // object is not passed on to Lua.
            Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(bundleName, o =>
            {
                callback.Call();
            });
        }

        /// <summary>
        /// Reverse lookup: scans the map for the first index whose stored position equals pos, and
        /// returns 0 if there is none. When two indices share a position, the one returned depends
        /// on the dictionary's enumeration order.
        /// </summary>
        public static int QueryCardPosMapping(int pos, bool normal) 
        {
            Dictionary<int, int> dic = null;
            dic = normal ? Bean<SettingsMan>.Instance.dataSaveLocal.joyCardNormal : Bean<SettingsMan>.Instance.dataSaveLocal.joyCardPrime;

            foreach (var key in dic.Keys)
            {
                if (dic[key] == pos)
                    return key;
            }

			return 0;
        }

        /// <summary>
        /// Overwrites any earlier position for the index and saves at once. Nothing stops two
        /// indices from mapping to the same position.
        /// </summary>
        public static void SetCardIndexMapping(int index, int pos, bool normal) 
        {
            Dictionary<int, int> dic = null;
            dic = normal ? Bean<SettingsMan>.Instance.dataSaveLocal.joyCardNormal : Bean<SettingsMan>.Instance.dataSaveLocal.joyCardPrime;
            dic[index] = pos;
            Bean<SettingsMan>.Instance.SaveLocal();
        }

        /// <summary>
        /// Empties only the chosen map and saves.
        /// </summary>
        public static void ClearCardIndexMapping(bool normal)
        {
            Dictionary<int, int> dic = null;
            dic = normal ? Bean<SettingsMan>.Instance.dataSaveLocal.joyCardNormal : Bean<SettingsMan>.Instance.dataSaveLocal.joyCardPrime;
            dic.Clear();
            Bean<SettingsMan>.Instance.SaveLocal();
        }

        public static GUICommonCurrency.Cmd GetCommonCurrencyCmd(int CmdId)
        {
            // Casts the int to CmdID without a range check before the command lookup in UIMan.
            return Bean<UIMan>.Instance.GetCmd<GUICommonCurrency.Cmd>((CmdID)CmdId);
        }

        /// <summary>
        /// 添加跨天刷新Action
        /// </summary>
        /// <param name="func"></param>
        public static int AddAcrossDayRefreshAction(LuaInterface.LuaFunction func)
        {
            // Wraps the Lua function so TimeMan's argument reaches Lua as a double. Returns the id
            // that RemoveAcrossDayRefreshAction needs to unregister it.
            return Bean<TimeMan>.Instance.AddAcrossDayRefreshAction((i) => func.Call((double)i), true);
        }

        /// <summary>
        /// 移除跨天刷新Action
        /// </summary>
        /// <param name="uid"></param>
        public static void RemoveAcrossDayRefreshAction(int uid)
        {
            Bean<TimeMan>.Instance.RemoveAcrossDayRefreshAction(uid);
        }

        public static void ShowRemotePlayerInfoInMain(PlayerId playerId)
        {
            RemotePlayerTool.ShowInfo(playerId, CmdID.CmdSimplePlayerInfo);
        }

        public static void PreloadAndPlay(int id)
        {
            AnimPreloader.PreloadAndPlay(id);
        }

        public static int GetDayOfWeek(long time)
        {
            // Converts the millisecond input to seconds and maps TimeMan's day value through
            // TimeUtil.GetDayOfWeek, which is why this can differ from DayOfWeek above.
            return CALTAVIA.TimeUtil.GetDayOfWeek(Bean<TimeMan>.Instance.DayOfWeek(time / 1000));
        }

        public static string FormatTimeSpanBrief(long spanInSecs) 
        {
            // The value is treated as milliseconds whatever the parameter name says, and divided
            // by 1000 before formatting: 90000 becomes 90 seconds.
            return TimeUtil.FormatTimeSpanBrief(spanInSecs / 1000); 
        }

        public static Texture LoadTexture(string bundle, string name)
        {
            // Returns only an asset that is already loaded. The result is null if the bundle or
            // asset is not loaded, or if the asset is not a Texture.
            return Singleton<ResourceManAsync>.Instance.GetLoadedAsset(bundle, name) as Texture;
        }

        /// <summary>
        /// Builds a material from two textures in an already-loaded bundle: the colour texture
        /// named like the bundle and an alpha texture named bundle plus "_alpha". For bundle
        /// "icon_a" these are "icon_a" and "icon_a_alpha". Every call creates a new Material, which
        /// the caller owns.
        /// </summary>
        public static Material LoadTransparentTexture(string bundle)
        {
            var mainTex = Singleton<ResourceManAsync>.Instance.GetLoadedAsset(bundle, bundle) as Texture;
            var alphaTex = Singleton<ResourceManAsync>.Instance.GetLoadedAsset(bundle, string.Format("{0}_alpha", bundle)) as Texture;
            var mat = new Material(ShaderManager.Find("Unlit/Transparent Colored Masked", true));
            mat.SetTexture("_MainTex", mainTex);
            mat.SetTexture("_AlphaMask", alphaTex);
            return mat;
        }
         
        public static void PreloadUITexture(IList<IBundleLoadOperation> operations, string bundle)
        {
            // Adds the load operation to the caller's list and marks the bundle for placeholder
            // handling. PreloadBundle below does the same without the mark.
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(bundle));
            Singleton<ResourceManAsync>.Instance.MarkForPlaceholder(bundle);
        }

        public static void PreloadBundle(IList<IBundleLoadOperation> operations, string bundle)
        {
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(bundle));
        }

        public static string GetAttrSetName(int attrset_id)
        {
            ConfAttributeSet conf = Config.Get<ConfAttributeSet>(attrset_id);
            // Returns the set's name, or an empty string for an unknown id.
            if (conf != null)
                return conf.Name;
            return string.Empty;
        }

        public static string GetAttrSetValue(int attrset_id, int count)
        {
            // Returns an empty string for an unknown id. Otherwise count is shifted by the
            // config's point_shift and wrapped in its prefix and postfix.
            ConfAttributeSet conf = Config.Get<ConfAttributeSet>(attrset_id, false);
            if (conf == null)
            {
                return string.Empty;
            }
            string v = DecimalShift.RightShift(count, conf.point_shift);
            return string.Format("{0}{1}{2}", conf.prefix, v, conf.postfix);
        }

        public static Color TryParseHtmlString(string htmlStr)
        {
            Color tempColor;
            // The success flag is discarded, so a string that cannot be parsed still returns
            // whatever the out colour received.
            ColorUtility.TryParseHtmlString(htmlStr, out tempColor);
            return tempColor;
        }

        public static Color GetQualityColor(int quality)
        {
            return CommonTools.GetCommonQualityColor(quality);
        }

        public static string ColorizeStringByQuality(string content, int quality)
        {
            return QualityColorTool.GetColoredStrFromQuality(content, quality);
        }

        public static void ShowPotentialAttributeItemIcon(UIUnifiedIcon icon, int id)
        {
            if (icon == null)
                return;

            // HasLock is true exactly when id is zero or below. Such ids show a locked icon
            // instead of a real config.
            icon.Params.HasLock = id <= 0;
            if (id > 0)
            {
                ConfHeroPotentialAttributeLib conf = Config.Get<ConfHeroPotentialAttributeLib>(id);
                icon.Show(conf);
            }
            else
            {
                // Shows a pooled config that carries only the id, then returns it to the pool
                // straight away. icon.Show must therefore not keep a reference to it.
                ConfHeroPotentialAttributeLib emptyConf = ObjectPool<ConfHeroPotentialAttributeLib>.Alloc();
                emptyConf.id = id;
                icon.Show(emptyConf);
                ObjectPool<ConfHeroPotentialAttributeLib>.Dealloc(emptyConf);
            }
        }


        public static void ScrollToBottom(UIScrollView scrollView, UIPanel inputScrollViewUIPanel)
        {
            if (scrollView == null || inputScrollViewUIPanel == null)
                return;

            // Scrolls only when the content is taller than the visible area. With a clip height w
            // of 400, a clip offset y of 0 and content 600 high, 400 is less than 600, so the
            // vertical drag amount is set to 1. With content 300 high, nothing moves.
            Bounds bound = scrollView.bounds; // 滚动区域尺寸

            Vector4 finalClipRegion = inputScrollViewUIPanel.finalClipRegion; // 剪裁区域大小
            Vector2 clipOffset = inputScrollViewUIPanel.clipOffset;

            // 没有找到可以滚动的余量
            if (finalClipRegion.w - clipOffset.y >= bound.size.y)
                return;

            scrollView.SetDragAmount(0, 1f, false);
        }

        public static void SendLogWithSuggestionInfo(string name, bool isReportingBug, string info, Action<bool> callback)
        {
            Singleton<LogSender>.Instance.SendLogWithSuggestionInfo(name, isReportingBug, info, callback);
        }

        public static void RegisteLongPressTool(GameObject obj, LuaInterface.LuaFunction func)
        {
            // Registers a long-press handler that ignores its arguments and calls the Lua
            // function. int.MaxValue is passed as the third argument.
            LongPressTool.Register(obj, delegate
            {
                func.Call();
            }, int.MaxValue);
        }

        public static void UnRegisteLongPressTool(GameObject obj)
        {
            LongPressTool.Unregister(obj);
        }

        public static void EnableExecuteLongPress(GameObject obj, bool enable)
        {
            LongPressTool.EnableExecute(obj, enable);
        }

        /// <summary>
        /// 判断是否达成解锁条件
        /// </summary>
        /// <param name="conditon"></param>
        /// <returns></returns>
        public static bool IsConditionAchieved(LuaInterface.LuaTable conditon)
        {
            // Reads five fields from the Lua table, which must be non-null. Convert.ToInt32 turns
            // a missing key (null) into 0 and rounds a double to the nearest even integer, so 2.5
            // becomes 2 and 3.5 becomes 4.
            ConfAccess.ConfCondition condition = new ConfAccess.ConfCondition()
            {
                role_level = System.Convert.ToInt32(conditon["role_level"]),
                finish_dungeon_id = System.Convert.ToInt32(conditon["finish_dungeon_id"]),
                finish_task_id = System.Convert.ToInt32(conditon["finish_task_id"]),
                vip_level = System.Convert.ToInt32(conditon["vip_level"]),
                faction_level = System.Convert.ToInt32(conditon["faction_level"]),
            };
            
            return Bean<ModuleMan>.Instance.IsConditionAchieved(condition);
        }

        /// <summary>
        /// 获取条件描述字符
        /// </summary>
        /// <param name="conditon"></param>
        /// <returns></returns>
        public static string GetLockDescription(LuaInterface.LuaTable conditon)
        {
            // Builds a list of unmet requirements, separated by spaces, in a pooled StringBuilder.
            // A requirement is listed only when its value is positive and the player has not met
            // it.
            StringBuilder builder = ObjectPool<StringBuilder>.Alloc();
                // A pooled builder may still hold earlier text, so its length is reset before use.
                builder.Length = 0;

            var role_level           = System.Convert.ToInt32(conditon["role_level"]);
            var finish_dungeon_id    = System.Convert.ToInt32(conditon["finish_dungeon_id"]);
            var finish_task_id       = System.Convert.ToInt32(conditon["finish_task_id"]);
            var vip_level            = System.Convert.ToInt32(conditon["vip_level"]);
            var faction_level        = System.Convert.ToInt32(conditon["faction_level"]);
            
            if (role_level > 0)
            {
                if (Bean<RoleMan>.Instance.GetLevel() < role_level)
                    builder.Append(string.Format("{0} ", Locale.L("ui.stock.open.level", role_level.ToString())));
            }

            if (finish_dungeon_id > 0)
            {
                // The dungeon config is used only for its short name. If the dungeon is not
                // finished, its id must exist in config, or reading short_name fails.
                var dungeon = Config.Get<ConfDungeon>(finish_dungeon_id);
                if (!Bean<DungeonMan>.Instance.IsFinished(finish_dungeon_id))
                    builder.Append(string.Format("{0} ", Locale.L("ui.stock.open.dungeon.task", Locale.L(dungeon.short_name))));
            }

            if (finish_task_id > 0)
            {
                // Same rule for tasks: the task config must exist whenever the task is not
                // finished.
                ConfTask task = Config.Get<ConfTask>(finish_task_id);
                if (!Bean<TaskMan>.Instance.IsTaskFinished(finish_task_id))
                    builder.Append(string.Format("{0} ", Locale.L("ui.stock.open.dungeon.task", Locale.L(task.name))));
            }

            if (vip_level > 0)
            {
                if (Bean<VIPMan>.Instance.GetVIPLevel() < vip_level)
                    builder.Append(string.Format("{0} ", Locale.L("ui.stock.open.vip", vip_level.ToString())));
            }
            
            if (faction_level > 0)
            {
                // Faction text is added only for a decent member of a faction whose level is too
                // low. A player outside any faction gets no faction text.
                if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction && Bean<LocalUserFactionMan>.Instance.MyFaction.Level < faction_level)
                    builder.Append(string.Format("{0} ", Locale.L("ui.stock.open.faction", faction_level.ToString())));
            }

            var result = builder.ToString();
            // ToString copies the content before the builder goes back to the pool.
            ObjectPool<StringBuilder>.Dealloc(builder);
            // Every part ends with a space, so cutting at the last space removes only the trailing
            // one: "A B " becomes "A B". When nothing was added, the result is just the localized
            // suffix.
            int lastSpace = result.LastIndexOf(" ");
            var info = lastSpace >= 0 ? result.Substring(0, lastSpace) : result;
            return info + Locale.L("ui.stock.condition.open");
        }


        public static void SetLineTextureData(UILineTexture tex, float[] pointsY)
        {
            if (tex == null || pointsY == null)
                return;

            // The x of each point is its index, so the values are placed at steps of 1: [5, 8]
            // becomes (0,5,0) and (1,8,0).
            Vector3[] points = new Vector3[pointsY.Length];
            for (int i = 0; i < pointsY.Length; i++)
                points[i] = new Vector3(i, pointsY[i], 0);

            tex.SetData(points);
        }

        public static void BeginRollMessager(UIRollMessager rm, string[] messages)
        {
            // Creates a new message list and label helper on every call. rm is re-initialised and
            // cleared before the new messages are added and display starts.
            var mgr = new RingMessageList();
            var copyLabel = new CopyLabel();

            rm.Init(mgr, copyLabel);
            rm.Clear();
            rm.AddRage(messages);
            rm.TryBeginShowMessage();
        }

        public static void GoStockRankList()
        {
            CALTAVIA.Game.TopRankingListTool.GoRankingListStock();
        }

        public static void ShowPetFragmentIcon(UIUnifiedIcon icon, int fragId)
        {
            if (icon != null)
                icon.ShowEx(Config.Get<ConfItemPetFragment>(fragId));
        }

        /// <summary>
        /// Formats the first attribute's value, scaled by factor, into the Desc template. With a
        /// "%" postfix it becomes a truncated whole percent: 0.15 with factor 2 gives
        /// (int)(0.15*100*2) = 30. Otherwise the product is passed as a double: 5 × 3 gives 15. A
        /// missing config or an empty attribute list gives an empty string.
        /// </summary>
        public static string GetAttributeSetDesc(int id, int factor)
        {
            var confAttrSet = Config.Get<ConfAttributeSet>(id);
            if (confAttrSet == null || confAttrSet.attributes == null || confAttrSet.attributes.Length == 0)
                return "";
            else if (confAttrSet.postfix == "%")
            {
                return string.Format(confAttrSet.Desc, (int)((double)confAttrSet.attributes[0].value * 100d * factor));
            }
            else
            {
                return string.Format(confAttrSet.Desc, factor * (double)confAttrSet.attributes[0].value);
            } 
        }

        public static string FormatTimeFromString(long timeInMiliSecond, string format)
        {
            // The millisecond input is truncated to seconds before TimeMan formats it.
            return Bean<TimeMan>.Instance.FormatCTimeDateDetailByMD(timeInMiliSecond / 1000, format);
        }

        public static string GetQualtiyName(int quality)
        {
            return QualityColorTool.GetQualityName(quality);
        }

        public static string GetDundeonNameById(int dungeonId)
        {
            var conf = Config.Get<ConfDungeon>(dungeonId);
            if (conf != null)
            {
                return conf.Name;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns the met or not-met condition text depending on whether the player owns the hero
        /// at that star. An unknown hero id gives an empty string. The hero name is first put into
        /// an inner localized string, which is then passed with the star name into the outer one.
        /// </summary>
        public static string FormatAugiteTrialCondition(int heroId, int star)
        {
            var conf = Config.Get<ConfHero>(heroId, false);
            if (conf == null)
                return string.Empty;

            if (!Bean<HeroMan>.Instance.HasHeroWithStarByCfgId(heroId, star))
                return Locale.L("ui.augite.trial.condition.progress.has.hero.star.nook", CaptainTool.FormatHeroStarDisplayName(star), Locale.L("ui.augite.trial.condition.progress.nook", conf.Name));

            return Locale.L("ui.augite.trial.condition.progress.has.hero.star.ok", CaptainTool.FormatHeroStarDisplayName(star), Locale.L("ui.augite.trial.condition.progress.ok", conf.Name));
        }

        /// <summary>
        /// params lets Lua pass any number of arguments to the localized format; CSharpStringFormat
        /// below does the same for plain string.Format.
        /// </summary>
        public static string CSharpLocale(string key, params object[] args)
        {
            return Locale.L(key, args);
        }

        public static string CSharpStringFormat(string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// Returns 0 for null, empty or unparsable text, so a result of 0 may also mean that
        /// parsing failed.
        /// </summary>
        public static long ParseLongFormString(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                long value;
                if (long.TryParse(str, out value))
                    return value;
            }

            return 0;
        }

        public static string GetCurrencyMark()
        {
            return Locale.GetCurrencyMark();
        }

        /// <summary>
        /// Passes the charge result to the Lua function when one is set; after the callback is
        /// cleared, this does nothing.
        /// </summary>
        private static void OnBuySurpriseShopChargeSuccess(bool success)
        {
            if (onSurpriseShopBuySuccess != null)
            {
                onSurpriseShopBuySuccess.Call(success);
            }
        }

        /// <summary>
        /// A null func is ignored and leaves any earlier registration in place. Otherwise both the
        /// result handler and OnShowAwards are subscribed, and repeated calls subscribe them again.
        /// </summary>
        public static void SetPaySurpriseShopChargeCallback(LuaInterface.LuaFunction func)
        {
            if (func != null)
            {
                onSurpriseShopBuySuccess = func;
                ChargeMan charge = Bean<ChargeMan>.Instance;
                charge.OnPaySurpriseShopFinish += OnBuySurpriseShopChargeSuccess;
                charge.OnShowAwards += OnShowAwards;
            }
        }

        public static void OnShowAwards(List<ConfBonus> bonus)
        {
            // Shows the bonus window for the awarded bonuses. SetPaySurpriseShopChargeCallback
            // subscribes this to ChargeMan.OnShowAwards.
            Bean<UIMan>.Instance.NavigateShow(new GUIChargeBonusShow.CmdVip(bonus));
        }


        /// <summary>
        /// Assigning null removes every handler on both ChargeMan events, not only the ones added
        /// here, and drops the Lua callback.
        /// </summary>
        public static void ClearPaySurpriseShopChargeCallback()
        {
            var charge = Bean<ChargeMan>.Instance;
            charge.OnPaySurpriseShopFinish = null;
            charge.OnShowAwards = null;
            onSurpriseShopBuySuccess = null;
        }
        
        public static string GetHeroFeatureTypeIcon(int type)
        {
            // Casts the int to HeroFeatureType without checking its range.
            return Config.heroconst.GetHeroFeatureTypeIcon((HeroFeatureType)type);
        }

        public static string FormatTimeSpanDetailByMS(long timespan)
        {
            // The millisecond span is truncated to whole seconds before formatting.
            return TimeUtil.FormatTimeSpanDetailByMS(timespan / 1000);
        }

        /// <summary>
        /// Returns the NPC name label for a character from the main-town dynamic info window. The
        /// result is null when UIMan or the window is unavailable. ch must be non-null whenever the
        /// window exists.
        /// </summary>
        public static GUIMainTownNPCName GetGUINPCName(Character ch)
        {
            if (Bean<UIMan>.Instance == null)
                return null;
            
            GUIMainTownDynamicInfo info = Bean<UIMan>.Instance.GetWindow<GUIMainTownDynamicInfo>(WindowID.WinMainTownDynamicInfo);
            if (info != null)
            {
                return info.GetNPCName(ch.ID);
            }

            return null;
        }

    }
}
