/*
 * Runs the character-creation scene. It builds one demo hero per configured career, places each at
 * a scene anchor, and moves a camera Animator between career, head and confirm shots while layers,
 * lights, darkening shaders and bloom follow the selected character. InitConf fills the static
 * config arrays before Awake reads them, and OnDestroy empties them through ClearStaticConf.
 * Selection is held as currentGroup (a pair of careers) and currentIndex (an entry shared by
 * confCareers and demoPlayers), with even entries taken as each pair's male slot. Update polls the
 * Animator each frame, applies queued camera requests only outside transitions, ends career
 * switches and routes clicks to HitTest, while ModelData holds the career, face, hair and voice
 * choices that RefreshCharactor applies to the models.
 */
using UnityEngine;
using Client;
using Client.Character;
using Object = UnityEngine.Object;
using UnityStandardAssets.ImageEffects;
using Unique;
using System;
using CALTAVIA;
using System.Text;
using System.Linq;

namespace CALTAVIA.Game
{
public class CreateRoleModel : MonoBehaviour
{
	/// <summary>
	/// Requested camera shot. Update runs ChangeCameraTrg only when nextCameraTrg differs from
	/// currentCameraTrg.
	/// </summary>
	public enum CameraTrg {
		None = 0,
		Head,
		Confirm,
	}
	/// <summary>
	/// Picks the bloom preset that ChangeBloomTo and StartChangeBloomSoftly aim for: the career
	/// preset or the appearance preset.
	/// </summary>
	public enum CameraPosition {
		Career,
		Face
	}

	/// <summary>
	/// Scene anchors, indexed by career id minus one in Awake, so career id 1 stands at element 0;
	/// lights are indexed the same way in UpdateLighting.
	/// </summary>
	public Transform[] rolesLocations;
	public Light[] lights;
	public Camera mainCamera;
	public Animator cameraAnimator;
	public Light lightPlayer;
	public Light lightMonster;
	public static ConfRoleFace[] maleRoleFaces {
		get {
			return confMaleFaces;
		}
	}

	public static ConfRoleFace[] femaleRoleFaces {
		get {
			return confFemaleFaces;
		}
	}

	public static ConfRoleHair[] MaleRoleHairs {
		get {
			return confMaleHairs;
		}
	}

	public static ConfRoleHair[] FemaleRoleHairs {
		get {
			return confFemaleHairs;
		}
	}

	public static ConfRoleCareer[] ConfCareers {
		get {
			return confCareers;
		}
	}


	private static ConfRoleCareer[] confCareers;

	private static ConfRoleFace[] confMaleFaces;

	private static ConfRoleHair[] confMaleHairs;

	private static ConfRoleFace[] confFemaleFaces;
	private static ConfRoleHair[] confFemaleHairs;


	/// <summary>
	/// Animator state names built by InitConf as "Base Layer." plus a trigger name. layerCareer is
	/// copied from config unchanged. The head and confirm arrays interleave male at 2i and female
	/// at 2i+1.
	/// </summary>
	private static string[] layerHead = null;
	private static string[] layerCareer = null;
	private static string[] layerRotate = null;
	private static string[] layerConfirm = null;

	/// <summary>
	/// Animator trigger names. The career, head and confirm arrays are indexed by group;
	/// triggerRotate is indexed through the from/to mapping in triggerToCareer.
	/// </summary>
	private static string[] triggerCareer = null;
	private static string[] triggerRotate = null;

	private static string[] triggerHeadMale = null;
	private static string[] triggerHeadFemale = null;

	private static string[] triggerConfirmMale = null;
	private static string[] triggerConfirmFemale = null;




	/// <summary>
	/// Starts at 1, so a click on the selected character casts skill_actions[1], while career and
	/// gender switches cast skill 0.
	/// </summary>
	private int currentClickSkill = 1; // 上一次施放的技能在技能队列中的下标
	private int currentGroup;
	private int currentIndex;
	private bool isHitTest = true;
	// 判断相机是否接近角色的位置，用来做完选人界面创建角色
	// 而需要进入性别选择等界面而做的检测
	private bool isCameraFar = true;
	private bool allHeroShow = true;

	private int navigationStep;
	/// <summary>
	/// Per-character stance: 0 after PlayActionPose and 1 after PlayActionStand. PlayActionStand
	/// reads it to avoid replaying the transition.
	/// </summary>
	private int[] currentActionIndex;
	/// <summary>
	/// A value of -1 means no click action has been taken yet; GetNextClickActionName advances it
	/// before reading, so the first call returns element 0.
	/// </summary>
	private int currentClickActionIndex;
	private bool isFightStand;
	private bool isAppearance;
	// 角色相机是否正在切换
	private bool isCameraMoving;
	private bool isBloomChanging;
	private bool isSwitchingCareer; // 外观UI界面切换中

	// 当前帧角色摄像机移动触发
	private CameraTrg nextCameraTrg = CameraTrg.None;
	private CameraTrg currentCameraTrg = CameraTrg.None;

	/// <summary>
	/// Bloom tween state shared with DoChangeBloomSoftly. old and tar pack threshold, lowAngle,
	/// highAngle and characterLightScale into x, y, z and w.
	/// </summary>
	private bool stopBloomSoftChange;
	private float duration;
	private float begintime;
	private Vector4 tar;
	private Vector4 old;

	private ConfRoleCareerGroup[] groups;

	private TweenAlpha tweenAlpha;
	private DemoHero[] demoPlayers;
	private Bloom bloomEffect;
	/// <summary>
	/// Idle timer for the fight stand. Awake sets its limit from fight_stand_overtime, CastSkill
	/// resets it, and Update advances it while the fight stand plays.
	/// </summary>
	private Unique.Counter counter = new Unique.Counter(0.1f);
	private Color oldColorCorrection;

	private Action<int, Gender> onPlayerDemoSelected;
	private Action onCameraSwitchCompleted;

	public CameraTrg NextCameraTrg {
		get {
			return nextCameraTrg;
		}
		set {
			nextCameraTrg = value;
		}
	}

	public bool IsHitTest {
		get {
			return isHitTest;
		}
		set {
			isHitTest = value;
		}
	}

