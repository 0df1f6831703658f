/*
 * Runs the chopstick tussle, eating, scoring and level flow for two sides around a pot, as part of
 * a Unity UI layout controller. Fight_Ani advances by Time.deltaTime on each call and alternates
 * between a random swing phase and a short push toward the pot. Chop_Chop compares the two start
 * points and sends one side back. RayCastOnUISpecial resolves an eat: it clears the hit food from
 * its tracking lists, updates combo, faces and the feed bar through DegreeBarCtrl, then calls
 * LevelChange, which advances the level and starts the next serving or the win once all food is
 * gone. The remaining methods fill the start window, the victory digits and the numerals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class LayOutCtrl
{
	/// <summary>
	/// Each call advances the fight by one step. With AI_Push set, both chopsticks slide from their
	/// captured fight positions halfway toward the pot. Otherwise they swing around the pot for
	/// about 0.4 s while their tips pulse, and then a new push is armed. All state lives in fields,
	/// so the phases cycle swing, push, swing.
	/// </summary>
	private void Fight_Ani()
	{

		m_AudioMgr.StopLoosenOneCurrentMusic();
		m_AudioMgr.StopLoosenTwoCurrentMusic();
		// ranDis is picked once per tip cycle and released again when the fire burst plays, so
		// each cycle gets a new tip depth. The integer overload of Random.Range gives a value from
		// 50 to 99.
		if (!isGetDis)
		{
			ranDis = Random.Range(50, 100);
			isGetDis = true;
		}
		if (AI_Push)
		{
			// Progress stops at 0.5, so the chopsticks only get halfway from their start to the
			// pot. Positions are reset to the start on every call before lerping, so while
			// isStartFight is false they stay put.
			if (Chop_Two_T < 0.5f)
			{
				ChopsticksTwo.transform.position = fight_pos_Two;
				ChopsticksOne.transform.position = fight_pos_One;
				if (isStartFight)
				{
					//piu声
					m_AudioMgr.PlayDynamicAudioByName(MusicType.Spark);

					// The step is AI_push_Speed * 2 per call and is not scaled by time. With a
					// speed of 0.05 the push reaches 0.5 after five calls.
					Chop_Two_T += AI_push_Speed * 2f;

					ChopsticksTwo.transform.position = Vector3.Lerp(fight_pos_Two, pot.transform.position, Chop_Two_T);
					ChopsticksOne.transform.position = Vector3.Lerp(fight_pos_One, pot.transform.position, Chop_Two_T);
				}
			}
			else
			{
				// Clearing Fight_move hands control back to the swing phase. Clearing isPlayPart
				// lets the next tip contact play the fire burst.
				AI_Push = false;
				isPlayPart = false;
				Fight_move = 0;
			}
		}
		else
		{
			Fight_move += Time.deltaTime;

			// Fight_move is set to 0.4 at the end of this block, so new swing directions are
			// picked only once per cycle. The swing then runs until Fight_move passes 0.8, about
			// 0.4 s later.
			if (Fight_move < 0.4f)
			{
				// rotation.z is the quaternion's z component, not an angle in degrees. Chopstick
				// One is turned back when it is tilted past a random bound; otherwise it gets a
				// random turn between -1 and 1.
				if (ChopsticksOne.transform.rotation.z > Random.Range(0.2f, 0.5f))
				{
					One_angleMove = -Random.Range(0f, 1f);
				}
				else if (ChopsticksOne.transform.rotation.z < Random.Range(-0.2f, -0.5f))
				{
					One_angleMove = Random.Range(0f, 1f);
				}
				else
				{
					One_angleMove = Random.Range(-1f, 1f);
				}

				// Chopstick Two gets a positive turn when it is right of the pot or below a random
				// tilt. Otherwise it gets a negative turn when it is left of the pot or above the
				// other bound.
				if (ChopsticksTwo.transform.position.x > pot.position.x || ChopsticksTwo.transform.rotation.z < Random.Range(0.5f, 0.9f))
				{
					Two_angleMove = Random.Range(0f, 1f);
				}
				else if (ChopsticksTwo.transform.position.x < pot.position.x || ChopsticksTwo.transform.rotation.z > Random.Range(-0.5f, -0.9f))
				{
					Two_angleMove = -Random.Range(0f, 1f);
				}
				else
				{
					Two_angleMove = Random.Range(-1f, 1f);
				}

				Fight_move = 0.4f;
			}
			else if (Fight_move > 0.8f)
			{
				// Capturing the current positions gives the push phase its starting points, and
				// restarting Chop_Two_T at 0 begins the halfway lerp.
				AI_Push = true;
				fight_pos_One = ChopsticksOne.transform.position;
				fight_pos_Two = ChopsticksTwo.transform.position;
				Fight_move = 0f;
				Chop_Two_T = 0f;
			}

			// PingPong runs from 0 to 3 and back, but Lerp clamps at 1, so each tip sits at its
			// target whenever the value is 1 or more. With Time.time * 8, a full cycle takes 0.75
			// s and the tip rests at the target for two thirds of it.
			chopOne_One.localPosition = Vector3.Lerp(new Vector3(-50f, -ranDis, 0f), chopOne_One_targetVec, Mathf.PingPong(Time.time * 8f, 3));
			chopOne_Two.localPosition = Vector3.Lerp(new Vector3(50f, -ranDis, 0f), chopOne_Two_targetVec, Mathf.PingPong(Time.time * 8f, 3));
			chopTwo_One.localPosition = Vector3.Lerp(new Vector3(-50f, -ranDis, 0f), chopTwo_One_targetVec, Mathf.PingPong(Time.time * 8f, 3));
			chopTwo_Two.localPosition = Vector3.Lerp(new Vector3(50f, -ranDis, 0f), chopTwo_Two_targetVec, Mathf.PingPong(Time.time * 8f, 3));

			// Exact equality works because a clamped Lerp returns the target itself. Only One's
			// first tip and Two's second tip are checked.
			if (chopTwo_Two.localPosition == chopTwo_Two_targetVec && chopOne_One.localPosition == chopOne_One_targetVec)
			{
				if (!isPlayPart)
				{
					// Stopping before playing restarts the burst from its beginning, even if it is
					// still running.
					fire.gameObject.SetActive(true);
					fire.transform.GetComponent<ParticleSystem>().Stop();
					fire.transform.GetComponent<ParticleSystem>().Play();
					isPlayPart = true;
					isGetDis = false;
					isPlaySpark = true;
				}
			}
			else
			{
				// The spark sound plays once after a burst, on the first frame the tips leave
				// their targets, and the burst is rearmed for the next time they meet.
				if (isPlaySpark== true)
				{
					m_AudioMgr.PlayDynamicAudioByName(MusicType.Spark);
					isPlaySpark = false;
					isPlayPart = false;

				}
			}

			// Chopstick Two swings only while it is above the pot's y, turning by Two_angleMove
			// degrees per call around the pot's position. Once it drops below, it is snapped to a
			// horizontal rest 265 units to the side it is on, and its turn is forced to 1 or -1.
			// The 0.01 nudge puts it just inside the upper half, so the next call swings it again.
			if (ChopsticksTwo.transform.position.y > pot.transform.position.y)
			{
				ChopsticksTwo.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0f), pot.transform.position, Two_angleMove);
			}
			else
			{
				if (ChopsticksTwo.transform.position.y < pot.transform.position.y)
				{
					if (ChopsticksTwo.transform.position.x > pot.transform.position.x)
					{
						ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.position.x + 265f, pot.transform.localPosition.y + 0.01f, 0);
						ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 90);
						Two_angleMove = 1;
					}
				}
				if (ChopsticksTwo.transform.position.y < pot.transform.position.y)
				{
					if (ChopsticksTwo.transform.position.x < pot.transform.position.x)
					{
						ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.position.x - 265f, pot.transform.localPosition.y + 0.01f, 0);
						ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 270);
						Two_angleMove = -1;
					}
				}
			}

			// This mirrors the Two logic. Chopstick One swings only below the pot. When it rises
			// above, it is snapped 268.5 units to its side, 0.01 below the pot, with its turn
			// forced to -1 on the right or 1 on the left.
			if (ChopsticksOne.transform.position.y < pot.transform.position.y)
			{
				ChopsticksOne.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0f), pot.transform.position, One_angleMove);
			}
			else
			{
				if (ChopsticksOne.transform.position.y > pot.transform.position.y)
				{
					if (ChopsticksOne.transform.position.x > pot.transform.position.x)
					{
						ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x + 268.5f, pot.transform.localPosition.y - 0.01f, 0);
						ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 90);
						One_angleMove = -1;
					}
				}
				if (ChopsticksOne.transform.position.y > pot.transform.position.y)
				{
					if (ChopsticksOne.transform.position.x < pot.transform.position.x)
					{
						ChopsticksOne.transform.localPosition = new Vector3(pot.transform.position.x - 268.5f, pot.transform.localPosition.y - 0.01f, 0);
						ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, -90);
						One_angleMove = 1;
					}
				}
			}
		}
	}
	/// <summary>
	/// Both branches of each if compute the same value, so one is how far One's start lies right of
	/// the pot and two is how far Two's start lies left of it. Example: with the pot at x 0, One at
	/// 100 and Two at -50, one is 100 and two is 50, a difference of 50, so oneBack starts. A
	/// difference within ±30 changes nothing.
	/// </summary>
	private void Chop_Chop()
	{
		float one = 0f;
		float two = 0f;
		if (start_point_One.x < pot.transform.position.x)
		{
			one = start_point_One.x - pot.transform.position.x;
		}
		else
		{
			one = start_point_One.x - pot.transform.position.x;
		}
		if (start_point_Two.x < pot.transform.position.x)
		{
			two = pot.transform.position.x - start_point_Two.x;
		}
		else
		{
			two = pot.transform.position.x - start_point_Two.x;
		}
		if (one - two > 30f)
		{
			// The back motion starts only when neither side is marked now, eating, loosening or
			// holding a special.
			if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
				oneBack = OneBack.backStart;
		}
		else if (one - two < -30f)
		{
			if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
				twoBack = TwoBack.backStart;
		}
	}
	/// <summary>
	/// Chop_Two_T is also the push progress used by Fight_Ani, so resetting it here restarts that
	/// lerp too. A transform that is neither chopstick is ignored.
	/// </summary>
	private void Chop_back(Transform chopsticks)
	{
		if (chopsticks == ChopsticksOne)
		{
			OneBeatk = true;
			Chop_One_T = 0f;
			isPush_One = true;
		}
		else if (chopsticks == ChopsticksTwo)
		{
			TwoBeatk = true;
			Chop_Two_T = 0f;
			isPush_Two = true;
		}
	}
	private void Chop_Fight()
	{
		todoOther = true;
		fight = true;
		if (fight_Trans == null)
			return;
		fight_Trans.gameObject.SetActive(true);
		fight_Trans.SetAsLastSibling();
		fight_Trans.transform.Find("Progress").GetComponent<Scrollbar>().value = 0.5f;
	}
	private void RayCastOnUISpecial(Transform chopsticks)
	{
		// The ray starts at the world origin and uses the chopstick's position as its direction.
		// It returns the first collider along that line, with no distance limit.
		Ray ray = new Ray(new Vector3(0f, 0f, 0f), chopsticks.position);
		Debug.DrawRay(new Vector3(0f, 0f, 0f), chopsticks.position);

		RaycastHit hit;
		if (Physics.Raycast(ray, out hit))
		{
			if ( hit.collider.gameObject.layer == m_UISpecialMask)
			{
				// Food objects are named by their numeric id, and int.Parse throws a
				// FormatException for any other name.
				int index = int.Parse(hit.collider.gameObject.name);

				chopsticks.transform.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[index].food_Spr_Eat;

				// Only a food with a child is taken off the table. The chopstick copies the
				// child's rotation, the food is hidden, and the food is dropped from
				// currentFood_Num, foodOne, foodTwo and foodSp by matching local position.
				if (hit.collider.gameObject.transform.childCount != 0)
				{
					chopsticks.transform.eulerAngles = hit.collider.gameObject.transform.GetChild(0).eulerAngles;
					hit.collider.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = null;
					hit.collider.gameObject.SetActive(false);
					for (int i = 0; i < currentFood_Num.Count; i++)
					{
						if (m_foodItem[currentFood_Num[i]].localPosition == hit.collider.transform.localPosition)
						{
							currentFood_Num.Remove(currentFood_Num[i]);
						}
					}
					for (int i = 0; i < foodOne.Count; i++)
					{
						if (foodOne[i].localPosition == hit.collider.transform.localPosition)
						{
							foodOne.Remove(foodOne[i]);
						}
					}
					for (int i = 0; i < foodTwo.Count; i++)
					{
						if (foodTwo[i].localPosition == hit.collider.transform.localPosition)
						{
							foodTwo.Remove(foodTwo[i]);
						}
					}
					if (foodSp != null && foodSp.localPosition == hit.collider.transform.localPosition)
					{
						foodSp = null;
					}
				}

				currentFood.Remove(hit.collider.gameObject.transform);


				Destroy(hit.collider.gameObject.transform.GetChild(0).gameObject);

				if (chopsticks == iTems_One)
				{
					now_One = true;
					fight = false;
					// The combo counter caps at 5. Counts 3 to 5 replay the combo popup, since
					// deactivating then activating restarts it, and show combo_Spr at that index.
					// Counts 1 and 2 hide the popup. At the cap the popup is left as it was.
					if (combo_One < 5)
					{
						combo_One += 1;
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
					now_food_One = int.Parse(hit.collider.gameObject.name);
					m_AudioMgr.PlayDynamicFoodEatAudioByName(now_food_One);

				

					// Food of the eater's own kind shows kaixinMy on the eater's side. Food of the
					// rival's kind shows shengqi on the rival's side.
					if (GlobalData.Instance.m_AI_Dic[redId].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)
					{
						EmotionMy(kaixinMy);
					}
					if (GlobalData.Instance.m_AI_Dic[blueId].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)
					{
						Emotion(shengqi);
					}

					// Ids 10023 to 10026 add no feed degree. Other food adds Feed_degree, plus
					// tasteCreate when the AI's taste matches the current title's, plus kindCreate
					// when its kind matches, plus ComboValue. Example: Feed_degree 10, tasteCreate
					// 5 and kindCreate 3, with both matching, add 18 plus ComboValue(combo_One).
					if(index !=10023&&index!=10024&&index!=10025&&index!=10026)
					{
						if (GlobalData.Instance.m_AI_Dic[redId].taste == title_Dic[0].taste)//如果1号对于该食物喜好品味
						{
							if (GlobalData.Instance.m_AI_Dic[redId].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)//种类
							{
								OneDegree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + GlobalData.Instance.m_AI_Dic[redId].tasteCreate + GlobalData.Instance.m_AI_Dic[redId].kindCreate + ComboValue(combo_One);
							}
							else
							{
								OneDegree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + GlobalData.Instance.m_AI_Dic[redId].tasteCreate + ComboValue(combo_One);
							}
						}

						else if (GlobalData.Instance.m_AI_Dic[redId].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)
						{
							OneDegree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + GlobalData.Instance.m_AI_Dic[redId].kindCreate + ComboValue(combo_One);
						}
						else
						{
							OneDegree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + ComboValue(combo_One);
						}
						DegreeBarCtrl(redDegreeBar, OneDegree);
					}
					


					// The pleased face shows once the bar reaches 0.9.
					if (redDegreeBar.value >= 0.9f)
					{
						EmotionMy(deyiMy);
					}
					// The tip roll happens once per level for both sides together and is rearmed
					// by LevelChange. A num of 0 to 49 spawns nothing, 50 to 74 spawns a SpawnWen
					// item and 75 to 99 a SpawnChaoWen item, each placed where the eaten food was.
					if (!isGetTipChance)
					{
						int num = Random.Range(0, 100);
						isGetTipChance = true;
						if(num>=50&&num<75)
						{
							Transform  _wen = m_PoorMgr.SpawnWen("Game");
							_wen.transform.localScale = Vector3.one;
							_wen.transform.localPosition = hit.collider.transform.localPosition;
							_wen.gameObject.SetActive(true);
						}else if(num>=75&&num<100)
						{
							Transform  _wen = m_PoorMgr.SpawnChaoWen("Game");
							_wen.transform.localScale = Vector3.one;
							_wen.transform.localPosition = hit.collider.transform.localPosition;
							_wen.gameObject.SetActive(true);
						}
					}

					// The particle takes the food's x and y with z set to -30.
					particle_NowOne.transform.localPosition = new Vector3(hit.collider.transform.localPosition.x, hit.collider.transform.localPosition.y, -30f);
					particle_NowOne.gameObject.SetActive(true);
					particle_NowOne.transform.GetComponent<ParticleSystem>().Stop();
					particle_NowOne.transform.GetComponent<ParticleSystem>().Play();

				}

				// Same steps as the iTems_One branch, but for blue: its own degree and particles,
				// with kaixin and shengqiMy as the faces.
				if (chopsticks == iTems_Two)
				{
					now_Two = true;

					fight = false;
					if (combo_Two < 5)
					{
						combo_Two += 1;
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
					now_food_Two = int.Parse(hit.collider.gameObject.name);


					if (GlobalData.Instance.m_AI_Dic[blueId].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)
					{
						Emotion(kaixin);
					}
					if (GlobalData.Instance.m_AI_Dic[redId].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)
					{
						EmotionMy(shengqiMy);
					}

					m_AudioMgr.PlayDynamicFoodEatAudioByName(now_food_Two);




					if (index != 10023 && index != 10024 && index != 10025 && index != 10026)
					{
						if (GlobalData.Instance.m_AI_Dic[blueId].taste == title_Dic[0].taste)//如果2号对于该食物喜好品味
						{
							if (GlobalData.Instance.m_AI_Dic[blueId].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)//种类
							{
								TwoDegree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + GlobalData.Instance.m_AI_Dic[blueId].tasteCreate + GlobalData.Instance.m_AI_Dic[blueId].kindCreate + ComboValue(combo_Two);
							}
							else
							{
								TwoDegree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + GlobalData.Instance.m_AI_Dic[blueId].tasteCreate + ComboValue(combo_Two);
							}
						}

						else if (GlobalData.Instance.m_AI_Dic[blueId].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)
						{
							TwoDegree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + GlobalData.Instance.m_AI_Dic[blueId].kindCreate + ComboValue(combo_Two);
						}
						else
						{
							TwoDegree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + ComboValue(combo_Two);
						}
						DegreeBarCtrl(blueDegreeBar, TwoDegree);
					}
					if (blueDegreeBar.value >= 0.9f)
					{
						Emotion(deyi);
					}

					if (!isGetTipChance)
					{
						int num = Random.Range(0, 100);
						isGetTipChance = true;
						if (num >= 50 && num < 75)
						{
							Transform _wen = m_PoorMgr.SpawnWen("Game");
							_wen.transform.localScale = Vector3.one;
							_wen.transform.localPosition = hit.collider.transform.localPosition;
							_wen.gameObject.SetActive(true);
						}
						else if (num >= 75 && num < 100)
						{
							Transform _wen = m_PoorMgr.SpawnChaoWen("Game");
							_wen.transform.localScale = Vector3.one;
							_wen.transform.localPosition = hit.collider.transform.localPosition;
							_wen.gameObject.SetActive(true);
						}
					}
					particle_NowTwo.transform.localPosition = new Vector3(hit.collider.transform.localPosition.x, hit.collider.transform.localPosition.y, -30f);
					particle_NowTwo.gameObject.SetActive(true);
					particle_NowTwo.transform.GetComponent<ParticleSystem>().Stop();
					particle_NowTwo.transform.GetComponent<ParticleSystem>().Play();
				}
				// The eaten-food sprite is shown at its native pixel size.
				chopsticks.transform.GetComponent<Image>().SetNativeSize();
				chopsticks.transform.GetComponent<Image>().enabled = true;

				// Called after each eat, so the level ends on the eat that empties the table.
				LevelChange();
			}
		}
	}
	/// <summary>
	/// Does nothing until both currentFood and curCookFood are empty. Then it stops the battle
	/// music and resets the per-level state: cook managers to cookOver, combos to 0 and the tip
	/// roll rearmed. It also increments currentLevel and destroys the food prefabs.
	/// </summary>
	private void LevelChange()
	{
		if (currentFood.Count == 0 && curCookFood.Count == 0)
		{
			m_AudioMgr.StopBattleCurrentMusic();
			isLevelChange = false;
			isSpecial = false;
			lvRival.gameObject.SetActive(false);
			heiRival.gameObject.SetActive(false);
			lvMy.gameObject.SetActive(false);
			heiMy.gameObject.SetActive(false);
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
			// With more than two menu entries left and neither bar full, the next serving starts.
			// With two or fewer, winOne is set. With more than two left and a full bar, neither is
			// set here.
			if (menuFood.Count > 2)
			{
				if (redDegreeBar.value < 1f && blueDegreeBar.value < 1f)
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
	/// startMenu_Txt is appended to, not cleared, so each call adds the menu again after any text
	/// already there. The pause button is greyed and its Button disabled, so it takes no clicks
	/// while the start window and countdown show.
	/// </summary>
	private void TwoStartWindow()
	{
		todoOther = true;
		removeSame();
		startTheme_Txt.text = title_Dic[0].name;
		for (int i = 0; i < startMenu.Count; i++)
		{
			startMenu_Txt.text = startMenu_Txt.text + startMenu[i] + " ";
		}

		pause.GetComponent<Image>().color = new Color32(150, 150, 150, 255);

		pause.GetComponent<Button>().enabled = false;
		m_UI.gameObject.SetActive(true);
		m_TwoPlayerStartWindow.gameObject.SetActive(true);
		countdown.gameObject.SetActive(true);
	}

	/// <summary>
	/// Keeps the first copy of each entry. j runs backward, so RemoveAt(j) shifts only entries
	/// already checked. Example: A,B,A,C,B becomes A,B,C,B after i=0 and A,B,C after i=1.
	/// </summary>
	private void removeSame()
	{
		for (int i = 0; i < startMenu.Count; i++)
		{
			for (int j = startMenu.Count - 1; j > i; j--)
			{
				if (startMenu[i] == startMenu[j])
				{
					startMenu.RemoveAt(j);
				}
			}
		}
	}

	/// <summary>
	/// The bar shows the side's accumulated degree as a share of its AI's Feed_degree, and Slider
	/// clamps the value to its range. The percent text truncates, so 0.456 shows 45%. Any slider
	/// other than redDegreeBar is treated as blue.
	/// </summary>
	private void DegreeBarCtrl(Slider curSlider, float value)
	{
		if (curSlider == redDegreeBar)
		{
			curSlider.value = value / GlobalData.Instance.m_AI_Dic[redId].Feed_degree;
			myPercent_Txt.text = string.Format("{0}%", (int)(curSlider.value * 100));
		}
		else
		{
			curSlider.value = value / GlobalData.Instance.m_AI_Dic[blueId].Feed_degree;
			rivalPercent_Txt.text = string.Format("{0}%", (int)(curSlider.value * 100));
		}
		curSlider.transform.parent.GetComponent<Animator>().SetTrigger("Add");
	}

	/// <summary>
	/// Splits the count into units, tens and hundreds to index number_Spr. Example 237: units 7,
	/// tens 230/10%10 = 3, hundreds (237-7-30)/100%10 = 2. Units sit rightmost: one digit is
	/// centred, two sit at ±15 and three at ±30 with the tens centred. The method only activates
	/// digits and never hides them. For 1000 or more no digit is activated, and the sprites show
	/// the last three digits.
	/// </summary>
	private void ShowRedVictoryNumber(int redVictoryNum)
	{
		if (redVictoryNum >= 0 && redVictoryNum < 10)
		{
			redVictoryNumber0.gameObject.SetActive(true);
			((RectTransform)redVictoryNumber0).localPosition = victoryDefaultPos;
		}
		else if (redVictoryNum >= 10 && redVictoryNum < 100)
		{
			redVictoryNumber0.gameObject.SetActive(true);
			redVictoryNumber1.gameObject.SetActive(true);
			((RectTransform)redVictoryNumber0).localPosition = victoryDefaultPos + new Vector3(15, 0, 0);
			((RectTransform)redVictoryNumber1).localPosition = victoryDefaultPos - new Vector3(15, 0, 0);
		}
		else if (redVictoryNum >= 100 && redVictoryNum < 1000)
		{
			redVictoryNumber0.gameObject.SetActive(true);
			redVictoryNumber1.gameObject.SetActive(true);
			redVictoryNumber2.gameObject.SetActive(true);
			((RectTransform)redVictoryNumber0).localPosition = victoryDefaultPos + new Vector3(30, 0, 0);
			((RectTransform)redVictoryNumber1).localPosition = victoryDefaultPos;
			((RectTransform)redVictoryNumber2).localPosition = victoryDefaultPos - new Vector3(30, 0, 0);

		}
		redVictory_Score1 = redVictoryNum % 10;
		redVictory_Score10 = (redVictoryNum - redVictory_Score1) / 10 % 10;
		redVictory_Score100 = (redVictoryNum - redVictory_Score1 - (redVictory_Score10 * 10)) / 100 % 10;
		redVictoryNumber0.GetComponent<Image>().sprite = number_Spr[redVictory_Score1];
		redVictoryNumber1.GetComponent<Image>().sprite = number_Spr[redVictory_Score10];
		redVictoryNumber2.GetComponent<Image>().sprite = number_Spr[redVictory_Score100];
	}

	/// <summary>
	/// Same layout and digit split as ShowRedVictoryNumber, applied to the blue digits.
	/// </summary>
	private void ShowBlueVictoryNumber(int blueVictoryNum)
	{
		if (blueVictoryNum >= 0 && blueVictoryNum < 10)
		{
			blueVictoryNumber0.gameObject.SetActive(true);
			((RectTransform)blueVictoryNumber0).localPosition = victoryDefaultPos;
		}
		else if (blueVictoryNum >= 10 && blueVictoryNum < 100)
		{
			blueVictoryNumber0.gameObject.SetActive(true);
			blueVictoryNumber1.gameObject.SetActive(true);
			((RectTransform)blueVictoryNumber0).localPosition = victoryDefaultPos + new Vector3(15, 0, 0);
			((RectTransform)blueVictoryNumber1).localPosition = victoryDefaultPos - new Vector3(15, 0, 0);
		}
		else if (blueVictoryNum >= 100 && blueVictoryNum < 1000)
		{
			blueVictoryNumber0.gameObject.SetActive(true);
			blueVictoryNumber1.gameObject.SetActive(true);
			blueVictoryNumber2.gameObject.SetActive(true);
			((RectTransform)blueVictoryNumber0).localPosition = victoryDefaultPos + new Vector3(30, 0, 0);
			((RectTransform)blueVictoryNumber1).localPosition = victoryDefaultPos;
			((RectTransform)blueVictoryNumber2).localPosition = victoryDefaultPos - new Vector3(30, 0, 0);

		}
		blueVictory_Score1 = blueVictoryNum % 10;
		blueVictory_Score10 = (blueVictoryNum - blueVictory_Score1) / 10 % 10;
		blueVictory_Score100 = (blueVictoryNum - blueVictory_Score1 - (blueVictory_Score10 * 10)) / 100 % 10;
		blueVictoryNumber0.GetComponent<Image>().sprite = number_Spr[blueVictory_Score1];
		blueVictoryNumber1.GetComponent<Image>().sprite = number_Spr[blueVictory_Score10];
		blueVictoryNumber2.GetComponent<Image>().sprite = number_Spr[blueVictory_Score100];
	}

	/// <summary>
	/// Maps 1 to 4 to their Chinese numeral characters; any other number returns null.
	/// </summary>
	private string ChangeChineseNum(int num)
	{
		string chineseNum = null;
		switch (num)
		{
			case 1:
				chineseNum="一";
				break;
			case 2:
				chineseNum = "二";
				break;
			case 3:
				chineseNum ="三";
				break;
			case 4:
				chineseNum="四";
				break;
		}
		return chineseNum;
	}
}
