/*
 * Runs one collection screen whose mode comes from this object's tag: Menu, Theme, Rival or
 * Chopsticks. Awake collects the scroll list's tile buttons, fills them from the matching
 * GlobalData dictionary and renames each tile to its record ID. Start, which runs again on each
 * later enable, refreshes lock state, point-based unlocks and the in-use marker. A tile press runs
 * PressInfo, which caches that tile's parts in the temp fields that the confirm, use and special
 * unlock methods read later, so PressInfo must run first. Update polls one tween state per panel
 * to open and close the intro, unlock and ad panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CollectionCtrl : MonoBehaviour{
    /// <summary>
    /// Full-screen "Panel" child found in Awake. While a panel is open it is moved in the sibling
    /// order to sit just under that panel. When the panels close it goes back to the first sibling.
    /// </summary>
    [HideInInspector]
    public Transform backGround;

    /// <summary>
    /// MainStart on the direct parent. Unlocks call it to redraw the gold and point numbers and to
    /// play ads. The audio manager comes from the parent's parent.
    /// </summary>
    private MainStart mstart;
    private AudioMgr m_AudioMgr;
    private Transform intro;
    private Transform introBackground;
    private Text title_Txt;
    private Text intro_Txt;
    private Text class_Txt;
    private Image intro_Img;
    private Text intro_EatCount;
    private Text intro_Status;
    private Slider intro_ExpSlider;
    private Text intro_ExpText;
    private Image intro_LevelImage;
    private Transform introUnlock;
    private Button introChopUse_Btn;
    /// <summary>
    /// Empty sprites at first. In the Chopsticks and Rival modes, Awake replaces them with the used
    /// and unused looks of the intro's Use button. The Rival mode reuses the chopstick pair.
    /// </summary>
    private Sprite usedChop_Spr = new Sprite();
    private Sprite unuseChop_Spr = new Sprite();
    private Image chopUseBtn_Img;
    /// <summary>
    /// Tint for locked tile images: dark grey at alpha 200 of 255. unlock_Color is opaque white, so
    /// the sprite shows in its own colours.
    /// </summary>
    private Color lock_Color = new Color32(90, 90, 90, 200);
    private Color unlock_Color = new Color32(255, 255, 255, 255);
    private Transform unlock;
    private Transform unlockBackground;
    private Image unlock_Img;
    private Text unlockGold_Txt;
    private Transform LockFrame;
    private Text LockText_Txt;
    private Image LockImage;
    private Transform unlock_Cancel;
    private Transform unlock_Confirm;
    private Transform unlock_LockConfirm;
    private Transform viewAds;
    private Transform viewAdsBackground;
    /// <summary>
    /// Result line of the ad prompt and its text. CollectionViewAds writes the daily-limit notice
    /// here, and PrtessAdsResultReturn hides the line again.
    /// </summary>
    [HideInInspector]
    public Transform viewAdsResult;
    [HideInInspector]
    public Text viewAdsResult_Txt;

    private ScrollRect collections_ScrollRect;

    /// <summary>
    /// Stays true until the first Start finishes. OnEnable checks it so that the first enable,
    /// which Unity follows with its own Start call, does not refresh the tiles twice.
    /// </summary>
    private bool isFirstStart = true;
    private Sprite point;
    /// <summary>
    /// Ten digit sprites loaded in Awake, where the index equals the digit. The Rival level image
    /// reads number_Spr[avatar_Level], so that level must lie between 0 and 9.
    /// </summary>
    private List<Sprite> number_Spr = new List<Sprite>();

    private Animator tweenWindow;
    private Animator unlocktweenWindow;
    private Animator adstweenWindow;
    [HideInInspector]
    public Animator tweenWindow_MenuBack;
    [HideInInspector]
    public Animator tweenWindow_Scroll;
    /// <summary>
    /// Vertical scroll position read at the end of Awake, after the tiles are filled. ResetMenus
    /// scrolls back to it.
    /// </summary>
    private float defaultPos;

    /// <summary>
    /// Parallel per-tile lists: index i in each list refers to the same child of the scroll
    /// content, in child order. The Get*Dic methods fill them and Start walks them together, so
    /// every list used by a mode needs one entry per tile.
    /// </summary>
    private List<Button> coll_Btn = new List<Button>();
    private List<Text> btn_Txt = new List<Text>();
    private List<Image> btn_Img = new List<Image>();
    private List<Text> btn_Intro_Txt = new List<Text>();
    private List<Transform> btnUnlockImg = new List<Transform>();
    private List<Text> btn_Class_Txt = new List<Text>();

    /// <summary>
    /// Gold and point cost texts on each tile. Start and PressInfo read them back with int.Parse,
    /// so they must hold plain integers. The one exception is the Rival food-count form, which is
    /// never parsed.
    /// </summary>
    private List<Text> btnGoldRequired_Txt_List = new List<Text>();
    private List<Text> btnPointRequired_Txt_List = new List<Text>();

    /// <summary>
    /// Menu-only staging lists. GetMenuDic fills them from the food dictionary in key order, then
    /// copies them onto the tiles by the same index.
    /// </summary>
    private List<string> title_Str_List = new List<string>();
    private List<Sprite> sprite_Icon_List = new List<Sprite>();
    private List<string> intro_Str_List = new List<string>();
    private List<string> theme_Str_List = new List<string>();
    private List<string> class_Str_List = new List<string>();
    private List<string> status_Str_List = new List<string>();
    private List<string> goldRequired_Str_List = new List<string>();
    private List<string> pointRequired_Str_List = new List<string>();
    private List<string> id_Str_List = new List<string>();

    private GameObject unlockWindow;

    /// <summary>
    /// Open/close state of the intro panel, polled by Update. startTween fires the Open trigger
    /// every frame. endTween fires Close until the panel's background has shrunk to zero. idle does
    /// nothing. The unlock and ad panels each use their own copy of these three states.
    /// </summary>
    private enum TweenCtrl {
        startTween,
        endTween,
        idle,
    }
    private TweenCtrl tweenCtrl;

    public enum UnlockTweenCtrl {
        startTween,
        endTween,
        idle,
    }
    public UnlockTweenCtrl unlockTweenCtrl;

    private enum AdsTweenCtrl {
        startTween,
        endTween,
        idle,
    }
    private AdsTweenCtrl adsTweenCtrl;

    /// <summary>
    /// Transform of the last pressed tile. Its name is the record ID written by the Get*Dic
    /// methods, and every later lookup parses it with int.Parse.
    /// </summary>
    private Transform currentPress;

    /// <summary>
    /// Parts of the pressed tile cached by PressInfo. The confirm, use and special unlock methods
    /// update the tile through these fields, so they always act on whichever tile was pressed last.
    /// tempUsingImg is set only in the Rival and Chopsticks modes.
    /// </summary>
    private Button temp_Btn;
    private Text tempTitle_Txt;
    private Text tempIntro_Txt;
    private Image temp_Img;
    private Transform tempBtnUnlockImg;
    private Transform tempUsingImg;
    private Text tempGoldRequired_Txt;

    /// <summary>
    /// Children of the pressed tile that switch between the locked cost display and the intro text.
    /// PressInfo sets them only in the Theme and Rival modes, and only the unlock paths of those
    /// modes use them.
    /// </summary>
    private Transform themeUnlockText;
    private Transform themePointText;
    private Transform themePointImg;
    private Transform themeIntroText;

    /// <summary>
    /// Gold price of the pressed tile, parsed from its GoldText in PressInfo. PressUnlockConfirm
    /// compares it with PlayerGold and subtracts it.
    /// </summary>
    private int currentPressGold;

    /// <summary>
    /// Title and image of the most recent unlock popup. Each UnlockWindow call points these fields
    /// at the new instance.
    /// </summary>
    private Image UnlockWin_Img;
    private Text UnlockWin_Txt;
    /// <summary>
    /// Set to true just before CollectionViewAds requests the general ad. This class never sets it
    /// back to false.
    /// </summary>
    [HideInInspector]
    public bool isCollAds = false;

    /// <summary>
    /// Finds the shared children first, then runs GetScrollRectBtn, then the mode-specific lookups
    /// and the dictionary fill. The order matters: the Get*Dic methods index coll_Btn, which
    /// GetScrollRectBtn builds, and they rename the tiles to the record IDs that Start and
    /// PressInfo later parse.
    /// </summary>
    private void Awake() {
        collections_ScrollRect = transform.Find("MainScroll").GetComponent<ScrollRect>();
        print(transform.parent.name);
        mstart = transform.parent.GetComponent<MainStart>();
        m_AudioMgr = mstart.transform.parent.GetComponent<AudioMgr>();

        tweenCtrl = TweenCtrl.idle;
        unlockTweenCtrl = UnlockTweenCtrl.idle;
        adsTweenCtrl = AdsTweenCtrl.idle;

        backGround = transform.Find("Panel");

        intro = transform.Find("Intro");
        introBackground = intro.Find("Background");
        tweenWindow = introBackground.GetComponent<Animator>();
        title_Txt = introBackground.Find("TitleText").GetComponent<Text>();
        intro_Txt = introBackground.Find("IntroText").GetComponent<Text>();
        // Only these three modes look up EatCount. In the Rival mode intro_EatCount stays null,
        // and no Rival path writes to it.
        if (CompareTag("Menu") || CompareTag("Theme") || CompareTag("Chopsticks")) {
            intro_EatCount = introBackground.Find("EatCount").GetComponent<Text>();
        }
        class_Txt = introBackground.Find("ClassText").GetComponent<Text>();
        intro_Img = introBackground.Find("IntroImage").GetComponent<Image>();

        unlock = transform.Find("Unlock");
        unlockBackground = unlock.Find("Background");
        unlocktweenWindow = unlockBackground.GetComponent<Animator>();
        unlock_Img = unlockBackground.Find("Image").GetComponent<Image>();
        unlockGold_Txt = unlockBackground.Find("UnlockGoldText").GetComponent<Text>();
        unlock_Cancel = unlockBackground.Find("Cancel");
        unlock_Confirm = unlockBackground.Find("Confirm");

        viewAds = transform.Find("ViewAds");
        viewAdsBackground = viewAds.Find("Background");
        viewAdsResult = viewAds.Find("AdsResult");
        viewAdsResult_Txt = viewAdsResult.Find("AdsResultText").GetComponent<Text>();
        adstweenWindow = viewAdsBackground.GetComponent<Animator>();

        GetScrollRectBtn();

        // Both modes that have an in-use choice share the lock frame, the lock-confirm button, the
        // intro's unlock section and the Use button. The Use listener passes that button's own
        // Image and Button, so PressUseBtn can swap its sprite and disable it.
        if (CompareTag("Chopsticks") || CompareTag("Rival")) {
            unlock_LockConfirm = unlockBackground.Find("LockConfirm");

            LockFrame = unlockBackground.Find("LockFrame");
            LockText_Txt = LockFrame.Find("UnlockText").GetComponent<Text>();
            LockImage = LockFrame.Find("Image").GetComponent<Image>();

            introUnlock = introBackground.Find("Unlock");

            usedChop_Spr = Resources.Load("Textures/UI/Collection/Chopsticks/btn_shiyong1", typeof(Sprite)) as Sprite;
            unuseChop_Spr = Resources.Load("Textures/UI/Collection/Chopsticks/btn_shiyong0", typeof(Sprite)) as Sprite;
            introChopUse_Btn = introBackground.Find("Use").GetComponent<Button>();
            chopUseBtn_Img = introBackground.Find("Use").GetComponent<Image>();
            introChopUse_Btn.onClick.AddListener(() => {
                PressUseBtn(chopUseBtn_Img, introChopUse_Btn);
            });
        }

        // The Menu and Rival modes find the Exp slider and its text before filling data. PressInfo
        // later writes the pressed tile's progress into them.
        if (CompareTag("Menu")) {
            intro_ExpSlider = introBackground.Find("Exp").GetComponent<Slider>();
            intro_ExpText = intro_ExpSlider.transform.Find("ExpNum").GetComponent<Text>();
            GetMenuDic();
        }

        if (CompareTag("Theme")) {
            GetThemeDic();
        }

        if (CompareTag("Rival")) {
            intro_Status = introBackground.Find("StatusText").GetComponent<Text>();
            intro_ExpSlider = introBackground.Find("Exp").GetComponent<Slider>();
            intro_LevelImage = introBackground.Find("Exp").Find("LevelNum").GetComponent<Image>();
            intro_ExpText = introBackground.Find("Exp").Find("ExpNum").GetComponent<Text>();
            GetRivalDic();
        }
        if (CompareTag("Chopsticks")) {
            GetChopsticksDic();
        }

        defaultPos = collections_ScrollRect.verticalNormalizedPosition;

        unlockWindow = Resources.Load("Prefeb/CollectionUnlock") as GameObject;

        point = Resources.Load("Textures/UI/Main/img_huizhang", typeof(Sprite)) as Sprite;

        // Loads the digits by file suffix 0 through 9, so number_Spr[n] is the sprite for n.
        for (int i = 0; i < 10; i++) {
            number_Spr.Add(Resources.Load("Textures/UI/Number/img_" + i, typeof(Sprite)) as Sprite);
        }
    }

    /// <summary>
    /// Refreshes every tile from GlobalData for the current mode. Unity calls it once, and OnEnable
    /// calls it on each later enable so that unlocks earned elsewhere show up. Each run also fires
    /// the Open triggers on the menu image and the scroll list.
    /// </summary>
    private void Start() {
        tweenWindow_MenuBack = transform.Find("MenuImage").GetComponent<Animator>();
        tweenWindow_Scroll = collections_ScrollRect.GetComponent<Animator>();

        tweenWindow_MenuBack.SetTrigger("Open");
        tweenWindow_Scroll.SetTrigger("Open");

        // Sends the background panel to the back, so it sits under everything until a panel opens.
        backGround.SetAsFirstSibling();

        if (CompareTag("Menu")) {
            for (int i = 0; i < coll_Btn.Count; i++) {
                // A locked food shows ??? unless the player's points reach the number in its
                // PointText. In that case it is unlocked on the spot and saved. Example: PointText
                // "300" with Playerintegral 450 unlocks it; 250 leaves ???.
                if (!GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].unlock) {
                    btn_Txt[i].text = "???";

                    if (GlobalData.Instance.Playerintegral >= int.Parse(btnPointRequired_Txt_List[i].text)) {
                        coll_Btn[i].tag = "True";
                        // Full colour and a hidden UnlockFrameImage need food_TotalCount above
                        // zero. A food that is unlocked but has a count of zero keeps the grey
                        // tint.
                        if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_TotalCount > 0) {
                            btn_Img[i].color = unlock_Color;
                            btnUnlockImg[i].gameObject.SetActive(false);
                        }

                        btn_Txt[i].text = title_Str_List[i];
                        // Rarity marker by food_Level: 1, 2 and 3 turn on Rare1, Rare2 and Rare3,
                        // and other levels show none. Markers are only switched on here, never
                        // off.
                        if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 1) {
                            coll_Btn[i].transform.Find("Rare1").gameObject.SetActive(true);
                        }
                        else if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 2) {
                            coll_Btn[i].transform.Find("Rare2").gameObject.SetActive(true);
                        }
                        else if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 3) {
                            coll_Btn[i].transform.Find("Rare3").gameObject.SetActive(true);
                        }
                        GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].unlock = true;

                        // Saves once for each tile that unlocks in this pass.
                        GlobalData.Instance.SaveplayerInfo();
                    }
                }
                else {
                    if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 1) {
                        coll_Btn[i].transform.Find("Rare1").gameObject.SetActive(true);
                    }
                    else if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 2) {
                        coll_Btn[i].transform.Find("Rare2").gameObject.SetActive(true);
                    }
                    else if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 3) {
                        coll_Btn[i].transform.Find("Rare3").gameObject.SetActive(true);
                    }

                    btn_Txt[i].text = title_Str_List[i];
                    if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_TotalCount > 0) {
                        btn_Img[i].color = unlock_Color;
                        btnUnlockImg[i].gameObject.SetActive(false);
                    }
                }
            }
        }
        else if (CompareTag("Theme")) {
            for (int i = 0; i < coll_Btn.Count; i++) {
                Transform currentObj = coll_Btn[i].transform;

                // The tile tag comes from the title's unlock flag through bool.ToString, so it
                // reads "True" or "False". Tile i shows title key i + 100, matching the renaming
                // in GetThemeDic. A point unlock also writes the flag and swaps the cost display
                // for the intro text.
                if (coll_Btn[i].CompareTag("False")) {
                    btn_Txt[i].text = "???";

                    if (GlobalData.Instance.Playerintegral >= int.Parse(btnPointRequired_Txt_List[i].text)) {
                        coll_Btn[i].tag = "True";
                        
                        btn_Txt[i].text = GlobalData.Instance.m_Title_Dic[i + 100].name;
                        btn_Img[i].color = unlock_Color;
                        // Unlocked theme tiles move their label to a fixed local position.
                        coll_Btn[i].transform.Find("Text").transform.localPosition = new Vector3(0, -223.5f, 0);
                        btnUnlockImg[i].gameObject.SetActive(false);
                        GlobalData.Instance.m_Title_Dic[int.Parse(coll_Btn[i].name)].unlock = true;
                        GlobalData.Instance.SaveplayerInfo();

                        currentObj.Find("UnlockText").gameObject.SetActive(false);
                        currentObj.Find("PointText").gameObject.SetActive(false);
                        currentObj.Find("Image").gameObject.SetActive(false);
                        currentObj.Find("IntroText").gameObject.SetActive(true);
                    }
                }
                else if (coll_Btn[i].CompareTag("True")) {
                    coll_Btn[i].transform.Find("Text").transform.localPosition = new Vector3(0, -223.5f, 0);

                    btn_Txt[i].text = GlobalData.Instance.m_Title_Dic[i + 100].name;
                    btn_Img[i].color = unlock_Color;
                    btnUnlockImg[i].gameObject.SetActive(false);
                    currentObj.Find("UnlockText").gameObject.SetActive(false);
                    currentObj.Find("PointText").gameObject.SetActive(false);
                    currentObj.Find("Image").gameObject.SetActive(false);
                    currentObj.Find("IntroText").gameObject.SetActive(true);
                }
            }
        }
        else if (CompareTag("Rival")) {
            // An avatar ID of 0 is replaced by 5000, the first rival key, and saved before the
            // tiles are drawn.
            if (GlobalData.Instance.curUsingAvatar == 0) {
                GlobalData.Instance.curUsingAvatar = 5000;
                GlobalData.Instance.SaveplayerInfo();
            }

            for (int i = 0; i < coll_Btn.Count; i++) {
                Transform currentObj = coll_Btn[i].transform;

                // Locked rivals are never unlocked here. When their condition is met, the tile
                // only gets the "可解锁" label and the New marker. With unlockFoodId 0 the condition
                // is points against PointText. Otherwise the named food's food_TotalCount must
                // reach unlockFoodNum, for example 7 eaten against a need of 5.
                if (coll_Btn[i].CompareTag("False")) {
                    btn_Txt[i].text = "???";

                    if (GlobalData.Instance.m_AI_Dic[int.Parse(coll_Btn[i].name)].unlockFoodId == 0) {
                        if (GlobalData.Instance.Playerintegral >= int.Parse(btnPointRequired_Txt_List[i].text)) {
                            btn_Txt[i].text = "可解锁";
                            coll_Btn[i].transform.Find("New").gameObject.SetActive(true);
                        }
                    }
                    else {
                        if (GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[int.Parse(coll_Btn[i].name)].unlockFoodId].food_TotalCount >= GlobalData.Instance.m_AI_Dic[int.Parse(coll_Btn[i].name)].unlockFoodNum) {
                            btn_Txt[i].text = "可解锁";
                            coll_Btn[i].transform.Find("New").gameObject.SetActive(true);
                        }
                    }
                }
                else if (coll_Btn[i].CompareTag("True")) {
                    btn_Img[i].color = unlock_Color;
                    btn_Txt[i].text = GlobalData.Instance.m_AI_Dic[i + 5000].name_CN;
                    
                    btnUnlockImg[i].gameObject.SetActive(true);
                    currentObj.Find("UnlockText").gameObject.SetActive(false);
                    currentObj.Find("PointText").gameObject.SetActive(false);
                    currentObj.Find("Image").gameObject.SetActive(false);
                    currentObj.Find("IntroText").gameObject.SetActive(true);

                    coll_Btn[i].transform.Find("New").gameObject.SetActive(false);
                }

                // Only the tile whose ID equals curUsingAvatar shows Using. The default set above
                // keeps that ID nonzero in this pass.
                if (int.Parse(coll_Btn[i].name) == GlobalData.Instance.curUsingAvatar) {
                    coll_Btn[i].transform.Find("Using").gameObject.SetActive(true);
                }
                else {
                    if (GlobalData.Instance.curUsingAvatar == 0) {
                        coll_Btn[0].transform.Find("Using").gameObject.SetActive(true);
                    }
                    else {
                        coll_Btn[i].transform.Find("Using").gameObject.SetActive(false);
                    }
                }
            }
        }
        else if (CompareTag("Chopsticks")) {
            // Locked chopsticks are greyed with ???. Unlocked ones take full colour, a 143 by 143
            // image and name key i + 1000. Chopsticks have no point unlock.
            for (int i = 0; i < coll_Btn.Count; i++) {
                if (coll_Btn[i].CompareTag("False")) {
                    btn_Img[i].color = lock_Color;
                    btn_Txt[i].text = "???";
                }
                else if (coll_Btn[i].CompareTag("True")) {
                    btn_Img[i].color = unlock_Color;
                    btn_Img[i].rectTransform.sizeDelta = new Vector2(143, 143);
                    btn_Txt[i].text = GlobalData.Instance.m_Chop_Dic[i + 1000].name_CN;
                    btnUnlockImg[i].gameObject.SetActive(true);
                }

                // A curUsingChop of 0 means none has been chosen, and then the first tile, key
                // 1000, is marked as in use. PressInfo treats ID 1000 the same way.
                if (int.Parse(coll_Btn[i].name) == GlobalData.Instance.curUsingChop) {
                    coll_Btn[i].transform.Find("Using").gameObject.SetActive(true);
                }
                else {
                    if (GlobalData.Instance.curUsingChop == 0) {
                        coll_Btn[0].transform.Find("Using").gameObject.SetActive(true);
                    }
                    else {
                        coll_Btn[i].transform.Find("Using").gameObject.SetActive(false);
                    }
                }
            }
        }

        // Cleared only after the first full run, so OnEnable starts calling Start from the next
        // enable on.
        isFirstStart = false;
    }

    /// <summary>
    /// Skipped on the first enable because Unity runs OnEnable before the first Start and then
    /// calls Start itself.
    /// </summary>
    private void OnEnable() {
        if (!isFirstStart) {
            Start();
        }
    }

    /// <summary>
    /// Each panel is checked only while it is active. startTween sets Open every frame until
    /// another call changes the state. endTween sets Close every frame and treats a background
    /// scale of exactly zero as the end of the close. At that point the scale is restored to one
    /// for the next opening, the state goes idle and the panel is hidden.
    /// </summary>
    private void Update() {
        if (intro.gameObject.activeSelf) {
            switch (tweenCtrl) {
                case TweenCtrl.startTween:
                    tweenWindow.SetTrigger("Open");
                    break;
                case TweenCtrl.endTween:
                    tweenWindow.SetTrigger("Close");
                    if (introBackground.localScale == Vector3.zero) {
                        introBackground.localScale = Vector3.one;
                        tweenCtrl = TweenCtrl.idle;
                        intro.gameObject.SetActive(false);

                        backGround.SetAsFirstSibling();
                    }
                    break;
                case TweenCtrl.idle:
                    break;
                default:
                    break;
            }
        }

        if (unlock.gameObject.activeSelf) {
            switch (unlockTweenCtrl) {
                case UnlockTweenCtrl.startTween:
                    unlocktweenWindow.SetTrigger("Open");
                    break;
                case UnlockTweenCtrl.endTween:
                    unlocktweenWindow.SetTrigger("Close");
                    if (unlockBackground.localScale == Vector3.zero) {
                        unlockBackground.localScale = Vector3.one;
                        unlockTweenCtrl = UnlockTweenCtrl.idle;
                        unlock.gameObject.SetActive(false);

                        backGround.SetAsFirstSibling();
                    }
                    break;
                case UnlockTweenCtrl.idle:
                    break;
                default:
                    break;
            }
        }

        if (viewAds.gameObject.activeSelf) {
            switch (adsTweenCtrl) {
                case AdsTweenCtrl.startTween:
                    adstweenWindow.SetTrigger("Open");
                    break;
                case AdsTweenCtrl.endTween:
                    adstweenWindow.SetTrigger("Close");
                    if (viewAdsBackground.localScale == Vector3.zero) {
                        viewAdsBackground.localScale = Vector3.one;
                        adsTweenCtrl = AdsTweenCtrl.idle;
                        viewAds.gameObject.SetActive(false);

                        // The ad prompt can open on top of the unlock dialog. On close, the
                        // background therefore returns to the unlock panel's slot in the sibling
                        // order instead of going to the back.
                        backGround.SetSiblingIndex(unlock.GetSiblingIndex());
                    }
                    break;
                case AdsTweenCtrl.idle:
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Click handler for every tile. It caches the tile and its parts, then fills and opens the
    /// intro from the tile's record. For a locked Theme title it opens the unlock dialog instead.
    /// It also records currentPressGold. Every branch parses the tile name as the record ID.
    /// </summary>
    private void PressInfo(GameObject obj) {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        currentPress = obj.transform;
        temp_Btn = currentPress.GetComponent<Button>();
        // Chopstick tiles nest BtnImage under an Image child, matching GetChopsticksDic.
        if (CompareTag("Chopsticks")) {
            temp_Img = currentPress.transform.Find("Image").Find("BtnImage").GetComponent<Image>();
        }
        else {
            temp_Img = currentPress.transform.Find("BtnImage").GetComponent<Image>();
        }
        tempTitle_Txt = currentPress.transform.Find("Text").GetComponent<Text>();
        if (CompareTag("Theme")) {
            themeUnlockText = currentPress.Find("UnlockText");
            themePointText = currentPress.Find("PointText");
            themePointImg = currentPress.Find("Image");
            themeIntroText = currentPress.Find("IntroText");
        }
        else if (CompareTag("Rival")) {
            themeUnlockText = currentPress.Find("UnlockText");
            themePointText = currentPress.Find("PointText");
            themePointImg = currentPress.Find("Image");
            themeIntroText = currentPress.Find("IntroText");
        }
        if (CompareTag("Menu")) {
            tempIntro_Txt = currentPress.Find("IntroText").GetComponent<Text>();
            tempGoldRequired_Txt = currentPress.Find("GoldText").GetComponent<Text>();

            // A locked food shows ??? for its text, stats and rarity. Its title is ??? too unless
            // the tile tag is already True.
            if (!GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].unlock) {
                introBackground.Find("Rare1").gameObject.SetActive(false);
                introBackground.Find("Rare2").gameObject.SetActive(false);
                introBackground.Find("Rare3").gameObject.SetActive(false);
                intro_Txt.text = string.Format("{0}\n\n分类：{1}\n主题：{2}", "???", "???", "???");
                class_Txt.text = string.Format("饱食度：{0}\n煮熟时间：{1}\n耐久度：{2}", "???", "???", "???");
            }
            else {
                intro_Txt.text = tempIntro_Txt.text;
                // GetStatus buckets the stats. Example: Feed_degree 7, cooked_Time 6 and
                // cooked_bad_Time 45 give medium, medium and high.
                class_Txt.text = string.Format("饱食度：{0}\n煮熟时间：{1}\n耐久度：{2}",
                    GetStatus("degree", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].Feed_degree), GetStatus("cook", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].cooked_Time), GetStatus("cookbad", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].cooked_bad_Time));
                // All presses share the intro's rarity markers, so each branch also switches the
                // other two off. Level 0 hides all three.
                if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level == 1) {
                    introBackground.Find("Rare1").gameObject.SetActive(true);
                    introBackground.Find("Rare2").gameObject.SetActive(false);
                    introBackground.Find("Rare3").gameObject.SetActive(false);
                }
                else if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level == 2) {
                    introBackground.Find("Rare2").gameObject.SetActive(true);
                    introBackground.Find("Rare1").gameObject.SetActive(false);
                    introBackground.Find("Rare3").gameObject.SetActive(false);
                }
                else if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level == 3) {
                    introBackground.Find("Rare3").gameObject.SetActive(true);
                    introBackground.Find("Rare1").gameObject.SetActive(false);
                    introBackground.Find("Rare2").gameObject.SetActive(false);
                }
                else if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level == 0) {
                    introBackground.Find("Rare1").gameObject.SetActive(false);
                    introBackground.Find("Rare2").gameObject.SetActive(false);
                    introBackground.Find("Rare3").gameObject.SetActive(false);
                }
            }

            intro.gameObject.SetActive(true);
            tweenCtrl = TweenCtrl.startTween;
            m_AudioMgr.PlayDynamicFoodNormalAudioByName(int.Parse(currentPress.name));
            // Putting the intro last draws it on top. The background then takes the index just
            // below it, so it lies between the intro and everything else.
            intro.SetAsLastSibling();
            backGround.SetSiblingIndex(intro.GetSiblingIndex() - 1);

            tempBtnUnlockImg = currentPress.Find("UnlockFrameImage");

            if (obj.CompareTag("True")) {
                title_Txt.text = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].name_CN;
            }
            else {
                title_Txt.text = "???";
            }
            intro_Img.sprite = temp_Img.sprite;
            intro_Img.preserveAspect = true;
            // Below food_Level 3 the slider shows progress toward the next level: food_Count
            // divided by the float threshold from GetCurFoodLevelupExp. Example: 6 of 20 gives 0.3
            // and the text "6/20". From level 3 on, the slider is full and only the count is
            // shown.
            if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level < 3) {
                intro_ExpSlider.value = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Count / GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level, int.Parse(currentPress.name));
                intro_ExpText.text = string.Format("{0}/{1}", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Count, GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level, int.Parse(currentPress.name)));
            }
            else {
                intro_ExpSlider.value = 1;
                intro_ExpText.text = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Count.ToString();
            }

            // Parsed from the tile's GoldText, which GetMenuDic filled from money_buy.
            currentPressGold = int.Parse(tempGoldRequired_Txt.text);
        }
        else if (CompareTag("Theme")) {
            tempBtnUnlockImg = currentPress.Find("UnlockFrameImage");
            tempIntro_Txt = currentPress.Find("IntroText").GetComponent<Text>();
            tempGoldRequired_Txt = currentPress.Find("GoldText").GetComponent<Text>();

            title_Txt.text = GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].name;
            intro_Txt.text = tempIntro_Txt.text;
            intro_Img.sprite = temp_Img.sprite;
            class_Txt.text = string.Format("口味：{0}", GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name  )].taste.name);

            intro_EatCount.text = string.Format("胜场：{0}", GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].title_WinCount);

            currentPressGold = int.Parse(tempGoldRequired_Txt.text);
        }
        else if (CompareTag("Rival")) {
            tempIntro_Txt = currentPress.Find("IntroText").GetComponent<Text>();

            // A locked rival shows the unlock section instead of the Use button, and its name and
            // text are hidden.
            if (!GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                introUnlock.gameObject.SetActive(true);
                introBackground.Find("Use").gameObject.SetActive(false);

                title_Txt.text = "???";
                intro_Txt.text = "???";
            }
            else {
                introUnlock.gameObject.SetActive(false);
                introBackground.Find("Use").gameObject.SetActive(true);

                title_Txt.text = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].name_CN;
                intro_Txt.text = tempIntro_Txt.text;
            }

            // For the current avatar the Use button shows the used sprite and is disabled, so
            // PressUseBtn ignores presses on it. Other rivals get the unused sprite and an enabled
            // button.
            if (int.Parse(currentPress.name) == GlobalData.Instance.curUsingAvatar) {
                introBackground.Find("Use").GetComponent<Image>().sprite = usedChop_Spr;
                introBackground.Find("Use").GetComponent<Button>().enabled = false;
            }
            else {
                introBackground.Find("Use").GetComponent<Image>().sprite = unuseChop_Spr;
                introBackground.Find("Use").GetComponent<Button>().enabled = true;
            }

            intro.gameObject.SetActive(true);
            tweenCtrl = TweenCtrl.startTween;
            intro.SetAsLastSibling();
            backGround.SetSiblingIndex(intro.GetSiblingIndex() - 1);

            tempBtnUnlockImg = currentPress.Find("UnlockFrameImage");
            tempGoldRequired_Txt = currentPress.Find("GoldText").GetComponent<Text>();

            intro_Img.sprite = temp_Img.sprite;

            // avatar_Level picks the digit sprite directly. Below 9 the slider is avatar_Exp over
            // the threshold from GetCurLevelupExp; for example 30 of 120 gives 0.25 and "30/120".
            // At 9 the slider is full and only the exp is shown.
            int tempAvatar_Level = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].avatar_Level;
            intro_LevelImage.sprite = number_Spr[tempAvatar_Level];
            if (tempAvatar_Level < 9) {
                intro_ExpSlider.value = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].avatar_Exp / GetCurLevelupExp(tempAvatar_Level, int.Parse(currentPress.name));
                intro_ExpText.text = string.Format("{0}/{1}",
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].avatar_Exp, GetCurLevelupExp(tempAvatar_Level, int.Parse(currentPress.name)));
            }
            else {
                intro_ExpSlider.value = 1;
                intro_ExpText.text = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].avatar_Exp.ToString();
            }

            // missSp sets the dodge rating: above 50 is high, below 35 is low, and 35 to 50 is
            // medium. A locked rival shows ??? in every field, whichever bucket applies.
            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp > 50) {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
                    "{2}：饱食度额外+{3}\n" +
                    "黑暗食材躲避率：{4}", GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taste.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                    "高");
                }
                else {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
                    "{2}：饱食度额外+{3}\n" +
                    "黑暗食材躲避率：{4}", "???",
                    "???",
                    "???",
                    "???",
                    "???");
                }
            }
            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp < 35) {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
                    "{2}：饱食度额外+{3}\n" +
                    "黑暗食材躲避率：{4}", GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taste.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                    "低");
                }
                else {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
                    "{2}：饱食度额外+{3}\n" +
                    "黑暗食材躲避率：{4}", "???",
                    "???",
                    "???",
                    "???",
                    "???");
                }
            }
            else {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
                    "{2}：饱食度额外+{3}\n" +
                    "黑暗食材躲避率：{4}", GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taste.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                    "中");
                }
                else {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
                    "{2}：饱食度额外+{3}\n" +
                    "黑暗食材躲避率：{4}", "???",
                    "???",
                    "???",
                    "???",
                    "???");
                }
            }

            // Feed_degree sets the appetite label: 100 or less is small, above 160 is large,
            // anything between is medium. moveSpeed sets the speed label: above 1 is high, below 1
            // is low, exactly 1 is medium. Example: Feed_degree 130 and moveSpeed 1.2 give medium
            // and high. Locked rivals show ???.
            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree <= 100) {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1) {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "高");
                    }
                    else {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1) {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "低");
                    }
                    else {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "中");
                    }
                    else {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
            }
            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree > 160) {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1) {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "高");
                    }
                    else {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1) {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "低");
                    }
                    else {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "中");
                    }
                    else {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
            }
            else {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1) {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "高");
                    }
                    else {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1) {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "低");
                    }
                    else {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock) {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "中");
                    }
                    else {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
            }

            currentPressGold = int.Parse(tempGoldRequired_Txt.text);

            // Kept for PressUseBtn, which turns this marker on when the rival is chosen.
            tempUsingImg = currentPress.Find("Using");
        }
        else if (CompareTag("Chopsticks")) {
            tempIntro_Txt = currentPress.Find("IntroText").GetComponent<Text>();
            tempGoldRequired_Txt = currentPress.Find("GoldText").GetComponent<Text>();

            // A locked pair shows ??? stats and the unlock section, with its gold price copied
            // into the intro's PointText.
            if (!GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].unlock) {
                introUnlock.gameObject.SetActive(true);
                introBackground.Find("Use").gameObject.SetActive(false);

                intro_Txt.text = "???";
                class_Txt.text = string.Format("打飞概率：+{0}%\n对决加成：+{1}%\n胜利金币：+{2}", "???", "???", "???");
                introBackground.Find("UnlockText").gameObject.SetActive(true);
                introBackground.Find("PointText").gameObject.SetActive(true);
                introBackground.Find("PointText").GetComponent<Text>().text = tempGoldRequired_Txt.text;
                introBackground.Find("Image").gameObject.SetActive(true);
            }
            else {
                introUnlock.gameObject.SetActive(false);
                introBackground.Find("Use").gameObject.SetActive(true);

                intro_Txt.text = tempIntro_Txt.text;
                introBackground.Find("UnlockText").gameObject.SetActive(false);
                introBackground.Find("PointText").gameObject.SetActive(false);
                introBackground.Find("Image").gameObject.SetActive(false);
                // fightBonus is multiplied by 100 to show as a percentage, so 0.15 displays as 15.
                // beat and gold are printed as stored.
                class_Txt.text = string.Format("打飞概率：+{0}%\n对决加成：+{1}%\n胜利金币：+{2}",
                    GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].beat, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].fightBonus * 100, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].gold);
            }

            // With curUsingChop at 0, ID 1000 counts as in use, matching the first-tile marker set
            // in Start.
            if (GlobalData.Instance.curUsingChop == 0) {
                if (int.Parse(currentPress.name) == 1000) {
                    introBackground.Find("Use").GetComponent<Image>().sprite = usedChop_Spr;
                    introBackground.Find("Use").GetComponent<Button>().enabled = false;
                }
                else {
                    introBackground.Find("Use").GetComponent<Image>().sprite = unuseChop_Spr;
                    introBackground.Find("Use").GetComponent<Button>().enabled = true;
                }
            }
            else {
                if (int.Parse(currentPress.name) == GlobalData.Instance.curUsingChop) {
                    introBackground.Find("Use").GetComponent<Image>().sprite = usedChop_Spr;
                    introBackground.Find("Use").GetComponent<Button>().enabled = false;
                }
                else {
                    introBackground.Find("Use").GetComponent<Image>().sprite = unuseChop_Spr;
                    introBackground.Find("Use").GetComponent<Button>().enabled = true;
                }
            }

            intro.gameObject.SetActive(true);
            tweenCtrl = TweenCtrl.startTween;
            intro.SetAsLastSibling();
            backGround.SetSiblingIndex(intro.GetSiblingIndex() - 1);

            tempBtnUnlockImg = currentPress.Find("UnlockFrameImage");
            tempUsingImg = currentPress.Find("Using");

            title_Txt.text = tempTitle_Txt.text;
            intro_Img.sprite = temp_Img.sprite;

            intro_EatCount.text = string.Format("胜场：{0}", GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].chop_WinCount);

            print(GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].fightBonus);

            currentPressGold = int.Parse(tempGoldRequired_Txt.text);
        }

        // Only the Theme mode opens a panel here. A True tile opens the intro. A False tile opens
        // the unlock dialog with the tile's gold text and image, and PressUnlockConfirm then acts
        // on that dialog.
        if (obj.CompareTag("True")) {
            if (CompareTag("Theme")) {
                intro.gameObject.SetActive(true);
                tweenCtrl = TweenCtrl.startTween;
                intro.SetAsLastSibling();
                backGround.SetSiblingIndex(intro.GetSiblingIndex() - 1);
            }
        }
        else if (obj.CompareTag("False")) {
            if (CompareTag("Theme")) {
                unlockGold_Txt.text = tempGoldRequired_Txt.text;
                unlock_Img.sprite = temp_Img.sprite;
                unlock_Img.preserveAspect = true;
                unlock.gameObject.SetActive(true);
                unlockTweenCtrl = UnlockTweenCtrl.startTween;
                unlock.SetAsLastSibling();
                backGround.SetSiblingIndex(unlock.GetSiblingIndex() - 1);
            }
        }
    }


    /// <summary>
    /// Runs from the intro's unlock section in the Rival and Chopsticks modes, on the tile cached
    /// by PressInfo. IDs 5011 and 1004 go to the ad prompt with a watch-to-unlock message instead
    /// of a price. Unlock_5011 and Unlock_1004 apply those two unlocks without charging gold.
    /// </summary>
    public void IntroUnlockBtn() {
        if (CompareTag("Rival")) {
            print(currentPress.name);
            if (currentPress.name == "5011") {
                viewAds.gameObject.SetActive(true);
                viewAdsResult.gameObject.SetActive(false);
                viewAdsBackground.Find("AdsText").GetComponent<Text>().text = "观看一段视频即可解锁";
                adsTweenCtrl = AdsTweenCtrl.startTween;
                viewAds.SetAsLastSibling();
                backGround.SetSiblingIndex(viewAds.GetSiblingIndex() - 1);
            }
            else {
                // unlockCondition chooses between the gold confirmation, with Cancel and Confirm,
                // and a progress frame with only LockConfirm. The frame shows points as current
                // over required, for example "120/300". When unlockFoodId is set, it shows that
                // food's sprite and its eaten count over unlockFoodNum instead.
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlockCondition) {
                    unlockGold_Txt.gameObject.SetActive(true);
                    LockFrame.gameObject.SetActive(false);

                    unlockGold_Txt.text = tempGoldRequired_Txt.text;
                    unlockGold_Txt.transform.Find("UnlockText").GetComponent<Text>().text = string.Format("是否解锁新的角色？\n花费：");

                    unlock_Cancel.gameObject.SetActive(true);
                    unlock_Confirm.gameObject.SetActive(true);
                    unlock_LockConfirm.gameObject.SetActive(false);
                }
                else {
                    unlockGold_Txt.gameObject.SetActive(false);
                    LockFrame.gameObject.SetActive(true);
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlockFoodId == 0) {
                        LockImage.sprite = point;
                        LockText_Txt.text = string.Format("{0}/{1}",
                            GlobalData.Instance.Playerintegral, GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].integral);
                    }
                    else {
                        LockImage.sprite = GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlockFoodId].food_Spr_Normal;
                        LockText_Txt.text = string.Format("{0}/{1}",
                            GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlockFoodId].food_TotalCount, GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlockFoodNum);
                    }
                    unlock_Cancel.gameObject.SetActive(false);
                    unlock_Confirm.gameObject.SetActive(false);
                    unlock_LockConfirm.gameObject.SetActive(true);
                }

                unlock.gameObject.SetActive(true);
                unlockTweenCtrl = UnlockTweenCtrl.startTween;
                unlock.SetAsLastSibling();
                backGround.SetSiblingIndex(unlock.GetSiblingIndex() - 1);
            }
        }
        else if (CompareTag("Chopsticks")) {
            if (currentPress.name == "1004") {
                viewAds.gameObject.SetActive(true);
                viewAdsResult.gameObject.SetActive(false);
                viewAdsBackground.Find("AdsText").GetComponent<Text>().text = "观看一段视频即可解锁";
                adsTweenCtrl = AdsTweenCtrl.startTween;
                viewAds.SetAsLastSibling();
                backGround.SetSiblingIndex(viewAds.GetSiblingIndex() - 1);
            }
            else {
                // Other chopsticks always go straight to the gold confirmation.
                unlockGold_Txt.gameObject.SetActive(true);
                LockFrame.gameObject.SetActive(false);

                unlockGold_Txt.text = tempGoldRequired_Txt.text;
                unlockGold_Txt.transform.Find("UnlockText").GetComponent<Text>().text = string.Format("是否解锁新的筷子？\n花费：");

                unlock_Cancel.gameObject.SetActive(true);
                unlock_Confirm.gameObject.SetActive(true);
                unlock_LockConfirm.gameObject.SetActive(false);

                unlock.gameObject.SetActive(true);
                unlockTweenCtrl = UnlockTweenCtrl.startTween;
                unlock.SetAsLastSibling();
                backGround.SetSiblingIndex(unlock.GetSiblingIndex() - 1);
            }
        }
        
    }

    /// <summary>
    /// Toggles the intro image between the food's normal and eating sprites and plays the matching
    /// sound. It reads m_Food_Dic, so it belongs to the Menu mode. Any sprite other than the normal
    /// one switches back to normal.
    /// </summary>
    public void IntroImageChange() {
        if (intro_Img.sprite == GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Spr_Normal) {
            intro_Img.sprite = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Spr_Eat;
            m_AudioMgr.PlayDynamicFoodEatAudioByName(int.Parse(currentPress.name));
        }
        else {
            intro_Img.sprite = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Spr_Normal;
            m_AudioMgr.PlayDynamicFoodNormalAudioByName(int.Parse(currentPress.name));
        }
    }

    /// <summary>
    /// Starts closing the ad prompt. Update hides it once the close has shrunk its background to
    /// zero.
    /// </summary>
    public void PressViewAdsCancel() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        adsTweenCtrl = AdsTweenCtrl.endTween;
    }

    /// <summary>
    /// Gold purchase for the pressed tile. With PlayerGold at 0 or less and a nonzero price, the ad
    /// prompt opens. With positive gold, the price must not exceed it, or the ad prompt opens
    /// instead. A price of 0 matches neither branch and changes nothing. Example: 500 gold and a
    /// price of 300 unlock the item and leave 200.
    /// </summary>
    public void PressUnlockConfirm() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        if (GlobalData.Instance.PlayerGold <= 0 && currentPressGold != 0) {
            if (GlobalData.Instance.PlayerGold < currentPressGold) {
                viewAds.gameObject.SetActive(true);
                viewAdsResult.gameObject.SetActive(false);
                adsTweenCtrl = AdsTweenCtrl.startTween;
                viewAds.SetAsLastSibling();
                backGround.SetSiblingIndex(viewAds.GetSiblingIndex() - 1);
            }
        }
        else {
            if (GlobalData.Instance.PlayerGold > 0 && currentPressGold != 0) {
                if (GlobalData.Instance.PlayerGold >= currentPressGold) {
                    // The tile image goes to full colour only if food_Count is above zero. The
                    // UnlockFrameImage is hidden and the name and stats are written either way.
                    if (CompareTag("Menu")) {
                        if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Count > 0) {
                            temp_Img.color = unlock_Color;
                        }
                        tempBtnUnlockImg.gameObject.SetActive(false);
                        tempTitle_Txt.text = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].name_CN;
                        class_Txt.text = string.Format("饱食度：{0}\n煮熟时间：{1}\n耐久度：{2}",
                        GetStatus("degree", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].Feed_degree), GetStatus("cook", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].cooked_Time), GetStatus("cookbad", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].cooked_bad_Time));

                        // The rarity marker follows food_Level, as in Start and PressInfo: 1, 2 and
                        // 3 map to Rare1, Rare2 and Rare3.
                        if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level == 1) {
                            currentPress.transform.Find("Rare1").gameObject.SetActive(true);
                        }
                        else if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level == 2) {
                            currentPress.transform.Find("Rare2").gameObject.SetActive(true);
                        }
                        else if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level == 3) {
                            currentPress.transform.Find("Rare3").gameObject.SetActive(true);
                        }

                        GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].unlock = true;

                        // Gold is spent, the gold number redrawn and the change saved before the
                        // popup appears. The other three branches follow the same sequence.
                        GlobalData.Instance.PlayerGold -= currentPressGold;
                        mstart.ResetNumImage();
                        mstart.ShowGoldNumber(GlobalData.Instance.PlayerGold);

                        GlobalData.Instance.SaveplayerInfo();

                        UnlockWindow(GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].name_CN, GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Spr_Normal);

                    }
                    else if (CompareTag("Theme")) {
                        // Marks the title unlocked and swaps the tile's cost display for its intro
                        // text through the parts cached in PressInfo. The popup shows the title's
                        // pot sprite.
                        temp_Img.color = unlock_Color;
                        tempBtnUnlockImg.gameObject.SetActive(false);
                        tempTitle_Txt.text = GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].name;
                        tempTitle_Txt.transform.localPosition = new Vector3(0, -223.5f, 0);

                        GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].unlock = true;

                        GlobalData.Instance.PlayerGold -= currentPressGold;
                        mstart.ResetNumImage();
                        mstart.ShowGoldNumber(GlobalData.Instance.PlayerGold);

                        GlobalData.Instance.SaveplayerInfo();
                        themeUnlockText.gameObject.SetActive(false);
                        themePointText.gameObject.SetActive(false);
                        themePointImg.gameObject.SetActive(false);
                        themeIntroText.gameObject.SetActive(true);

                        UnlockWindow(GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].name,
                            GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].title_Spr.pot);
                    }
                    else if (CompareTag("Chopsticks")) {
                        // The open intro is updated in place as well as the tile. The unlock
                        // section is hidden, the Use button shown, and the text and stats filled
                        // as in PressInfo.
                        temp_Img.color = unlock_Color;
                        temp_Img.rectTransform.sizeDelta = new Vector2(143, 143);
                        tempBtnUnlockImg.gameObject.SetActive(true);
                        tempTitle_Txt.text = GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].name_CN;
                        GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].unlock = true;

                        GlobalData.Instance.PlayerGold -= currentPressGold;
                        mstart.ResetNumImage();
                        mstart.ShowGoldNumber(GlobalData.Instance.PlayerGold);

                        GlobalData.Instance.SaveplayerInfo();

                        introUnlock.gameObject.SetActive(false);
                        introBackground.Find("Use").gameObject.SetActive(true);

                        title_Txt.text = tempTitle_Txt.text;
                        intro_Txt.text = tempIntro_Txt.text;
                        introBackground.Find("UnlockText").gameObject.SetActive(false);
                        introBackground.Find("PointText").gameObject.SetActive(false);
                        introBackground.Find("Image").gameObject.SetActive(false);
                        class_Txt.text = string.Format("打飞概率：+{0}%\n对决加成：+{1}%\n胜利金币：+{2}",
                            GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].beat, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].fightBonus * 100, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].gold);

                        UnlockWindow(GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].name_CN, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].spr.icon);
                    }
                    else if (CompareTag("Rival")) {
                        // Updates the tile and the open intro the same way and clears the New
                        // marker. It then rewrites the status and appetite/speed texts with the
                        // thresholds PressInfo uses, this time without ???.
                        temp_Img.color = unlock_Color;
                        tempBtnUnlockImg.gameObject.SetActive(true);
                        tempTitle_Txt.text = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].name_CN;
                        GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock = true;

                        GlobalData.Instance.PlayerGold -= currentPressGold;
                        mstart.ResetNumImage();
                        mstart.ShowGoldNumber(GlobalData.Instance.PlayerGold);

                        GlobalData.Instance.SaveplayerInfo();

                        introUnlock.gameObject.SetActive(false);
                        introBackground.Find("Use").gameObject.SetActive(true);
                        currentPress.transform.Find("New").gameObject.SetActive(false);

                        title_Txt.text = tempTitle_Txt.text;
                        intro_Txt.text = tempIntro_Txt.text;
                        themeUnlockText.gameObject.SetActive(false);
                        themePointText.gameObject.SetActive(false);
                        themePointImg.gameObject.SetActive(false);
                        themeIntroText.gameObject.SetActive(true);

                        UnlockWindow(GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].name_CN,
                            GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].fightSpr.icon);
                        if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp > 50) {
                            intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
                    "{2}：饱食度额外+{3}\n" +
                    "黑暗食材躲避率：{4}", GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taste.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                    "高");
                        }
                        else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp < 35) {
                            intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
                    "{2}：饱食度额外+{3}\n" +
                    "黑暗食材躲避率：{4}", GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taste.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                    "低");
                        }
                        else {
                            intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
                    "{2}：饱食度额外+{3}\n" +
                    "黑暗食材躲避率：{4}", GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taste.name,
                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                    "中");
                        }

                        if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree <= 100) {
                            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1) {
                                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "高");
                            }
                            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1) {
                                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "低");
                            }
                            else {
                                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "中");
                            }
                        }
                        else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree > 160) {
                            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1) {
                                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "高");
                            }
                            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1) {
                                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "低");
                            }
                            else {
                                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "中");
                            }
                        }
                        else {
                            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1) {
                                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "高");
                            }
                            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1) {
                                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "低");
                            }
                            else {
                                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "中");
                            }
                        }
                    }

                    // The tag change makes later runs of Start and PressInfo treat the tile as
                    // unlocked. The point display is redrawn even though no points are spent, and
                    // the unlock dialog starts closing.
                    currentPress.tag = "True";
                    mstart.ShowPointNumber(GlobalData.Instance.Playerintegral);

                    unlockTweenCtrl = UnlockTweenCtrl.endTween;
                }
                else {
                    // When gold is below the price, the ad prompt opens over the unlock dialog.
                    viewAds.gameObject.SetActive(true);
                    viewAdsResult.gameObject.SetActive(false);
                    adsTweenCtrl = AdsTweenCtrl.startTween;
                    viewAds.SetAsLastSibling();
                    backGround.SetSiblingIndex(viewAds.GetSiblingIndex() - 1);
                }
            }
        }
    }

    /// <summary>
    /// Spawns the unlock popup prefab as a child of this object and resets it to the centre at unit
    /// scale. It sets the popup's title and image, then moves it last so it draws over every panel.
    /// Theme images are shown at 0.9 scale. Each call creates a new instance.
    /// </summary>
    private void UnlockWindow(string text, Sprite image) {
        GameObject popup = Instantiate(unlockWindow, transform);
        
        popup.transform.localPosition = Vector3.zero;
        popup.transform.localScale = Vector3.one;

        UnlockWin_Txt = popup.transform.Find("TitleText").GetComponent<Text>();
        UnlockWin_Img = popup.transform.Find("IntroImage").GetComponent<Image>();

        UnlockWin_Txt.text = text;
        UnlockWin_Img.sprite = image;
        if (CompareTag("Theme")) {
            UnlockWin_Img.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }
        UnlockWin_Img.preserveAspect = true;
        popup.SetActive(true);
        popup.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Starts closing the unlock dialog. Update hides it once the close has shrunk its background
    /// to zero.
    /// </summary>
    public void PressUnlockCancel() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        unlockTweenCtrl = UnlockTweenCtrl.endTween;
    }

    /// <summary>
    /// Handler for the ad prompt's watch button. The two ad-unlock IDs each request their own block
    /// through MainStart. Any other tile requests the general block and first sets isCollAds,
    /// unless the daily ad flag is already set. In that case the result line shows the daily limit
    /// message instead.
    /// </summary>
    public void CollectionViewAds() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        if (int.Parse(currentPress.name) == 5011) {
            mstart.PlayMobgiAds("YOUR_BLOCK_ID_5");
        }
        else if (int.Parse(currentPress.name) == 1004) {
            mstart.PlayMobgiAds("YOUR_BLOCK_ID_6");
        }
        else {
            // isDailyAds is read from GlobalData; this class never sets it.
            if (!GlobalData.Instance.isDailyAds) {
                isCollAds = true;
                mstart.PlayMobgiAds("YOUR_BLOCK_ID_1");
            }
            else {
                viewAdsResult_Txt.text = "今日广告获取金币已达上限\n"
                + "请明日再尝试!";
                viewAdsResult.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the result line and starts closing the ad prompt.
    /// </summary>
    public void PrtessAdsResultReturn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        viewAdsResult.gameObject.SetActive(false);
        adsTweenCtrl = AdsTweenCtrl.endTween;
    }

    /// <summary>
    /// Makes the pressed tile the current chopsticks or avatar. Presses are ignored once the button
    /// has been disabled for the item already in use. It saves the new ID and shows this tile's
    /// Using marker. It hides every other tile's marker by comparing tile names with the new ID,
    /// then disables the button.
    /// </summary>
    public void PressUseBtn(Image image, Button button) {
        if (button.enabled) {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
            if (CompareTag("Chopsticks")) {
                image.sprite = usedChop_Spr;
                // temp_Btn is the tile cached by PressInfo, so its name is the record ID.
                GlobalData.Instance.curUsingChop = int.Parse(temp_Btn.name);
                GlobalData.Instance.SaveplayerInfo();
                tempUsingImg.gameObject.SetActive(true);

                for (int i = 0; i < coll_Btn.Count; i++) {
                    if (coll_Btn[i].name != GlobalData.Instance.curUsingChop.ToString()) {
                        coll_Btn[i].transform.Find("Using").gameObject.SetActive(false);
                    }
                }

                button.enabled = false;
            }
            else if (CompareTag("Rival")) {
                image.sprite = usedChop_Spr;
                GlobalData.Instance.curUsingAvatar = int.Parse(temp_Btn.name);
                GlobalData.Instance.SaveplayerInfo();
                tempUsingImg.gameObject.SetActive(true);

                for (int i = 0; i < coll_Btn.Count; i++) {
                    if (coll_Btn[i].name != GlobalData.Instance.curUsingAvatar.ToString()) {
                        coll_Btn[i].transform.Find("Using").gameObject.SetActive(false);
                    }
                }

                button.enabled = false;
            }
        }
    }

    public void PressInfoClose() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        tweenCtrl = TweenCtrl.endTween;
    }

    /// <summary>
    /// Adds each child of the scroll content to coll_Btn in child order and wires its click to
    /// PressInfo. The tile object is held in a variable declared inside the loop, so each listener
    /// captures its own tile.
    /// </summary>
    private void GetScrollRectBtn() {
        for (int i = 0; i < collections_ScrollRect.content.childCount; i++) {
            GameObject collectionsBtn_Obj = collections_ScrollRect.content.GetChild(i).gameObject;
            Button collectionsBtn = collectionsBtn_Obj.GetComponent<Button>();
            coll_Btn.Add(collections_ScrollRect.content.GetChild(i).GetComponent<Button>());
            collectionsBtn.onClick.AddListener(() => {
                PressInfo(collectionsBtn_Obj);
            });
        }
    }

    /// <summary>
    /// Runs in three passes: gather each tile's parts, read the food records into the staging
    /// lists, then write them onto the tiles by index. The last pass sets each tile's tag to the
    /// unlock flag and its name to the food ID.
    /// </summary>
    private void GetMenuDic() {
        for (int i = 0; i < coll_Btn.Count; i++) {
            btn_Txt.Add(coll_Btn[i].transform.Find("Text").GetComponent<Text>());
            btn_Img.Add(coll_Btn[i].transform.Find("BtnImage").GetComponent<Image>());
            btnUnlockImg.Add(coll_Btn[i].transform.Find("UnlockFrameImage"));
            btn_Intro_Txt.Add(coll_Btn[i].transform.Find("IntroText").GetComponent<Text>());
            btn_Class_Txt.Add(coll_Btn[i].transform.Find("ClassText").GetComponent<Text>());

            btnGoldRequired_Txt_List.Add(coll_Btn[i].transform.Find("GoldText").GetComponent<Text>());
            btnPointRequired_Txt_List.Add(coll_Btn[i].transform.Find("PointText").GetComponent<Text>());
        }

        // Food keys are read as consecutive from 10000, and the last four records are left out.
        // With 24 records, the loop reads keys 10000 to 10019 and fills 20 tiles. Tile i gets key
        // 10000 + i, so there must be at least that many tiles.
        for (int i = 10000; i < GlobalData.Instance.m_Food_Dic.Count - 4 + 10000; i++) {
            sprite_Icon_List.Add(GlobalData.Instance.m_Food_Dic[i].food_Spr_Normal);
            title_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].name_CN);
            intro_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].description_CN);
            class_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].ko_food.name);
            // A title_ID of 0 gets the "通用" theme label. Any other ID names a record in
            // m_Title_Dic.
            if (GlobalData.Instance.m_Food_Dic[i].title_ID == 0) {
                theme_Str_List.Add("通用");
            }
            else {
                theme_Str_List.Add(GlobalData.Instance.m_Title_Dic[GlobalData.Instance.m_Food_Dic[i].title_ID].name);
            }
            
            // bool.ToString gives "True" or "False". These strings become the tile tags that
            // Start, PressInfo and the confirm paths test.
            status_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].unlock.ToString());
            goldRequired_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].money_buy.ToString());
            pointRequired_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].money_integral.ToString());
            id_Str_List.Add(i.ToString());

            if (GlobalData.Instance.m_Food_Dic[i].unlock) {
                if (GlobalData.Instance.m_Food_Dic[i].food_Level == 1) {
                    coll_Btn[i - 10000].transform.Find("Rare1").gameObject.SetActive(true);
                }
                else if (GlobalData.Instance.m_Food_Dic[i].food_Level == 2) {
                    coll_Btn[i - 10000].transform.Find("Rare2").gameObject.SetActive(true);
                }
                else if (GlobalData.Instance.m_Food_Dic[i].food_Level == 3) {
                    coll_Btn[i - 10000].transform.Find("Rare3").gameObject.SetActive(true);
                }
            }
        }

        // All tiles start greyed; Start later restores full colour where it applies.
        for (int i = 0; i < sprite_Icon_List.Count; i++) {
            btn_Img[i].sprite = sprite_Icon_List[i];
            btn_Img[i].color = lock_Color;
            btn_Img[i].preserveAspect = true;

            btn_Intro_Txt[i].text = string.Format("{0}\n\n分类：{1}\n主题：{2}", intro_Str_List[i], class_Str_List[i], theme_Str_List[i]);

            coll_Btn[i].tag = status_Str_List[i];

            btnGoldRequired_Txt_List[i].text = goldRequired_Str_List[i];
            btnPointRequired_Txt_List[i].text = pointRequired_Str_List[i];

            coll_Btn[i].name = id_Str_List[i];
        }
    }

    /// <summary>
    /// Gathers each tile's parts, then fills tile i from title key i + 100 for every title, taking
    /// the icon from m_Title_Spr_Dic. Keys must run consecutively from 100, with one tile per
    /// title.
    /// </summary>
    private void GetThemeDic() {
        for (int i = 0; i < coll_Btn.Count; i++) {
            btn_Txt.Add(coll_Btn[i].transform.Find("Text").GetComponent<Text>());
            btn_Img.Add(coll_Btn[i].transform.Find("BtnImage").GetComponent<Image>());
            btnUnlockImg.Add(coll_Btn[i].transform.Find("UnlockFrameImage"));
            btn_Intro_Txt.Add(coll_Btn[i].transform.Find("IntroText").GetComponent<Text>());

            btnGoldRequired_Txt_List.Add(coll_Btn[i].transform.Find("GoldText").GetComponent<Text>());
            btnPointRequired_Txt_List.Add(coll_Btn[i].transform.Find("PointText").GetComponent<Text>());
        }

        for (int i = 100; i < GlobalData.Instance.m_Title_Dic.Count + 100; i++) {
            btn_Txt[i - 100].text = GlobalData.Instance.m_Title_Dic[i].name; 
            btn_Img[i - 100].color = lock_Color;
            btn_Img[i - 100].sprite = GlobalData.Instance.m_Title_Spr_Dic[i].icon;
            btn_Intro_Txt[i - 100].text = GlobalData.Instance.m_Title_Dic[i].description;

            btnGoldRequired_Txt_List[i - 100].text = GlobalData.Instance.m_Title_Dic[i].buy_gold.ToString();
            btnPointRequired_Txt_List[i - 100].text = GlobalData.Instance.m_Title_Dic[i].lock_integral.ToString();
            coll_Btn[i - 100].tag = GlobalData.Instance.m_Title_Dic[i].unlock.ToString();

            coll_Btn[i - 100].name = i.ToString();
        }
    }

    /// <summary>
    /// Same layout for rivals, with keys from 5000 and icons from m_FightSpr_Dic. UnlockFrameImage
    /// is on exactly for the unlocked rivals.
    /// </summary>
    private void GetRivalDic() {
        for (int i = 0; i < coll_Btn.Count; i++) {
            btn_Txt.Add(coll_Btn[i].transform.Find("Text").GetComponent<Text>());
            btn_Img.Add(coll_Btn[i].transform.Find("BtnImage").GetComponent<Image>());
            btnUnlockImg.Add(coll_Btn[i].transform.Find("UnlockFrameImage"));
            btn_Intro_Txt.Add(coll_Btn[i].transform.Find("IntroText").GetComponent<Text>());

            btnPointRequired_Txt_List.Add(coll_Btn[i].transform.Find("PointText").GetComponent<Text>());
            btnGoldRequired_Txt_List.Add(coll_Btn[i].transform.Find("GoldText").GetComponent<Text>());
        }

        for (int i = 5000; i < GlobalData.Instance.m_AI_Dic.Count + 5000; i++) {
            btn_Txt[i - 5000].text = GlobalData.Instance.m_AI_Dic[i].name_CN;
            btn_Img[i - 5000].sprite = GlobalData.Instance.m_FightSpr_Dic[i].icon;
            btn_Img[i - 5000].color = lock_Color;
            btn_Img[i - 5000].preserveAspect = true;

            if (GlobalData.Instance.m_AI_Dic[i].unlock) {
                btnUnlockImg[i - 5000].gameObject.SetActive(true);
            }
            else {
                btnUnlockImg[i - 5000].gameObject.SetActive(false);
            }

            btn_Intro_Txt[i - 5000].text = GlobalData.Instance.m_AI_Dic[i].description_CN;

            // Point-unlocked rivals show the plain integral, which Start parses. Food-unlocked
            // rivals show "x" and the count, for example "x5", along with the food's sprite. Start
            // parses the text only in the first case.
            if (GlobalData.Instance.m_AI_Dic[i].unlockFoodId == 0) {
                btnPointRequired_Txt_List[i - 5000].text = GlobalData.Instance.m_AI_Dic[i].integral.ToString();
            }
            else {
                btnPointRequired_Txt_List[i - 5000].text = string.Format("x{0}", GlobalData.Instance.m_AI_Dic[i].unlockFoodNum);
                coll_Btn[i - 5000].transform.Find("Image").GetComponent<Image>().sprite =
                    GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[i].unlockFoodId].food_Spr_Normal;
            }
            btnGoldRequired_Txt_List[i - 5000].text = GlobalData.Instance.m_AI_Dic[i].unlockGold.ToString();

            coll_Btn[i - 5000].tag = GlobalData.Instance.m_AI_Dic[i].unlock.ToString();

            coll_Btn[i - 5000].name = i.ToString();
        }
    }

    /// <summary>
    /// Keys run from 1000, and chopstick tiles have no point text.
    /// </summary>
    private void GetChopsticksDic() {
        for (int i = 0; i < coll_Btn.Count; i++) {
            btn_Txt.Add(coll_Btn[i].transform.Find("Text").GetComponent<Text>());
            btn_Img.Add(coll_Btn[i].transform.Find("Image").Find("BtnImage").GetComponent<Image>());
            btn_Intro_Txt.Add(coll_Btn[i].transform.Find("IntroText").GetComponent<Text>());
            btnUnlockImg.Add(coll_Btn[i].transform.Find("UnlockFrameImage"));

            btnGoldRequired_Txt_List.Add(coll_Btn[i].transform.Find("GoldText").GetComponent<Text>());
        }

        for (int i = 1000; i < GlobalData.Instance.m_Chop_Dic.Count + 1000; i++) {
            btn_Txt[i - 1000].text = GlobalData.Instance.m_Chop_Dic[i].name_CN;
            // The icon is assigned only when the m_ChopSpr_Dic entry has one. Otherwise the tile
            // keeps the sprite it already had. The sprite itself is read from the chopstick
            // record's spr.
            if (GlobalData.Instance.m_ChopSpr_Dic[i].icon != null) {
                btn_Img[i - 1000].sprite = GlobalData.Instance.m_Chop_Dic[i].spr.icon;
            }
            btn_Img[i - 1000].color = lock_Color;

            btn_Intro_Txt[i - 1000].text = GlobalData.Instance.m_Chop_Dic[i].description_CN;

            if (GlobalData.Instance.m_Chop_Dic[i].unlock) {
                btnUnlockImg[i - 1000].gameObject.SetActive(true);
            }
            else {
                btnUnlockImg[i - 1000].gameObject.SetActive(false);
            }
            btnGoldRequired_Txt_List[i - 1000].text = GlobalData.Instance.m_Chop_Dic[i].buy_gold.ToString();

            coll_Btn[i - 1000].tag = GlobalData.Instance.m_Chop_Dic[i].unlock.ToString();

            coll_Btn[i - 1000].name = i.ToString();
        }
    }

    /// <summary>
    /// Scrolls the list back to the position captured at the end of Awake.
    /// </summary>
    public void ResetMenus() {
        collections_ScrollRect.verticalNormalizedPosition = defaultPos;
    }

    /// <summary>
    /// Turns a food stat into a one-character rating. degree: 5 or less is low, 6 to 8 medium,
    /// above 8 high. cook: 5 or less is fast, 6 medium, above 6 slow. cookbad: below 30 is low, 30
    /// to 39 medium, 40 or more high. An unknown key returns null.
    /// </summary>
    private string GetStatus(string key, int stat) {
        string result = null;
        if (key == "degree") {
            if (stat <= 5) {
                result = "低";
            }
            else if (stat > 8) {
                result = "高";
            }
            else {
                result = "中";
            }
        }
        else if (key == "cook") {
            if (stat <= 5) {
                result = "快";
            }
            else if (stat > 6) {
                result = "慢";
            }
            else {
                result = "中";
            }
        }
        else if (key == "cookbad") {
            if (stat < 30) {
                result = "低";
            }
            else if (stat >= 40) {
                result = "高";
            }
            else {
                result = "中";
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the rival's exp threshold for the current level. Levels 1 to 8 each map to their own
    /// field; any other level returns 0.
    /// </summary>
    private float GetCurLevelupExp(int curLevel, int avatarId) {
        float temp_LevelupExp = 0;
        switch (curLevel) {
            case 1:
                temp_LevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_OneExp;
                break;
            case 2:
                temp_LevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_TwoExp;
                break;
            case 3:
                temp_LevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_ThreeExp;
                break;
            case 4:
                temp_LevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_FourExp;
                break;
            case 5:
                temp_LevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_FiveExp;
                break;
            case 6:
                temp_LevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_SixExp;
                break;
            case 7:
                temp_LevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_SevenExp;
                break;
            case 8:
                temp_LevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_EightExp;
                break;
            default:
                break;
        }

        return temp_LevelupExp;
    }

    /// <summary>
    /// Returns the food's threshold for the current level. Level 0 reads level_OneExp, levels 1 and
    /// 2 both read level_TwoExp, and any other level returns 0. PressInfo calls it only below level
    /// 3.
    /// </summary>
    private float GetCurFoodLevelupExp(int curLevel, int foodId) {
        float temp_LevelupExp = 0;
        switch (curLevel) {
            case 0:
                temp_LevelupExp = GlobalData.Instance.m_Food_Dic[foodId].level_OneExp;
                break;
            case 1:
                temp_LevelupExp = GlobalData.Instance.m_Food_Dic[foodId].level_TwoExp;
                break;
            case 2:
                temp_LevelupExp = GlobalData.Instance.m_Food_Dic[foodId].level_TwoExp;
                break;

            default:
                break;
        }

        return temp_LevelupExp;
    }

    /// <summary>
    /// Completes the unlock of the tile cached by PressInfo without touching PlayerGold. It updates
    /// the tile, the open intro and the rival texts as the Rival branch of PressUnlockConfirm does.
    /// It then tags the tile True and starts closing the unlock dialog. It needs currentPress and
    /// the temp fields from the last PressInfo call.
    /// </summary>
    public void Unlock_5011() {
        temp_Img.color = unlock_Color;
        tempBtnUnlockImg.gameObject.SetActive(true);
        tempTitle_Txt.text = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].name_CN;
        GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock = true;

        GlobalData.Instance.SaveplayerInfo();

        introUnlock.gameObject.SetActive(false);
        introBackground.Find("Use").gameObject.SetActive(true);
        currentPress.transform.Find("New").gameObject.SetActive(false);

        title_Txt.text = tempTitle_Txt.text;
        intro_Txt.text = tempIntro_Txt.text;
        themeUnlockText.gameObject.SetActive(false);
        themePointText.gameObject.SetActive(false);
        themePointImg.gameObject.SetActive(false);
        themeIntroText.gameObject.SetActive(true);

        UnlockWindow(GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].name_CN,
            GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].fightSpr.icon);
        if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp > 50) {
            intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
    "{2}：饱食度额外+{3}\n" +
    "黑暗食材躲避率：{4}", GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
            GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
            GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taste.name,
            GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
            "高");
        }
        else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp < 35) {
            intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
    "{2}：饱食度额外+{3}\n" +
    "黑暗食材躲避率：{4}", GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
            GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
            GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taste.name,
            GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
            "低");
        }
        else {
            intro_Status.text = string.Format("{0}：饱食度额外+{1}\n" +
    "{2}：饱食度额外+{3}\n" +
    "黑暗食材躲避率：{4}", GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
            GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
            GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taste.name,
            GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
            "中");
        }

        if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree <= 100) {
            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1) {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "高");
            }
            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1) {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "低");
            }
            else {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "中");
            }
        }
        else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree > 160) {
            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1) {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "高");
            }
            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1) {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "低");
            }
            else {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "中");
            }
        }
        else {
            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1) {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "高");
            }
            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1) {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "低");
            }
            else {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "中");
            }
        }

        currentPress.tag = "True";

        unlockTweenCtrl = UnlockTweenCtrl.endTween;
    }

    /// <summary>
    /// Chopstick counterpart of Unlock_5011: it unlocks the cached tile without charging gold. It
    /// sets the same size, texts and intro state as the Chopsticks branch of PressUnlockConfirm,
    /// shows the popup, tags the tile True and starts closing the unlock dialog.
    /// </summary>
    public void Unlock_1004() {
        temp_Img.color = unlock_Color;
        temp_Img.rectTransform.sizeDelta = new Vector2(143, 143);
        tempBtnUnlockImg.gameObject.SetActive(true);
        tempTitle_Txt.text = GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].name_CN;
        GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].unlock = true;

        GlobalData.Instance.SaveplayerInfo();

        introUnlock.gameObject.SetActive(false);
        introBackground.Find("Use").gameObject.SetActive(true);

        title_Txt.text = tempTitle_Txt.text;
        intro_Txt.text = tempIntro_Txt.text;
        introBackground.Find("UnlockText").gameObject.SetActive(false);
        introBackground.Find("PointText").gameObject.SetActive(false);
        introBackground.Find("Image").gameObject.SetActive(false);
        class_Txt.text = string.Format("打飞概率：+{0}%\n对决加成：+{1}%\n胜利金币：+{2}",
            GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].beat, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].fightBonus * 100, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].gold);

        UnlockWindow(GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].name_CN, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].spr.icon);

        currentPress.tag = "True";

        unlockTweenCtrl = UnlockTweenCtrl.endTween;
    }
}
