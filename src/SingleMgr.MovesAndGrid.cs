/*
 * Runs the per-frame motion of two chopsticks around a pot, builds the grid of food cells inside
 * it, and fills the serving menu. ChopstickTwo is steered automatically: Priority picks the target
 * cur_food, ChopTwoMove rotates the chopstick around the pot until it lines up with that target
 * (or with a deliberately missed neighbouring cell), then pushes it straight toward the pot
 * centre. Fight_Ani takes over both chopsticks during a clash, alternating random swings with
 * short pushes. CreateItems must run before the miss logic, because ChopTwoMove indexes the
 * m_foodItem list it fills. All state passes between calls through the partial class's fields, so
 * flags such as AI_Push, isGetMissValue and fight_push carry each multi-frame step from one call
 * to the next.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class SingleMgr : MonoBehaviour
{
    #region 方法区域
    /// <summary>
    /// 修复筷子掉落后无法弹动
    /// </summary>
    private void FixedUpdate()
    {
        // Each reset state is a one-second latch: its timer grows by the frame time while the
        // state is reset, and the state moves to resetOver once the timer reaches 1. Nothing here
        // sets the timer back to zero.
        switch (resetOne)
        {
            case ResetOne.reset:
                if (resetOneTimer < 1)
                {
                    // Inside FixedUpdate, Unity's Time.deltaTime returns the fixed step, so this
                    // counts physics steps rather than rendered frames.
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
    /// Animates chopstick one after it has been knocked away: it slides down and spins clockwise
    /// until its speed decays, then snaps back to One_origin with its hit flags and combo cleared.
    /// </summary>
    private void OneBeBack()
    {
        if (speed_One_move > 1)
        {
            // The speed drops by 25 per second. Starting from 80, it falls below 5 after just over
            // 3 seconds, and the reset below then fires.
            speed_One_move -= Time.deltaTime*25;
        }
        // Each call moves the chopstick down by speed times frame time and turns it by 800 degrees
        // per second.
        ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * speed_One_move, 0);
        ChopsticksOne.eulerAngles -= new Vector3(0, 0, Time.deltaTime * 800);
        if (speed_One_move < 5)            
        {
            // These lines restore the rest pose and refill speed_One_move to 80, so the next knock
            // starts at full speed.
            ChopsticksOne.transform.position = One_origin;
            ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 0);
            OneBeatk = false;
            isOneBeBack = false;
            speed_One_move = 80;
            isGetHit = false;
            isHit = false;
            // A knocked chopstick loses its running combo, and the combo display is hidden.
            if (combo_One > 0)
            {
                combo_One = 0;
                comboOne.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Mirrors OneBeBack for chopstick two: it moves up and spins the other way, then returns to
    /// Two_origin with a rest angle of 180 degrees.
    /// </summary>
    private void TwoBeBack()
    {
        if (speed_Two_move > 1)
        {
            speed_Two_move -= Time.deltaTime*25;
        }
        ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * speed_Two_move, 0);
        ChopsticksTwo.eulerAngles += new Vector3(0, 0, Time.deltaTime * 800);

        if (speed_Two_move < 5)
        {
            ChopsticksTwo.transform.position = Two_origin;
            ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 180);
            TwoBeatk = false;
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
    /// AI食物优先级
    /// </summary>
    private void  Priority()
    {
        // Sets cur_food, the target that ChopTwoMove steers toward. It becomes null, which stops
        // the steering, while isRivalEatsp is set or while prefer_Food holds one entry or none.
        if (!isRivalEatsp)
        {
            if (prefer_Food.Count > 1)
            {
                // Takes the first entry in list order that is not the food currently being moved.
                // If every entry is that food, cur_food keeps its previous value.
                foreach (Transform go in prefer_Food)
                {
                    //获取优先级最高食物
                    if (go != moveFood_Trans)
                    {
                        cur_food = go;
                        break;
                    }
                }

            }
            else
            {
                cur_food = null;                
            }
        }
        else
        {
            cur_food = null;
        }
    }

    /// <summary>
    /// 我方筷子移动
    /// </summary>
    private void ChopTwoMove()
    {
        //俯视
        if (AI_Push)
        {
            //筷子头射线
            RayCastOnChopsticks(iTems_Two);

            // The push phase lerps from the latched start point to the pot centre. At 0.01 per
            // call, Chop_Two_T reaches 1 after 100 calls.
            if (Chop_Two_T < 1)
            {                
                // The push only advances while the chopstick is not loosened.
                if (!isLoosenTwoChop)
                {
                    if (isChopTwoMoving)
                    {
                        // The loosen sound is reverted once, on the first push step after a
                        // loosened move.
                        m_AudioMgr.RevertLoosenTwoCurrentMusic();
                        isChopTwoMoving = false;
                    }
                    AI_push_Speed = 0.01f;
                    Chop_Two_T += AI_push_Speed;
                    ChopsticksTwo.transform.position = Vector3.Lerp(start_point_Two, pot.transform.position, Chop_Two_T);
                    isAIPushRelease = true;
                }
            }
            else
            {
                // isAIPushRelease makes the switch to loosened happen only once per push, when the
                // lerp finishes.
                if (isAIPushRelease)
                {
                    isAIPushRelease = false;
                    isLoosenTwoChop = true;
                }
            }
            RayCastOnUISpecial(iTems_Two);
        }
        else
        {
            // The miss roll is drawn once per approach and kept until the chopstick lines up.
            // Integer Random.Range excludes the upper bound, so missValue is 0 to 99.
            if (!isGetMissValue)
            {
                missValue = Random.Range(0,100);
                isGetMissValue = true;
            }

            // A roll at or above missBaseValue aims at a neighbouring cell. For example, a base of
            // 70 makes rolls 70 to 99 miss, which is 30 of 100 values.
            if (missValue >= missBaseValue)
            {
                if (cur_food != null&&!isGetTargetPos)
                {
                    // The target position is fixed once per approach, so the random neighbour is
                    // not re-picked every frame.
                    isGetTargetPos = true;

                    missGrid_Num.Clear();
                    int cur_foodGrid = 0;
                    // Finds the index of the grid cell at the same local position as cur_food. The
                    // last match wins, and index 0 is used if nothing matches.
                    for (int i = 0; i < m_foodItem.Count; i++)
                    {
                        if (cur_food.localPosition == m_foodItem[i].localPosition)
                        {
                            cur_foodGrid = i;
                        }
                    }

                    // Each offset in ranMoveGrid is added to the index. A neighbour is kept only
                    // if the index is inside the list and the two cells lie less than 114 units
                    // apart, which filters out offsets that wrap onto another row.
                    for (int i = 0; i < ranMoveGrid.Count; i++)
                    {
                        int grid = cur_foodGrid + ranMoveGrid[i];
                        int gridCount = m_foodItem.Count;
                        if (grid >= 0 && grid < gridCount && Vector3.Distance(m_foodItem[cur_foodGrid].localPosition, m_foodItem[grid].localPosition) < 114.0f)
                        {
                            missGrid_Num.Add(grid);
                        }
                    }

                    missGridNum = missGrid_Num[Random.Range(0, missGrid_Num.Count)];
                    cur_vec_Tra = m_foodItem[missGridNum].transform.position;
                }
            }
            else
            {
                // Without a miss, the chopstick aims at the food itself.
                if (cur_food != null)
                {
                    cur_vec_Tra = cur_food.transform.position;
                }
            }

            if (cur_food != null)
            {
                // Food at or below the pot centre: the chopstick's unit direction from the pot is
                // compared with the target's direction with x negated. The chopstick therefore
                // stops on the opposite side of the pot from that food.
                if (cur_food.transform.position.y <= pot.transform.position.y)
                {
                    vec = (ChopsticksTwo.transform.position - pot.transform.position) / Vector3.Distance(ChopsticksTwo.transform.position, pot.transform.position);
                    cur_vec = (cur_vec_Tra - pot.transform.position) / Vector3.Distance(cur_vec_Tra, pot.transform.position);
                    // A dead band of 0.02 in the unit x component stops the chopstick from
                    // oscillating. Inside the band it stops turning and starts a push.
                    if (vec.x < -cur_vec.x - 0.02f)
                    {
                        Two_angleMove = -level_Dic[currentLevel_ID].chopSpeed;
                    }
                    else if (vec.x > -cur_vec.x + 0.02f)
                    {
                        Two_angleMove = level_Dic[currentLevel_ID].chopSpeed;
                    }
                    else
                    {
                        // Starting a push latches the current position as the lerp start, restarts
                        // Chop_Two_T, and clears both miss flags, so the next approach rolls
                        // again.
                        start_point_Two = ChopsticksTwo.transform.position;
                        twoEular = ChopsticksTwo.transform.eulerAngles.z;
                        AI_Push = true;
                        Chop_Two_T = 0.0f;
                        isGetMissValue = false;
                        isGetTargetPos = false;
                    }
                }

            }

            if (cur_food != null)
            {
                //筷子通过食物时，夹住！
                if (cur_food.transform.position.y >= pot.transform.position.y)
                {
                    vec = (ChopsticksTwo.transform.position - pot.transform.position) / Vector3.Distance(ChopsticksTwo.transform.position, pot.transform.position);
                    cur_vec = (cur_vec_Tra - pot.transform.position) / Vector3.Distance(cur_vec_Tra, pot.transform.position);
                    if (vec.x < cur_vec.x - 0.02f)
                    {
                        Two_angleMove = -level_Dic[currentLevel_ID].chopSpeed;
                    }
                    else if (vec.x > cur_vec.x + 0.02f)
                        {
                            Two_angleMove = level_Dic[currentLevel_ID].chopSpeed;
                        }
                        else
                    {
                        AI_Push = true;
                        start_point_Two = ChopsticksTwo.transform.position;
                        twoEular = ChopsticksTwo.transform.eulerAngles.z;
                        Chop_Two_T = 0.0f;
                        isGetMissValue = false;
                            isGetTargetPos = false;
                    }
                }
            }



            //旋转方向是顺时针为负
            if (ChopsticksTwo.transform.position.y > pot.transform.position.y)
            {
                // Rotation around the pot centre uses Two_angleMove degrees per call. While at
                // most one food remains, it turns only when no food is being moved.
                if (currentFood.Count > 1)
                {
                    ChopsticksTwo.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), pot.transform.position, Two_angleMove);
                }
                else
                {
                    //无食物状态
                    if (moveFood_Trans == null)
                    {
                        ChopsticksTwo.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), pot.transform.position, Two_angleMove);
                    }
                }
            }
            else
            {
                //只有右边筷子将食物下半部分夹主的时候，食物刚好在筷子的正点。
                if (ChopsticksTwo.transform.position.y < pot.transform.position.y)
                {                    
                    // If rotation carried the chopstick below the pot centre, it is clamped to the
                    // pot's side at 31/40 of Pot_Width from the centre and stood at 90 or -90
                    // degrees, depending on which side it crossed.
                    if (ChopsticksTwo.transform.position.x > pot.transform.position.x)
                    {
                        ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.position.x+ Pot_Width * 31 / 40, pot.transform.localPosition.y , 0);
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 90);
                        
                    }
                }
                if (ChopsticksTwo.transform.position.y < pot.transform.position.y)
                {
                    if (ChopsticksTwo.transform.position.x < pot.transform.position.x)
                    {
                        ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.position.x - Pot_Width * 31 / 40, pot.transform.localPosition.y , 0);
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, -90);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the clash between both chopsticks. A push moves both toward the pot; then, for about
    /// 0.4 seconds, both swing by random angles while their tips open and close and throw sparks;
    /// then the next push begins.
    /// </summary>
    private void Fight_Ani()
    {
        m_AudioMgr.StopLoosenOneCurrentMusic();
        m_AudioMgr.StopLoosenTwoCurrentMusic();
        // The tip spread, 50 to 99 units, is drawn once per spark cycle and redrawn after each
        // burst.
        if (!isGetDis)
        {
            ranDis = Random.Range(50, 100);
            isGetDis = true;
        }

        todoOther = true;
        if (fight_push)
        {
            // The push stops at Chop_Two_T 0.5, halfway to the pot. At 0.03 per call, that takes
            // 17 calls.
            if (Chop_Two_T < 0.5)
            {
                // Both chopsticks are reset to their recorded positions on every step, so each
                // lerp is measured from the same start points.
                ChopsticksTwo.transform.position = fight_pos_Two;
                ChopsticksOne.transform.position = fight_pos_One;
                if (isStartFight)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Spark);
                    AI_push_Speed = 0.03f;
                    Chop_Two_T += AI_push_Speed;
                    ChopsticksTwo.transform.position = Vector3.Lerp(fight_pos_Two, pot.transform.position, Chop_Two_T);
                    ChopsticksOne.transform.position = Vector3.Lerp(fight_pos_One, pot.transform.position, Chop_Two_T);
                }
            }
            else
            {
                // Ending the push restarts the swing timer at 0, so the next branch picks new
                // angles straight away.
                fight_push = false;
                Fight_move = 0.0f;
            }
        }
        else
        {
            Fight_move += Time.deltaTime;
            //随机角度进行战斗
            if (Fight_move < 0.4f)
            {
                // rotation.z is the quaternion's z component, not an angle in degrees. The random
                // bounds give a jittery limit that turns chopstick one back once it has tilted too
                // far.
                if (ChopsticksOne.transform.rotation.z > Random.Range(0.2f, 0.5f))
                {
                    One_angleMove = -Random.Range(0.0f, 1);
                }
                else if (ChopsticksOne.transform.rotation.z < Random.Range(-0.2f, -0.5f))
                {
                    One_angleMove = Random.Range(0.0f, 1);
                }
                else
                {
                    One_angleMove = Random.Range(-1.0f, 1);
                }

                // A chopstick two to the right of the pot centre always gets a positive random
                // turn.
                if (ChopsticksTwo.transform.position.x > pot.position.x ||
                    ChopsticksTwo.transform.rotation.z < Random.Range(0.5f, 0.9f))
                {
                    Two_angleMove = Random.Range(0.0f, 1);
                }
                else if (ChopsticksTwo.transform.position.x < pot.position.x ||
                    ChopsticksTwo.transform.rotation.z > Random.Range(-0.5f, -0.9f))
                {
                    Two_angleMove = -Random.Range(0.0f, 1);
                }
                else
                {
                    float ran = Random.Range(-1.0f, 1);
                    if (ran < 0)
                    {
                        ran = -1;
                    }
                    else
                    {
                        ran = 1;
                    }
                    Two_angleMove = ran;
                }
                // Jumping the timer to 0.4 means angles are chosen once per cycle. A new push
                // starts once the timer passes 0.8, about 0.4 seconds later.
                Fight_move = 0.4f;
            }
            else if (Fight_move > 0.8f)
            {
                fight_push = true;
                // The current positions become the start points of the next push.
                fight_pos_One = ChopsticksOne.transform.position;
                fight_pos_Two = ChopsticksTwo.transform.position;
                Chop_Two_T = 0.0f;
            }

            // PingPong cycles from 0 to 3 and back in 0.75 seconds. Vector3.Lerp clamps its
            // parameter to 1, so each tip moves for 0.25 seconds and rests on its target for 0.5
            // seconds.
            float pingPong = (Mathf.PingPong(Time.time * 8, 3));

            // Each tip pair starts 50 units either side of the centre and ranDis units down, then
            // closes on its target.
            chopOne_One.localPosition = Vector3.Lerp(new Vector3(-50, -ranDis*1.0f, 0), chopOne_One_targetVec, pingPong);
            chopOne_Two.localPosition = Vector3.Lerp(new Vector3(50, -ranDis*1.0f, 0), chopOne_Two_targetVec, pingPong);

            chopTwo_One.localPosition = Vector3.Lerp(new Vector3(-50, -ranDis*1.0f, 0), chopTwo_One_targetVec, pingPong);
            chopTwo_Two.localPosition = Vector3.Lerp(new Vector3(50, -ranDis*1.0f, 0), chopTwo_Two_targetVec, pingPong);



            // Vector3 == in Unity compares approximately, so this holds while the parameter is
            // clamped and both checked tips rest on their targets.
            if (chopTwo_Two.localPosition == chopTwo_Two_targetVec&&chopOne_One.localPosition== chopOne_One_targetVec)
            {
                if (!isPlayPart)
                {
                    fire.gameObject.SetActive(true);
                    // Stop then Play restarts the particle burst from its start, even if the
                    // previous burst is still running.
                    fire.transform.GetComponent<ParticleSystem>().Stop();
                    fire.transform.GetComponent<ParticleSystem>().Play();
                    isPlayPart = true;
                    isGetDis = false;
                    isPlaySpark = true;
                }
            }
            else if (isPlaySpark)
            {
                // Once the tips part, the spark sound plays once and the next contact may burst
                // again.
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Spark);
                isPlaySpark = false;
                isPlayPart = false;
            }

            //旋转方向是顺时针为负
            if (ChopsticksTwo.transform.position.y > pot.transform.position.y)
            {
                ChopsticksTwo.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), pot.transform.position, Two_angleMove);
            }
            else
            {
                //只有右边筷子将食物下半部分夹主的时候，食物刚好在筷子的正点。
                if (ChopsticksTwo.transform.position.y < pot.transform.position.y)
                {
                    if (ChopsticksTwo.transform.position.x > pot.transform.position.x)
                    {
                        // During the fight, chopstick two is snapped 268.5 units sideways, at 0.01
                        // above pot height, and its turn direction is set. It is therefore above
                        // the centre again and rotates on the next call.
                        ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.position.x - 268.5f, pot.transform.localPosition.y + 0.01f, 0);
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 90);
                        Two_angleMove = 1.0f;
                    }
                }
                if (ChopsticksTwo.transform.position.y < pot.transform.position.y)
                {
                    if (ChopsticksTwo.transform.position.x < pot.transform.position.x)
                    {
                        ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.position.x + 268.5f, pot.transform.localPosition.y + 0.01f, 0);
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 270);
                        Two_angleMove = -1.0f;
                    }
                }
            }
            if (ChopsticksOne.transform.position.y < pot.transform.position.y)
            {
                ChopsticksOne.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), pot.transform.position, One_angleMove);
            }
            else
            {
                //只有右边筷子将食物下半部分夹主的时候，食物刚好在筷子的正点。
                if (ChopsticksOne.transform.position.y > pot.transform.position.y)
                {
                    if (ChopsticksOne.transform.position.x > pot.transform.position.x)
                    {
                        // Chopstick one is kept below the pot centre in the same way, placed 0.01
                        // under pot height with its turn direction set.
                        ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x + 268.5f, pot.transform.localPosition.y - 0.01f, 0);
                        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 90);
                        One_angleMove = -1.0f;
                    }
                }
                if (ChopsticksOne.transform.position.y > pot.transform.position.y)
                {
                    if (ChopsticksOne.transform.position.x < pot.transform.position.x)
                    {
                        ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x - 268.5f, pot.transform.localPosition.y - 0.01f, 0);
                        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, -90);
                        One_angleMove = 1.0f;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Builds the pot's cell grid for a title. Cells inside the pot become hidden food slots, each
    /// paired with a miss marker at the same index in m_MissItem. Cells outside the pot keep only
    /// their marker, stored in m_PotAllGrid.
    /// </summary>
    private void CreateItems(int titleID)
    {
        m_foodItem.Clear();
        m_MissItem.Clear();
        m_PotAllGrid.Clear();
        // Integer division sets the grid size. For example, a Pot_Width of 700 gives grid_Num 7,
        // so i and j both run from -3 to 3, making 49 cells.
        grid_Num = (int)(Pot_Width) / 100;
        for (int i =  -3; i < grid_Num / 2 + 1; i++)//创建食物物体
        {
            for (int j = -3; j < (grid_Num / 2 + 1) ; j++)
            {
                //检测trans是否在锅的所有直径中，删profabs
                GameObject prefabs = new GameObject();
                prefabs.AddComponent<BoxCollider>();
                prefabs.GetComponent<BoxCollider>().size = new Vector3(width_Items,width_Items,0);
                prefabs.transform.SetParent(pot);
                // Cells are offset by (-11, 11), and distances are measured from that same point,
                // so the grid stays centred on it.
                prefabs.transform.localPosition = new Vector3(i * width_Items - 11.0f, j * width_Items + 11.0f, 0);
                //食物层级
                prefabs.layer = LayerMask.NameToLayer("Food");
                prefabs.transform.localScale = Vector3.one;


                GameObject missPrefabs = new GameObject();
                missPrefabs.transform.SetParent(pot);
                missPrefabs.transform.localPosition = new Vector3(i * width_Items - 11.0f, j * width_Items + 11.0f, 0);
                missPrefabs.transform.localScale = Vector3.one;



                float cur_dis = Vector3.Distance(prefabs.transform.localPosition, new Vector3(-11.0f, 11.0f, 0));
                if (titleID == 101|| titleID == 100)
                {
                    // A cell is dropped if its half-width reaches past the pot radius or its x
                    // lies more than 200 units from the pot.
                    if (cur_dis + width_Items /2>Pot_Width/2 || Mathf.Abs(prefabs.transform.localPosition.x) > 200)
                    {
                        Destroy(prefabs.gameObject);
                        missPrefabs.transform.name = "m_foodItemThree";
                        m_PotAllGrid.Add(missPrefabs.transform);
                        prefabs = null;
                    }
                    else if(cur_dis == Mathf.Sqrt(Mathf.Pow(width_Items * 2, 2) + Mathf.Pow(width_Items * 3, 2)))
                    {
                        Destroy(prefabs.gameObject);
                        missPrefabs.transform.name = "m_foodItemThree";
                        m_PotAllGrid.Add(missPrefabs.transform);
                        prefabs = null;
                    }
                    else
                    {                       
                        // Kept food slots start inactive, and both lists gain one entry each, so
                        // the same index refers to the same cell in both.
                        prefabs.SetActive(false);
                        m_foodItem.Add(prefabs.transform);
                        m_MissItem.Add(missPrefabs.transform);
                    }
                }
                else if(titleID == 102)
                {
                    if (cur_dis + width_Items / 2 > Pot_Width / 2 || Mathf.Abs(prefabs.transform.localPosition.x) > 200)
                    {
                        Destroy(prefabs.gameObject);
                        missPrefabs.transform.name = "m_foodItemThree";
                        m_PotAllGrid.Add(missPrefabs.transform);
                        prefabs = null;
                    }
                    else if (cur_dis == Mathf.Sqrt(Mathf.Pow(width_Items * 2, 2) + Mathf.Pow(width_Items * 3, 2)))
                    {
                        Destroy(prefabs.gameObject);
                        missPrefabs.transform.name = "m_foodItemThree";
                        m_PotAllGrid.Add(missPrefabs.transform);
                        prefabs = null;
                    }
                    else if(cur_dis < 114)
                    {
                        Destroy(prefabs.gameObject);
                        missPrefabs.transform.name = "m_foodItemThree";
                        m_PotAllGrid.Add(missPrefabs.transform);
                        prefabs = null;                       
                    }
                    else
                    {
                        prefabs.SetActive(false);
                        m_foodItem.Add(prefabs.transform);
                        m_MissItem.Add(missPrefabs.transform);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 删除食物预制
    /// </summary>
    private void DestroyFoodPrefabs()
    {
        // Only the first child of each food slot is destroyed.
        for (int i = 0; i < m_foodItem.Count; i++)
        {
            if (m_foodItem[i].childCount != 0)
            {
                Destroy(m_foodItem[i].GetChild(0).gameObject);
            }
        }
    }

    private void DestroyMoveFoodPrefabs()
    {
        // Unity's Destroy takes effect after the current update, so the child count does not
        // change while this loop runs.
        for (int i = 0; i < pot.childCount; i++)
        {
            if(pot.GetChild(i).name == "MoveFood(Clone)")
            {
                Destroy(pot.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// 菜单食物生成
    /// </summary>
    private void MenuFood()
    {
        // Only menuFood is cleared. startMenu keeps any earlier entries, so curAllMenu counts them
        // as well.
        menuFood.Clear();
        // Adds twice the level's servingCount in random picks from the unlocked foods, so
        // servingCount 3 gives 6 entries. The same food can be picked more than once.
        for (int i = 0; i < level_Dic[currentLevel_ID].servingCount*2; i++)
        {
            int ranValue = curUnlockFood[Random.Range(0, curUnlockFood.Count)];
            menuFood.Add(ranValue);
            startMenu.Add(ranValue);
        }
        curAllMenu = startMenu.Count;
    }

    #endregion
}
