using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using Tobii.Gaming;
using System;
using System.Linq;
using UnityEngine.Events;

public partial class LayOutCtrl : MonoBehaviour
{
    private void Update()
    {
        // Each empty-pick pause counts seconds up to its limit. From then on, the else branch
        // calls ResetChopEmptyOne every frame for as long as isOneEmpty stays set, so the pause
        // ends once that flag is cleared.
        if (isOneEmpty)
        {
            if (emptyOnePauseTimer < emptyOnePauseTime)
                emptyOnePauseTimer += Time.deltaTime;
            else
                ResetChopEmptyOne();
        }
        // Player two's empty-pick pause works the same way, with its own timer, its own limit and
        // ResetChopEmptyTwo.
        if (isTwoEmpty)
        {
            if (emptyTwoPauseTimer < emptyTwoPauseTime)
                emptyTwoPauseTimer += Time.deltaTime;
            else
                ResetChopEmptyTwo();
        }
        // The start countdown only advances while the two-player start window is active and the
        // game is not paused, so pausing freezes startTime and the digit on screen stays put.
        if (m_TwoPlayerStartWindow.gameObject.activeSelf && !isPause)
        {
            if (startTime > 0)
            {
                // Casting to int truncates toward zero, so startTime 3.7 shows numberBig_Spr[3]
                // and 0.4 shows [0]. A last step that takes startTime to -0.01 still indexes [0].
                // numberBig_Spr therefore needs one sprite for each whole second from 0 up to the
                // starting value.
                startTime -= Time.deltaTime;
                countdown.GetComponent<Image>().sprite = numberBig_Spr[(int)startTime];
                // Each whole second plays the countdown sound only once, even though its integer
                // value lasts many frames. Its one-shot flag is cleared here, and nothing in this
                // method sets any of these four flags back to true.
                if ((int)startTime == 3 && isCountDown_Three)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                    isCountDown_Three = false;
                }
                else if ((int)startTime == 2 && isCountDown_Two)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                    isCountDown_Two = false;
                }
                else if ((int)startTime == 1 && isCountDown_One)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                    isCountDown_One = false;
                }
                else if ((int)startTime == 0 && isCountDown_Zero)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                    isCountDown_Zero = false;
                }
                // Re-applying preserveAspect and SetNativeSize every frame resizes the countdown
                // image to whichever digit sprite was just assigned.
                countdown.GetComponent<Image>().preserveAspect = true;
                countdown.GetComponent<Image>().SetNativeSize();
            }
            else if (startTime <= 0)
            {
                // This block runs on the first frame that startTime is at or below zero. The start
                // window is deactivated here, so the enclosing check fails on the next frame and
                // the block runs once per countdown. Starting play enables the pause button and
                // restores its full white tint, undoing the grey set during matching.
                startMenu_Txt.gameObject.SetActive(true);
                m_TwoPlayerStartWindow.gameObject.SetActive(false);
                countdown.gameObject.SetActive(false);
                pause.GetComponent<Button>().enabled = true;
                pause.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                startMenu_Txt.text = null;
                startMenu.Clear();
                todoOther = false;
                isServing = true;
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Serving);
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Hot);
                servingMgr = ServingMgr.firstStart;
            }
        }
        // servingMgr moves from match to close once both sides are ready. It moves from firstStart
        // or start to stop after servingFoodTimerEnd seconds, and from stop to close after a
        // single frame. close does nothing, so the machine rests there until other code picks a
        // new state.
        switch (servingMgr)
        {
            case ServingMgr.match:
                todoOther = true;
                //关闭暂停按钮
                pause.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                pause.GetComponent<Button>().enabled = false;
                // While the red side's roll is running, redSelectTimer counts up to 2 seconds.
                // Then the repeating SelectRedRival invoke is cancelled and a final rival and
                // chopstick are drawn at random. Random.Range with ints excludes the upper bound,
                // so 8 AI entries give ids 5000 to 5007, and 5 chopsticks give 1000 to 1004.
                if (isRedSelect)
                {
                    if (redSelectTimer < 2)
                        redSelectTimer += Time.deltaTime;
                    else
                    {
                        redSelectTimer = 0;
                        isRedSelect = false;
                        CancelInvoke("SelectRedRival");
                        // Each do-while redraws until the drawn entry's unlock flag is true. This
                        // needs keys that run without gaps from the base id and at least one
                        // unlocked entry. A gap makes the dictionary indexer throw, and with no
                        // unlocked entry the loop never ends within the frame.
                        do
                        {
                            redId = UnityEngine.Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000);
                        } while (!GlobalData.Instance.m_AI_Dic[redId].unlock);
                        do
                        {
                            redChopId = UnityEngine.Random.Range(1000, GlobalData.Instance.m_Chop_Dic.Count + 1000);
                        } while (!GlobalData.Instance.m_Chop_Dic[redChopId].unlock);
                        // The drawn rival fills the red avatar and name. The drawn chopstick
                        // sprite goes to both halves, chopOne_One and chopOne_Two.
                        redAvatar.sprite = GlobalData.Instance.m_AI_Dic[redId].fightSpr.icon;
                        redName.text = GlobalData.Instance.m_AI_Dic[redId].name_CN;
                        chopOne_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[redChopId].spr.spr;
                        chopOne_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[redChopId].spr.spr;
                    }
                }
                // The blue side repeats the red roll with its own timer, the SelectBlueRival
                // invoke, its own ids and the image targets chopTwo_One and chopTwo_Two.
                if (isBlueSelect)
                {
                    if (blueSelectTimer < 2)
                        blueSelectTimer += Time.deltaTime;
                    else
                    {
                        blueSelectTimer = 0;
                        isBlueSelect = false;
                        CancelInvoke("SelectBlueRival");
                        do
                        {
                            blueId = UnityEngine.Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000);
                        } while (!GlobalData.Instance.m_AI_Dic[blueId].unlock);
                        do
                        {
                            blueChopId = UnityEngine.Random.Range(1000, GlobalData.Instance.m_Chop_Dic.Count + 1000);
                        } while (!GlobalData.Instance.m_Chop_Dic[blueChopId].unlock);
                        blueAvatar.sprite = GlobalData.Instance.m_AI_Dic[blueId].fightSpr.icon;
                        blueName.text = GlobalData.Instance.m_AI_Dic[blueId].name_CN;
                        chopTwo_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[blueChopId].spr.spr;
                        chopTwo_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[blueChopId].spr.spr;
                    }
                }
                // Both sides count as ready when each ready image holds the same ready sprite
                // object. An id still at 0 means that side's roll never finished, so it falls back
                // to the current avatar or chopstick. A chopstick fallback also repaints both
                // halves, while an avatar fallback leaves the shown avatar and name unchanged.
                if (redReady.sprite == ready && blueReady.sprite == ready)
                {
                    if (redId == 0)
                    {
                        redId = GlobalData.Instance.curUsingAvatar;
                    }
                    if (blueId == 0)
                    {
                        blueId = GlobalData.Instance.curUsingAvatar;
                    }
                    if (redChopId == 0)
                    {
                        redChopId = GlobalData.Instance.curUsingChop;
                        chopOne_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[redChopId].spr.spr;
                        chopOne_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[redChopId].spr.spr;
                    }
                    if (blueChopId == 0)
                    {
                        blueChopId = GlobalData.Instance.curUsingChop;
                        chopTwo_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[blueChopId].spr.spr;
                        chopTwo_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[blueChopId].spr.spr;
                    }
                    // With both sides settled, the matching panel and dice close. The chopsticks,
                    // both players' A, D and W buttons, the degree bars and the percentages
                    // appear. Parking servingMgr in close makes this setup run only once.
                    match.gameObject.SetActive(false);
                    uictrl.CloseDice();
                    ChopsticksOne.gameObject.SetActive(true);
                    ChopsticksTwo.gameObject.SetActive(true);
                    btnA.gameObject.SetActive(true);
                    btnD.gameObject.SetActive(true);
                    btnW.gameObject.SetActive(true);
                    btnA_2P.gameObject.SetActive(true);
                    btnD_2P.gameObject.SetActive(true);
                    btnW_2P.gameObject.SetActive(true);
                    redDegree.gameObject.SetActive(true);
                    blueDegree.gameObject.SetActive(true);
                    myPercent.gameObject.SetActive(true);
                    rivalPercent.gameObject.SetActive(true);
                    TwoStartWindow();
                    servingMgr = ServingMgr.close;
                }
                break;
            case ServingMgr.firstStart:
                todoOther = true;
                servingTime.gameObject.SetActive(true);
                qipao.gameObject.SetActive(true);
                servingTime_Txt.text = "第一次上菜";
                if (servingFoodTimer < servingFoodTimerEnd)
                {
                    servingFoodTimer += Time.deltaTime;
                }
                else
                {
                    // When serving time ends, all eight press flags for both players are cleared,
                    // so a key held during the banner does not carry into play. The timer resets
                    // to 0 for the next serving and the machine moves to stop.
                    pressA = false;
                    pressS = false;
                    pressD = false;
                    pressW = false;
                    pressLeft = false;
                    pressDown = false;
                    pressRight = false;
                    pressUp = false;
                    servingMgr = ServingMgr.stop;
                    servingFoodTimer = 0;
                }
                break;
            case ServingMgr.start:
                todoOther = true;
                // The banner text depends on whether currentLevel equals half of curAllMenu. With
                // curAllMenu 6, level 3 gets the fixed text, while levels 1 and 2 get a formatted
                // text built from ChangeChineseNum(currentLevel). Unlike firstStart, this state
                // does not show the bubble.
                if (currentLevel != curAllMenu * 0.5f)
                {
                    servingTime_Txt.text = string.Format("第{0}次上菜", ChangeChineseNum(currentLevel));
                }
                else
                {
                    servingTime_Txt.text = "最后一次上菜";
                }
                servingTime.gameObject.SetActive(true);
                // Timing and the end-of-serving reset here work the same way as in firstStart.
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
                    pressLeft = false;
                    pressDown = false;
                    pressRight = false;
                    pressUp = false;
                    servingMgr = ServingMgr.stop;
                    servingFoodTimer = 0;
                }
                break;
            case ServingMgr.stop:
                if (isServing)
                {
                    ServingFood();
                    isServing = false;
                }
                servingTime.gameObject.SetActive(false);
                m_AudioMgr.RevertBattleCurrentMusic();
                todoOther = false;
                // A chopstick caught mid-press (Chop_One_T above 0) is forced into the loosen
                // cycle with its timer at 0, so it closes and picks after the usual pickSpeed
                // delay. Its press flags are cleared so the next W starts a fresh press. Chopstick
                // two gets the same treatment.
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
                if (Chop_Two_T > 0)
                {
                    isLoosenTwoChop = true;
                    ChopTwo_Loosen_Time = 0;
                    isPush_Two = true;
                    jiaquTwo = false;
                    isWPressed_2P = false;
                    pressDown = false;
                    pressUp = false;
                }
                // Both combo displays are hidden, but the combo counters themselves are left
                // unchanged. The machine then parks in close.
                comboOne.gameObject.SetActive(false);
                comboTwo.gameObject.SetActive(false);
                servingMgr = ServingMgr.close;
                break;
            case ServingMgr.close:
                break;
        }
        // Each cook machine goes through cooking, then cooked for a single frame, then cookBad
        // while its items spoil. cookOver does nothing here.
        switch (foodOneCookMgr)
        {
            case FoodOneCookMgr.cooking:
                // While cooking, each item in foodOne stays on layer 0, off the m_UISpecialMask
                // layer that cooked assigns. Its Panel overlay is shown and tinted by
                // title_Dic[0].ID. Only IDs 100, 101 and 102 set a tint; any other ID leaves the
                // Panel as it was. Each item needs a Food(Clone) child holding a Panel, or Find
                // returns null and the access throws.
                if (foodOneCookTimer < foodOneCookTime)
                {
                    foodOneCookTimer += Time.deltaTime;
                    //熟化中
                    for (int i = 0; i < foodOne.Count; i++)
                    {
                        foodOne[i].gameObject.layer = 0;
                        Transform eat = foodOne[i].Find("Food(Clone)");
                        if (title_Dic[0].ID == 101) //辣的那个菜烧开汤计时遮罩
                        {
                            eat.Find("Panel").gameObject.SetActive(true);
                            eat.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 100) //第一关红色计时器
                        {
                            eat.Find("Panel").gameObject.SetActive(true);
                            eat.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 102) //3 4关 黑色计时遮罩
                        {
                            eat.Find("Panel").gameObject.SetActive(true);
                            eat.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                        }
                    }
                }
                else
                {
                    // When foodOneCookTimer reaches foodOneCookTime, the machine moves to cooked
                    // and the timer restarts from 0 for the next batch.
                    foodOneCookMgr = FoodOneCookMgr.cooked;
                    foodOneCookTimer = 0;
                }
                // In the last 2.5 seconds of cooking, isPlayOneHot is cleared once. With a cook
                // time of 10, the flag drops when the timer passes 7.5. Right after the reset to 0
                // the difference is the full cook time, so this only fires again if the cook time
                // is under 2.5.
                if ((foodOneCookTime - foodOneCookTimer >= 0) && (foodOneCookTime - foodOneCookTimer < 2.5f) && isPlayOneHot)
                {
                    isPlayOneHot = false;
                }
                break;
            case FoodOneCookMgr.cooked:
                // cooked makes the batch pickable in a single frame. Each item enters currentFood
                // with the food data for menuFood[0], and its slot number enters currentFood_Num.
                // Dictionary.Add throws if the transform is already a key, so an item must not be
                // cooked twice while still listed. Setting missTip makes empty picks show a miss
                // from now on.
                missTip = true;
                for (int i = 0; i < foodOne.Count; i++)
                {
                    currentFood.Add(foodOne[i], GlobalData.Instance.m_Food_Dic[menuFood[0]]);
                    currentFood_Num.Add(foodOne_Num[i]);
                    // Moving the item to m_UISpecialMask and hiding its Panel ends the cooking
                    // look. A floating effect is added under the item: fuDong2 when
                    // title_Dic[0].ID is 101, fuDong otherwise. The effect is centred at scale 1
                    // with its shui and shui1 images at 80% alpha.
                    foodOne[i].gameObject.layer = m_UISpecialMask;
                    Transform eFood = foodOne[i].Find("Food(Clone)");
                    eFood.Find("Panel").gameObject.SetActive(false); //计时遮罩关闭   
                    if (title_Dic[0].ID == 101) //保温组件
                    {
                        GameObject fd2 = Instantiate(fuDong2, eFood);
                        fd2.transform.localPosition = Vector3.zero;
                        fd2.transform.localScale = Vector3.one;
                        fd2.transform.Find("shui").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                        fd2.transform.Find("shui1").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    }
                    else
                    {
                        GameObject fd = Instantiate(fuDong, eFood);
                        fd.transform.localPosition = Vector3.zero;
                        fd.transform.localScale = Vector3.one;
                        fd.transform.Find("shui").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                        fd.transform.Find("shui1").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    }
                    curCookFood.Remove(foodOne[i]);
                }
                // isFoodMove turns on FoodMove later in this same Update. Priority is called, and
                // isCookingOne opens the spoil phase in cookBad.
                isFoodMove = true;
                Priority();
                isCookingOne = true;
                foodOneCookMgr = FoodOneCookMgr.cookBad;
                break;
            case FoodOneCookMgr.cookBad:
                if (isCookingOne && !todoOther)
                {
                    for (int j = 0; j < foodOne.Count; j++)
                    {
                        if (foodOne[j] != moveFood_Trans)
                        {
                            // Each item's spoil timer climbs to foodOneCookBadTime and then stops.
                            // In the last 5 seconds, the item and its first child spin in opposite
                            // directions at 100 degrees per second. With a spoil time of 20,
                            // spinning starts at 15.
                            if (foodOneCookBadTimer[j] < foodOneCookBadTime)
                            {
                                foodOneCookBadTimer[j] += Time.deltaTime;
                            }
                            if (foodOneCookBadTimer[j] < foodOneCookBadTime && foodOneCookBadTime - foodOneCookBadTimer[j] <= 5)
                            {
                                foodOne[j].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                foodOne[j].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                            }
                            // Once spoiled, the item keeps spinning and its sprite switches to
                            // food_Spr_Eat, looked up by parsing the object name as an int. Each
                            // item's name must therefore be its numeric food id, or int.Parse
                            // throws. Alpha falls by 1 per second, so the fade takes about one
                            // second.
                            if (foodOneCookBadTimer[j] >= foodOneCookBadTime)
                            {
                                foodOne[j].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                foodOne[j].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                int ID = int.Parse(foodOne[j].gameObject.name);
                                foodOne[j].GetChild(0).GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[ID].food_Spr_Eat;
                                if (foodOne_Alpha[j] > 0)
                                {
                                    foodOne_Alpha[j] = Mathf.MoveTowards(foodOne_Alpha[j], 0, Time.deltaTime);
                                    foodOne[j].GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, foodOne_Alpha[j]);
                                }
                                // MoveTowards lands exactly on 0, so the colour test passes on the
                                // frame the fade ends. The item is then hidden, and its
                                // currentFood entry is found by equal localPosition rather than by
                                // reference, with the mush sound played. Any slot whose m_foodItem
                                // entry sits at that same position also leaves currentFood_Num.
                                if (foodOne[j].GetChild(0).GetComponent<Image>().color == new Color(1, 1, 1, 0))
                                {
                                    foodOne[j].gameObject.SetActive(false);
                                    for (int i = 0; i < currentFood.Count; i++)
                                    {
                                        if (foodOne[j].localPosition == currentFood.ElementAt(i).Key.localPosition)
                                        {
                                            if (currentFood.ContainsKey(currentFood.ElementAt(i).Key))
                                            {
                                                m_AudioMgr.PlayDynamicAudioByName(MusicType.Mush);
                                                currentFood.Remove(currentFood.ElementAt(i).Key);
                                            }
                                        }
                                    }
                                    for (int i = 0; i < m_foodItem.Count; i++)
                                    {
                                        if (m_foodItem[i].localPosition == foodOne[j].localPosition && currentFood_Num.Contains(i))
                                        {
                                            currentFood_Num.Remove(i);
                                        }
                                    }
                                }
                                // When currentFood is empty, this batch's spoil phase stops and,
                                // if isLevelChange is set, LevelChange runs. currentFood also
                                // holds the other batch and the special food, so this happens only
                                // once nothing from any of them remains listed.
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
            case FoodOneCookMgr.cookOver:
                break;
        }
        // Food two runs the same machine as food one on foodTwo, with its own timers, alpha values
        // and hot flag isPlayTwoHot.
        switch (foodTwoCookMgr)
        {
            case FoodTwoCookMgr.cooking:
                if (foodTwoCookTimer < foodTwoCookTime)
                {
                    foodTwoCookTimer += Time.deltaTime;
                    //熟化中
                    for (int i = 0; i < foodTwo.Count; i++)
                    {
                        foodTwo[i].gameObject.layer = 0;
                        Transform eat = foodTwo[i].Find("Food(Clone)");
                        if (title_Dic[0].ID == 101) //辣的那个菜烧开汤计时遮罩
                        {
                            eat.Find("Panel").gameObject.SetActive(true);
                            eat.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 100) //第一关红色计时器
                        {
                            eat.Find("Panel").gameObject.SetActive(true);
                            eat.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 102) //3 4关 黑色计时遮罩
                        {
                            eat.Find("Panel").gameObject.SetActive(true);
                            eat.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                        }
                    }
                }
                else
                {
                    foodTwoCookMgr = FoodTwoCookMgr.cooked;
                    foodTwoCookTimer = 0;
                }
                if ((foodTwoCookTime - foodTwoCookTimer >= 0) && (foodTwoCookTime - foodTwoCookTimer < 2.5f) && isPlayTwoHot)
                {
                    isPlayTwoHot = false;
                }
                break;
            case FoodTwoCookMgr.cooked:
                missTip = true;
                for (int i = 0; i < foodTwo.Count; i++)
                {
                    // The cooked second batch takes its food data from menuFood[1] and its slot
                    // numbers from foodTwo_Num.
                    currentFood.Add(foodTwo[i], GlobalData.Instance.m_Food_Dic[menuFood[1]]);
                    currentFood_Num.Add(foodTwo_Num[i]);
                    foodTwo[i].gameObject.layer = m_UISpecialMask;
                    Transform eFood = foodTwo[i].Find("Food(Clone)");
                    eFood.Find("Panel").gameObject.SetActive(false); //遮罩关闭
                    if (title_Dic[0].ID == 101) //保温组件
                    {
                        GameObject fd2 = Instantiate(fuDong2, eFood);
                        fd2.transform.localPosition = Vector3.zero;
                        fd2.transform.localScale = Vector3.one;
                        fd2.transform.Find("shui").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                        fd2.transform.Find("shui1").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    }
                    else
                    {
                        GameObject fd = Instantiate(fuDong, eFood);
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
            case FoodTwoCookMgr.cookBad:
                if (isCookingTwo && !todoOther)
                {
                    for (int j = 0; j < foodTwo.Count; j++)
                    {
                        if (foodTwo[j] != moveFood_Trans)
                        {
                            if (foodTwoCookBadTimer[j] < foodTwoCookBadTime)
                            {
                                foodTwoCookBadTimer[j] += Time.deltaTime;
                            }
                            if (foodTwoCookBadTimer[j] < foodTwoCookBadTime && foodTwoCookBadTime - foodTwoCookBadTimer[j] <= 5)
                            {
                                foodTwo[j].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                foodTwo[j].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                            }
                            if (foodTwoCookBadTimer[j] >= foodTwoCookBadTime)
                            {
                                foodTwo[j].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                foodTwo[j].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                int ID = int.Parse(foodTwo[j].gameObject.name);
                                foodTwo[j].GetChild(0).GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[ID].food_Spr_Eat;
                                if (foodTwo_Alpha[j] > 0)
                                {
                                    foodTwo_Alpha[j] = Mathf.MoveTowards(foodTwo_Alpha[j], 0, Time.deltaTime);
                                    foodTwo[j].GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, foodTwo_Alpha[j]);
                                }
                                if (foodTwo[j].GetChild(0).GetComponent<Image>().color == new Color(1, 1, 1, 0))
                                {
                                    foodTwo[j].gameObject.SetActive(false);
                                    for (int i = 0; i < currentFood.Count; i++)
                                    {
                                        if (foodTwo[j].localPosition == currentFood.ElementAt(i).Key.localPosition)
                                        {
                                            if (currentFood.ContainsKey(currentFood.ElementAt(i).Key))
                                            {
                                                m_AudioMgr.PlayDynamicAudioByName(MusicType.Mush);
                                                currentFood.Remove(currentFood.ElementAt(i).Key);
                                            }
                                        }
                                    }
                                    for (int i = 0; i < m_foodItem.Count; i++)
                                    {
                                        if (m_foodItem[i].localPosition == foodTwo[j].localPosition && currentFood_Num.Contains(i))
                                        {
                                            currentFood_Num.Remove(i);
                                        }
                                    }
                                }
                                // Whichever of the two batches or the special food is spoiling
                                // when currentFood runs out is the one that triggers LevelChange.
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
            case FoodTwoCookMgr.cookOver:
                break;
        }
        switch (foodSpCookMgr)
        {
            case FoodSpCookMgr.cooking:
                // The special food is a single transform, foodSp, rather than a list, so its
                // machine uses single timers and has no hot-flag step.
                if (foodSpCookTimer < foodSpCookTime)
                {
                    foodSpCookTimer += Time.deltaTime;
                    //熟化中
                    foodSp.gameObject.layer = 0;
                    Transform eat = foodSp.Find("Food(Clone)");
                    if (title_Dic[0].ID == 101) //辣的那个菜烧开汤计时遮罩
                    {
                        eat.Find("Panel").gameObject.SetActive(true);
                        eat.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                    }
                    else if (title_Dic[0].ID == 100) //第一关红色计时器
                    {
                        eat.Find("Panel").gameObject.SetActive(true);
                        eat.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                    }
                    else if (title_Dic[0].ID == 102) //3 4关 黑色计时遮罩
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
            case FoodSpCookMgr.cooked:
                missTip = true;
                // Unlike the batches, the special food's data is looked up by parsing foodSp's own
                // name, and its slot number comes from foodSp_Num. Priority is not called here.
                currentFood.Add(foodSp, GlobalData.Instance.m_Food_Dic[int.Parse(foodSp.gameObject.name)]);
                currentFood_Num.Add(foodSp_Num);
                foodSp.gameObject.layer = m_UISpecialMask;
                Transform eFood = foodSp.Find("Food(Clone)");
                eFood.Find("Panel").gameObject.SetActive(false); //计时遮罩关闭   
                // The special names 10023 and 10026 turn on one child effect of the floating
                // prefab, and 10024 turns on another. The prefab is found under eFood by its
                // instance name. Unity names an instantiated copy after its prefab plus (Clone),
                // so the prefabs must be named fudong2 and fudong.
                if (title_Dic[0].ID == 101) //保温组件
                {
                    GameObject fd2 = Instantiate(fuDong2, eFood);
                    fd2.transform.localPosition = Vector3.zero;
                    fd2.transform.localScale = Vector3.one;
                    fd2.transform.Find("shui").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    fd2.transform.Find("shui1").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    if (foodSp.name == "10023")  //火焰试物
                    {
                        eFood.Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10024") //炎火试物
                    {
                        eFood.Find("fudong2(Clone)").Find("lvyanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10026") //火焰试物
                    {
                        eFood.Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                }
                else
                {
                    GameObject fd = Instantiate(fuDong, eFood);
                    fd.transform.localPosition = Vector3.zero;
                    fd.transform.localScale = Vector3.one;
                    fd.transform.Find("shui").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    fd.transform.Find("shui1").GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    if (foodSp.name == "10023")  //火焰试物
                    {
                        eFood.Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10024") //炎火试物
                    {
                        eFood.Find("fudong(Clone)").Find("lvyanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10026") //火焰试物
                    {
                        eFood.Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                }
                curCookFood.Remove(foodSp);
                isFoodMove = true;
                isCookingSp = true;
                foodSpCookMgr = FoodSpCookMgr.cookBad;
                break;
            case FoodSpCookMgr.cookBad:
                // The special food ages only while it exists, is still a key in currentFood and is
                // not being moved. Once it leaves currentFood, its timer stops.
                if (isCookingSp && !todoOther && foodSp != null && currentFood.ContainsKey(foodSp) && foodSp != moveFood_Trans)
                {
                    if (foodSpCookBadTimer < foodSpCookBadTime)
                    {
                        foodSpCookBadTimer += Time.deltaTime;
                    }
                    if (foodSpCookBadTimer < foodSpCookBadTime && foodSpCookBadTime - foodSpCookBadTimer <= 5)
                    {
                        foodSp.GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                        foodSp.GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                    }
                    // Unlike the batches, the special food keeps its current sprite while it
                    // fades. Its removal and the LevelChange check work the same way as in the
                    // batch code.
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
                            foodSp.gameObject.SetActive(false);
                            for (int i = 0; i < currentFood.Count; i++)
                            {
                                if (foodSp.localPosition == currentFood.ElementAt(i).Key.localPosition)
                                {
                                    if (currentFood.ContainsKey(currentFood.ElementAt(i).Key))
                                    {
                                        m_AudioMgr.PlayDynamicAudioByName(MusicType.Mush);
                                        currentFood.Remove(currentFood.ElementAt(i).Key);
                                    }
                                }
                            }
                            for (int i = 0; i < m_foodItem.Count; i++)
                            {
                                if (m_foodItem[i].localPosition == foodSp.localPosition && currentFood_Num.Contains(i))
                                {
                                    currentFood_Num.Remove(i);
                                }
                            }
                        }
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
                break;
            case FoodSpCookMgr.cookOver:
                break;
        }
        #region 本关结果对比
        // Each result machine shows its banner for a set time, then over shows m_GameOver once and
        // drops to noResult. Here the counter is levelResultOneTime and the limit is
        // levelResultOneTimer, the reverse of the Timer/Time pairs used elsewhere in this method.
        switch (levelResultOne)
        {
            case LevelResultOne.chibao:
                LevelResultTransOne.GetComponent<Image>().sprite = chibao_Spr;
                LevelResultTransOne.gameObject.SetActive(true);
                todoOther = true;
                CloseSpParticle();
                if (levelResultOneTime < levelResultOneTimer)
                {
                    levelResultOneTime += Time.deltaTime;
                }
                else
                {
                    levelResultOne = LevelResultOne.over;
                    levelResultOneTime = 0;
                }
                break;
            case LevelResultOne.chiwan:
                LevelResultTransOne.GetComponent<Image>().sprite = chiwan_Spr;
                LevelResultTransOne.gameObject.SetActive(true);
                todoOther = true;
                CloseSpParticle();
                if (levelResultOneTime < levelResultOneTimer)
                {
                    levelResultOneTime += Time.deltaTime;
                }
                else
                {
                    levelResultOne = LevelResultOne.over;
                    levelResultOneTime = 0;
                }
                break;
            case LevelResultOne.over:
                // over lasts one frame: it hides the banner, activates m_GameOver and leaves the
                // machine resting in noResult.
                LevelResultTransOne.gameObject.SetActive(false);
                m_GameOver.gameObject.SetActive(true);
                levelResultOne = LevelResultOne.noResult;
                break;
            case LevelResultOne.noResult:
                break;
        }
        switch (levelResultTwo)
        {
            case LevelResultTwo.chibao:
                LevelResultTransTwo.GetComponent<Image>().sprite = chibao_Spr;
                LevelResultTransTwo.gameObject.SetActive(true);
                // Player two's banner is turned 180 degrees, so it faces the opposite edge from
                // player one's. Otherwise this machine runs exactly like player one's.
                LevelResultTransTwo.localEulerAngles = new Vector3(0, 0, 180);
                CloseSpParticle();
                todoOther = true;
                if (levelResultTwoTime < levelResultTwoTimer)
                {
                    levelResultTwoTime += Time.deltaTime;
                }
                else
                {
                    levelResultTwo = LevelResultTwo.over;
                    levelResultTwoTime = 0;
                }
                break;
            case LevelResultTwo.chiwan:
                LevelResultTransTwo.GetComponent<Image>().sprite = chiwan_Spr;
                LevelResultTransTwo.gameObject.SetActive(true);
                LevelResultTransTwo.localEulerAngles = new Vector3(0, 0, 180);
                todoOther = true;
                CloseSpParticle();
                if (levelResultTwoTime < levelResultTwoTimer)
                {
                    levelResultTwoTime += Time.deltaTime;
                }
                else
                {
                    levelResultTwo = LevelResultTwo.over;
                    levelResultTwoTime = 0;
                }
                break;
            case LevelResultTwo.over:
                LevelResultTransTwo.gameObject.SetActive(false);
                m_GameOver.gameObject.SetActive(true);
                levelResultTwo = LevelResultTwo.noResult;
                break;
            case LevelResultTwo.noResult:
                break;
        }
        #endregion
        #region 结束条件
        // winOne ends the round by comparing the two degree bars, and the higher value wins. Equal
        // bars fall back to comparing TwoDegree with OneDegree, and a full tie goes to player one;
        // with both at 30, player one wins. isShowResult lets only the first result count, and
        // winOne is cleared in the same frame.
        if (winOne)
        {
            qipao.gameObject.SetActive(false);
            if (redDegreeBar.value > blueDegreeBar.value)
            {
                if (isShowResult)
                {
                    // A win adds to that side's win count, brings m_UI to the front and shows the
                    // game over with both counts. The result machines, which run earlier in
                    // Update, play the chosen banner state from the next frame.
                    vectory_One += 1;
                    m_UI.SetAsLastSibling();
                    m_UI.gameObject.SetActive(true);
                    todoOther = true;
                    levelResultOne = LevelResultOne.chiwan;
                    uictrl.ShowGameOver(true, vectory_One, vectory_Two, true);
                    isShowResult = false;
                }
            }
            else if (redDegreeBar.value < blueDegreeBar.value)
            {
                if (isShowResult)
                {
                    vectory_Two += 1;
                    m_UI.SetAsLastSibling();
                    m_UI.gameObject.SetActive(true);
                    levelResultTwo = LevelResultTwo.chiwan;
                    uictrl.ShowGameOver(false, vectory_One, vectory_Two, true);
                    todoOther = true;
                    isShowResult = false;
                }
            }
            else if (redDegreeBar.value == blueDegreeBar.value)
            {
                if (isShowResult)
                {
                    if (TwoDegree > OneDegree)
                    {
                        vectory_Two += 1;
                        m_UI.SetAsLastSibling();
                        m_UI.gameObject.SetActive(true);
                        levelResultTwo = LevelResultTwo.chiwan;
                        uictrl.ShowGameOver(false, vectory_One, vectory_Two, true);
                        todoOther = true;
                        isShowResult = false;
                    }
                    else
                    {
                        vectory_One += 1;
                        m_UI.SetAsLastSibling();
                        m_UI.gameObject.SetActive(true);
                        todoOther = true;
                        levelResultOne = LevelResultOne.chiwan;
                        uictrl.ShowGameOver(true, vectory_One, vectory_Two, true);
                        isShowResult = false;
                    }
                }
            }
            winOne = false;
        }
        if (!todoOther)
        {
            // The feed-limit win is checked only while play is unfrozen. Player one wins on
            // reaching Feed_degree of the entry at redId, and player two on reaching that of the
            // entry at blueId. If both reach it in one frame, player one is checked first and
            // isShowResult blocks a second result, though both branches hide the bubble.
            if (OneDegree >= GlobalData.Instance.m_AI_Dic[redId].Feed_degree)
            {
                qipao.gameObject.SetActive(false);
                if (isShowResult)
                {
                    vectory_One += 1;
                    m_UI.SetAsLastSibling();
                    m_UI.gameObject.SetActive(true);
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Burpe);
                    todoOther = true;
                    levelResultOne = LevelResultOne.chibao;
                    uictrl.ShowGameOver(true, vectory_One, vectory_Two, true);
                    isShowResult = false;
                }
            }
            if (TwoDegree >= GlobalData.Instance.m_AI_Dic[blueId].Feed_degree)
            {
                qipao.gameObject.SetActive(false);
                if (isShowResult)
                {
                    vectory_Two += 1;
                    m_UI.SetAsLastSibling();
                    m_UI.gameObject.SetActive(true);
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Burpe);
                    levelResultTwo = LevelResultTwo.chibao;
                    uictrl.ShowGameOver(false, vectory_One, vectory_Two, true);
                    todoOther = true;
                    isShowResult = false;
                }
            }
        }
        #endregion
        #region OneChop数值
        if (isLoosenOneChop)
        {
            // Loosening for player one: the degree bar component is enabled only during this
            // phase. jiaquOne plays the chopOne animation once per cycle. After pickSpeed seconds
            // of the entry at redId, the cycle ends, jiaquOne re-arms for the next cycle and
            // RayCastOnUISpecial runs on iTems_One.
            redDegreeBar.enabled = true;
            if (jiaquOne)
            {
                aniOne.Play("chopOne");
                jiaquOne = false;
            }
            ChopOne_Loosen_Time += Time.deltaTime;
            if (ChopOne_Loosen_Time > GlobalData.Instance.m_AI_Dic[redId].pickSpeed)
            {
                jiaquOne = true;
                ChopOne_Loosen_Time = 0;
                isLoosenOneChop = false;
                Chop_One_T = 0;
                RayCastOnUISpecial(iTems_One);
                // now_One and now_food_One are read right after that raycast, so they carry this
                // pick's outcome. A hit with food id 0 returns from Update at once, skipping
                // player two's loosening and everything after it for this frame. Otherwise the
                // three special ids start a throw, any other id starts eating, and the chopstick
                // angle is saved in oneEular so it can be restored later.
                if (now_One)
                {
                    if (now_food_One == 0)
                    {
                        return;
                    }
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip1);
                    if (now_food_One == 10023 || now_food_One == 10024 || now_food_One == 10026) //火焰试物 炎火试物
                    {
                        EatSpOne = true;
                    }
                    else
                    {
                        EatChopOne = true;
                    }
                    oneEular = ChopsticksOne.transform.eulerAngles.z;
                    now_One = false;
                    isGetTipChance = false;
                }
                else if (!isOneBeBack)
                {
                    //初始化碗粉粒子
                    bowen1.position = iTems_One.transform.position;
                    // On a miss while isOneBeBack is clear, the bowl particle replays at the pick
                    // point with a random rotation of 0 to 359 degrees. Only when missTip is set
                    // does the miss also reset the combo, spawn a pooled miss marker and start the
                    // empty-pick pause. The chopstick then returns to its start point, and
                    // isPush_One lets the next press record a new one.
                    bowen1.gameObject.SetActive(true);
                    bowen1.transform.GetComponent<ParticleSystem>().Stop();
                    bowen1.transform.GetComponent<ParticleSystem>().Play();
                    bowen1.transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0, 360));
                    if (missTip)
                    {
                        //初始化空筷miss
                        if (combo_One > 0)
                        {
                            combo_One = 0;
                            comboOne.gameObject.SetActive(false);
                        }
                        Transform eEmptyOne = m_PoorMgr.SpawnMiss("Game");
                        eEmptyOne.transform.localScale = Vector3.one;
                        eEmptyOne.transform.position = iTems_One.transform.position;
                        eEmptyOne.gameObject.SetActive(true);
                        ChopEmptyOne();
                    }
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip0);
                    ChopsticksOne.transform.position = start_point_One;
                    Chop_One_T = 0;
                    if (Chop_One_T == 0)
                        isPush_One = true;
                }
            }
        }
        else
        {
            redDegreeBar.enabled = false;
        }
        #endregion

        #region EatOneChop
        if (EatChopOne)
        {
            // Eating for player one: the chew sound is requested every frame, and the chopstick
            // slides down 130 units per second while turning toward the side. Unity reports z
            // between 0 and 360, so angles from 0 to 90 turn forward toward 90 and angles above
            // 270 turn back toward 270. Angles between 90 and 270 are left alone.
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Chew);
            eatOneTime += Time.deltaTime;
            ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * 130, 0);
            if (ChopsticksOne.transform.eulerAngles.z >= 0)
            {
                if (ChopsticksOne.transform.eulerAngles.z <= 90)
                {
                    ChopsticksOne.transform.Rotate(Vector3.forward * Time.deltaTime * 160);
                }
            }
            if (ChopsticksOne.transform.eulerAngles.z > 270)
            {
                if (ChopsticksOne.transform.eulerAngles.z <= 360)
                {
                    ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * 160);
                }
            }
            // When the chopstick drops below local y -1000, the eat ends. It returns to its start
            // point and saved angle, the picked item's image is hidden, and a fresh press is
            // allowed.
            if (ChopsticksOne.transform.localPosition.y < -1000)
            {
                EatChopOne = false;
                ChopsticksOne.transform.position = start_point_One;
                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                iTems_One.GetComponent<Image>().enabled = false;
                Chop_One_T = 0;
                if (Chop_One_T == 0)
                    isPush_One = true;
                eatOneTime = 0;
            }
        }
        #endregion

        #region EatOneSp
        if (EatSpOne)
        {
            #region 扔
            // Throwing special food, player one. A negative oneEular becomes 0 when the start
            // point's x is at or right of 0. An angle from 0 to 100 winds up by turning forward at
            // 300 degrees per second while moving down, until z reaches oneEular plus 60. After a
            // 0.1 second hold, the throw turns back at 320 plus oneEular degrees per second while
            // rising. With oneEular 40, the wind-up stops at 100, the food is released once z
            // falls to 50, and the throw ends once z wraps into the 350 to 360 band.
            if (start_point_One.x >= 0 && oneEular < 0)
            {
                oneEular = 0;
            }
            if (!isResetThrow_One)
            {
                if (oneEular >= 0 && oneEular <= 100)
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
                            //扔出抛物线
                            if (throwOneTimer < 0.1f)
                                throwOneTimer += Time.deltaTime;
                            else
                                isOneThrow = true;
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
                                throwTarget = iTems_One.position;
                                isThrowFood_One = true;
                            }
                        }
                        ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * (320 + oneEular));
                        ChopsticksOne.transform.position += new Vector3(0, Time.deltaTime * 200, 0);
                        if (ChopsticksOne.transform.eulerAngles.z > 350)
                        {
                            if (ChopsticksOne.transform.eulerAngles.z <= 360)
                            {
                                isResetThrow_One = true;
                            }
                        }
                    }
                }
                else if (oneEular >= 260 && oneEular <= 360)
                {
                    // An angle from 260 to 360 mirrors this. The wind-up turns back to oneEular
                    // minus 60, release comes once z climbs back to oneEular minus 30, and the
                    // throw turns forward at 320 plus (360 minus oneEular) degrees per second
                    // until z lands between 0 and 10. With oneEular 300, the wind-up stops at 240,
                    // release is at 270 and the spin rate is 380.
                    if (!isOneThrow)
                    {
                        if (ChopsticksOne.transform.eulerAngles.z > oneEular - 60)
                        {
                            ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * 300);
                            ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * 130, 0);
                        }
                        else
                        {
                            //扔出抛物线
                            if (throwOneTimer < 0.1f)
                                throwOneTimer += Time.deltaTime;
                            else
                                isOneThrow = true;
                        }
                    }
                    if (isOneThrow)
                    {
                        if (!isActiveThrow_One)
                        {
                            if (ChopsticksOne.transform.eulerAngles.z >= oneEular - 30)
                            {
                                isActiveThrow_One = true;
                                iTems_One.GetComponent<Image>().enabled = false;
                                throwTarget = iTems_One.position;
                                isThrowFood_One = true;
                            }
                        }
                        ChopsticksOne.transform.Rotate(Vector3.forward * Time.deltaTime * (320 + (360 - oneEular)));
                        ChopsticksOne.transform.position += new Vector3(0, Time.deltaTime * 200, 0);
                        if (ChopsticksOne.transform.eulerAngles.z > 0)
                        {
                            if (ChopsticksOne.transform.eulerAngles.z <= 10)
                            {
                                isResetThrow_One = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // After the throw, the sound for food id 10023 plays and every throw flag is
                // cleared. The chopstick goes back to its start point and saved angle, and a fresh
                // press is allowed.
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
                    isPush_One = true;
            }
            #endregion
        }
        if (isThrowFood_One)
        {
            // The flying copy is made once per throw from moveFood, under pot at the release
            // point, using the picked food's eat sprite. It then rises 2000 local units per second
            // while spinning 500 degrees per second.
            if (!isCreateThrowOne)
            {
                isCreateThrowOne = true;
                throwFoodOne = Instantiate(moveFood, pot).transform;
                throwFoodOne.localScale = Vector3.one;
                throwFoodOne.position = throwTarget;
                Transform eat = throwFoodOne.Find("MoveFood");
                eat.Find("Panel").gameObject.SetActive(false);
                eat.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[now_food_One].food_Spr_Eat;
                eat.GetComponent<Image>().preserveAspect = true;
                eat.GetComponent<Image>().SetNativeSize();
            }
            if (throwFoodOne != null)
            {
                throwFoodOne.localPosition += new Vector3(0, Time.deltaTime * 2000, 0);
                throwFoodOne.Rotate(Vector3.forward * Time.deltaTime * 500);
            }

            //是否出现试错
            if (!isGetSpMiss)
            {
                // One roll per throw decides the outcome. n runs from 0 to 99 and succeeds when it
                // is below 100 minus missSp of the entry at blueId; missSp 20 gives success on 0
                // to 79, which is 80%. Success clears missTip, calls Emotion with tu or mengbi,
                // and passes the food id to Skill. Failure calls Emotion with deyi instead.
                isGetSpMiss = true;
                int n = UnityEngine.Random.Range(0, 100);
                SpMissValue_One = n;
                if (n < 100 - GlobalData.Instance.m_AI_Dic[blueId].missSp)
                {
                    missTip = false;
                    m_AudioMgr.PlayDynamicFoodEatAudioByName(10024);
                    if (now_food_One == 10023) //吐血
                    {
                        Emotion(tu);
                        Skill(now_food_One);
                    }
                    else if (now_food_One == 10024) //懵笔
                    {
                        Emotion(mengbi);
                        Skill(now_food_One);
                    }
                    else if (now_food_One == 10026) //暗器
                    {
                        Emotion(mengbi);
                        Skill(now_food_One);
                    }
                }
                else
                {
                    Emotion(deyi);
                }
            }
        }
        // Only a failed roll is cleaned up here. SpMissValue_One keeps the roll, and once the
        // flying copy passes local y 1000 it is destroyed and the throw flags reset. This block
        // does nothing for a successful roll, whose value stays below the threshold.
        if (!todoOther && SpMissValue_One >= 100 - GlobalData.Instance.m_AI_Dic[blueId].missSp)
        {
            if (throwFoodOne.localPosition.y >= 1000)
            {
                SpMissValue_One = 0;
                Destroy(throwFoodOne.gameObject);
                isThrowFood_One = false;
                isCreateThrowOne = false;
                isGetSpMiss = false;
            }
        }
        #endregion

        #region TwoChop数值
        if (isLoosenTwoChop)
        {
            // Player two's loosening mirrors player one's, using blueId's pickSpeed and the
            // ChopTwo animation. One difference: a hit leaves Chop_Two_T as it is, while a miss
            // sets it to 0 before allowing the next press.
            blueDegreeBar.enabled = true;
            if (jiaquTwo)
            {
                aniTwo.Play("ChopTwo");
                jiaquTwo = false;
            }
            ChopTwo_Loosen_Time += Time.deltaTime;
            if (ChopTwo_Loosen_Time > GlobalData.Instance.m_AI_Dic[blueId].pickSpeed)
            {
                jiaquTwo = true;
                ChopTwo_Loosen_Time = 0;
                isLoosenTwoChop = false;
                RayCastOnUISpecial(iTems_Two);
                // As for player one, a hit with food id 0 returns from Update, and every step
                // after player two's loosening is skipped for this frame.
                if (now_Two)
                {
                    if (now_food_Two == 0)
                    {
                        return;
                    }
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip1);
                    if (now_food_Two == 10023 || now_food_Two == 10024 || now_food_Two == 10026) //火焰试物 炎火试物
                    {
                        EatSpTwo = true;
                    }
                    else
                    {
                        EatChopTwo = true;
                    }
                    twoEular = ChopsticksTwo.transform.eulerAngles.z;
                    now_Two = false;
                    isGetTipChance = false;
                }
                else if (!isTwoBeBack)
                {
                    //初始化碗粉粒子
                    bowen2.position = iTems_Two.transform.position;
                    bowen2.gameObject.SetActive(true);
                    bowen2.transform.GetComponent<ParticleSystem>().Stop();
                    bowen2.transform.GetComponent<ParticleSystem>().Play();
                    bowen2.transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0, 360));
                    if (missTip)
                    {
                        //初始化空筷miss
                        if (combo_Two > 0)
                        {
                            combo_Two = 0;
                            comboTwo.gameObject.SetActive(false);
                        }
                        Transform eEmptyTwo = m_PoorMgr.SpawnMiss("Game");
                        eEmptyTwo.transform.localScale = Vector3.one;
                        eEmptyTwo.transform.position = iTems_Two.transform.position;
                        eEmptyTwo.gameObject.SetActive(true);
                        ChopEmptyTwo();
                    }
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip0);
                    ChopsticksTwo.transform.position = start_point_Two;
                    Chop_Two_T = 0;
                    if (Chop_Two_T == 0)
                        isPush_Two = true;
                }
            }
        }
        else
        {
            blueDegreeBar.enabled = false;
        }
        #endregion

        #region EatTwoChop
        if (EatChopTwo)
        {
            // Player two sits on the opposite side, so eating moves the chopstick up at 130 units
            // per second. Angles from 90 to 180 turn back toward 90, angles above 180 up to 270
            // turn forward toward 270, and the eat ends above local y 1000.
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Chew);
            eatTwoTime += Time.deltaTime;
            ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * 130, 0);
            if (ChopsticksTwo.transform.eulerAngles.z >= 90)
            {
                if (ChopsticksTwo.transform.eulerAngles.z <= 180)
                {
                    ChopsticksTwo.transform.Rotate(Vector3.back * Time.deltaTime * 160);
                }
            }
            if (ChopsticksTwo.transform.eulerAngles.z > 180)
            {
                if (ChopsticksTwo.transform.eulerAngles.z <= 270)
                {
                    ChopsticksTwo.transform.Rotate(Vector3.forward * Time.deltaTime * 160);
                }
            }
            if (ChopsticksTwo.transform.localPosition.y > 1000)
            {
                ChopsticksTwo.transform.position = start_point_Two;
                ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                iTems_Two.transform.GetComponent<Image>().enabled = false;
                Chop_Two_T = 0;
                if (Chop_Two_T == 0)
                    isPush_Two = true;
                EatChopTwo = false;
                eatTwoTime = 0;
            }
        }
        #endregion

        #region EatTwoSp
        if (EatSpTwo)
        {
            // Player two's throw clamps a negative angle to 0 and uses two bands: 90 to 180, and
            // above 180 up to 270. In the first band, the wind-up turns back to twoEular minus 60
            // while moving up, release comes at twoEular minus 30, and the throw turns forward
            // while moving down until z is between 180 and 190. With twoEular 150, the wind-up
            // stops at 90 and release is at 120.
            if (twoEular < 0)
            {
                twoEular = 0;
            }
            if (!isResetThrow_Two)
            {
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
                            //扔出抛物线
                            if (throwTwoTimer < 0.1f)
                                throwTwoTimer += Time.deltaTime;
                            else
                                isTwoThrow = true;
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
                        if (ChopsticksTwo.transform.eulerAngles.z > 180)
                        {
                            if (ChopsticksTwo.transform.eulerAngles.z <= 190)
                            {
                                isResetThrow_Two = true;
                            }
                        }
                    }
                }
                else if (twoEular > 180 && twoEular <= 270)
                {
                    // In the upper band, the wind-up turns forward to twoEular plus 60, release
                    // comes once z falls back to twoEular plus 30, and the throw turns back at 320
                    // plus twoEular degrees per second until z is between 170 and 180. With
                    // twoEular 200, the wind-up stops at 260 and release is at 230.
                    if (!isTwoThrow)
                    {
                        if (ChopsticksTwo.transform.eulerAngles.z <= twoEular + 60)
                        {
                            ChopsticksTwo.transform.Rotate(Vector3.forward * Time.deltaTime * 300);
                            ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * 130, 0);
                        }
                        else
                        {
                            //扔出抛物线
                            if (throwTwoTimer < 0.1f)
                                throwTwoTimer += Time.deltaTime;
                            else
                                isTwoThrow = true;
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
                        if (ChopsticksTwo.transform.eulerAngles.z > 170)
                        {
                            if (ChopsticksTwo.transform.eulerAngles.z <= 180)
                            {
                                isResetThrow_Two = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // Ending player two's throw mirrors player one's reset, restoring start point,
                // saved angle and a fresh press.
                m_AudioMgr.PlayDynamicFoodEatAudioByName(10023);
                isActiveThrow_Two = false;
                isResetThrow_Two = false;
                EatSpTwo = false;
                isTwoThrow = false;
                throwTwoTimer = 0;
                ChopsticksTwo.transform.position = start_point_Two;
                ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                Chop_Two_T = 0;
                if (Chop_Two_T == 0)
                    isPush_Two = true;
            }
        }
        if (isThrowFood_Two)
        {
            if (!isCreateThrowTwo)
            {
                isCreateThrowTwo = true;
                throwFoodTwo = Instantiate(moveFood, pot).transform;
                throwFoodTwo.localScale = Vector3.one;
                throwFoodTwo.position = throwTarget_Two;
                Transform eat = throwFoodTwo.Find("MoveFood");
                eat.Find("Panel").gameObject.SetActive(false);
                eat.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[now_food_Two].food_Spr_Eat;
                eat.GetComponent<Image>().preserveAspect = true;
                eat.GetComponent<Image>().SetNativeSize();
            }
            if (throwFoodTwo != null)
            {
                // Player two's flying copy moves down at 2000 local units per second and spins the
                // other way.
                throwFoodTwo.localPosition -= new Vector3(0, Time.deltaTime * 2000, 0);
                throwFoodTwo.Rotate(Vector3.back * Time.deltaTime * 500);
            }

            //是否出现试错
            if (!isGetSpMiss_Two)
            {
                // Player two's roll reads missSp from the entry at redId. On success, EmotionMy
                // shows tuMy or mengbiMy and Skill gets the food id; on failure, EmotionMy shows
                // deyiMy.
                isGetSpMiss_Two = true;
                int n = UnityEngine.Random.Range(0, 100);
                SpMissValue_Two = n;
                if (n < 100 - GlobalData.Instance.m_AI_Dic[redId].missSp)
                {
                    missTip = false;
                    m_AudioMgr.PlayDynamicFoodEatAudioByName(10024);
                    if (now_food_Two == 10023) //吐血
                    {
                        EmotionMy(tuMy);
                        Skill(now_food_Two);
                    }
                    else if (now_food_Two == 10024) //懵笔
                    {
                        EmotionMy(mengbiMy);
                        Skill(now_food_Two);
                    }
                    else if (now_food_Two == 10026) //暗器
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
        if (!todoOther && SpMissValue_Two >= 100 - GlobalData.Instance.m_AI_Dic[redId].missSp)
        {
            // A failed player two throw is cleaned up once its copy passes local y -1000.
            if (throwFoodTwo.localPosition.y <= -1000)
            {
                SpMissValue_Two = 0;
                Destroy(throwFoodTwo.gameObject);
                isThrowFood_Two = false;
                isCreateThrowTwo = false;
                isGetSpMiss_Two = false;
            }
        }
        #endregion

        #region 技能
        switch (spMgr)
        {
            // Skill timers: havoc waits havocTime seconds and changeMy waits changeTime seconds,
            // then each calls ResetChop. Every branch returns spMgr to idle when its time is up.
            case SpMgr.havoc: //狂甩
                if (havocTimer < havocTime)
                {
                    havocTimer += Time.deltaTime;
                }
                else
                {
                    print("havocTimer=== " + havocTimer);
                    havocTimer = 0;
                    ResetChop();
                    spMgr = SpMgr.idle;
                }
                break;
            case SpMgr.vomitMy:
                // vomitMy drains OneDegree at Feed_degree of food 10023 per second for vomitTime
                // seconds and redraws the red bar; a Feed_degree of 5 over 2 seconds removes about
                // 10. The drain stops once the degree is at or below 0, but the last frame can
                // take it slightly below 0. vomitRival does the same to TwoDegree and the blue
                // bar, sharing vomitTimer.
                if (vomitTimer < vomitTime)
                {
                    vomitTimer += Time.deltaTime;
                    if (OneDegree > 0)
                    {
                        OneDegree -= GlobalData.Instance.m_Food_Dic[10023].Feed_degree * Time.deltaTime;
                        DegreeBarCtrl(redDegreeBar, OneDegree);
                    }
                }
                else
                {
                    vomitTimer = 0;
                    ResetChop();
                    spMgr = SpMgr.idle;
                }
                break;
            case SpMgr.vomitRival:
                if (vomitTimer < vomitTime)
                {
                    vomitTimer += Time.deltaTime;
                    if (TwoDegree > 0)
                    {
                        TwoDegree -= GlobalData.Instance.m_Food_Dic[10023].Feed_degree * Time.deltaTime;
                        DegreeBarCtrl(blueDegreeBar, TwoDegree);
                    }
                }
                else
                {
                    vomitTimer = 0;
                    ResetChop();
                    spMgr = SpMgr.idle;
                }
                break;
            case SpMgr.idle:
                break;
            case SpMgr.changeMy:

                if (changeTimer < changeTime)
                {
                    changeTimer += Time.deltaTime;
                }
                else
                {
                    changeTimer = 0;
                    ResetChop();
                    spMgr = SpMgr.idle;
                }
                break;
        }
        #endregion

        #region oneChopBack与twoChopBack
        switch (oneBack)
        {
            case OneBack.backStart:
                // backStart suspends player two's loosening every frame, starts the fire particle
                // once and waits backTimer seconds, counted in backTime. twoBack uses the same
                // backTime and isPlayPart, so if both machines run together they advance one
                // timer.
                isLoosenTwoChop = false;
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
            case OneBack.backing:
                // backing lasts one frame. It sets isTwoBeBack, which keeps player two's empty
                // picks from showing the miss effects while it stays set, and moves the beaten
                // state from OneBeatk to TwoBeatk.
                isTwoBeBack = true;
                OneBeatk = false;
                TwoBeatk = true;
                oneBack = OneBack.backOver;
                break;
            case OneBack.backOver:
                // backOver restores player two to a fresh press: the press flags are cleared and
                // loosening restarts with Chop_Two_T at 0, so the chopstick closes after
                // pickSpeed. The fire is hidden and the machine returns to normal.
                isPush_Two = true;
                isWPressed_2P = false;
                pressDown = false;
                pressUp = false;
                isLoosenTwoChop = true;
                Chop_Two_T = 0;
                isPlayPart = false;
                fire.gameObject.SetActive(false);
                oneBack = OneBack.normal;
                break;
            case OneBack.normal:
                break;
        }

        switch (twoBack)
        {
            case TwoBack.backStart:
                // twoBack mirrors oneBack with the roles swapped: it suspends player one, sets
                // isOneBeBack and moves the beaten state to OneBeatk.
                isLoosenOneChop = false;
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
                fire.gameObject.SetActive(false);
                twoBack = TwoBack.normal;
                break;
            case TwoBack.normal:
                break;
        }
        #endregion

        #region 对峙
        if (fight)
        {
            // Stand-off. On the first frame, both chopsticks' halves spread 5 units apart, both
            // press amounts are zeroed, the start points are recorded as fight positions and
            // AI_Push is set. Fight_Ani then runs each frame until chopsticks_Fight_Time passes
            // Fight_Time seconds.
            wasd.gameObject.SetActive(false);
            wasd_2P.gameObject.SetActive(false);
            if (!fight_init)
            {
                chopOne_One.transform.localPosition += new Vector3(5, 0, 0);
                chopOne_Two.transform.localPosition += new Vector3(-5, 0, 0);
                chopTwo_One.transform.localPosition += new Vector3(5, 0, 0);
                chopTwo_Two.transform.localPosition += new Vector3(-5, 0, 0);
                Chop_Two_T = 0;
                Chop_One_T = 0;
                fight_pos_One = start_point_One;
                fight_pos_Two = start_point_Two;
                AI_Push = true;
                fight_init = true;
            }
            Fight_Ani();
            chopsticks_Fight_Time += Time.deltaTime;
            if (chopsticks_Fight_Time > Fight_Time)
            {
                fight_init = false;
                fire.gameObject.SetActive(false);
                // The outcome comes from fightMgr.sco_value. Above 0.5 sets OneBeatk and returns
                // chopstick two to its start; exactly 0.5 returns both and sets neither flag;
                // below 0.5 sets TwoBeatk and returns chopstick one. The hit sound and emotions
                // play only when the fight is decided.
                if (fightMgr.sco_value > 0.5f)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hit);
                    Emotion(dese);
                    EmotionMy(kuqiMy);
                    OneBeatk = true;
                    TwoBeatk = false;
                    ChopsticksTwo.transform.position = start_point_Two;
                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                }
                else if (fightMgr.sco_value == 0.5f)
                {
                    ChopsticksOne.transform.position = start_point_One;
                    ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                    ChopsticksTwo.transform.position = start_point_Two;
                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                }
                else
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hit);
                    EmotionMy(deseMy);
                    Emotion(kuqi);
                    OneBeatk = false;
                    TwoBeatk = true;
                    ChopsticksOne.transform.position = start_point_One;
                    ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                }
                isStartFight = false;
                wasd.gameObject.SetActive(true);
                wasd_2P.gameObject.SetActive(true);
                chopOne_One.localPosition = chopOne_One_targetVec;
                chopOne_Two.localPosition = chopOne_Two_targetVec;
                chopTwo_One.localPosition = chopTwo_One_targetVec;
                chopTwo_Two.localPosition = chopTwo_Two_targetVec;
                fightMgr.sco_value = 0.5f;
                Chop_One_T = 0;
                Chop_Two_T = 0;
                chopsticks_Fight_Time = 0;
                fight = false;
                isGetHit = false;
                isHit = false;
                fire.gameObject.SetActive(false);
                isPlayPart = false;
                fight_Trans.gameObject.SetActive(false);
                todoOther = false;
                isPush_One = true;
                isPush_Two = true;
                isWPressed = false;
                isWPressed_2P = false;
                isPressWRelease = false;
                isPressUpRelease = false;
                pressS = false;
                pressW = false;
                pressUp = false;
                pressDown = false;
            }
        }
        #endregion

        #region 闯过结果判定
        if (OneBeatk)
        {
            // OneBeBack and TwoBeBack run every frame while their flags are set. The oneBack,
            // twoBack and stand-off steps above are what move these flags.
            OneBeBack();
        }
        if (TwoBeatk)
        {
            TwoBeBack();
        }
        #endregion

        #region 食物移动（新规则）
        if (isFoodMove)
        {
            // FoodMove runs every frame once any cooked step has set isFoodMove; nothing in this
            // method clears that flag.
            FoodMove();
        }
        #endregion

        //One
        //转向筷子1
        if (!todoOther && !EatChopOne && !OneBeatk && !EatSpOne)
        {
            // Player one can only turn between presses, when Chop_One_T is at or below 0 and
            // neither pressS nor pressW is set. A held A or D rotates the chopstick around the pot
            // by the moveSpeed of the entry at redId, per frame rather than scaled by time,
            // negative for A.
            if (Chop_One_T <= 0 && !pressS && !pressW)
            {
                if (isAPressed)
                {
                    pressD = false;
                    pressA = true;
                    if (Chop_One_T != 0)
                        Chop_One_T = 0;
                    One_angleMove = -GlobalData.Instance.m_AI_Dic[redId].moveSpeed;
                    // Turning works only while the chopstick is below the pot centre. If a step
                    // carries it above, it snaps to the side of the pot, Pot_Width times 31/40
                    // from the pot's x and just below the pot's y, pointing at 90 or -90 degrees.
                    // Unity reports -90 as 270, which is the value the flash check further down
                    // compares against.
                    if (ChopsticksOne.transform.position.y < pot.transform.position.y)
                    {
                        ChopsticksOne.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), pot.transform.position, One_angleMove);
                        if (ChopsticksOne.transform.position.y > pot.transform.position.y)
                        {
                            if (ChopsticksOne.transform.position.x > pot.transform.position.x)
                            {
                                ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x + Pot_Width * 31 / 40, pot.transform.localPosition.y - 0.01f, 0);
                                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 90);

                            }
                        }
                        if (ChopsticksOne.transform.position.y > pot.transform.position.y)
                        {
                            if (ChopsticksOne.transform.position.x < pot.transform.position.x)
                            {
                                ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x - Pot_Width * 31 / 40, pot.transform.localPosition.y - 0.01f, 0);
                                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, -90);
                            }
                        }
                    }
                }
                if (isAPressedUp)
                {
                    // Key-up flags are consumed once: each clears the matching press flag and then
                    // resets itself.
                    pressA = false;
                    isAPressedUp = false;
                }
                if (isDPressed)
                {
                    pressA = false;
                    pressD = true;
                    if (Chop_One_T != 0)
                        Chop_One_T = 0;
                    One_angleMove = GlobalData.Instance.m_AI_Dic[redId].moveSpeed;
                    if (ChopsticksOne.transform.position.y < pot.transform.position.y)
                    {
                        ChopsticksOne.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), pot.transform.position, One_angleMove);
                        if (ChopsticksOne.transform.position.y > pot.transform.position.y)
                        {
                            if (ChopsticksOne.transform.position.x > pot.transform.position.x)
                            {
                                ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x + Pot_Width * 31 / 40, pot.transform.localPosition.y - 0.01f, 0);
                                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 90);

                            }
                        }
                        if (ChopsticksOne.transform.position.y > pot.transform.position.y)
                        {
                            if (ChopsticksOne.transform.position.x < pot.transform.position.x)
                            {
                                ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x - Pot_Width * 31 / 40, pot.transform.localPosition.y - 0.01f, 0);
                                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, -90);
                            }
                        }
                    }
                }
                if (isDPressedUp)
                {
                    pressD = false;
                    isDPressedUp = false;
                }
            }

            //下压筷子1
            if (!pressA && !pressD && isWPressed)
            {
                if (isChopOneMoving)
                {
                    // Pressing for player one needs no turn key held. The loosen music reverts
                    // once, at the start of the press. On the first frame of a press, when
                    // Chop_One_T is at or below 0 and isPush_One is set, the start point and angle
                    // are recorded; every later reset restores them.
                    m_AudioMgr.RevertLoosenOneCurrentMusic();
                    isChopOneMoving = false;
                }
                pressW = true;
                isResetOne = false;
                if (Chop_One_T <= 0 && isPush_One)
                {
                    start_point_One = ChopsticksOne.transform.position;
                    oneEular = ChopsticksOne.transform.eulerAngles.z;
                    isPush_One = false;
                }
                if (Chop_One_T < 1)
                {
                    // Chop_One_T rises by 0.02 per frame, not per second, and stops at about 1, so
                    // a press takes 50 frames to reach the pot centre; at 0.5 the chopstick is
                    // halfway between its start point and the pot. The chopstick raycast runs on
                    // every pressing frame.
                    Chop_One_T += 0.02f;
                }
                isPressWRelease = true;
                ChopsticksOne.transform.position = Vector3.Lerp(start_point_One, pot.transform.position, Chop_One_T);
                RayCastOnChopsticks(iTems_One);//射线
            }
        }
            // Player two's input has its own gate, mirroring player one's, so locking one player,
            // such as eating or a knock-back, leaves the other player's controls free.
            if (!todoOther && !EatChopTwo && !TwoBeatk && !EatSpTwo)
            {

                //Two
                //右转筷子2
                if (Chop_Two_T <= 0 && !pressUp && !pressDown)
                {
                    if (isDPressed_2P)
                    {
                        // Player two's keys run the other way. D_2P sets pressLeft and turns by a
                        // positive moveSpeed of the entry at blueId, while A_2P sets pressRight
                        // and turns by a negative one. Turning works only above the pot centre;
                        // crossing below snaps the chopstick Pot_Width times 31/43.5 to the side,
                        // just above the pot's y, at 90 or 270 degrees.
                        pressLeft = true;
                        pressRight = false;
                        if (Chop_Two_T != 0)
                            Chop_Two_T = 0;
                        Two_angleMove = GlobalData.Instance.m_AI_Dic[blueId].moveSpeed;
                        if (ChopsticksTwo.transform.position.y > pot.transform.position.y)
                        {
                            ChopsticksTwo.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), pot.transform.position, Two_angleMove);
                            if (ChopsticksTwo.transform.position.y < pot.transform.position.y)
                            {
                                if (ChopsticksTwo.transform.position.x > pot.transform.position.x)
                                {
                                    ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.position.x + Pot_Width * 31 / 43.5f, pot.transform.localPosition.y + 0.01f, 0);
                                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 90);
                                }
                            }
                            if (ChopsticksTwo.transform.position.y < pot.transform.position.y)
                            {
                                if (ChopsticksTwo.transform.position.x < pot.transform.position.x)
                                {
                                    ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.position.x - Pot_Width * 31 / 43.5f, pot.transform.localPosition.y + 0.01f, 0);
                                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 270);
                                }
                            }
                        }
                    }
                    if (isDPressedUp_2P)
                    {
                        pressLeft = false;
                        isDPressedUp_2P = false;
                    }
                    if (isAPressed_2P)
                    {
                        pressRight = true;
                        pressLeft = false;
                        if (Chop_Two_T != 0)
                            Chop_Two_T = 0;
                        Two_angleMove = -GlobalData.Instance.m_AI_Dic[blueId].moveSpeed;
                        if (ChopsticksTwo.transform.position.y > pot.transform.position.y)
                        {
                            ChopsticksTwo.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), pot.transform.position, Two_angleMove);
                            if (ChopsticksTwo.transform.position.y < pot.transform.position.y)
                            {
                                if (ChopsticksTwo.transform.position.x > pot.transform.position.x)
                                {
                                    ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.position.x + Pot_Width * 31 / 43.5f, pot.transform.localPosition.y + 0.01f, 0);
                                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 90);
                                }
                            }
                            if (ChopsticksTwo.transform.position.y < pot.transform.position.y)
                            {
                                if (ChopsticksTwo.transform.position.x < pot.transform.position.x)
                                {
                                    ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.position.x - Pot_Width * 31 / 43.5f, pot.transform.localPosition.y + 0.01f, 0);
                                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 270);
                                }
                            }
                        }
                    }
                    if (isAPressedUp_2P)
                    {
                        pressRight = false;
                        isAPressedUp_2P = false;
                    }
                }
                //下压筷子2
                if (!pressLeft && !pressRight && isWPressed_2P)
                {
                    // Player two's press follows player one's, moving chopstick two from its
                    // recorded start point to the pot centre over 50 frames.
                    pressUp = true;
                    isResetTwo = false;
                    if (isChopTwoMoving)
                    {
                        m_AudioMgr.RevertLoosenTwoCurrentMusic();
                        isChopTwoMoving = false;
                    }
                    if (Chop_Two_T <= 0 && isPush_Two)
                    {
                        start_point_Two = ChopsticksTwo.transform.position;
                        twoEular = ChopsticksTwo.transform.eulerAngles.z;
                        isPush_Two = false;
                    }
                    if (Chop_Two_T < 1)
                    {
                        Chop_Two_T += 0.02f;
                    }
                    isPressUpRelease = true;
                    ChopsticksTwo.transform.position = Vector3.Lerp(start_point_Two, pot.transform.position, Chop_Two_T);
                    RayCastOnChopsticks(iTems_Two);//射线
                }
            }
        #region 对峙闪光表示
        if (!fight)
        {
            // Outside a stand-off, a chopstick at exactly 90 or 270 degrees, where the turn snap
            // leaves it, flashes stopOne once. Alpha falls by 2 per second, so the flash lasts
            // half a second; the image then hides, and isOneReachLimit latches until the chopstick
            // leaves that angle, which re-arms the flash at alpha 1. Unity's Vector3 equality is
            // approximate, so tiny float error still matches.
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
                        // Player two's flash tests alpha rather than the colour, so it hides one
                        // frame after alpha reaches 0 instead of on the same frame.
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
        #endregion

        #region 筷子无限下压
        // A chopstick held at the pot centre is sent back to its start point once resetOneTimer
        // passes 1 second. That timer is not advanced here: FixedUpdate counts it up while
        // resetOne is set.
        if (ChopsticksOne.transform.localPosition == new Vector3(0, 0, 0) && !EatChopOne && !EatSpOne)
        {
            resetOne = ResetOne.reset;
            if (resetOneTimer > 1f)
            {
                // Clearing isWPressed as well as pressW stops the pressing block from pulling the
                // chopstick straight back to the centre on the next frame. The chopstick then
                // returns to its recorded start point and angle.
                pressW = false;
                isWPressed = false;
                isResetOne = true;
                ChopsticksOne.transform.position = start_point_One;
                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
            }
        }
        else
        {
            // Leaving the centre zeroes resetOneTimer, so only an unbroken second at the centre
            // sends the chopstick back. resetOne itself is left as it was.
            resetOneTimer = 0;
        }
        if (ChopsticksTwo.transform.localPosition == new Vector3(0, 0, 0) && !EatChopTwo && !EatSpTwo)
        {
            // Chopstick two follows the same one-second rule with its own resetTwo state and
            // resetTwoTimer.
            resetTwo = ResetTwo.reset;
            if (resetTwoTimer > 1f)
            {
                pressUp = false;
                isWPressed_2P = false;
                isResetTwo = true;
                ChopsticksTwo.transform.position = start_point_Two;
                ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
            }
        }
        else
        {
            resetTwoTimer = 0;
        }
        // Any local z drift is zeroed for both chopsticks so they stay in the canvas plane; the
        // exact centre test above also needs z to be 0.
        if (ChopsticksOne.transform.localPosition.z < 0 || ChopsticksOne.transform.localPosition.z > 0)
        {
            ChopsticksOne.transform.localPosition = new Vector3(ChopsticksOne.transform.localPosition.x, ChopsticksOne.transform.localPosition.y, 0);
        }
        if (ChopsticksTwo.transform.localPosition.z < 0 || ChopsticksTwo.transform.localPosition.z > 0)
        {
            ChopsticksTwo.transform.localPosition = new Vector3(ChopsticksTwo.transform.localPosition.x, ChopsticksTwo.transform.localPosition.y, 0);
        }
        #endregion
    }
}
