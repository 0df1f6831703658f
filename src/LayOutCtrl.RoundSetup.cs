/*
 * Each time the component is enabled and not paused, the two-player chopstick round is reset to
 * its starting state. OnEnable clears the per-round collections and score displays, then calls
 * ChooseChops to set the chopstick sprites and InitAI to reset the shared flags and timers. InitAI
 * also destroys leftover food, picks a random unlocked title, builds that title's items and grid,
 * and collects its usable foods. It finishes by placing the chopsticks, filling in the avatars and
 * names, and setting servingMgr to match. Most data comes from the dictionaries on
 * GlobalData.Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public partial class LayOutCtrl : MonoBehaviour
{
    void OnEnable()
	{
        // On a resume from pause the whole reset is skipped, so the round keeps its current state.
        if (!isPause)//是否暂停
        {
            startTime = 4;
            pause.gameObject.SetActive(true);
            // A chop id of 0 means none has been chosen, so the default 1000 is used for display;
            // InitAI later saves that same default.
            if (GlobalData.Instance.curUsingChop != 0)
            {
                ChooseChops(GlobalData.Instance.curUsingChop);
            }
            else
            {
                ChooseChops(1000);
            }
            // The clear must come before InitAI, because InitAI adds the chosen title and then
            // reads it back as title_Dic[0].
            title_Dic.Clear();
            currentFood.Clear();
            currentFood_Num.Clear();
            todoOther = false;
            fight = false;
            isLoosenOneChop = false;
            isLoosenTwoChop = false;
            OneDegree = 0;
            TwoDegree = 0;
            m_GameOver.gameObject.SetActive(false);
            m_UI.gameObject.SetActive(false);
            iTems_One.transform.GetComponent<Image>().enabled = false;
            iTems_Two.transform.GetComponent<Image>().enabled = false;
            isRedSelect = false;
            isBlueSelect = false;
            redReady.sprite = notReady;
            blueReady.sprite = notReady;
            InitAI();
            currentLevel = 1;
            MenuFood();
            redDegreeBar.value = 0;
            blueDegreeBar.value = 0;
            myPercent_Txt.text = "0";
            rivalPercent_Txt.text = "0";
            // Counts outside 0..999 are shown capped at 999, so 1200 displays as 999; a negative
            // count also displays as 999.
            if (vectory_One >= 0 && vectory_One <= 999)
            {
                ShowRedVictoryNumber(vectory_One);
            }
            else
            {
                ShowRedVictoryNumber(999);
            }
            if (vectory_Two >= 0 && vectory_Two <= 999)
            {
                ShowBlueVictoryNumber(vectory_Two);
            }
            else
            {
                ShowBlueVictoryNumber(999);
            }
        }
	}
    void ChooseChops(int id)
    {//出现筷子
        // The list is cleared first, so chops[0] is the chop chosen for this round.
        chops.Clear();
        chops.Add(GlobalData.Instance.m_Chop_Dic[id]);
        // Both pieces of the pair show the same sprite from the chosen chop.
        chopOne_One.GetComponent<Image>().sprite = chops[0].spr.spr;
        chopOne_Two.GetComponent<Image>().sprite = chops[0].spr.spr;
    }
    /// <summary>
    /// Resets every per-round flag, timer, counter and enum state, and rebuilds the board for a
    /// newly drawn title. The steps run in order: clear state, destroy old food, choose the title,
    /// build its items, collect its foods, then set up the players and the match intro.
    /// </summary>
    void InitAI()
    {
        DoubleDespawnAll();
        servingMgr = ServingMgr.close;
        foodOneCookMgr = FoodOneCookMgr.cookOver;
        foodTwoCookMgr = FoodTwoCookMgr.cookOver;
        foodSpCookMgr = FoodSpCookMgr.cookOver;
        levelResultOne = LevelResultOne.noResult;
        levelResultTwo = LevelResultTwo.noResult;
        oneBack = OneBack.normal;
        twoBack = TwoBack.normal;
        resetOne = ResetOne.resetOver;
        resetTwo = ResetTwo.resetOver;

        bowen1.gameObject.SetActive(false);
        bowen2.gameObject.SetActive(false);

        particle_NowOne.gameObject.SetActive(false);
        particle_NowTwo.gameObject.SetActive(false);
        lvRival.gameObject.SetActive(false);
        heiRival.gameObject.SetActive(false);
        lvMy.gameObject.SetActive(false);
        heiMy.gameObject.SetActive(false);
        unlockTitle.Clear();
        curUnlockFood.Clear();
        comboOne.gameObject.SetActive(false);
        comboTwo.gameObject.SetActive(false);

        Chop_One_T = 0f;
        Chop_Two_T = 0f;

        isFoodMove = false;
        isGetMoveFood = false;
        selectTime = 0;
        isSetParent = false;
        getMove = false;
        isGetHit = false;
        isHit = false;
        isSpecial = false;

        // These flags start true, unlike most others here, so the movement, sound and countdown
        // steps are ready to fire once each.
        isChopOneMoving = true;
        isChopTwoMoving = true;
        isPlayOneHot = true;
        isPlayTwoHot = true;

        isPlaySpark = true;

        isPush_One = true;
        isPush_Two = true;

        EatSpOne = false;
        isRivalEatsp = false; isActiveThrow_One = false;
        isResetThrow_One = false;
        isOneThrow = false;
        throwOneTimer = 0;

        isActiveThrow_Two = false;
        isResetThrow_Two = false;
        EatSpTwo = false;
        isTwoThrow = false;
        throwTwoTimer = 0;
        isThrowFood_Two = false;
        isCreateThrowTwo = false;
        isMyEatsp = false;
        isGetSpMiss_Two = false;
        throwFoodTwo = null;

        SpMissValue_One = 0;
        SpMissValue_Two = 0;

        combo_One = 0;
        combo_Two = 0;

        targetGrid_List.Clear();

        foodSelect.Clear();

        foodSp = null;

        foodOneCookBadTimer.Clear();
        foodTwoCookBadTimer.Clear();
        foodOne_Alpha.Clear();
        foodTwo_Alpha.Clear();

        DestroyFoodPrefabs();//摧毁食物
        DestroyMoveFoodPrefabs();//摧毁摆放食物

        pressA = false;
        pressS = false;
        pressD = false;
        pressW = false;
        isPressWRelease = false;

        pressLeft = false;
        pressDown = false;
        pressRight = false;
        pressUp = false;
        isPressUpRelease = false;

        isCountDown_Three = true;
        isCountDown_Two = true;
        isCountDown_One = true;
        isCountDown_Zero = true;
        isFirstServing = true;
        isShowResult = true;

        

        isPressUpRelease = false;
        isPressWRelease = false;
        isAPressed = false;
        isAPressedUp = false;
        isAPressed_2P = false;
        isAPressedUp_2P = false;
        isDPressed = false;
        isDPressedUp = false;
        isDPressed_2P = false;
        isDPressedUp_2P = false;
        isWPressed = false;
        isWPressed_2P = false;
        isGetTipChance = false;

        // Title keys are read as consecutive integers from 100; with three titles the keys checked
        // are 100, 101 and 102.
        for (int index = 100; index < 100 + GlobalData.Instance.m_Title_Dic.Count; index++)
        {
            if (GlobalData.Instance.m_Title_Dic[index].unlock)
            {
                unlockTitle.Add(index);
            }
        }
        // Each leftover item's GameObject is destroyed before CreateItems builds the items for the
        // new title.
        for (int index = 0; index < m_foodItem.Count; index++)
        {
            GameObject.Destroy(m_foodItem[index].gameObject);
        }


        // Unity's integer Random.Range excludes its upper bound, so the index falls in 0..Count-1.
        // If no title is unlocked, Range(0,0) returns 0 and unlockTitle[0] throws.
        int titleIndex = Random.Range(0, unlockTitle.Count);
        title_Dic.Add(GlobalData.Instance.m_Title_Dic[unlockTitle[titleIndex]]);
        qipao.gameObject.SetActive(false);

       
        // Both the item creation and the move-grid list are keyed by the chosen title's ID.
        CreateItems(title_Dic[0].ID );//推食物
        GetRanMoveGridList(title_Dic[0].ID );
       
        background.GetComponent<Image>().sprite = GlobalData.Instance.m_Title_Dic[unlockTitle[titleIndex]].title_Spr.background;
        pot.GetComponent<Image>().sprite = GlobalData.Instance.m_Title_Dic[unlockTitle[titleIndex]].title_Spr.pot;
        pot.GetComponent<Image>().SetNativeSize();


        // Food keys are read from 10000, and the last four keys by count are left out; with 20
        // foods only 10000..10015 are checked.
        for (int index = 10000; index < GlobalData.Instance.m_Food_Dic.Count - 4 + 10000; index++)
        {
            if (GlobalData.Instance.m_Food_Dic[index].unlock)
            {
               
                // A title_ID of 0 lets an unlocked food join every title as well as its own.
                if (GlobalData.Instance.m_Food_Dic[index].title_ID == title_Dic[0].ID || GlobalData.Instance.m_Food_Dic[index].title_ID == 0)
                {
                    curUnlockFood.Add(index);
                }
            }
        }
        // The title's fill fraction times the item count is truncated to an int; a fill of 0.6
        // with 12 items gives 7.2, so the value is 7.
        fillingValue = (int)(GlobalData.Instance.m_Title_Dic[unlockTitle[titleIndex]].fill * m_foodItem.Count);

        ChopsticksOne.transform.position = One_origin;
        ChopsticksTwo.transform.position = Two_origin;
        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 0);
        // The second pair is turned 180 degrees to face the other player. The start points and
        // angles are read only after this reset, so they match the origins.
        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 180);
        start_point_One = ChopsticksOne.transform.position;
        start_point_Two = ChopsticksTwo.transform.position;
        oneEular = ChopsticksOne.transform.eulerAngles.z;
        twoEular = ChopsticksTwo.transform.eulerAngles.z;
        m_UI.gameObject.SetActive(true);
        // An id of 0 means unset: avatar 5000 and chop 1000 become the defaults, and each change
        // is saved right away.
        if(GlobalData.Instance.curUsingAvatar == 0)
        {
            GlobalData.Instance.curUsingAvatar = 5000;
            GlobalData.Instance.SaveplayerInfo();
        }
        if (GlobalData.Instance.curUsingChop == 0)
        {
            GlobalData.Instance.curUsingChop = 1000;
            GlobalData.Instance.SaveplayerInfo();
        }
        // Both sides use the avatar entry for curUsingAvatar. Each name joins one
        // GetRandomName(true) result with one GetRandomName(false) result.
        redAvatar.sprite = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].fightSpr.icon;
        redAvatar.preserveAspect = true;
        redName.text = string.Format("{0}{1}", GetRandomName(true), GetRandomName(false));
        blueAvatar.sprite = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].fightSpr.icon;
        blueAvatar.preserveAspect = true;
        blueName.text = string.Format("{0}{1}", GetRandomName(true), GetRandomName(false));
        match.gameObject.SetActive(true);
        uictrl.ShowDice();
        // The chopsticks, the buttons for both players, and the degree and percent displays stay
        // hidden while the match intro and dice are shown.
        ChopsticksOne.gameObject.SetActive(false);
        ChopsticksTwo.gameObject.SetActive(false);

        btnA.gameObject.SetActive(false);
        btnD.gameObject.SetActive(false);
        btnW.gameObject.SetActive(false);

        btnA_2P.gameObject.SetActive(false);
        btnD_2P.gameObject.SetActive(false);
        btnW_2P.gameObject.SetActive(false);

        redDegree.gameObject.SetActive(false);
        blueDegree.gameObject.SetActive(false);

        myPercent.gameObject.SetActive(false);
        rivalPercent.gameObject.SetActive(false);

        // Switching to match is the last step, so it happens only after the whole board and UI
        // have been reset.
        servingMgr = ServingMgr.match;
    }
}
