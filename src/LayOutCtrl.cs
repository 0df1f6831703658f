/*
 * Sets up the scene side of a two-player chopsticks game, where each player (One/Two, red/blue)
 * has a chopstick pair, a shared pot and match, score and result UI. The fields hold per-player
 * state that other parts of this partial class read and change. Awake fills the scene references
 * by finding children of this object and of its parent, and loads sprites, prefabs and animator
 * controllers from Resources. It also assigns the on-screen W/A/D buttons of both players to
 * OnButtonDown and OnButtonUp. Awake must finish before anything reads these cached references.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class LayOutCtrl : MonoBehaviour {

	public List<Title>
		title_Dic = new List<Title> ();
	float width_Items = 80; //物品实际宽度，方便计算
	Transform ChopsticksOne;       //左筷子
	Transform ChopsticksTwo;       //右筷子
	Transform iTems_One;        //物品（左边）
	Transform iTems_Two;        //物品（右边，用的是子物体的偏左）
	/// <summary>
	/// Leftover food keyed by its Transform, so an item can be found or removed straight from the
	/// object that was hit; Awake empties it.
	/// </summary>
	Dictionary<Transform,Food> foodRecyle = new Dictionary<Transform, Food> ();  //剩余食物，使用字典，便于删增

	/// <summary>
	/// Both managers are taken from the parent object in Awake, so AudioMgr and PoolMgr must be
	/// components on that parent.
	/// </summary>
	private AudioMgr m_AudioMgr;
	private PoolMgr m_PoorMgr;


	/// <summary>
	/// Filled from the global settings in Awake, so any value set here would be overwritten.
	/// </summary>
	float Fight_Time;

	float chopsticks_Fight_Time;

	float One_angleMove;
	float Two_angleMove;

	List<Transform> m_foodItem = new List<Transform> ();
	List<Vector3> m_foodItemPos = new List<Vector3> ();

	Transform fight_Trans;
	Fighter fightMgr;

	Vector3 start_point_One = new Vector3 (0, 0, 0);
	Vector3 start_point_Two = new Vector3 (0, 0, 0);
	
	Transform background;
	Transform match;

	Image redAvatar,blueAvatar;
	Text redName,blueName;

	Image redReady,blueReady;
	Sprite ready,notReady;

	/// <summary>
	/// Selection flags, ids and timers are kept separately for the red and blue side.
	/// </summary>
	bool isRedSelect = false,isBlueSelect = false;
	int redId,blueId;
	float redSelectTimer,blueSelectTimer;

	[HideInInspector]
	public int redChopId = 0,blueChopId = 0;
	List<Chopsticks> chops = new List<Chopsticks> ();
	List<int> unlockTitle = new List<int> ();

	/// <summary>
	/// Both push flags start true.
	/// </summary>
	bool isPush_One = true,isPush_Two = true;

	Transform pot;     //锅（共享）

	int grid_Num;    //格子的数量
	float Chop_One_T;
	float Chop_Two_T;
	float Pot_Width;

	Vector3 throwTarget = new Vector3 (0, 0, 0);
	Vector3 throwTarget_Two = new Vector3 (0, 0, 0);

	float ChopOne_Loosen_Time;
	bool isLoosenOneChop = false;
	float ChopTwo_Loosen_Time;
	bool isLoosenTwoChop = false;

	/// <summary>
	/// Start as zero and take the chopsticks' world positions in Awake, before anything has moved
	/// them.
	/// </summary>
	Vector3 One_origin = new Vector3 (0, 0, 0);
	Vector3 Two_origin = new Vector3 (0, 0, 0);
	int curAllMenu = 0;

	/// <summary>
	/// Kept apart from foodRecyle because the two sides' menus can differ.
	/// </summary>
	Dictionary<Transform,Food> currentFood = new Dictionary<Transform, Food> ();  //当前菜单食物，字典，两边食物菜单可能不一样
	List<int> currentFood_Num = new List<int> ();
	List<int> curUnlockFood = new List<int> ();
	List<int> menuFood = new List<int>();

	/// <summary>
	/// NameToLayer returns a layer index, not a bit mask, so these hold the index itself: a layer 8
	/// gives value 8 rather than 256. NameToLayer gives -1 when the layer name is not defined.
	/// </summary>
	LayerMask m_UISpecialMask;
	LayerMask ChopOne, ChopTwo;

	float OneDegree,TwoDegree;

	Transform myPercent,rivalPercent;
	Text myPercent_Txt,rivalPercent_Txt;
	
	Transform LevelResultTransOne;
	Transform LevelResultTransTwo;
	Sprite chibao_Spr;
	Sprite chiwan_Spr;

	bool isShowResult = false;
	bool winOne = false;
	[HideInInspector]
	public
	bool todoOther = false;


	bool fight = false;    //是否开始战斗

	Transform chopOne_One;
	Transform chopOne_Two;

	/// <summary>
	/// Targets for player One's two sticks mirror each other around x = 0: (-50, 5) and (50, 5).
	/// </summary>
	Vector3 chopOne_One_targetVec = new Vector3 (-50, 5, 0);
	Vector3 chopOne_Two_targetVec = new Vector3 (50, 5, 0);

	Transform chopTwo_One;
	Transform chopTwo_Two;
	/// <summary>
	/// Same mirrored pair as player One's targets, kept as separate fields for player Two.
	/// </summary>
	Vector3 chopTwo_One_targetVec = new Vector3 (-50, 5, 0);
	Vector3 chopTwo_Two_targetVec = new Vector3 (50, 5, 0);

	List<string> startMenu = new List<string> ();
	[HideInInspector]
	public float startTime = 3;

	bool jiaquOne,jiaquTwo;
	Animator aniOne,aniTwo;

	/// <summary>
	/// Filled in Awake with four controllers, indices 0 to 3.
	/// </summary>
	List<RuntimeAnimatorController> diveAnimation = new List<RuntimeAnimatorController> ();

	int now_food_Two;

	/// <summary>
	/// Per-player flags and counters below are paired One/Two; keep any new state in matching
	/// pairs.
	/// </summary>
	bool OneBeatk = false,TwoBeatk = false;

	bool now_One = false;
	bool now_Two = false;
	int now_food_One;

	bool EatChopOne = false;
	float eatOneTime;
	float oneEular;

	bool EatChopTwo = false;
	float eatTwoTime;
	float twoEular;

	bool EatSpOne = false,EatSpTwo = false;

	Transform bowen1,bowen2;

	bool isCookingOne = false,isCookingTwo = false,isCookingSp = false;
	bool isOneThrow = false,isTwoThrow = false;
	bool isThrowFood_One = false,isThrowFood_Two = false;
	bool isCreateThrowOne = false,isCreateThrowTwo = false;
	bool isLevelChange = true;
	bool isChopOneMoving = true, isChopTwoMoving = true;

	Transform throwFoodOne,throwFoodTwo;
	bool isActiveThrow_One = false,isActiveThrow_Two = false;
	float throwOneTimer;
	float throwTwoTimer;

	bool isResetThrow_One = false,isResetThrow_Two = false;
	bool isGetSpMiss = false,isGetSpMiss_Two = false;
	int SpMissValue_One = 0,SpMissValue_Two = 0;
	bool pressA = false,pressS = false,pressD = false,pressW = false;bool isPressWRelease = false;
	bool pressLeft = false,pressDown = false,pressRight = false,pressUp = false;
	bool isPressUpRelease = false;

	bool isResetOne = false,isResetTwo = false;
	float resetOneTimer,resetTwoTimer;
	ResetOne resetOne;
	ResetTwo resetTwo;

	UICtrl uictrl;

	/// <summary>
	/// Filled in Awake with ten sprites in digit order, so index d holds the sprite for digit d
	/// (number_Spr[7] is the 7).
	/// </summary>
	[HideInInspector]
	public
		List<Sprite>
		number_Spr = new List<Sprite>();
	/// <summary>
	/// Large-digit sprites with the same index-equals-digit layout as number_Spr.
	/// </summary>
	[HideInInspector]
	public
		List<Sprite>
		numberBig_Spr = new List<Sprite>();
	[HideInInspector]
	public
		bool
		isPause = false;

	Transform m_TwoPlayerStartWindow;
	Text startTheme_Txt;
	Text startMenu_Txt;

	/// <summary>
	/// Public so other scripts can reach the pot steam object found in Awake.
	/// </summary>
	[HideInInspector]
	public
		Transform qipao;
	Transform pause;
	GameObject fuDong;
	GameObject fuDong2;
	Transform spEffect;
	ParticleSystem lvMy;
	ParticleSystem heiMy;
	ParticleSystem lvRival;
	ParticleSystem heiRival;
	Transform particle_NowOne;
	Transform particle_NowTwo;
	bool isPlayOneHot = true,isPlayTwoHot = true;

	GameObject foodInPot;
	bool missTip = false;

	Sprite dese;
	Sprite deyi;
	Sprite kaixin;
	Sprite kuqi;
	Sprite shengqi;
	Sprite tu;
	Sprite mengbi;
	Sprite deseMy;
	Sprite deyiMy;
	Sprite kaixinMy;
	Sprite kuqiMy;
	Sprite shengqiMy;
	Sprite tuMy;
	Sprite mengbiMy;

	GameObject moveFood;


	float speed_One_move = 80;
	float speed_Two_move = 80;

	ServingMgr servingMgr;
	FoodOneCookMgr foodOneCookMgr;
	FoodTwoCookMgr foodTwoCookMgr;
	FoodSpCookMgr foodSpCookMgr;

	List<float> foodOneCookBadTimer = new List<float>();
	List<float> foodTwoCookBadTimer = new List<float>();
	float foodOneCookTime;
	float foodTwoCookTime;
	float foodSpCookTime;
	float foodOneCookTimer = 0;
	float foodTwoCookTimer = 0;
	float foodSpCookTimer = 0;
	float foodOneCookBadTime;
	float foodTwoCookBadTime;
	float foodSpCookBadTime;
	float foodSpCookBadTimer;

	List<float> foodOne_Alpha = new List<float>();
	List<float> foodTwo_Alpha = new List<float>();
	float foodSp_Alpha = 1.0f;

	List<Transform>
		foodOne = new List<Transform> ();
	List<int>
		foodOne_Num = new List<int> ();
	List<Transform>
		foodTwo = new List<Transform> ();
	List<int>
		foodTwo_Num = new List<int> ();

	Transform foodSp;
	int foodSp_Num = 0;
	Dictionary<Transform,Food> curCookFood = new Dictionary<Transform, Food> ();

	float servingFoodTimer = 0;
	/// <summary>
	/// Starts at 1 while servingFoodTimer starts at 0.
	/// </summary>
	float servingFoodTimerEnd = 1;

	Transform servingTime;
	Text servingTime_Txt;

	int fillingValue = 0;
	bool isSpecial = false;
	int spValue;

	bool isFirstServing = true;
	bool isServing = true;

	List<int> foodSelect = new List<int> ();

	List<int> ranNum = new List<int> ();
	List<int> ranMoveGrid = new List<int> ();
	List<int> targetGrid_List = new List<int> ();
	float selectTime;
	float selectTimer = 2;

	bool isSetParent = false;
	Transform moveFoodClo;

	bool isFoodMove = false;
	bool isGetMoveFood = false;

	int hitChance = 0;
	bool isGetHit = false,isHit = false;

	float AI_push_Speed = 0.02f;

	Transform fire;

	bool getMove;
	int moveFood_Num;
	int targetGrid_Num;
	
	Transform moveFood_Trans;
	Food moveFood_Food;

	Vector3 fight_pos_Two = new Vector3 (0, 0, 0);
	Vector3 fight_pos_One = new Vector3 (0, 0, 0);
	float Fight_move = 0;
	bool fight_init = false;
	bool isPlayPart = false;

	bool isGetDis = false;
	int ranDis;

	[HideInInspector]
	public bool
		isStartFight = false;

	bool isPlaySpark = true;

	bool isOneReachLimit = false,isTwoReachLimit = false;

	OneBack oneBack;
	TwoBack twoBack;

	float backTime;
	bool isOneBeBack = false,isTwoBeBack = false;
	/// <summary>
	/// Starts at 0.5.
	/// </summary>
	float backTimer = 0.5f;

	bool AI_Push = false;

	/// <summary>
	/// Public reference to the countdown under the two-player start window, set in Awake.
	/// </summary>
	[HideInInspector]
	public Transform countdown;
	/// <summary>
	/// One flag per countdown step (three, two, one, zero), all starting true.
	/// </summary>
	bool isCountDown_Three = true;
	bool isCountDown_Two = true;
	bool isCountDown_One = true;
	bool isCountDown_Zero = true;

	Transform redDegree;
	Transform blueDegree;
	[HideInInspector]
	public Slider redDegreeBar;
	[HideInInspector]
	public Slider blueDegreeBar;

	Transform redVictory, blueVictory;
	Transform redVictoryNumber0, redVictoryNumber1, redVictoryNumber2;
	Transform blueVictoryNumber0, blueVictoryNumber1, blueVictoryNumber2;

	/// <summary>
	/// Public per-player values that other scripts may read or set.
	/// </summary>
	[HideInInspector]
	public int vectory_One, vectory_Two;
	int redVictory_Score1, redVictory_Score10, redVictory_Score100;
	int blueVictory_Score1, blueVictory_Score10, blueVictory_Score100;

	/// <summary>
	/// Default position for the victory number display: (-65, 0, 0).
	/// </summary>
	Vector3 victoryDefaultPos = new Vector3 (-65, 0, 0);

	float havocTimer, havocTime;
	float vomitTimer, vomitTime;
	float changeTimer, changeTime;

	bool isRivalEatsp = false, isMyEatsp = false, isChange = false;

	/// <summary>
	/// Each side has its own empty-pause timer, starting at 0 with a 1 limit.
	/// </summary>
	float emptyOnePauseTimer = 0;
	float emptyOnePauseTime = 1;
	bool isOneEmpty = false;
	float emptyTwoPauseTimer = 0;
	float emptyTwoPauseTime = 1;
	bool isTwoEmpty = false;

	bool isGetTipChance = false;

	/// <summary>
	/// Holds six sprites loaded in Awake, indices 0 to 5.
	/// </summary>
	List<Sprite> combo_Spr = new List<Sprite>();
	int combo_One = 0, combo_Two = 0;
	Transform comboOne, comboTwo;

	Transform stopOne, stopTwo;
	float alpha_StopOne = 1;
	float alpha_StopTwo = 1;

	/// <summary>
	/// Both level-result timers start at 1.
	/// </summary>
	float levelResultOneTimer = 1f;
	float levelResultTwoTimer = 1f;
	LevelResultOne levelResultOne;
	float levelResultOneTime;
	LevelResultTwo levelResultTwo;
	float levelResultTwoTime;

	
	Button btnA,btnD, btnW;
	bool isAPressed, isDPressed, isWPressed;
	bool isAPressedUp, isDPressedUp;
	Transform wasd;

	Button btnA_2P, btnD_2P, btnW_2P;
	Transform wasd_2P;
	bool isAPressed_2P, isDPressed_2P, isWPressed_2P;
	bool isAPressedUp_2P, isDPressedUp_2P;

	SpMgr spMgr;

	Transform m_GameOver;
	Transform m_UI;

	int currentLevel;
	/// <summary>
	/// Awake only caches references and loads assets; it does not place food or start a round.
	/// Every transform.Find below that misses its child returns null, and the GetComponent or Find
	/// chained on it then throws, so the child names must match the scene.
	/// </summary>
	private void Awake(){
		// transform.parent must exist; without a parent this line and the other parent lookups
		// throw.
		m_AudioMgr = transform.parent.GetComponent<AudioMgr> ();
		m_PoorMgr = transform.parent.GetComponent<PoolMgr> ();
		// Both jiaqu flags start true.
		jiaquOne = jiaquTwo = true;
		// Same "UI" object later cached as m_UI; UICtrl must be on it.
		uictrl = transform.parent.Find ("UI").GetComponent<UICtrl> ();
		ChopsticksOne = null;
		ChopsticksTwo = null;

		background = null;

		foodRecyle.Clear ();
		chops.Clear ();


		
		// GlobalData.Instance and its settings must already exist when Awake runs.
		Fight_Time = GlobalData.Instance.m_SettingInfo.Fight_Time;
		//背景适配
		background = transform.Find ("Background");
		// Sets sizeDelta to the screen size in pixels, for example (1920, 1080). sizeDelta equals
		// the drawn size only when the rect's anchors meet at one point.
		background.GetComponent<RectTransform> ().sizeDelta = new Vector2 (Screen.width, Screen.height);

		//出场的筷子
		ChopsticksOne = transform.Find ("ChopsticksOne");
		// Each chopstick pair owns an "iTems" child that carries the held food.
		iTems_One = ChopsticksOne.transform.Find ("iTems");
		ChopsticksTwo = transform.Find ("ChopsticksTwo");
		iTems_Two = ChopsticksTwo.transform.Find ("iTems");
		// Each pair has separate One and Two stick transforms, which the mirrored target vectors
		// above are paired with.
		chopOne_One = ChopsticksOne.Find ("One");
		chopOne_Two = ChopsticksOne.Find ("Two");
		chopTwo_One = ChopsticksTwo.Find ("One");
		chopTwo_Two = ChopsticksTwo.Find ("Two");
		// The Animator sits on each chopstick root, not on the single sticks.
		aniOne = ChopsticksOne.GetComponent<Animator> ();
		aniTwo = ChopsticksTwo.GetComponent<Animator> ();

		//对战显示
		match = transform.Find ("Match");
		// Ready indicators and avatars come from the Match panel's Red/Blue subtrees; the ready
		// and notReady sprites loaded below are meant for redReady and blueReady.
		redReady = match.Find ("RedReady").Find ("Image").GetComponent<Image> ();
		blueReady = match.Find ("BlueReady").Find ("Image").GetComponent<Image> ();
		redAvatar = match.Find ("Red").Find ("Avatar").GetComponent<Image> ();
		redName = match.Find ("Red").Find ("Name").GetComponent<Text> ();
		blueAvatar = match.Find ("Blue").Find ("Avatar").GetComponent<Image> ();
		blueName = match.Find ("Blue").Find ("Name").GetComponent<Text> ();

		//筷子原始位置
		One_origin = ChopsticksOne.transform.position;
		Two_origin = ChopsticksTwo.transform.position;

		//打斗
		fight_Trans = transform.parent.Find ("Fight");
		// Fighter must be on the parent's "Fight" child.
		fightMgr = fight_Trans.transform.GetComponent<Fighter> ();

		//锅（共享）
		pot = transform.Find ("Pot");
		// Wave and per-side particle children all hang under the shared pot.
		bowen1 = pot.Find ("bowen1");
		bowen2 = pot.Find ("bowen2");
		particle_NowOne = pot.Find ("jiazhong1");
		particle_NowTwo = pot.Find ("jiazhong2");

		qipao = transform.Find ("qipaoreqi");
		fire = transform.Find ("huoxing");

		servingTime = transform.Find ("ServingTime");
		servingTime_Txt = servingTime.Find ("ServingTimeText").GetComponent<Text> ();

		m_UI = transform.parent.Find ("UI");
		m_GameOver = m_UI.Find ("Gameover");

		// The start window and its countdown and theme/menu texts live under the UI object, not
		// under this object.
		m_TwoPlayerStartWindow = m_UI.transform.Find ("TwoPlayerStart");
		countdown = m_TwoPlayerStartWindow.Find ("Countdown");
		startTheme_Txt = m_TwoPlayerStartWindow.transform.Find ("ThemeText").GetComponent<Text> ();
		startMenu_Txt = m_TwoPlayerStartWindow.transform.Find ("MenuText").GetComponent<Text> ();
		pause = m_UI.transform.Find ("2PPause");

		LevelResultTransOne = m_UI.transform.Find ("LevelResultOne");
		LevelResultTransTwo = m_UI.transform.Find ("LevelResultTwo");


		//资源
		chibao_Spr = Resources.Load ("Textures/UI/Single/img_bao", typeof(Sprite)) as Sprite;
		chiwan_Spr = Resources.Load ("Textures/UI/Single/img_chiwan", typeof(Sprite)) as Sprite;

		dese = Resources.Load ("Textures/UI/Single/img_dese", typeof(Sprite)) as Sprite;
		deyi = Resources.Load ("Textures/UI/Single/img_deyi", typeof(Sprite)) as Sprite;
		kaixin = Resources.Load ("Textures/UI/Single/img_kaixin", typeof(Sprite)) as Sprite;
		kuqi = Resources.Load ("Textures/UI/Single/img_ku", typeof(Sprite)) as Sprite;
		shengqi = Resources.Load ("Textures/UI/Single/img_shengqi", typeof(Sprite)) as Sprite;
		tu = Resources.Load ("Textures/UI/Single/img_tu", typeof(Sprite)) as Sprite;
		mengbi = Resources.Load ("Textures/UI/Single/img_mengbi", typeof(Sprite)) as Sprite;

		ready = Resources.Load ("Textures/UI/2P/img_zhunbei0", typeof(Sprite)) as Sprite;
		notReady = Resources.Load ("Textures/UI/2P/img_zhunbei1", typeof(Sprite)) as Sprite;


		// The "My" variants load the same names with a trailing 1, giving a second set of seven
		// expression sprites for the player's own side.
		deseMy = Resources.Load ("Textures/UI/Single/img_dese1", typeof(Sprite)) as Sprite;
		deyiMy = Resources.Load ("Textures/UI/Single/img_deyi1", typeof(Sprite)) as Sprite;
		kaixinMy = Resources.Load ("Textures/UI/Single/img_kaixin1", typeof(Sprite)) as Sprite;
		kuqiMy = Resources.Load ("Textures/UI/Single/img_ku1", typeof(Sprite)) as Sprite;
		shengqiMy = Resources.Load ("Textures/UI/Single/img_shengqi1", typeof(Sprite)) as Sprite;
		tuMy = Resources.Load ("Textures/UI/Single/img_tu1", typeof(Sprite)) as Sprite;
		mengbiMy = Resources.Load ("Textures/UI/Single/img_mengbi1", typeof(Sprite)) as Sprite;

		redDegree = transform.Find ("MyDegree");
		blueDegree = transform.Find ("RivalDegree");
		redDegreeBar = redDegree.Find ("RedDegreeBar").GetComponent<Slider> ();
		blueDegreeBar = blueDegree.Find ("BlueDegreeBar").GetComponent<Slider> ();

		myPercent = transform.Find ("MyPercent");
		rivalPercent = transform.Find ("RivalPercent");
		myPercent_Txt = myPercent.Find ("Text").GetComponent<Text> ();
		rivalPercent_Txt = rivalPercent.Find ("Text").GetComponent<Text> ();

		// i runs 0 to 9 and builds paths img_0 to img_9, keeping list index equal to the digit.
		for (int i = 0; i < 10; i++) {
			number_Spr.Add (Resources.Load ("Textures/UI/Number/img_" +i, typeof(Sprite)) as Sprite);
			numberBig_Spr.Add (Resources.Load ("Textures/UI/NumberB/img_" +i, typeof(Sprite)) as Sprite);
		}

		redVictory = transform.Find ("RedVictoryNum");
		redVictoryNumber0 = redVictory.Find ("Image0");
		redVictoryNumber1 = redVictory.Find ("Image1");
		redVictoryNumber2 = redVictory.Find ("Image2");

		blueVictory = transform.Find ("BlueVictoryNum");
		blueVictoryNumber0 = blueVictory.Find ("Image0");
		blueVictoryNumber1 = blueVictory.Find ("Image1");
		blueVictoryNumber2 = blueVictory.Find ("Image2");

		stopOne = ChopsticksOne.transform.Find ("StopOne");
		stopTwo = ChopsticksTwo.transform.Find ("StopTwo");

		// Six combo sprites, img_X0 to img_X5, in index order.
		for (int i = 0; i < 6; i++) {
			combo_Spr.Add (Resources.Load ("Textures/UI/Main/img_X" +i, typeof(Sprite)) as Sprite);
		}
		comboOne = transform.Find ("ComboOne");
		comboTwo = transform.Find ("ComboTwo");


		// Read once, so later changes to the pot's size are not reflected in Pot_Width.
		Pot_Width = pot.GetComponent<RectTransform> ().sizeDelta.x;

		m_UISpecialMask = LayerMask.NameToLayer ("Food");
		ChopOne = LayerMask.NameToLayer ("ChopOne");
		ChopTwo = LayerMask.NameToLayer ("ChopTwo");
		// Prefabs are only loaded here; nothing is instantiated in Awake.
		foodInPot = Resources.Load ("Prefeb/Food") as GameObject;
		moveFood = Resources.Load ("Prefeb/MoveFood") as GameObject;

		fuDong = Resources.Load ("Prefeb/fudong") as GameObject;
		fuDong2 = Resources.Load ("Prefeb/fudong2") as GameObject;

		spEffect = transform.Find ("SpEffect");
		lvMy = spEffect.Find ("LvMy").GetComponent<ParticleSystem> ();
		heiMy = spEffect.Find ("HeiMy").GetComponent<ParticleSystem> ();
		lvRival = spEffect.Find ("LvRival").GetComponent<ParticleSystem> ();
		heiRival = spEffect.Find ("HeiRival").GetComponent<ParticleSystem> ();

		// DiveAnimator0 to DiveAnimator3, in index order.
		for (int i = 0; i < 4; i++) {

			diveAnimation.Add (Resources.Load ("Animator/DiveAnimator" + i, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController);

		}

		wasd = transform.Find ("WASD");
		btnW = wasd.Find ("ButtonW").GetComponent<Button> ();
		btnA = wasd.Find ("ButtonA").GetComponent<Button> ();
		btnD = wasd.Find ("ButtonD").GetComponent<Button> ();

		// Assigning with = replaces any handler already on these listener properties. The same
		// OnButtonDown/OnButtonUp pair serves all six buttons of both players.
		EventTriggerListener.Get(btnA.gameObject).onDown = OnButtonDown; 
		EventTriggerListener.Get(btnA.gameObject).onUp = OnButtonUp; 
		EventTriggerListener.Get(btnD.gameObject).onDown = OnButtonDown; 
		EventTriggerListener.Get(btnD.gameObject).onUp = OnButtonUp; 
		EventTriggerListener.Get(btnW.gameObject).onDown = OnButtonDown; 
		EventTriggerListener.Get(btnW.gameObject).onUp = OnButtonUp; 

		wasd_2P = transform.Find ("2PWASD");
		btnW_2P = wasd_2P.Find ("ButtonW").GetComponent<Button> ();
		btnA_2P = wasd_2P.Find ("ButtonA").GetComponent<Button> ();
		btnD_2P = wasd_2P.Find ("ButtonD").GetComponent<Button> ();

		// Player Two's buttons use the same handlers as player One's, so those handlers serve all
		// six buttons.
		EventTriggerListener.Get(btnA_2P.gameObject).onDown = OnButtonDown; 
		EventTriggerListener.Get(btnA_2P.gameObject).onUp = OnButtonUp; 
		EventTriggerListener.Get(btnD_2P.gameObject).onDown = OnButtonDown; 
		EventTriggerListener.Get(btnD_2P.gameObject).onUp = OnButtonUp; 
		EventTriggerListener.Get(btnW_2P.gameObject).onDown = OnButtonDown; 
		EventTriggerListener.Get(btnW_2P.gameObject).onUp = OnButtonUp; 
	}
}