	public int NavigationStep {
		set {
			navigationStep = value;
		}
	}

	public bool IsAllVisible { get; set; }

	public bool IsSwitchingCareer {
		get {
			return isSwitchingCareer;
		}
	} // 是否正在切换职业

	public bool IsAppearance {
		set {
			isAppearance = value;
		}
	} //是否在外观页面面板

	public bool IsNearCameraState {
		get {
			return isInNearCameraState (cameraAnimator.GetCurrentAnimatorStateInfo (0));
		}
	} // 判断相机是否处于取景状态（头部、选择性别）

	public ConfRoleFace[] currentConfRoleFace {
		get {
			return modelData.Gender == Gender.GENDERTYPE_MALE ? confMaleFaces : confFemaleFaces;
		}
	} 

	public ConfRoleHair[] currentConfRoleHair {
		get {
			return modelData.Gender == Gender.GENDERTYPE_MALE ? confMaleHairs : confFemaleHairs;
		}
	} 

	public ConfRoleVoice currentConfRoleVoice {
		get {
			return Config.Get<ConfRoleVoice> (modelData.ConfCareer.id, true);
		}
	} 

	/// <summary>
	/// 在职业角色界面，点击对面的人物时触发
	/// 第一个参数：玩家数据的组下标
	/// 第二个参数：玩家数据的性别
	/// </summary>
	public Action<int, Gender> OnPlayerDemoSelected {
		set {
			onPlayerDemoSelected = value;
		}
	}

	/// <summary>
	/// 相机状态切换完成，进入自由导航状态时触发
	/// </summary>
	/// <value>The on camera switch completed.</value>
	public Action OnCameraSwitchCompleted {
		set {
			onCameraSwitchCompleted = value;
		}
	}

	/// <summary>
	/// Maps a group move to a rotation trigger by packing from and to into one number. For example,
	/// group 1 to group 2 gives 12 and selects triggerRotate[3]. Equal groups, or any group above
	/// 2, fall to the default and return an empty string.
	/// </summary>
	private string triggerToCareer (int from, int to)
	{
		switch (from * 10 + to) {
		case 1:
			return triggerRotate [0];
		case 2:
			return triggerRotate [1];
		case 10:
			return triggerRotate [2];
		case 12:
			return triggerRotate [3];
		case 20:
			return triggerRotate [4];
		case 21:
			return triggerRotate [5];
		default:
			return "";
		}
	}

	/// <summary>
	/// True while the camera is in any head or confirm state of either gender; Update uses this to
	/// decide whether the camera is far.
	/// </summary>
	private bool isInNearCameraState (AnimatorStateInfo stateInfo)
	{
		for (int i = 0; i < layerHead.Length; i++) {
			if (stateInfo.IsName (layerHead [i]))
				return true;
		}
		for (int i = 0; i < layerConfirm.Length; i++) {
			if (stateInfo.IsName (layerConfirm [i]))
				return true;
		}
		return false;
	}

	/// <summary>
	/// True while the camera plays one of the group-to-group rotation states.
	/// </summary>
	private bool isInTempCameraState (AnimatorStateInfo stateInfo)
	{
		for (int i = 0; i < layerRotate.Length; i++) {
			if (stateInfo.IsName (layerRotate [i]))
				return true;
		}
		return false;
	}

	// 获取模型数据，供职业界面使用
	public ModelData GetModelData ()
	{
		return modelData;
	}

	private ModelData modelData;

	/// <summary>
	/// 初始化角色相关的配置表
	/// 在Awake之前被调用
	/// 因为需要等待配置读入内存后CreateRoleModel::Start才被调用
	/// 所以暂时由CreateRoleState调用
	/// </summary>
	public static void InitConf ()
	{
		// Each list is filtered by gender and sorted by id, so one index picks matching entries
		// from the male and female lists; the length asserts keep that index valid for both.
		confMaleFaces = Config.ReadFullDict<ConfRoleFace> ().Values.Where (
			(ConfRoleFace faces) => faces.gender == Gender.GENDERTYPE_MALE).ToArray ();
		Array.Sort (confMaleFaces, (r1, r2) => r1.id.CompareTo (r2.id));

		confFemaleFaces = Config.ReadFullDict<ConfRoleFace> ().Values.Where (
			(ConfRoleFace faces) => faces.gender == Gender.GENDERTYPE_FEMALE).ToArray ();
		Array.Sort (confFemaleFaces, (r1, r2) => r1.id.CompareTo (r2.id));
		Global.Assert (confMaleFaces.Length == confFemaleFaces.Length, "男女角色的脸型配置个数必须一样");

		confMaleHairs = Config.ReadFullDict<ConfRoleHair> ().Values.Where (
			(ConfRoleHair hairs) => hairs.gender == Gender.GENDERTYPE_MALE).ToArray ();
		Array.Sort (confMaleHairs, (r1, r2) => r1.id.CompareTo (r2.id));

		confFemaleHairs = Config.ReadFullDict<ConfRoleHair> ().Values.Where (
			(ConfRoleHair hairs) => hairs.gender == Gender.GENDERTYPE_FEMALE).ToArray ();
		Array.Sort (confFemaleHairs, (r1, r2) => r1.id.CompareTo (r2.id));
		Global.Assert (
			confMaleHairs.Length == confFemaleHairs.Length, "男女角色的发型配置个数必须一致");

		// The array has six slots, filled in career_order order. Awake later treats each
		// consecutive pair as one group.
		confCareers = new ConfRoleCareer[6];
		for (int i = 0; i < Config.rolecreate.career_order.Length; ++i) {
			confCareers [i] = Config.Get<ConfRoleCareer> (Config.rolecreate.career_order [i], true);
		}

		layerCareer = Config.rolecreate.layer_career;

		triggerCareer = Config.rolecreate.trigger_career;
		triggerRotate = Config.rolecreate.trigger_to_carrer;

		triggerHeadMale = Config.rolecreate.trigger_head_male;
		triggerHeadFemale = Config.rolecreate.trigger_head_female;

		triggerConfirmMale = Config.rolecreate.trigger_confirm_male;
		triggerConfirmFemale = Config.rolecreate.trigger_confirm_female;

		// One pooled StringBuilder is reused for every state name and returned to the pool at the
		// end.
		StringBuilder sbuild = ObjectPool<StringBuilder>.Alloc ();

		// With two male head triggers, layerHead gets four names in the order male 0, female 0,
		// male 1, female 1.
		layerHead = new string[2 * triggerHeadMale.Length];
		for (int i = 0; i < triggerHeadMale.Length; ++i) {
			sbuild.Length = 0;
			sbuild.Append ("Base Layer.");
			sbuild.Append (triggerHeadMale [i]);
			layerHead [2 * i] = sbuild.ToString ();

			sbuild.Length = 0;
			sbuild.Append ("Base Layer.");
			sbuild.Append (triggerHeadFemale [i]);
			layerHead [2 * i + 1] = sbuild.ToString ();
		}

		layerConfirm = new string[2 * triggerConfirmMale.Length];
		for (int i = 0; i < triggerConfirmMale.Length; ++i) {
			sbuild.Length = 0;
			sbuild.Append ("Base Layer.");
			sbuild.Append (triggerConfirmMale [i]);
			layerConfirm [2 * i] = sbuild.ToString ();

			sbuild.Length = 0;
			sbuild.Append ("Base Layer.");
			sbuild.Append (triggerConfirmFemale [i]);
			layerConfirm [2 * i + 1] = sbuild.ToString ();
		}

		layerRotate = new string[triggerRotate.Length];
		for (int i = 0; i < triggerRotate.Length; ++i) {
			sbuild.Length = 0;
			sbuild.Append ("Base Layer.");
			sbuild.Append (triggerRotate [i]);
			layerRotate [i] = sbuild.ToString ();
		}
		ObjectPool<StringBuilder>.Dealloc (sbuild);
	}

