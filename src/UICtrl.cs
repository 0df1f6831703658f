/*
 * Runs the in-game UI layer for a one-player mode and a two-player mode. It covers end-of-round
 * result screens with digit sprites that count up, pause and resume, ad popups, a settings panel
 * with editable reward descriptions, a dice shuffle and two leaderboards. Awake looks up every
 * widget by exact child name and loads sprites from Resources, so hierarchy names and resource
 * paths must match or later calls hit null references. Button handlers mostly set small state
 * fields (dice, digit counters, settings and rank tween enums), and Update advances those state
 * machines each frame. Panels close only once their close animation has shrunk them to zero scale.
 * Persistent values live in GlobalData.Instance, whose dictionaries are read by contiguous integer
 * keys (rewards from 500, ranks from 300, avatars from 5000, foods from 10000) and saved after
 * each change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class UICtrl : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start from the same "Game" object as m_DoubleMgr, so both fields hold one
    /// LayOutCtrl. This one is used for its qipao object while pausing and resuming, and for
    /// zeroing the two-player win tallies in ToMainStart.
    /// </summary>
    LayOutCtrl layoutCtrl;//gamelayout控制

    private AudioMgr m_AudioMgr;

    private MainStart mstart;

    [HideInInspector]
    public List<Sprite> number_Spr = new List<Sprite>();//（白底绿字
    [HideInInspector]
    public List<Sprite> numberBig_Spr = new List<Sprite>();//黄底黑字

    [HideInInspector]
    public Sprite singleWinBackground;//显示单人游戏胜利背景
    [HideInInspector]
    public Sprite singleLoseBackground;//显示单人游戏失败背景
    [HideInInspector]
    public Sprite redWonBackground;//显示红方胜利背景
    [HideInInspector]
    public Sprite blueWonBackground;//显示蓝方胜利背景
    private CanvasScaler canvasScaler;//在主页时，改变画布缩放模式；活动时恢复

    //前十排行项
    GameObject rankMember;

    //2P
    private Transform gameover;//2P游戏结束总GO
    private Image gameoverBackgound;//切换游戏结束背景图片
    private Transform redCount;
    private Transform blueCount;
    private Transform redVicNum0;
    private Transform redVicNum1;
    private Transform blueVicNum0;
    private Transform blueVicNum1;

    //摇骰子
    private Transform dice;//骰子面板
    private Text diceResult;//摇骰子结果
    private InputField diceInput;//输入摇骰子内容
    /// <summary>
    /// Null means no dice result has been chosen; ShowGameOver then shows its fallback text.
    /// PressDice's shuffle result and DiceEditOver's typed text both land here.
    /// </summary>
    private string diceStr;//点击摇骰子是否有效
    /// <summary>
    /// Length in seconds of the shuffle phase, measured by diceTimer in Update with Time.deltaTime,
    /// so the shuffle does not advance while Time.timeScale is 0.
    /// </summary>
    private float diceTime = 1.5f;
    private float diceTimer;

    /// <summary>
    /// PressDice sets start; Update shuffles for diceTime seconds, moves to over, picks one final
    /// entry in a single frame and drops back to idle, where nothing happens until the next press.
    /// </summary>
    enum DiceCtrl             //点击摇骰子接口
    {
        start,
        over,
        idle,
    }

    DiceCtrl diceCtrl;

    //摇骰子界面
    Transform diceInterface;

    //单人游戏
    private Transform singleGameOver;//单人游戏单独总父物体
    private Image singleGameOverBackground;

    [HideInInspector]
    public Transform singlePanel;//座位交换接口,通过切换GO位置控制同层显示；控制按钮切换是否可操作

    private Transform singleWinBack;
    private Transform singleLoseBack;
    private Transform singleRestart;
    private Transform singleRestart_Ads;
    private Transform singleContinue;
    private Transform singleViewAds;
    private Transform viewAds;
    [HideInInspector]
    public Transform viewAdsResult;
    [HideInInspector]
    public Text viewAdsResult_Txt;
    [HideInInspector]
    public Text viewAds_Txt;
    private Image avatar;
    private Text expText_Avatar;
    private Text expText_Plus;
    private Slider expSli_Avatar;
    private Image avatarLevel;
    private ScrollRect expScroll;

    //结算数字显示
    private Transform gold;
    private Transform point;
    private Transform victoryNum;
    private Transform goldNumber0;
    private Transform goldNumber1;
    private Transform goldNumber2;
    private Transform goldNumber3;
    private Transform pointNumber0;
    private Transform pointNumber1;
    private Transform pointNumber2;
    private Transform pointNumber3;
    private Transform victoryNumber0;
    private Transform victoryNumber1;

    /// <summary>
    /// Centre point the gold and point digit images are offset from on x: ±15 for two digits, 0 and
    /// ±30 for three, ±15 and ±45 for four.
    /// </summary>
    private Vector3 defaultPos = Vector3.zero;
    /// <summary>
    /// Base position for the two-digit win counts, 10 units above defaultPos on y, with the same
    /// ±15 offsets when a second digit is shown.
    /// </summary>
    private Vector3 victoryDefaultPos = new Vector3(0, 10, 0);

    /// <summary>
    /// Decimal digits of the last number drawn, ones through thousands; ShowGoldNumber and
    /// ShowPointNumber overwrite them on every call and use them only as sprite indexes.
    /// </summary>
    private int gold_Score1;
    private int gold_Score10;
    private int gold_Score100;
    private int gold_Score1000;
    private int point_Score1;
    private int point_Score10;
    private int point_Score100;
    private int point_Score1000;
    private int victory_Score1;
    private int victory_Score10;

    /// <summary>
    /// curGoldNum is the target set by ShowSingleGameOver; baseGoldNum is the float counter Update
    /// moves towards it while the state is start, and it is put back to 0 once the target is
    /// reached so the next count starts from zero.
    /// </summary>
    private int curGoldNum;
    private float baseGoldNum;
    private int curPointNum;
    private float basePointNum;

    /// <summary>
    /// In stop, Update redraws curGoldNum every frame; in start, it draws the rising baseGoldNum
    /// until it reaches the target and then returns to stop by itself.
    /// </summary>
    public enum GoldNumScroll       //金币结算滚动计数接口
    {
        stop,
        start,
    }

    GoldNumScroll goldNumScrollCtrl;

    public enum PointNumScroll       //积分结算滚动计数接口
    {
        stop,
        start,
    }

    PointNumScroll pointNumScrollCtrl;

    //求证视频广告在哪个界面打开，查看该广告结果
    [HideInInspector]
    public bool isAdsSuccess;//视频广告播放成功
    [HideInInspector]
    public bool isSingleAds;//在单人游戏结束界面打开广告
    [HideInInspector]
    public int adsCount;//查看广告的次数。每局重置
    /// <summary>
    /// Set true only by PressStartViewAds_Triple and false by the other popup opener and by closing
    /// the popup; ShowVideo reads it to choose which ad placement to play.
    /// </summary>
    bool isOpenTripleAds;//触发三倍广告标签

    SingleMgr singleM;

    //单人暂停
    private Transform pauseBackground;
    private Transform pause;

    private Transform single;//新单机组件
    /// <summary>
    /// Looked up from the same "Single" object as singleM in Start, so both fields hold one
    /// SingleMgr.
    /// </summary>
    private SingleMgr m_SingleMgr;

    //新2P暂停
    private Transform doublePauseBackground;
    private Transform doublePause;

    //2P
    private Transform doubleGame;
    /// <summary>
    /// Same LayOutCtrl component as layoutCtrl; this field is used for the pause state, restarts
    /// and the degree bars.
    /// </summary>
    private LayOutCtrl m_DoubleMgr;

    //设置
    private Transform settings;//设置主面板
    private Transform edit;//编辑界面

    private Transform mainSettings;
    private Image imageBg;
    Animator mainSettings_Anima;//设置动画控制器

    private Transform staff;
    Animator staff_Anima;

    Animator edit_Anima;

    /// <summary>
    /// One state shared by the three settings panels, so only one of them animates at a time. Start
    /// states re-fire the Open trigger every frame while the settings object is active; end states
    /// fire Close and wait for zero scale before deactivating.
    /// </summary>
    enum SettingTween             //设置界面动画接口
    {
        startSettingTween,
        endSettingTween,
        startStaffTween,
        endStaffTween,
        startEditTween,
        endEditTween,
        idle,
    }

    SettingTween settingTween;
    /*---编辑面板---*/
    private Transform settingPanel;//编辑界面交换接口

    private InputField editField0;
    private InputField editField1;
    private InputField editField2;
    private InputField editField3;
    private InputField editField4;
    private InputField editField5;

    private Transform editSave;
    private Sprite save;
    private Sprite saved;

    private Transform music;//音乐
    private Sprite musicOn;//打开音乐
    private Sprite musicOff;//关闭音乐
    private Transform se;//音效
    private Sprite seOn;//打开音效
    private Sprite seOff;//关闭音效

    //活动界面
    private Transform rank;
    private Transform rankBackground;
    Animator rankBackground_Anima;
    private Transform changeName;//修改名称组件
    private Transform changeNameBtn;//修改名称按钮
    private InputField saveName;//修改名称面板
    private Text curData;//修改名称面板成绩
    private Transform pointRank;//积分榜
    private Transform winRank;//连胜榜
    private ScrollRect pointRank_Scroll;//积分榜滚动条
    private ScrollRect winRank_Scroll;//连胜榜滚动条
    /// <summary>
    /// Row objects created for the points tab, in on-screen order; row i shows rank i+1. They are
    /// reused while the scroll content's child count equals the number of rank entries.
    /// </summary>
    List<Transform> pointList = new List<Transform>();//积分排名存序
    List<Transform> winList = new List<Transform>();//连胜排名存序
    /// <summary>
    /// point_Dic maps each rank key to its score plus key 0 for the player; pointSort_Dic receives
    /// the same pairs in descending score order. The win pair below does the same with win streaks.
    /// </summary>
    Dictionary<int, int> point_Dic = new Dictionary<int, int>();
    Dictionary<int, int> win_Dic = new Dictionary<int, int>();
    Dictionary<int, int> pointSort_Dic = new Dictionary<int, int>();
    Dictionary<int, int> winSort_Dic = new Dictionary<int, int>();
    enum RankTween          //排行榜动画接口
    {
        startRankTween,
        endRankTween,
        idle,
    }

    RankTween rankTween;

    //个人信息
    int unlockFoodCount = 0;
    int level_Two_FoodCount = 0;
    int level_Three_FoodCount = 0;
    int unlockAvatarCount = 0;
    int level_Three_AvatarCount = 0;
    int level_Five_AvatarCount = 0;
    int curPoint = 0;

    /*---新手引导---*/
    private Transform guide;

    /*---名称输入---*/
    private Transform inputName;
    private InputField saveName_FirstLog;

    private void Awake()
    {
        //对象初始化
        canvasScaler = transform.parent.GetComponent<CanvasScaler>();
        mstart = transform.parent.Find("Start").GetComponent<MainStart>();

        guide = transform.parent.Find("Guide");//新手引导大界面

        #region---2P---
        gameover = transform.Find("Gameover");
        gameoverBackgound = gameover.Find("Image").GetComponent<Image>();
        redCount = gameover.Find("RedCount");
        blueCount = gameover.Find("BlueCount");
        redVicNum0 = redCount.Find("Image0");
        redVicNum1 = redCount.Find("Image1");
        blueVicNum0 = blueCount.Find("Image0");
        blueVicNum1 = blueCount.Find("Image1");
        diceResult = gameover.Find("DiceText").GetComponent<Text>();

        diceInterface = transform.Find("Dice");
        dice = diceInterface.Find("Dice");
        diceInput = diceInterface.Find("DiceInput").GetComponent<InputField>();

        // The Single and Game objects are siblings of this UI object under the same parent, like
        // Start and Guide above.
        single = transform.parent.Find("Single");
        m_SingleMgr = single.GetComponent<SingleMgr>();
        m_AudioMgr = transform.parent.GetComponent<AudioMgr>();

        doubleGame = transform.parent.Find("Game");
        m_DoubleMgr = doubleGame.GetComponent<LayOutCtrl>();
        #endregion---2P---

        #region---单人游戏---

        singleGameOver = transform.Find("SingleGameover");//获取单人游戏总父物体
        singleGameOverBackground = singleGameOver.Find("Image").GetComponent<Image>();

        gold = singleGameOver.Find("GoldNum");
        goldNumber0 = gold.Find("Image0");
        goldNumber1 = gold.Find("Image1");
        goldNumber2 = gold.Find("Image2");
        goldNumber3 = gold.Find("Image3");
        point = singleGameOver.Find("PointNum");
        pointNumber0 = point.Find("Image0");
        pointNumber1 = point.Find("Image1");
        pointNumber2 = point.Find("Image2");
        pointNumber3 = point.Find("Image3");
        victoryNum = singleGameOver.Find("VictoryNum");
        victoryNumber0 = victoryNum.Find("Image0");
        victoryNumber1 = victoryNum.Find("Image1");

        singlePanel = singleGameOver.Find("Panel");//座位交换接口
        singleWinBack = singleGameOver.Find("WinBack");
        singleLoseBack = singleGameOver.Find("LoseBack");
        singleContinue = singleGameOver.Find("Continue");
        singleRestart = singleGameOver.Find("Restart");
        singleRestart_Ads = singleGameOver.Find("RestartAds");
        singleViewAds = singleGameOver.Find("ViewAdsBtn");
        viewAds = singleGameOver.Find("ViewAds");
        viewAds_Txt = viewAds.Find("Background/AdsText").GetComponent<Text>();
        viewAdsResult = viewAds.Find("AdsResult");
        viewAdsResult_Txt = viewAdsResult.Find("AdsResultText").GetComponent<Text>();
        avatar = singleGameOver.Find("AvatarBack").Find("Avatar").GetComponent<Image>();
        expSli_Avatar = singleGameOver.Find("Exp").Find("Slider").GetComponent<Slider>();
        avatarLevel = singleGameOver.Find("Exp").Find("LevelNum").GetComponent<Image>();
        expText_Avatar = singleGameOver.Find("Exp").Find("ExpNum").GetComponent<Text>();
        expText_Plus = singleGameOver.Find("Exp").Find("PlusNum").GetComponent<Text>();
        expScroll = singleGameOver.Find("MainScroll").GetComponent<ScrollRect>();
        #endregion---单人游戏---

        #region---新单人暂停---
        pauseBackground = transform.Find("PauseInterface");
        pause = transform.Find("Pause");
        #endregion---新单人暂停---

        #region---新2P暂停---
        doublePauseBackground = transform.Find("2PPauseInterface");
        doublePause = transform.Find("2PPause");
        #endregion---新2P暂停---

        #region---设置---
        settings = transform.Find("Settings");
        settingPanel = settings.Find("Panel");//编辑界面交换接口

        staff = settings.Find("Staff");
        staff_Anima = staff.GetComponent<Animator>();

        mainSettings = settings.Find("Background");
        mainSettings_Anima = mainSettings.GetComponent<Animator>();
        music = mainSettings.Find("Music");
        se = mainSettings.Find("SoundEffects");

        edit = settings.Find("Edit");
        edit_Anima = edit.GetComponent<Animator>();

        // Each edit field's GameObject name ("500" to "505") is later parsed with int.Parse as its
        // reward key, so these objects must keep numeric names that exist in m_Reward_Dic.
        editField0 = edit.Find("500").GetComponent<InputField>();
        editField1 = edit.Find("501").GetComponent<InputField>();
        editField2 = edit.Find("502").GetComponent<InputField>();
        editField3 = edit.Find("503").GetComponent<InputField>();
        editField4 = edit.Find("504").GetComponent<InputField>();
        editField5 = edit.Find("505").GetComponent<InputField>();

        editSave = edit.Find("Save");
        save = Resources.Load("Textures/UI/Settings/Save", typeof(Sprite)) as Sprite;
        saved = Resources.Load("Textures/UI/Settings/Saved", typeof(Sprite)) as Sprite;
        #endregion---设置---

        #region---活动---

        rank = transform.Find("Rank");

        rankBackground = rank.Find("Background");
        rankBackground_Anima = rankBackground.GetComponent<Animator>();
        changeName = rankBackground.Find("ChangeName");
        saveName = changeName.Find("InputName").GetComponent<InputField>();
        changeNameBtn = changeName.Find("Save");
        curData = changeName.Find("CurData").GetComponent<Text>();
        pointRank = rankBackground.Find("Point");
        winRank = rankBackground.Find("Win");
        pointRank_Scroll = rankBackground.Find("PointScroll").GetComponent<ScrollRect>();
        winRank_Scroll = rankBackground.Find("WinScroll").GetComponent<ScrollRect>();
        #endregion---活动---

        inputName = transform.Find("InputName");
        saveName_FirstLog = inputName.Find("Input").Find("NameInput").GetComponent<InputField>();

        #region---动画界面和文字交换---
        parent_Unlock = transform.Find("UnlockTrans");

        #endregion---动画界面和文字交换---

        //添加数字图片
        for (int x = 0; x < 10; x++)
        {
            // Loads both digit sets in digit order so that index x holds the sprite for x; a
            // missing asset stores null at that index instead of shifting later digits.
            number_Spr.Add(Resources.Load("Textures/UI/Number/img_" + x, typeof(Sprite)) as Sprite);
            numberBig_Spr.Add(Resources.Load("Textures/UI/NumberB/img_" + x, typeof(Sprite)) as Sprite);
        }

        singleWinBackground = Resources.Load("Textures/UI/Single/Win/img_shengli_tanchaung", typeof(Sprite)) as Sprite;
        singleLoseBackground = Resources.Load("Textures/UI/Single/Lose/img_shibai_tanchaung", typeof(Sprite)) as Sprite;
        redWonBackground = Resources.Load("Textures/UI/2P/img_win_hong", typeof(Sprite)) as Sprite;
        blueWonBackground = Resources.Load("Textures/UI/2P/img_win_lan", typeof(Sprite)) as Sprite;
        musicOn = Resources.Load("Textures/UI/Settings/btn_yinyue0", typeof(Sprite)) as Sprite;
        musicOff = Resources.Load("Textures/UI/Settings/btn_yinyue1", typeof(Sprite)) as Sprite;
        seOn = Resources.Load("Textures/UI/Settings/btn_yinxiao0", typeof(Sprite)) as Sprite;
        seOff = Resources.Load("Textures/UI/Settings/btn_yinxiao1", typeof(Sprite)) as Sprite;

        rankMember = Resources.Load("Prefeb/RankMember") as GameObject;

        // Copies the saved music and sound-effect flags (1 means on) into AudioMgr and picks the
        // matching icon, so the toggles in MusicBtn and SoundEffectsBtn start from the stored
        // values.
        if (GlobalData.Instance.m_Music == 1)
        {
            music.GetComponent<Image>().sprite = musicOn;
            m_AudioMgr.m_Music = 1;
        }
        else
        {
            music.GetComponent<Image>().sprite = musicOff;
            m_AudioMgr.m_Music = 0;
        }
        if (GlobalData.Instance.m_Loud == 1)
        {
            se.GetComponent<Image>().sprite = seOn;
            m_AudioMgr.m_Loud = 1;
        }
        else
        {
            se.GetComponent<Image>().sprite = seOff;
            m_AudioMgr.m_Loud = 0;
        }

        //切换调整背景大小的枚举阀门初值
        goldNumScrollCtrl = GoldNumScroll.stop;
        pointNumScrollCtrl = PointNumScroll.stop;
        diceCtrl = DiceCtrl.idle;

        rankTween = RankTween.idle;

        diceStr = null;
    }

    void Start()
    {
        // Repeats the lookups Awake already did for m_SingleMgr and m_DoubleMgr; these fields are
        // assigned only here in Start, so handlers using them must not run before Start.
        singleM = transform.parent.Find("Single").GetComponent<SingleMgr>();
        layoutCtrl = transform.parent.Find("Game").GetComponent<LayOutCtrl>();

        // Armed so that the first time the settings object is active, Update fires the main
        // panel's Open trigger.
        settingTween = SettingTween.startSettingTween;//设置弹出和退出的程序阀门初值
    }

    /// <summary>
    /// Runs every frame: the UnlockTrans child toggle, the dice shuffle, both result-number
    /// counters, and the settings and rank tweens. Everything here is driven by Time.deltaTime or
    /// by the panels' animated scale, so it freezes while Time.timeScale is 0.
    /// </summary>
    void Update()
    {
        //个人信息经验表
        UnlockTrans();
        #region---摇骰子---
        switch (diceCtrl)
        {
            case DiceCtrl.start:
                // While under diceTime, each frame adds a 0.1 s repeating SelectReward call, so
                // the placeholder keeps flickering through random descriptions. CancelInvoke then
                // stops every repeating call on this component at once and hands over to the over
                // state.
                if (diceTimer < diceTime)
                {
                    diceTimer += Time.deltaTime;
                    InvokeRepeating("SelectReward", 0, 0.1f);
                }
                else
                {
                    diceTimer = 0;
                    CancelInvoke();
                    diceCtrl = DiceCtrl.over;
                }
                break;
            case DiceCtrl.over:
                // Picks a key in 500 to 500+Count-1, because the int Random.Range excludes its
                // upper bound; with 6 rewards the keys are 500 to 505. The choice goes into
                // diceStr so ShowGameOver can show it, and the button is re-enabled and un-greyed.
                diceInput.text = GlobalData.Instance.m_Reward_Dic[Random.Range(500, GlobalData.Instance.m_Reward_Dic.Count + 500)].description;
                diceStr = diceInput.text;
                dice.GetComponent<Button>().enabled = true;
                dice.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                diceCtrl = DiceCtrl.idle;
                break;
            case DiceCtrl.idle:
                break;
            default:
                break;
        }
        #endregion---摇骰子---

        #region---界面背景调整---
        switch (goldNumScrollCtrl)
        {
            case GoldNumScroll.stop:
                ShowGoldNumber(curGoldNum);
                break;
            case GoldNumScroll.start:
                // Below 100 the counter climbs at 50 per second, so 40 gold takes 0.8 s; from 100
                // up it climbs at curGoldNum per second, so any larger total, such as 250, takes
                // about one second.
                if (baseGoldNum < curGoldNum)
                {
                    if (curGoldNum < 100)
                    {
                        baseGoldNum = Mathf.MoveTowards(baseGoldNum, curGoldNum, 50 * Time.deltaTime);
                    }
                    else
                    {
                        baseGoldNum = Mathf.MoveTowards(baseGoldNum, curGoldNum, curGoldNum * Time.deltaTime);
                    }
                    ShowGoldNumber((int)baseGoldNum);
                }
                else
                {
                    // Reached once the counter equals the target; switching to stop makes the next
                    // frame redraw curGoldNum exactly, which removes any truncation from the (int)
                    // cast.
                    baseGoldNum = 0;
                    goldNumScrollCtrl = GoldNumScroll.stop;
                }

                break;
            default:
                break;
        }

        // Same counter as the gold one, driven by curPointNum and basePointNum.
        switch (pointNumScrollCtrl)
        {
            case PointNumScroll.stop:
                ShowPointNumber(curPointNum);
                break;
            case PointNumScroll.start:
                if (basePointNum < curPointNum)
                {
                    if (curPointNum < 100)
                    {
                        basePointNum = Mathf.MoveTowards(basePointNum, curPointNum, 50 * Time.deltaTime);
                    }
                    else
                    {
                        basePointNum = Mathf.MoveTowards(basePointNum, curPointNum, curPointNum * Time.deltaTime);
                    }
                    ShowPointNumber((int)basePointNum);
                }
                else
                {
                    basePointNum = 0;
                    pointNumScrollCtrl = PointNumScroll.stop;
                }
                break;
            default:
                break;
        }
        #endregion---界面背景调整---

        #region---切换设置界面动画---
        //查找设置开关状态，控制动画播放
        if (settings.gameObject.activeSelf == true)
        {
            // Runs only while the settings object is active. Each end state waits until the Close
            // animation leaves the panel's localScale at exactly Vector3.zero, so the close clip
            // must finish at zero scale or the panel never deactivates.
            switch (settingTween)
            {
                case SettingTween.startSettingTween:
                    mainSettings_Anima.SetTrigger("Open");
                    break;
                case SettingTween.endSettingTween:
                    mainSettings_Anima.SetTrigger("Close");
                    if (mainSettings.localScale == Vector3.zero)
                    {
                        // The scale is put back to one before deactivating so the panel is not
                        // stuck at zero scale the next time it is shown.
                        mainSettings.localScale = Vector3.one;
                        settings.gameObject.SetActive(false);
                        settingTween = SettingTween.idle;
                    }
                    break;
                case SettingTween.startStaffTween:
                    staff_Anima.SetTrigger("Open");
                    break;
                case SettingTween.endStaffTween:
                    staff_Anima.SetTrigger("Close");
                    if (staff.localScale == Vector3.zero)
                    {
                        staff.localScale = Vector3.one;
                        staff.gameObject.SetActive(false);
                        // Sends the blocking settingPanel back to the bottom of its siblings,
                        // undoing the SetSiblingIndex done when the Staff or Edit panel was
                        // opened.
                        settingPanel.SetAsFirstSibling();
                        settingTween = SettingTween.idle;
                    }
                    break;
                case SettingTween.startEditTween:
                    edit_Anima.SetTrigger("Open");
                    break;
                case SettingTween.endEditTween:
                    edit_Anima.SetTrigger("Close");
                    if (edit.localScale == Vector3.zero)
                    {
                        edit.localScale = Vector3.one;
                        edit.gameObject.SetActive(false);
                        settingPanel.SetAsFirstSibling();
                        settingTween = SettingTween.idle;
                    }
                    break;
                case SettingTween.idle:
                    break;
                default:
                    break;
            }
        }
        #endregion---界面背景调整---

        #region---排行榜动画---
        //查找排行榜开关状态，控制动画播放
        if (rank.gameObject.activeSelf == true)
        {
            // Same pattern as the settings tweens: startRankTween re-fires Open every frame, and
            // endRankTween deactivates the rank object only once its background reaches zero
            // scale, then restores its scale.
            switch (rankTween)
            {
                case RankTween.startRankTween:
                    rankBackground_Anima.SetTrigger("Open");
                    break;
                case RankTween.endRankTween:
                    rankBackground_Anima.SetTrigger("Close");

                    if (rankBackground.localScale == Vector3.zero)
                    {
                        rankBackground.localScale = Vector3.one;
                        rank.gameObject.SetActive(false);
                        rankTween = RankTween.idle;

                    }
                    break;
                case RankTween.idle:
                    break;
                default:
                    break;
            }
        }
        #endregion---界面背景调整---
    }

    //--------------------------------2P---------------------------------

    //游戏结束显示，2p该方法响应LayoutCtrl，点击genggai按钮（genggai按钮需要判断展示分数
    public void ShowGameOver(bool isRedWon, int redWonNumber, int blueWonNumber, bool isGameover = false)
    {
        // Does nothing unless isGameover is true. Both branches play the same sound and draw both
        // teams' win counts the same way with the big digits; only the background sprite depends
        // on the winner.
        if (isGameover)
        {
            if (isRedWon)
            {//红方赢
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Over);
                gameoverBackgound.sprite = redWonBackground;
                ShowVictoryNumber(redWonNumber, redVicNum0, redVicNum1, numberBig_Spr);
                ShowVictoryNumber(blueWonNumber, blueVicNum0, blueVicNum1, numberBig_Spr);
            }
            else
            {//蓝方赢
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Over);
                gameoverBackgound.sprite = blueWonBackground;
                ShowVictoryNumber(redWonNumber, redVicNum0, redVicNum1, numberBig_Spr);
                ShowVictoryNumber(blueWonNumber, blueVicNum0, blueVicNum1, numberBig_Spr);


            }
            // Null means neither the shuffle nor a typed entry set a result since ShowDice last
            // cleared it, so a fixed fallback text is shown instead.
            if (diceStr != null)
            {
                diceResult.text = diceStr;
            }
            else
            {
                diceResult.text = "未选择惩罚";

            }

            //当局结束时背景图片和双方赢的局数
            gameover.SetAsLastSibling();
        }
    }
    //按下摇骰子按钮
    public void PressDice()
    {
        // Greys out and disables the dice button so it cannot be pressed again during the shuffle.
        // Clearing the text lets the shuffling placeholder show through until Update's over state
        // writes the final result.
        dice.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1);
        dice.GetComponent<Button>().enabled = false;

        diceInput.text = null;
        diceCtrl = DiceCtrl.start;
    }

    //骰子摇的内容
    void SelectReward()
    {
        // Writes to the placeholder, not the text, so the flickering entries never reach diceStr;
        // only the over state in Update commits a result.
        diceInput.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[Random.Range(500, GlobalData.Instance.m_Reward_Dic.Count + 500)].description;
    }

    //展示骰子
    public void ShowDice()
    {
        // Clears any previous result so a new round shows the fallback text unless a new one is
        // chosen, then restores the button and the prompt placeholder.
        diceStr = null;
        diceInput.text = null;
        diceInterface.gameObject.SetActive(true);
        dice.GetComponent<Button>().enabled = true;
        dice.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        diceInput.placeholder.GetComponent<Text>().text = "请输入惩罚";
    }

    //关闭骰子界面
    public void CloseDice()
    {
        diceInterface.gameObject.SetActive(false);
    }
    //摇骰子编辑完毕
    public void DiceEditOver()
    {
        // Stores whatever is typed as the result, replacing a shuffled one; ShowGameOver later
        // shows this value.
        diceStr = diceInput.text;
    }

    //--------------------------------单机---------------------------------

    //单机游戏结束显示
    public void ShowSingleGameOver(bool isWon,//输赢
                                    int goldNum,
                                    int pointNum,
                                    int victoryNum,
                                    Dictionary<int, int> eatNum)
    {
        // The targets are stored first because Update's digit counters read them on every later
        // frame, whether or not scrolling is started below.
        curGoldNum = goldNum;
        curPointNum = pointNum;

        //使整局单机背景音乐停止播放
        m_AudioMgr.StopLoosenOneCurrentMusic();
        m_AudioMgr.StopLoosenTwoCurrentMusic();

        //食材和头像等级晋升判断
        avatar.sprite = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].fightSpr.icon;

        //关闭食材三倍
        GlobalData.Instance.isTripleFood = false;

        // The triple-food flag is cleared and saved at the end of every single-player game, won or
        // lost, before any food values are shown.
        GlobalData.Instance.SaveIsTripleFood();
        // Pairs child x of the scroll content with entry x of eatNum in its enumeration order.
        // Children past the end of eatNum are hidden, and entries past the child count are not
        // shown.
        for (int x = 0; x < expScroll.content.childCount; x++)
        {
            if (x < eatNum.Count)
            {
                Transform foodItem = expScroll.content.GetChild(x);
                foodItem.gameObject.SetActive(true);
                foodItem.Find("BtnImage").GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Spr_Normal;
                //食材等级判断图片和升级
                if (GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Level < 3)
                {
                    // Below level 3, a food whose stored count meets its current requirement loses
                    // that requirement and gains one level, at most one level per call. For
                    // example, level 1 with level_TwoExp 50 and count 62 becomes level 2 with
                    // count 12. The eaten amount is only shown as "+value" and is not added to the
                    // count here.
                    if (GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Count >=
                        GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Level,
                            eatNum.ElementAt(x).Key))
                    {
                        foodItem.Find("PlusNum").GetComponent<Text>().text = "+" + eatNum.ElementAt(x).Value;

                        GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Count -=
                            (int)GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Level,
                            eatNum.ElementAt(x).Key);

                        GlobalData.Instance.SaveFoodCount();

                        GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Level += 1;

                        GlobalData.Instance.SaveFoodLevel();

                        foodItem.Find("ExpNum").GetComponent<Text>().text = string.Format("{0}/{1}",
                              GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Count,
                               GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Level,
                                eatNum.ElementAt(x).Key));

                        foodItem.Find("Slider").GetComponent<Slider>().value = ((float)GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Count /
                            GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Level,
                                eatNum.ElementAt(x).Key));
                    }
                    else
                    {
                        foodItem.Find("PlusNum").GetComponent<Text>().text = "+" + eatNum.ElementAt(x).Value;

                        foodItem.Find("ExpNum").GetComponent<Text>().text = string.Format("{0}/{1}",
                               GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Count,
                               GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Level,
                                    eatNum.ElementAt(x).Key));

                        foodItem.Find("Slider").GetComponent<Slider>().value = ((float)GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Count /
                            GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Level,
                                eatNum.ElementAt(x).Key));
                    }
                }
                else
                {
                    // At level 3 or above there is no requirement, so only the raw count is shown
                    // and the bar is full.
                    foodItem.Find("PlusNum").GetComponent<Text>().text = "+" + eatNum.ElementAt(x).Value;

                    foodItem.Find("ExpNum").GetComponent<Text>().text = string.Format("{0}",
                        GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(x).Key].food_Count);

                    foodItem.Find("Slider").GetComponent<Slider>().value = 1;
                }
            }
            else
            {
                expScroll.content.GetChild(x).gameObject.SetActive(false);
            }
        }

        //复位
        expScroll.content.localPosition = new Vector3(0, -(expScroll.content.rect.height * 0.5f), 0);
        // Win path: it plays the win sound, records the result, counts up gold and points, updates
        // the streak, then applies avatar experience.
        if (isWon)
        {//赢
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Win);
            GlobalData.Instance.singleCount++;
            #region---SinglePlay统计---
            // single_FirstFive gets one entry per game for the first five single games (1 for a
            // win). single_Result keeps only the latest three: with [1,0,1], a win drops the
            // oldest entry and gives [0,1,1].
            if (GlobalData.Instance.singleCount <= 5)
            {
                GlobalData.Instance.single_FirstFive.Add(1);
            }
            if (GlobalData.Instance.single_Result.Count < 3)
            {
                GlobalData.Instance.single_Result.Add(1);
            }
            else if (GlobalData.Instance.single_Result.Count == 3)
            {
                GlobalData.Instance.single_Result.RemoveAt(0);
                GlobalData.Instance.single_Result.Add(1);
            }
            #endregion---SinglePlay统计---
            //背景
            singleGameOverBackground.sprite = singleWinBackground;

            //显示数字
            if (goldNum == 0)
            {
                // Zero is drawn at once, because the counter would stop immediately anyway; any
                // other amount starts the count-up in Update.
                ShowGoldNumber(goldNum);
            }
            else
            {
                goldNumScrollCtrl = GoldNumScroll.start;
            }
            if (pointNum == 0)
            {
                ShowPointNumber(pointNum);
            }
            else
            {
                pointNumScrollCtrl = PointNumScroll.start;
            }

            // The current streak is the victoryNum passed in, and maxInarow only grows. Both are
            // saved together by SaveplayerInfo.
            GlobalData.Instance.curInarow = victoryNum;
            if (victoryNum > GlobalData.Instance.maxInarow)
            {
                GlobalData.Instance.maxInarow = victoryNum;
            }
            GlobalData.Instance.SaveplayerInfo();

            ShowVictoryNumber(victoryNum, victoryNumber0, victoryNumber1, number_Spr);

            //头像等级经验晋升
            int curAvatarId = GlobalData.Instance.curUsingAvatar;
            // Experience after the win, before any level-up is applied.
            int count = GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp
                + GlobalData.Instance.m_AI_Dic[curAvatarId].winExp;

            // The bar starts at the old exp divided by the requirement. The requirement is a
            // float, so this is a float division; for example, 45 exp with a requirement of 100
            // gives 0.45.
            expText_Avatar.transform.parent.GetComponent<SliderCtrl>().expSlider.value =
                GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp /
                GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level);
            // Levels 1 to 8 have a requirement; level 9 is handled as the cap in the else branch.
            if (GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level < 9)
            {
                // Level-up: the requirement is subtracted and the level rises by one. For example,
                // level 2 with requirement 100, exp 90 and winExp 20 gives count 110, so the
                // result is level 3 with 10 exp. Only one level is gained per game.
                if (count >= GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level))
                {
                    expText_Plus.text = "+" + GlobalData.Instance.m_AI_Dic[curAvatarId].winExp;
                    GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp = count -
                      (int)GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level);
                    GlobalData.Instance.SaveAvatarExp();
                    GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level += 1;
                    GlobalData.Instance.SaveAvatarLevel();
                    // The badge uses number_Spr indexed by the new level, which stays within 0 to
                    // 9 because levels rise only while below 9.
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level];

                    // Level 9, the cap, has no requirement: as in the cap branch below, the bar
                    // ends full and the text shows the raw exp.
                    float expRatio = GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level < 9 ? GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp /
                      GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level) : 1;

                    // SliderCtrl is given a first fill target of 1 and then the new level's ratio,
                    // and isChangeExp_Plus marks this as a level-up change.
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Plus = 1;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = expRatio;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Plus = true;

                    // After a level-up below the cap the text shows 0 over the new requirement
                    // rather than the carried-over exp.
                    expText_Avatar.text = GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level < 9 ? string.Format("{0}/{1}",
                        0,
                       GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level)) : GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp.ToString();
                }
                else
                {
                    // No level-up: all of count becomes the new exp, and the bar is given the new
                    // ratio through the normal target.
                    expText_Plus.text = "+" + GlobalData.Instance.m_AI_Dic[curAvatarId].winExp;
                    GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp = count;
                    GlobalData.Instance.SaveAvatarExp();
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level];

                    float expRatio = GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp /
                     GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level);

                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = expRatio;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Normal = true;
                    expText_Avatar.text = string.Format("{0}/{1}",
                        GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp,
                        GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level));

                }
            }
            else
            {
                // At level 9, exp keeps growing without a requirement; the text shows the raw
                // value and the bar is set full directly.
                expText_Plus.text = "+" + GlobalData.Instance.m_AI_Dic[curAvatarId].winExp;
                GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp = count;
                GlobalData.Instance.SaveAvatarExp();
                expText_Avatar.text = GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp.ToString();
                avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level];
                expSli_Avatar.value = 1;
            }

            //切换面板
            singleLoseBack.gameObject.SetActive(false);
            singleWinBack.gameObject.SetActive(true);
            singleContinue.gameObject.SetActive(true);
            singleRestart.gameObject.SetActive(false);
            singleViewAds.gameObject.SetActive(false);

            // The pause button is greyed out and disabled while the result screen is up, so the
            // finished game cannot be paused.
            pause.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
            pause.GetComponent<Button>().enabled = false;
        }

        else//输
        {
            // Loss path: the streak is reset to 0 and saved before the statistics and the avatar
            // experience loss.
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Fail);
            GlobalData.Instance.singleCount++;
            GlobalData.Instance.curInarow = 0;
            GlobalData.Instance.SaveplayerInfo();
            #region---SinglePlay统计---
            if (GlobalData.Instance.singleCount <= 5)
            {
                GlobalData.Instance.single_FirstFive.Add(0);
            }
            if (GlobalData.Instance.single_Result.Count < 3)
            {
                GlobalData.Instance.single_Result.Add(0);
            }
            else if (GlobalData.Instance.single_Result.Count == 3)
            {
                GlobalData.Instance.single_Result.RemoveAt(0);
                GlobalData.Instance.single_Result.Add(0);
            }
            #endregion---SinglePlay统计---

            //背景
            singleGameOverBackground.sprite = singleLoseBackground;

            //显示数字
            if (goldNum == 0)
            {
                ShowGoldNumber(goldNum);
            }
            else
            {
                goldNumScrollCtrl = GoldNumScroll.start;
            }

            // The point counter is started even for zero points; in that case Update finds 0 is
            // not below 0 and stops at once, drawing 0.
            pointNumScrollCtrl = PointNumScroll.start;

            ShowVictoryNumber(victoryNum, victoryNumber0, victoryNumber1, number_Spr);

            //头像等级经验晋升
            int curAvatarId = GlobalData.Instance.curUsingAvatar;
            // Experience after the loss; it can be negative, which is what drives the level-down
            // and clamping branches below.
            int count = GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp -
                GlobalData.Instance.m_AI_Dic[curAvatarId].loseExp;

            // At level 9, the cap, the bar starts full.
            expText_Avatar.transform.parent.GetComponent<SliderCtrl>().expSlider.value =
                GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level < 9 ? GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp /
                GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level) : 1;

            // Above level 1, a negative count drops one level and borrows from that level's
            // requirement. For example, level 3 with exp 5 and loseExp 20 gives count -15; with
            // level_TwoExp 100 this becomes level 2 with exp 85.
            if (GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level > 1)
            {
                if (count < 0)
                {

                    expText_Plus.text = "-" + GlobalData.Instance.m_AI_Dic[curAvatarId].loseExp;
                    GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level -= 1;
                    GlobalData.Instance.SaveAvatarLevel();
                    GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp = count +
                        (int)GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level);
                    GlobalData.Instance.SaveAvatarExp();
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level];

                    float expRatio = GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp /
                      GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level);

                    // For a level-down, SliderCtrl gets a first target of 0 and then the new
                    // ratio, flagged by isChangeExp_Minus.
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Minus = 0;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = expRatio;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Minus = true;

                    expText_Avatar.text = string.Format("{0}/{1}",
                       GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp,
                       GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level));
                }
                else
                {
                    expText_Plus.text = "-" + GlobalData.Instance.m_AI_Dic[curAvatarId].loseExp;
                    GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp = count;
                    GlobalData.Instance.SaveAvatarExp();

                    // At level 9, the cap, there is no requirement: a full bar and the raw exp.
                    float expRatio = GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level < 9 ? GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp /
                      GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level) : 1;

                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = expRatio;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Normal = true;
                    expText_Avatar.text = GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level < 9 ? string.Format("{0}/{1}",
                       GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp,
                        GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level)) : GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp.ToString();
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level];
                }
            }
            else
            {
                // At level 1 there is nothing to drop to, so a negative count is clamped to 0 exp
                // and the bar goes to empty.
                if (count < 0)
                {
                    expText_Plus.text = "-" + GlobalData.Instance.m_AI_Dic[curAvatarId].loseExp;
                    GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp = 0;
                    GlobalData.Instance.SaveAvatarExp();
                    expText_Avatar.text = string.Format("{0}/{1}",
                       0,
                        GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level));

                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = 0;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Normal = true;
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level];
                }
                else
                {
                    expText_Plus.text = "-" + GlobalData.Instance.m_AI_Dic[curAvatarId].loseExp;
                    GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp = count;
                    GlobalData.Instance.SaveAvatarExp();

                    float expRatio = GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp /
                      GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level);


                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = expRatio;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Normal = true;
                    expText_Avatar.text = string.Format("{0}/{1}",
                       GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Exp,
                        GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level));
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[curAvatarId].avatar_Level];
                }
            }

            //切换面板
            singleLoseBack.gameObject.SetActive(true);
            singleWinBack.gameObject.SetActive(false);
            singleContinue.gameObject.SetActive(false);
            singleRestart.gameObject.SetActive(true);
            singleViewAds.gameObject.SetActive(true);
            singleRestart_Ads.gameObject.SetActive(false);
            // After three keep-streak ads, the loss screen switches to the win background and
            // shows only the ad-restart button, hiding Continue, Restart and the ad button.
            if (adsCount == 3)
            {
                singleLoseBack.gameObject.SetActive(false);
                singleWinBack.gameObject.SetActive(true);
                singleContinue.gameObject.SetActive(false);
                singleRestart.gameObject.SetActive(false);
                singleViewAds.gameObject.SetActive(false);
                singleRestart_Ads.gameObject.SetActive(true);
            }
            // As on a win, the pause button is greyed out and disabled while the result screen is
            // shown.
            pause.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
            pause.GetComponent<Button>().enabled = false;
        }


    }

    //播放广告成功
    public void AdsPlaySucsess()
    {
        // Turns the loss screen into the win layout with Continue shown, so the player can carry
        // on after a rewarded ad.
        singleLoseBack.gameObject.SetActive(false);
        singleWinBack.gameObject.SetActive(true);
        singleContinue.gameObject.SetActive(true);
        singleRestart.gameObject.SetActive(false);
        singleViewAds.gameObject.SetActive(false);
    }

    //开启视频显示
    public void PressStartViewAds()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // Opens the popup in keep-streak mode; clearing isOpenTripleAds makes ShowVideo use the
        // keep-streak placement.
        isOpenTripleAds = false;
        viewAds_Txt.text = "观看广告即可保持连胜";
        viewAds.gameObject.SetActive(true);
        viewAdsResult.gameObject.SetActive(false);//单人广告结果
        viewAds.transform.SetAsLastSibling();
        // The popup is moved to the top, then singlePanel is placed at the popup's index minus
        // one. With siblings [A, panel, B, ads], this gives [A, B, panel, ads], so the panel sits
        // directly under the popup.
        singlePanel.SetSiblingIndex(viewAds.GetSiblingIndex() - 1);
    }
    //开启三倍广告
    public void PressStartViewAds_Triple()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        // Same popup as PressStartViewAds, but in triple-food mode, with its own prompt text.
        isOpenTripleAds = true;
        viewAds_Txt.text = "观看广告下一场获得食材三倍";
        viewAds.gameObject.SetActive(true);
        viewAdsResult.gameObject.SetActive(false);
        viewAds.transform.SetAsLastSibling();
        singlePanel.SetSiblingIndex(viewAds.GetSiblingIndex() - 1);
    }

    //关闭视频显示
    public void PressStartViewAdsReturn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        isOpenTripleAds = false;
        viewAds.gameObject.SetActive(false);
        // Sends singlePanel back to the bottom of its siblings, undoing the layering done when the
        // popup opened.
        singlePanel.SetAsFirstSibling();
    }

    //关闭广告结果显示
    public void PrtessAdsResultReturn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        singlePanel.SetAsFirstSibling();
        viewAds.gameObject.SetActive(false);
        viewAdsResult.gameObject.SetActive(false);
        // isAdsSuccess is only read here. When set, the streak is taken from SingleMgr.Inarow and
        // saved, the result screen is hidden, the AI is reset and the digits are cleared, and the
        // flag is consumed so the next close does not repeat this.
        if (isAdsSuccess)
        {
            //视频广告播放成功调用
            GlobalData.Instance.curInarow = m_SingleMgr.Inarow;
            GlobalData.Instance.SaveplayerInfo();
            isAdsSuccess = false;
            singleGameOver.gameObject.SetActive(false);

            singleM.InitAI();
            ResetNumImage();
        }

    }

    //单人播放广告
    public void ShowVideo()
    {
        // Triple mode always plays its placement. Keep-streak mode plays only while adsCount is
        // below 3, and it marks isSingleAds so the ad result is known to come from the
        // single-player result screen.
        if (isOpenTripleAds)
        {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
            mstart.PlayMobgiAds("YOUR_BLOCK_ID_4");
        }
        else
        {
            if (adsCount < 3)
            {
                //满3回广告不能展示
                isSingleAds = true;
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
                mstart.PlayMobgiAds("YOUR_BLOCK_ID_3");
            }
        }
    }

    //单、双返回主页
    public void ToMainStart()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        // The keep-streak ad count starts again however the screen is left.
        adsCount = 0;

        // Any paused game is resumed and reset first: timeScale goes back to 1 and the pause flags
        // are cleared, so the start screen does not open with time frozen.
        if (m_SingleMgr.isPause)
        {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
            m_SingleMgr.todoOther = false;
            m_SingleMgr.ResetWhenBackToMain();
            Time.timeScale = 1;
            m_SingleMgr.isPause = false;
            pauseBackground.gameObject.SetActive(false);
        }

        if (m_DoubleMgr.isPause)
        {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
            m_DoubleMgr.todoOther = false;
            m_DoubleMgr.ResetWhenBackToMain();
            Time.timeScale = 1;
            m_DoubleMgr.isPause = false;
            doublePauseBackground.gameObject.SetActive(false);
        }

        pause.gameObject.SetActive(false);
        doublePause.gameObject.SetActive(false);

        // Deactivating this object stops its Update, but the rest of this method still runs.
        gameObject.SetActive(false);

        //关闭结算界面
        Transform singleGameOver = transform.Find("SingleGameover");
        // This local variable shadows the singleGameOver field; both refer to the same
        // "SingleGameover" child.
        singleGameOver.gameObject.SetActive(false);
        Transform gameover = transform.Find("Gameover");
        gameover.gameObject.SetActive(false);

        //关闭2P界面
        Transform game = transform.parent.Find("Game");
        game.gameObject.SetActive(false);

        //关闭骰子界面
        diceInterface.gameObject.SetActive(false);
        //关闭单人界面
        Transform single = transform.parent.Find("Single");
        single.gameObject.SetActive(false);

        //全局UI缩放模式
        canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;

        //打开开始界面
        Transform start = transform.parent.Find("Start");
        // The start screen is activated after both game views are deactivated, with the canvas
        // scale mode already switched.
        start.gameObject.SetActive(true);

        // With music enabled, the constant background music is restored and the battle music is
        // stopped; with music off, both are left alone.
        if (m_AudioMgr.m_Music == 1)
        {
            m_AudioMgr.RevertConstCurrentMusic();

            m_AudioMgr.StopBattleCurrentMusic();
        }
        // The Hot source is stopped whenever it is playing, whatever the music setting.
        if (m_AudioMgr.m_ConstSourceMap[MusicType.Hot].isPlaying)
        {
            m_AudioMgr.m_ConstSourceMap[MusicType.Hot].Stop();
        }

        //双人胜利场数归零
        layoutCtrl.vectory_One = 0;
        // Both two-player win tallies go back to zero, so the next match starts at 0:0.
        layoutCtrl.vectory_Two = 0;

        //通过舍弃渲染替代脱离当前场面（重置每个数位图片坐标回default）
        ResetNumImage();
    }

    //单人再来一局
    public void ReStartSingle()
    {
        // Stops every constant audio source except Click before playing the click sound, so the
        // click itself is not cut off.
        for (int x = 0; x < m_AudioMgr.m_ConstSourceMap.Count; x++)
        {
            //点击音效，注意避免和 PlayDynamicAudioByName 方法重复播放
            if (m_AudioMgr.m_ConstSourceMap.ElementAt(x).Key != MusicType.Click)
            {
                if (m_AudioMgr.m_ConstSourceMap.ElementAt(x).Value.isPlaying)
                {
                    m_AudioMgr.m_ConstSourceMap.ElementAt(x).Value.Stop();
                }
            }
        }
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_SingleMgr.ResetWhenBackToMain();
        // The keep-streak ad count restarts, and the ad-restart button is hidden for the new game.
        adsCount = 0;

        singleRestart_Ads.gameObject.SetActive(false);

        gameObject.SetActive(false);

        //重启单人界面
        Transform single = transform.parent.Find("Single");
        // Turning Single off and back on makes Unity run its disable and enable callbacks again,
        // which restarts the single game view.
        single.gameObject.SetActive(false);
        single.gameObject.SetActive(true);
        //通过舍弃渲染替代脱离当前场面（重置每个数位图片坐标回default）
        ResetNumImage();
    }

    //2P再来一局
    public void ReStartDouble()
    {
        // Unlike PauseReStartDouble, it does not stop the constant audio sources or change
        // Time.timeScale.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_DoubleMgr.ResetWhenBackToMain();

        gameObject.SetActive(false);

        //重启2P界面
        Transform game = transform.parent.Find("Game");
        game.gameObject.SetActive(false);
        game.gameObject.SetActive(true);
        //通过舍弃渲染替代脱离当前场面（重置每个数位图片坐标回default）
        ResetNumImage();

    }

    //点击继续游戏按键，游戏继续下一局；
    public void ContinueGame()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // Starts the next round by resetting the AI and SingleMgr and clearing the digits; the
        // result panel itself is not deactivated here.
        singleM.InitAI();
        ResetNumImage();
        m_SingleMgr.ResetWhenBackToMain();
    }

    //点击暂停按钮
    public void PauseBtn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // Ignored while already paused. Otherwise it stops the background music, hides qipao,
        // shows the pause overlay and sets timeScale to 0, which also freezes this class's
        // deltaTime-driven Update logic.
        if (m_SingleMgr.isPause == false)
        {
            //使整局单机背景音乐停止播放
            m_AudioMgr.StopLoosenOneCurrentMusic();
            m_AudioMgr.StopLoosenTwoCurrentMusic();

            singleM.qipao.gameObject.SetActive(false);
            pauseBackground.gameObject.SetActive(true);
            Time.timeScale = 0;
            m_SingleMgr.todoOther = true;
            m_SingleMgr.myDegreeBar.enabled = false;
            m_SingleMgr.rivalDegreeBar.enabled = false;
            m_SingleMgr.isPause = true;
        }
    }

    //点击2P暂停按钮
    public void DoublePauseBtn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        // Two-player version of PauseBtn: it uses the red and blue degree bars and the 2P pause
        // overlay.
        if (m_DoubleMgr.isPause == false)
        {
            //使整局背景音乐停止播放
            m_AudioMgr.StopLoosenOneCurrentMusic();
            m_AudioMgr.StopLoosenTwoCurrentMusic();

            layoutCtrl.qipao.gameObject.SetActive(false);
            doublePauseBackground.gameObject.SetActive(true);
            Time.timeScale = 0;
            m_DoubleMgr.todoOther = true;
            m_DoubleMgr.redDegreeBar.enabled = false;
            m_DoubleMgr.blueDegreeBar.enabled = false;
            m_DoubleMgr.isPause = true;

        }
    }

    //点击继续游戏按钮
    public void PauseContinueBtn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        if (m_SingleMgr.isPause == true)
        {
            if (m_SingleMgr.startTime <= 0)
            {
                m_SingleMgr.todoOther = false;
                Time.timeScale = 1;
            }

            m_SingleMgr.myDegreeBar.enabled = true;
            m_SingleMgr.rivalDegreeBar.enabled = true;
            m_SingleMgr.isPause = false;
            m_SingleMgr.ResetWhenPauseContinue();//调用播放音乐
            singleM.qipao.gameObject.SetActive(true);
            pauseBackground.gameObject.SetActive(false);
        }
    }

    //点击2P继续游戏按钮
    public void DoublePauseContinueBtn()
    {

        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // Two-player version of PauseContinueBtn, with the same startTime check before restoring
        // timeScale.
        if (m_DoubleMgr.isPause == true)
        {
            if (m_DoubleMgr.startTime <= 0)
            {

                m_DoubleMgr.todoOther = false;
                Time.timeScale = 1;
            }

            m_DoubleMgr.redDegreeBar.enabled = true;
            m_DoubleMgr.blueDegreeBar.enabled = true;
            m_DoubleMgr.isPause = false;
            m_DoubleMgr.ResetWhenPauseContinue();//调用播放音乐
            layoutCtrl.qipao.gameObject.SetActive(true);
            doublePauseBackground.gameObject.SetActive(false);
        }
    }

    //单人再来一局
    public void PauseReStartSingle()
    {
        // Same audio stop and view restart as ReStartSingle, plus clearing the pause state. Unlike
        // ReStartSingle, adsCount is not reset here.
        for (int x = 0; x < m_AudioMgr.m_ConstSourceMap.Count; x++)
        {
            //点击音效，注意避免和 PlayDynamicAudioByName 方法重复播放
            if (m_AudioMgr.m_ConstSourceMap.ElementAt(x).Key != MusicType.Click)
            {
                if (m_AudioMgr.m_ConstSourceMap.ElementAt(x).Value.isPlaying)
                {
                    m_AudioMgr.m_ConstSourceMap.ElementAt(x).Value.Stop();
                }

            }
        }
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_SingleMgr.ResetWhenBackToMain();

        Time.timeScale = 1;
        m_SingleMgr.todoOther = false;
        m_SingleMgr.isPause = false;
        pauseBackground.gameObject.SetActive(false);

        gameObject.SetActive(false);

        //重启单人界面
        Transform single = transform.parent.Find("Single");
        single.gameObject.SetActive(false);
        single.gameObject.SetActive(true);
        //通过舍弃渲染替代脱离当前场面（重置每个数位图片坐标回default）
        ResetNumImage();
    }

    //2P再来一局
    public void PauseReStartDouble()
    {
        // Two-player restart from the pause menu: it stops constant audio except Click, clears the
        // pause state and restores timeScale to 1, then restarts the Game view by toggling it.
        for (int x = 0; x < m_AudioMgr.m_ConstSourceMap.Count; x++)
        {
            //点击音效，注意避免和 PlayDynamicAudioByName 方法重复播放
            if (m_AudioMgr.m_ConstSourceMap.ElementAt(x).Key != MusicType.Click)
            {
                if (m_AudioMgr.m_ConstSourceMap.ElementAt(x).Value.isPlaying)
                {
                    m_AudioMgr.m_ConstSourceMap.ElementAt(x).Value.Stop();
                }
            }
        }
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_DoubleMgr.ResetWhenBackToMain();

        Time.timeScale = 1;
        m_DoubleMgr.todoOther = false;
        m_DoubleMgr.isPause = false;

        doublePauseBackground.gameObject.SetActive(false);

        gameObject.SetActive(false);

        //重启2P界面
        Transform game = transform.parent.Find("Game");
        game.gameObject.SetActive(false);
        game.gameObject.SetActive(true);
        //通过舍弃渲染替代脱离当前场面（重置每个数位图片坐标回default）
        ResetNumImage();
    }

    //--------------------------------设置---------------------------------

    //设置关闭按钮（声音和留名的界面切换调用）
    public void SettingsClose()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // Only sets the state; Update fires Close and deactivates the settings object once its
        // background reaches zero scale.
        settingTween = SettingTween.endSettingTween;
    }

    //设置主面板动画开关
    public void StartSettingTween()
    {
        // Re-arms the open animation so the next time the settings object is active, Update fires
        // Open again.
        settingTween = SettingTween.startSettingTween;
    }

    //设置编辑
    public void SettingsEdit()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // Places settingPanel directly beneath the Edit panel (same sibling trick as the ad
        // popup), then re-enables the save button with its unsaved sprite.
        settingPanel.SetSiblingIndex(edit.GetSiblingIndex() - 1);
        editSave.GetComponent<Button>().enabled = true;
        editSave.GetComponent<Image>().sprite = save;
        editSave.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        //文本初始化显示方式
        //W适配文件名区分是否大于3，优化长度，这里文件规则要求文件命名0*0
        #region---输入框占位符位置适配---
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description.Length > 10)
        {
            // A description longer than 10 characters is cut to its first 9 plus "..."; for
            // example, a 12-character description shows 9 characters and "...", which is 12
            // characters in all. Shorter descriptions are shown whole.
            editField0.placeholder.GetComponent<Text>().text =
                GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description.Substring(0, 9) + "...";
        }
        else
        {
            editField0.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description;

        }
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description.Length > 10)
        {

            editField1.placeholder.GetComponent<Text>().text =
                 GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description.Substring(0, 9) + "...";
        }
        else
        {
            editField1.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description;

        }
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description.Length > 10)
        {
            editField2.placeholder.GetComponent<Text>().text =
                GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description.Substring(0, 9) + "...";

        }
        else
        {
            editField2.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description;

        }
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description.Length > 10)
        {

            editField3.placeholder.GetComponent<Text>().text =
              GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description.Substring(0, 9) + "...";
        }
        else
        {
            editField3.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description;

        }
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description.Length > 10)
        {

            editField4.placeholder.GetComponent<Text>().text =
                GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description.Substring(0, 9) + "...";

        }
        else
        {
            editField4.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description;

        }
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description.Length > 10)
        {
            editField5.placeholder.GetComponent<Text>().text =
                 GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description.Substring(0, 9) + "...";

        }
        else
        {
            editField5.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description;

        }
        #endregion---输入框占位符位置适配---
        // Clearing every field leaves the placeholders, which hold the current descriptions,
        // visible; SettingEditSave only overwrites fields whose text is non-empty.
        editField0.text = null;
        editField1.text = null;
        editField2.text = null;
        editField3.text = null;
        editField4.text = null;
        editField5.text = null;

        // The tween state is set before activating Edit so its Open trigger fires on the first
        // Update after it appears.
        settingTween = SettingTween.startEditTween;

        edit.gameObject.SetActive(true);



    }

    //设置编辑内容保存
    public void SettingEditSave()
    {
        #region---编辑保存内容---
        // Only non-empty fields replace their reward description; an empty field keeps the old
        // one. The truncation rule is the same as in SettingsEdit, applied to the newly typed
        // text.
        if (editField0.text.Length > 0)
        {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description = editField0.text;
            //W适配文件名区分是否大于3，优化长度，这里文件规则要求文件命名0*0
            #region---恢复后输入框占位符位置适配---
            if (editField0.text.Length > 10)
            {
                editField0.placeholder.GetComponent<Text>().text =
                    GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description.Substring(0, 9) + "...";
            }
            else
            {
                editField0.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description;
            }

            #endregion---恢复后输入框占位符位置适配---

            editField0.text = null;
        }
        if (editField1.text.Length > 0)
        {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description = editField1.text;
            //W适配文件名区分是否大于3，优化长度，这里文件规则要求文件命名0*0
            #region---恢复后输入框占位符位置适配---
            if (editField1.text.Length > 10)
            {
                editField1.placeholder.GetComponent<Text>().text =
                    GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description.Substring(0, 9) + "...";
            }
            else
            {
                editField1.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description;
            }
            #endregion---恢复后输入框占位符位置适配---
            editField1.text = null;
        }
        if (editField2.text.Length > 0)
        {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description = editField2.text;
            //W适配文件名区分是否大于3，优化长度，这里文件规则要求文件命名0*0
            #region---恢复后输入框占位符位置适配---
            if (editField2.text.Length > 10)
            {
                editField2.placeholder.GetComponent<Text>().text =
                    GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description.Substring(0, 9) + "...";
            }
            else
            {
                editField2.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description;
            }
            #endregion---恢复后输入框占位符位置适配---
            editField2.text = null;
        }
        if (editField3.text.Length > 0)
        {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description = editField3.text;
            //W适配文件名区分是否大于3，优化长度，这里文件规则要求文件命名0*0
            #region---恢复后输入框占位符位置适配---
            if (editField3.text.Length > 10)
            {
                editField3.placeholder.GetComponent<Text>().text =
                    GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description.Substring(0, 9) + "...";
            }
            else
            {
                editField3.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description;
            }
            #endregion---恢复后输入框占位符位置适配---
            editField3.text = null;
        }
        if (editField4.text.Length > 0)
        {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description = editField4.text;
            //W适配文件名区分是否大于3，优化长度，这里文件规则要求文件命名0*0
            #region---恢复后输入框占位符位置适配---
            if (editField4.text.Length > 10)
            {
                editField4.placeholder.GetComponent<Text>().text =
                    GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description.Substring(0, 9) + "...";
            }
            else
            {
                editField4.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description;
            }
            #endregion---恢复后输入框占位符位置适配---
            editField4.text = null;
        }
        if (editField5.text.Length > 0)
        {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description = editField5.text;
            //W适配文件名区分是否大于3，优化长度，这里文件规则要求文件命名0*0
            #region---恢复后输入框占位符位置适配---
            if (editField5.text.Length > 10)
            {
                editField5.placeholder.GetComponent<Text>().text =
                    GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description.Substring(0, 9) + "...";
            }
            else
            {
                editField5.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description;
            }
            #endregion---恢复后输入框占位符位置适配---
            editField5.text = null;
        }
        #endregion---编辑保存内容---

        // All six descriptions are persisted in one call after the in-memory updates.
        GlobalData.Instance.SaveReward();

        // The save button stays disabled with the saved sprite until ResetEditSave or the next
        // SettingsEdit re-enables it.
        editSave.GetComponent<Button>().enabled = false;
        editSave.GetComponent<Image>().sprite = saved;
        editSave.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1);
    }

    //设置编辑关闭动画
    public void SettingsEditClose()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // Update fires Close and, at zero scale, deactivates Edit and drops settingPanel back to
        // first sibling.
        settingTween = SettingTween.endEditTween;

    }

    //可以编辑（再启动时初始化可编辑
    public void ResetEditSave()
    {
        editSave.GetComponent<Button>().enabled = true;
        editSave.GetComponent<Image>().sprite = save;
        editSave.GetComponent<Image>().color = new Color(1, 1, 1, 1);

    }

    //--------------------------------活动---------------------------------

    //点分界面——获取自己所有有关数据、从而获取自己积分
    public void ShowPointRank()
    {
        // Shows the points tab and hides the win tab. The player's points are compared with the
        // score of rank key 300+Count-1 to decide whether the player enters the list.
        pointRank.GetComponent<Image>().enabled = true;
        winRank.GetComponent<Image>().enabled = false;
        pointRank_Scroll.gameObject.SetActive(true);
        winRank_Scroll.gameObject.SetActive(false);
        //判断个人信息是否能上前十名
        if (curPoint < GlobalData.Instance.m_Rank_Dic[300 + GlobalData.Instance.m_Rank_Dic.Count - 1].point)
        {
            // Off-board case: the stored ranking is shown as it is, in m_Rank_Dic's enumeration
            // order.
            print("未上榜");
            // Rows are created only once. A matching child count means pointList already holds one
            // row per rank entry, so they are rewritten in place; this assumes the scroll content
            // has no other children.
            if (pointRank_Scroll.content.childCount == GlobalData.Instance.m_Rank_Dic.Count)
            {
                print("已Instantiate" + pointList.Count);

                for (int i = 0; i < GlobalData.Instance.m_Rank_Dic.Count; i++)
                {
                    pointList[i].GetComponent<Text>().text = string.Format("{0}.{1}",
                    i + 1, GlobalData.Instance.m_Rank_Dic.ElementAt(i).Value.name_Point_CN);
                    pointList[i].Find("PointText").GetComponent<Text>().text =
                        GlobalData.Instance.m_Rank_Dic.ElementAt(i).Value.point.ToString();
                }
            }
            else
            {
                print("Instantiate");
                for (int i = 0; i < GlobalData.Instance.m_Rank_Dic.Count; i++)
                {
                    print("Instantiate");
                    // New rows get their scale reset to one and z set to 0 after being parented
                    // under the scroll content, then are stored in pointList in display order.
                    Transform row = Instantiate(rankMember, pointRank_Scroll.content).transform;
                    row.GetComponent<Text>().text = string.Format("{0}.{1}",
                        i + 1, GlobalData.Instance.m_Rank_Dic.ElementAt(i).Value.name_Point_CN);
                    row.Find("PointText").GetComponent<Text>().text =
                        GlobalData.Instance.m_Rank_Dic.ElementAt(i).Value.point.ToString();
                    row.localScale = Vector3.one;
                    row.localPosition = new Vector3(row.localPosition.x, row.localPosition.y, 0);
                    pointList.Add(row);//对动态添加的项进行存储用于局后保存
                }
            }
        }
        else
        {
            print("上榜");
            // Both working dictionaries are cleared first because DictonarySort adds to the
            // target, and Dictionary.Add throws on a key that is already there.
            point_Dic.Clear();//重置添加项
            pointSort_Dic.Clear();//重置降序项
            //添加原本排名的存储价
            for (int i = 0; i < GlobalData.Instance.m_Rank_Dic.Count; i++)
            {
                // Copies every rank key and score, then adds key 0 for the player, so key 0 must
                // not be a rank key.
                point_Dic.Add(GlobalData.Instance.m_Rank_Dic.ElementAt(i).Key,
                   GlobalData.Instance.m_Rank_Dic.ElementAt(i).Value.point);
            }

            //将动态积分存入存储价
            point_Dic.Add(0, curPoint);
            //进行降序
            DictonarySort(point_Dic, pointSort_Dic);



            //更新级差
            if (pointRank_Scroll.content.childCount == GlobalData.Instance.m_Rank_Dic.Count)
            {
                // Only Count rows are filled from Count+1 sorted entries, so the lowest entry
                // drops off. For example, with 10 ranks the player's entry makes 11, and the top
                // 10 are shown.
                for (int i = 0; i < GlobalData.Instance.m_Rank_Dic.Count; i++)
                {
                    // Key 0 is the player's entry, shown with playerName; every other key is
                    // looked up for its stored display name.
                    if (pointSort_Dic.ElementAt(i).Key == 0)
                    {
                        pointList[i].GetComponent<Text>().text = string.Format("{0}.{1}",
                       i + 1, GlobalData.Instance.playerName);
                    }
                    else
                    {
                        pointList[i].GetComponent<Text>().text = string.Format("{0}.{1}",
                       i + 1, GlobalData.Instance.m_Rank_Dic[pointSort_Dic.ElementAt(i).Key].name_Point_CN);
                    }
                    pointList[i].Find("PointText").GetComponent<Text>().text =
                        pointSort_Dic.ElementAt(i).Value.ToString();
                }
            }
            //加删级差
            else
            {
                for (int i = 0; i < GlobalData.Instance.m_Rank_Dic.Count; i++)
                {
                    Transform row = Instantiate(rankMember, pointRank_Scroll.content).transform;
                    if (pointSort_Dic.ElementAt(i).Key == 0)
                    {
                        row.GetComponent<Text>().text = string.Format("{0}.{1}",
                        i + 1, GlobalData.Instance.playerName);
                    }
                    else
                    {
                        row.GetComponent<Text>().text = string.Format("{0}.{1}",
                        i + 1, GlobalData.Instance.m_Rank_Dic[pointSort_Dic.ElementAt(i).Key].name_Point_CN);
                    }
                    row.Find("PointText").GetComponent<Text>().text =
                        pointSort_Dic.ElementAt(i).Value.ToString();
                    row.localScale = Vector3.one;
                    row.localPosition = new Vector3(row.localPosition.x, row.localPosition.y, 0);
                    pointList.Add(row);//对动态添加的项进行存储用于局后保存
                }
            }
        }
        // The record line shows the player's computed points whether or not they made the list.
        curData.text = string.Format("最高纪录：{0}", curPoint);
    }


    public void ShowWinRank()
    {
        // Win-streak counterpart of ShowPointRank: it compares maxInarow with the winCount of rank
        // key 300+Count-1 and shows name_Win_CN names.
        pointRank.GetComponent<Image>().enabled = false;
        winRank.GetComponent<Image>().enabled = true;
        pointRank_Scroll.gameObject.SetActive(false);
        winRank_Scroll.gameObject.SetActive(true);

        //按数据对比自己是否进入上榜
        if (GlobalData.Instance.maxInarow <
            GlobalData.Instance.m_Rank_Dic[300 + GlobalData.Instance.m_Rank_Dic.Count - 1].winCount)
        {
            #region---未上榜---
            // Rows are reused from winList when the child count already matches the rank count;
            // otherwise a full set is instantiated.
            if (winRank_Scroll.content.childCount == GlobalData.Instance.m_Rank_Dic.Count)
            {
                for (int i = 0; i < GlobalData.Instance.m_Rank_Dic.Count; i++)
                {
                    winList[i].GetComponent<Text>().text = string.Format("{0}.{1}",
                      i + 1, GlobalData.Instance.m_Rank_Dic.ElementAt(i).Value.name_Win_CN);
                    winList[i].Find("PointText").GetComponent<Text>().text =
                        GlobalData.Instance.m_Rank_Dic.ElementAt(i).Value.winCount.ToString();
                }
            }
            else
            {
                for (int i = 0; i < GlobalData.Instance.m_Rank_Dic.Count; i++)
                {
                    Transform row = Instantiate(rankMember, winRank_Scroll.content).transform;
                    row.GetComponent<Text>().text = string.Format("{0}.{1}",
                      i + 1, GlobalData.Instance.m_Rank_Dic.ElementAt(i).Value.name_Win_CN);
                    row.Find("PointText").GetComponent<Text>().text =
                        GlobalData.Instance.m_Rank_Dic.ElementAt(i).Value.winCount.ToString();
                    row.localScale = Vector3.one;
                    row.localPosition = new Vector3(row.localPosition.x, row.localPosition.y, 0);
                    winList.Add(row);//对动态添加的项进行存储用于局后保存
                }
            }
            #endregion---未上榜---
        }
        else
        {
            #region---上榜(Dy)---
            //挨个储存比对，渲染排名

            win_Dic.Clear();//重置添加项
            // Cleared for the same reason as the points dictionaries. Because the sort keeps the
            // order of equal values, the player's key 0, added last, ranks below any entry with an
            // equal streak.
            winSort_Dic.Clear();//重置降序项

            //添加原本排名的存储价
            for (int i = 0; i < GlobalData.Instance.m_Rank_Dic.Count; i++)
            {
                win_Dic.Add(GlobalData.Instance.m_Rank_Dic.ElementAt(i).Key,
                    GlobalData.Instance.m_Rank_Dic.ElementAt(i).Value.winCount);
            }

            //将动态积分存入存储价
            win_Dic.Add(0, GlobalData.Instance.maxInarow);

            //进行降序
            DictonarySort(win_Dic, winSort_Dic);

            if (winRank_Scroll.content.childCount == GlobalData.Instance.m_Rank_Dic.Count)
            {
                //更新级差
                for (int i = 0; i < GlobalData.Instance.m_Rank_Dic.Count; i++)
                {
                    if (winSort_Dic.ElementAt(i).Key == 0)
                    {
                        winList[i].GetComponent<Text>().text = string.Format("{0}.{1}",
                     i + 1, GlobalData.Instance.playerName);
                    }
                    else
                    {
                        winList[i].GetComponent<Text>().text = string.Format("{0}.{1}",
                     i + 1, GlobalData.Instance.m_Rank_Dic[winSort_Dic.ElementAt(i).Key].name_Win_CN);
                    }
                    winList[i].Find("PointText").GetComponent<Text>().text =
                        winSort_Dic.ElementAt(i).Value.ToString();
                }
            }
            else
            {
                for (int i = 0; i < GlobalData.Instance.m_Rank_Dic.Count; i++)
                {
                    Transform row = Instantiate(rankMember, winRank_Scroll.content).transform;
                    if (winSort_Dic.ElementAt(i).Key == 0)
                    {
                        row.GetComponent<Text>().text = string.Format("{0}.{1}",
                     i + 1, GlobalData.Instance.playerName);
                    }
                    else
                    {
                        row.GetComponent<Text>().text = string.Format("{0}.{1}",
                     i + 1, GlobalData.Instance.m_Rank_Dic[winSort_Dic.ElementAt(i).Key].name_Win_CN);
                    }
                    row.Find("PointText").GetComponent<Text>().text =
                        winSort_Dic.ElementAt(i).Value.ToString();
                    row.localScale = Vector3.one;
                    row.localPosition = new Vector3(row.localPosition.x, row.localPosition.y, 0);
                    winList.Add(row);//对动态添加的项进行存储用于局后保存
                }
            }

            #endregion---上榜(Dy)---
        }
        // The record line shows the saved best streak.
        curData.text = string.Format("最高纪录：{0}", GlobalData.Instance.maxInarow);
    }

    //修改名字保存
    public void SaveRankName()
    {

        // An empty name changes nothing and returns early. Otherwise the name is saved and the
        // button is disabled until ResetEditRankName re-enables it.
        if (saveName.text.Length > 0)
        {
            GlobalData.Instance.playerName = saveName.text;
            GlobalData.Instance.SaveplayerInfo();
            changeNameBtn.GetComponent<Button>().enabled = false;
            changeNameBtn.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1);
        }
        else
        {
            return;
        }

        #region---替换框填充框名字---
        saveName.placeholder.GetComponent<Text>().text = GlobalData.Instance.playerName;
        #endregion---替换框填充框名字---

        #region---重置排行榜---
        //刷新排行榜显示
        //判断当前应该显示积分还是连胜。
        if (pointRank_Scroll.gameObject.activeInHierarchy)
        {
            // Redraws whichever tab is visible so the player's row shows the new name; the rows
            // are rewritten in place rather than recreated.
            ShowPointRank();
        }
        else if (winRank_Scroll.gameObject.activeInHierarchy)
        {
            ShowWinRank();
        }
        #endregion---重置排行榜---
    }

    //可修改名字
    public void ResetEditRankName()
    {
        // Re-enables and un-greys the name save button that SaveRankName disabled.
        changeNameBtn.GetComponent<Button>().enabled = true;
        changeNameBtn.GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }

    //排行榜关闭
    public void RankClose()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        // Only sets the state; Update fires Close and deactivates the rank object once its
        // background reaches zero scale.
        rankTween = RankTween.endRankTween;
    }


    //排行榜打开
    public void RankOpen()
    {
        // A null or empty name is replaced by a default and saved, so the ranking never shows a
        // blank player row.
        if (GlobalData.Instance.playerName == null || GlobalData.Instance.playerName == string.Empty)
        {
            GlobalData.Instance.playerName = "Unkown";
            GlobalData.Instance.SaveplayerInfo();
        }
        saveName.placeholder.GetComponent<Text>().text = GlobalData.Instance.playerName;
        rankTween = RankTween.startRankTween;
        // GetCurPoint must run before ShowPointRank because the points tab compares and shows
        // curPoint; the points tab is the one shown on open.
        GetCurPoint();
        ShowPointRank();
    }

    //获得当前积分
    private void GetCurPoint()
    {
        // Every tally is reset before counting, so repeated calls do not accumulate.
        curPoint = 0;
        unlockFoodCount = 0;
        level_Two_FoodCount = 0;
        level_Three_FoodCount = 0;
        unlockAvatarCount = 0;
        level_Three_AvatarCount = 0;
        level_Five_AvatarCount = 0;
        #region---食材本身积分字典---
        // Walks food keys 10000 to 10000+Count-1, so the food keys must be contiguous or the
        // lookup throws.
        for (int i = 10000; i < GlobalData.Instance.m_Food_Dic.Count + 10000; i++)
        {
            if (GlobalData.Instance.m_Food_Dic[i].unlock == true)
            {
                unlockFoodCount++;
            }

            if (GlobalData.Instance.m_Food_Dic[i].food_Level == 2)
            {
                level_Two_FoodCount++;
            }

            if (GlobalData.Instance.m_Food_Dic[i].food_Level == 3)
            {
                level_Three_FoodCount++;
            }
        }
        #endregion---食材本身积分字典---

        #region---人物本身积分字典---
        for (int i = 5000; i < GlobalData.Instance.m_AI_Dic.Count + 5000; i++)
        {
            if (GlobalData.Instance.m_AI_Dic[i].unlock == true)
            {
                unlockAvatarCount++;
            }

            // Avatars at level 3 or 4 fall into one bucket, and those at 5 or above into the
            // other, so no avatar counts in both.
            if (GlobalData.Instance.m_AI_Dic[i].avatar_Level == 3 ||
                GlobalData.Instance.m_AI_Dic[i].avatar_Level == 4)
            {
                level_Three_AvatarCount++;
            }

            if (GlobalData.Instance.m_AI_Dic[i].avatar_Level >= 5)
            {
                level_Five_AvatarCount++;
            }
        }
        #endregion---人物本身积分字典---
        // For example: integral 100, 4 unlocked foods, 2 at level 2, 1 at level 3, 3 unlocked
        // avatars, 1 at level 3 or 4 and 1 at 5 or above give 100+40+30+20+30+15+20 = 255.
        curPoint = GlobalData.Instance.Playerintegral +
            unlockFoodCount * 10 +
            level_Two_FoodCount * 15 +
            level_Three_FoodCount * 20 +
            unlockAvatarCount * 10 +
            level_Three_AvatarCount * 15 +
            level_Five_AvatarCount * 20;
    }

    //--------------------------------PS---------------------------------

    //About界面打开
    public void SettingsAbout()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        // Puts settingPanel directly beneath the Staff panel, then arms its open tween before
        // activating it.
        settingPanel.SetSiblingIndex(staff.GetSiblingIndex() - 1);
        settingTween = SettingTween.startStaffTween;
        staff.gameObject.SetActive(true);
    }

    //About界面关闭
    public void SettingsAboutClose()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        // Update fires Close and, at zero scale, deactivates Staff and drops settingPanel back to
        // first sibling.
        settingTween = SettingTween.endStaffTween;
    }

    //游戏指引打开
    public void SettingsHelp()
    {

        // The guide is moved to the top of its siblings before being shown, so it draws above the
        // other screens under the same parent.
        guide.SetAsLastSibling();
        guide.gameObject.SetActive(true);
    }

    //音乐开关设置
    public void MusicBtn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        // Toggles between 1 and 0, updates the icon, stops or restores the current constant music,
        // and saves the new flag.
        if (m_AudioMgr.m_Music == 1)
        {//关闭音乐

            music.GetComponent<Image>().sprite = musicOff;
            m_AudioMgr.m_Music = 0;
            //关闭当前播放音乐
            m_AudioMgr.StopConstCurrentMusic();
            GlobalData.Instance.SaveMusic(m_AudioMgr.m_Music);
        }
        else
        {//打开音乐
            music.GetComponent<Image>().sprite = musicOn;
            m_AudioMgr.m_Music = 1;
            //开启当前播放音乐
            m_AudioMgr.RevertConstCurrentMusic();

            GlobalData.Instance.SaveMusic(m_AudioMgr.m_Music);
        }

    }

    //音效开关设置
    public void SoundEffectsBtn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        // Only flips and saves the flag and the icon; no sound is stopped here.
        if (m_AudioMgr.m_Loud == 1)
        {//关闭音效

            se.GetComponent<Image>().sprite = seOff;
            m_AudioMgr.m_Loud = 0;
            GlobalData.Instance.SaveLoud(m_AudioMgr.m_Loud);
        }
        else
        {//打开音效
            se.GetComponent<Image>().sprite = seOn;
            m_AudioMgr.m_Loud = 1;

            GlobalData.Instance.SaveLoud(m_AudioMgr.m_Loud);
        }

    }

    //单人游戏结束界面
    #region---结算界面字典和数字图片交换功能（单人游戏）---

    //显示结算金币
    private void ShowGoldNumber(int goldNum)
    {

        // Picks how many digit images to show and centres them. Image0 holds the ones digit and
        // sits rightmost; for example, three digits place Image0, Image1 and Image2 at +30, 0 and
        // -30. Values of 10000 or more match no branch, so the previous layout stays.
        if (goldNum >= 0 && goldNum < 10)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(false);
            goldNumber2.gameObject.SetActive(false);
            goldNumber3.gameObject.SetActive(false);
            goldNumber0.localPosition = defaultPos;
        }
        else if (goldNum >= 10 && goldNum < 100)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(false);
            goldNumber3.gameObject.SetActive(false);
            goldNumber0.localPosition = defaultPos + new Vector3(15, 0, 0);
            goldNumber1.localPosition = defaultPos - new Vector3(15, 0, 0);

        }
        else if (goldNum >= 100 && goldNum < 1000)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(true);
            goldNumber3.gameObject.SetActive(false);
            goldNumber0.localPosition = defaultPos + new Vector3(30, 0, 0);
            goldNumber1.localPosition = defaultPos;
            goldNumber2.localPosition = defaultPos - new Vector3(30, 0, 0);
        }
        else if (goldNum >= 1000 && goldNum < 10000)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(true);
            goldNumber3.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos + new Vector3(45, 0, 0);
            goldNumber1.localPosition = defaultPos + new Vector3(15, 0, 0);
            goldNumber2.localPosition = defaultPos - new Vector3(15, 0, 0);
            goldNumber3.localPosition = defaultPos - new Vector3(45, 0, 0);

        }
        // Splits the value into decimal digits: 347 gives ones 7, tens (340/10)%10 = 4, hundreds
        // (300/100)%10 = 3 and thousands 0. Hidden images still receive a sprite.
        gold_Score1 = goldNum % 10;
        gold_Score10 = (goldNum - gold_Score1) / 10 % 10;
        gold_Score100 = (goldNum - gold_Score1 - gold_Score10 * 10) / 100 % 10;
        gold_Score1000 = (goldNum - gold_Score1 - gold_Score10 * 10 - gold_Score100 * 100) / 1000 % 10;

        goldNumber0.GetComponent<Image>().sprite = number_Spr[gold_Score1];
        goldNumber1.GetComponent<Image>().sprite = number_Spr[gold_Score10];
        goldNumber2.GetComponent<Image>().sprite = number_Spr[gold_Score100];
        goldNumber3.GetComponent<Image>().sprite = number_Spr[gold_Score1000];

    }
    //显示结算积分
    private void ShowPointNumber(int pointNum)
    {

        // Same layout and digit rules as ShowGoldNumber, applied to the point images.
        if (pointNum >= 0 && pointNum < 10)
        {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(false);
            pointNumber2.gameObject.SetActive(false);
            pointNumber3.gameObject.SetActive(false);
            pointNumber0.localPosition = defaultPos;
        }
        else if (pointNum >= 10 && pointNum < 100)
        {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(true);
            pointNumber2.gameObject.SetActive(false);
            pointNumber3.gameObject.SetActive(false);
            pointNumber0.localPosition = defaultPos + new Vector3(15, 0, 0);
            pointNumber1.localPosition = defaultPos - new Vector3(15, 0, 0);
        }
        else if (pointNum >= 100 && pointNum < 1000)
        {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(true);
            pointNumber2.gameObject.SetActive(true);
            pointNumber3.gameObject.SetActive(false);
            pointNumber0.localPosition = defaultPos + new Vector3(30, 0, 0);
            pointNumber1.localPosition = defaultPos;
            pointNumber2.localPosition = defaultPos - new Vector3(30, 0, 0);
        }
        else if (pointNum >= 1000 && pointNum < 10000)
        {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(true);
            pointNumber2.gameObject.SetActive(true);
            pointNumber3.gameObject.SetActive(true);
            pointNumber0.localPosition = defaultPos + new Vector3(45, 0, 0);
            pointNumber1.localPosition = defaultPos + new Vector3(15, 0, 0);
            pointNumber2.localPosition = defaultPos - new Vector3(15, 0, 0);
            pointNumber3.localPosition = defaultPos - new Vector3(45, 0, 0);
        }
        point_Score1 = pointNum % 10;
        point_Score10 = (pointNum - point_Score1) / 10 % 10;
        point_Score100 = (pointNum - point_Score1 - point_Score10 * 10) / 100 % 10;
        point_Score1000 = (pointNum - point_Score1 - point_Score10 * 10 - point_Score100 * 100) / 1000 % 10;

        pointNumber0.GetComponent<Image>().sprite = number_Spr[point_Score1];
        pointNumber1.GetComponent<Image>().sprite = number_Spr[point_Score10];
        pointNumber2.GetComponent<Image>().sprite = number_Spr[point_Score100];
        pointNumber3.GetComponent<Image>().sprite = number_Spr[point_Score1000];


    }
    //显示结算胜利场数
    private void ShowVictoryNumber(int victoryNum, Transform vicTrans0, Transform vicTrans1, List<Sprite> numSpr)
    {

        // Handles 0 to 99. For a single digit, only the first image is activated and centred; the
        // second image's active state is left as it was, and ResetNumImage is what hides it.
        if (victoryNum >= 0 && victoryNum < 10)
        {
            vicTrans0.gameObject.SetActive(true);

            vicTrans0.localPosition = victoryDefaultPos;
        }
        else if (victoryNum >= 10 && victoryNum < 100)
        {
            vicTrans0.gameObject.SetActive(true);
            vicTrans1.gameObject.SetActive(true);
            vicTrans0.localPosition = victoryDefaultPos + new Vector3(15, 0, 0);
            vicTrans1.localPosition = victoryDefaultPos - new Vector3(15, 0, 0);

        }
        // For 27, the ones digit is 7 and the tens digit is (20/10)%10 = 2; the passed sprite list
        // decides small or big digits.
        victory_Score1 = victoryNum % 10;
        victory_Score10 = (victoryNum - victory_Score1) / 10 % 10;

        vicTrans0.GetComponent<Image>().sprite = numSpr[victory_Score1];
        vicTrans1.GetComponent<Image>().sprite = numSpr[victory_Score10];
    }
    //重置结算面板图片
    public void ResetNumImage()
    {
        // Hides every result digit image so the next result starts blank. For the two-player
        // counts, only the second digit is hidden, because the first is shown for every value.
        goldNumber0.gameObject.SetActive(false);
        goldNumber1.gameObject.SetActive(false);
        goldNumber2.gameObject.SetActive(false);
        goldNumber3.gameObject.SetActive(false);
        pointNumber0.gameObject.SetActive(false);
        pointNumber1.gameObject.SetActive(false);
        pointNumber2.gameObject.SetActive(false);
        pointNumber3.gameObject.SetActive(false);
        victoryNumber0.gameObject.SetActive(false);
        victoryNumber1.gameObject.SetActive(false);
        redVicNum1.gameObject.SetActive(false);
        blueVicNum1.gameObject.SetActive(false);
    }

    #endregion---结算界面字典和数字图片交换功能（单人游戏）---

    //个人信息界面
    #region---个人信息界面图片数值遍历调用---
    private Transform parent_Unlock;
    private void UnlockTrans()
    {
        // Called every frame from Update: only the last child of UnlockTrans stays active. With
        // three children, indices 0 and 1 are hidden and 2 is shown; a single child is shown, and
        // no children means nothing happens.
        if (parent_Unlock.childCount > 1)
        {
            for (int i = 0; i < parent_Unlock.childCount; i++)
            {
                if (i == parent_Unlock.childCount - 1)
                {
                    parent_Unlock.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    parent_Unlock.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        else if (parent_Unlock.childCount == 1)
        {
            parent_Unlock.GetChild(0).gameObject.SetActive(true);
        }
    }
    #endregion---个人信息界面图片数值遍历调用---

    #region---滚动升级器（单人游戏）

    //得到人物升级经验
    private float GetCurAvatarLevelupExp(int curLevel)
    {
        // Requirement for leaving levels 1 to 8, read from the avatar currently in use rather than
        // from a passed id. Any other level, including the cap of 9, returns 0.
        float returnNum = 0;

        switch (curLevel)
        {
            case 1:
                returnNum = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_OneExp;
                break;
            case 2:
                returnNum = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_TwoExp;
                break;
            case 3:
                returnNum = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_ThreeExp;
                break;
            case 4:
                returnNum = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_FourExp;
                break;
            case 5:
                returnNum = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_FiveExp;
                break;
            case 6:
                returnNum = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_SixExp;
                break;
            case 7:
                returnNum = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_SevenExp;
                break;
            case 8:
                returnNum = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_EightExp;
                break;
            default:
                break;
        }

        return returnNum;
    }
    //得到食材升级经验
    private float GetCurFoodLevelupExp(int curLevel, int foodId)
    {
        // Requirement for the given food's current level: 0 uses level_OneExp, 1 uses level_TwoExp
        // and 2 uses level_ThreeExp; level 3 or above returns 0.
        float returnNum = 0;

        switch (curLevel)
        {
            case 0:
                returnNum = GlobalData.Instance.m_Food_Dic[foodId].level_OneExp;
                break;
            case 1:
                returnNum = GlobalData.Instance.m_Food_Dic[foodId].level_TwoExp;
                break;
            case 2:
                returnNum = GlobalData.Instance.m_Food_Dic[foodId].level_ThreeExp;
                break;
            default:
                break;
        }
        return returnNum;
    }

    #endregion---滚动升级器（单人游戏）

    //对字典进行降序操作
    private void DictonarySort(Dictionary<int, int> dic, Dictionary<int, int> targetDic)
    {
        // OrderByDescending keeps equal values in their original order, and the callers read
        // targetDic with ElementAt(i) as rank i+1, relying on it to enumerate in the order pairs
        // were added.
        var oderedDic = from objDic in dic
                        orderby objDic.Value descending//升序为：ascending
                        select objDic;

        foreach (KeyValuePair<int, int> pairDic in oderedDic)
        {
            // Add throws on a duplicate key, so targetDic must be empty on entry; both callers
            // clear it first.
            targetDic.Add(pairDic.Key, pairDic.Value);
        }
    }

    //--------------------------------InputName---------------------------------

    //保存玩家昵称
    public void PressInputNameConfirm()
    {
        // A non-empty entry becomes the player name; an empty one is replaced by a fixed default.
        // Either way the name is saved and the input panel closes.
        if (saveName_FirstLog.text.Length > 0)
        {
            GlobalData.Instance.playerName = saveName_FirstLog.text;
            GlobalData.Instance.SaveplayerInfo();
        }
        else//没有输入任何内容时使用默认昵称
        {
            GlobalData.Instance.playerName = "路人甲";
            GlobalData.Instance.SaveplayerInfo();
        }
        inputName.gameObject.SetActive(false);
    }
}
