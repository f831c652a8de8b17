/*
 * Declares notification period and code enums, plus a contract for wrapping a Java object over
 * JNI. The object is constructed by class name, called with or without a return value, called
 * statically, and disposed.
 */
using CALTAVIA.Game;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public enum PeriodType
    {
        Hour,
        Day,
        Week,
    };

    public enum LocalNotificationCode
    {
        SpriteFull = 1,
        StaminaFull = 2,
        FarmArea1 = 3,
        FarmArea2 = 4,
        FarmArea3 = 5,
        FarmArea4 = 6,
        FarmArea5 = 7,
        FarmArea6 = 8,
        CrystalTransport1 = 9,
        CrystalTransport2 = 10,
        SkillPointFull=11,
        /// <summary>
        /// Codes 1 to 11 are fixed IDs, and RegularNotification starts a separate block at 1000,
        /// which leaves 12 to 999 unassigned.
        /// </summary>
        RegularNotification = 1000,// 经验值定义1000以上为使用
    };

    // java对象包装类接口
    public interface IJavaObject
    {
        // 构造java对象
        void Initialize(string className_, params object[] args_);

        //调用有返回值的方法
        ReturnType Call<ReturnType>(string methodName_, params object[] args_);

        //调用无返回值的方法
        void Call(string methodName_, params object[] args_);

        //调用java静态方法
        void CallStatic(string methodName_, params object[] args_);

        //调用java静态方法
        ReturnType CallStatic<ReturnType>(string methodName_, params object[] args_);

        // 释放jni代理
        void Dispose();
    }
}