	/// <summary>
	/// Called from OnDestroy, so InitConf must run again before another instance's Awake, which
	/// reads confCareers at once.
	/// </summary>
	public static void ClearStaticConf ()
	{
		layerHead = null;
		layerCareer = null;
		layerRotate = null;
		confCareers = null;
		layerConfirm = null;
		confMaleHairs = null;
		confMaleFaces = null;
		triggerCareer = null;
		triggerRotate = null;
		confFemaleFaces = null;
		confFemaleHairs = null;
		triggerHeadMale = null;
		triggerHeadFemale = null;
		triggerConfirmMale = null;
		triggerConfirmFemale = null;
	}

	void Awake ()
	{
		int careerCnt = confCareers.Length;
		// Groups are built from consecutive pairs, so an odd count would leave the last career
		// without a partner.
		Global.Assert (confCareers.Length % 2 == 0, "rolecareers.xml配置男女必须成对");
		groups = new ConfRoleCareerGroup[confCareers.Length / 2];

		currentActionIndex = new int[careerCnt];
		for (int i = 0; i < careerCnt; ++i) {
			currentActionIndex [i] = 0; // 初始为0
		}
		currentClickActionIndex = -1;

		for (int i = 0; i < confCareers.Length; i += 2) {
			groups [i / 2].male = confCareers [i];
			groups [i / 2].female = confCareers [i + 1];
		}

		// ModelData must exist before InitCareerModel, which writes the starting career into it.
		modelData = new ModelData (this);

		currentGroup = 0;
		// The career chosen here decides, further below, which demo keeps its normal shader.
		InitCareerModel ();

		int locationCnt = rolesLocations.Length;
		// The array is sized by anchor count, but only the first careerCnt slots get a demo.
		demoPlayers = new DemoHero[locationCnt];
		Global.Assert (careerCnt <= locationCnt);
		for (int i = 0; i < careerCnt; ++i) {
			ConfRoleCareer cfg = confCareers [i];

			PlayerInfo info = new PlayerInfo (cfg);
			// Every demo starts with the first hair and face of its own gender.
			info.HairStyle = cfg.gender == Gender.GENDERTYPE_MALE ? confMaleHairs [0].id : confFemaleHairs [0].id;
			info.FaceStyle = cfg.gender == Gender.GENDERTYPE_MALE ? confMaleFaces [0].id : confFemaleFaces [0].id;

			// Only the first demo starts on the hero layer; UpdateLighting reassigns the layers
			// once a selection is made.
			demoPlayers [i] = new DemoHero (info, i == 0 ? LayerConstants.HeroLayer : LayerConstants.MonsterLayer, false, false, true);
			demoPlayers [i].SetAction (1, confCareers [i].pose);
			demoPlayers [i].PlayAction (CharacterActionType.ACTION_STAND);
		}

		for (int i = 0; i < careerCnt; ++i) {
			demoPlayers [i].Position = rolesLocations [confCareers [i].id - 1].position;
			demoPlayers [i].Rotation = rolesLocations [confCareers [i].id - 1].rotation;

			// Every demo except the selected career's is darkened.
			if (i != modelData.ConfCareer.id - 1) {
				SetShaderDynamic (demoPlayers [i]);
			}

		}

		tweenAlpha = GetComponent<TweenAlpha> ();
		bloomEffect = mainCamera.GetComponent<Bloom> ();

		// On low-quality devices, bloom and color correction are switched off, which also makes
		// ChangeBloomTo and SetColorCorrection return early.
		if (Unity.Os.DeviceQuality == DeviceQuality.Low) {
			bloomEffect.enabled = false;
			var colorCorr = mainCamera.GetComponent<ColorCorrection> ();
			if (null != colorCorr)
				colorCorr.enabled = false;
		}
		ChangeBloomTo (CameraPosition.Career);

		SetColorCorrection (false);

		counter.Redefine (Config.rolecreate.fight_stand_overtime);

	}

	/// <summary>
	/// Finds the confCareers entry with the same id. Because demoPlayers is built in the same
	/// order, currentIndex then also addresses the matching demo.
	/// </summary>
	private void UpdateCurrentIndex (ConfRoleCareer roleCareer)
	{
		for (int i = 0; i < confCareers.Length; ++i) {
			if (confCareers [i].id == roleCareer.id) {
				currentIndex = i;
				return;
			}
		}
		Global.Assert (false, "不可能找不到职业ID"); //职业ID出错！
	}

