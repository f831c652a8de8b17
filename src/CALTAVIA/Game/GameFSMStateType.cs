using CALTAVIA;
using Metadata;
using CALTAVIA.Unity;
using Client;

namespace CALTAVIA.Game
{
    /// <summary>
    /// None is 0 and is never a live state; the states after it run roughly in launch order.
    /// </summary>
    public enum GameFSMStateType
    {
        None = 0,

        // 以太启动......
        Ether,

        // | 平台启动 |
        Start,

        // 初始加载
        InitLoading,

        // 检查网络
        CheckNetwork,

        // 检查内存
        CheckMemory,

        // 下载资源
        DownloadAssets,

        // 检查包完整性
        CheckIntegrity,

        // 检查sdk版本
        CheckSdk,

        // 解压资源
        Extract,

        // 热更新安装包内容更新
        UpdateApp,

        // 热更新自动更新资源
        UpdateResource,

        // | 游戏启动 |
        Boot,
        // ==========================
        // | 主城环境 |

        // 加载主城(入场动画播放）
        LoadingMainCity,

        /// <summary>
        /// UserLogin and RoleLogin sit in the main city group, after the city has loaded.
        /// </summary>
        UserLogin,

        RoleLogin,

        // 主城环境
        MainCity,

        // ==========================
        // | 战斗环境 |

        // 加载场景进入战斗
        LoadingBattle,

        // 进入战斗
        Battle,

        // 死亡持续状态(战败)
        Dying,

        // 战斗结果(胜负）
        BattleResult,

        // 退出战斗
        UnloadBattle,

        // ==========================
        // | 其他环境 |

        // 退出游戏
        Quit,
        // 改名
        RoleRename,

        // 地图切换
        PreEnterStage,

        // ==========================
        // | 巅峰竞技场 |

        PeakArena,

        // ==========================
        // 婚礼
        Wedding,

        // ==========================
        // 选择不同语言的版本
        SelectLang
    }
}
