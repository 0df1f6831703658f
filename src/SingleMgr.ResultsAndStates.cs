/*
 * Holds the part of SingleMgr that switches off effect objects on the pot's food, reads the win
 * and loss points, and builds a table of remaining menu-food counts sorted from highest to lowest.
 * It also rolls random rival numbers by level and declares the private enums that name its states.
 * GetEatCountDic fills eatCount_Dic from the parallel lists startMenu and startMenu_EatCount, then
 * passes it to DictonarySort, which copies the entries into eatCountSort_Dic in descending value
 * order. CloseSpParticle expects each matching pot child to hold a Food(Clone) object, and the
 * first title's ID chooses which effect branch under it is switched off.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Linq;
using System;

public partial class SingleMgr : MonoBehaviour
{
    //关闭正火批特效
    void CloseSpParticle()
    {
        // Walks every direct child of pot, but only children named 10023, 10024 or 10026 are
        // touched; all others are skipped.
        for (int i = 0; i < pot.childCount; i++)
        {
            if (pot.GetChild(i).name == "10023" || pot.GetChild(i).name == "10024" || pot.GetChild(i).name == "10026")
            {
                // Skips a pot entry that has no children, or whose Food(Clone) is empty, so the
                // deeper Find chain runs only when food is present.
                if (pot.GetChild(i).childCount > 0 && pot.GetChild(i).Find("Food(Clone)").childCount > 0)
                {
                    // An ID of 101 picks the fudong2(Clone) branch and any other ID picks
                    // fudong(Clone). In both branches the same three effect objects are
                    // deactivated, not destroyed, so they stay in the hierarchy.
                    if (title_Dic[0].ID == 101)//不是东北菜系
                    {
                        pot.GetChild(i).Find("Food(Clone)").Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(false);
                        pot.GetChild(i).Find("Food(Clone)").Find("fudong2(Clone)").Find("lvyanshiwu").gameObject.SetActive(false);
                        pot.GetChild(i).Find("Food(Clone)").Find("fudong2(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(false);
                    }
                    else//是东北菜系
                    {
                        pot.GetChild(i).Find("Food(Clone)").Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(false);
                        pot.GetChild(i).Find("Food(Clone)").Find("fudong(Clone)").Find("lvyanshiwu").gameObject.SetActive(false);
                        pot.GetChild(i).Find("Food(Clone)").Find("fudong(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    //结算积分
    void ConfirmResult()
    {
        // Both are read from Settings at the moment of the result; the caller adds the one that
        // applies to Playerintegral, Integral_Win on a win and Integral_Failure on a loss.
        level_int_win = GlobalData.Instance.m_SettingInfo.Integral_Win;
        level_int_fail = GlobalData.Instance.m_SettingInfo.Integral_Failure;
    }
    //字典值排序
    void GetEatCountDic()
    {
        // Clearing first matters because Dictionary.Add throws on a key that is already present,
        // so a second call without it would fail.
        eatCount_Dic.Clear();
        for (int i = 0; i < startMenu.Count; i++)
        {
            // startMenu and startMenu_EatCount are read in parallel by index. The stored value is
            // the configured food_Count minus the amount eaten, e.g. 10 - 3 = 7. A duplicate food
            // ID in startMenu makes Add throw.
            eatCount_Dic.Add(startMenu[i], GlobalData.Instance.m_Food_Dic[startMenu[i]].food_Count - startMenu_EatCount[i]);
        }
        DictonarySort(eatCount_Dic);
    }
    //字典值排序（从高到低）
    void DictonarySort(Dictionary<int, int> dic)
    {
        // LINQ orderby is a stable sort, so equal values keep the order in which the source
        // dictionary enumerates them. For example, entries with values 7, 2, 7 come out as 7, 7,
        // 2.
        var items = from objDic in dic orderby objDic.Value descending select objDic;
        foreach (KeyValuePair<int, int> kvp in items)
        {
            // eatCountSort_Dic is not cleared here, so it must not already hold any of these keys,
            // or Add throws.
            eatCountSort_Dic.Add(kvp.Key, kvp.Value);
        }
    }
    //获取机器人信息
    int GetRandomRivalInfo(int levelInfo, int type)
    {
        // Stays 0 for any levelInfo outside 1–9 or any type outside 0–2, so such inputs return 0
        // rather than failing.
        int info = 0;
        switch (levelInfo)
        {
            case 1:
                switch (type)
                {
                    case 0:
                        // The int overload of Random.Range excludes its upper bound, so every case
                        // draws from [min, max). Here that gives 0 to 14.
                        info = UnityEngine.Random.Range(0, 15);
                        break;
                    case 1:
                        info = UnityEngine.Random.Range(70, 300);
                        break;
                    case 2:
                        info = UnityEngine.Random.Range(0, 30);
                        break;
                }
                break;
            case 2:
                switch (type)
                {
                    case 0:
                        info = UnityEngine.Random.Range(7, 30);
                        break;
                    case 1:
                        info = UnityEngine.Random.Range(500, 1500);
                        break;
                    case 2:
                        info = UnityEngine.Random.Range(25, 40);
                        break;
                }
                break;
            case 3:
                switch (type)
                {
                    case 0:
                        info = UnityEngine.Random.Range(15, 40);
                        break;
                    case 1:
                        // For example, levelInfo 3 with type 1 yields a value from 700 to 2199.
                        // The ranges for each type rise as the level rises.
                        info = UnityEngine.Random.Range(700, 2200);
                        break;
                    case 2:
                        info = UnityEngine.Random.Range(40, 50);
                        break;
                }
                break;
            case 4:
                switch (type)
                {
                    case 0:
                        info = UnityEngine.Random.Range(20, 60);
                        break;
                    case 1:
                        info = UnityEngine.Random.Range(1200, 3700);
                        break;
                    case 2:
                        info = UnityEngine.Random.Range(45, 60);
                        break;
                }
                break;
            case 5:
                switch (type)
                {
                    case 0:
                        info = UnityEngine.Random.Range(25, 80);
                        break;
                    case 1:
                        info = UnityEngine.Random.Range(1500, 4000);
                        break;
                    case 2:
                        info = UnityEngine.Random.Range(50, 65);
                        break;
                }
                break;
            case 6:
                switch (type)
                {
                    case 0:
                        info = UnityEngine.Random.Range(40, 100);
                        break;
                    case 1:
                        info = UnityEngine.Random.Range(2000, 5700);
                        break;
                    case 2:
                        info = UnityEngine.Random.Range(55, 70);
                        break;
                }
                break;
            case 7:
                switch (type)
                {
                    case 0:
                        info = UnityEngine.Random.Range(50, 120);
                        break;
                    case 1:
                        info = UnityEngine.Random.Range(4000, 6700);
                        break;
                    case 2:
                        info = UnityEngine.Random.Range(60, 75);
                        break;
                }
                break;
            case 8:
                switch (type)
                {
                    case 0:
                        info = UnityEngine.Random.Range(60, 140);
                        break;
                    case 1:
                        info = UnityEngine.Random.Range(6000, 8000);
                        break;
                    case 2:
                        info = UnityEngine.Random.Range(65, 80);
                        break;
                }
                break;
            case 9:
                switch (type)
                {
                    case 0:
                        info = UnityEngine.Random.Range(80, 200);
                        break;
                    case 1:
                        // Level 9 has the widest type-1 span, from 8000 to 19999.
                        info = UnityEngine.Random.Range(8000, 20000);
                        break;
                    case 2:
                        info = UnityEngine.Random.Range(70, 90);
                        break;
                }
                break;
        }
        return info;
    }

    /// <summary>
    /// The three cook enums have the same four members but are separate types, so a value of one
    /// can't be assigned to another without a cast.
    /// </summary>
    private enum FoodOneCookMgr
    {
        cooking,
        cooked,
        cookBad,
        cookOver
    }
    private enum FoodSpCookMgr
    {
        cooking,
        cooked,
        cookBad,
        cookOver
    }
    private enum FoodTwoCookMgr
    {
        cooking,
        cooked,
        cookBad,
        cookOver
    }
    private enum GoldAddTweenCtrl
    {
        startTween,
        resualtTween,
        idle
    }
    /// <summary>
    /// LevelResultOne and LevelResultTwo share the same members. The same pairing holds for OneBack
    /// and TwoBack, and for ResetOne and ResetTwo.
    /// </summary>
    private enum LevelResultOne
    {
        chibao,
        chiwan,
        over,
        unlock,
        noResult
    }
    private enum LevelResultTwo
    {
        chibao,
        chiwan,
        over,
        unlock,
        noResult
    }
    private enum OneBack
    {
        backStart,
        backing,
        backOver,
        normal
    }
    private enum ResetOne
    {
        reset,
        resetOver
    }
    private enum ResetTwo
    {
        reset,
        resetOver
    }
    private enum ServingMgr
    {
        match,
        firstStart,
        start,
        stop,
        close
    }
    private enum SpMgr
    {
        havoc,
        vomitMy,
        vomitRival,
        idle,
        changeMy,
        changeRival
    }
    private enum TwoBack
    {
        backStart,
        backing,
        backOver,
        normal
    }
}