	private void InitCareerModel ()
	{
		// Chooses group 0's male or female entry. A roll of 3 or less gives index 0, and any
		// higher roll gives index 1.
		int randomValue = Rand.RandomInt (1, 10);
		currentIndex = randomValue <= 3 ? 0 : 1;
		if (1 == currentIndex % 2) {
			ConfRoleCareer career = groups [currentGroup].female;
			modelData.ConfCareer = career;
		} else {
			ConfRoleCareer career = groups [currentGroup].male;
			modelData.ConfCareer = career;
		}

	}

	// Use this for initialization
	protected void Start ()
	{
		for (int i = 0; i < demoPlayers.Length; ++i) {
			demoPlayers [i].SetShadowScale (new Vector3 (0.8f, 1f, 0.8f));
		}
	}

	// Update is called once per frame
	protected void Update ()
	{
		AnimatorStateInfo stateInfo = cameraAnimator.GetCurrentAnimatorStateInfo (0);

		// Any state other than a head or confirm shot counts as far, including the rotation shots.
		isCameraFar = !isInNearCameraState (stateInfo);

		isCameraMoving = cameraAnimator.IsInTransition (0);
		// Queued camera requests and the end of a career switch are handled only when no
		// transition is running, so a request made mid-transition waits for an idle frame.
		if (!isCameraMoving) {
			// 检测摄像机触发

			if (currentCameraTrg != nextCameraTrg)
				ChangeCameraTrg (nextCameraTrg);

			// A career switch ends once the camera settles in the new group's career state, and
			// only then is the completion callback fired.
			if (stateInfo.IsName (layerCareer [currentGroup]) && isSwitchingCareer) {
				isSwitchingCareer = false;
				if (onCameraSwitchCompleted != null) {
					onCameraSwitchCompleted ();
				}
			}
		}

		for (int i = 0; i < demoPlayers.Length; ++i) {
			if (demoPlayers [i] != null) {
				demoPlayers [i].Tick (Time.deltaTime);
			}
		}

		// Once a rotation shot runs slightly past its end, the career trigger is forced. This
		// repeats each frame until the Animator leaves the rotate state.
		if (isInTempCameraState (stateInfo)) {
			if (stateInfo.normalizedTime >= 1.01f) {
				SwitchToCurrentCareer (true, isAppearance);
			}
		}

		// 判断相机是否接近角色的位置，用来做完选人界面创建角色
		// 而需要进入性别选择等界面而做的检测
		if (isCameraFar && navigationStep == GUICreateRoleNavigator.Cmd.StepVocation) {
			ShowAllDemoplayers ();
		}

		if (!isSwitchingCareer && isHitTest) {
			// 点击选择当前职业
			// Note:  注意，Editor 下鼠标事件暂时通过鼠标模拟触摸获得，所以不区分鼠标和触摸
			// 点击选人界面未被占用的地方
			if (PlatformInfo.HasMouse) {
				// GetButton is true on every frame the button is held, so with a mouse HitTest
				// repeats each frame; touch input reacts only to the Began phase.
				if (Input.GetButton ("Fire1")) {
					HitTest (Input.mousePosition);
				}
			} else {
				if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) {
					HitTest (Input.GetTouch (0).position);
				}
			}
		}

		// While the fight stand plays, the counter runs; once it passes its limit,
		// PlayActionStandOnly fades the character back to the plain stand.
		if (demoPlayers [currentIndex].View.IsPlayingAction (GetCurrentFightStand ())) {
			counter.Increase (Time.deltaTime);
			if (counter.IsExceed ()) {
				PlayActionStandOnly ();
			}
		}
	}

	private void HitTest (Vector3 screenPos)
	{

		// Screen points claimed by the UI are ignored before any raycast is made.
		if (!GUICreateRoleModel.IsModelClickable (screenPos)) {
			return;
		}

		int index = -1;
		var ray = mainCamera.ScreenPointToRay (screenPos);
		RaycastHit hit;
		float distance = 100f;
		if (Physics.Raycast (ray, out hit, distance)) {
			GameObject hitObj = hit.transform.gameObject;
			if (hitObj != null) {
				// Compares the hit object's instance id with each demo's view root; -1 means the
				// ray hit nothing belonging to a demo.
				index = demoPlayers.IndexOfEx (target => target.View.Root.GetInstanceID () == hitObj.GetInstanceID ());
			}
		}

		if (index != -1) {
			// A click on the other member of the same pair reports a gender switch. For example,
			// current 2 and clicked 3 gives group 1 and gender value 2. A click on the current
			// character casts a skill, and clicks on other pairs are ignored.
			if (currentIndex != index && currentIndex / 2 == index / 2) {
				if (onPlayerDemoSelected != null) {
					currentClickSkill = 1; //只在切人时更新技能
					onPlayerDemoSelected (index / 2, (Gender)(index % 2 == 0 ? 1 : 2));
				}
			}
			else if (currentIndex == index) {
				CastSkill (currentClickSkill);
			}
		}
	}

	public void SwitchToCurrentCareer (bool forceSwitch = false, bool playStand = false)
	{
		// Without forceSwitch, the career trigger fires only when the camera is near, that is, in
		// a head or confirm shot.
		if (forceSwitch || !isCameraFar) {
			string trigger = triggerCareer [currentGroup];
			cameraAnimator.SetTrigger (trigger);
		}
		if (playStand) {
			PlayActionStand ();
		} else {
			CastSkill (0);
		}
		UpdateLighting ();
	}

	public void SwitchToConfirm ()
	{
		// Returns early if the camera is already in a confirm state, so the trigger does not fire
		// twice.
		if (IsInConfirmTrig ()) {
			return;
		}
		Gender gender = modelData.Gender;
		ChangeBloomTo (CameraPosition.Career);
		switch (gender) {
		case Gender.GENDERTYPE_FEMALE:
				cameraAnimator.SetTrigger (triggerConfirmFemale [currentGroup]);
			break;
		case Gender.GENDERTYPE_MALE:
			cameraAnimator.SetTrigger (triggerConfirmMale [currentGroup]);
			break;
		default:
			LogMan.Warning ("GENDERTYPE == GENDERTYPE_NONE, 选人的时候不应该出现无性别人物，@张三");
			break;
		}
		PlayActionStand ();
	}

