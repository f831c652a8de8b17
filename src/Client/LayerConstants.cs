/*
 * Gives names to the Unity layer indices the client uses and to bitmasks built from them for
 * physics and collision queries. Each single mask is 1 shifted left by its layer index, and the
 * combined masks OR several of these together. Static initializers run in the order they are
 * written, so every layer field must stay above the masks that read it.
 */
using UnityEngine;
using CALTAVIA;

namespace Client
{
	/// <summary>
	/// Layer定义
	/// </summary>
	public static class LayerConstants{
		/// <summary>
		/// Unity layers run from 0 to 31, so -1 can never be a real layer; what it means is left to
		/// the callers.
		/// </summary>
		public const int DontChangeLayer = -1;
		public static readonly int WaterLayer = 4;//水
		public static readonly int UILayer = 5;//UI，2D层
		public static readonly int SceneLayer = 8;//静态场景
		public static readonly int OnlyCastSceneLayer = 9;//静态场景
		public static readonly int GroundLayer = 10;//静态地面场景
		public static readonly int WallForCameraAndUnitLayer = 12;//用于层测试，优化CameraManager,让摄像机比较快穿过有遮挡需要隐藏到后面的物体,以及人物之间的碰撞体
		public static readonly int IgnoreSubCasterLayer = 13;//用于子弹检测碰撞
		public static readonly int OnlyCastSubCasterLayer = 14;//用于子弹检测碰撞,只检测只能碰撞这个的对象
		public static readonly int BGLayer = 15;//背景UI层
		public static readonly int HeroLayer = 16;//角色层
		public static readonly int MonsterLayer = 17;//怪物层
		public static readonly int DynamicObjectLayer = 18;//动态场景物体层
		public static readonly int NPCLayer = 19;//NPC层
		public static readonly int SelectableUnitLayer = 21;//小怪和玩家的层

		public static readonly int IgnoreDynamicObjectMonster = 22;
		public static readonly int MainHeroLayer = 23; //主角层
		public static readonly int UIModelLayer = 24;
		public static readonly int UIOverlayLayer = 25;//UI覆盖层
		public static readonly int GFXLayer = 26;
		public static readonly int UISpecialLayer = 27;

        /// <summary>
        /// Example: MonsterLayer is 17, so the mask is 1 &lt;&lt; 17 = 131072. If a mask were moved
        /// above its layer field, that field would still read 0 and the mask would become 1, which
        /// selects layer 0.
        /// </summary>
        public static readonly int MonsterLayerMask = 1 << MonsterLayer;
        public static readonly int NPCLayerMask = 1 << NPCLayer;
		public static readonly int SceneLayerMask = 1 << SceneLayer;
		public static readonly int DynamicObjectLayerMask = 1 << DynamicObjectLayer;
		public static readonly int GroundLayerMask = 1 << GroundLayer;
		public static readonly int WaterLayerMask = 1 << WaterLayer;
		public static readonly int OnlyCastSceneLayerMask = 1 << OnlyCastSceneLayer;
		public static readonly int SelectableUnitLayerMask = 1 << SelectableUnitLayer;
		public static readonly int WallForCameraAndUnitLayerMask = 1 << WallForCameraAndUnitLayer;
		public static readonly int IgnoreSubCasterLayerMask = 1 << IgnoreSubCasterLayer;//用于子弹检测碰撞
		public static readonly int OnlyCastSubCasterLayerMask = 1 << OnlyCastSubCasterLayer;//用于子弹检测碰撞,只检测只能碰撞这个的对象
		public static readonly int BGLayerMask = 1 << BGLayer;
		public static readonly int GFXLayerMask = 1 << GFXLayer;
		/// <summary>
		/// A query with this mask hits anything on layer 8 or layer 10, which gives 256 | 1024 =
		/// 1280.
		/// </summary>
		public static readonly int SceneAndGroundLayerMask = SceneLayerMask | GroundLayerMask;
		public static readonly int MainHeroLayerMask = 1 << MainHeroLayer;
		public static readonly int UIOverlayLayerMask = 1 << UIOverlayLayer;
		public static readonly int UIModelLayerMask = 1 << UIModelLayer;
		public static readonly int UISpecialLayerMask = 1 << UISpecialLayer;
		public static readonly int UILayerMask = 1 << UILayer;
		public static readonly int HeroLayerMask = 1 << HeroLayer;
		/// <summary>
		/// Sets the same bits as MonsterLayerMask | NPCLayerMask: bits 17 and 19, which is 655360.
		/// </summary>
		public static readonly int EnemyLayerMask = (1 << MonsterLayer) | (1 << NPCLayer);

		/// <summary>
		/// Covers HeroLayer 16 but not MainHeroLayer 23 or SelectableUnitLayer 21.
		/// </summary>
		public static readonly int StageUnitLayerMask = MonsterLayerMask | NPCLayerMask | HeroLayerMask;
		/// <summary>
		/// 自动寻路检测
		/// </summary>
		public static readonly int AutoMoveDectectLayerMask = SceneLayerMask | DynamicObjectLayerMask;
		/// <summary>
		/// 子弹检测碰撞层，只检测场景和动态场景;
		/// </summary>
		public static readonly int StopSubCasterLayerMask = SceneLayerMask | DynamicObjectLayerMask | OnlyCastSubCasterLayerMask;
	}

}
