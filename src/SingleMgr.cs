/*
 * Declares the working state of the single-player game controller and, in Awake, resolves the
 * scene objects, UI widgets and Resources assets the class uses into fields. The fields include
 * timers, flags and lists kept in One and Two pairs for the two sides, food dictionaries keyed by
 * Transform, and cached references. Every method of the class shares these fields instead of
 * receiving them as parameters, so the values Awake sets are what later calls start from. Awake
 * needs the parent object to carry AudioMgr and PoolMgr and to have children named UI and Fight.
 * It also needs GlobalData.Instance and its settings to exist already. It ends by wiring the
 * on-screen A, D and W buttons to press and release handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class SingleMgr : MonoBehaviour {
    /// <summary>
    /// Filled in Awake from the parent object, like m_PoorMgr below.
    /// </summary>
    AudioMgr m_AudioMgr;

    /// <summary>
    /// HideInInspector only hides these public fields in the Inspector; Unity still serializes
    /// public fields, and other components can still read and write them.
    /// </summary>
    [HideInInspector]
    public PoolMgr m_PoorMgr;
    [HideInInspector]
    public float Chop_One_T;
    float Chop_Two_T;
    [HideInInspector]
    public int currentLevel_ID;
    [HideInInspector]
    public bool todoOther;
    [HideInInspector]
    public int Inarow;
    [HideInInspector]
    public int addGold;
    [HideInInspector]
    public int curPlayerGold;
    [HideInInspector]
    public float startTime = 4f;
    Transform pot;
    Transform m_Resluts;
    [HideInInspector]
    public Transform qipao;
    Transform background;
    [HideInInspector]
    public List<Level> level_Dic = new List<Level>();
    [HideInInspector]
    public bool isPause;
    [HideInInspector]
    public int goldWinResualt;
    int grid_Num;
    int value_10023, value_10024, value_10025;
    int curAllMenu;
    int currentLevel;
    int level_gold_win, level_gold_fail;
    int level_int_win, level_int_fail;
    int now_food_Two;
    int now_food_One;
    bool now_One, now_Two;
    int combo_One, combo_Two;
    float width_Items = 80;

    Vector3 start_point_One = new Vector3(0, 0, 0);
    bool isPush_One = true;
    Vector3 start_point_Two = new Vector3(0, 0, 0);
    float speed_One_move = 80f;
    float speed_Two_move = 80f;

    bool isMatchOver;
    bool fight;
    bool pressA, pressS, pressD, pressW;
    bool isPressWRelease;
    bool isOneReachLimit;
    bool isTwoReachLimit;
    bool isGetTipChance;
    bool isresults;
    bool winOne;
    bool showResults;
    bool jiaquOne, jiaquTwo;
    bool isOneThrow, isTwoThrow;
    bool isCreateThrowOne, isCreateThrowTwo;
    bool isActiveThrow_One, isActiveThrow_Two;
    bool isThrowFood_One, isThrowFood_Two;
    bool isResetThrow_One, isResetThrow_Two;
    bool isGetSpMiss_One, isGetSpMiss_Two;
    int SpMissValue_One, SpMissValue_Two;
    bool isResetOne;
    bool OneBeatk, TwoBeatk;
    bool AI_Push;
    bool isSetParent;
    bool isFoodMove;
    bool isGetMoveFood;
    bool getMove;
    bool fight_init;
    bool isPlayPart;
    bool fight_push;
    bool isGetDis;
    bool isCookingOne;
    bool isCookingTwo;
    bool isCookingSp;
    bool isServing = true;
    bool isFirstServing = true;
    bool missTip;
    bool isLevelChange = true;
    bool isChopOneMoving = true;
    bool isChopTwoMoving = true;
    bool isCountDown_Three = true;
    bool isCountDown_Two = true;
    bool isCountDown_One = true;
    bool isCountDown_Zero = true;
    bool isAPressed, isDPressed, isWPressed;
    bool isAPressedUp, isDPressedUp;
    bool isHit;
    bool isGetHit;
    bool EatSpOne;
    bool EatSpTwo;
    [HideInInspector]
    public bool EatChopOne;
    bool EatChopTwo;
    float eatOneTime;
    float oneEular;
    float eatTwoTime;
    float twoEular;
    bool isTwoEmpty;
    bool isPlaySpark = true;
    bool isOneBeBack;
    bool isTwoBeBack;
    bool isMyEatsp;
    bool isRivalEatsp;
    bool isChange;
    bool isEmpty;




    float One_angleMove;
    float Two_angleMove;

    float ChopOne_Loosen_Time;
    bool isLoosenOneChop;
    float ChopTwo_Loosen_Time;
    bool isLoosenTwoChop;
    float foodOneCookTime;
    float foodTwoCookTime;
    float foodOneCookTimer;
    float foodTwoCookTimer;
    float foodOneCookBadTime;
    float foodTwoCookBadTime;
    float foodSpCookTime;
    float foodSpCookTimer;
    float foodSpCookBadTime;
    float foodSpCookBadTimer;
    float emptyPauseTimer;
    float foodSp_Alpha = 1;
    float servingFoodTimerEnd = 0.5f;
    float servingFoodTimer;
    float levelResultOneTimer = 1, levelResultOneTime;
    float levelResultTwoTimer = 1, levelResultTwoTime;
    float twoEmptyTimer;
    float twoEmptyTime = 1f;
    float selectTimer = 2, selectTime;
    Vector3 throwTarget_One = new Vector3(0, 0, 0);
    Vector3 throwTarget_Two = new Vector3(0, 0, 0);
    float alpha_StopOne = 1f;
    float alpha_StopTwo = 1f;
    /// <summary>
    /// Holds the pot rect's sizeDelta.x as it stands when Awake runs, in the rect's own units.
    /// </summary>
    float Pot_Width;

    /// <summary>
    /// Both dictionaries map a Food to the Transform of its object, so a lookup needs that exact
    /// Transform instance as its key.
    /// </summary>
    Dictionary<Transform, Food> foodAlive_Dic = new Dictionary<Transform, Food>();
    Dictionary<Transform, Food> foodRecyle_Dic = new Dictionary<Transform, Food>();
    List<Transform> m_foodItem = new List<Transform>();
    List<Transform> m_MissItem = new List<Transform>();
    List<Transform> m_PotAllGrid = new List<Transform>();
    Dictionary<Transform, Food> currentFood = new Dictionary<Transform, Food>();
    List<int> currentFood_Num = new List<int>();
    Dictionary<Transform, PlayerThree> fight_Dic = new Dictionary<Transform, PlayerThree>();

    ServingMgr servingMgr;
    FoodOneCookMgr foodOneCookMgr;
    FoodTwoCookMgr foodTwoCookMgr;
    FoodSpCookMgr foodSpCookMgr;

    List<Title> title_Dic = new List<Title>();
    List<bool> isSpFoodAppear = new List<bool>();
    List<Chopsticks> chops = new List<Chopsticks>();
    List<int> unlockTitle = new List<int>();
    List<int> unlockAI = new List<int>();

    List<int> menuFood = new List<int>();

    List<RuntimeAnimatorController> diveAnimation = new List<RuntimeAnimatorController>();

    Transform foodSp;
    /// <summary>
    /// Replaced in Awake with the chopsticks' world positions, so the zero start values are only
    /// placeholders until then.
    /// </summary>
    Vector3 One_origin = new Vector3(0, 0, 0);
    Vector3 Two_origin = new Vector3(0, 0, 0);
    int foodSp_Num;
    int advantageGrid;
    List<int> startMenu = new List<int>();
    List<int> startMenu_EatCount = new List<int>();
    Transform ChopsticksOne;
    Transform ChopsticksTwo;
    Transform iTems_One;
    Transform iTems_Two;
    UICtrl uictrl;
    Transform m_UI;
    Transform m_singleStartWindow;
    Transform match;
    Transform singleStartBackground;
    Transform myDegree, rivalDegree;
    Text singleStartTheme_Txt;
    Text singleStartMenu_Txt;
    Image singleStartRival_Img;
    Text singleStartRivalName_Txt;
    Text singleStartRival_Txt;
    Image redAvatar;
    Text redName;
    Image blueAvatar;
    Text blueName;
    ParticleSystem lvMy;
    ParticleSystem heiMy;
    ParticleSystem lvRival;
    ParticleSystem heiRival;
    ParticleSystem kinpika;

    List<Sprite> combo_Spr = new List<Sprite>();
    
    [HideInInspector]
    public List<Sprite> number_Spr;
    [HideInInspector]
    public List<Sprite> numberBig_Spr;
    Transform comboOne;
    Transform comboTwo;
    Transform pause;
    Dictionary<int, int> eatCount_Dic = new Dictionary<int, int>();

    Transform chopOne_One;
    Transform chopOne_Two;
    Transform chopTwo_One;
    Transform chopTwo_Two;
    GameObject fuDong;
    GameObject fuDong2;
    GameObject foodInPot;
    Transform particle_NowOne;
    Transform particle_NowTwo;
    Transform spEffect;
    Transform moveFoodClo;
    Transform fire;
    Transform fuzhuxian;
    Transform gold;
    [HideInInspector]
    public Transform countdown;
    Transform victory;
    Transform goldNumber0, goldNumber1, goldNumber2, goldNumber3, goldNumber4;
    Transform victoryNumber0, victoryNumber1, victoryNumber2;

    Animator goldAnima;
    Animator aniOne, aniTwo;

    Transform bowen1;
    Transform bowen2;

    GameObject unlockWindow;
    GameObject moveFood;
    
    Image UnlockWin_Img;
    Text UnlockWin_Txt;
    Transform parent_Unlock;

    Transform stopOne;
    Transform stopTwo;
    Transform wasd;
    Button btnA, btnD, btnW, btnS;

    /// <summary>
    /// Within each chopstick pair, the One and Two targets mirror on x, at -50 and 50, with the
    /// same y of 5.
    /// </summary>
    Vector3 chopOne_One_targetVec = new Vector3(-50, 5, 0);
    Vector3 chopOne_Two_targetVec = new Vector3(50, 5, 0);
    Vector3 chopTwo_One_targetVec = new Vector3(-50, 5, 0);
    Vector3 chopTwo_Two_targetVec = new Vector3(50, 5, 0);

    List<int> curUnlockFood = new List<int>();
    List<float> foodOneCookBadTimer = new List<float>();
    List<float> foodTwoCookBadTimer = new List<float>();
    List<float> foodOne_Alpha = new List<float>();
    List<float> foodTwo_Alpha = new List<float>();
    List<int> ranNum = new List<int>();
    List<Transform> foodOne = new List<Transform>();
    List<int> foodOne_Num = new List<int>();
    List<Transform> foodTwo = new List<Transform>();
    List<int> foodTwo_Num = new List<int>();
    Dictionary<Transform,Food> curCookFood = new Dictionary<Transform,Food>();
    List<int> foodSelect = new List<int>();

    List<Transform> prefer_Food = new List<Transform>();

    Transform cur_food;

    Vector3 vec;
    Vector3 cur_vec;
    Vector3 cur_vec_Tra;

    int missValue;
    int missBaseValue;
    bool isGetMissValue;
    bool isGetTargetPos;
    bool isAIPushRelease;
    int missGridNum;
    float AI_push_Speed = 0.01f;

    Fighter fightMgr;
    Transform fight_Trans;
    List<int> missGrid_Num = new List<int>();

    Vector3 fight_pos_Two = new Vector3(0, 0, 0);
    Vector3 fight_pos_One = new Vector3(0, 0, 0);

    int spValue;
    float AI_Degree;
    float player_Degree;
    float Fight_move;
    /// <summary>
    /// Copied from the GlobalData settings in Awake.
    /// </summary>
    float Fight_Time;
    float chopsticks_Fight_Time;

    int fillingValue;
    int curServingCount;
    int ranDis;
    Transform myPercent, rivalPercent ;
    Text myPercent_Txt, rivalPercent_Txt;

    Transform myName, rivalName;
    Text myName_Txt, rivalName_Txt;

    [HideInInspector]
    public Slider myDegreeBar;
    [HideInInspector]
    public Slider rivalDegreeBar;

    int moveFood_Num;
    int targetGrid_Num;
    List<int> ranMoveGrid = new List<int>();
    List<int> targetGrid_List = new List<int>();
    Transform moveFood_Trans;
    Food moveFood_Food;
    int hitChance;
    int beatValue;

    OneBack oneBack;
    TwoBack twoBack;

    GoldAddTweenCtrl goldAddtweenCtrl;
    SpMgr spMgr;

    Transform throwFoodOne;
    Transform throwFoodTwo;
    float throwOneTimer;
    float throwTwoTimer;

    ResetOne resetOne;
    ResetTwo resetTwo;
    float resetOneTimer;
    float resetTwoTimer;

    int gold_Score1, gold_Score10, gold_Score100, gold_Score1000, gold_Score10000;
    int victory_Score1, victory_Score10, victory_Score100;
    bool isLevelCtrl;

    Vector3 defaultPos = new Vector3(110, 0, 0);
    Vector3 victoryDefaultPos = new Vector3(-65, 0, 0);

    float backTimer = 0.05f;
    float backTime;
    float havocTimer;
    float havocTime;
    float vomitTimer;
    float vomitTime;
    float changeTimer;
    float changeTime;

    Transform servingTime;
    Text servingTime_Txt;

    Transform LevelResultTransOne;
    Transform LevelResultTransTwo;

    Sprite chibao_Spr;
    
	LevelResultOne levelResultOne;
	LevelResultTwo levelResultTwo;
    Sprite chiwan_Spr;
    Sprite point;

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
    Sprite kong;

    bool isPlayOneHot = true;
    bool isPlayTwoHot = true;

    LayerMask m_UISpecialMask;

    [HideInInspector]
    public bool isStartFight = false;

    Dictionary<int, int> eatCountSort_Dic = new Dictionary<int, int>();
    float emptyPauseTime = 1;

    /// <summary>
    /// Caches every scene reference once, as LayOutCtrl's Awake does. The parent Canvas carries
    /// AudioMgr and PoolMgr and has the "UI" and "Fight" children; the start window, the pause
    /// button, the results screen, the level banners and the unlock popups are found under UI.
    /// </summary>
    private void Awake()
    {
        // Both managers sit on the parent rather than on this object; GetComponent returns null if
        // either one is missing.
        m_AudioMgr = transform.parent.GetComponent<AudioMgr>();
        m_PoorMgr = transform.parent.GetComponent<PoolMgr>();
        // Both flags are raised here instead of by an initializer, so both sides start the same
        // way.
        jiaquOne = jiaquTwo = true;
        // Every later lookup under UI goes through m_UI, so this Find must succeed. Transform.Find
        // only checks direct children or a slash-separated path, not the whole hierarchy.
        m_UI = transform.parent.Find("UI");
        // The UICtrl component sits on the UI object itself.
        uictrl = m_UI.GetComponent<UICtrl>();
        m_Resluts = m_UI.Find("SingleGameover");

        // GlobalData.Instance and its m_SettingInfo must exist before this Awake runs, because
        // both are dereferenced here. The values are copied once, so later changes to the settings
        // do not reach this instance.
        Fight_Time = GlobalData.Instance.m_SettingInfo.Fight_Time;
        goldWinResualt = GlobalData.Instance.m_SettingInfo.win_gold;
        //背景适配
        background = transform.Find("Background");
        // This sets the rect to the screen's pixel size at the time Awake runs. sizeDelta equals
        // the rect's size only when its anchors meet at one point, and a later change of
        // resolution is not picked up here.
        background.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);

        //出场的筷子
        ChopsticksOne = transform.Find("ChopsticksOne");
        // Each chopstick root must be found before its children, because every child lookup below
        // dereferences the root.
        iTems_One = ChopsticksOne.Find("iTems");
        ChopsticksTwo = transform.Find("ChopsticksTwo");
        iTems_Two = ChopsticksTwo.Find("iTems");
        chopOne_One = ChopsticksOne.Find("One");
        chopOne_Two = ChopsticksOne.Find("Two");
        chopTwo_One = ChopsticksTwo.Find("One");
        chopTwo_Two = ChopsticksTwo.Find("Two");
        // The two Animators sit on the chopstick roots themselves, not on their One or Two
        // children.
        aniOne = ChopsticksOne.GetComponent<Animator>();
        aniTwo = ChopsticksTwo.GetComponent<Animator>();
        stopOne = ChopsticksOne.Find("StopOne");
        stopTwo = ChopsticksTwo.Find("StopTwo");

        //对战显示
        match = transform.Find("Match");
        // The chained Find calls walk Red, then Avatar, one level at a time, which matches the
        // path "Red/Avatar".
        redAvatar = match.Find("Red").Find("Avatar").GetComponent<Image>();
        redName = match.Find("Red").Find("Name").GetComponent<Text>();
        blueAvatar = match.Find("Blue").Find("Avatar").GetComponent<Image>();
        blueName = match.Find("Blue").Find("Name").GetComponent<Text>();

        //筷子原始位置
        One_origin = ChopsticksOne.position;
        Two_origin = ChopsticksTwo.position;

        //打斗
        fight_Trans = transform.parent.Find("Fight");
        fightMgr = fight_Trans.GetComponent<Fighter>();

        //锅
        pot = transform.Find("Pot");
        // The pot must be found first, because all four lookups below search its direct children.
        bowen1 = pot.Find("bowen1");
        bowen2 = pot.Find("bowen2");
        particle_NowOne = pot.Find("jiazhong1");
        particle_NowTwo = pot.Find("jiazhong2");

        // These three objects are direct children of this object, not of the pot.
        qipao = transform.Find("qipaoreqi");
        fire = transform.Find("huoxing");
        fuzhuxian = transform.Find("fuzhuxian");

        servingTime = transform.Find("ServingTime");
        servingTime_Txt = servingTime.Find("ServingTimeText").GetComponent<Text>();

        // The start window (Update runs its countdown while it is shown) and its background are
        // in the UI, as the two-player TwoPlayerStart window is.
        m_singleStartWindow = m_UI.Find("SinglePlayerStart");
        // The countdown is public and comes from inside the start window, so other components
        // reach it through this field.
        countdown = m_singleStartWindow.Find("Countdown");
        singleStartTheme_Txt = m_singleStartWindow.Find("ThemeText").GetComponent<Text>();
        singleStartMenu_Txt = m_singleStartWindow.Find("MenuText").GetComponent<Text>();
        singleStartRival_Img = m_singleStartWindow.Find("RivalAvatar").GetComponent<Image>();
        singleStartRivalName_Txt = m_singleStartWindow.Find("RivalName").GetComponent<Text>();
        singleStartRival_Txt = m_singleStartWindow.Find("RivalText").GetComponent<Text>();
        singleStartBackground = m_UI.Find("SinglePlayerStartBackground");
        pause = m_UI.Find("Pause");

        // The two level-result banners and the parent for unlock popups are looked up under UI
        // rather than under this object.
        LevelResultTransOne = m_UI.Find("LevelResultOne");
        LevelResultTransTwo = m_UI.Find("LevelResultTwo");
        parent_Unlock = m_UI.Find("UnlockTrans");

        //资源
        chibao_Spr = Resources.Load("Textures/UI/Single/img_bao", typeof(Sprite)) as Sprite;
        chiwan_Spr = Resources.Load("Textures/UI/Single/img_chiwan", typeof(Sprite)) as Sprite;
        kong = Resources.Load("Textures/UI/Single/img_kong", typeof(Sprite)) as Sprite;
        point = Resources.Load("Textures/UI/Main/img_huizhang", typeof(Sprite)) as Sprite;

        // Both sprite sets use the same base names; the set whose file names end in 1 goes into
        // the fields that end in My.
        dese = Resources.Load("Textures/UI/Single/img_dese", typeof(Sprite)) as Sprite;
        deyi = Resources.Load("Textures/UI/Single/img_deyi", typeof(Sprite)) as Sprite;
        kaixin = Resources.Load("Textures/UI/Single/img_kaixin", typeof(Sprite)) as Sprite;
        kuqi = Resources.Load("Textures/UI/Single/img_ku", typeof(Sprite)) as Sprite;
        shengqi = Resources.Load("Textures/UI/Single/img_shengqi", typeof(Sprite)) as Sprite;
        tu = Resources.Load("Textures/UI/Single/img_tu", typeof(Sprite)) as Sprite;
        mengbi = Resources.Load("Textures/UI/Single/img_mengbi", typeof(Sprite)) as Sprite;

        deseMy = Resources.Load("Textures/UI/Single/img_dese1", typeof(Sprite)) as Sprite;
        deyiMy = Resources.Load("Textures/UI/Single/img_deyi1", typeof(Sprite)) as Sprite;
        kaixinMy = Resources.Load("Textures/UI/Single/img_kaixin1", typeof(Sprite)) as Sprite;
        kuqiMy = Resources.Load("Textures/UI/Single/img_ku1", typeof(Sprite)) as Sprite;
        shengqiMy = Resources.Load("Textures/UI/Single/img_shengqi1", typeof(Sprite)) as Sprite;
        tuMy = Resources.Load("Textures/UI/Single/img_tu1", typeof(Sprite)) as Sprite;
        mengbiMy = Resources.Load("Textures/UI/Single/img_mengbi1", typeof(Sprite)) as Sprite;

        myDegree = transform.Find("MyDegree");
        rivalDegree = transform.Find("RivalDegree");
        // Each degree bar's Slider is a child of its own degree object, so both parents must be
        // found first.
        myDegreeBar = myDegree.Find("MyDegreeBar").GetComponent<Slider>();
        rivalDegreeBar = rivalDegree.Find("RivalDegreeBar").GetComponent<Slider>();

        myPercent = transform.Find("MyPercent");
        rivalPercent = transform.Find("RivalPercent");
        myPercent_Txt = myPercent.Find("Text").GetComponent<Text>();
        rivalPercent_Txt = rivalPercent.Find("Text").GetComponent<Text>();

        myName = transform.Find("MyName");
        rivalName = transform.Find("RivalName");
        myName_Txt = myName.Find("Text").GetComponent<Text>();
        rivalName_Txt = rivalName.Find("Text").GetComponent<Text>();

        // Loads img_0 to img_9 so that each list index equals its digit; for example, digit 7 maps
        // to entry 7, which is img_7. This holds only if both lists are empty when the loop
        // starts, because Add appends after any existing entries.
        for (int i = 0; i < 10; i++)
        {
            number_Spr.Add(Resources.Load("Textures/UI/Number/img_" + i, typeof(Sprite)) as Sprite);
            numberBig_Spr.Add(Resources.Load("Textures/UI/NumberB/img_" + i, typeof(Sprite)) as Sprite);
        }

        // The gold counter's Animator plays Add and Result; its clips fire the AddGold events on
        // its AnimationEventMgr.
        gold = transform.Find("Gold");
        // The Animator sits on the Gold object itself. Its five digit images are looked up one at
        // a time into separate fields rather than into a list.
        goldAnima = gold.GetComponent<Animator>();
        goldNumber0 = gold.Find("Image0");
        goldNumber1 = gold.Find("Image1");
        goldNumber2 = gold.Find("Image2");
        goldNumber3 = gold.Find("Image3");
        goldNumber4 = gold.Find("Image4");

        // VictoryNum follows the same pattern as Gold, with three digit images.
        victory = transform.Find("VictoryNum");
        victoryNumber0 = victory.Find("Image0");
        victoryNumber1 = victory.Find("Image1");
        victoryNumber2 = victory.Find("Image2");

        // Loads the six combo sprites img_X0 to img_X5, keeping each at the index that matches its
        // file number.
        for (int i = 0; i < 6; i++)
        {
            combo_Spr.Add(Resources.Load("Textures/UI/Main/img_X" + i, typeof(Sprite)) as Sprite);
        }
        comboOne = transform.Find("ComboOne");
        comboTwo = transform.Find("ComboTwo");

        // Read here, before InitAI gives the pot its sprite's native size.
        Pot_Width = pot.GetComponent<RectTransform>().sizeDelta.x;

        m_UISpecialMask = LayerMask.NameToLayer("Food");
        // These are prefab assets; loading them does not instantiate anything.
        foodInPot = Resources.Load("Prefeb/Food") as GameObject;
        moveFood = Resources.Load("Prefeb/MoveFood") as GameObject;
        unlockWindow = Resources.Load("Prefeb/Unlock") as GameObject;

        fuDong = Resources.Load("Prefeb/fudong") as GameObject;
        fuDong2 = Resources.Load("Prefeb/fudong2") as GameObject;

        // Each of the five children must carry a ParticleSystem, or its field is left null.
        spEffect = transform.Find("SpEffect");
        lvMy = spEffect.Find("LvMy").GetComponent<ParticleSystem>();
        heiMy = spEffect.Find("HeiMy").GetComponent<ParticleSystem>();
        lvRival = spEffect.Find("LvRival").GetComponent<ParticleSystem>();
        heiRival = spEffect.Find("HeiRival").GetComponent<ParticleSystem>();
        kinpika = spEffect.Find("Kinpika").GetComponent<ParticleSystem>();

        for (int i = 0; i < 4; i++)
        {
            // Loads DiveAnimator0 to DiveAnimator3, so each index matches the file number.
            diveAnimation.Add(Resources.Load("Animator/DiveAnimator" + i, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController);
        }

        // All four buttons are children of WASD. btnS is looked up like the others but is given no
        // handler below.
        wasd = transform.Find("WASD");
        btnW = wasd.Find("ButtonW").GetComponent<Button>();
        btnA = wasd.Find("ButtonA").GetComponent<Button>();
        btnD = wasd.Find("ButtonD").GetComponent<Button>();
        btnS = wasd.Find("ButtonS").GetComponent<Button>();

        // A, D and W all share the same down and up handlers, so those handlers must tell the
        // buttons apart themselves. Assigning with = replaces any handler already set on that
        // listener instead of adding another one.
        EventTriggerListener.Get(btnA.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnA.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnD.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnD.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnW.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnW.gameObject).onUp = OnButtonUp;
    }
}
