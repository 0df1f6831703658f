/*
 * Runs the single-player eating round, including both chopsticks, the level end check, unlock
 * pop-ups and the start panel. A ray toward either chopsticks finds the dish it covers, and that
 * dish is removed from every list that tracks it. The bite then updates the combo, emotions, the
 * fullness bar and gold, and may spawn a tip pickup once per level. LevelChange runs after each
 * hit and ends the level when no dish is left or cooking. UnlockWindow checks the player's
 * integral and food counts against GlobalData thresholds, and SingleStartWindow fills the
 * pre-match panel. DegreeBarCtrl and ShowGoldNumber turn the running totals into slider fill and
 * digit sprites, while combo counters and isGetTipChance are shared with LevelChange, which resets
 * them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using System;
using Spine;

public partial class SingleMgr : MonoBehaviour {

    /// <summary>
    /// Resolves one bite. Ray(origin, direction) normalizes its direction, so the ray starts at the
    /// world origin and points through the chopsticks' position, and only the first collider it
    /// meets counts. The first branch lets the player's chopsticks (iTems_One) eat any dish on the
    /// m_UISpecialMask layer. The second lets the rival's chopsticks (iTems_Two) eat only the dish
    /// whose name matches cur_food.
    /// </summary>
    private void RayCastOnUISpecial(Transform chopsticks)
    {
        Ray ray = new Ray(new Vector3(0, 0, 0), chopsticks.position);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            if (chopsticks == iTems_One && hit.collider.gameObject.layer == m_UISpecialMask)
            {
                // Dish objects are named by food id, so the name is parsed and used as the
                // m_Food_Dic key; a name that is not a number makes int.Parse throw.
                int foodId = int.Parse(hit.collider.gameObject.name);
                chopsticks.transform.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[foodId].food_Spr_Eat;
                // Only while the dish still has its visual child are these steps taken. The
                // chopsticks copy the child's rotation so the held sprite lines up with the dish.
                // The dish is then hidden and removed from the lists that track live dishes.
                if (hit.collider.gameObject.transform.childCount != 0)
                {
                    chopsticks.transform.eulerAngles = hit.collider.gameObject.transform.GetChild(0).eulerAngles;
                    hit.collider.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = null;
                    hit.collider.gameObject.SetActive(false);
                    // Lists are walked from the end so removing an entry never shifts an index
                    // still to be checked. Dishes are matched by local position because
                    // currentFood_Num holds indices into m_foodItem, not transforms, and Vector3
                    // == treats positions within about 1e-5 as equal.
                    for (int i = currentFood_Num.Count - 1; i >= 0; i--)
                    {
                        if (m_foodItem[currentFood_Num[i]].localPosition == hit.collider.transform.localPosition)
                        {
                            currentFood_Num.Remove(currentFood_Num[i]);
                        }
                    }

                    for (int i = foodOne.Count - 1; i >= 0; i--)
                    {
                        if (foodOne[i].localPosition == hit.collider.transform.localPosition)
                        {
                            foodOne.Remove(foodOne[i]);
                        }
                    }
                    for (int i = foodTwo.Count - 1; i >= 0; i--)
                    {
                        if (foodTwo[i].localPosition == hit.collider.transform.localPosition)
                        {
                            foodTwo.Remove(foodTwo[i]);
                        }
                    }
                    // foodSp is a single slot, not a list, so it is set to null when its dish is
                    // the one eaten.
                    if (foodSp != null)
                    {
                        if (foodSp.localPosition == hit.collider.transform.localPosition)
                        {
                            foodSp = null;
                        }
                    }
                }
                //如果菜是没有提示光圈页没有吃过的就会加分
                prefer_Food.Remove(hit.collider.gameObject.transform);

                // LevelChange waits for currentFood to become empty, so this removal is what lets
                // the level end.
                currentFood.Remove(hit.collider.gameObject.transform);
                // Any m_MissItem placed at the same local position as the eaten dish is shown.
                for (int i = 0; i < m_MissItem.Count; i++)
                {
                    if (m_MissItem[i].localPosition == hit.collider.gameObject.transform.localPosition)
                    {
                        m_MissItem[i].gameObject.SetActive(true);
                    }
                }
                Destroy(hit.collider.gameObject.transform.GetChild(0).gameObject);
                // The chopsticks now show the dish's eaten sprite in place of the destroyed child,
                // so the image is sized to that sprite and enabled.
                chopsticks.transform.GetComponent<Image>().SetNativeSize();
                chopsticks.transform.GetComponent<Image>().enabled = true;
                now_One = true;
                fight = false;
                // combo_One counts bites and stops rising at 5 until LevelChange resets it. From
                // the third bite on, the badge is turned off and on again so its animation
                // restarts, and it shows combo_Spr[3] through combo_Spr[5]. Example: bites one,
                // two and three give hidden, hidden, then combo_Spr[3].
                if (combo_One < 5)
                {
                    combo_One++;
                    if (combo_One > 2)
                    {
                        comboOne.gameObject.SetActive(false);
                        comboOne.gameObject.SetActive(true);
                        comboOne.GetComponent<Animator>().SetTrigger("Combo");
                        m_AudioMgr.PlayDynamicAudioByName(MusicType.Combo);
                        comboOne.Find("Image").GetComponent<Image>().sprite = combo_Spr[combo_One];
                    }
                    else
                    {
                        comboOne.gameObject.SetActive(false);
                    }
                }

                // The player's emotion brightens when the dish's ko_food matches the avatar's
                // kingof. The rival turns angry when it matches the rival's kingof. Both can fire
                // for the same dish.
                now_food_One = int.Parse(hit.collider.gameObject.name);
                //如果主动控制菜的口味吃到了自己喜欢吃的
                if (GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)
                {
                    //爽
                    EmotionMy(kaixinMy);
                }
                if (fight_Dic[ChopsticksTwo].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)
                {
                    //怒
                    Emotion(shengqi);
                }

                // Food ids 10023 to 10026 add no degree. Otherwise the gain is Feed_degree, plus
                // tasteCreate when the avatar's taste equals the current theme's taste
                // (title_Dic[0]), plus kindCreate when the kind matches, plus
                // ComboValue(combo_One). Example: Feed_degree 10, tasteCreate 3 and kindCreate 2
                // with both matches give 15 plus the combo value.
                if (foodId != 10023 && foodId != 10024 && foodId != 10025 && foodId != 10026)
                {
                    //如果不是噩梦机
                    if (GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].taste == title_Dic[0].taste)
                    {
                        //如果吃了对手口味的菜，同时吃的是自己喜欢的菜,获得额外增益加等级
                        if (GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)
                        {
                            player_Degree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].tasteCreate+ GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kindCreate + ComboValue(combo_One);
                        }
                        //如果吃了对手口味的菜，但吃的不是自己喜欢的菜,获得额外增益加等级
                        else
                        {
                            player_Degree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].tasteCreate + ComboValue(combo_One);
                        }
                    }
                    else
                    {
                        //如果吃的是自己喜欢吃的，获得额外增益
                        if (GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)
                        {
                            player_Degree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kindCreate + ComboValue(combo_One);
                        }
                        else
                        {
                            player_Degree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + ComboValue(combo_One);
                        }
                    }
                    // player_Degree is a running total, so the bar is recomputed from the whole
                    // total, not from this gain alone.
                    DegreeBarCtrl(myDegreeBar, player_Degree);
                }

                //hiyoriMY的气氛
                if (myDegreeBar.value >= 0.9f)
                {
                    // This reads the slider after any update, so a full-enough bar also triggers
                    // this emotion on a dish that added no degree.
                    EmotionMy(deyiMy);
                }

                // isGetTipChance allows a single roll per level until LevelChange clears it. Food
                // 10025 skips the roll on the player's side and leaves the chance open.
                // Random.Range(0, 100) on ints returns 0 to 99. Values 0 to 49 spawn nothing, 50
                // to 74 spawn a Wen from m_PoorMgr and 75 to 99 a ChaoWen, each placed at the
                // eaten dish's position.
                if (!isGetTipChance && foodId != 10025)
                {
                    int tipChance = UnityEngine.Random.Range(0, 100);
                    isGetTipChance = true;
                    if (tipChance >= 50 && tipChance < 75)
                    {
                        Transform temp_Wen = m_PoorMgr.SpawnWen("Single");
                        temp_Wen.transform.localScale = Vector3.one;
                        temp_Wen.transform.localPosition = hit.collider.transform.localPosition;
                        temp_Wen.gameObject.SetActive(true);
                    }
                    else if (tipChance >= 75 && tipChance < 100)
                    {
                        Transform temp_Wen = m_PoorMgr.SpawnChaoWen("Single");
                        temp_Wen.transform.localScale = Vector3.one;
                        temp_Wen.transform.localPosition = hit.collider.transform.localPosition;
                        temp_Wen.gameObject.SetActive(true);
                    }
                }

                // money_Create is added to both the win and the fail totals. addGold takes the
                // running win total, not this dish's amount, and the tween state is set to start.
                level_gold_win += GlobalData.Instance.m_Food_Dic[now_food_One].money_Create;
                addGold = level_gold_win;
                goldAddtweenCtrl = GoldAddTweenCtrl.startTween;
                level_gold_fail += GlobalData.Instance.m_Food_Dic[now_food_One].money_Create;
                // The particle goes to the dish's local x and y with z fixed at -30. Stop before
                // Play restarts it even if it is still playing from an earlier bite.
                particle_NowOne.transform.localPosition = new Vector3(hit.collider.transform.localPosition.x, hit.collider.transform.localPosition.y, -30f);
                particle_NowOne.gameObject.SetActive(true);
                particle_NowOne.transform.GetComponent<ParticleSystem>().Stop();
                particle_NowOne.transform.GetComponent<ParticleSystem>().Play();
            }
            // The rival's bite follows the player's path with the roles swapped for emotions and
            // degree. It also requires the hit dish to be cur_food, and it adds no gold.
            if (chopsticks == iTems_Two && hit.collider.gameObject.layer == m_UISpecialMask && hit.collider.gameObject.name == cur_food.name)
            {
                int foodId = int.Parse(hit.collider.gameObject.name);
                chopsticks.transform.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[foodId].food_Spr_Eat;
                if (hit.collider.gameObject.transform.childCount != 0)
                {
                    chopsticks.transform.eulerAngles = hit.collider.gameObject.transform.GetChild(0).eulerAngles;
                    hit.collider.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = null;
                    hit.collider.gameObject.SetActive(false);
                    for (int i = currentFood_Num.Count - 1; i >= 0; i--)
                    {
                        if (m_foodItem[currentFood_Num[i]].localPosition == hit.collider.transform.localPosition)
                        {
                            currentFood_Num.Remove(currentFood_Num[i]);
                        }
                    }

                    for (int i = foodOne.Count - 1; i >= 0; i--)
                    {
                        if (foodOne[i].localPosition == hit.collider.transform.localPosition)
                        {
                            foodOne.Remove(foodOne[i]);
                        }
                    }
                    for (int i = foodTwo.Count - 1; i >= 0; i--)
                    {
                        if (foodTwo[i].localPosition == hit.collider.transform.localPosition)
                        {
                            foodTwo.Remove(foodTwo[i]);
                        }
                    }
                    if (foodSp != null)
                    {
                        if (foodSp.localPosition == hit.collider.transform.localPosition)
                        {
                            foodSp = null;
                        }
                    }

                }
                //如果菜是没有提示光圈页没有吃过的就会加分
                prefer_Food.Remove(hit.collider.gameObject.transform);

                currentFood.Remove(hit.collider.gameObject.transform);
                for (int i = 0; i < m_MissItem.Count; i++)
                {
                    if (m_MissItem[i].localPosition == hit.collider.gameObject.transform.localPosition)
                    {
                        m_MissItem[i].gameObject.SetActive(true);
                    }
                }
                Destroy(hit.collider.gameObject.transform.GetChild(0).gameObject);
                chopsticks.transform.GetComponent<Image>().SetNativeSize();
                chopsticks.transform.GetComponent<Image>().enabled = true;
                now_Two = true;
                fight = false;

                // combo_Two follows the same rule as combo_One: it is capped at 5, and the badge
                // is shown from the third bite.
                if (combo_Two < 5)
                {
                    combo_Two++;
                    if (combo_Two > 2)
                    {
                        comboTwo.gameObject.SetActive(false);
                        comboTwo.gameObject.SetActive(true);
                        comboTwo.GetComponent<Animator>().SetTrigger("Combo");
                        m_AudioMgr.PlayDynamicAudioByName(MusicType.Combo);
                        comboTwo.Find("Image").GetComponent<Image>().sprite = combo_Spr[combo_Two];
                    }
                    else
                    {
                        comboTwo.gameObject.SetActive(false);
                    }
                }

                // The emotion checks mirror the player's. The rival brightens on its own kingof
                // match, and the player turns angry when the dish matches the player's kingof.
                now_food_Two = int.Parse(hit.collider.gameObject.name);
                //如果主动控制菜的口味吃到了自己喜欢吃的
                if (fight_Dic[ChopsticksTwo].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)
                {
                    //爽
                    Emotion(kaixin);
                }
                if (GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)
                {
                    //怒
                    EmotionMy(shengqiMy);
                }

                // This uses the same excluded ids and the same sum as the player's gain. The
                // values come from fight_Dic[ChopsticksTwo] and are added to AI_Degree.
                if (foodId != 10023 && foodId != 10024 && foodId != 10025 && foodId != 10026)
                {
                    //如果不是噩梦机
                    if (fight_Dic[ChopsticksTwo].taste == title_Dic[0].taste)
                    {
                        //如果吃了对手口味的菜，同时吃的是自己喜欢的菜,获得额外增益加等级
                        if (fight_Dic[ChopsticksTwo].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)
                        {
                            AI_Degree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + fight_Dic[ChopsticksTwo].tasteCreate + fight_Dic[ChopsticksTwo].kindCreate + ComboValue(combo_Two);
                        }
                        //如果吃了对手口味的菜，但吃的不是自己喜欢的菜,获得额外增益加等级
                        else
                        {
                            AI_Degree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + fight_Dic[ChopsticksTwo].tasteCreate + ComboValue(combo_Two);
                        }
                    }
                    else
                    {
                        //如果吃的是自己喜欢吃的，获得额外增益
                        if (fight_Dic[ChopsticksTwo].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)
                        {
                            AI_Degree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + fight_Dic[ChopsticksTwo].kindCreate + ComboValue(combo_Two);
                        }
                        else
                        {
                            AI_Degree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + ComboValue(combo_Two);
                        }
                    }
                    DegreeBarCtrl(rivalDegreeBar, AI_Degree);
                }

                if (rivalDegreeBar.value >= 0.9f)
                {
                    Emotion(deyi);
                }

                // No food id is excluded here. Because isGetTipChance is shared, whichever side
                // eats first in a level uses the roll.
                if (!isGetTipChance)
                {
                    int tipChance = UnityEngine.Random.Range(0, 100);
                    isGetTipChance = true;
                    if (tipChance >= 50 && tipChance < 75)
                    {
                        Transform temp_Wen = m_PoorMgr.SpawnWen("Single");
                        temp_Wen.transform.localScale = Vector3.one;
                        temp_Wen.transform.localPosition = hit.collider.transform.localPosition;
                        temp_Wen.gameObject.SetActive(true);
                    }
                    else if (tipChance >= 75 && tipChance < 100)
                    {
                        Transform temp_Wen = m_PoorMgr.SpawnChaoWen("Single");
                        temp_Wen.transform.localScale = Vector3.one;
                        temp_Wen.transform.localPosition = hit.collider.transform.localPosition;
                        temp_Wen.gameObject.SetActive(true);
                    }
                }

                // The rival's particle follows iTems_Two's world position with z reduced by 3, not
                // the dish position used for the player.
                particle_NowTwo.transform.position = new Vector3(iTems_Two.position.x, iTems_Two.position.y, iTems_Two.position.z - 3f);
                particle_NowTwo.gameObject.SetActive(true);
                particle_NowTwo.transform.GetComponent<ParticleSystem>().Stop();
                particle_NowTwo.transform.GetComponent<ParticleSystem>().Play();
                // This flag is set only after a rival bite.
                isLoosenTwoChop = true;
            }

            // Runs after any ray hit, whether or not either branch ate a dish.
            LevelChange();
        }
    }

    /// <summary>
    /// Ends a level once no dish is left on the table and none is still cooking. It stops the
    /// music, hides lvRival, heiRival, lvMy, heiMy and kinpika, and marks all three cookers as
    /// done. It then clears per-level state (miss tip, tip roll, both combos), advances
    /// currentLevel and destroys the static and moving food prefabs.
    /// </summary>
    private void LevelChange()
    {
        //等级执行变换
        if (currentFood.Count == 0 && curCookFood.Count == 0)
        {
            //单机没有丢菜，故不需要呈现boomLine
            isGetDis = true;
            isHit = true;
            m_AudioMgr.StopBattleCurrentMusic();
            lvRival.gameObject.SetActive(false);
            heiRival.gameObject.SetActive(false);
            lvMy.gameObject.SetActive(false);
            heiMy.gameObject.SetActive(false);
            kinpika.gameObject.SetActive(false);
            isLevelChange = false;
            foodOneCookMgr = FoodOneCookMgr.cookOver;
            foodTwoCookMgr = FoodTwoCookMgr.cookOver;
            foodSpCookMgr = FoodSpCookMgr.cookOver;
            missTip = false;
            isGetTipChance = false;
            combo_One = 0;
            combo_Two = 0;
            currentLevel++;
            DestroyFoodPrefabs();
            DestroyMoveFoodPrefabs();
            if (menuFood.Count > 2)
            {
                if (myDegreeBar.value < 1 && rivalDegreeBar.value < 1)
                {
                    isServing = true;
                    moveFood_Trans = null;
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Serving);
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hot);
                    servingMgr = ServingMgr.start;
                }
            }
            else if (menuFood.Count <= 2)
            {
                todoOther = true;
                winOne = true;
            }
        }
    }

    /// <summary>
    /// Unlocks content that curPlayerIntegral now reaches. Each dictionary is walked by key from a
    /// fixed base through base + Count - 1, so its keys must run without gaps from that base or the
    /// indexer throws. Themes and characters each add an unlockWindow instance under parent_Unlock,
    /// set as last sibling so the newest draws on top. UnlockWin_Txt and UnlockWin_Img end up
    /// pointing at the last window created.
    /// </summary>
    public void UnlockWindow(int curPlayerIntegral)
    {
        
        // Foods use keys from 10000 and unlock without a window once the integral reaches
        // money_integral. Progress is saved as soon as a food unlocks.
        for (int i = 10000; i < GlobalData.Instance.m_Food_Dic.Count + 10000; i++)
        {
            if (!GlobalData.Instance.m_Food_Dic[i].unlock)
            {
                if ( curPlayerIntegral >= GlobalData.Instance.m_Food_Dic[i].money_integral)
                {
                    GlobalData.Instance.m_Food_Dic[i].unlock = true;
                    GlobalData.Instance.SaveplayerInfo();
                    GlobalData.Instance.SaveplayerInfo();
                }
            }
        }
        // Themes use keys from 100 and unlock once the integral reaches lock_integral. The
        // ImageBack and ImageFront children are hidden on the theme variant of the window.
        for (int i = 100; i < GlobalData.Instance.m_Title_Dic.Count + 100; i++)
        {
            if (!GlobalData.Instance.m_Title_Dic[i].unlock)
            {
                if (curPlayerIntegral >= GlobalData.Instance.m_Title_Dic[i].lock_integral)
                {
                    GlobalData.Instance.m_Title_Dic[i].unlock = true;
                    GameObject temp_unlock = Instantiate(unlockWindow, parent_Unlock);
                    temp_unlock.transform.localPosition = Vector3.zero;
                    temp_unlock.transform.localScale = Vector3.one;
                    temp_unlock.transform.Find("ImageBack").gameObject.SetActive(false);
                    temp_unlock.transform.Find("ImageFront").gameObject.SetActive(false);
                    UnlockWin_Txt = temp_unlock.transform.Find("TitleText").GetComponent<Text>();
                    UnlockWin_Img = temp_unlock.transform.Find("IntroImage").GetComponent<Image>();
                    // The threshold is shown as both numerator and denominator, so a lock_integral
                    // of 500 reads 500/500.
                    UnlockWin_Txt.text = string.Format("{0}/{0}", GlobalData.Instance.m_Title_Dic[i].lock_integral);
                    UnlockWin_Img.sprite = GlobalData.Instance.m_Title_Dic[i].title_Spr.pot;
                    temp_unlock.transform.Find("ConditionImage").GetComponent<Image>().sprite = point;
                    temp_unlock.transform.Find("UnlockText").GetComponent<Text>().text = string.Format("已解锁新主题");
                    UnlockWin_Img.preserveAspect = true;
                    temp_unlock.SetActive(true);
                    temp_unlock.transform.SetAsLastSibling();
                    GlobalData.Instance.SaveplayerInfo();
                }
            }
        }
        // Characters use keys from 5000. Each one still locked is checked either by integral, when
        // unlockFoodId is 0, or by whether that food's food_TotalCount has reached unlockFoodNum.
        for (int i = 5000; i < GlobalData.Instance.m_AI_Dic.Count + 5000; i++)
        {
            // Key 5011 is never unlocked or shown by this loop.
            if (i == 5011)
            {
                continue;//跳过12号雏鹰课表UI的表现逻辑
            }
            if (!GlobalData.Instance.m_AI_Dic[i].unlockCondition)
            {
                if (GlobalData.Instance.m_AI_Dic[i].unlockFoodId == 0)
                {
                    if (curPlayerIntegral >= GlobalData.Instance.m_AI_Dic[i].integral)
                    {
                        GlobalData.Instance.m_AI_Dic[i].unlockCondition = true;
                        GameObject temp_unlock = Instantiate(unlockWindow, parent_Unlock);
                        temp_unlock.transform.localPosition = Vector3.zero;
                        temp_unlock.transform.localScale = Vector3.one;
                        UnlockWin_Txt = temp_unlock.transform.Find("TitleText").GetComponent<Text>();
                        UnlockWin_Img = temp_unlock.transform.Find("IntroImage").GetComponent<Image>();
                        UnlockWin_Txt.text = string.Format("{0}/{0}", GlobalData.Instance.m_AI_Dic[i].integral);
                        UnlockWin_Img.sprite = GlobalData.Instance.m_AI_Dic[i].fightSpr.icon;
                        temp_unlock.transform.Find("ConditionImage").GetComponent<Image>().sprite = point;
                        temp_unlock.transform.Find("UnlockText").GetComponent<Text>().text = string.Format("可在角色图鉴解锁并使用新角色");
                        temp_unlock.SetActive(true);
                        temp_unlock.transform.SetAsLastSibling();
                    }
                }
                else
                {
                    if (GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[i].unlockFoodId].food_TotalCount >= GlobalData.Instance.m_AI_Dic[i].unlockFoodNum)
                    {
                        GlobalData.Instance.m_AI_Dic[i].unlockCondition = true;
                        GameObject temp_unlock = Instantiate(unlockWindow, parent_Unlock);
                        temp_unlock.transform.localPosition = Vector3.zero;
                        temp_unlock.transform.localScale = Vector3.one;
                        UnlockWin_Txt = temp_unlock.transform.Find("TitleText").GetComponent<Text>();
                        UnlockWin_Img = temp_unlock.transform.Find("IntroImage").GetComponent<Image>();
                        UnlockWin_Txt.text = string.Format("{0}/{0}", GlobalData.Instance.m_AI_Dic[i].unlockFoodNum);
                        UnlockWin_Img.sprite = GlobalData.Instance.m_AI_Dic[i].fightSpr.icon;
                        // In the food case the condition icon is the required food's normal sprite
                        // instead of the point sprite.
                        temp_unlock.transform.Find("ConditionImage").GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[i].unlockFoodId].food_Spr_Normal;
                        temp_unlock.transform.Find("UnlockText").GetComponent<Text>().text = string.Format("可在角色图鉴解锁并使用新角色");
                        temp_unlock.SetActive(true);
                        temp_unlock.transform.SetAsLastSibling();
                    }
                }
                
                // Saves once for every still-locked character checked, whether or not it unlocked
                // in this call.
                GlobalData.Instance.SaveplayerInfo();
            }
        }
    }

    /// <summary>
    /// Builds the pre-match panel. startMenu is deduplicated first so each dish appears once in the
    /// menu text and in startMenu_EatCount, whose entries line up with startMenu by index. Dish
    /// names are appended, each with a trailing space, to whatever singleStartMenu_Txt already
    /// holds. The pause button is greyed and disabled while the panel and countdown are shown.
    /// </summary>
    private void SingleStartWindow()
    {
        todoOther = true;
        removeSame();
        singleStartTheme_Txt.text = title_Dic[0].name;
        for (int i = 0; i < startMenu.Count; i++)
        {
            singleStartMenu_Txt.text += GlobalData.Instance.m_Food_Dic[startMenu[i]].name_CN + " ";
            startMenu_EatCount.Add(GlobalData.Instance.m_Food_Dic[startMenu[i]].food_Count);
        }
        singleStartRival_Img.sprite = blueAvatar.sprite;
        singleStartRival_Img.preserveAspect = true;
        // GetRandomRivalInfo is called with 0 for the win streak, 2 for the win rate and 1 for the
        // integral, so the arguments follow the label order.
        singleStartRival_Txt.text = string.Format("最高连胜:{0}\n胜率:{1}%\n综合积分:{2}",GetRandomRivalInfo(GlobalData.Instance.levelInfo,0), GetRandomRivalInfo(GlobalData.Instance.levelInfo, 2), GetRandomRivalInfo(GlobalData.Instance.levelInfo, 1));
        singleStartRivalName_Txt.text = blueName.text;
        pause.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
        pause.GetComponent<Button>().enabled = false;
        m_UI.gameObject.SetActive(true);
        m_singleStartWindow.gameObject.SetActive(true);
        countdown.gameObject.SetActive(true);
        singleStartBackground.gameObject.SetActive(true);
    }

    /// <summary>
    /// Removes repeated ids in place, keeping each first occurrence in its original order. The
    /// inner loop runs from the end down to i + 1, so RemoveAt(j) only shifts entries already
    /// checked. Example: [3, 5, 3, 7, 5] becomes [3, 5, 7].
    /// </summary>
    private void removeSame()
    {
        for (int i = 0; i < startMenu.Count; i++)
        {
            for (int j = startMenu.Count-1; j > i; j--)
            {
                if (startMenu[i] == startMenu[j])
                {
                    startMenu.RemoveAt(j);
                }
            }
        }
    }
        

    /// <summary>
    /// Sets the fill to the accumulated degree divided by a target Feed_degree: the player's
    /// avatar's target for myDegreeBar, the rival's otherwise. Example: a degree of 45 against a
    /// target of 100 gives 0.45 and shows 45%, and the percent is truncated, not rounded. Slider
    /// clamps its value to its range, so the text follows the clamped value.
    /// </summary>
    private void DegreeBarCtrl(Slider curSlider,float value)
    {
        if (curSlider == myDegreeBar)
        {
            curSlider.value = value / GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].Feed_degree;
            myPercent_Txt.text = string.Format("{0}%", (int)(curSlider.value * 100f));
        }
        else
        {
            curSlider.value = value / fight_Dic[ChopsticksTwo].Feed_degree;
            rivalPercent_Txt.text = string.Format("{0}%", (int)(curSlider.value * 100f));
        }
        // The parent's Animator receives the Add trigger on every call, even when the value did
        // not change.
        curSlider.transform.parent.GetComponent<Animator>().SetTrigger("Add");
    }

    /// <summary>
    /// Lays out gold as digit images centred on defaultPos, spaced 30 units apart, with goldNumber0
    /// as the ones digit on the right. Only the images needed for 0 to 99999 are activated and
    /// placed. Images for higher digits are not turned off here, and values outside that range keep
    /// the earlier layout.
    /// </summary>
    public void ShowGoldNumber(int goldNum)
    {
        if (goldNum >= 0 && goldNum < 10)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos;
        }
        else if (goldNum >= 10 && goldNum < 100)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos + new Vector3(15f,0,0);
            goldNumber1.localPosition = defaultPos - new Vector3(15f, 0, 0);
        }
        else if (goldNum >= 100 && goldNum < 1000)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos + new Vector3(30f, 0, 0);
            goldNumber1.localPosition = defaultPos;
            goldNumber2.localPosition = defaultPos - new Vector3(30f, 0, 0);
        }
        else if (goldNum >= 1000 && goldNum < 10000)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(true);
            goldNumber3.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos + new Vector3(45f, 0, 0);
            goldNumber1.localPosition = defaultPos + new Vector3(15f,0,0);
            goldNumber2.localPosition = defaultPos - new Vector3(15f, 0, 0);
            goldNumber3.localPosition = defaultPos - new Vector3(45f, 0, 0);
        }
        else if (goldNum >= 10000 && goldNum < 100000)
        {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(true);
            goldNumber3.gameObject.SetActive(true);
            goldNumber4.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos + new Vector3(60f, 0, 0);
            goldNumber1.localPosition = defaultPos + new Vector3(30f, 0, 0);
            goldNumber2.localPosition = defaultPos;
            goldNumber3.localPosition = defaultPos - new Vector3(30f, 0, 0);
            goldNumber4.localPosition = defaultPos - new Vector3(60f, 0, 0);
        }

        // Each digit is found by subtracting the lower digits, dividing by its place value and
        // taking the remainder by 10. Example: 4372 gives 2, 7, 3, 4 and 0. All five sprites are
        // set even when their images are inactive.
        gold_Score1 = goldNum % 10;
        gold_Score10 = (goldNum - gold_Score1) / 10 % 10;
        gold_Score100 = (goldNum - gold_Score1 - gold_Score10 * 10) / 100 % 10;
        gold_Score1000= (goldNum - gold_Score1 - gold_Score10 * 10 - gold_Score100 * 100) / 1000 % 10;
        gold_Score10000 = (goldNum - gold_Score1 - gold_Score10 * 10 - gold_Score100 * 100 - gold_Score1000 * 1000) / 10000 % 10;
        goldNumber0.GetComponent<Image>().sprite = number_Spr[gold_Score1];
        goldNumber1.GetComponent<Image>().sprite = number_Spr[gold_Score10];
        goldNumber2.GetComponent<Image>().sprite = number_Spr[gold_Score100];
        goldNumber3.GetComponent<Image>().sprite = number_Spr[gold_Score1000];
        goldNumber4.GetComponent<Image>().sprite = number_Spr[gold_Score10000];

    }
}
