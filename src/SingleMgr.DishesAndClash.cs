using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// 单人模式
/// </summary>
public partial class SingleMgr : MonoBehaviour
{
    /// <summary>
    /// 上菜状态
    /// </summary>
    /// <param name="curCount">关卡数组元素计数</param>
    private void ServingFood(int curCount)
    {
        // Everything from the previous round is cleared first (despawns, loosen music, key flags,
        // cook timers and every per-dish list), so indices built below start from zero.
        SingleDespawnAll();
        m_AudioMgr.StopLoosenOneCurrentMusic();
        m_AudioMgr.StopLoosenTwoCurrentMusic();
        pressA = false;
        pressD = false;
        pressW = false;
        isFoodMove = false;
        isLevelChange = true;
        isChopOneMoving = true;
        isChopTwoMoving = true;
        isPlayOneHot = true;
        isPlayTwoHot = true;
        foodOneCookTimer = 0;
        foodTwoCookTimer = 0;
        foodSpCookTimer = 0;
        // After the first serving, the previous pair is dropped from the front of menuFood so the
        // next two dishes become menuFood[0] and menuFood[1]. Removing index 1 before index 0
        // matters: [A,B,C,D] becomes [C,D], whereas the reverse order would remove A and C.
        if (!isFirstServing)
        {
            menuFood.RemoveAt(1);
            menuFood.RemoveAt(0);
        }
        // Every overlay is shown again here, and only the cells chosen below hide theirs, so
        // exactly the filled cells end up uncovered.
        for (int i = 0; i < m_MissItem.Count; i++)
        {
            m_MissItem[i].gameObject.SetActive(true);
        }
        foodSelect.Clear();
        foodSp_Alpha = 1;
        foodSp = null;
        currentFood.Clear();
        currentFood_Num.Clear();
        curCookFood.Clear();
        foodOne.Clear();
        foodTwo.Clear();
        foodOne_Num.Clear();
        foodTwo_Num.Clear();
        targetGrid_List.Clear();
        foodOneCookBadTimer.Clear();
        foodTwoCookBadTimer.Clear();
        foodSpCookBadTimer = 0;
        foodOne_Alpha.Clear();
        foodTwo_Alpha.Clear();
        prefer_Food.Clear();
        // Cook and overcook times for both dishes are read once per round from m_Food_Dic using
        // the current menu pair.
        foodOneCookTime = GlobalData.Instance.m_Food_Dic[menuFood[0]].cooked_Time;
        foodOneCookBadTime = GlobalData.Instance.m_Food_Dic[menuFood[0]].cooked_bad_Time;
        foodTwoCookTime = GlobalData.Instance.m_Food_Dic[menuFood[1]].cooked_Time;
        foodTwoCookBadTime = GlobalData.Instance.m_Food_Dic[menuFood[1]].cooked_bad_Time;
        ranNum.Clear();
        // The cast truncates, so with fillingValue 10 and advantageRatio 0.35 the product 3.5
        // gives 3 advantage cells.
        advantageGrid = (int)(fillingValue * level_Dic[currentLevel_ID].advantageRatio);//优势菜数
        // Distinct cells are drawn from title_Dic[0].advantageGrid, and repeats are simply
        // redrawn; the list must hold at least advantageGrid distinct cells, or this loop keeps
        // drawing.
        while (ranNum.Count < advantageGrid)//装填优势菜
        {
            int cur = title_Dic[0].advantageGrid[Random.Range(0, title_Dic[0].advantageGrid.Count)];//获得当前优势菜格子标号
            if (!ranNum.Contains(cur))
            {
                ranNum.Add(cur);
                m_MissItem[cur].gameObject.SetActive(false);
            }
            else
                continue;
        }
        // The remaining cells up to fillingValue come from any m_foodItem index outside the
        // advantage list, so ranNum holds the advantage cells first and the rest after them.
        if (ranNum.Count == advantageGrid)
        {
            while (ranNum.Count < fillingValue)
            {
                int cur = Random.Range(0, m_foodItem.Count);//获得当前菜格子标号
                if (!ranNum.Contains(cur) && !title_Dic[0].advantageGrid.Contains(cur))
                {
                    ranNum.Add(cur);
                    m_MissItem[cur].gameObject.SetActive(false);
                }
                else
                    continue;
            }
        }
        //下方是对于当前关卡菜肴的价值填充
        if (isSpFoodAppear[curCount])
        {
            // Random.Range with ints excludes the maximum, so spValue is 0 to 99; it later picks
            // which special dish fills any cell left over after dishes one and two.
            spValue = Random.Range(0, 100);
            if (title_Dic[0].ID == 101)
            {
                // Each count uses its own dish's probability over a filling value reduced by one,
                // which leaves room for the seasoning.
                foodSelect.Add(Mathf.RoundToInt((fillingValue - 1) * GlobalData.Instance.m_Food_Dic[menuFood[0]].food_probability));
                // Example: fillingValue 10 with probabilities 0.6 and 0.3 gives RoundToInt(5.4)=5
                // and RoundToInt(2.7)=3, so 8 of the 10 cells hold the two dishes and 2 are left
                // for the special branch.
                foodSelect.Add(Mathf.RoundToInt((fillingValue - 1) * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability));
            }
            else
            {
                // Example: fillingValue 10 with 0.6 and 0.4 gives 6 and 4-1=3, leaving one of the
                // 10 cells for a special dish.
                foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[0]].food_probability));
                foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability) - 1);//特殊菜的介入所以顾客吃掉的菜-1
            }
        }
        else
        {
            // Without a special dish both counts use the full fillingValue; if they add up to the
            // cell count, every cell is dish one or dish two.
            foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[0]].food_probability));
            foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability));
        }

        // i+1 is the 1-based position in ranNum, and advantage cells come first, so dish one takes
        // them before dish two does. Example: foodSelect [5,3] with 9 cells gives positions 1–5 to
        // dish one, 6–8 to dish two and 9 to a special dish chosen by spValue.
        for (int i = 0; i < ranNum.Count; i++)//装填菜1,菜2,特殊菜
        {
            if (i + 1 <= foodSelect[0])
            {
                // The cell's name is set to the dish ID; the sprite setup below and FoodMove's
                // renaming both depend on the name being only that number.
                m_foodItem[ranNum[i]].name = menuFood[0].ToString();
                // ranNum holds distinct cells, so each cell transform is added to curCookFood once
                // per round.
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[menuFood[0]]);//添加菜到当前烹饪字典
                foodOne.Add(m_foodItem[ranNum[i]]);
                foodOne_Num.Add(ranNum[i]);
                // foodOne, foodOne_Num, foodOneCookBadTimer and foodOne_Alpha grow together, so
                // one index refers to the same dish in all four; the same holds for the dish-two
                // lists.
                foodOneCookBadTimer.Add(0);
                foodOne_Alpha.Add(1);
            }
            else if (i + 1 > foodSelect[0] && i + 1 <= foodSelect[0] + foodSelect[1])
            {
                m_foodItem[ranNum[i]].name = menuFood[1].ToString();
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[menuFood[1]]);
                foodTwo.Add(m_foodItem[ranNum[i]]);
                foodTwo_Num.Add(ranNum[i]);
                foodTwoCookBadTimer.Add(0);
                foodTwo_Alpha.Add(1);
            }
            else if (spValue >= 0 && spValue < value_10023)
            {
                m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10023].ID.ToString();
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10023]);
                foodSp = m_foodItem[ranNum[i]];
                foodSp_Num = ranNum[i];
                foodSpCookTime = GlobalData.Instance.m_Food_Dic[10023].cooked_Time;
                foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10023].cooked_bad_Time;
                foodSpCookBadTimer = 0;
            }
            else if (spValue >= value_10023 && spValue < value_10024)
            {
                m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10024].ID.ToString();
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10024]);
                foodSp = m_foodItem[ranNum[i]];
                foodSp_Num = ranNum[i];
                foodSpCookTime = GlobalData.Instance.m_Food_Dic[10024].cooked_Time;
                foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10024].cooked_bad_Time;
                foodSpCookBadTimer = 0;
            }
            else if (spValue >= value_10024 && spValue < value_10025)
            {
                m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10025].ID.ToString();
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10025]);
                foodSp = m_foodItem[ranNum[i]];
                foodSp_Num = ranNum[i];
                foodSpCookTime = GlobalData.Instance.m_Food_Dic[10025].cooked_Time;
                foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10025].cooked_bad_Time;
                foodSpCookBadTimer = 0;
            }
            else
            {
                m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10026].ID.ToString();
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10026]);
                foodSp = m_foodItem[ranNum[i]];
                foodSp_Num = ranNum[i];
                foodSpCookTime = GlobalData.Instance.m_Food_Dic[10026].cooked_Time;
                foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10026].cooked_bad_Time;
                foodSpCookBadTimer = 0;
            }
            // Each filled cell moves to the end of its parent's children in ranNum order, so it
            // draws above the empty cells.
            m_foodItem[ranNum[i]].SetAsLastSibling();
        }

        // Bubble sort of ranNum by descending local y, top of the board first; example y values
        // 100, 300, 200 end up ordered 300, 200, 100. Dish assignment is already done, so only the
        // order of the indices changes.
        for (int i = 0; i < ranNum.Count - 1; i++)//按纵坐标从大到小排序
        {
            for (int j = 0; j < ranNum.Count - 1 - i; j++)
            {
                if (m_foodItem[ranNum[j]].localPosition.y < m_foodItem[ranNum[j + 1]].localPosition.y)
                {
                    int temp = ranNum[j];
                    ranNum[j] = ranNum[j + 1];
                    ranNum[j + 1] = temp;
                }
            }
        }

        // The dish ID is read back from the cell name set above, so int.Parse relies on that name.
        for (int i = 0; i < curCookFood.Count; i++)//设置待烹饪菜的信息
        {
            Transform foodTrans = curCookFood.Keys.ElementAt(i);
            int foodItem = int.Parse(foodTrans.gameObject.name);
            foodTrans.gameObject.SetActive(true);//设置gameObject可见
            // The spawned pot sprite becomes a child of the cell; FoodMove treats a cell with
            // children as occupied and reads its first child as the dish image.
            GameObject food = Instantiate(foodInPot, foodTrans);//在所有容器中生成锅里的菜
            food.transform.localScale = new Vector3(1, 1, 1);
            food.transform.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[foodItem].food_Spr_Normal;
            food.transform.GetComponent<Image>().preserveAspect = true;
            food.transform.GetComponent<Image>().SetNativeSize();
            foodTrans.transform.localScale = new Vector3(1, 1, 1);
            // Each dish gets a random z rotation from 0 to 359 degrees and a random dive
            // animation, so identical dishes do not look the same.
            int ran = Random.Range(0, 360);
            food.transform.eulerAngles = new Vector3(0, 0, ran);
            food.GetComponent<Animator>().runtimeAnimatorController = diveAnimation[Random.Range(0, diveAnimation.Count)];
        }
        // Both regular dishes enter the cooking state; the special dish does so only when some
        // cell received one.
        foodTwoCookMgr = FoodTwoCookMgr.cooking;
        foodOneCookMgr = FoodOneCookMgr.cooking;
        if (foodSp != null)
            foodSpCookMgr = FoodSpCookMgr.cooking;
        // Clearing isFirstServing makes the next call drop this pair from menuFood.
        isFirstServing = false;
        Priority();
    }

    /// <summary>
    /// 获取移动格子候选
    /// </summary>
    /// <param name="titleId">称号ID</param>
    /// <returns>当前称号对应的格子候选</returns>
    private List<int> GetRanMoveGridList(int titleId)
    {
        // The offsets are added to a cell index in FoodMove to find candidate neighbours. The
        // result is also stored in ranMoveGrid, which FoodMove reads directly; an ID outside
        // 100–102 leaves the field as it was and returns it.
        switch (titleId)
        {
            case 100:
                ranMoveGrid = new List<int>() { -8, -7, -6, -5, -1, 1, 5, 6, 7, 8 };
                break;
            case 101:
                ranMoveGrid = new List<int>() { -8, -7, -6, -5, -1, 1, 5, 6, 7, 8 };
                break;
            case 102:
                ranMoveGrid = new List<int>() { -6, -5, -4, -3, -1, 1, 3, 4, 5, 6 };
                break;
        }
        return ranMoveGrid;
    }

    /// <summary>
    ///菜肴移动 
    /// </summary>
    private void FoodMove()
    {
        // Driven by Time.deltaTime, so it is meant to run every frame. It waits selectTimer
        // seconds, rolls a chance, picks a dish and an empty neighbour, then moves a clone across
        // frames until it arrives.
        if (currentFood.Count != 0)
        {
            // The return comes before the clone is advanced, so a move already under way freezes
            // in place during a fight.
            if (todoOther)//进入混战,菜停止游动
            {
                return;
            }
            else
            {
                // getMove is cleared while waiting, so one roll is made each time the wait ends.
                if (selectTime < selectTimer)
                {
                    selectTime += Time.deltaTime;
                    getMove = false;
                }
                else
                {
                    if (!getMove)//获取当选格子随机位置
                    {
                        // With a single dish nothing moves, and selectTime stays at its limit
                        // until a second dish appears.
                        if (currentFood.Count > 1)
                        {
                            int ran = UnityEngine.Random.Range(0, 100);
                            // foodMoveChance is a percentage: ran runs 0 to 99, so a value of 30
                            // moves a dish on 30% of rolls; a failed roll restarts the wait.
                            if (ran < level_Dic[currentLevel_ID].foodMoveChance)//在可游动菜肴里获取将要移动的菜
                            {
                                getMove = true;
                                // While isGetMoveFood is set, a new selection cannot replace the
                                // move in progress.
                                if (!isGetMoveFood)
                                {
                                    targetGrid_List.Clear();
                                    // A random cell number is chosen, then the currentFood entry
                                    // is found by matching local position, not by reference.
                                    moveFood_Num = currentFood_Num[Random.Range(0, currentFood_Num.Count)];
                                    try
                                    {
                                        for (int i = 0; i < currentFood.Count; i++)
                                        {
                                            if (m_foodItem[moveFood_Num].localPosition == currentFood.ElementAt(i).Key.localPosition)
                                            {
                                                moveFood_Trans = currentFood.ElementAt(i).Key;
                                                moveFood_Food = currentFood.ElementAt(i).Value;
                                            }
                                        }
                                    }
                                    catch (System.Exception e)
                                    {
                                        // If the lookup throws, that cell number is dropped from
                                        // currentFood_Num and the wait restarts, so the same bad
                                        // entry is not picked again.
                                        print(e);
                                        currentFood_Num.Remove(moveFood_Num);
                                        selectTime = 0;
                                        getMove = false;
                                        return;
                                    }
                                    // A target must be inside the grid, have no children (no dish)
                                    // and lie within 114 local units of the source. Example:
                                    // source cell 20 with offset 6 checks cell 26.
                                    for (int i = 0; i < ranMoveGrid.Count; i++)
                                    {
                                        int num = moveFood_Num + ranMoveGrid[i];
                                        int count = m_foodItem.Count;
                                        if (num >= 0 && num < count && m_foodItem[num].childCount == 0)
                                        {
                                            if (Vector3.Distance(m_foodItem[moveFood_Num].localPosition, m_foodItem[num].localPosition) < 114)
                                                targetGrid_List.Add(num);
                                        }
                                    }
                                    // If no neighbour qualifies, the wait restarts as above.
                                    if (targetGrid_List.Count == 0)
                                    {
                                        selectTime = 0;
                                        getMove = false;
                                        return;
                                    }
                                    targetGrid_Num = targetGrid_List[Random.Range(0, targetGrid_List.Count)];
                                    isGetMoveFood = true;
                                }
                            }
                            else//未获取要移动的菜
                            {
                                selectTime = 0;
                            }
                        }
                    }
                }
                // The move continues on later frames until the clone lands, and only while the
                // source cell is active.
                if (isGetMoveFood)
                {
                    if (moveFood_Trans.gameObject.activeSelf)
                    {
                        // Done once per move: a clone under pot copies the dish sprite and
                        // rotation, and the real sprite is hidden, so only the clone is seen
                        // travelling.
                        if (!isSetParent)
                        {
                            moveFoodClo = Instantiate(moveFood, pot).transform;//克隆运动菜
                            moveFoodClo.gameObject.SetActive(false);
                            moveFoodClo.localScale = Vector3.one;
                            moveFoodClo.localPosition = moveFood_Trans.localPosition;
                            moveFoodClo.SetAsFirstSibling();
                            Transform moveFoodCloImage = moveFoodClo.Find("MoveFood");
                            moveFoodCloImage.GetComponent<Image>().sprite = moveFood_Trans.GetChild(0).GetComponent<Image>().sprite;
                            // The Panel tint depends on the title ID; other IDs keep the prefab's
                            // colour.
                            if (title_Dic[0].ID == 101)
                            {
                                moveFoodCloImage.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                            }
                            else if (title_Dic[0].ID == 100)
                            {
                                moveFoodCloImage.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                            }
                            else if (title_Dic[0].ID == 102)
                            {
                                moveFoodCloImage.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                            }
                            moveFoodCloImage.eulerAngles = moveFood_Trans.GetChild(0).eulerAngles;
                            moveFoodCloImage.GetComponent<Image>().preserveAspect = true;
                            moveFoodCloImage.GetComponent<Image>().SetNativeSize();
                            moveFood_Trans.GetChild(0).gameObject.SetActive(false);
                            // Layer 0 takes the grid off the Food layer, which it is given back once it
                            // is repopulated.
                            moveFood_Trans.gameObject.layer = 0;
                            isSetParent = true;
                        }
                        if (moveFoodClo != null)
                        {
                            // The source cell is empty while the clone travels, so its overlay is
                            // shown again.
                            m_MissItem[moveFood_Num].gameObject.SetActive(true);
                            // This is measured from the fixed source cell, not from the clone, so
                            // it stays constant and the spin thresholds below are fractions of the
                            // whole path.
                            float distanceCloToFood = Vector3.Distance(moveFood_Trans.localPosition, m_foodItem[targetGrid_Num].localPosition); //移动的物体与目标物体的距离              
                            moveFoodClo.gameObject.SetActive(true);
                            // The clone moves 10 local units per second, so a straight 80-unit
                            // move takes 8 seconds.
                            moveFoodClo.localPosition = Vector3.MoveTowards(moveFoodClo.localPosition, m_foodItem[targetGrid_Num].localPosition, Time.deltaTime * 10.0f);
                            float value = Vector3.Distance(moveFoodClo.localPosition, m_foodItem[targetGrid_Num].localPosition);
                            // An exact width_Items (80) is a straight neighbour; anything farther is a diagonal.
                            // The clone spins only in the last 30% of a straight move, or the last
                            // 20% of a diagonal one.
                            if (distanceCloToFood == width_Items)
                            {
                                // value != 0 stops the spin on arrival; the spin runs at 50
                                // degrees per second.
                                if (value <= distanceCloToFood * 0.3f && value != 0)
                                {
                                    moveFoodClo.Rotate(Vector3.forward * Time.deltaTime * 50);
                                }
                            }
                            else if (distanceCloToFood > width_Items)
                            {
                                if (value <= distanceCloToFood * 0.2f && value != 0)
                                {
                                    moveFoodClo.Rotate(Vector3.forward * Time.deltaTime * 50);
                                }
                            }
                            // MoveTowards ends exactly on the target, so this equality check is
                            // eventually reached.
                            if (moveFoodClo.localPosition == m_foodItem[targetGrid_Num].localPosition)
                            {
                                moveFood_Trans.gameObject.SetActive(false);
                                // The real sprite is moved into the target grid, at the same place
                                // within it, and the target takes the source's name (the dish ID)
                                // and its draw order.
                                moveFood_Trans.GetChild(0).SetParent(m_foodItem[targetGrid_Num], false);
                                m_foodItem[targetGrid_Num].SetSiblingIndex(moveFood_Trans.GetSiblingIndex());
                                m_foodItem[targetGrid_Num].name = moveFood_Trans.name;
                                // The dish is removed under the source key and added again under
                                // the target transform, with the same food data, further down.
                                currentFood.Remove(moveFood_Trans);
                                // The cell number is replaced in place, so the order of
                                // currentFood_Num is kept.
                                for (int i = 0; i < currentFood_Num.Count; i++)
                                {
                                    if (currentFood_Num[i] == moveFood_Num)
                                    {
                                        currentFood_Num.RemoveAt(i);
                                        currentFood_Num.Insert(i, targetGrid_Num);
                                    }
                                }
                                // prefer_Food, foodOne, foodTwo and foodSp are matched by the
                                // source's local position and pointed at the target, so lists
                                // indexed alongside them, such as foodOneCookBadTimer, still line
                                // up.
                                for (int i = 0; i < prefer_Food.Count; i++)
                                {
                                    if (prefer_Food[i].localPosition == moveFood_Trans.localPosition)
                                    {
                                        prefer_Food.RemoveAt(i);
                                        prefer_Food.Insert(i, m_foodItem[targetGrid_Num]);
                                    }
                                }
                                for (int i = 0; i < foodOne.Count; i++)
                                {
                                    if (foodOne[i].localPosition == moveFood_Trans.localPosition)
                                    {
                                        foodOne.RemoveAt(i);
                                        foodOne.Insert(i, m_foodItem[targetGrid_Num]);
                                    }
                                }
                                for (int i = 0; i < foodTwo.Count; i++)
                                {
                                    if (foodTwo[i].localPosition == moveFood_Trans.localPosition)
                                    {
                                        foodTwo.RemoveAt(i);
                                        foodTwo.Insert(i, m_foodItem[targetGrid_Num]);
                                    }
                                }
                                if (foodSp != null)
                                {
                                    if (foodSp.localPosition == moveFood_Trans.localPosition)
                                        foodSp = m_foodItem[targetGrid_Num];
                                }
                                // From here moveFood_Trans is the target cell: its overlay is
                                // hidden, and its sprite, layer and active state are restored.
                                moveFood_Trans = m_foodItem[targetGrid_Num];
                                m_MissItem[targetGrid_Num].gameObject.SetActive(false);
                                moveFood_Trans.GetChild(0).gameObject.SetActive(true);//激活移动后菜的精灵
                                moveFood_Trans.gameObject.layer = m_UISpecialMask;
                                moveFood_Trans.gameObject.SetActive(true);//激活移动后菜的gameObject
                                currentFood.Add(moveFood_Trans, moveFood_Food);
                                Destroy(moveFoodClo.gameObject);
                                // Count can only be 1 here if currentFood shrank elsewhere during
                                // the move; the remaining dish then becomes cur_food.
                                if (currentFood.Count <= 1)
                                {
                                    cur_food = currentFood.ElementAt(0).Key;
                                }
                                // All move flags are reset, so the next cycle starts again with
                                // the selectTimer wait.
                                moveFood_Trans = null;
                                isGetMoveFood = false;
                                selectTime = 0;
                                isSetParent = false;
                                getMove = false;
                                targetGrid_List.Clear();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 左右筷子射线检测函数
    /// </summary>
    /// <param name="chopsticks">筷子</param>
    private void RayCastOnChopsticks(Transform chopsticks)
    {
        //射线参数 起点为原点 方向为筷子当前位置
        Ray ray = new Ray(new Vector3(0, 0, 0), chopsticks.position);
        // The ray starts at the world origin and uses the chopsticks' world position as its
        // direction.
        Debug.DrawRay(new Vector3(0, 0, 0), chopsticks.position);
        RaycastHit hit;
        // isHit latches after a result is chosen, so no further contact is judged until it is
        // cleared.
        if (!isHit)
        {
            if (Physics.Raycast(ray, out hit)) //射线相交
            {

                if (hit.collider.gameObject.tag == "Chopone" || hit.collider.gameObject.tag == "Choptwo")//射线相交的碰撞体
                {
                    // hitChance is rolled once per contact because isGetHit stays set, so the same
                    // roll decides across frames.
                    if (!isGetHit)
                    {
                        hitChance = Random.Range(0, 100);
                        isGetHit = true;
                    }
                    // beatValue is a percentage: hitChance 0–99 below it knocks one side back, and
                    // otherwise a fight starts.
                    if (hitChance < beatValue)//一方被击退
                    {
                        if (!OneBeatk && !TwoBeatk)//战斗还未发生时，添加战斗倒退回合的开始判定
                        {
                            // The chopstick with the smaller absolute local x, nearer the centre,
                            // is sent back. Example: One at x -40 and Two at 60 means oneBack.
                            if (Mathf.Abs(ChopsticksOne.localPosition.x) < Mathf.Abs(ChopsticksTwo.localPosition.x))//若左侧筷子更靠近中心
                            {
                                // If any retreat, eating, loosening or special-eating state is
                                // active, isHit stays false and the check repeats on the next
                                // call.
                                if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)//不在进行倒退回合才会被赋值
                                {
                                    isHit = true;
                                    oneBack = OneBack.backStart;
                                }
                            }
                            else if (Mathf.Abs(ChopsticksOne.localPosition.x) > Mathf.Abs(ChopsticksTwo.localPosition.x))//右侧筷子更靠近中心
                            {
                                if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)//不在进行倒退回合才会被赋值
                                {
                                    isHit = true;
                                    twoBack = TwoBack.backStart;
                                }
                            }
                            else if (Mathf.Abs(ChopsticksOne.localPosition.x) == Mathf.Abs(ChopsticksTwo.localPosition.x))//左右筷子距中心位置相等
                            {
                                // On a tie, hitChance 0–50 sends chopstick one back and 51 or more
                                // sends chopstick two back.
                                if (hitChance <= 50)
                                {
                                    if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)//不在进行倒退回合才会被赋值
                                    {
                                        isHit = true;
                                        oneBack = OneBack.backStart;
                                    }
                                }
                                else
                                {
                                    if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)//不在进行倒退回合才会被赋值
                                    {
                                        isHit = true;
                                        twoBack = TwoBack.backStart;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same guard as above; passing it starts the fight.
                        if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)//不在进行倒退回合才会被赋值
                        {
                            isHit = true;
                            Chop_Fight();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 筷子碰撞后
    /// </summary>
    private void Chop_Chop()
    {
        // pushOneX is how far chopstick one's start lies right of the pot, and pushTwoX is how far
        // chopstick two's start lies left of it.
        float pushOneX = 0;
        float pushTwoX = 0;
        if (start_point_One.x < pot.transform.position.x)
        {
            pushOneX = start_point_One.x - pot.transform.position.x;
        }
        else
        {
            pushOneX = start_point_One.x - pot.transform.position.x;
        }
        if (start_point_Two.x < pot.transform.position.x)
        {
            pushTwoX = pot.transform.position.x - start_point_Two.x;
        }
        else
        {
            pushTwoX = pot.transform.position.x - start_point_Two.x;
        }
        // Example: pot at x 0, One starting at -200 and Two at 150 gives -200 - (-150) = -50,
        // which is below -30, so twoBack starts; differences within ±30 start a fight.
        if (pushOneX - pushTwoX > 30)
        {
            if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop)//不在进行倒退回合才会被赋值
            {
                oneBack = OneBack.backStart;
            }
        }
        else if (pushOneX - pushTwoX < -30)
        {
            if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop)//不在进行倒退回合才会被赋值
            {
                twoBack = TwoBack.backStart;
            }
        }
        else
        {
            if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop)//不在进行倒退回合才会被赋值
            {
                Chop_Fight();
            }
        }
    }

    /// <summary>
    /// 使得左右筷子倒退出去
    /// </summary>
    /// <param name="chopsticks"></param>
    private void Chop_back(Transform chopsticks)
    {
        // The chosen chopstick snaps to its start point and its time is reset. The Beatk flags
        // mark the opposite side, and isPush_One is set only for chopstick one; any other
        // transform changes nothing.
        if (chopsticks == ChopsticksOne)
        {
            OneBeatk = false;
            TwoBeatk = true;
            ChopsticksOne.transform.position = start_point_One;
            Chop_One_T = 0;
            isPush_One = true;
        }
        else if (chopsticks == ChopsticksTwo)
        {
            OneBeatk = true;
            TwoBeatk = false;
            ChopsticksTwo.transform.position = start_point_Two;
            Chop_Two_T = 0;
        }
    }

    /// <summary>
    /// 进入战斗,菜不动
    /// </summary>
    private void Chop_Fight()
    {
        todoOther = true;
        fight = true;
        isLoosenTwoChop = false;
        fight_init = false;
        Chop_Two_T = 0;
        ChopTwo_Loosen_Time = 0;
        Chop_One_T = 0;
        ChopOne_Loosen_Time = 0;
        // Without a fight panel the fight state is still set, but nothing is shown.
        if (fight_Trans == null)
        {
            return;
        }
        // The panel is drawn above its siblings and its Progress scrollbar starts centred at 0.5.
        fight_Trans.gameObject.SetActive(true);
        fight_Trans.SetAsLastSibling();
        fight_Trans.transform.Find("Progress").GetComponent<Scrollbar>().value = 0.5f;
    }
}