	private void UpdateCareer (Gender gender)
	{
		// Picks from the current group, so currentGroup must already hold the target group before
		// this runs.
		ConfRoleCareer career = gender == Gender.GENDERTYPE_MALE ? groups [currentGroup].male : groups [currentGroup].female;

		modelData.ConfCareer = career;

		UpdateCurrentIndex (modelData.ConfCareer);
	}

	public bool SwitchCareer (bool left)
	{
		// Returns false while a switch is running; Update clears the flag when the camera reaches
		// the new career state.
		if (isSwitchingCareer) {
			return false;
		}

		isSwitchingCareer = true;

		int prevGroup = currentGroup;
		if (left) {
			// left moves forward with wrap-around: with three groups, 2 goes to 0; the other
			// direction takes 0 to 2.
			currentGroup = currentGroup == groups.Length - 1 ? 0 : currentGroup + 1;
		} else {
			currentGroup = currentGroup == 0 ? groups.Length - 1 : currentGroup - 1;
		}

		// Must run before UpdateCareer changes currentIndex, so the outgoing character returns to
		// its pose; PlayActionStand then acts on the incoming one.
		PlayActionPose ();

		UpdateCareer (modelData.Gender);

		PlayActionStand ();

		string trigger = triggerToCareer (prevGroup, currentGroup);
		cameraAnimator.SetTrigger (trigger);
		return true;
	}

	public void SwitchGenderUnderVocationUI (Gender gender)
	{
		// Only a real gender change does anything. The pose is played before UpdateCareer, while
		// currentIndex still names the old character.
		if (modelData.ConfCareer.gender != gender) {
			PlayActionPose ();
			
			UpdateCareer (gender);

			UpdateLighting ();

			CastSkill (0);
		}
	}

	public void SwitchGenderUnderAppeUI (Gender gender)
	{
		// GENDERTYPE_NONE means re-aim the camera at the head of the current gender under the face
		// bloom, without changing the career.
		if (gender == Gender.GENDERTYPE_NONE) {
			ChangeBloomTo (CameraPosition.Face);
			CameraSwitchGenderUnderAppeUI (modelData.Gender);
		} else if (modelData.ConfCareer.gender != gender) {
			
			// 更新职业数据
			UpdateCareer (gender);

			UpdateLighting ();

			CameraSwitchGenderUnderAppeUI (gender);
		}
	}

