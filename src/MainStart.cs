/*
 * Drives the start screen. Awake caches child UI nodes. Each frame, paired wave strips and
 * drifting bubbles scroll, and the player's gold and points are drawn as five-slot digit images.
 * The screen also opens the menu, theme, rival, chopsticks and ad panels. Opening buttons show a
 * panel at once, but return buttons only set tweenCtrl; Update then fires Close triggers every
 * frame until the panel's animated image reaches zero scale, hides it and redraws the counters.
 * Video ads go through AggregationVideoAd, and flags set by the requesting screen (this one, a
 * CollectionCtrl panel or UICtrl) tell the single listener registered in Start where to send
 * results.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AggregationAdsSDK;

/// <summary>
/// One instance is expected to sit under a parent that also holds the CanvasScaler, AudioMgr, the
/// "UI" node and the "Single" and "Game" nodes, because Awake, Single and DefenPlay look all of
/// these up through transform.parent.
/// </summary>
public class MainStart : MonoBehaviour
{
    /// <summary>
    /// State of the close animation that Update is running. Exactly one panel can be closing at a
    /// time, and every finished close, OnEnable and OnDisable return the state to idle.
    /// </summary>
    enum TweenCtrl
    {
        menuClose,
        themeClose,
        rivalClose,
        chopClose,
        adsClose,
        idle,
    }

    /// <summary>
    /// Width divided by height, taken once in Awake. Single and DefenPlay compare it again to the
    /// same threshold before switching scenes.
    /// </summary>
    private float screenScale;

    private Transform m_UI;

    /// <summary>
    /// Controller of the sibling "UI" node. The ad code reads and writes its isSingleAds,
    /// isAdsSuccess, adsCount and result text.
    /// </summary>
    private UICtrl m_UICtrl;
    private Transform settings;
    private Transform rank;
    private AudioMgr m_AudioMgr;
    /// <summary>
    /// One controller per collection panel. Update reads their two tween animators, and the ad code
    /// reads and writes their isCollAds flag and result view.
    /// </summary>
    private CollectionCtrl m_CollCtrl_Menu;
    private CollectionCtrl m_CollCtrl_Theme;
    private CollectionCtrl m_CollCtrl_Rival;
    private CollectionCtrl m_CollCtrl_Chop;

    #region BackgroundsInterface

    private Transform startInterface;
    private Transform background;
    private Transform titleCN;
    private Transform waveUpOne;
    private Transform waveUpOne1;
    private Transform waveUpTwo;
    private Transform waveUpTwo1;
    private Transform waveDownOne;
    private Transform waveDownOne1;
    private Transform waveDownTwo;
    private Transform waveDownTwo1;
    private Transform qiPao1;
    private Transform qiPao2;
    private Transform qiPao3;
    private Transform qiPao4;
    private Transform qiPao5;
    private Transform qiPao6;
    private Transform startCN;
    private Transform startEN;
    private Transform verTxt;
    private Transform buttons;
    private Transform viewAds;

    /// <summary>
    /// The animated ad popup. Its localScale reaching Vector3.zero is how Update knows the close
    /// animation has finished.
    /// </summary>
    private Transform adsAnima_Trans;
    private Transform viewAdsResult;
    private Text viewAdsResult_Txt;
    private Animator adsAnima;
    #endregion
    private Transform viewAdsMain;
    private Text viewAdsMain_Txt;
    /// <summary>
    /// Scroll speeds in local units per second. Set one of the waves and bubbles 1, 2 and 5 use
    /// speedOne; set two and bubbles 3, 4 and 6 use speedTwo.
    /// </summary>
    private float speedOne = 15f;
    private float speedTwo = 20f;
    /// <summary>
    /// Centre of the digit row. Digit images are placed at offsets from this point in steps of 30
    /// units.
    /// </summary>
    private Vector3 defaultPos = new Vector3(-50f, 0f, 0f);
    /// <summary>
    /// Assigned but not read anywhere in this class.
    /// </summary>
    private string zoneid = "video";

    private Transform menusCollection;

    private Transform themeCollection;

    private Transform rivalCollection;

    private Transform chopsticksCollection;
    #region DefaultW
    /// <summary>
    /// How far a wave tile may travel past its start before Update moves it back to the right.
    /// Awake derives it from the tile width and Screen.width.
    /// </summary>
    private float distanceOneX;
    private float distanceTwoX;

    /// <summary>
    /// Half sizes of the WaveDownOne and WaveDownTwo rects. The up waves reuse them, so each up set
    /// is assumed to share the size of the matching down set.
    /// </summary>
    private float waveDownOneWidthHalf;
    private float waveDownOneHeightHalf;

    private float waveDownTwoWidthHalf;
    private float waveDownTwoHeightHalf;

    /// <summary>
    /// Start positions computed in Awake. Each "1" tile starts exactly one tile width to the right
    /// of its partner.
    /// </summary>
    private Vector3 downOneDefaultPos;
    private Vector3 downOne1DefaultPos;

    private Vector3 downTwoDefaultPos;
    private Vector3 downTwo1DefaultPos;

    private Vector3 upOneDefaultPos;
    private Vector3 upOne1DefaultPos;

    private Vector3 upTwoDefaultPos;
    private Vector3 upTwo1DefaultPos;
    /// <summary>
    /// Current spawn point of each bubble. Update overwrites it at every respawn, so distances are
    /// measured from the last respawn, not from the scene layout.
    /// </summary>
    private Vector3 qiPao1DefaultPos;
    private Vector3 qiPao2DefaultPos;
    private Vector3 qiPao3DefaultPos;
    private Vector3 qiPao4DefaultPos;
    private Vector3 qiPao5DefaultPos;
    private Vector3 qiPao6DefaultPos;
    #endregion
    /// <summary>
    /// Digit sprites 0 to 9 in order, filled in Awake. A digit value is used directly as the index,
    /// so the list must hold ten sprites starting with 0.
    /// </summary>
    [HideInInspector]
    public List<Sprite> number_Spr;
    private TweenCtrl tweenCtrl;
    /// <summary>
    /// True while the PVP unlock popup is the one asking for an ad. ShowVideo reads it to pick the
    /// block id, and it is cleared when an ad is unavailable, fails or rewards.
    /// </summary>
    private bool isShowPVPAds;
    /// <summary>
    /// True while this screen's gold-for-video offer is waiting for an ad result, so the listener
    /// credits gold and updates this screen's result text rather than a panel's.
    /// </summary>
    private bool isMainAds;
    private CanvasScaler canvasScaler;
    /// <summary>
    /// Public mode flags written by SinglePlay, Single and DefenPlay. They are left for other
    /// components to read.
    /// </summary>
    [HideInInspector]
    public bool singlemodel;

    [HideInInspector]
    public bool doublemodel;

    #region 金币UI
    private Transform gold;
    private Transform goldNumber0;
    private Transform goldNumber1;
    private Transform goldNumber2;
    private Transform goldNumber3;
    private Transform goldNumber4;

    /// <summary>
    /// Decimal digits of the last gold value shown, ones place first. ShowGoldNumber recomputes
    /// them on each call.
    /// </summary>
    private int gold_Score1;
    private int gold_Score10;
    private int gold_Score100;
    private int gold_Score1000;
    private int gold_Score10000;
    #endregion
    #region 积分UI
    private Transform point;
    private Transform pointNumber0;
    private Transform pointNumber1;
    private Transform pointNumber2;
    private Transform pointNumber3;
    private Transform pointNumber4;

    private int point_Score1;
    private int point_Score10;
    private int point_Score100;
    private int point_Score1000;
    private int point_Score10000;
    #endregion
    /// <summary>
    /// Runs before the first OnEnable, so every reference used by OnEnable, Update and the button
    /// handlers is found here. Any missing child name makes a later call fail with a null
    /// reference.
    /// </summary>
    void Awake()
    {

        tweenCtrl = TweenCtrl.idle;

        // Screens narrower than the threshold are scaled by height, so tall phones fit vertically.
        // For example, 1080 by 2340 gives about 0.46 and switches matchWidthOrHeight to 1, while
        // 1080 by 1920 gives 0.5625 and keeps the scene setting.
        canvasScaler = transform.parent.GetComponent<CanvasScaler>();

        screenScale = (float)Screen.width / (float)Screen.height;
        if (screenScale < 0.5622189f)
        {
            canvasScaler.matchWidthOrHeight = 1f;
        }

        // AudioMgr and the UI root are siblings under the same parent, not children of this
        // object.
        m_AudioMgr = transform.parent.GetComponent<AudioMgr>();

        m_UI = transform.parent.Find("UI");
        m_UICtrl = m_UI.GetComponent<UICtrl>();
        settings = m_UI.Find("Settings");
        rank = m_UI.Find("Rank");
        #region StartInterface
        startInterface = transform.Find("StartInterface");

        background = startInterface.transform.Find("Background01");
        titleCN = background.Find("TitleCN");
        waveUpOne = titleCN.Find("WaveUpOne");
        waveUpOne1 = titleCN.Find("WaveUpOne1");
        waveUpTwo = titleCN.Find("WaveUpTwo");
        waveUpTwo1 = titleCN.Find("WaveUpTwo1");
        waveDownOne = titleCN.Find("WaveDownOne");
        waveDownOne1 = titleCN.Find("WaveDownOne1");
        waveDownTwo = titleCN.Find("WaveDownTwo");
        waveDownTwo1 = titleCN.Find("WaveDownTwo1");
        qiPao1 = titleCN.Find("qipao1");
        qiPao2 = titleCN.Find("qipao2");
        qiPao3 = titleCN.Find("qipao3");
        qiPao4 = titleCN.Find("qipao4");
        qiPao5 = titleCN.Find("qipao5");
        qiPao6 = titleCN.Find("qipao6");
        buttons = startInterface.transform.Find("Buttons");

        verTxt = startInterface.transform.Find("VerText");

        #region AdsViews
        // The ad popup has two text areas. The main background holds the offer text, and AdsResult
        // holds outcome messages that stay hidden until something is reported.
        viewAds = transform.Find("ViewAds");
        adsAnima_Trans = viewAds.Find("AdsAnima");
        viewAdsMain = adsAnima_Trans.Find("Background");
        viewAdsMain_Txt = viewAdsMain.Find("AdsResultText").GetComponent<Text>();
        viewAdsResult = adsAnima_Trans.Find("AdsResult");
        viewAdsResult_Txt = viewAdsResult.Find("AdsResultText").GetComponent<Text>();
        adsAnima = adsAnima_Trans.GetComponent<Animator>();

        #endregion
        #endregion
        #region Collections
        // The four panels are direct children. Each one's CollectionCtrl supplies the animators
        // that Update triggers on close.
        menusCollection = transform.Find("Menus");
        themeCollection = transform.Find("Theme");
        rivalCollection = transform.Find("Rival");
        chopsticksCollection = transform.Find("Chopsticks");

        m_CollCtrl_Menu = menusCollection.GetComponent<CollectionCtrl>();
        m_CollCtrl_Theme = themeCollection.GetComponent<CollectionCtrl>();
        m_CollCtrl_Rival = rivalCollection.GetComponent<CollectionCtrl>();
        m_CollCtrl_Chop = chopsticksCollection.GetComponent<CollectionCtrl>();
        #endregion

        #region 记录原始坐标
        // Lays out the wave tiles from their own size and Screen.width. The first tile's left edge
        // lines up with the left screen edge, and its bottom edge sits 667 units below centre.
        waveDownOneWidthHalf = waveDownOne.GetComponent<RectTransform>().rect.width * 0.5f;
        waveDownOneHeightHalf = waveDownOne.GetComponent<RectTransform>().rect.height * 0.5f;
        // Works out to the tile width minus its start x. With a 1000-wide tile on a 750-wide
        // screen: half width 500, start x 500 − 375 = 125, and distanceOneX = 1000 − 125 = 875.
        distanceOneX = (waveDownOneWidthHalf * 2f) - ((waveDownOneWidthHalf - Screen.width * 0.5f));

        downOneDefaultPos = new Vector3(waveDownOneWidthHalf - Screen.width * 0.5f, -(667f - waveDownOneHeightHalf), 0f);

        // Partner tile's x is the first tile's x plus a full width. In the example above that is
        // 1125, so the two tiles touch with no gap.
        downOne1DefaultPos = new Vector3(waveDownOneWidthHalf * 2f + (waveDownOneWidthHalf - Screen.width * 0.5f), -(667f - waveDownOneHeightHalf), 0f);

        // Set two is placed the same way from its own half width and half height.
        waveDownTwoWidthHalf = waveDownTwo.GetComponent<RectTransform>().rect.width * 0.5f;
        waveDownTwoHeightHalf = waveDownTwo.GetComponent<RectTransform>().rect.height * 0.5f;
        distanceTwoX = (waveDownTwoWidthHalf * 2f) - ((waveDownTwoWidthHalf - Screen.width * 0.5f));

        downTwoDefaultPos = new Vector3(waveDownTwoWidthHalf - Screen.width * 0.5f, -(667f - waveDownTwoHeightHalf), 0f);

        downTwo1DefaultPos = new Vector3(waveDownTwoWidthHalf * 2f + (waveDownTwoWidthHalf - Screen.width * 0.5f), -(667f - waveDownTwoHeightHalf), 0f);

        // The up waves mirror the down waves about the centre: same x values, with y at +(667 −
        // half height), so their top edge sits 667 units above centre.
        upOneDefaultPos = new Vector3(waveDownOneWidthHalf - Screen.width * 0.5f, 667f - waveDownOneHeightHalf, 0f);

        upOne1DefaultPos = new Vector3(waveDownOneWidthHalf * 2f + (waveDownOneWidthHalf - Screen.width * 0.5f), 667f - waveDownOneHeightHalf, 0f);


        upTwoDefaultPos = new Vector3(waveDownTwoWidthHalf - Screen.width * 0.5f, 667f - waveDownTwoHeightHalf, 0f);

        upTwo1DefaultPos = new Vector3(waveDownTwoWidthHalf * 2f + (waveDownTwoWidthHalf - Screen.width * 0.5f), 667f - waveDownTwoHeightHalf, 0f);

        // Applying the computed positions overrides whatever the scene stored for the wave tiles.
        waveDownOne.localPosition = downOneDefaultPos;
        waveDownOne1.localPosition = downOne1DefaultPos;
        waveDownTwo.localPosition = downTwoDefaultPos;
        waveDownTwo1.localPosition = downTwo1DefaultPos;
        waveUpOne.localPosition = upOneDefaultPos;
        waveUpOne1.localPosition = upOne1DefaultPos;
        waveUpTwo.localPosition = upTwoDefaultPos;
        waveUpTwo1.localPosition = upTwo1DefaultPos;

        // Unlike the waves, bubbles keep their scene positions as their first spawn points.
        qiPao1DefaultPos = qiPao1.localPosition;
        qiPao2DefaultPos = qiPao2.localPosition;
        qiPao3DefaultPos = qiPao3.localPosition;
        qiPao4DefaultPos = qiPao4.localPosition;
        qiPao5DefaultPos = qiPao5.localPosition;
        qiPao6DefaultPos = qiPao6.localPosition;
        #endregion
        #region 金币UI
        gold = transform.Find("Gold");
        goldNumber0 = gold.Find("Image0");
        goldNumber1 = gold.Find("Image1");
        goldNumber2 = gold.Find("Image2");
        goldNumber3 = gold.Find("Image3");
        goldNumber4 = gold.Find("Image4");
        #endregion

        #region 积分UI
        point = transform.Find("Point");
        pointNumber0 = point.Find("Image0");
        pointNumber1 = point.Find("Image1");
        pointNumber2 = point.Find("Image2");
        pointNumber3 = point.Find("Image3");
        pointNumber4 = point.Find("Image4");
        #endregion

        // Loads img_0 to img_9 from Resources in index order. A missing file adds null at that
        // index instead of shifting later digits.
        for (int i = 0; i < 10; i++)
        {
            number_Spr.Add(Resources.Load("Textures/UI/Number/img_" + i, typeof(Sprite)) as Sprite);
        }

        // Draws the counters once at load. OnEnable also calls GetPlayerInfo, so on first
        // activation this runs twice.
        GetPlayerInfo();
    }
    /// <summary>
    /// Each time the screen comes back (for example after Single or DefenPlay hid it), any pending
    /// close is dropped, the counters are redrawn and the wave tiles that OnDisable hid are shown
    /// again.
    /// </summary>
    private void OnEnable()
    {
        tweenCtrl = TweenCtrl.idle;

        GetPlayerInfo();

        waveDownOne.gameObject.SetActive(true);
        waveDownOne1.gameObject.SetActive(true);
        waveDownTwo.gameObject.SetActive(true);
        waveDownTwo1.gameObject.SetActive(true);
        waveUpOne.gameObject.SetActive(true);
        waveUpOne1.gameObject.SetActive(true);
        waveUpTwo.gameObject.SetActive(true);
        waveUpTwo1.gameObject.SetActive(true);
    }
    /// <summary>
    /// Hiding the wave tiles here pairs with OnEnable re-showing them. The tile positions are kept,
    /// so scrolling resumes where it stopped.
    /// </summary>
    private void OnDisable()
    {
        tweenCtrl = TweenCtrl.idle;
        waveDownOne.gameObject.SetActive(false);
        waveDownOne1.gameObject.SetActive(false);
        waveDownTwo.gameObject.SetActive(false);
        waveDownTwo1.gameObject.SetActive(false);
        waveUpOne.gameObject.SetActive(false);
        waveUpOne1.gameObject.SetActive(false);
        waveUpTwo.gameObject.SetActive(false);
        waveUpTwo1.gameObject.SetActive(false);
    }
    /// <summary>
    /// Runs once after the first OnEnable. The SDK must be initialised before the listener is
    /// attached, and both must be in place before any button calls PlayMobgiAds.
    /// </summary>
    private void Start()
    {
        InitAds();
        SetMobgiAdsListener();
    }
    /// <summary>
    /// Every frame this scrolls the waves and bubbles, then, while any panel or the ad popup is
    /// open, advances the close state machine.
    /// </summary>
    void Update()
    {
        // Translate moves along each tile's own axes, so direction on screen depends on its
        // rotation. Time.deltaTime keeps the speed at speedOne units per second whatever the frame
        // rate.
        waveDownOne.Translate(Vector3.right * Time.deltaTime * speedOne);
        waveDownOne1.Translate(Vector3.right * Time.deltaTime * speedOne);
        // Once a tile is a full width past its start, it jumps one tile width to the right of the
        // other tile. The overshoot is added back so spacing stays exact. Example with
        // distanceOneX 875 and start 125: at x = −876 the overshoot is −1, so the new x is 1000 +
        // 125 − 1 = 1124, exactly one width right of the partner at 124.
        if (waveDownOne.localPosition.x <= -distanceOneX)
        {
            waveDownOne.localPosition = new Vector3(waveDownOneWidthHalf * 2f + (waveDownOneWidthHalf - Screen.width * 0.5f) + (waveDownOne.localPosition.x + distanceOneX), -(667f - waveDownOneHeightHalf), 0f);
        }
        if (waveDownOne1.localPosition.x <= -distanceOneX)
        {
            waveDownOne1.localPosition = new Vector3(waveDownOneWidthHalf * 2f + (waveDownOneWidthHalf - Screen.width * 0.5f) + (waveDownOne1.localPosition.x + distanceOneX), -(667f - waveDownOneHeightHalf), 0f);
        }


        waveDownTwo.Translate(Vector3.right * Time.deltaTime * speedTwo);
        waveDownTwo1.Translate(Vector3.right * Time.deltaTime * speedTwo);
        // Set two wraps at its own distance, distanceTwoX, the one its reset adds back.
        if (waveDownTwo.localPosition.x <= -distanceTwoX)
        {
            waveDownTwo.localPosition = new Vector3(waveDownTwoWidthHalf * 2f + (waveDownTwoWidthHalf - Screen.width * 0.5f) + (waveDownTwo.localPosition.x + distanceTwoX), -(667f - waveDownTwoHeightHalf), 0f);
        }
        if (waveDownTwo1.localPosition.x <= -distanceTwoX)
        {
            waveDownTwo1.localPosition = new Vector3(waveDownTwoWidthHalf * 2f + (waveDownTwoWidthHalf - Screen.width * 0.5f) + (waveDownTwo1.localPosition.x + distanceTwoX), -(667f - waveDownTwoHeightHalf), 0f);
        }

        // The up set uses the same wrap rule as the down set, with the matching distance and the
        // mirrored y.
        waveUpOne.Translate(Vector3.left * Time.deltaTime * speedOne);
        waveUpOne1.Translate(Vector3.left * Time.deltaTime * speedOne);
        if (waveUpOne.localPosition.x <= -distanceOneX)
        {
            waveUpOne.localPosition = new Vector3(waveDownOneWidthHalf * 2f + (waveDownOneWidthHalf - Screen.width * 0.5f) + (waveUpOne.localPosition.x + distanceOneX), 667f - waveDownOneHeightHalf, 0f);
        }
        if (waveUpOne1.localPosition.x <= -distanceOneX)
        {
            waveUpOne1.localPosition = new Vector3(waveDownOneWidthHalf * 2f + (waveDownOneWidthHalf - Screen.width * 0.5f) + (waveUpOne1.localPosition.x + distanceOneX), 667f - waveDownOneHeightHalf, 0f);
        }

        waveUpTwo.Translate(Vector3.left * Time.deltaTime * speedTwo);
        waveUpTwo1.Translate(Vector3.left * Time.deltaTime * speedTwo);
        if (waveUpTwo.localPosition.x <= -distanceTwoX)
        {
            waveUpTwo.localPosition = new Vector3(waveDownTwoWidthHalf * 2f + (waveDownTwoWidthHalf - Screen.width * 0.5f) + (waveUpTwo.localPosition.x + distanceTwoX), 667f - waveDownTwoHeightHalf, 0f);
        }
        if (waveUpTwo1.localPosition.x <= -distanceTwoX)
        {
            waveUpTwo1.localPosition = new Vector3(waveDownTwoWidthHalf * 2f + (waveDownTwoWidthHalf - Screen.width * 0.5f) + (waveUpTwo1.localPosition.x + distanceTwoX), 667f - waveDownTwoHeightHalf, 0f);
        }

        // Each bubble travels until it is a set multiple of Screen.width from its last spawn (2.5,
        // 1.5, 1.5, 3, 2.3 and 2 for bubbles 1 to 6). It then respawns at the spawn x with a
        // random y within half the screen height of centre. With a 1080 screen, bubble 1 resets
        // after 2700 units.
        qiPao1.Translate(Vector3.left * Time.deltaTime * speedOne);
        if (Vector3.Distance(qiPao1DefaultPos, qiPao1.localPosition) >= Screen.width * 2.5f)
        {
            qiPao1.localPosition = new Vector3(qiPao1DefaultPos.x, Random.Range(-Screen.height * 0.5f, Screen.height * 0.5f), qiPao1DefaultPos.z);
            // Recording the respawn point is what restarts the distance check. Without it the
            // bubble would reset again on the very next frame.
            qiPao1DefaultPos = qiPao1.localPosition;
        }
        qiPao2.Translate(Vector3.left * Time.deltaTime * speedOne);
        if (Vector3.Distance(qiPao2DefaultPos, qiPao2.localPosition) >= Screen.width * 1.5f)
        {
            qiPao2.localPosition = new Vector3(qiPao2DefaultPos.x, Random.Range(-Screen.height * 0.5f, Screen.height * 0.5f), qiPao2DefaultPos.z);
            qiPao2DefaultPos = qiPao2.localPosition;
        }
        qiPao3.Translate(Vector3.left * Time.deltaTime * speedTwo);
        if (Vector3.Distance(qiPao3DefaultPos, qiPao3.localPosition) >= Screen.width * 1.5f)
        {
            qiPao3.localPosition = new Vector3(qiPao3DefaultPos.x, Random.Range(-Screen.height * 0.5f, Screen.height * 0.5f), qiPao3DefaultPos.z);
            qiPao3DefaultPos = qiPao3.localPosition;
        }
        qiPao4.Translate(Vector3.left * Time.deltaTime * speedTwo);
        if (Vector3.Distance(qiPao4DefaultPos, qiPao4.localPosition) >= Screen.width * 3f)
        {
            qiPao4.localPosition = new Vector3(qiPao4DefaultPos.x, Random.Range(-Screen.height * 0.5f, Screen.height * 0.5f), qiPao4DefaultPos.z);
            qiPao4DefaultPos = qiPao4.localPosition;
        }
        qiPao5.Translate(Vector3.left * Time.deltaTime * speedOne);
        if (Vector3.Distance(qiPao5DefaultPos, qiPao5.localPosition) >= Screen.width * 2.3f)
        {
            qiPao5.localPosition = new Vector3(qiPao5DefaultPos.x, Random.Range(-Screen.height * 0.5f, Screen.height * 0.5f), qiPao5DefaultPos.z);
            qiPao5DefaultPos = qiPao5.localPosition;
        }
        qiPao6.Translate(Vector3.left * Time.deltaTime * speedTwo);
        if (Vector3.Distance(qiPao6DefaultPos, qiPao6.localPosition) >= Screen.width * 2f)
        {
            qiPao6.localPosition = new Vector3(qiPao6DefaultPos.x, Random.Range(-Screen.height * 0.5f, Screen.height * 0.5f), qiPao6DefaultPos.z);
            qiPao6DefaultPos = qiPao6.localPosition;
        }

        #region 二级UI动画处理
        // The state machine only advances while a panel or the popup is active. If a close is
        // requested while none is open, the state simply waits until OnEnable, OnDisable or a
        // later close resets it.
        if (menusCollection.gameObject.activeSelf || rivalCollection.gameObject.activeSelf || themeCollection.gameObject.activeSelf || chopsticksCollection.gameObject.activeSelf || viewAds.gameObject.activeSelf)
        {
            switch (tweenCtrl)
            {
                // The Close triggers are set again every frame until the animated image shrinks to
                // exactly zero. Only then is the panel hidden, the start buttons and version text
                // shown again, and the state returned to idle.
                case TweenCtrl.menuClose:
                    m_CollCtrl_Menu.tweenWindow_MenuBack.SetTrigger("Close");
                    m_CollCtrl_Menu.tweenWindow_Scroll.SetTrigger("Close");

                    if (menusCollection.Find("MenuImage").transform.localScale == Vector3.zero)
                    {
                        menusCollection.gameObject.SetActive(false);

                        buttons.gameObject.SetActive(true);
                        verTxt.gameObject.SetActive(true);
                        // Hides all digit images before redrawing. ShowGoldNumber and
                        // ShowPointNumber only switch digits on, so a value with fewer digits
                        // would otherwise leave stale leading images visible.
                        ResetNumImage();
                        GetPlayerInfo();
                        tweenCtrl = TweenCtrl.idle;
                    }
                    break;

                case TweenCtrl.themeClose:
                    m_CollCtrl_Theme.tweenWindow_MenuBack.SetTrigger("Close");
                    m_CollCtrl_Theme.tweenWindow_Scroll.SetTrigger("Close");

                    if (themeCollection.Find("MenuImage").transform.localScale == Vector3.zero)
                    {
                        themeCollection.gameObject.SetActive(false);

                        buttons.gameObject.SetActive(true);
                        verTxt.gameObject.SetActive(true);
                        ResetNumImage();
                        GetPlayerInfo();
                        tweenCtrl = TweenCtrl.idle;
                    }
                    break;

                case TweenCtrl.rivalClose:
                    m_CollCtrl_Rival.tweenWindow_MenuBack.SetTrigger("Close");
                    m_CollCtrl_Rival.tweenWindow_Scroll.SetTrigger("Close");

                    if (rivalCollection.Find("MenuImage").transform.localScale == Vector3.zero)
                    {
                        rivalCollection.gameObject.SetActive(false);

                        buttons.gameObject.SetActive(true);
                        verTxt.gameObject.SetActive(true);
                        ResetNumImage();
                        GetPlayerInfo();
                        tweenCtrl = TweenCtrl.idle;
                    }
                    break;

                case TweenCtrl.chopClose:
                    m_CollCtrl_Chop.tweenWindow_MenuBack.SetTrigger("Close");
                    m_CollCtrl_Chop.tweenWindow_Scroll.SetTrigger("Close");

                    if (chopsticksCollection.Find("MenuImage").transform.localScale == Vector3.zero)
                    {
                        chopsticksCollection.gameObject.SetActive(false);

                        buttons.gameObject.SetActive(true);
                        verTxt.gameObject.SetActive(true);
                        ResetNumImage();
                        GetPlayerInfo();
                        tweenCtrl = TweenCtrl.idle;
                    }
                    break;

                // The ad popup closes the same way, but it also hides the result view so the next
                // open starts with only the offer text showing.
                case TweenCtrl.adsClose:
                    adsAnima.SetTrigger("Close");

                    if (adsAnima_Trans.localScale == Vector3.zero)
                    {
                        viewAds.gameObject.SetActive(false);
                        if (viewAdsResult.gameObject.activeSelf)
                        {
                            viewAdsResult.gameObject.SetActive(false);
                        }
                        tweenCtrl = TweenCtrl.idle;
                    }
                    break;

                case TweenCtrl.idle:
                    break;
            }
        }
        #endregion
    }
    /// <summary>
    /// 根据数值初始化
    /// </summary>
    private void GetPlayerInfo()
    {

        // Values from 0 to 99999 are shown as they are. Any value outside that range, negative or
        // larger, shows 99999, which is the most five digit images can hold.
        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
        {
            ShowGoldNumber(GlobalData.Instance.PlayerGold);
        }
        else
        {
            ShowGoldNumber(99999);
        }

        if (GlobalData.Instance.Playerintegral >= 0 && GlobalData.Instance.Playerintegral <= 99999)
        {
            ShowPointNumber(GlobalData.Instance.Playerintegral);
        }
        else
        {
            ShowPointNumber(99999);
        }
    }
    /// <summary>
    /// Opening a panel hides the start buttons and version text. The matching return handler
    /// restores them only after the close animation finishes in Update.
    /// </summary>
    public void PressMenus()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        buttons.gameObject.SetActive(false);
        verTxt.gameObject.SetActive(false);
        menusCollection.gameObject.SetActive(true);
        // Moves the panel just ahead of Gold among its siblings, so Gold and the later counters
        // are drawn over it.
        menusCollection.transform.SetSiblingIndex(gold.GetSiblingIndex() - 1);
    }
    public void PressMenusReturn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        // Only requests the close. Update does the animating, hiding and counter refresh on the
        // following frames.
        tweenCtrl = TweenCtrl.menuClose;
    }
    public void PressTheme()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        buttons.gameObject.SetActive(false);
        verTxt.gameObject.SetActive(false);
        themeCollection.gameObject.SetActive(true);
        themeCollection.transform.SetSiblingIndex(gold.GetSiblingIndex() - 1);

    }
    public void PressThemeReturn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        tweenCtrl = TweenCtrl.themeClose;
    }
    public void PressRival()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        buttons.gameObject.SetActive(false);
        verTxt.gameObject.SetActive(false);
        rivalCollection.gameObject.SetActive(true);
        rivalCollection.transform.SetSiblingIndex(gold.GetSiblingIndex() - 1);
    }
    public void PressRivalReturn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        tweenCtrl = TweenCtrl.rivalClose;
    }
    public void PressChopsticks()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        buttons.gameObject.SetActive(false);
        verTxt.gameObject.SetActive(false);
        chopsticksCollection.gameObject.SetActive(true);
        chopsticksCollection.transform.SetSiblingIndex(gold.GetSiblingIndex() - 1);
    }
    public void PressChopsticksReturn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        tweenCtrl = TweenCtrl.chopClose;
    }
    /// <summary>
    /// Settings and Rank are children of the UI root, so the root is activated first and UICtrl
    /// then runs its own opening.
    /// </summary>
    public void PressSettings()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_UI.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        m_UICtrl.StartSettingTween();
    }
    public void PressRank()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_UI.gameObject.SetActive(true);
        rank.gameObject.SetActive(true);
        m_UICtrl.RankOpen();
    }
    /// <summary>
    /// PVP解锁
    /// </summary>
    private void ShowPVPUnlockAds()
    {
        // Marks the popup as a PVP unlock, so ShowVideo asks for block 2 and the listener unlocks
        // PVP on reward.
        isShowPVPAds = true;
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        viewAds.gameObject.SetActive(true);
        viewAdsMain_Txt.text = "观看一段视频解锁同屏对战";
        viewAdsResult.gameObject.SetActive(false);
        adsAnima.SetTrigger("Open");
        viewAds.transform.SetSiblingIndex(gold.GetSiblingIndex() - 1);
    }
    /// <summary>
    /// Reuses the same popup for the gold offer. Clearing isShowPVPAds sends ShowVideo down the
    /// daily gold branch instead.
    /// </summary>
    public void PressStartViewAds()
    {
        isShowPVPAds = false;
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        viewAds.gameObject.SetActive(true);
        viewAdsMain_Txt.text = "观看一段视频即可获得金币";
        viewAdsResult.gameObject.SetActive(false);
        adsAnima.SetTrigger("Open");
        viewAds.transform.SetSiblingIndex(gold.GetSiblingIndex() - 1);
    }
    /// <summary>
    /// The two return handlers behave the same: both start the popup close through the adsClose
    /// state.
    /// </summary>
    public void PressStartViewAdsReturn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        tweenCtrl = TweenCtrl.adsClose;
    }

    public void PrtessAdsResultReturn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        tweenCtrl = TweenCtrl.adsClose;
    }
    /// <summary>
    /// Called by the popup's play button. It picks the block from the flag set when the popup was
    /// opened.
    /// </summary>
    public void ShowVideo()
    {
        if (isShowPVPAds)
        {
            PlayMobgiAds("YOUR_BLOCK_ID_2");
        }
        else
        {
            // isDailyAds is read as the daily limit flag. When it is set, no ad is requested and
            // the limit message is shown in the result view instead.
            if (!GlobalData.Instance.isDailyAds)
            {
                // Set before the request, so PlayMobgiAds and the listener know this screen is
                // waiting for the block 1 result.
                isMainAds = true;
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
                PlayMobgiAds("YOUR_BLOCK_ID_1");
            }
            else
            {
                viewAdsResult_Txt.text = "今日广告获取金币已达上限\n请明日再尝试!";
                viewAdsResult.gameObject.SetActive(true);
            }
        }
    }
    //单人模式
    public void SinglePlay()
    {
        // Single does not touch singlemodel, so only this entry point raises it.
        singlemodel = true;
        Single();
    }
    /// <summary>
    /// Clears doublemodel, stops the current music and switches from this screen to the "Single"
    /// sibling.
    /// </summary>
    public void Single()
    {
        //防止手机屏幕大窗口调试会出现小窗口
        if (screenScale < 0.5622189f)
        {
            canvasScaler.matchWidthOrHeight = 1f;
        }

        m_AudioMgr.StopConstCurrentMusic();
        //点击单人游戏
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // Deactivating this object calls OnDisable right away (tweenCtrl back to idle, waves
        // hidden), but the rest of this method still runs.
        this.gameObject.SetActive(false);

        Transform tfSingle = base.transform.parent.Find("Single");
        tfSingle.gameObject.SetActive(true);
        // Resizes the game background image to its sprite's pixel size.
        tfSingle.Find("Background").GetComponent<Image>().SetNativeSize();
        doublemodel = false;
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Switches to the "Game" sibling only when PVP is unlocked. Otherwise it opens the unlock
    /// popup, whose rewarded ad sets isPVPUnlock.
    /// </summary>
    public void DefenPlay()//双人同屏
    {
        //判断玩家解锁了双人游戏模式
        if (GlobalData.Instance.isPVPUnlock)
        {
            //防止手机屏幕大窗口调试会出现小窗口
            if (screenScale < 0.5622189f)
            {
                canvasScaler.matchWidthOrHeight = 1f;
            }

            m_AudioMgr.StopConstCurrentMusic();
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
            this.gameObject.SetActive(false);

            Transform tfgame = base.transform.parent.Find("Game");
            tfgame.gameObject.SetActive(true);
            tfgame.Find("Background").GetComponent<Image>().SetNativeSize();
            singlemodel = false;
            doublemodel = true;
        }
        else
        {
            //未解锁弹出解锁广告
            ShowPVPUnlockAds();
        }
    }
    #region 金币积分UI
    /// <summary>
    /// 显示金币数值
    /// </summary>
    /// <param name="goldNum"></param>
    public void ShowGoldNumber(int goldNum)
    {
        // Only the bands from 0 to 99999 are handled. Each band switches on as many images as the
        // value has digits and spaces them 30 units apart around defaultPos. Image0, the ones
        // digit, goes rightmost. For 3725: Image0 at +45, Image1 at +15, Image2 at −15 and Image3
        // at −45 from defaultPos.
        if (goldNum >= 0 && goldNum < 10)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos;
        }
        else if (goldNum >= 10 && goldNum < 100)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos + new Vector3(15f, 0f, 0f);
            goldNumber1.localPosition = defaultPos - new Vector3(15f, 0f, 0f);
        }
        else if (goldNum >= 100 && goldNum < 1000)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos + new Vector3(30f, 0f, 0f);
            goldNumber1.localPosition = defaultPos;
            goldNumber2.localPosition = defaultPos - new Vector3(30f, 0f, 0f);
        }
        else if (goldNum >= 1000 && goldNum < 10000)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(true);
            goldNumber3.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos + new Vector3(45f, 0f, 0f);
            goldNumber1.localPosition = defaultPos + new Vector3(15f, 0f, 0f);
            goldNumber2.localPosition = defaultPos - new Vector3(15f, 0f, 0f);
            goldNumber3.localPosition = defaultPos - new Vector3(45f, 0f, 0f);
        }
        else if (goldNum >= 10000 && goldNum < 100000)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(true);
            goldNumber3.gameObject.SetActive(true);
            goldNumber4.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos + new Vector3(60f, 0f, 0f);
            goldNumber1.localPosition = defaultPos + new Vector3(30f, 0f, 0f);
            goldNumber2.localPosition = defaultPos;
            goldNumber3.localPosition = defaultPos - new Vector3(30f, 0f, 0f);
            goldNumber4.localPosition = defaultPos - new Vector3(60f, 0f, 0f);
        }


        // Splits the value into decimal digits. For 3725: ones 5; tens (3720 / 10) % 10 = 2;
        // hundreds (3700 / 100) % 10 = 7; thousands (3000 / 1000) % 10 = 3; ten-thousands 0.
        gold_Score1 = goldNum % 10;
        gold_Score10 = (goldNum - gold_Score1) / 10 % 10;
        gold_Score100 = (goldNum - gold_Score1 - gold_Score10 * 10) / 100 % 10;

        gold_Score1000 = (goldNum - gold_Score1 - gold_Score10 * 10 - gold_Score100 * 100) / 1000 % 10;
        gold_Score10000 = (goldNum - gold_Score1 - gold_Score10 * 10 - gold_Score100 * 100 - gold_Score1000 * 1000) / 10000 % 10;

        // All five images get a sprite, including leading zeros for short values. Those images
        // stay hidden only if they were inactive before.
        goldNumber0.GetComponent<Image>().sprite = number_Spr[gold_Score1];
        goldNumber1.GetComponent<Image>().sprite = number_Spr[gold_Score10];
        goldNumber2.GetComponent<Image>().sprite = number_Spr[gold_Score100];
        goldNumber3.GetComponent<Image>().sprite = number_Spr[gold_Score1000];
        goldNumber4.GetComponent<Image>().sprite = number_Spr[gold_Score10000];

    }
    /// <summary>
    /// 显示积分数值
    /// </summary>
    /// <param name="pointNum"></param>
    public void ShowPointNumber(int pointNum)
    {
        // Same banding and layout as ShowGoldNumber, applied to the point images.
        if (pointNum >= 0 && pointNum < 10)
        {
            pointNumber0.gameObject.SetActive(true);
            pointNumber0.localPosition = defaultPos;
        }
        else if (pointNum >= 10 && pointNum < 100)
        {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(true);
            pointNumber0.localPosition = defaultPos + new Vector3(15f, 0f, 0f);
            pointNumber1.localPosition = defaultPos - new Vector3(15f, 0f, 0f);
        }
        else if (pointNum >= 100 && pointNum < 1000)
        {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(true);
            pointNumber2.gameObject.SetActive(true);
            pointNumber0.localPosition = defaultPos + new Vector3(30f, 0f, 0f);
            pointNumber1.localPosition = defaultPos;
            pointNumber2.localPosition = defaultPos - new Vector3(30f, 0f, 0f);

        }
        else if (pointNum >= 1000 && pointNum < 10000)
        {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(true);
            pointNumber2.gameObject.SetActive(true);
            pointNumber3.gameObject.SetActive(true);
            pointNumber0.localPosition = defaultPos + new Vector3(45f, 0f, 0f);
            pointNumber1.localPosition = defaultPos + new Vector3(15f, 0f, 0f);
            pointNumber2.localPosition = defaultPos - new Vector3(15f, 0f, 0f);
            pointNumber3.localPosition = defaultPos - new Vector3(45f, 0f, 0f);
        }
        else if (pointNum >= 10000 && pointNum < 100000)
        {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(true);
            pointNumber2.gameObject.SetActive(true);
            pointNumber3.gameObject.SetActive(true);
            pointNumber4.gameObject.SetActive(true);
            pointNumber0.localPosition = defaultPos + new Vector3(60f, 0f, 0f);
            pointNumber1.localPosition = defaultPos + new Vector3(30f, 0f, 0f);
            pointNumber2.localPosition = defaultPos;
            pointNumber3.localPosition = defaultPos - new Vector3(30f, 0f, 0f);
            pointNumber4.localPosition = defaultPos - new Vector3(60f, 0f, 0f);
        }

        // Same digit split as for gold. For 42: ones 2, tens 4, and the other three are 0.
        point_Score1 = pointNum % 10;
        point_Score10 = (pointNum - point_Score1) / 10 % 10;
        point_Score100 = (pointNum - point_Score1 - point_Score10 * 10) / 100 % 10;

        point_Score1000 = (pointNum - point_Score1 - point_Score10 * 10 - point_Score100 * 100) / 1000 % 10;
        point_Score10000 = (pointNum - point_Score1 - point_Score10 * 10 - point_Score100 * 100 - point_Score1000 * 1000) / 10000 % 10;

        pointNumber0.GetComponent<Image>().sprite = number_Spr[point_Score1];
        pointNumber1.GetComponent<Image>().sprite = number_Spr[point_Score10];
        pointNumber2.GetComponent<Image>().sprite = number_Spr[point_Score100];
        pointNumber3.GetComponent<Image>().sprite = number_Spr[point_Score1000];
        pointNumber4.GetComponent<Image>().sprite = number_Spr[point_Score10000];

    }
    /// <summary>
    /// 隐藏图片
    /// </summary>
    public void ResetNumImage()
    {
        // Hides all ten digit images. Callers then use ShowGoldNumber and ShowPointNumber to
        // switch the needed ones back on.
        goldNumber0.gameObject.SetActive(false);
        goldNumber1.gameObject.SetActive(false);
        goldNumber2.gameObject.SetActive(false);
        goldNumber3.gameObject.SetActive(false);
        goldNumber4.gameObject.SetActive(false);

        pointNumber0.gameObject.SetActive(false);
        pointNumber1.gameObject.SetActive(false);
        pointNumber2.gameObject.SetActive(false);
        pointNumber3.gameObject.SetActive(false);
        pointNumber4.gameObject.SetActive(false);
    }
    #endregion
    #region 广告
    //初始化
    private void InitAds()
    {
        // Registers the app key and all six block ids used by PlayMobgiAds and the listener. A
        // block id not listed here is not passed to the SDK.
        AggregationVideoAd.InitSDK("YOUR_APP_KEY", new string[] { "YOUR_BLOCK_ID_1",
                                                                                "YOUR_BLOCK_ID_2",
                                                                                "YOUR_BLOCK_ID_3",
                                                                                "YOUR_BLOCK_ID_4",
                                                                                "YOUR_BLOCK_ID_5",
                                                                                "YOUR_BLOCK_ID_6",
        });
    }
    /// <summary>
    /// Shows the ad when the SDK reports it ready. Every screen that requests an ad goes through
    /// this method, whichever block it uses.
    /// </summary>
    public void PlayMobgiAds(string blockid)
    {
        if (AggregationVideoAd.IsAvailable(blockid))
        {
            AggregationVideoAd.Show(blockid);
        }
        else
        {
            // With no ad ready, every flag that is set gets the same message in its own result
            // view and is then cleared. The flags are checked independently, so more than one
            // waiting screen can be told at once.
            if (isMainAds)
            {
                isMainAds = false;
                    viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
                    viewAdsResult.gameObject.SetActive(true);
            }
            if (isShowPVPAds)
            {
                isShowPVPAds = false;
                viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
                viewAdsResult.gameObject.SetActive(true);
            }
            if (m_CollCtrl_Menu.isCollAds)
            {
                m_CollCtrl_Menu.isCollAds = false;
                m_CollCtrl_Menu.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
                m_CollCtrl_Menu.viewAdsResult.gameObject.SetActive(true);
            }
            if (m_CollCtrl_Theme.isCollAds)
            {
                m_CollCtrl_Theme.isCollAds = false;
                m_CollCtrl_Theme.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
                m_CollCtrl_Theme.viewAdsResult.gameObject.SetActive(true);
            }
            if (m_CollCtrl_Chop.isCollAds)
            {
                m_CollCtrl_Chop.isCollAds = false;
                m_CollCtrl_Chop.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
                m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
            }
            if (m_CollCtrl_Rival.isCollAds)
            {
                m_CollCtrl_Rival.isCollAds = false;
                m_CollCtrl_Rival.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
                m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
            }
            // UICtrl's flag also clears isAdsSuccess, so its screen does not treat the missing ad
            // as a success.
            if (m_UICtrl.isSingleAds)
            {
                m_UICtrl.isSingleAds = false;
                m_UICtrl.isAdsSuccess = false;
                m_UICtrl.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
                m_UICtrl.viewAdsResult.gameObject.SetActive(true);
            }

        }
    }

    /// <summary>
    /// 调用SDK监听
    /// </summary>
    private void SetMobgiAdsListener()
    {
        // The single SDK callback for all blocks. It branches first on the message string (reward
        // granted, reward refused, play error), then on the block id. Within block 1 it routes by
        // whichever flags are set.
        AggregationVideoAd.SetVideoAdListener(delegate (string msg, string blockid)
        {
            if (msg == "AggregationVideoAdCanSendReward")
            {
                //奖励发送(随机视频)
                if (blockid == "YOUR_BLOCK_ID_2")
                {
                    // Unlocks PVP and saves at once, so the unlock persists and the next DefenPlay
                    // goes straight into the game.
                    isShowPVPAds = false;
                    viewAdsResult_Txt.text = "成功解锁同屏对战";
                    viewAdsResult.gameObject.SetActive(true);
                    GlobalData.Instance.isPVPUnlock = true;
                    GlobalData.Instance.SaveplayerInfo();
                }
                //刷新加金币(随机视频)
                if (blockid == "YOUR_BLOCK_ID_1")
                {
                    // The result text reads the dailyAdsCount left after DailyAds() has run and
                    // shows 2 minus it as the remaining uses. Gold is then increased by AD_gold,
                    // saved, and the counter redrawn with the same 0 to 99999 clamp as
                    // GetPlayerInfo.
                    if (isMainAds)
                    {
                        isMainAds = false;
                        GlobalData.Instance.DailyAds();
                        // Formats the configured AD_gold amount and the remaining count into the
                        // result message. If dailyAdsCount is 1 here, the text reports 1 use left.
                        viewAdsResult_Txt.text = string.Format("获得{0}金币\n剩余获取次数:{1}次", GlobalData.Instance.m_SettingInfo.AD_gold.ToString(), (2 - GlobalData.Instance.dailyAdsCount).ToString());
                        viewAdsResult.gameObject.SetActive(true);
                        // Gold is added only after the text is built, so the message shows the
                        // reward amount, not the new total.
                        GlobalData.Instance.PlayerGold += GlobalData.Instance.m_SettingInfo.AD_gold;
                        GlobalData.Instance.SaveplayerInfo();
                        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
                        {
                            ShowGoldNumber(GlobalData.Instance.PlayerGold);
                        }
                        else
                        {
                            ShowGoldNumber(99999);
                        }
                    }
                    // Each panel that asked gets the same reward steps as this screen. Because
                    // every flag is checked on its own, two set flags would credit the reward
                    // twice.
                    if (m_CollCtrl_Menu.isCollAds)
                    {
                        m_CollCtrl_Menu.isCollAds = false;
                        GlobalData.Instance.DailyAds();
                        m_CollCtrl_Menu.viewAdsResult_Txt.text = string.Format("获得{0}金币\n剩余获取次数:{1}次", GlobalData.Instance.m_SettingInfo.AD_gold.ToString(), (2 - GlobalData.Instance.dailyAdsCount).ToString());
                        m_CollCtrl_Menu.viewAdsResult.gameObject.SetActive(true);
                        GlobalData.Instance.PlayerGold += GlobalData.Instance.m_SettingInfo.AD_gold;
                        GlobalData.Instance.SaveplayerInfo();
                        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
                        {
                            ShowGoldNumber(GlobalData.Instance.PlayerGold);
                        }
                        else
                        {
                            ShowGoldNumber(99999);
                        }
                    }
                    if (m_CollCtrl_Theme.isCollAds)
                    {
                        m_CollCtrl_Theme.isCollAds = false;
                        GlobalData.Instance.DailyAds();
                        m_CollCtrl_Theme.viewAdsResult_Txt.text = string.Format("获得{0}金币\n剩余获取次数:{1}次", GlobalData.Instance.m_SettingInfo.AD_gold.ToString(), (2 - GlobalData.Instance.dailyAdsCount).ToString());
                        m_CollCtrl_Theme.viewAdsResult.gameObject.SetActive(true);
                        GlobalData.Instance.PlayerGold += GlobalData.Instance.m_SettingInfo.AD_gold;
                        GlobalData.Instance.SaveplayerInfo();
                        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
                        {
                            ShowGoldNumber(GlobalData.Instance.PlayerGold);
                        }
                        else
                        {
                            ShowGoldNumber(99999);
                        }
                    }
                    if (m_CollCtrl_Chop.isCollAds)
                    {
                        m_CollCtrl_Chop.isCollAds = false;
                        GlobalData.Instance.DailyAds();
                        m_CollCtrl_Chop.viewAdsResult_Txt.text = string.Format("获得{0}金币\n剩余获取次数:{1}次", GlobalData.Instance.m_SettingInfo.AD_gold.ToString(), (2 - GlobalData.Instance.dailyAdsCount).ToString());
                        m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
                        GlobalData.Instance.PlayerGold += GlobalData.Instance.m_SettingInfo.AD_gold;
                        GlobalData.Instance.SaveplayerInfo();
                        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
                        {
                            ShowGoldNumber(GlobalData.Instance.PlayerGold);
                        }
                        else
                        {
                            ShowGoldNumber(99999);
                        }
                    }
                    if (m_CollCtrl_Rival.isCollAds)
                    {
                        m_CollCtrl_Rival.isCollAds = false;
                        GlobalData.Instance.DailyAds();
                        m_CollCtrl_Rival.viewAdsResult_Txt.text = string.Format("获得{0}金币\n剩余获取次数:{1}次", GlobalData.Instance.m_SettingInfo.AD_gold.ToString(), (2 - GlobalData.Instance.dailyAdsCount).ToString());
                        m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
                        GlobalData.Instance.PlayerGold += GlobalData.Instance.m_SettingInfo.AD_gold;
                        GlobalData.Instance.SaveplayerInfo();
                        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
                        {
                            ShowGoldNumber(GlobalData.Instance.PlayerGold);
                        }
                        else
                        {
                            ShowGoldNumber(99999);
                        }
                    }

                }
                //Play Again次数重置(非随机视频)
                if (blockid == "YOUR_BLOCK_ID_3")
                {
                    // Clears the pending flag, marks success, bumps UICtrl's ad counter and saves
                    // it before showing the result. The UICtrl screen reads isAdsSuccess.
                    m_UICtrl.isSingleAds = false;
                    m_UICtrl.isAdsSuccess = true;
                    m_UICtrl.adsCount++;
                    GlobalData.Instance.SaveInarowAdsCount(m_UICtrl.adsCount);
                    m_UICtrl.viewAdsResult_Txt.text = "成功获得广告援助!";
                    m_UICtrl.viewAdsResult.gameObject.SetActive(true);
                }
                //三倍水果来袭(非随机视频)
                if (blockid == "YOUR_BLOCK_ID_4")
                {
                    // Sets the triple food flag in GlobalData and saves it, so it holds after a
                    // restart.
                    GlobalData.Instance.isTripleFood = true;
                    GlobalData.Instance.SaveIsTripleFood();
                    m_UICtrl.viewAdsResult_Txt.text = "成功获得广告援助!";
                    m_UICtrl.viewAdsResult.gameObject.SetActive(true);
                }
                //解锁筷子(非随机视频)
                if (blockid == "YOUR_BLOCK_ID_5")
                {
                    // Hands the reward to the rival panel's Unlock_5011, which does its own
                    // unlocking and display.
                    m_CollCtrl_Rival.Unlock_5011();
                }
                //解锁螃蟹(非随机)
                if(blockid == "YOUR_BLOCK_ID_6")
                {
                    // Hands the reward to the chopsticks panel's Unlock_1004.
                    m_CollCtrl_Chop.Unlock_1004();
                }

            }

            // A refused reward clears the same flags the reward path would, but grants nothing and
            // changes no saved data.
            if (msg == "AggregationVideoAdCannotSendReward")
            {
                //广告回调，发送奖励失败(随机视频)
                if (blockid == "YOUR_BLOCK_ID_2")
                {
                    isShowPVPAds = false;
                    viewAdsResult_Txt.text = "发送奖励失败";
                    viewAdsResult.gameObject.SetActive(true);

                }
                if (blockid == "YOUR_BLOCK_ID_1")
                {
                    // Each block 1 requester whose flag is set gets its own failure message, and
                    // the flag is cleared so a later reward is not routed to it.
                    if (isMainAds)
                    {
                        isMainAds = false;
                        viewAdsResult_Txt.text = "获取奖励失败";
                        viewAdsResult.gameObject.SetActive(true);
                    }
                    if (m_CollCtrl_Menu.isCollAds)
                    {
                        m_CollCtrl_Menu.isCollAds = false;
                        m_CollCtrl_Menu.viewAdsResult_Txt.text = "获取奖励失败";
                        m_CollCtrl_Menu.viewAdsResult.gameObject.SetActive(true);
                    }
                    if (m_CollCtrl_Theme.isCollAds)
                    {
                        m_CollCtrl_Theme.isCollAds = false;
                        m_CollCtrl_Theme.viewAdsResult_Txt.text = "获取奖励失败";
                        m_CollCtrl_Theme.viewAdsResult.gameObject.SetActive(true);
                    }
                    if (m_CollCtrl_Chop.isCollAds)
                    {
                        m_CollCtrl_Chop.isCollAds = false;
                        m_CollCtrl_Chop.viewAdsResult_Txt.text = "获取奖励失败";
                        m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
                    }
                    if (m_CollCtrl_Rival.isCollAds)
                    {
                        m_CollCtrl_Rival.isCollAds = false;
                        m_CollCtrl_Rival.viewAdsResult_Txt.text = "获取奖励失败";
                        m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
                    }
                }
                //Play Again次数重置(非随机视频)
                if (blockid == "YOUR_BLOCK_ID_3")
                {
                    // Clears both UICtrl flags, as PlayMobgiAds does when no ad is ready.
                    m_UICtrl.isSingleAds = false;
                    m_UICtrl.isAdsSuccess = false;
                    m_UICtrl.viewAdsResult_Txt.text = "获取奖励失败";
                    m_UICtrl.viewAdsResult.gameObject.SetActive(true);
                }
                //三倍水果(非随机视频)
                if (blockid == "YOUR_BLOCK_ID_4")
                {
                    // Blocks 4, 5 and 6 have no pending flag to clear. Only the result view of the
                    // owning controller is updated.
                    m_UICtrl.viewAdsResult_Txt.text = "获取奖励失败";
                    m_UICtrl.viewAdsResult.gameObject.SetActive(true);
                }
                //解锁筷子(非随机视频)
                if (blockid == "YOUR_BLOCK_ID_5")
                {
                    m_CollCtrl_Rival.viewAdsResult_Txt.text = "获取奖励失败";
                    m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
                }
                //解锁螃蟹(非随机)
                if (blockid == "YOUR_BLOCK_ID_6")
                {
                    m_CollCtrl_Chop.viewAdsResult_Txt.text = "获取奖励失败";
                    m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
                }
            }
            //播放错误
            if (msg == "PlayVideoAdError")
            {
                //广告播放失败(随机视频)
                if (blockid == "YOUR_BLOCK_ID_2")
                {
                    // Play errors follow the same routing as refused rewards, with a different
                    // message.
                    isShowPVPAds = false;
                    viewAdsResult_Txt.text = "广告播放失败";
                    viewAdsResult.gameObject.SetActive(true);


                }
                if (blockid == "YOUR_BLOCK_ID_1")
                {
                    // Uses the same flag checks as the other block 1 branches. Only screens still
                    // waiting for a result show the error.
                    if (isMainAds)
                    {
                        isMainAds = false;
                        viewAdsResult_Txt.text = "广告播放失败!";
                        viewAdsResult.gameObject.SetActive(true);
                    }
                    if (m_CollCtrl_Menu.isCollAds)
                    {
                        m_CollCtrl_Menu.isCollAds = false;
                        m_CollCtrl_Menu.viewAdsResult_Txt.text = "广告播放失败!";
                        m_CollCtrl_Menu.viewAdsResult.gameObject.SetActive(true);
                    }
                    if (m_CollCtrl_Theme.isCollAds)
                    {
                        m_CollCtrl_Theme.isCollAds = false;
                        m_CollCtrl_Theme.viewAdsResult_Txt.text = "广告播放失败!";
                        m_CollCtrl_Theme.viewAdsResult.gameObject.SetActive(true);
                    }
                    if (m_CollCtrl_Chop.isCollAds)
                    {
                        m_CollCtrl_Chop.isCollAds = false;
                        m_CollCtrl_Chop.viewAdsResult_Txt.text = "广告播放失败!";
                        m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
                    }
                    if (m_CollCtrl_Rival.isCollAds)
                    {
                        m_CollCtrl_Rival.isCollAds = false;
                        m_CollCtrl_Rival.viewAdsResult_Txt.text = "广告播放失败!";
                        m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
                    }
                }
                //Play Again次数重置(非随机视频)
                if (blockid == "YOUR_BLOCK_ID_3")
                {
                    // Resets both UICtrl flags so its screen treats the failed play as no reward.
                    m_UICtrl.isSingleAds = false;
                    m_UICtrl.isAdsSuccess = false;
                    m_UICtrl.viewAdsResult_Txt.text = "广告播放失败!";
                    m_UICtrl.viewAdsResult.gameObject.SetActive(true);
                }
                //三倍水果(非随机视频)
                if (blockid == "YOUR_BLOCK_ID_4")
                {
                    m_UICtrl.viewAdsResult_Txt.text = "广告播放失败!";
                    m_UICtrl.viewAdsResult.gameObject.SetActive(true);
                }
                //解锁筷子(非随机视频)
                if (blockid == "YOUR_BLOCK_ID_5")
                {
                    // Reported on the controllers that each block's reward would have gone to:
                    // rival for block 5, chopsticks for block 6.
                    m_CollCtrl_Rival.viewAdsResult_Txt.text = "广告播放失败!";
                    m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
                }
                //解锁螃蟹(非随机)
                if (blockid == "YOUR_BLOCK_ID_6")
                {
                    m_CollCtrl_Chop.viewAdsResult_Txt.text = "广告播放失败!";
                    m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
                }
            }
        });
    }
    #endregion
}
