/*
 * Manages the food in a pot and the two chopsticks. CreateItems lays out a grid of hidden slots
 * inside the pot and stores them in m_foodItem, whose list index serves as the slot number.
 * MenuFood draws the dish list, and ServingFood takes the front two dishes, fills randomly chosen
 * slots with them and maybe one special food, and starts the cook states. FoodMove sometimes
 * slides a food into an empty neighbouring slot, moving its keys in currentFood, currentFood_Num,
 * foodOne, foodTwo and foodSp. The chopstick methods detect contact by raycast and animate a
 * knocked-back chopstick home. CreateItems and MenuFood must run before ServingFood, and
 * GetRanMoveGridList must set ranMoveGrid before FoodMove uses it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;

public partial class LayOutCtrl : MonoBehaviour
{
    /// <summary>
    /// Runs two one-second countdowns. While a state is reset, its timer grows by the frame time
    /// (inside FixedUpdate Unity's Time.deltaTime returns the fixed step) until it reaches 1, and
    /// then the state becomes resetOver. Nothing here zeroes the timers, so a new countdown needs
    /// the timer cleared and the state set back to reset.
    /// </summary>
    private void FixedUpdate()
    {
        switch (resetOne)
        {
            case ResetOne.reset:
                if (resetOneTimer < 1)
                {
                    resetOneTimer += Time.deltaTime;
                }
                else
                {
                    resetOne = ResetOne.resetOver;
                }
                break;
            case ResetOne.resetOver:
                break;
            default:
                break;
        }

        switch (resetTwo)
        {
            case ResetTwo.reset:
                if (resetTwoTimer < 1)
                {
                    resetTwoTimer += Time.deltaTime;
                }
                else
                {
                    resetTwo = ResetTwo.resetOver;
                }
                break;
            case ResetTwo.resetOver:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Called once per frame while chopstick one is knocked back. Each call moves it down by the
    /// current speed and turns it 800 degrees per second the negative way around z. The speed
    /// starts at 80 and loses 25 per second, so after about (80 - 5) / 25 = 3 seconds it falls
    /// below 5 and the reset below runs.
    /// </summary>
    private void OneBeBack()
    {
        if (speed_One_move > 1)
        {
            speed_One_move -= Time.deltaTime * 25f;
        }

        ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * speed_One_move, 0);
        ChopsticksOne.eulerAngles -= new Vector3(0, 0, Time.deltaTime * 800);

        // Ending the knock-back snaps the chopstick to One_origin with zero rotation. It clears
        // isHit and isGetHit so RayCastOnChopsticks can detect contact again, and restores speed
        // 80 for the next knock-back. Any combo is lost and its display hidden.
        if (speed_One_move < 5)
        {
            ChopsticksOne.transform.position = One_origin;
            ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 0);
            OneBeatk = false;
            isPlayPart = false;
            isOneBeBack = false;
            speed_One_move = 80;
            isGetHit = false;
            isHit = false;
            if (combo_One > 0)
            {
                combo_One = 0;
                comboOne.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Mirror of OneBeBack for chopstick two. It moves up and turns the positive way, and it resets
    /// the rotation to 180 degrees rather than 0, which is chopstick two's resting angle.
    /// </summary>
    private void TwoBeBack()
    {
        if (speed_Two_move > 1)
        {
            speed_Two_move -= Time.deltaTime * 25f;
        }

        ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * speed_Two_move, 0);
        ChopsticksTwo.eulerAngles += new Vector3(0, 0, Time.deltaTime * 800);

        if (speed_Two_move < 5)
        {
            ChopsticksTwo.transform.position = Two_origin;
            ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 180);
            TwoBeatk = false;
            isPlayPart = false;
            isTwoBeBack = false;
            speed_Two_move = 80;
            isGetHit = false;
            isHit = false;
            if (combo_Two > 0)
            {
                combo_Two = 0;
                comboTwo.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// grid_Num is Pot_Width / 100 truncated to an int, so a width of 800 gives 8, and both loops
    /// then run from -3 to 8 / 2 = 4, which is 8 × 8 = 64 candidate cells. Each candidate is an
    /// empty object with a box collider of width_Items on the "Food" layer, parented to pot. Kept
    /// cells are hidden and appended, so their order in m_foodItem is column by column, because x
    /// is the outer loop.
    /// </summary>
    private void CreateItems(int titleID)
    {
        m_foodItem.Clear();
        grid_Num = (int)Pot_Width / 100;
        for (int x = -3; x < grid_Num / 2 + 1; x++)
        {
            for (int y = -3; y < grid_Num / 2 + 1; y++)
            {
                GameObject compare = new GameObject();
                compare.AddComponent<BoxCollider>();
                compare.GetComponent<BoxCollider>().size = new Vector3(width_Items, width_Items, 0);
                compare.transform.SetParent(pot);
                // Every cell is shifted by (-11, 11), so the grid is centred on that point rather
                // than on the pot origin.
                compare.transform.localPosition = new Vector3(x * width_Items - 11, y * width_Items + 11, 0);
                compare.layer = LayerMask.NameToLayer("Food");
                compare.transform.localScale = Vector3.one;

                // Measured from the same shifted centre, dis equals width_Items × √(x² + y²) for
                // grid offsets x and y.
                float dis = Vector3.Distance(compare.transform.localPosition, new Vector3(-11, 11, 0));

                // A cell is dropped when its outer edge (dis plus half a cell) passes the pot
                // radius Pot_Width / 2, or when |local x| exceeds 200. It is also dropped when dis
                // equals width_Items × √13, which covers the offsets (±2, ±3) and (±3, ±2). With
                // width_Items 100, offset x = 2 gives local x 189 and is kept, while x = -2 gives
                // -211 and is dropped. Only IDs 100, 101 and 102 add slots.
                switch (titleID)
                {
                    case 101:
                        if (dis + width_Items / 2 > Pot_Width / 2 || Mathf.Abs(compare.transform.localPosition.x) > 200)
                        {
                            Destroy(compare.gameObject);
                            compare = null;
                        }
                        else if (dis == Mathf.Sqrt(Mathf.Pow(width_Items * 2, 2f) + Mathf.Pow(width_Items * 3, 2f)))
                        {
                            Destroy(compare.gameObject);
                            compare = null;
                        }
                        else
                        {
                            compare.SetActive(false);
                            m_foodItem.Add(compare.transform);
                            m_foodItemPos.Add(compare.transform.position);
                        }
                        break;
                    case 100:
                        if (dis + width_Items / 2 > Pot_Width / 2 || Mathf.Abs(compare.transform.localPosition.x) > 200)
                        {
                            Destroy(compare.gameObject);
                            compare = null;
                        }
                        else if (dis == Mathf.Sqrt(Mathf.Pow(width_Items * 2, 2f) + Mathf.Pow(width_Items * 3, 2f)))
                        {
                            Destroy(compare.gameObject);
                            compare = null;
                        }
                        else
                        {
                            compare.SetActive(false);
                            m_foodItem.Add(compare.transform);
                            m_foodItemPos.Add(compare.transform.position);
                        }
                        break;
                    // Title 102 also clears the middle of the pot by dropping every cell with dis
                    // < 114. With width_Items 100 that removes the centre cell and its four direct
                    // neighbours at distance 100, while diagonal cells at about 141 stay.
                    case 102:
                        if (dis + width_Items / 2 > Pot_Width / 2 || Mathf.Abs(compare.transform.localPosition.x) > 200)
                        {
                            Destroy(compare.gameObject);
                            compare = null;
                        }
                        else if (dis == Mathf.Sqrt(Mathf.Pow(width_Items * 2, 2f) + Mathf.Pow(width_Items * 3, 2f)))
                        {
                            Destroy(compare.gameObject);
                            compare = null;
                        }
                        else if (dis < 114)
                        {
                            Destroy(compare.gameObject);
                            compare = null;
                        }
                        else
                        {
                            compare.SetActive(false);
                            m_foodItem.Add(compare.transform);
                            m_foodItemPos.Add(compare.transform.position);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
    
    /// <summary>
    /// Removes the food image (child 0) from every slot that has one and keeps the slots for the
    /// next serving. Destroy takes effect at the end of the frame, so childCount is unchanged while
    /// this loop runs.
    /// </summary>
    private void DestroyFoodPrefabs()
    {
        for (int i = 0; i < m_foodItem.Count; i++)
        {
            if (m_foodItem[i].childCount != 0)
            {
                Destroy(m_foodItem[i].GetChild(0).gameObject);
            }
        }
    }

    /// <summary>
    /// Removes the travelling clones that FoodMove instantiates under pot, found by the "(Clone)"
    /// name Unity gives a copy of a prefab named MoveFood. Destroy is deferred, so indexing by
    /// childCount still reaches every child during this call.
    /// </summary>
    private void DestroyMoveFoodPrefabs()
    {
        for (int i = 0; i < pot.childCount; i++)
        {
            if (pot.GetChild(i).name == "MoveFood(Clone)")
            {
                Destroy(pot.GetChild(i).gameObject);
            }
        }
    }

    private void Priority()
    {
        for (int i = 0; i < currentFood.Count; i++)
        {
            var cs_Trans = currentFood.ElementAt(i).Key;
            var cs_Food = currentFood.ElementAt(i).Value;
        }
    }

    /// <summary>
    /// Draws Serving_Max × 2 food IDs from curUnlockFood at random with replacement, so one dish
    /// can appear more than once. Each serving uses two entries. If curUnlockFood is empty,
    /// Random.Range(0, 0) returns 0 and indexing the empty list throws. startMenu is not cleared
    /// here, so curAllMenu counts every name appended so far.
    /// </summary>
    private void MenuFood()
    {
        menuFood.Clear();
        for (int i = 0; i < GlobalData.Instance.m_SettingInfo.Serving_Max * 2; i++)
        {
            var foodId = curUnlockFood[UnityEngine.Random.Range(0, curUnlockFood.Count)];
            menuFood.Add(foodId);
            startMenu.Add(GlobalData.Instance.m_Food_Dic[foodId].name_CN);
        }
        curAllMenu = startMenu.Count;
    }

    /// <summary>
    /// Starts a new serving. It resets the cook and move state, moves the menu on by one pair,
    /// picks fillingValue distinct slots, splits them between dish one, dish two and an optional
    /// special food, gives each a food image, and sets the cook states to cooking.
    /// </summary>
    private void ServingFood()
    {
        DoubleDespawnAll();

        m_AudioMgr.StopLoosenOneCurrentMusic();
        m_AudioMgr.StopLoosenTwoCurrentMusic();

        isFoodMove = false;
        isLevelChange = true;
        isGetHit = false;
        isHit = false;

        foodOneCookTimer = 0;
        foodTwoCookTimer = 0;
        foodSpCookTimer = 0;
        isChopOneMoving = true;
        isChopTwoMoving = true;
        isPlayOneHot = true;
        isPlayTwoHot = true;

        // From the second serving on, the previous pair is removed so the next two dishes become
        // menuFood[0] and [1]. Index 1 is removed before 0; removing 0 first would shift the list
        // and delete the old third entry instead.
        if (!isFirstServing)
        {
            menuFood.RemoveAt(1);
            menuFood.RemoveAt(0);
        }

        foodSelect.Clear();
        foodSp_Alpha = 1f;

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

        // Cook and spoil times come from the food table for the two current dishes.
        foodOneCookTime = GlobalData.Instance.m_Food_Dic[menuFood[0]].cooked_Time;
        foodOneCookBadTime = GlobalData.Instance.m_Food_Dic[menuFood[0]].cooked_bad_Time;
        foodTwoCookTime = GlobalData.Instance.m_Food_Dic[menuFood[1]].cooked_Time;
        foodTwoCookBadTime = GlobalData.Instance.m_Food_Dic[menuFood[1]].cooked_bad_Time;

        isSetParent = false;

        // Picks fillingValue different slot indices by drawing again on repeats. fillingValue must
        // not exceed m_foodItem.Count, or the loop can never collect enough.
        ranNum.Clear();
        while (ranNum.Count < fillingValue)
        {
            var slotIndex = UnityEngine.Random.Range(0, m_foodItem.Count);
            if (!ranNum.Contains(slotIndex))
            {
                ranNum.Add(slotIndex);
            }
            else
            {
                continue;
            }
        }

        // foodSelect was cleared above and is refilled only inside this branch, while the loop
        // below reads foodSelect[0] and [1], so isSpecial must be false when a serving starts.
        // number is 0 to 99 and spValue is 1 to 99.
        if (!isSpecial)
        {
            isSpecial = true;
            var number = UnityEngine.Random.Range(0, 100);
            spValue = UnityEngine.Random.Range(1, 100);
            // For values 51 to 99 the two counts leave room for a special food. With fillingValue
            // 10, both probabilities 0.5 and title 100, the counts are 5 and 5 - 1 = 4, leaving
            // one slot. In the else branch they are 5 and 5, which fills every slot, so no special
            // food is placed and foodSp stays null.
            if (number > 50)
            {
                if (title_Dic[0].ID == 101 || title_Dic[0].ID == 102)
                {
                    // On titles 101 and 102, each count uses its own dish's probability over
                    // fillingValue - 1. For example, fillingValue 10 with probability 0.3 gives
                    // RoundToInt(2.7) = 3.
                    foodSelect.Add(Mathf.RoundToInt((fillingValue - 1) * GlobalData.Instance.m_Food_Dic[menuFood[0]].food_probability));
                    foodSelect.Add(Mathf.RoundToInt((fillingValue - 1) * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability));
                }
                else
                {
                    foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[0]].food_probability));
                    foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability) - 1);
                }
            }
            else
            {
                foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[0]].food_probability));
                foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability));
            }
        }

        // ranNum is in random order, so its first foodSelect[0] slots get dish one and the next
        // foodSelect[1] get dish two. Any slots left over get the special food chosen by spValue:
        // 1 to 32 gives 10023, 33 to 65 gives 10024, and 66 to 99 gives 10026. The slot name is
        // set to the food ID because the image loop below parses it back.
        for (int i = 0; i < ranNum.Count; i++)
        {
            if (i + 1 <= foodSelect[0])
            {
                m_foodItem[ranNum[i]].name = menuFood[0].ToString();
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[menuFood[0]]);
                foodOne.Add(m_foodItem[ranNum[i]]);
                foodOne_Num.Add(ranNum[i]);
                foodOneCookBadTimer.Add(0f);
                foodOne_Alpha.Add(1f);
            }
            else if (i + 1 > foodSelect[0] && i + 1 <= foodSelect[0] + foodSelect[1])
            {
                m_foodItem[ranNum[i]].name = menuFood[1].ToString();
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[menuFood[1]]);
                foodTwo.Add(m_foodItem[ranNum[i]]);
                foodTwo_Num.Add(ranNum[i]);
                foodTwoCookBadTimer.Add(0f);
                foodTwo_Alpha.Add(1f);
            }
            else if (spValue >= 1 && spValue < 33)
            {
                m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10023].ID.ToString();
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10023]);
                foodSp = m_foodItem[ranNum[i]];
                foodSp_Num = ranNum[i];
                foodSpCookTime = GlobalData.Instance.m_Food_Dic[10023].cooked_Time;
                foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10023].cooked_bad_Time;
                foodSpCookBadTimer = 0;
            }
            else if (spValue >= 33 && spValue < 66)
            {
                m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10024].ID.ToString();
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10024]);
                foodSp = m_foodItem[ranNum[i]];
                foodSp_Num = ranNum[i];
                foodSpCookTime = GlobalData.Instance.m_Food_Dic[10024].cooked_Time;
                foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10024].cooked_bad_Time;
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

            // Moving each filled slot to the end of pot's children makes the UI draw it over the
            // empty slots and the earlier children.
            m_foodItem[ranNum[i]].transform.SetAsLastSibling();
        }

        // Bubble-sorts ranNum so slots higher in the pot (larger local y) come first. Only a
        // strictly lower y causes a swap, so slots of equal height keep their order.
        int swap;
        for (int j = 0; j < ranNum.Count - 1; j++)
        {
            for (int k = 0; k < ranNum.Count - 1 - j; k++)
            {
                if (m_foodItem[ranNum[k]].transform.localPosition.y < m_foodItem[ranNum[k + 1]].transform.localPosition.y)
                {
                    swap = ranNum[k];
                    ranNum[k] = ranNum[k + 1];
                    ranNum[k + 1] = swap;
                }
            }
        }
        // Each filled slot is made visible and given a foodInPot instance as child 0, which
        // DestroyFoodPrefabs and FoodMove rely on. The food ID parsed from the slot name selects
        // the normal sprite, and the image gets a random z rotation and a random animator
        // controller from diveAnimation.
        for (int l = 0; l < curCookFood.Count; l++)
        {
            var slot = curCookFood.ElementAt(l).Key.transform;
            var foodId = int.Parse(curCookFood.ElementAt(l).Key.name);
            slot.gameObject.SetActive(true);
            var foodClone = Instantiate(foodInPot, slot);
            foodClone.transform.localScale = Vector3.one;
            foodClone.transform.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[foodId].food_Spr_Normal;
            foodClone.transform.GetComponent<Image>().preserveAspect = true;
            foodClone.transform.GetComponent<Image>().SetNativeSize();
            slot.transform.localScale = new Vector3(1, 1, 1);
            foodClone.transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0, 360));
            foodClone.GetComponent<Animator>().runtimeAnimatorController = diveAnimation[UnityEngine.Random.Range(0, diveAnimation.Count)];
        }

        foodTwoCookMgr = FoodTwoCookMgr.cooking;
        foodOneCookMgr = FoodOneCookMgr.cooking;
        // The special food's cook state starts only when a special was placed.
        if (foodSp != null)
        {
            foodSpCookMgr = FoodSpCookMgr.cooking;
        }

        // Clearing isFirstServing makes the next call drop the pair used by this serving.
        isFirstServing = false;

        Priority();
    }

    /// <summary>
    /// Returns slot-index offsets for candidate moves and stores them in ranMoveGrid. Because
    /// m_foodItem is filled column by column, ±1 reaches the next slot in the same column and the
    /// larger offsets reach slots in nearby columns. FoodMove discards any target farther than 114
    /// units, so an offset that lands on a distant slot is harmless. For any other ID, the previous
    /// ranMoveGrid is returned unchanged.
    /// </summary>
    private List<int> GetRanMoveGridList(int titleId)
    {
        switch (titleId)
        {
            case 100:
                ranMoveGrid = new List<int>()
                {
                    -8, -7, -6, -5, -1, 1, 5, 6, 7, 8
                };
                break;
            case 101:
                ranMoveGrid = new List<int>()
                {
                   -8, -7, -6, -5, -1, 1, 5, 6, 7, 8
                };
                break;
            case 102:
                ranMoveGrid = new List<int>()
                {
                    -6, -5, -4, -3, -1, 1, 3, 4, 5, 6
                };
                break;
            default:
                break;
        }
        return ranMoveGrid;
    }

    /// <summary>
    /// Called every frame. It waits selectTimer seconds, then flips a coin on each frame: heads
    /// picks a food and a target, tails restarts the wait. No move starts with fewer than two foods
    /// or while now_One or now_Two is set. Once a move is chosen, the lower block animates it to
    /// completion over later frames.
    /// </summary>
    private void FoodMove()
    {
        if (currentFood.Count != 0 && !todoOther)
        {
            if (selectTime < selectTimer)
            {
                selectTime += Time.deltaTime;
                getMove = false;
            }
            else if (!getMove && currentFood.Count > 1)
            {
                int ran = UnityEngine.Random.Range(0, 100);
                if (ran < 50)
                {
                    getMove = true;
                    if (!isGetMoveFood && !now_One && !now_Two)
                    {
                        targetGrid_List.Clear();
                        // The chosen slot number is matched to its currentFood key by comparing
                        // local positions, since the keys are slot transforms.
                        int ranFood = UnityEngine.Random.Range(0, currentFood_Num.Count);
                        moveFood_Num = currentFood_Num[ranFood];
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
                        catch (System.Exception ex)
                        {
                            print(ex);
                            currentFood_Num.Remove(moveFood_Num);
                            selectTime = 0;
                            getMove = false;
                            return;
                        }

                        // The food data is read by the same random index, which assumes
                        // currentFood and currentFood_Num list their entries in the same order.
                        moveFood_Food = currentFood.ElementAt(ranFood).Value;

                        // A target must be a valid index, have no food child, and lie within 114
                        // units of the source. With width_Items 100 this allows the four direct
                        // neighbours at distance 100 but not the diagonals at about 141.
                        for (int i = 0; i < ranMoveGrid.Count; i++)
                        {
                            int ranGrid = moveFood_Num + ranMoveGrid[i];
                            int gridCount = m_foodItem.Count;
                            if (ranGrid >= 0 && ranGrid < gridCount && m_foodItem[ranGrid].childCount == 0 && Vector3.Distance(m_foodItem[moveFood_Num].localPosition, m_foodItem[ranGrid].localPosition) < 114)
                            {
                                targetGrid_List.Add(ranGrid);
                            }
                        }
                        // With no free neighbour, the move is abandoned and the wait restarts.
                        if (targetGrid_List.Count == 0)
                        {
                            selectTime = 0;
                            getMove = false;
                            return;
                        }
                        targetGrid_Num = targetGrid_List[UnityEngine.Random.Range(0, targetGrid_List.Count)];
                        isGetMoveFood = true;
                    }
                }
                else
                {
                    selectTime = 0;
                }
            }
            if (isGetMoveFood && moveFood_Trans.gameObject.activeSelf)
            {
                // Runs once per move. It creates the travelling clone as the first child of pot so
                // it draws behind the other slots. It copies the food's sprite and rotation, tints
                // the panel by title, hides the real image, and puts the source slot on layer 0
                // until arrival.
                if (!isSetParent)
                {
                    moveFoodClo = Instantiate(moveFood, pot).transform;
                    moveFoodClo.gameObject.SetActive(false);
                    moveFoodClo.localScale = Vector3.one;
                    moveFoodClo.localPosition = moveFood_Trans.localPosition;
                    moveFoodClo.SetAsFirstSibling();

                    var cloneImage = moveFoodClo.Find("MoveFood");

                    cloneImage.GetComponent<Image>().sprite = moveFood_Trans.GetChild(0).GetComponent<Image>().sprite;
                    if (title_Dic[0].ID == 101)
                    {
                        cloneImage.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                    }
                    else if (title_Dic[0].ID == 100)
                    {
                        cloneImage.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                    }
                    else if (title_Dic[0].ID == 102)
                    {
                        cloneImage.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                    }
                    cloneImage.eulerAngles = moveFood_Trans.GetChild(0).eulerAngles;

                    cloneImage.GetComponent<Image>().preserveAspect = true;
                    cloneImage.GetComponent<Image>().SetNativeSize();

                    moveFood_Trans.GetChild(0).gameObject.SetActive(false);
                    moveFood_Trans.gameObject.layer = 0;
                    isSetParent = true;
                }
                // The clone moves 10 local units per second. distance is the fixed gap between the
                // two slots. For a one-cell move of 100 units, the clone starts turning at 50
                // degrees per second in the last 30 units, that is the last 3 seconds. Longer
                // moves turn only in the last 20 percent.
                if (moveFoodClo != null)
                {
                    var distance = Vector3.Distance(moveFood_Trans.localPosition, m_foodItem[targetGrid_Num].localPosition);

                    moveFoodClo.gameObject.SetActive(true);
                    moveFoodClo.localPosition = Vector3.MoveTowards(moveFoodClo.localPosition, m_foodItem[targetGrid_Num].localPosition, Time.deltaTime * 10);
                    var remaining = Vector3.Distance(moveFoodClo.localPosition, m_foodItem[targetGrid_Num].localPosition);
                    if (distance == width_Items)
                    {
                        if (remaining <= distance * 0.3f && remaining != 0)
                        {
                            moveFoodClo.Rotate(Vector3.forward * Time.deltaTime * 50);
                        }
                    }
                    else if (distance > width_Items)
                    {
                        if (remaining <= distance * 0.2f && remaining != 0)
                        {
                            moveFoodClo.Rotate(Vector3.forward * Time.deltaTime * 50);
                        }
                    }

                    // On arrival, the food image is reparented to the target slot, keeping its
                    // local place so it is drawn on the new slot. The target takes over the old
                    // slot's draw order and name (the food ID) so later lookups by name still work.
                    if (moveFoodClo.localPosition == m_foodItem[targetGrid_Num].localPosition)
                    {
                        moveFood_Trans.gameObject.SetActive(false);
                        moveFood_Trans.GetChild(0).SetParent(m_foodItem[targetGrid_Num], false);
                        m_foodItem[targetGrid_Num].SetSiblingIndex(moveFood_Trans.GetSiblingIndex());
                        m_foodItem[targetGrid_Num].name = moveFood_Trans.name;

                        // currentFood is re-keyed from the old slot to the target with the same
                        // food data. The slot number in currentFood_Num and the entries in foodOne
                        // and foodTwo are replaced in place, so their list positions stay the
                        // same. These loops match on the old slot's position, so they must run
                        // before moveFood_Trans is pointed at the target.
                        currentFood.Remove(moveFood_Trans);
                        for (int i = 0; i < currentFood_Num.Count; i++)
                        {
                            if (currentFood_Num[i] == moveFood_Num)
                            {
                                currentFood_Num.RemoveAt(i);
                                currentFood_Num.Insert(i, targetGrid_Num);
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
                            {
                                foodSp = m_foodItem[targetGrid_Num];
                            }
                        }

                        // The target becomes the food's slot. Its image is shown again and it gets
                        // the m_UISpecialMask layer, which the source slot gave up on layer 0.
                        moveFood_Trans = m_foodItem[targetGrid_Num];
                        moveFood_Trans.GetChild(0).gameObject.SetActive(true);
                        moveFood_Trans.gameObject.layer = m_UISpecialMask;
                        moveFood_Trans.gameObject.SetActive(true);

                        currentFood.Add(moveFood_Trans, moveFood_Food);

                        // The clone is destroyed and the phase flags are cleared, so the next call
                        // waits selectTime again before another move.
                        Destroy(moveFoodClo.gameObject);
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

    /// <summary>
    /// Casts a ray from the world origin along the chopstick's position vector, so it passes
    /// through the chopstick and beyond. Only the first collider hit counts. Checks stop once isHit
    /// is set; OneBeBack and TwoBeBack clear it when their knock-back ends.
    /// </summary>
    private void RayCastOnChopsticks(Transform chopsticks)
    {
        Ray ray = new Ray(new Vector3(0, 0, 0), chopsticks.position);
        Debug.DrawRay(new Vector3(0, 0, 0), chopsticks.position);
        RaycastHit hit;
        if (!isHit)
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.layer == ChopTwo || hit.collider.gameObject.layer == ChopOne)
                {
                    // hitChance is rolled once per contact and kept until isGetHit is cleared, so
                    // a contact that lasts several frames reuses the same roll.
                    if (!isGetHit)
                    {
                        hitChance = UnityEngine.Random.Range(0, 100);
                        isGetHit = true;
                    }
                    // Below 50, the chopstick with the smaller |local x| is knocked back, provided
                    // neither is already knocked back and neither is busy with the now, Eat, EatSp
                    // or loosen states.
                    if (hitChance < 50)
                    {
                        if (!OneBeatk && !TwoBeatk)
                        {
                            if (Mathf.Abs(ChopsticksOne.localPosition.x) < Mathf.Abs(ChopsticksTwo.localPosition.x))
                            {
                                if (!now_One && !now_Two &&
                                    !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
                                {
                                    isHit = true;
                                    oneBack = OneBack.backStart;
                                }
                            }
                            else if (Mathf.Abs(ChopsticksOne.localPosition.x) > Mathf.Abs(ChopsticksTwo.localPosition.x))
                            {
                                if (!now_One && !now_Two &&
                                    !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
                                {
                                    isHit = true;
                                    twoBack = TwoBack.backStart;
                                }
                            }
                            else if (Mathf.Abs(ChopsticksOne.localPosition.x) == Mathf.Abs(ChopsticksTwo.localPosition.x))
                            {
                                if (hitChance <= 50)
                                {
                                    if (!now_One && !now_Two &&
                                        !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
                                    {
                                        isHit = true;
                                        oneBack = OneBack.backStart;
                                    }
                                }
                                else
                                {
                                    if (!now_One && !now_Two &&
                                        !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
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
                        // From 50 up, Chop_Fight is called under the same busy checks, and isHit
                        // blocks new contacts until it is cleared.
                        if (!now_One && !now_Two &&
                            !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
                        {
                            isHit = true;
                            Chop_Fight();
                        }
                    }
                }
            }
        }
    }
}
