namespace Unique.Cameras
{
    /// <summary>
    /// 相机uguio摇杆状态
    /// </summary>
    public enum CameraAutoFightState
    {
        MOVE_TO_MANUAL, // 移动中,从自动战斗到手动战斗状态
        MANUAL, // 手动控制摇杆
        MOVE_TO_AUTO_FIGHT, // 移动中
        AUTO_FIGHT
    }
	
	/// <summary>
    /// CameraFSM事件的类型
    /// </summary>
    public enum CameraFSMEventType
    {
        /// <summary>
        /// Tick is -1 so it stays apart from the state-change events, which begin at 0.
        /// </summary>
        Tick = -1,
        Stay, // 镜头跟随角色
        Follow, // 镜头跟随点
        DelayedFollow, // 镜头延迟跟随角色
        SideScrolling, // 镜头定格在当前位置,横版移动跟随英雄
        Zoom,
        ZoomDirection,
        ZoomExit,
		EnterArena, // 进入竞技场特殊镜头
    }
	
	/// <summary>
    /// 相机状态类型
    /// </summary>
    public enum CameraFSMStateType
    {
        Stay, // 镜头跟随角色
        Follow, // 镜头跟随点
        DelayedFollow, // 镜头延迟跟随角色
        SideScrolling, // 横版移动
        Zoom,
        Arena,
    }
	
	/// <summary>
	/// 相机镜头类型
	/// 推进，拉近等
	///
	/// ZoomTargetDirection
	/// From - 相机加载推进镜头时默认参数使用的方向
	/// To - 相机加载镜头回退状态镜头时参数使用的方向
	/// </summary>
	public enum ZoomTargetDirection
    {
        From,
        To
    }
}