	public bool IsInConfirmTrig ()
	{
		AnimatorStateInfo stateInfo = cameraAnimator.GetCurrentAnimatorStateInfo (0);
		for (int i = 0; i < layerConfirm.Length; ++i) {
			if (stateInfo.IsName (layerConfirm [i]))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Does nothing without a Bloom component, without config, or when bloom is disabled.
	/// </summary>
	public void ChangeBloomTo (CameraPosition pos)
	{
		if (null == bloomEffect)
			return;

		ConfRoleCreate confBloom = Config.rolecreate;
		if (confBloom == null)
			return;

		if (!bloomEffect.enabled)
			return;

		// With no tween running, a soft change starts. If one is running, it is flagged to stop
		// and the target preset is written at once, so the next tick unsubscribes without
		// overwriting these values.
		if (!isBloomChanging) {
			StartChangeBloomSoftly (pos);
		} else {
			stopBloomSoftChange = true;
			switch (pos) {
			case CameraPosition.Career:
				bloomEffect.threshold = confBloom.bloom_career.thread;
				bloomEffect.lowAngle = confBloom.bloom_career.low_angle;
				bloomEffect.highAngle = confBloom.bloom_career.high_angle;
				bloomEffect.characterLightScale = confBloom.bloom_career.character_light_scale;
				// The shader is looked up and replaced only when its name differs from the
				// preset's.
				if (!bloomEffect.bloomShader.name.Equals (confBloom.bloom_career.bloom_shader)) {
					Shader bloomShader = ShaderManager.Find (confBloom.bloom_career.bloom_shader, true);
					if (null != bloomShader) {
						bloomEffect.bloomShader = bloomShader;
					}
				}
				break;
			case CameraPosition.Face:
				bloomEffect.threshold = confBloom.bloom_appearance.thread;
				bloomEffect.lowAngle = confBloom.bloom_appearance.low_angle;
				bloomEffect.highAngle = confBloom.bloom_appearance.high_angle;
				bloomEffect.characterLightScale = confBloom.bloom_appearance.character_light_scale;

				if (!bloomEffect.bloomShader.name.Equals (confBloom.bloom_appearance.bloom_shader)) {
					Shader bloomShader = ShaderManager.Find (confBloom.bloom_appearance.bloom_shader, true);
					if (null != bloomShader) {
						bloomEffect.bloomShader = bloomShader;
					}
				}
				break;
			default:
				break;
			}

		}
	}

	// 重置当前角色的模型材质
	public void ResetCurrentPlayer ()
	{
		ResetShaderDynamic (demoPlayers [currentIndex]);
	}

	private void SetColorCorrection (bool revert)
	{
		if (null == mainCamera)
			return;

		ColorCorrection colorCorrection = mainCamera.GetComponent<ColorCorrection> ();
		if (null == colorCorrection)
			return;

		if (!colorCorrection.enabled)
			return;

		// revert restores the overlay saved by the non-revert call; that call must come first,
		// otherwise oldColorCorrection holds its default.
		if (revert) {
			colorCorrection.overlay = oldColorCorrection;
		} else {
			oldColorCorrection = colorCorrection.overlay;
			colorCorrection.overlay = Config.rolecreate.correction_color;
		}
	}

	private void StartChangeBloomSoftly (CameraPosition pos)
	{
		ConfRoleCreate confBloom = Config.rolecreate;
		Vector4 career = new Vector4 (confBloom.bloom_career.thread, confBloom.bloom_career.low_angle,
			              confBloom.bloom_career.high_angle, confBloom.bloom_career.character_light_scale);
		Vector4 appearance = new Vector4 (confBloom.bloom_appearance.thread, confBloom.bloom_appearance.low_angle,
			                 confBloom.bloom_appearance.high_angle, confBloom.bloom_appearance.character_light_scale);

		// old is always set to the opposite preset, so the tween starts from those configured
		// values rather than from the Bloom component's live values.
		switch (pos) {
		case CameraPosition.Career:
			tar = career;
			old = appearance;
			if (!bloomEffect.bloomShader.name.Equals (confBloom.bloom_career.bloom_shader)) {
				Shader bloomShader = ShaderManager.Find (confBloom.bloom_career.bloom_shader, true);
				if (null != bloomShader) {
					bloomEffect.bloomShader = bloomShader;
				}
			}
			break;
		case CameraPosition.Face:
			tar = appearance;
			old = career;
			if (!bloomEffect.bloomShader.name.Equals (confBloom.bloom_appearance.bloom_shader)) {
				Shader bloomShader = ShaderManager.Find (confBloom.bloom_appearance.bloom_shader, true);
				if (null != bloomShader) {
					bloomEffect.bloomShader = bloomShader;
				}
			}
			break;
		default:
			break;
		}

		isBloomChanging = true;
		// Timing uses real time, so the tween is not affected by Time.timeScale.
		begintime = Time.realtimeSinceStartup;
		duration = null == tweenAlpha ? 1.5f : tweenAlpha.duration;
		// The tween advances through TimeMan's update event until DoChangeBloomSoftly unsubscribes
		// itself; OnDestroy also unsubscribes.
		Bean<TimeMan>.Instance.UpdateEvent += DoChangeBloomSoftly;
	}

	private void DoChangeBloomSoftly ()
	{
		if (stopBloomSoftChange) {
			stopBloomSoftChange = false;
			Bean<TimeMan>.Instance.UpdateEvent -= DoChangeBloomSoftly;
			isBloomChanging = false;
		} else {
			float realCost = Time.realtimeSinceStartup - begintime;
			if (realCost < duration) {
				// Example: with a duration of 1.5 and 0.75 seconds elapsed, x is 0.5 before the
				// TweenAlpha curve reshapes it, giving the midpoint of old and tar on a linear
				// curve.
				float x = realCost / duration;
				x = null == tweenAlpha ? x : tweenAlpha.animationCurve.Evaluate (x);
				Vector4 pram = Vector4.LerpUnclamped (old, tar, x);

				bloomEffect.threshold = pram.x;
				bloomEffect.lowAngle = pram.y;
				bloomEffect.highAngle = pram.z;
				bloomEffect.characterLightScale = pram.w;
			} else {

				// The final frame writes tar exactly, so the curve's last value never leaves the
				// preset slightly off.
				bloomEffect.threshold = tar.x;
				bloomEffect.lowAngle = tar.y;
				bloomEffect.highAngle = tar.z;
				bloomEffect.characterLightScale = tar.w;

				Bean<TimeMan>.Instance.UpdateEvent -= DoChangeBloomSoftly;
				isBloomChanging = false;
			}
		}
	}

	// 逻辑部分已处理完毕
	// 执行切性别的视图部分
	private void CameraSwitchGenderUnderAppeUI (Gender gender)
	{
		if (gender == Gender.GENDERTYPE_MALE) {
			cameraAnimator.SetTrigger (triggerHeadMale [currentGroup]);
		} else {
			cameraAnimator.SetTrigger (triggerHeadFemale [currentGroup]);
		}

	}

	private void UpdateLighting ()
	{
		int i;
		// Every demo goes to the monster layer first, then only the current one is raised to the
		// hero layer.
		for (i = 0; i < demoPlayers.Length; ++i) {
			demoPlayers [i].SetViewLayer (LayerConstants.MonsterLayer);
		}

		demoPlayers [currentIndex].SetViewLayer (LayerConstants.HeroLayer);

		// Pairs are (0,1), (2,3) and so on; the selected character and its partner keep normal
		// shaders, while every other demo is darkened.
		int oppositeIndex = GetOppositeSexIndex ();

		ResetShaderDynamic (demoPlayers [currentIndex]);
		ResetShaderDynamic (demoPlayers [oppositeIndex]);

		for (i = 0; i < demoPlayers.Length; ++i) {
			// Each light is found by career id minus one; all are turned off, then only the
			// selected career's light is turned on.
			lights [confCareers [i].id - 1].enabled = false;
			if (i != currentIndex && oppositeIndex != i) {
				SetShaderDynamic (demoPlayers [i]);
			}
		}

		lights [confCareers [currentIndex].id - 1].enabled = true;
	}

	public void ResetAllPlayersMaterial ()
	{
		for (int i = 0; i < demoPlayers.Length; ++i) {
			demoPlayers [i].ResetRimColor ();
			ResetShaderDynamic (demoPlayers [i]);
		}
	}

	/// <summary>
	/// Bit flags that can be combined; FACE | HAIR (value 3) rebuilds face and hair but not
	/// clothing.
	/// </summary>
	public enum RefreshType {
		HAIR = 1,
		FACE = 2,
		CLOTH = 4
	}

	/// <summary>
	/// Applies the shared face and hair indexes to every demo, each using the list for its own
	/// gender.
	/// </summary>
	public void RefreshAll (RefreshType refreshType)
	{
		for (int i = 0; i < demoPlayers.Length; ++i) {
			RefreshCharactor (demoPlayers [i], refreshType);
		}
	}

	public void Refresh (RefreshType refreshType)
	{
		DemoHero character = demoPlayers [currentIndex];
		RefreshCharactor (character, refreshType);
	}

	public void PlayActionPose ()
	{
		// 切换姿态
		demoPlayers [currentIndex].PlayAction (modelData.ConfCareer.stand_to_pose, 0);
		demoPlayers [currentIndex].SetAction (1, modelData.ConfCareer.pose);
		currentActionIndex [currentIndex] = 0;
	}

	private bool isStand ()
	{
		// True only after PlayActionStand has run and its pose_to_stand transition has finished.
		return currentActionIndex [currentIndex] == 1 && !demoPlayers [currentIndex].View.IsPlayingAction (modelData.ConfCareer.pose_to_stand);
	}

	public void PlayActionStand ()
	{
		// Already standing, so the pose_to_stand transition is not replayed.
		if (currentActionIndex [currentIndex] == 1)
			return;
		// 恢复站立 
		demoPlayers [currentIndex].PlayAction (modelData.ConfCareer.pose_to_stand, 0);
		demoPlayers [currentIndex].SetAction (1, modelData.ConfCareer.stand);
		currentActionIndex [currentIndex] = 1;
	}

	public void CastSkillWithInterruption (int index)
	{
		// index must be within skill_actions; an empty entry skips the cast but still sets the
		// fight stand in slot 1.
		string action = modelData.ConfCareer.skill_actions [index];
		if (!action.IsNullOrEmpty ()) {
			demoPlayers [currentIndex].PlayAction (action, 0);
		}

		demoPlayers [currentIndex].SetAction (1, GetCurrentFightStand ());
	}

	public void CastSkill (int index)
	{
		// The idle timer restarts on every request, even when the cast is refused below.
		counter.Reset ();

		// A running skill is never interrupted; the new request is dropped instead.
		for (int i = 0; i < modelData.ConfCareer.skill_actions.Length; ++i) {
			if (demoPlayers [currentIndex].View.IsPlayingAction (modelData.ConfCareer.skill_actions [i])) {
				return;
			}
		}

		CastSkillWithInterruption (index);
	}

	public void StopAction ()
	{
		demoPlayers [currentIndex].View.StopAction ();
	}

	public void RandomFaceAndHair ()
	{
		// Indexes come from the male lists, which InitConf asserts are as long as the female ones;
		// Range excludes its upper bound, so the results are 0 to Length-1.
		int faceindex = UnityEngine.Random.Range (0, confMaleFaces.Length);
		int hairindex = UnityEngine.Random.Range (0, confMaleHairs.Length);
		modelData.faceIndex = faceindex;
		modelData.hairIndex = hairindex;
		// The hair color is rolled after hairIndex is set, so its range comes from the newly
		// chosen hair.
		FFColor[] colors = modelData.confHair.diy_colors;
		modelData.hairColorId = UnityEngine.Random.Range (0, colors.Length);

		Refresh (RefreshType.FACE | RefreshType.HAIR);
	}

	public void ResetFaceAndHair ()
	{
		modelData.faceIndex = 0;
		modelData.hairIndex = 0;
		modelData.hairColorId = 0;
		modelData.voicebagIndex = 0;

		Refresh (RefreshType.FACE | RefreshType.HAIR);
	}

	public void ResetRotation ()
	{
		// Restores the facing undone by RotateCurrentDemoplayer, using the anchor at currentIndex.
		demoPlayers [currentIndex].Rotation = rolesLocations [currentIndex].rotation;
	}

	public void OnDestroy ()
	{
		// Materials are reset while the demos still exist, then each demo is destroyed and its
		// slot cleared.
		ResetAllPlayersMaterial ();
	
		int i;
		for (i = 0; i < demoPlayers.Length; ++i) {
			if (demoPlayers [i] != null) {
				demoPlayers [i].Destroy ();
				demoPlayers [i] = null;
			}
		}

		// Restores the overlay that Awake replaced through SetColorCorrection(false).
		SetColorCorrection (true);

		Bean<TimeMan>.Instance.UpdateEvent -= DoChangeBloomSoftly;
		Singleton<CALTAVIA.Unity.ResourceManAsync>.Instance.UnloadSoloObject ("t_black");
		ClearStaticConf ();
	}

	public void Destroy ()
	{
	}

	private void RefreshCharactor (DemoHero demoPlayer, RefreshType refreshType)
	{
		PlayerInfo info = demoPlayer.GetPlayerInfo ();
		Gender gender = info.Gender;
		// Style ids are written for every call whatever the flags are; the flags only choose which
		// parts are rebuilt.
		ConfRoleFace[] confFaces = gender == Gender.GENDERTYPE_MALE ? confMaleFaces : confFemaleFaces;
		info.FaceStyle = confFaces [modelData.faceIndex].id;

		ConfRoleHair[] confHairs = gender == Gender.GENDERTYPE_MALE ? confMaleHairs : confFemaleHairs;
		info.HairStyle = confHairs [modelData.hairIndex].id;
		info.HairColorID = modelData.hairColorId;

		if ((refreshType & RefreshType.FACE) != 0) {
			demoPlayer.RebuildFace ();
		}

		if ((refreshType & RefreshType.HAIR) != 0) {
			demoPlayer.RebuildHair ();
		}
		if ((refreshType & RefreshType.CLOTH) != 0) {
			demoPlayer.RebuildModel ();
		}
	}

	public ConfRoleCareerGroup[] getGroups ()
	{
		return groups;
	}

	public void ShowCurrentRole() {
		// allHeroShow keeps repeated calls from touching every view again; only the selected demo
		// stays visible.
		if( allHeroShow ) {
			for (int i = 0; i < demoPlayers.Length; ++i) {
				demoPlayers [i].View.Visible = false;
			}
			demoPlayers [currentIndex].View.Visible = true;
			allHeroShow = false;
		}
	}
	public void ShowAllDemoplayers() {
		if( !allHeroShow ) {
			for( int i = 0; i < demoPlayers.Length; ++i ) {
				demoPlayers[i].View.Visible = true;
			}
			allHeroShow = true;
		}
		// Set on every call, even when all demos were already shown.
		IsAllVisible = true;
	}
	public void RotateCurrentDemoplayer( float y ) {
		// Rotation applies only at the appearance step; other steps ignore the input.
		if( navigationStep == GUICreateRoleNavigator.Cmd.StepAppearance ) {
			Quaternion yRotation = Quaternion.Euler( 0, y, 0 );
			// Multiplying on the left applies the turn about the world Y axis.
			demoPlayers[currentIndex].Rotation = yRotation * demoPlayers[currentIndex].Rotation;
		}
	}


	public bool CheckPrevBtnClickable ()
	{
		// The back button is blocked while the camera Animator is in a transition.
		return !isCameraMoving;
	}

	private string GetNextClickActionName ()
	{
		string[] clickActions = modelData.ConfCareer.click_actions;
		if (clickActions != null && clickActions.Length != 0) {
			// Cycles with wrap-around: with three actions, the index goes -1, 0, 1, 2, 0.
			++currentClickActionIndex;
			if (currentClickActionIndex == clickActions.Length) {
				currentClickActionIndex = 0;
			}
			return clickActions [currentClickActionIndex];
		}
		return null;
	}

	private string GetCurrentClickActionName ()
	{
		string[] clickActions = modelData.ConfCareer.click_actions;
		// Returns null before the first GetNextClickActionName call, because the index is still
		// -1.
		if (clickActions != null && clickActions.Length != 0 && currentClickActionIndex >= 0 && currentClickActionIndex < clickActions.Length) {
			return clickActions [currentClickActionIndex];
		}
		return null;
	}

	// 播放随机的点击动作，连续播的三个点击动作是不同的动作
	// 当前只有一个点击动作
	private void PlayClickAction ()
	{
		for (int i = 0; i < modelData.ConfCareer.skill_actions.Length; ++i) {
			if (demoPlayers [currentIndex].View.IsPlayingAction (modelData.ConfCareer.skill_actions [i])) {
				return;
			}
		}
		// Casts skill_actions[currentClickSkill] and advances the index with wrap-around; with
		// three skills, 1 goes to 2 and then to 0.
		string name = modelData.ConfCareer.skill_actions [currentClickSkill];
		if (!name.IsNullOrEmpty ()) {
			demoPlayers [currentIndex].PlayAction (name, 0);
			currentClickSkill = (currentClickSkill + 1) % modelData.ConfCareer.skill_actions.Length;
		}
		demoPlayers [currentIndex].SetAction (1, modelData.ConfCareer.stand);
	}

	private void SetShaderDynamic (DemoHero demo)
	{
		// Swaps in the configured dark shader and sets tint, second alpha and rim so unselected
		// demos recede; ResetShaderDynamic undoes it.
		demo.View.SetModelShader (ShaderManager.Find (Config.rolecreate.dark_shader, true));
		demo.View.SetModelProperty ("_SecondAlpha", "t_black");

		demo.View.SetModelProperty ("_MainTintColor", new Color (0.3529412f, 0.3529412f, 0.3529412f));
		demo.View.SetModelProperty ("_RimColor", new Color (0, 0, 0));
	}

	private void SetRimForChosen (DemoHero demo)
	{
		demo.View.SetModelProperty ("_RimColor", Config.rolecreate.rim_color);
		demo.View.SetModelProperty ("_RimPower", Config.rolecreate.rim_power);
		demo.View.SetModelProperty ("_RimSize", Config.rolecreate.rim_size);
	}

	private void ResetShaderDynamic (DemoHero demo)
	{
		demo.View.ResetShader ();
	}

	private int GetOppositeSexIndex ()
	{
		// Gives the other member of the pair: 4 returns 5 and 5 returns 4.
		if (currentIndex % 2 == 0)
			return currentIndex + 1;
		else
			return currentIndex - 1;
	}

	private void ChangeCameraTrg (CameraTrg trig)
	{
		// currentCameraTrg is recorded first, so Update does not fire the same request again on
		// the next frame.
		currentCameraTrg = trig;

		switch (trig) {
		case CameraTrg.Confirm:
			SwitchToConfirm ();
			break;
		case CameraTrg.Head:
			SwitchGenderUnderAppeUI (Gender.GENDERTYPE_NONE);
			break;
		default:
			break;
		}
	}

	private void PlayActionStandOnly ()
	{
		demoPlayers [currentIndex].SetAction (1, modelData.ConfCareer.stand);
		// Moves to the plain stand with the configured fade; CastSkill's counter reset starts the
		// idle timing over.
		demoPlayers [currentIndex].PlayActionWithFade (CharacterActionType.ACTION_STAND, Config.rolecreate.fadein_length);
	}

	private string GetCurrentFightStand ()
	{
		// The fight stand name comes from the hero configuration of the current demo's hero id.
		int heroID = demoPlayers [currentIndex].GetPlayerInfo ().HeroId;
		ConfHero confHero = Config.Get<ConfHero> (heroID, true);
		return confHero.ActionGroup.stand_action;
	}

	public struct ConfRoleCareerGroup
	{
		public ConfRoleCareer male;
		public ConfRoleCareer female;
	}

	// 模型数据
	public class ModelData
	{
		/// <summary>
		/// Back-reference used to read the voice config for the current career.
		/// </summary>
		private CreateRoleModel parent;

		public ModelData (CreateRoleModel parent)
		{
			this.parent = parent;
		}


		public int hairIndex = 0; // 表示在男性或女性发型配置列表中的下标，下同
		public int faceIndex = 0;
		public int hairColorId = 0;
		public int voicebagIndex = 0;

		public ConfRoleHair confHair {
			get {
				// hairIndex and faceIndex are shared by both genders, which the equal list lengths
				// asserted in InitConf allow.
				return gender == Gender.GENDERTYPE_MALE ? confMaleHairs [hairIndex] : confFemaleHairs [hairIndex];
			}
		}

		public ConfRoleFace confFace {
			get {
				return gender == Gender.GENDERTYPE_MALE ? confMaleFaces [faceIndex] : confFemaleFaces [faceIndex];
			}
		}

		public ConfRoleVoiceBag confVoiceBag {
			get {
				return parent.currentConfRoleVoice.voice_bags [voicebagIndex];
			}
		}

		public ConfRoleCareer ConfCareer {
			get {
				return confCareer;
			}
			set {
				// A null value or one with the same id is ignored; otherwise gender is taken from
				// the new career.
				if (value == null)
					return;

				if (confCareer != null && value.id == confCareer.id)
 					return;

				confCareer = value;
				gender = value.gender;
			}
		}

		private ConfRoleCareer confCareer;

		private Gender gender;

		public Gender Gender {
			get {
				return gender;
			}
		}
	}

}
}
