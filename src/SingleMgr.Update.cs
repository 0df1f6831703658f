using System.Collections.Generic;
using UnityEngine;
using BrowserExp;
using UnityEngine.UI;
using System.Linq;
public partial class SingleMgr : MonoBehaviour
{

    /// <summary>
    /// Runs once per frame, and the blocks below run in a fixed order. A state set early is
    /// therefore handled later in the same frame: the countdown's end sets servingMgr to
    /// firstStart, and the serving switch further down acts on it before the frame ends.
    /// </summary>
    private void Update()
    {
        // Each non-idle value fires its Animator trigger once and drops back to idle, so a request
        // (startTween, or resualtTween from the result code) plays one animation instead of
        // re-triggering every frame.
        switch (goldAddtweenCtrl)
        {
            case GoldAddTweenCtrl.startTween:
                goldAnima.SetTrigger("Add");
                goldAddtweenCtrl = GoldAddTweenCtrl.idle;
                break;
            case GoldAddTweenCtrl.resualtTween:
                goldAnima.SetTrigger("Result");
                goldAddtweenCtrl = GoldAddTweenCtrl.idle;
                break;
            default:
                break;
        }
        // The start countdown runs only while the countdown image is showing and the game is not
        // paused. InitAI sets startTime to 4, so the digits run down from the highest index.
        if (countdown.gameObject.activeSelf && !isPause)
        {
            if (startTime>0)
            {
                startTime -= Time.deltaTime;
                // The digit shown is the remaining time truncated toward zero: 2.7 s shows
                // numberBig_Spr[2], and a last frame that overshoots to -0.02 still truncates to
                // index 0.
                countdown.GetComponent<Image>().sprite = numberBig_Spr[(int)startTime];
                // The truncated value stays the same for many frames, so the four isCountDown
                // flags (set true again by InitAI) let each of 3, 2, 1 and 0 play the CountDown
                // sound only once.
                if ((int)startTime == 3 && isCountDown_Three)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                    isCountDown_Three = false;
                }
                if ((int)startTime == 2 && isCountDown_Two)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                    isCountDown_Two = false;
                }
                if ((int)startTime == 1 && isCountDown_One)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                    isCountDown_One = false;
                }
                if ((int)startTime == 0 && isCountDown_Zero)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                    isCountDown_Zero = false;
                }
                // The sprite changes between digits, so aspect and native size are reapplied every
                // frame to fit the image to the current digit.
                countdown.GetComponent<Image>().preserveAspect = true;
                countdown.GetComponent<Image>().SetNativeSize();
            }
            else if(startTime <= 0)
            {
                // Reached on the first frame that startTime is at or below zero. Hiding the
                // countdown object makes the outer check fail from the next frame on, so this
                // hand-off runs once per match.
                m_singleStartWindow.gameObject.SetActive(false);
                singleStartBackground.gameObject.SetActive(false);
                countdown.gameObject.SetActive(false);
                // The pause button becomes usable and fully opaque only now, after the countdown.
                pause.GetComponent<Button>().enabled = true;
                pause.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                singleStartMenu_Txt.text = null;
                todoOther = false;
                isServing = true;
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Serving);
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Hot);
                servingMgr = ServingMgr.firstStart;
            }
        }
        switch (servingMgr)
        {
            //第一次上菜匹配
            case ServingMgr.match:
                // The match state shows the opponent search for 2.5 s. servingFoodTimer is shared
                // by every serving state, so it is zeroed at each hand-off. The rival is rolled on
                // the first frame the timer is in [1.5, 2.5); at 2.5 s the gameplay UI is revealed
                // and serving rests in close.
                todoOther = true;
                if (servingFoodTimer < 2.5f)
                {
                    servingFoodTimer += Time.deltaTime;
                }
                else
                {
                    servingFoodTimer = 0;
                    //隐藏匹配
                    match.gameObject.SetActive(false);
                    //赋值筷子，解锁筷子层
                    ChopsticksOne.gameObject.SetActive(true);
                    // Both halves of the rival's pair take the sprite of the chop named by the
                    // current level's chop_ID. OnEnable sets the player's pair from curUsingChop.
                    chopTwo_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[level_Dic[currentLevel_ID].chop_ID].spr.spr;
                    chopTwo_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[level_Dic[currentLevel_ID].chop_ID].spr.spr;
                    ChopsticksTwo.gameObject.SetActive(true);
                    btnA.gameObject.SetActive(true);
                    btnD.gameObject.SetActive(true);
                    btnW.gameObject.SetActive(true);
                    myDegree.gameObject.SetActive(true);
                    rivalDegree.gameObject.SetActive(true);
                    myPercent.gameObject.SetActive(true);
                    rivalPercent.gameObject.SetActive(true);
                    myName.gameObject.SetActive(true);
                    rivalName.gameObject.SetActive(true);
                    gold.gameObject.SetActive(true);
                    SingleStartWindow();
                    // No case in this switch handles close, so serving idles here until servingMgr
                    // is set again.
                    servingMgr = ServingMgr.close;
                }
                if (servingFoodTimer >= 1.5f && servingFoodTimer < 2.5f)
                {
                    // isMatchOver, cleared by InitAI, limits the roll to one frame even though the
                    // window lasts a full second.
                    if (!isMatchOver)
                    {
                        // CancelInvoke with no arguments stops every pending Invoke on this
                        // component before the final rival is shown.
                        CancelInvoke();
                        blueName.text = string.Format("{0}{1}", GetRandomName(true), GetRandomName(false));
                        // Random.Range with int bounds excludes the upper bound, so this picks a
                        // key from 5000 to 5000 + Count - 1. With six AI entries that is 5000 to
                        // 5005, so every key in that range must exist in m_AI_Dic.
                        blueAvatar.sprite = GlobalData.Instance.m_AI_Dic[UnityEngine.Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000)].fightSpr.icon;
                        blueAvatar.preserveAspect = true;
                        match.GetComponent<Animator>().SetBool("Avatar", true);
                        // The in-game rival label copies the rolled name, so the match panel and
                        // the HUD show the same name.
                        rivalName_Txt.text = blueName.text;
                        isMatchOver = true;
                    }
                }
                break;
            //第一次上菜
            case ServingMgr.firstStart:
                // firstStart runs every frame. It shows the serving banner and the qipao object
                // and holds curServingCount at 0, so the stop state passes 0 to ServingFood. After
                // servingFoodTimerEnd seconds it clears the four press flags and moves to stop.
                todoOther = true;
                servingTime.gameObject.SetActive(true);
                qipao.gameObject.SetActive(true);
                servingTime_Txt.text = "第一次上菜";
                curServingCount = 0;
                if (servingFoodTimer < servingFoodTimerEnd)
                {
                    servingFoodTimer += Time.deltaTime;
                }
                else
                {
                    pressA = false;
                    pressS = false;
                    pressD = false;
                    pressW = false;
                    servingMgr = ServingMgr.stop;
                    servingFoodTimer = 0;
                }
                break;
            //之后上菜
            case ServingMgr.start:
                todoOther = true;
                // The banner counts from currentLevel + 1 and shows the final-serving text when
                // that number equals half of curAllMenu. With curAllMenu 6, currentLevel 2 gives 3
                // == 3.0, and the final text appears.
                if (currentLevel + 1 != curAllMenu * 0.5f)
                {
                    // ChangeChineseNum converts the serving number into the text placed in the
                    // format string.
                    servingTime_Txt.text = string.Format("第{0}次上菜", ChangeChineseNum(currentLevel + 1));
                }
                else
                {
                    servingTime_Txt.text = "最后一次上菜";
                }
                servingTime.gameObject.SetActive(true);
                if (servingFoodTimer < servingFoodTimerEnd)
                {
                    servingFoodTimer += Time.deltaTime;
                }
                else
                {
                    // Later servings pass currentLevel to ServingFood through curServingCount,
                    // captured when the banner ends.
                    curServingCount = currentLevel;
                    pressA = false;
                    pressS = false;
                    pressD = false;
                    pressW = false;
                    servingMgr = ServingMgr.stop;
                    servingFoodTimer = 0;
                }
                break;
            //停止上菜
            case ServingMgr.stop:
                // isServing makes ServingFood run once each time the flag is set. The countdown's
                // end sets it for the first serving.
                if (isServing)
                {
                    ServingFood(curServingCount);
                    isServing = false;
                }
                servingTime.gameObject.SetActive(false);
                m_AudioMgr.RevertBattleCurrentMusic();
                todoOther = false;
                // A player stick that is partway out (Chop_One_T above 0) is forced into the
                // release sequence with a fresh timer. isPush_One makes the next W press capture a
                // new start point.
                if (Chop_One_T > 0)
                {
                    isLoosenOneChop = true;
                    ChopOne_Loosen_Time = 0;
                    isPush_One = true;
                    jiaquOne = false;
                    isWPressed = false;
                    pressS = false;
                    pressW = false;
                }
                // The rival's stick is released the same way, unless it already holds food
                // (now_Two) or is in the eat animation, which resets the stick when it ends.
                if (Chop_Two_T > 0 && !now_Two)
                {
                    if (!EatChopTwo)
                    {
                        isLoosenTwoChop = true;
                        ChopTwo_Loosen_Time = 0;
                        AI_Push = false;
                        jiaquTwo = false;
                    }
                }
                // Clash hit flags are cleared and both combo badges hidden as each serving begins.
                isGetHit = false;
                isHit = false;
                comboOne.gameObject.SetActive(false);
                comboTwo.gameObject.SetActive(false);
                servingMgr = ServingMgr.close;
                break;
            default:
                break;
        }

        // First dish batch. cooking lasts foodOneCookTime seconds; cooked runs for one frame to
        // put the dishes into play; cookBad then counts each dish toward burning. The second batch
        // and the special dish below repeat the same three steps.
        switch (foodOneCookMgr)
        {
            //菜激活
            case FoodOneCookMgr.cooking:
                if (foodOneCookTimer < foodOneCookTime)
                {
                    foodOneCookTimer += Time.deltaTime;
                    // While cooking, every dish is kept on layer 0 and covered by its tinted
                    // Panel, both reapplied each frame. The cooked step reverses both.
                    for (int i = 0; i < foodOne.Count; i++)
                    {
                        foodOne[i].gameObject.layer = 0;
                        Transform food = foodOne[i].Find("Food(Clone)");
                        // The tint depends on the round's title id. 101, 100 and 102 each get
                        // their own colour at 0.8 alpha; any other id leaves the Panel untouched.
                        if (title_Dic[0].ID == 101)
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 100)
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 102)
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                        }
                    }
                }
                else
                {
                    // The timer is zeroed at the hand-off so the next batch starts from 0.
                    foodOneCookMgr = FoodOneCookMgr.cooked;
                    foodOneCookTimer = 0;
                }
                // When 2.5 seconds or less of cooking remain, this clears isPlayOneHot once per
                // batch. Nothing else reads the flag.
                if (foodOneCookTime - foodOneCookTimer >= 0 && foodOneCookTime - foodOneCookTimer < 2.5f && isPlayOneHot)
                {
                    isPlayOneHot = false;
                }
                break;
            //菜激活结束
            case FoodOneCookMgr.cooked:
                // Setting missTip to true lets an empty grab show the miss popup again. A special
                // throw that hits clears it.
                missTip = true;
                for (int i = 0; i < foodOne.Count; i++)
                {
                    // A dish goes to the front of the rival's preference list when its food's
                    // ko_food equals the rival's kingof, but stays behind the special dish if that
                    // is first. Example: prefer_Food [foodSp, a] with a matching dish d becomes
                    // [foodSp, d, a]; a dish that does not match is appended, giving [foodSp, a,
                    // d].
                    if (GlobalData.Instance.m_Food_Dic[menuFood[0]].ko_food == fight_Dic[ChopsticksTwo].kingof)
                    {
                        if (prefer_Food.Count != 0)
                        {
                            if (prefer_Food[0] == foodSp)
                            {
                                prefer_Food.Insert(1, foodOne[i]);
                            }
                            else
                            {
                                prefer_Food.Insert(0, foodOne[i]);
                            }
                        }
                        else
                        {
                            prefer_Food.Insert(0, foodOne[i]);
                        }
                    }
                    else
                    {
                        prefer_Food.Add(foodOne[i]);
                    }
                    // Dictionary.Add throws if the Transform is already a key, so no dish of this
                    // batch may still be in currentFood when the batch is cooked.
                    currentFood.Add(foodOne[i], GlobalData.Instance.m_Food_Dic[menuFood[0]]);
                    // The burn step removes the m_foodItem index of the slot that shares this
                    // dish's local position, so these numbers are used as m_foodItem indices.
                    currentFood_Num.Add(foodOne_Num[i]);
                    // The Food layer (m_UISpecialMask) is the one the grab raycasts hit. Before this
                    // the dish stayed on layer 0 while cooking.
                    foodOne[i].gameObject.layer = m_UISpecialMask;
                    // The cooking Panel is hidden and a floating effect is spawned inside the
                    // dish: fuDong2 for title 101, fuDong for any other title. It is centred at
                    // unit scale, with its shui and shui1 images white at 0.8 alpha.
                    Transform food = foodOne[i].Find("Food(Clone)");
                    food.Find("Panel").gameObject.SetActive(false);
                    if (title_Dic[0].ID == 101)
                    {
                        GameObject fd2 = Instantiate(fuDong2, food);
                        fd2.transform.localPosition = Vector3.zero;
                        fd2.transform.localScale = Vector3.one;
                        fd2.transform.Find("shui").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                        fd2.transform.Find("shui1").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    }
                    else
                    {
                        GameObject fd = Instantiate(fuDong, food);
                        fd.transform.localPosition = Vector3.zero;
                        fd.transform.localScale = Vector3.one;
                        fd.transform.Find("shui").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                        fd.transform.Find("shui1").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    }
                    // The dish is no longer counted as cooking.
                    curCookFood.Remove(foodOne[i]);
                }
                // isFoodMove turns on the per-frame FoodMove call. Priority runs after prefer_Food
                // has its new entries, and isCookingOne lets cookBad start counting.
                isFoodMove = true;
                Priority();
                isCookingOne = true;
                foodOneCookMgr = FoodOneCookMgr.cookBad;
                break;
            //菜烧坏
            case FoodOneCookMgr.cookBad:
                if (isCookingOne && !todoOther)
                {
                    for (int i = 0; i < foodOne.Count; i++)
                    {
                        if (foodOne[i] != moveFood_Trans)
                        {
                            // Each dish has its own timer in foodOneCookBadTimer, capped at
                            // foodOneCookBadTime. In the last 5 seconds the dish image spins
                            // forward and its child spins backward at 100 degrees per second. With
                            // foodOneCookBadTime 20, spinning starts at 15 s.
                            if (foodOneCookBadTimer[i] < foodOneCookBadTime)
                            {
                                foodOneCookBadTimer[i] += Time.deltaTime;
                            }
                            if (foodOneCookBadTimer[i] < foodOneCookBadTime)
                            {
                                if (foodOneCookBadTime - foodOneCookBadTimer[i] <= 5)
                                {
                                    foodOne[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                    foodOne[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                }
                            }
                            // Once the timer is full, the dish keeps spinning and its alpha drops
                            // by 1 per second, so a dish at alpha 1 fades out in one second.
                            // MoveTowards lands exactly on 0, which lets the transparent-white
                            // comparison below match.
                            if (foodOneCookBadTimer[i] >= foodOneCookBadTime)
                            {
                                foodOne[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                foodOne[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                if (foodOne_Alpha[i] > 0)
                                {
                                    foodOne_Alpha[i] = Mathf.MoveTowards(foodOne_Alpha[i], 0, Time.deltaTime);
                                    foodOne[i].GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, foodOne_Alpha[i]);
                                }
                                if (foodOne[i].GetChild(0).GetComponent<Image>().color == new Color(1, 1, 1, 0))
                                {
                                    // A burned dish is hidden and removed from prefer_Food,
                                    // currentFood and currentFood_Num.
                                    foodOne[i].gameObject.SetActive(false);
                                    //烧毁时候，将优先吃列表里面的食物移除
                                    for (int j = 0; j < prefer_Food.Count; j++)
                                    {
                                        if (prefer_Food[j] == foodOne[i] && prefer_Food.Contains(prefer_Food[j]))
                                        {
                                            prefer_Food.Remove(prefer_Food[j]);
                                        }
                                    }

                                    for (int j = 0; j < currentFood.Count; j++)
                                    {

                                        // currentFood keys are matched by local position, not by
                                        // reference. ElementAt walks the dictionary from the start
                                        // for each j, and the Mush sound plays once for each key
                                        // removed.
                                        if (foodOne[i].localPosition == currentFood.ElementAt(j).Key.localPosition)
                                        {
                                            if (currentFood.ContainsKey(currentFood.ElementAt(j).Key))
                                            {
                                                m_AudioMgr.PlayDynamicAudioByName(MusicType.Mush);
                                                currentFood.Remove(currentFood.ElementAt(j).Key);
                                            }
                                        }
                                    }

                                    for (int j = 0; j < m_foodItem.Count; j++)
                                    {
                                        // The slot index is also found by local position.
                                        // List.Remove takes out only the first matching value.
                                        if (m_foodItem[j].localPosition == foodOne[i].localPosition)
                                        {
                                            if (currentFood_Num.Contains(j))
                                            {
                                                currentFood_Num.Remove(j);
                                            }
                                        }
                                    }
                                }
                                // When no dish is left in play, this batch stops decaying, and
                                // LevelChange runs if isLevelChange is set. The check sits inside
                                // the full-timer branch, so it runs only while handling a dish
                                // whose burn timer has run out.
                                if (currentFood.Count == 0)
                                {
                                    isCookingOne = false;
                                    if (isLevelChange)
                                    {
                                        LevelChange();
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }

        // The second batch repeats the first with foodTwo, foodTwoCookTime, foodTwoCookBadTimer
        // and menuFood[1]; the steps and rules are the same.
        switch (foodTwoCookMgr)
        {
            //菜激活
            case FoodTwoCookMgr.cooking:
                if (foodTwoCookTimer < foodTwoCookTime)
                {
                    foodTwoCookTimer += Time.deltaTime;
                    for (int i = 0; i < foodTwo.Count; i++)
                    {
                        foodTwo[i].gameObject.layer = 0;
                        Transform food = foodTwo[i].Find("Food(Clone)");
                        if (title_Dic[0].ID == 101)
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 100)
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 102)
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                        }
                    }
                }
                else
                {
                    foodTwoCookMgr = FoodTwoCookMgr.cooked;
                    foodTwoCookTimer = 0;
                }
                // As in batch one, isPlayTwoHot is cleared once when 2.5 s or less of cooking
                // remain.
                if (foodTwoCookTime - foodTwoCookTimer >= 0 && foodTwoCookTime - foodTwoCookTimer < 2.5f && isPlayTwoHot)
                {
                    isPlayTwoHot = false;
                }
                break;
            //菜激活结束
            case FoodTwoCookMgr.cooked:
                missTip = true;
                for (int i = 0; i < foodTwo.Count; i++)
                {
                    // Batch two uses menuFood[1] both for the ko_food test and for the currentFood
                    // value.
                    if (GlobalData.Instance.m_Food_Dic[menuFood[1]].ko_food == fight_Dic[ChopsticksTwo].kingof)
                    {
                        if (prefer_Food.Count != 0)
                        {
                            if (prefer_Food[0] == foodSp)
                            {
                                prefer_Food.Insert(1, foodTwo[i]);
                            }
                            else
                            {
                                prefer_Food.Insert(0, foodTwo[i]);
                            }
                        }
                        else
                        {
                            prefer_Food.Insert(0, foodTwo[i]);
                        }
                    }
                    else
                    {
                        prefer_Food.Add(foodTwo[i]);
                    }
                    currentFood.Add(foodTwo[i], GlobalData.Instance.m_Food_Dic[menuFood[1]]);
                    currentFood_Num.Add(foodTwo_Num[i]);
                    foodTwo[i].gameObject.layer = m_UISpecialMask;
                    Transform food = foodTwo[i].Find("Food(Clone)");
                    food.Find("Panel").gameObject.SetActive(false);
                    if (title_Dic[0].ID == 101)
                    {
                        GameObject fd2 = Instantiate(fuDong2, food);
                        fd2.transform.localPosition = Vector3.zero;
                        fd2.transform.localScale = Vector3.one;
                        fd2.transform.Find("shui").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                        fd2.transform.Find("shui1").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    }
                    else
                    {
                        GameObject fd = Instantiate(fuDong, food);
                        fd.transform.localPosition = Vector3.zero;
                        fd.transform.localScale = Vector3.one;
                        fd.transform.Find("shui").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                        fd.transform.Find("shui1").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    }
                    curCookFood.Remove(foodTwo[i]);
                }
                isFoodMove = true;
                Priority();
                isCookingTwo = true;
                foodTwoCookMgr = FoodTwoCookMgr.cookBad;
                break;
            //菜烧坏
            case FoodTwoCookMgr.cookBad:
                // Same decay rules as batch one, with this batch's own per-dish timers and alphas.
                if (isCookingTwo && !todoOther)
                {
                    for (int i = 0; i < foodTwo.Count; i++)
                    {
                        if (foodTwo[i] != moveFood_Trans)
                        {
                            if (foodTwoCookBadTimer[i] < foodTwoCookBadTime)
                            {
                                foodTwoCookBadTimer[i] += Time.deltaTime;
                            }
                            if (foodTwoCookBadTimer[i] < foodTwoCookBadTime)
                            {
                                if (foodTwoCookBadTime - foodTwoCookBadTimer[i] <= 5)
                                {
                                    foodTwo[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                    foodTwo[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                }
                            }
                            if (foodTwoCookBadTimer[i] >= foodTwoCookBadTime)
                            {
                                foodTwo[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                foodTwo[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                if (foodTwo_Alpha[i] > 0)
                                {
                                    foodTwo_Alpha[i] = Mathf.MoveTowards(foodTwo_Alpha[i], 0, Time.deltaTime);
                                    foodTwo[i].GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, foodTwo_Alpha[i]);
                                }
                                if (foodTwo[i].GetChild(0).GetComponent<Image>().color == new Color(1, 1, 1, 0))
                                {
                                    foodTwo[i].gameObject.SetActive(false);
                                    for (int j = 0; j < prefer_Food.Count; j++)
                                    {
                                        if (prefer_Food[j] == foodTwo[i] && prefer_Food.Contains(prefer_Food[j]))
                                        {
                                            prefer_Food.Remove(prefer_Food[j]);
                                        }
                                    }
                                    for (int j = 0; j < currentFood.Count; j++)
                                    {
                                        if (foodTwo[i].localPosition == currentFood.ElementAt(j).Key.localPosition)
                                        {
                                            if (currentFood.ContainsKey(currentFood.ElementAt(j).Key))
                                            {
                                                m_AudioMgr.PlayDynamicAudioByName(MusicType.Mush);
                                                currentFood.Remove(currentFood.ElementAt(j).Key);
                                            }
                                        }
                                    }
                                    for (int j = 0; j < m_foodItem.Count; j++)
                                    {
                                        if (m_foodItem[j].localPosition == foodTwo[i].localPosition)
                                        {
                                            if (currentFood_Num.Contains(j))
                                            {
                                                currentFood_Num.Remove(j);
                                            }
                                        }
                                    }
                                }
                                if (currentFood.Count == 0)
                                {
                                    isCookingTwo = false;
                                    if (isLevelChange)
                                    {
                                        LevelChange();
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }

        // The special dish is a single Transform, foodSp, rather than a list. Its cooking step
        // tints it like the batches but has no hot flag.
        switch (foodSpCookMgr)
        {
            //菜激活
            case FoodSpCookMgr.cooking:
                if (foodSpCookTimer < foodSpCookTime)
                {
                    foodSpCookTimer += Time.deltaTime;
                    foodSp.gameObject.layer = 0;
                    Transform eat = foodSp.Find("Food(Clone)");
                    if (title_Dic[0].ID == 101)
                    {
                        eat.Find("Panel").gameObject.SetActive(true);
                        eat.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                    }
                    else if (title_Dic[0].ID == 100)
                    {
                        eat.Find("Panel").gameObject.SetActive(true);
                        eat.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                    }
                    else if (title_Dic[0].ID == 102)
                    {
                        eat.Find("Panel").gameObject.SetActive(true);
                        eat.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                    }
                }
                else
                {
                    foodSpCookMgr = FoodSpCookMgr.cooked;
                    foodSpCookTimer = 0;
                }
                break; 
            //菜激活结束
            case FoodSpCookMgr.cooked:
                missTip = true;
                // The special dish always goes to index 0 of prefer_Food. This is why batch dishes
                // that match the rival check for foodSp there and insert at index 1.
                prefer_Food.Insert(0,foodSp);
                // Its food data is looked up by parsing the GameObject's name, so foodSp must be
                // named with a numeric food id; int.Parse throws FormatException otherwise.
                currentFood.Add(foodSp, GlobalData.Instance.m_Food_Dic[int.Parse(foodSp.gameObject.name)]);
                currentFood_Num.Add(foodSp_Num);
                foodSp.gameObject.layer = m_UISpecialMask;
                Transform food = foodSp.Find("Food(Clone)");
                food.Find("Panel").gameObject.SetActive(false);
                if (title_Dic[0].ID==101)
                {
                    GameObject fd2 = Instantiate(fuDong2, food);
                    fd2.transform.localPosition = Vector3.zero;
                    fd2.transform.localScale = Vector3.one;
                    fd2.transform.Find("shui").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    fd2.transform.Find("shui1").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    // Unity names an instantiated object after its prefab plus "(Clone)", so these
                    // Find calls reach the effect just spawned. The food's name picks which extra
                    // child to show; 10023 and 10026 show the same one.
                    if (foodSp.name == "10023")
                    {
                        food.Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10024")
                    {
                        food.Find("fudong2(Clone)").Find("lvyanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10025")
                    {
                        food.Find("fudong2(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10026")
                    {
                        food.Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                }
                else
                {
                    GameObject fd = Instantiate(fuDong, food);
                    fd.transform.localPosition = Vector3.zero;
                    fd.transform.localScale = Vector3.one;
                    fd.transform.Find("shui").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    fd.transform.Find("shui1").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    if (foodSp.name == "10023")
                    {
                        food.Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10024")
                    {
                        food.Find("fudong(Clone)").Find("lvyanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10025")
                    {
                        food.Find("fudong(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10026")
                    {
                        food.Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                }
                curCookFood.Remove(foodSp);
                isFoodMove = true;
                Priority();
                isCookingSp = true;
                foodSpCookMgr = FoodSpCookMgr.cookBad;
                break;
            //菜烧坏
            case FoodSpCookMgr.cookBad:
                if (isCookingSp && !todoOther)
                {
                    if(foodSp!=null)
                    {
                        if (currentFood.ContainsKey(foodSp))
                        {
                            if (foodSp != moveFood_Trans)
                            {
                                if (foodSpCookBadTimer < foodSpCookBadTime)
                                {
                                    foodSpCookBadTimer += Time.deltaTime;
                                }
                                if (foodSpCookBadTimer < foodSpCookBadTime)
                                {
                                    if (foodSpCookBadTime - foodSpCookBadTimer <= 5)
                                    {
                                        foodSp.GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                        foodSp.GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                    }
                                }
                                if (foodSpCookBadTimer >= foodSpCookBadTime)
                                {
                                    foodSp.GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                    foodSp.GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                    if (foodSp_Alpha > 0)
                                    {
                                        foodSp_Alpha = Mathf.MoveTowards(foodSp_Alpha, 0, Time.deltaTime);
                                        foodSp.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, foodSp_Alpha);
                                    }
                                    if (foodSp.GetChild(0).GetComponent<Image>().color == new Color(1, 1, 1, 0))
                                    {
                                        // Unlike the batches, the special dish is not removed from
                                        // prefer_Food here.
                                        foodSp.gameObject.SetActive(false);
                                        for (int j = 0; j < currentFood.Count; j++)
                                        {
                                            if (foodSp.localPosition == currentFood.ElementAt(j).Key.localPosition)
                                            {
                                                if (currentFood.ContainsKey(currentFood.ElementAt(j).Key))
                                                {
                                                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Mush);
                                                    currentFood.Remove(currentFood.ElementAt(j).Key);
                                                }
                                            }
                                        }
                                        for (int j = 0; j < m_foodItem.Count; j++)
                                        {
                                            if (m_foodItem[j].localPosition == foodSp.localPosition)
                                            {
                                                if (currentFood_Num.Contains(j))
                                                {
                                                    currentFood_Num.Remove(j);
                                                }
                                            }
                                        }
                                    }
                                    // Same end-of-play check as the batches, gated by isCookingSp.
                                    if (currentFood.Count == 0)
                                    {
                                        isCookingSp = false;
                                        if (isLevelChange)
                                        {
                                            LevelChange();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }

        switch (levelResultOne)
        {
            case LevelResultOne.chibao:
                LevelResultTransOne.GetComponent<Image>().sprite = chibao_Spr;
                LevelResultTransOne.gameObject.SetActive(true);
                LevelResultTransTwo.localEulerAngles = new Vector3(0, 0, 0);
                todoOther = true;
                if (levelResultOneTime < levelResultOneTimer)
                {
                    levelResultOneTime += Time.deltaTime;
                }
                else
                {
                    levelResultOne =LevelResultOne.over;
                    levelResultOneTime = 0;
                }
                break;
            case LevelResultOne.chiwan:
                LevelResultTransOne.GetComponent<Image>().sprite = chiwan_Spr;
                LevelResultTransOne.gameObject.SetActive(true);
                LevelResultTransTwo.localEulerAngles = new Vector3(0, 0, 0);
                todoOther = true;
                if (levelResultOneTime < levelResultOneTimer)
                {
                    levelResultOneTime += Time.deltaTime;
                }
                else
                {
                    levelResultOne =LevelResultOne.over;
                    levelResultOneTime = 0;
                }
                break;
            case LevelResultOne.over:
                LevelResultTransOne.gameObject.SetActive(false);
                // over lasts one frame. It hides the banner, shows the results, and passes the win
                // gold, points, streak and eat counts to ShowSingleGameOver(true, ...). It also
                // adds a win to the round's title and to the chop in use, saving each.
                m_Resluts.gameObject.SetActive(true);
                CloseSpParticle();
                uictrl.ShowSingleGameOver(true, level_gold_win, level_int_win,Inarow,eatCountSort_Dic);
                GlobalData.Instance.m_Title_Dic[title_Dic[0].ID].title_WinCount++;
                GlobalData.Instance.SaveTitleCount();
                GlobalData.Instance.m_Chop_Dic[GlobalData.Instance.curUsingChop].chop_WinCount++;
                GlobalData.Instance.SaveChopWinCount();
                GlobalData.Instance.SaveBattleResult();
                isLevelCtrl = true;
                levelResultOne = LevelResultOne.unlock;
                break;
            case LevelResultOne.unlock:
                // The unlock window waits until the Win clip stops. The state then becomes
                // noResult, which no case handles, so the sequence ends.
                if (!m_AudioMgr.m_ConstSourceMap[MusicType.Win].isPlaying)
                {
                    UnlockWindow(GlobalData.Instance.Playerintegral);
                    levelResultOne = LevelResultOne.noResult;
                }
                break;
        }

        // Loss sequence, mirroring the win one. It passes false with the fail gold and points,
        // skips the title and chop win counts, and waits for the Fail clip instead.
        switch (levelResultTwo)
        {
            case LevelResultTwo.chibao:
                LevelResultTransTwo.GetComponent<Image>().sprite = chibao_Spr;
                LevelResultTransTwo.gameObject.SetActive(true);
                todoOther = true;
                if (levelResultTwoTime < levelResultTwoTimer)
                {
                    levelResultTwoTime += Time.deltaTime;
                }
                else
                {
                    levelResultTwo =LevelResultTwo.over;
                    levelResultTwoTime = 0;
                }
                break;
            case LevelResultTwo.chiwan:
                LevelResultTransTwo.GetComponent<Image>().sprite = chiwan_Spr;
                LevelResultTransTwo.gameObject.SetActive(true);
                todoOther = true;
                if (levelResultTwoTime < levelResultTwoTimer)
                {
                    levelResultTwoTime += Time.deltaTime;
                }
                else
                {
                    levelResultTwo =LevelResultTwo.over;
                    levelResultTwoTime = 0;
                }
                break;
            case LevelResultTwo.over:
                LevelResultTransTwo.gameObject.SetActive(false);
                m_Resluts.gameObject.SetActive(true);
                CloseSpParticle();
                uictrl.ShowSingleGameOver(false, level_gold_fail, level_int_fail,Inarow,eatCountSort_Dic);
                GlobalData.Instance.SaveBattleResult();
                isLevelCtrl = true;
                levelResultTwo = LevelResultTwo.unlock;
                break;
            case LevelResultTwo.unlock:
                if (!m_AudioMgr.m_ConstSourceMap[MusicType.Fail].isPlaying)
                {
                    UnlockWindow(GlobalData.Instance.Playerintegral);
                    levelResultTwo = LevelResultTwo.noResult;
                }
                break;
        }
        //判断信赖度来决定胜负
        if (winOne)
        {
            // winOne settles the match by the degree bars: the higher bar wins. If the bars are
            // equal, the raw degrees decide, and the player wins unless AI_Degree is strictly
            // higher, so 40 against 40 is a win. winOne is cleared at the end, so each set is
            // judged once.
            m_AudioMgr.StopBattleCurrentMusic();
            if (myDegreeBar.value>rivalDegreeBar.value)
            {
                // isresults makes sure gold, points and the streak are granted once per match.
                // Every result path clears it, and InitAI sets it again for the next match.
                if (isresults)
                {
                    // Win: the streak grows by one, ConfirmResult and GetEatCountDic run before
                    // the tween and the chiwan banner, and the win gold and points are added to
                    // GlobalData and saved right away.
                    Inarow += 1;
                    ConfirmResult();
                    GetEatCountDic();
                    goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                    levelResultOne = LevelResultOne.chiwan;
                    GlobalData.Instance.PlayerGold += level_gold_win;
                    GlobalData.Instance.Playerintegral += level_int_win;
                    GlobalData.Instance.SaveplayerInfo();
                    todoOther = true;
                    isresults = false;
                    showResults = true;
                }
            }
            else if (myDegreeBar.value < rivalDegreeBar.value)
            {
                if (isresults)
                {
                    // Loss: the same steps without touching Inarow, using the fail gold and points
                    // and the loss banner.
                    ConfirmResult();
                    GetEatCountDic();
                    todoOther = true;
                    goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                    levelResultTwo = LevelResultTwo.chiwan;
                    GlobalData.Instance.PlayerGold += level_gold_fail;
                    GlobalData.Instance.Playerintegral += level_int_fail;
                    GlobalData.Instance.SaveplayerInfo();
                    isresults = false;
                    showResults = true;
                }
            }
            else if (rivalDegreeBar.value == myDegreeBar.value)
            {
                if (isresults)
                {
                    if (AI_Degree > player_Degree)
                    {
                        ConfirmResult();
                        GetEatCountDic();
                        todoOther = true;
                        goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                        levelResultTwo = LevelResultTwo.chiwan;
                        GlobalData.Instance.PlayerGold += level_gold_fail;
                        GlobalData.Instance.Playerintegral += level_int_fail;
                        GlobalData.Instance.SaveplayerInfo();
                        isresults = false;
                        showResults = true;
                    }
                    else
                    {
                        Inarow += 1;
                        ConfirmResult();
                        GetEatCountDic();
                        goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                        levelResultOne = LevelResultOne.chiwan;
                        GlobalData.Instance.PlayerGold += level_gold_win;
                        GlobalData.Instance.Playerintegral += level_int_win;
                        GlobalData.Instance.SaveplayerInfo();
                        todoOther = true;
                        isresults = false;
                        showResults = true;
                    }
                }
            }
            winOne = false;
        }
        // The full-feed check runs every frame, separately from winOne. The player wins when
        // player_Degree reaches the Feed_degree of the player's avatar; otherwise the rival wins
        // when AI_Degree reaches its own Feed_degree. The player is tested first, so if both pass
        // in one frame the player wins.
        if (player_Degree >= GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].Feed_degree)
        {
            // Battle music is stopped on every frame the threshold is met, while isresults limits
            // the rewards to one grant.
            m_AudioMgr.StopBattleCurrentMusic();
            if (isresults)
            {
                todoOther = true;
                Inarow += 1;
                ConfirmResult();
                GetEatCountDic();
                // Both full-feed results play the Burpe sound and use the chibao banner rather
                // than chiwan.
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Burpe);
                goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                levelResultOne = LevelResultOne.chibao;
                GlobalData.Instance.PlayerGold += level_gold_win;
                GlobalData.Instance.Playerintegral += level_int_win;
                GlobalData.Instance.SaveplayerInfo();
                isresults = false;
                showResults = true;
            }
        }
        else if (AI_Degree >= fight_Dic[ChopsticksTwo].Feed_degree)
        {
            m_AudioMgr.StopBattleCurrentMusic();
            if (isresults)
            {
                todoOther = true;
                ConfirmResult();
                GetEatCountDic();
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Burpe);
                goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                levelResultTwo = LevelResultTwo.chibao;
                GlobalData.Instance.PlayerGold += level_gold_fail;
                GlobalData.Instance.Playerintegral += level_int_fail;
                GlobalData.Instance.SaveplayerInfo();
                isresults = false;
                showResults = true;
            }
        }

        //松手后动态演出一
        if (isLoosenOneChop)
        {
            // Player release. The degree bar is enabled only while this runs. jiaquOne plays the
            // chopOne animation on the first frame. After the player avatar's pickSpeed seconds,
            // the item under the stick is raycast and now_One decides between a catch and a miss.
            myDegreeBar.enabled = true;
            if (jiaquOne)
            {
                aniOne.Play("chopOne");
                jiaquOne = false;
            }
            ChopOne_Loosen_Time += Time.deltaTime;
            if (ChopOne_Loosen_Time > GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].pickSpeed)
            {
                jiaquOne = true;
                ChopOne_Loosen_Time = 0;
                isLoosenOneChop = false;
                Chop_One_T = 0;
                // RayCastOnUISpecial runs on the frame the release ends, before now_One and
                // now_food_One are read.
                RayCastOnUISpecial(iTems_One);
                if (now_One)
                {
                    // A food id of 0 ends this frame's Update here, so every block after it waits
                    // until the next frame.
                    if (now_food_One == 0)
                    {
                        return;
                    }
                    // isTripleFood adds 3 to this food's count and total instead of 1, and the
                    // counts are saved right away.
                    if (GlobalData.Instance.isTripleFood)
                    {
                        GlobalData.Instance.m_Food_Dic[now_food_One].food_Count += 3;
                        GlobalData.Instance.m_Food_Dic[now_food_One].food_TotalCount += 3;
                    }
                    else
                    {
                        GlobalData.Instance.m_Food_Dic[now_food_One].food_Count++;
                        GlobalData.Instance.m_Food_Dic[now_food_One].food_TotalCount++;
                    }
                    GlobalData.Instance.SaveFoodCount();
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip1);
                    // Ids 10023, 10024 and 10026 start the throw sequence instead of eating. 10025
                    // plays its own eat sound, shows a +money_Create popup from the Single pool at
                    // the item, shows the kinpika effect, then eats normally. Any other id plays
                    // its eat sound and eats.
                    if (now_food_One == 10023)
                    {
                        EatSpOne = true;
                    }
                    else if (now_food_One == 10024)
                    {
                        EatSpOne = true;
                    }
                    else if(now_food_One == 10026)
                    {
                        EatSpOne = true;
                    }
                    else if (now_food_One == 10025)
                    {
                        m_AudioMgr.PlayDynamicFoodEatAudioByName(10025);
                        Transform money = m_PoorMgr.SpawnGoldPlus("Single");
                        money.GetComponent<Text>().text = string.Format("+{0}", GlobalData.Instance.m_Food_Dic[now_food_One].money_Create);
                        money.transform.localScale = Vector3.one;
                        money.transform.position = iTems_One.transform.position;
                        money.gameObject.SetActive(true);
                        EatChopOne = true;
                        kinpika.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_AudioMgr.PlayDynamicFoodEatAudioByName(now_food_One);
                        EatChopOne = true;
                    }
                    // The stick's angle at the catch is stored in oneEular, and both the eat and
                    // the throw sequences restore it when they end.
                    oneEular = ChopsticksOne.transform.eulerAngles.z;
                    isGetTipChance = false;
                    now_One = false;
                }
                else
                {
                    // A miss while not being knocked back shows the ripple at the item, rotated by
                    // a random 0 to 359 degrees (Random.Range excludes 360), and sends the stick
                    // home. When isOneBeBack is set, all of this is skipped.
                    if (!isOneBeBack)
                    {
                        bowen1.position = iTems_One.transform.position;
                        bowen1.gameObject.SetActive(true);
                        bowen1.transform.GetComponent<ParticleSystem>().Stop();
                        bowen1.transform.GetComponent<ParticleSystem>().Play();
                        int bo = UnityEngine.Random.Range(0, 360);
                        bowen1.transform.eulerAngles = new Vector3(0, 0, bo);
                        // The combo reset, miss popup and ChopEmpty happen only while missTip is
                        // true. A special throw that hits clears missTip, and a cooked dish sets
                        // it again.
                        if (missTip)
                        {
                            if (combo_One > 0)
                            {
                                combo_One = 0;
                                comboOne.gameObject.SetActive(false);
                            }
                            Transform miss = m_PoorMgr.SpawnMiss("Single");
                            miss.GetComponent<Image>().sprite = kong;
                            miss.transform.localScale = Vector3.one;
                            miss.transform.position = iTems_One.transform.position;
                            miss.gameObject.SetActive(true);
                            ChopEmpty();
                        }
                        m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip0);
                        ChopsticksOne.transform.position = start_point_One;
                        Chop_One_T = 0;
                        if (Chop_One_T == 0)
                        {
                            isPush_One = true;
                        }
                    }

                }
            }
        }
        else
        {
            myDegreeBar.enabled = false;
        }
        if (EatChopOne)
        {
            // Eat animation. The stick slides down 130 units per second and turns at 160 degrees
            // per second: forward while z is 0 to 90, backward while z is above 270. Once its
            // local y passes -1000, it returns to its start point and angle, the held item image
            // is hidden, and the next push is armed.
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Chew);
            eatOneTime += Time.deltaTime;
            ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * 130, 0);
            if (ChopsticksOne.transform.eulerAngles.z >= 0 && ChopsticksOne.transform.eulerAngles.z <= 90)
            {
                ChopsticksOne.transform.Rotate(Vector3.forward * Time.deltaTime * 160);
            }
            if(ChopsticksOne.transform.eulerAngles.z > 270 && ChopsticksOne.transform.eulerAngles.z <= 360)
            {
                ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * 160);
            }
            if (ChopsticksOne.transform.localPosition.y < -1000)
            {
                EatChopOne = false;
                ChopsticksOne.transform.position = start_point_One;
                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                iTems_One.GetComponent<Image>().enabled = false;
                Chop_One_T = 0;
                if (Chop_One_T == 0)
                {
                    isPush_One = true;
                }
                eatOneTime = 0;
            }
        }
        // Player throw sequence. A wind-up turns the stick 60 degrees past oneEular while it
        // drops, holds 0.1 s, then swings back while rising and lets go of the food halfway. The
        // two branches below cover a start angle of 0 to 100 and of 260 to 360.
        if (EatSpOne)
        {
            if(oneEular<0)
            {
                oneEular = 0;
            }
            if (!isResetThrow_One)
            {
                // Example with oneEular 20: the wind-up turns forward to 80 degrees, the food is
                // released once z falls to (20 + 60) / 2 = 40, and the sequence ends when z passes
                // 0 and reads between 350 and 360.
                if (oneEular>=0 && oneEular<=100)
                {
                    if (!isOneThrow)
                    {
                        if (ChopsticksOne.transform.eulerAngles.z < oneEular + 60)
                        {
                            ChopsticksOne.transform.Rotate(Vector3.forward * Time.deltaTime * 300);
                            ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * 130, 0);
                        }
                        else
                        {
                            if(throwOneTimer<0.1f)
                            {
                                throwOneTimer += Time.deltaTime;
                            }
                            else
                            {
                                isOneThrow = true;
                            }
                        }
                    }
                    if (isOneThrow)
                    {
                        if (!isActiveThrow_One)
                        {
                            if (ChopsticksOne.transform.eulerAngles.z <= (oneEular + 60) * 0.5f)
                            {
                                isActiveThrow_One = true;
                                iTems_One.GetComponent<Image>().enabled = false;
                                throwTarget_One = iTems_One.position;
                                isThrowFood_One = true;
                            }
                        }
                        // The swing speed is 320 plus the start angle, in degrees per second, and
                        // the stick rises 200 units per second.
                        ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * (320 + oneEular));
                        ChopsticksOne.transform.position += new Vector3(0, Time.deltaTime * 200, 0);
                        if (ChopsticksOne.transform.eulerAngles.z > 350 && ChopsticksOne.transform.eulerAngles.z <= 360)
                        {
                            isResetThrow_One = true;
                        }
                    }
                }
                else if (oneEular >= 260 && oneEular <= 360)
                {
                    // Example with oneEular 300: the wind-up turns back to 240, the food is
                    // released once z climbs to 270, and the sequence ends when z wraps past 360
                    // to read between 0 and 10.
                    if (!isOneThrow)
                    {
                        if (ChopsticksOne.transform.eulerAngles.z >oneEular - 60)
                        {
                            ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * 300);
                            ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * 130, 0);
                        }
                        else
                        {
                            if (throwOneTimer < 0.1f)
                            {
                                throwOneTimer += Time.deltaTime;
                            }
                            else
                            {
                                isOneThrow = true;
                            }
                        }
                    }
                    if (isOneThrow)
                    {
                        if (!isActiveThrow_One)
                        {
                            if (ChopsticksOne.transform.eulerAngles.z >=oneEular - 30)
                            {
                                isActiveThrow_One = true;
                                iTems_One.GetComponent<Image>().enabled = false;
                                throwTarget_One = iTems_One.position;
                                isThrowFood_One = true;
                            }
                        }
                        // In this range, the swing speed uses the distance to 360: 320 + (360 -
                        // oneEular), so 380 degrees per second for a start of 300.
                        ChopsticksOne.transform.Rotate(Vector3.forward * Time.deltaTime * (320 + (360 - oneEular)));
                        ChopsticksOne.transform.position += new Vector3(0, Time.deltaTime * 200, 0);
                        if (ChopsticksOne.transform.eulerAngles.z > 0 && ChopsticksOne.transform.eulerAngles.z <= 10)
                        {
                            isResetThrow_One = true;
                        }
                    }
                }
            }
            else
            {
                // The reset frame plays the 10023 eat sound whatever the special id was. It clears
                // every throw flag and timer, puts the stick back at its start point and angle,
                // and arms the next push.
                m_AudioMgr.PlayDynamicFoodEatAudioByName(10023);
                isActiveThrow_One = false;
                isResetThrow_One = false;
                EatSpOne = false;
                isOneThrow = false;
                throwOneTimer = 0;
                ChopsticksOne.transform.position = start_point_One;
                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                Chop_One_T = 0;
                if (Chop_One_T == 0)
                {
                    isPush_One = true;
                }
            }
        }
        // Thrown food. One moveFood copy is made under pot at the release point, showing the
        // food's eat sprite. It then flies up 2000 local units per second while spinning at 500
        // degrees per second.
        if (isThrowFood_One)
        {
            if (!isCreateThrowOne)
            {
                isCreateThrowOne = true;
                throwFoodOne = Instantiate(moveFood, pot).transform;
                throwFoodOne.localScale = Vector3.one;
                throwFoodOne.transform.position = throwTarget_One;
                Transform food = throwFoodOne.Find("MoveFood");
                food.Find("Panel").gameObject.SetActive(false);
                food.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[now_food_One].food_Spr_Eat;
                food.GetComponent<Image>().preserveAspect = true;
                food.GetComponent<Image>().SetNativeSize();
            }
            if (throwFoodOne != null)
            {
                throwFoodOne.localPosition += new Vector3(0, Time.deltaTime * 2000, 0);
                throwFoodOne.transform.Rotate(Vector3.forward * Time.deltaTime * 500);
            }
            // The hit roll happens once per throw. Random.Range(0, 100) gives 0 to 99, and the
            // throw hits when the roll is below 100 minus the level rival's missSp: with missSp
            // 30, rolls 0 to 69 hit and 70 to 99 miss.
            if(!isGetSpMiss_One)
            {
                isGetSpMiss_One = true;
                int sp = UnityEngine.Random.Range(0, 100);
                SpMissValue_One = sp;
                if (sp < 100 - GlobalData.Instance.m_AI_Dic[level_Dic[currentLevel_ID].rival_ID].missSp)
                {
                    // A hit clears missTip, plays the 10024 eat sound, shows the rival's reaction
                    // for this food and calls Skill with its id.
                    missTip = false;
                    m_AudioMgr.PlayDynamicFoodEatAudioByName(10024);
                    if (now_food_One == 10023)
                    {
                        Emotion(tu);
                        Skill(now_food_One);
                    }
                    else if (now_food_One == 10024)
                    {
                        Emotion(mengbi);
                        Skill(now_food_One);
                    }
                    else if (now_food_One == 10026)
                    {
                        Emotion(mengbi);
                        Skill(now_food_One);
                    }
                }
                else
                {
                    // A miss shows the rival's deyi reaction and leaves the food to fly off, where
                    // the cleanup below removes it.
                    Emotion(deyi);
                }
            }
        }
        // Thrown food is destroyed and the throw state reset only on a missed roll. On a hit,
        // throwFoodOne stays and isThrowFood_One stays set. Skill destroys it and clears the flag.
        if (!todoOther)
        {
            // The same threshold marks a stored miss. With missSp 30, a roll of 85 qualifies, and
            // the food is destroyed once it reaches local y 1000.
            if (SpMissValue_One >= 100 - GlobalData.Instance.m_AI_Dic[level_Dic[currentLevel_ID].rival_ID].missSp)
            {
                if (throwFoodOne.localPosition.y >= 1000)
                {
                    SpMissValue_One = 0;
                    Destroy(throwFoodOne.gameObject);
                    isThrowFood_One = false;
                    isCreateThrowOne = false;
                    isGetSpMiss_One = false;
                }
            }
        }
        //两人松手动态演出
        if (isLoosenTwoChop)
        {
            // Rival release, similar to the player's. It waits the level's chopPickSpeed, calls
            // Priority when it ends, and makes no raycast here; now_Two and now_food_Two decide
            // the outcome. The rival's catches do not add to the saved food counts.
            isChopTwoMoving = true;
            m_AudioMgr.StopLoosenTwoCurrentMusic();
            rivalDegreeBar.enabled = true;
            if (jiaquTwo)
            {
                aniTwo.Play("ChopTwo");
                jiaquTwo = false;
            }
            if (ChopTwo_Loosen_Time < level_Dic[currentLevel_ID].chopPickSpeed)
            {
                ChopTwo_Loosen_Time += Time.deltaTime;
            }
            else
            {
                jiaquTwo = true;
                Priority();
                ChopTwo_Loosen_Time = 0;
                isLoosenTwoChop = false;
                if (now_Two)
                {
                    // As for the player, an id of 0 ends this frame's Update.
                    if (now_food_Two == 0)
                    {
                        return;
                    }
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip1);
                    if (now_food_Two == 10023)
                    {
                        EatSpTwo = true;
                    }
                    else if (now_food_Two == 10024)
                    {
                        EatSpTwo = true;
                    }
                    else if (now_food_Two == 10026)
                    {
                        EatSpTwo = true;
                    }
                    else if (now_food_Two == 10025)
                    {
                        // For the rival, 10025 only starts the eat animation, with no gold popup
                        // and no eat sound.
                        EatChopTwo = true;
                    }
                    else
                    {
                        m_AudioMgr.PlayDynamicFoodEatAudioByName(now_food_Two);
                        EatChopTwo = true;
                    }
                    // twoEular holds the rival stick's angle at the catch, for the eat and throw
                    // sequences to restore.
                    twoEular = ChopsticksTwo.transform.eulerAngles.z;
                    now_Two = false;
                    isGetTipChance = false;
                   
                }
                else 
                {
                    // The rival's miss mirrors the player's but does not call ChopEmpty. Instead
                    // isTwoEmpty starts the rival's own pause, and it is set even while the rival
                    // is being knocked back.
                    if (!isTwoBeBack)
                    {
                        bowen2.position = iTems_Two.transform.position;
                        bowen2.gameObject.SetActive(true);
                        bowen2.transform.GetComponent<ParticleSystem>().Stop();
                        bowen2.transform.GetComponent<ParticleSystem>().Play();
                        int bo2 = UnityEngine.Random.Range(0, 360);
                        bowen2.transform.eulerAngles = new Vector3(0, 0, bo2);
                        m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip0);
                        if (missTip)
                        {
                            if (combo_Two > 0)
                            {
                                combo_Two = 0;
                                comboTwo.gameObject.SetActive(false);
                            }
                            Transform kong2 = m_PoorMgr.SpawnMiss("Single");
                            kong2.GetComponent<Image>().sprite = kong;
                            kong2.transform.localScale = Vector3.one;
                            kong2.transform.position = iTems_Two.position;
                            kong2.gameObject.SetActive(true);
                        }
                        Chop_Two_T = 0;
                        AI_Push = false;
                        ChopsticksTwo.transform.position = start_point_Two;
                    }
                    isTwoEmpty = true;

                }
            }
        }
        else
        {
            rivalDegreeBar.enabled = false;
        }
        if (EatChopTwo)
        {
            // Rival eat animation, mirrored upward. The stick rises 130 units per second; it turns
            // back at 160 degrees per second while z is 90 to 180 and forward at 80 while z is 180
            // to 270. It resets once local y passes 1000, also clearing AI_Push.
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Chew);
            eatTwoTime += Time.deltaTime;
            ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * 130, 0);
            if (ChopsticksTwo.transform.eulerAngles.z >= 90 && ChopsticksTwo.transform.eulerAngles.z <= 180)
            {
                ChopsticksTwo.transform.Rotate(Vector3.back * Time.deltaTime * 160);
            }
            if (ChopsticksTwo.transform.eulerAngles.z > 180 && ChopsticksTwo.transform.eulerAngles.z <= 270)
            {
                ChopsticksTwo.transform.Rotate(Vector3.forward * Time.deltaTime * 80);
            }
            if (ChopsticksTwo.transform.localPosition.y > 1000)
            {
                ChopsticksTwo.transform.position = start_point_Two;
                ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                iTems_Two.transform.GetComponent<Image>().enabled = false;
                Chop_Two_T = 0;
                AI_Push = false;
                EatChopTwo = false;
                eatTwoTime = 0;
            }

        }
        // Rival throw, mirrored around 180 degrees, with the food thrown downward.
        if (EatSpTwo)
        {
            if(twoEular<0)
            {
                twoEular = 0;
            }
            if (!isResetThrow_Two)
            {
                // Example with twoEular 150: the wind-up turns back to 90, the food is released
                // once z climbs back to 120, and the sequence ends when z reads between 180 and
                // 190. The swing speed is 320 + (360 - twoEular).
                if (twoEular >= 90 && twoEular <= 180)
                {
                    if (!isTwoThrow)
                    {
                        if (ChopsticksTwo.transform.eulerAngles.z > twoEular - 60)
                        {
                            ChopsticksTwo.transform.Rotate(Vector3.back * Time.deltaTime * 300);
                            ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * 130, 0);
                        }
                        else
                        {
                            if (throwTwoTimer < 0.1f)
                            {
                                throwTwoTimer += Time.deltaTime;
                            }
                            else
                            {
                                isTwoThrow = true;
                            }
                        }
                    }
                    if (isTwoThrow)
                    {
                        if (!isActiveThrow_Two)
                        {
                            if (ChopsticksTwo.transform.eulerAngles.z >= twoEular - 30)
                            {
                                isActiveThrow_Two = true;
                                iTems_Two.GetComponent<Image>().enabled = false;
                                throwTarget_Two = iTems_Two.position;
                                isThrowFood_Two = true;
                            }
                        }
                        ChopsticksTwo.transform.Rotate(Vector3.forward * Time.deltaTime * (320 + (360 - twoEular)));
                        ChopsticksTwo.transform.position -= new Vector3(0, Time.deltaTime * 200, 0);
                        if (ChopsticksTwo.transform.eulerAngles.z > 180 && ChopsticksTwo.transform.eulerAngles.z <= 190)
                        {
                            isResetThrow_Two = true;
                        }
                    }
                }
                else if (twoEular > 180 && twoEular <= 270)
                {
                    // Example with twoEular 200: the wind-up turns forward until z passes 260, the
                    // food is released once z falls back to 230 or below, and the sequence ends
                    // when z reads between 170 and 180. The swing speed is 320 + twoEular.
                    if (!isTwoThrow)
                    {
                        if (ChopsticksTwo.transform.eulerAngles.z <= twoEular + 60)
                        {
                            ChopsticksTwo.transform.Rotate(Vector3.forward * Time.deltaTime * 300);
                            ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * 130, 0);
                        }
                        else
                        {
                            if (throwTwoTimer < 0.1f)
                            {
                                throwTwoTimer += Time.deltaTime;
                            }
                            else
                            {
                                isTwoThrow = true;
                            }
                        }
                    }
                    if (isTwoThrow)
                    {
                        if (!isActiveThrow_Two)
                        {
                            if (ChopsticksTwo.transform.eulerAngles.z <= twoEular + 30)
                            {
                                isActiveThrow_Two = true;
                                iTems_Two.GetComponent<Image>().enabled = false;
                                throwTarget_Two = iTems_Two.position;
                                isThrowFood_Two = true;
                            }
                        }
                        ChopsticksTwo.transform.Rotate(Vector3.back * Time.deltaTime * (320 + twoEular));
                        ChopsticksTwo.transform.position -= new Vector3(0, Time.deltaTime * 200, 0);
                        if (ChopsticksTwo.transform.eulerAngles.z > 170 && ChopsticksTwo.transform.eulerAngles.z <= 180)
                        {
                            isResetThrow_Two = true;
                        }
                    }
                }
            }
            else
            {
                // The rival's reset also clears AI_Push and EatChopTwo, which ChopTwoMove's gate
                // below requires to be false.
                m_AudioMgr.PlayDynamicFoodEatAudioByName(10023);
                isActiveThrow_Two = false;
                isResetThrow_Two = false;
                EatSpTwo = false;
                isTwoThrow = false;
                throwTwoTimer = 0;
                ChopsticksTwo.transform.position = start_point_Two;
                ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                Chop_Two_T = 0;
                AI_Push = false;
                EatChopTwo = false;
            }
        }
        // The rival's thrown food falls 2000 local units per second. Its roll uses the missSp of
        // the player's avatar entry, and a hit shows the player's reaction through EmotionMy
        // before Skill runs.
        if (isThrowFood_Two)
        {
            if (!isCreateThrowTwo)
            {
                isCreateThrowTwo = true;
                throwFoodTwo = Instantiate(moveFood, pot).transform;
                throwFoodTwo.localScale = Vector3.one;
                throwFoodTwo.transform.position = throwTarget_Two;
                Transform food = throwFoodTwo.Find("MoveFood");
                food.Find("Panel").gameObject.SetActive(false);
                food.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[now_food_Two].food_Spr_Eat;
                food.GetComponent<Image>().preserveAspect = true;
                food.GetComponent<Image>().SetNativeSize();
            }
            if (throwFoodTwo != null)
            {
                throwFoodTwo.localPosition -= new Vector3(0, Time.deltaTime * 2000, 0);
                throwFoodTwo.transform.Rotate(Vector3.forward * Time.deltaTime * 500);
            }
            if (!isGetSpMiss_Two)
            {
                isGetSpMiss_Two = true;
                int sp = UnityEngine.Random.Range(0, 100);
                SpMissValue_Two = sp;
                if (sp<100-GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].missSp)
                {
                    missTip = false;
                    m_AudioMgr.PlayDynamicFoodEatAudioByName(10024);
                    if (now_food_Two == 10023)
                    {
                        EmotionMy(tuMy);
                        Skill(now_food_Two);
                    }
                    else if (now_food_Two == 10024)
                    {
                        EmotionMy(mengbiMy);
                        Skill(now_food_Two);
                    }
                    else if (now_food_Two == 10026)
                    {
                        EmotionMy(mengbiMy);
                        Skill(now_food_Two);
                    }
                }
                else
                {
                    EmotionMy(deyiMy);
                }
            }
        }
        if (!todoOther)
        {
            // A stored miss removes the food once it reaches local y -1000.
            if (SpMissValue_Two >= 100 - GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].missSp)
            {
                if (throwFoodTwo.localPosition.y <= -1000)
                {
                    SpMissValue_Two = 0;
                    Destroy(throwFoodTwo.gameObject);
                    isThrowFood_Two = false;
                    isCreateThrowTwo = false;
                    isGetSpMiss_Two = false;
                }
            }
        }
        // isEmpty is set by ChopEmpty. After emptyPauseTime seconds,
        // ResetChopEmpty ends the pause.
        if (isEmpty)
        {
            if (emptyPauseTimer < emptyPauseTime)
            {
                emptyPauseTimer += Time.deltaTime;
            }
            else
            {
                ResetChopEmpty();
            }
        }
        // isTwoEmpty, set by the rival's miss, pauses the rival AI for twoEmptyTime seconds;
        // ChopTwoMove is skipped until it clears.
        if (isTwoEmpty)
        {
            if (twoEmptyTimer < twoEmptyTime)
            {
                twoEmptyTimer += Time.deltaTime;
            }
            else
            {
                isTwoEmpty = false;
                twoEmptyTimer = 0;
            }
        }
        // Effect timers. Each state counts its own timer up to its limit, zeroes it and returns to
        // idle. havoc, vomitMy and changeMy also call ResetChopSingle at the end; changeRival does
        // not.
        switch (spMgr)
        {
            //魔王化
            case SpMgr.havoc:
                if (havocTimer < havocTime)
                {
                    havocTimer += Time.deltaTime;
                }
                else
                {
                    havocTimer = 0;
                    ResetChopSingle();
                    spMgr = SpMgr.idle;
                }
                break;
            //我方呕吐
            case SpMgr.vomitMy:
                // While vomiting, the degree drains by food 10023's Feed_degree per second: with
                // Feed_degree 10 and vomitTime 2, up to 20 is lost. The drain stops on the first
                // frame the degree is no longer above 0, so the last step can take it slightly
                // below zero.
                if (vomitTimer < vomitTime)
                {
                    vomitTimer +=Time.deltaTime;
                    if (player_Degree>0)
                    {
                        player_Degree -= GlobalData.Instance.m_Food_Dic[10023].Feed_degree * Time.deltaTime;
                        DegreeBarCtrl(myDegreeBar, player_Degree);
                    }
                }
                else
                {
                    vomitTimer = 0;
                    ResetChopSingle();
                    spMgr = SpMgr.idle;
                }
                break;
            //敌方呕吐
            case SpMgr.vomitRival:
                // The rival's vomit drains AI_Degree the same way and updates its bar.
                if (vomitTimer < vomitTime)
                {
                    vomitTimer += Time.deltaTime;
                    if (AI_Degree > 0)
                    {
                        AI_Degree -= GlobalData.Instance.m_Food_Dic[10023].Feed_degree * Time.deltaTime;
                        DegreeBarCtrl(rivalDegreeBar, AI_Degree);
                    }
                }
                else
                {
                    vomitTimer = 0;
                    ResetChopSingle();
                    spMgr = SpMgr.idle;
                }
                break;
            case SpMgr.changeMy:
                if (changeTimer < changeTime)
                {
                    changeTimer += Time.deltaTime;
                }
                else
                {
                    changeTimer = 0;
                    spMgr = SpMgr.idle;
                    ResetChopSingle();
                }
                break;
            case SpMgr.changeRival:
                if (changeTimer < changeTime)
                {
                    changeTimer += Time.deltaTime;
                }
                else
                {
                    changeTimer = 0;
                    spMgr = SpMgr.idle;
                }
                break;
        }

        //1号烧人特殊效果
        switch (oneBack)
        {
            // oneBack pushes the rival back. Every backStart frame forces the rival stick into
            // release, so it cannot finish a pick. The fire effect restarts once, guarded by
            // isPlayPart. After backTimer seconds, counted in backTime, the Hit sound and the
            // player's deseMy reaction play.
            case OneBack.backStart:
                Chop_Two_T = 0;
                isLoosenTwoChop = true;
                ChopTwo_Loosen_Time = 0;
                AI_Push = false;
                if (!isPlayPart)
                {
                    fire.gameObject.SetActive(true);
                    fire.transform.GetComponent<ParticleSystem>().Stop();
                    fire.transform.GetComponent<ParticleSystem>().Play();
                    isPlayPart = true;
                }
                if (backTime < backTimer)
                {
                    backTime += Time.deltaTime;
                }
                else
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hit);
                    backTime = 0;
                    EmotionMy(deseMy);
                    oneBack = OneBack.backing;
                }
                break;
            // backing hands over to TwoBeBack, which is called every frame below while TwoBeatk is
            // set. backOver frees isPlayPart for the next effect.
            case OneBack.backing:
                isTwoBeBack = true;
                OneBeatk = false;
                TwoBeatk = true;
                oneBack = OneBack.backOver;
                break;
            case OneBack.backOver:
                isPlayPart = false;
                oneBack = OneBack.normal;
                break;
        }
        switch (twoBack)
        {
            // twoBack mirrors oneBack for the player's stick, and the two share backTime,
            // backTimer and isPlayPart. Its backOver frame also forces the player's stick into
            // release and arms a new push.
            case TwoBack.backStart:
                if (!isPlayPart)
                {
                    fire.gameObject.SetActive(true);
                    fire.transform.GetComponent<ParticleSystem>().Stop();
                    fire.transform.GetComponent<ParticleSystem>().Play();
                    isPlayPart = true;
                }
                if (backTime < backTimer)
                {
                    backTime += Time.deltaTime;
                }
                else
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hit);
                    backTime = 0;
                    Emotion(dese);
                    twoBack = TwoBack.backing;
                }
                break;
            case TwoBack.backing:
                isOneBeBack = true;
                OneBeatk = true;
                TwoBeatk = false;
                twoBack = TwoBack.backOver;
                break;
            case TwoBack.backOver:
                isPush_One = true;
                isWPressed = false;
                pressS = false;
                pressW = false;
                isLoosenOneChop = true;
                Chop_One_T = 0;
                isPlayPart = false;
                twoBack = TwoBack.normal;
                break;
        }
        //拳皇动态
        if (fight)
        {
            // Clash. The WASD hint is hidden, the first frame copies both start points into the
            // fight positions, and Fight_Ani runs every frame until Fight_Time seconds pass.
            wasd.gameObject.SetActive(false);
            if (!fight_init)
            {
                fight_pos_One = start_point_One;
                fight_pos_Two = start_point_Two;
                fight_push = true;
                Chop_Two_T = 0;
                fight_init = true;
            }
            Fight_Ani();
            chopsticks_Fight_Time += Time.deltaTime;
            if (chopsticks_Fight_Time > Fight_Time)
            {
                //胜负判定
                if (fightMgr.sco_value > 0.5f)
                {
                    // A fightMgr.sco_value above 0.5 sets OneBeatk, plays dese on the rival and
                    // kuqiMy on the player, and returns the rival stick to its start.
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hit);
                    Emotion(dese);
                    EmotionMy(kuqiMy);
                    todoOther = false;
                    OneBeatk = true;
                    TwoBeatk = false;
                    ChopsticksTwo.transform.position = start_point_Two;
                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                }
                else if (fightMgr.sco_value == 0.5f)
                {
                    // Exactly 0.5 sends both sticks home and sets neither knock-back flag.
                    todoOther = false;
                    ChopsticksOne.transform.position = start_point_One;
                    ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                    ChopsticksTwo.transform.position = start_point_Two;
                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                }
                else
                {
                    // Below 0.5 is the mirror case: TwoBeatk is set and the player's stick goes
                    // home.
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hit);
                    EmotionMy(deseMy);
                    Emotion(kuqi);
                    todoOther = false;
                    OneBeatk = false;
                    TwoBeatk = true;
                    ChopsticksOne.transform.position = start_point_One;
                    ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                }
                // Whatever the outcome, the clash state is cleared. The score goes back to 0.5 for
                // the next clash, the fire and the clash panel are hidden, the four chopstick
                // halves return to their target positions, and the player's input flags are reset.
                wasd.gameObject.SetActive(true);
                Chop_One_T = 0;
                Chop_Two_T = 0;
                fightMgr.sco_value = 0.5f;
                chopsticks_Fight_Time = 0;
                fight = false;
                isGetHit = false;
                isHit = false;
                fire.gameObject.SetActive(false);
                isPlayPart = false;
                fight_Trans.gameObject.SetActive(false);
                AI_Push = false;
                chopOne_One.localPosition = chopOne_One_targetVec;
                chopOne_Two.localPosition = chopOne_Two_targetVec;
                chopTwo_One.localPosition = chopTwo_One_targetVec;
                chopTwo_Two.localPosition = chopTwo_Two_targetVec;
                todoOther = false;
                isPush_One = true;
                isWPressed = false;
                isPressWRelease = false;
                pressS = false;
                pressW = false;

            }
        }

        // OneBeBack and TwoBeBack run every frame while their flags are set.
        if (OneBeatk)
        {
            OneBeBack();
        }
        if (TwoBeatk)
        {
            TwoBeBack();
        }
        // The rival AI moves only when no pause, result, release, eat, clash, knock-back or
        // special eat is active, and at least one dish is in play.
        if (!isTwoEmpty)
        {
            if (!todoOther)
            {
                if (!showResults)
                {
                    if (!isLoosenTwoChop)
                    {
                        if (!EatChopTwo)
                        {
                            if (!fight)
                            {
                                if (!TwoBeatk)
                                {
                                    if (!isRivalEatsp)
                                    { 
                                        if (!EatSpTwo)
                                        {
                                            if (currentFood.Count != 0)
                                            {
                                                ChopTwoMove();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // FoodMove runs every frame once a cooked step has set isFoodMove; InitAI clears the flag.
        if (isFoodMove)
        {
            FoodMove();
        }
        if (!todoOther)
        {
            if (!EatChopOne)
            {
                if (!OneBeatk)
                {
                    if (!EatSpOne)
                    {
                        if (Chop_One_T <= 0 && !pressS && !pressW)
                        {
                            if (isAPressed)
                            {
                                pressD = false;
                                pressA = true;

                                if (Chop_One_T != 0)
                                {
                                    Chop_One_T = 0;
                                }
                                // A turns by minus the player avatar's moveSpeed each frame; D
                                // below turns by plus the same value.
                                One_angleMove = -GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].moveSpeed;
                                // The stick turns about the pot only while it is below the pot's
                                // centre. If a turn carries it above, it is pinned beside the pot
                                // at pot x plus or minus Pot_Width * 30 / 40 (three quarters of
                                // the width), just under the pot's local y, at 90 degrees on the
                                // right or -90 on the left.
                                if (ChopsticksOne.transform.position.y < pot.transform.position.y)
                                {
                                    ChopsticksOne.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y , 0), pot.transform.position, One_angleMove);
                                    if (ChopsticksOne.transform.position.y > pot.transform.position.y)
                                    {
                                        if (ChopsticksOne.transform.position.x > pot.transform.position.x)
                                        {
                                            ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x + Pot_Width * 30 / 40, pot.transform.localPosition.y - 0.01f, 0);
                                            ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 90);
                                        }
                                    }
                                    if (ChopsticksOne.transform.position.y > pot.transform.position.y)
                                    {
                                        if (ChopsticksOne.transform.position.x < pot.transform.position.x)
                                        {
                                            ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x - Pot_Width * 30 / 40, pot.transform.localPosition.y - 0.01f, 0);
                                            ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, -90);
                                        }
                                    }
                                }
                            }
                            // Releasing A clears pressA and, while singleCount is 3 or less, shows
                            // fuzhuxian.
                            if (isAPressedUp)
                            {
                                pressA = false;
                                isAPressedUp = false;
                                if (GlobalData.Instance.singleCount <= 3)
                                {
                                    fuzhuxian.gameObject.SetActive(true);
                                }
                            }
                            // D mirrors A with a positive turn and clears pressA instead of
                            // pressD.
                            if (isDPressed)
                            {
                                pressA = false;
                                pressD = true;

                                if (Chop_One_T != 0)
                                {
                                    Chop_One_T = 0;
                                }
                                One_angleMove = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].moveSpeed;
                                if (ChopsticksOne.transform.position.y < pot.transform.position.y)
                                {
                                    ChopsticksOne.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), pot.transform.position, One_angleMove);
                                    if (ChopsticksOne.transform.position.y > pot.transform.position.y)
                                    {
                                        if (ChopsticksOne.transform.position.x > pot.transform.position.x)
                                        {
                                            ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x + Pot_Width * 30 / 40, pot.transform.localPosition.y - 0.01f, 0);
                                            ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 90);
                                        }
                                    }
                                    if (ChopsticksOne.transform.position.y > pot.transform.position.y)
                                    {
                                        if (ChopsticksOne.transform.position.x < pot.transform.position.x)
                                        {
                                            ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x - Pot_Width * 30 / 40, pot.transform.localPosition.y - 0.01f, 0);
                                            ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, -90);
                                        }
                                    }
                                }
                            }
                            if (isDPressedUp)
                            {
                                pressD = false;
                                isDPressedUp = false;
                                if (GlobalData.Instance.singleCount <= 3)
                                {
                                    fuzhuxian.gameObject.SetActive(true);
                                }
                            }
                        }

                        // W pushes the stick only while neither A nor D is held.
                        if (!pressA && !pressD)
                        {
                            if (isWPressed)
                            {
                                // isChopOneMoving makes the loosen-one music revert once; InitAI
                                // sets it true again.
                                if (isChopOneMoving)
                                {
                                    m_AudioMgr.RevertLoosenOneCurrentMusic();
                                    isChopOneMoving = false;
                                }
                                pressW = true;
                                isResetOne = false;
                                // On the first push frame, the current position and angle become
                                // the push's start point and the angle to restore later.
                                if (Chop_One_T <= 0)
                                {
                                    if (isPush_One)
                                    {
                                        EatChopOne = false;
                                        start_point_One = ChopsticksOne.transform.position;
                                        oneEular = ChopsticksOne.transform.eulerAngles.z;
                                        isPush_One = false;
                                    }
                                }
                                // Chop_One_T grows by 0.02 per frame and stops at 1, so a full
                                // push takes about 50 frames. The stick is lerped from its start
                                // point toward the pot's position, and the raycast runs on each
                                // step.
                                if (Chop_One_T < 1)
                                {
                                    Chop_One_T += 0.02f;
                                }
                                isPressWRelease = true;
                                ChopsticksOne.transform.position = Vector3.Lerp(start_point_One, pot.transform.position, Chop_One_T);
                                RayCastOnChopsticks(iTems_One);
                            }
                        }
                    }
                }
            }
        }
        if (!fight)
        {
            // Limit flash. When a stick sits exactly at 90 or 270 degrees, where the A/D pin
            // leaves it, its stop image fades out once at 2 alpha per second (half a second).
            // isOneReachLimit keeps it from repeating until the stick leaves that angle, which
            // also resets alpha to 1.
            if (ChopsticksOne.transform.eulerAngles == new Vector3(0, 0, 90) || ChopsticksOne.transform.eulerAngles == new Vector3(0, 0, 270))
            {
                if (!isOneReachLimit)
                {
                    stopOne.gameObject.SetActive(true);
                    if (alpha_StopOne > 0)
                    {
                        alpha_StopOne = Mathf.MoveTowards(alpha_StopOne, 0, Time.deltaTime * 2);
                        stopOne.GetComponent<Image>().color = new Color(1, 1, 1, alpha_StopOne);
                    }
                    if (stopOne.GetComponent<Image>().color == new Color(1, 1, 1, 0))
                    {
                        stopOne.gameObject.SetActive(false);
                        isOneReachLimit = true;
                        alpha_StopOne = 1;
                    }
                }
            }
            else
            {
                stopOne.gameObject.SetActive(false);
                alpha_StopOne = 1;
                isOneReachLimit = false;
            }
            // The rival's flash works the same way, but hides the image in the else branch, one
            // frame after alpha reaches 0.
            if (ChopsticksTwo.transform.eulerAngles == new Vector3(0, 0, 90) || ChopsticksTwo.transform.eulerAngles == new Vector3(0, 0, 270))
            {
                if (!isTwoReachLimit)
                {
                    stopTwo.gameObject.SetActive(true);
                    if (alpha_StopTwo > 0)
                    {
                        alpha_StopTwo = Mathf.MoveTowards(alpha_StopTwo, 0, Time.deltaTime * 2);
                        stopTwo.GetComponent<Image>().color = new Color(1, 1, 1, alpha_StopTwo);
                    }
                    else
                    {
                        stopTwo.gameObject.SetActive(false);
                        isTwoReachLimit = true;
                        alpha_StopTwo = 1;
                    }
                }
            }
            else
            {
                stopTwo.gameObject.SetActive(false);
                isTwoReachLimit = false;
                alpha_StopTwo = 1;
            }
        }
        // A stick left at the pot centre moves back to its start point once resetOneTimer passes
        // 1. FixedUpdate counts that timer up while resetOne is reset.
        if(ChopsticksOne.transform.localPosition == Vector3.zero && !EatChopOne && !EatSpOne)
        {
            // Moving the stick home also clears pressW and isWPressed and sets isResetOne.
            resetOne = ResetOne.reset;
            if(resetOneTimer>1)
            {
                pressW = false;
                isWPressed = false;
                isResetOne = true;
                ChopsticksOne.transform.position = start_point_One;
                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
            }
        }
        else
        {
            // Moving away from the centre, or eating, zeroes the counter.
            resetOneTimer = 0;
        }
        // Both sticks are kept at local z 0, which the exact Vector3.zero test above needs for the
        // player's stick.
        if(ChopsticksOne.transform.localPosition.z < 0 || ChopsticksOne.transform.localPosition.z > 0)
        {
            ChopsticksOne.transform.localPosition = new Vector3(ChopsticksOne.transform.localPosition.x, ChopsticksOne.transform.localPosition.y, 0);
        }
        if (ChopsticksTwo.transform.localPosition.z < 0 || ChopsticksTwo.transform.localPosition.z > 0)
        {
            ChopsticksTwo.transform.localPosition = new Vector3(ChopsticksTwo.transform.localPosition.x, ChopsticksTwo.transform.localPosition.y, 0);
        }

        // With at most one dish left, cur_food is cleared while a dish is held in moveFood_Trans
        // and the rival is neither holding nor eating. It is set to the only remaining dish when
        // nothing is held. With two or more dishes, it is left alone here.
        if (currentFood.Count <= 1)
        {
            if (moveFood_Trans != null && !now_Two && !EatChopTwo)
            {
                cur_food = null;
            }
            if (moveFood_Trans == null && currentFood.Count > 0)
            {
                cur_food = currentFood.ElementAt(0).Key;
            }
        }
    }

    /// <summary>
    /// Re-enabling while isPause is set skips the reset, so a paused match keeps all its state.
    /// </summary>
    void OnEnable()
    {
        if (!isPause)//是否暂停
        {
            pause.gameObject.SetActive(true);
            InitAI();
            // InitAI has made curUsingChop a valid id: its sprite and its knock-back chance (beat,
            // in percent) are the player's.
            chopOne_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[GlobalData.Instance.curUsingChop].spr.spr;
            chopOne_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[GlobalData.Instance.curUsingChop].spr.spr;
            beatValue = GlobalData.Instance.m_Chop_Dic[GlobalData.Instance.curUsingChop].beat;
        }
    }

    /// <summary>
    /// The round reset, after LayOutCtrl's InitAI: it clears the last round, picks the level (and
    /// with it the theme and the rival) from the difficulty, builds the pot grid and the menu and
    /// shows the Match panel. The Match clip's MatchOver event then starts the rival roll.
    /// </summary>
    public void InitAI()
    {
        // Pooled objects are despawned first. Then every state enum returns to its resting value,
        // so no machine in Update acts until the match and the countdown drive it again.
        SingleDespawnAll();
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

        // A startTime of 4 lets the countdown show digits 3, 2, 1 and 0, one per second.
        startTime = 4;
        m_Resluts.gameObject.SetActive(false);
        iTems_One.transform.GetComponent<Image>().enabled = false;
        iTems_Two.transform.GetComponent<Image>().enabled = false;

        bowen1.gameObject.SetActive(false);
        bowen2.gameObject.SetActive(false);

        particle_NowOne.gameObject.SetActive(false);
        particle_NowTwo.gameObject.SetActive(false);
        lvRival.gameObject.SetActive(false);
        heiRival.gameObject.SetActive(false);
        lvMy.gameObject.SetActive(false);
        heiMy.gameObject.SetActive(false);
        kinpika.gameObject.SetActive(false);
        // curUnlockFood is refilled below from the unlocked foods of the round's title.
        curUnlockFood.Clear();
        comboOne.gameObject.SetActive(false);
        comboTwo.gameObject.SetActive(false);

        // Both sticks start fully retracted, so A and D work from the first input frame.
        Chop_One_T = 0f;
        Chop_Two_T = 0f;

        todoOther = false;
        fight = false;
        isLoosenOneChop = false;
        isLoosenTwoChop = false;
        isFoodMove = false;
        isGetMoveFood = false;
        selectTime = 0;
        isSetParent = false;
        getMove = false;
        isGetHit = false;
        isHit = false;

        // These flags start true so that their one-shot actions fire on first use.
        isChopOneMoving = true;
        isChopTwoMoving = true;
        isPlayOneHot = true;
        isPlayTwoHot = true;

        isPlaySpark = true;

        // isPush_One set true lets the first W press capture a start point.
        isPush_One = true;
        AI_Push = false;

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

        // The two degrees, the round's gold and the menu belong to one match; Inarow is taken
        // back from GlobalData, which the results screen (or a keep-streak video) has set.
        player_Degree = 0;
        AI_Degree = 0;
        level_gold_win = 0;
        level_gold_fail = 0;
        addGold = 0;
        // curPlayerGold is this match's snapshot for the gold display below.
        curPlayerGold = GlobalData.Instance.PlayerGold;
        Inarow = GlobalData.Instance.curInarow;
        currentLevel = 0;

        targetGrid_List.Clear();

        foodSelect.Clear();

        foodSp = null;

        currentFood.Clear();
        currentFood_Num.Clear();
        foodOneCookBadTimer.Clear();
        foodTwoCookBadTimer.Clear();
        foodOne_Alpha.Clear();
        foodTwo_Alpha.Clear();
        startMenu.Clear();
        startMenu_EatCount.Clear();
        eatCountSort_Dic.Clear();
        isSpFoodAppear.Clear();

        DestroyFoodPrefabs();//摧毁食物
        DestroyMoveFoodPrefabs();//摧毁摆放食物

        pressA = false;
        pressS = false;
        pressD = false;
        pressW = false;
        isPressWRelease = false;

        // The countdown sounds, first serving, reward grant and rival roll are re-armed. isresults
        // is what lets only one result grant rewards.
        isCountDown_Three = true;
        isCountDown_Two = true;
        isCountDown_One = true;
        isCountDown_Zero = true;
        isFirstServing = true;
        isresults = true;
        showResults = false;
        isMatchOver = false;

        isAPressed = false;
        isAPressedUp = false;
        isDPressed = false;
        isDPressedUp = false;
        isWPressed = false;
        isGetTipChance = false;

        // The level is drawn from the current difficulty among levels whose theme is unlocked;
        // its theme, rival and miss value make this round.
        LevelCtrl();
        // Object.Destroy takes effect after the current frame's Update loop, so the old slot
        // objects still exist for the rest of this call.
        for (int index = 0; index < m_foodItem.Count; index++)
        {
            GameObject.Destroy(m_foodItem[index].gameObject);
        }

        // title_Dic and fight_Dic each hold one entry for the round. Update reads them as
        // title_Dic[0] and fight_Dic[ChopsticksTwo].
        title_Dic.Clear();
        title_Dic.Add(GlobalData.Instance.m_Title_Dic[level_Dic[currentLevel_ID].title_ID]);
        fight_Dic.Clear();
        fight_Dic.Add(ChopsticksTwo, GlobalData.Instance.m_AI_Dic[level_Dic[currentLevel_ID].rival_ID]);
        // missBaseValue comes from the chosen level.
        missBaseValue = level_Dic[currentLevel_ID].miss;
        qipao.gameObject.SetActive(false);

        // The title id builds the slots and the random move grid; the background and pot sprites
        // are then set from the title, with the pot at native size.
        CreateItems(title_Dic[0].ID);//推食物
        GetRanMoveGridList(title_Dic[0].ID);

        background.GetComponent<Image>().sprite = title_Dic[0].title_Spr.background;
        pot.GetComponent<Image>().sprite = title_Dic[0].title_Spr.pot;
        pot.GetComponent<Image>().SetNativeSize();

        // Food keys are read from 10000 up to 10000 + Count - 5, leaving out the last four keys:
        // with 30 foods, the loop stops at 10025. A food joins curUnlockFood when it is unlocked
        // and belongs to this title or to title 0, which every title accepts.
        for (int index = 10000; index < GlobalData.Instance.m_Food_Dic.Count - 4 + 10000; index++)
        {
            if (GlobalData.Instance.m_Food_Dic[index].unlock)
            {
                if (GlobalData.Instance.m_Food_Dic[index].title_ID == title_Dic[0].ID || GlobalData.Instance.m_Food_Dic[index].title_ID == 0)
                {
                    curUnlockFood.Add(index);
                }
            }
        }
        // fillingValue is the title's fill fraction of the slot count, truncated: fill 0.6 with 20
        // slots gives 12.
        fillingValue = (int)(title_Dic[0].fill * m_foodItem.Count);
        // MenuFood builds the menu from the foods gathered above, and GetSpFoodAppear receives the
        // level's servingCount.
        MenuFood();
        GetSpFoodAppear(level_Dic[currentLevel_ID].servingCount);

        // The sticks start at their origins, the player's at 0 degrees and the rival's at 180.
        // These become the first start points and stored angles for the push, eat and throw code.
        ChopsticksOne.transform.position = One_origin;
        ChopsticksTwo.transform.position = Two_origin;
        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 0);
        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 180);
        start_point_One = ChopsticksOne.transform.position;
        start_point_Two = ChopsticksTwo.transform.position;
        oneEular = ChopsticksOne.transform.eulerAngles.z;
        twoEular = ChopsticksTwo.transform.eulerAngles.z;
        m_UI.gameObject.SetActive(true);
        // An unset avatar or chop id (0) falls back to 5000 or 1000 and is saved, before the
        // lookups by id below and in OnEnable.
        if (GlobalData.Instance.curUsingAvatar == 0)
        {
            GlobalData.Instance.curUsingAvatar = 5000;
            GlobalData.Instance.SaveplayerInfo();
        }
        if (GlobalData.Instance.curUsingChop == 0)
        {
            GlobalData.Instance.curUsingChop = 1000;
            GlobalData.Instance.SaveplayerInfo();
        }
        redAvatar.sprite = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].fightSpr.icon;
        redAvatar.preserveAspect = true;
        redName.text = GlobalData.Instance.playerName;
        myName_Txt.text = redName.text;
        // The rival shows the player's icon and a random name until the match state rolls the real
        // rival at 1.5 s.
        blueAvatar.sprite = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].fightSpr.icon;
        blueAvatar.preserveAspect = true;
        blueName.text = string.Format("{0}{1}", GetRandomName(true), GetRandomName(false));
        match.gameObject.SetActive(true);
        // The sticks, buttons, degree meters, names and gold stay hidden until the match state
        // reveals them at 2.5 s.
        ChopsticksOne.gameObject.SetActive(false);
        ChopsticksTwo.gameObject.SetActive(false);

        btnA.gameObject.SetActive(false);
        btnD.gameObject.SetActive(false);
        btnW.gameObject.SetActive(false);

        myDegree.gameObject.SetActive(false);
        rivalDegree.gameObject.SetActive(false);

        myPercent.gameObject.SetActive(false);
        rivalPercent.gameObject.SetActive(false);
        myName.gameObject.SetActive(false);
        rivalName.gameObject.SetActive(false);
        gold.gameObject.SetActive(false);

        // Bars and percent labels start at zero for the new match.
        myDegreeBar.value = 0;
        rivalDegreeBar.value = 0;
        myPercent_Txt.text = "0";
        rivalPercent_Txt.text = "0";
        ResetImage();
        // The gold display is capped at 99999: any value outside 0 to 99999, negatives included,
        // shows 99999, so 120000 shows 99999.
        if (curPlayerGold >= 0 && curPlayerGold <= 99999)
        {
            ShowGoldNumber(curPlayerGold);
        }
        else
        {
            ShowGoldNumber(99999);
        }
        // The streak display follows the same rule with a cap of 999.
        if (Inarow >= 0 && Inarow <= 999)
        {
            ShowVictoryNumber(Inarow);
        }
        else
        {
            ShowVictoryNumber(999);
        }
    }
}
