/*
 * Runs the single-player match's HUD digits, touch buttons, special-food skills, level choice and
 * resets. Pressing the A, D and W buttons only sets flags, and holding W or A/D blocks the other.
 * A skill cuts off player input in one of two ways: it removes the button handlers and greys the
 * buttons, or it swaps which button counts as A or D. ResetChopSingle, ResetChopEmpty and
 * ChopEmpty then give input back or take it away again. LevelCtrl fills level_Dic and
 * currentLevel_ID, so it has to run before GetSpFoodAppear, which reads
 * level_Dic[currentLevel_ID].
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public partial class SingleMgr : MonoBehaviour
{
	/// <summary>
	/// Turns on one to three digit images, centred on victoryDefaultPos 15 or 30 units apart, with
	/// the ones digit on the right (+x). Values outside 0–999 turn on no image. This method never
	/// hides images; hiding them is ResetImage's job.
	/// </summary>
	private void ShowVictoryNumber(int victoryNum)
	{
		if (victoryNum >= 0 && victoryNum < 10) {
			victoryNumber0.gameObject.SetActive (true);

			victoryNumber0.localPosition = victoryDefaultPos;
		}
		else if (victoryNum >= 10 && victoryNum < 100) {
			victoryNumber0.gameObject.SetActive (true);
			victoryNumber1.gameObject.SetActive (true);

			victoryNumber0.localPosition = victoryDefaultPos + new Vector3 (15f, 0, 0);
			victoryNumber1.localPosition = victoryDefaultPos - new Vector3 (15f, 0, 0);
		}
		else if (victoryNum >= 100 && victoryNum < 1000) {
			victoryNumber0.gameObject.SetActive (true);
			victoryNumber1.gameObject.SetActive (true);
			victoryNumber2.gameObject.SetActive (true);

			victoryNumber0.localPosition = victoryDefaultPos + new Vector3 (30f, 0, 0);
			victoryNumber1.localPosition = victoryDefaultPos;
			victoryNumber2.localPosition = victoryDefaultPos - new Vector3 (30f, 0, 0);
		}

		// Splits the number into digits; e.g. 305 gives ones 5, tens (305-5)/10%10 = 0, hundreds
		// (305-5-0)/100%10 = 3.
		victory_Score1 = victoryNum % 10;
		victory_Score10 = (victoryNum - victory_Score1) / 10 % 10;
		victory_Score100 = (victoryNum - victory_Score1 - victory_Score10 * 10) / 100 % 10;

		// Sprites are set on all three images even when they are hidden, so number_Spr must hold a
		// sprite for each digit 0–9.
		victoryNumber0.GetComponent<Image> ().sprite = number_Spr [victory_Score1];
		victoryNumber1.GetComponent<Image> ().sprite = number_Spr [victory_Score10];
		victoryNumber2.GetComponent<Image> ().sprite = number_Spr [victory_Score100];
	}

	/// <summary>
	/// Hides all five gold digits and all three victory digits, so a later ShowVictoryNumber only
	/// shows the digits it turns on.
	/// </summary>
	private void ResetImage()
	{
		goldNumber0.gameObject.SetActive (false);
		goldNumber1.gameObject.SetActive (false);
		goldNumber2.gameObject.SetActive (false);
		goldNumber3.gameObject.SetActive (false);
		goldNumber4.gameObject.SetActive (false);
		victoryNumber0.gameObject.SetActive (false);
		victoryNumber1.gameObject.SetActive (false);
		victoryNumber2.gameObject.SetActive (false);
	}

	/// <summary>
	/// Returns the Chinese numerals for one to four; any other value returns null.
	/// </summary>
	private string ChangeChineseNum(int num)
	{
		string chineseNum = null;
		switch (num) {
		case 1:
			chineseNum = "一";
			break;
		case 2:
			chineseNum = "二";
			break;
		case 3:
			chineseNum = "三";
			break;
		case 4:
			chineseNum = "四";
			break;
		default:
			break;
		}

		return chineseNum;
	}

	/// <summary>
	/// A and D are ignored while pressW is set, and W is ignored while pressA or pressD is set, so
	/// turning and pushing never start together.
	/// </summary>
	private void OnButtonDown(GameObject go)
	{
		if (go == btnA.gameObject && !pressW) {
			isAPressed = true;
		}

		if (go == btnD.gameObject && !pressW) { 
			isDPressed = true;
		}

		if (go == btnW.gameObject && !pressA && !pressD) {
			isWPressed = true;
			fuzhuxian.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// A and D releases always clear the held flag and set an Up flag to mark the release. A W
	/// release is ignored while A or D is held.
	/// </summary>
	private void OnButtonUp(GameObject go)
	{
		if (go == btnA.gameObject) {
			isAPressed = false;
			isAPressedUp = true;
		}

		if (go == btnD.gameObject) {
			isDPressed = false;
			isDPressedUp = true;
		}

		if (go == btnW.gameObject && !pressA && !pressD) {
			if (!todoOther) {
				isChopOneMoving = true;
				m_AudioMgr.StopLoosenOneCurrentMusic ();
				isWPressed = false;
				pressW = false;
				// isPressWRelease lets this block run once per press. isResetOne picks a push from
				// a reset chopstick (Chop_One_T back to 0) over a plain loosen.
				if (isPressWRelease) {
					isPressWRelease = false;
					if (isResetOne) {
						isLoosenOneChop = false;
						Chop_One_T = 0;
						if (Chop_One_T == 0) {
							isPush_One = true;
						}
						isResetOne = false;
					} else {
						isLoosenOneChop = true;
					}
					// Restarts the loosen timer on either path.
					ChopOne_Loosen_Time = 0;
				}				
			} else {
				isWPressed = false;
				pressW = false;
				isLoosenOneChop = false;
			}
		}
	}

	/// <summary>
	/// Puts match state back to its start values when leaving to the main menu: it clears the flags
	/// and dictionaries, returns both chopsticks to their origins and angles, and hides the result
	/// panels.
	/// </summary>
	public void ResetWhenBackToMain()
	{
		OneBeatk = false;
		TwoBeatk = false;

		EatChopOne = false;
		EatChopTwo = false;

		EatSpOne = false;
		EatSpTwo = false;

		fight = false;

		isGetHit = false;

		isHit = false;

		pressA = false;
		pressD = false;
		pressW = false;		

		isPressWRelease = false;

		isAPressed = false;
		isAPressedUp = false;
		isDPressed = false;
		isDPressedUp = false;
		isWPressed = false;

		// The countdown flags are set to true, not false, ready for the next start.
		isCountDown_Three = true;
		isCountDown_Two = true;
		isCountDown_One = true;
		isCountDown_Zero = true;

		isGetTipChance = false;

		eatCount_Dic.Clear ();
		eatCountSort_Dic.Clear ();

		ChopsticksOne.transform.position = One_origin;
		ChopsticksTwo.transform.position = Two_origin;
		ChopsticksOne.transform.eulerAngles = new Vector3 (0, 0, 0);
		// Chopsticks Two sits turned 180 degrees, facing chopsticks One.
		ChopsticksTwo.transform.eulerAngles = new Vector3 (0, 0, 180);

		LevelResultTransOne.gameObject.SetActive (false);
		LevelResultTransTwo.gameObject.SetActive (false);

		// Stops every playing constant audio source except the Click one, which keeps playing.
		for (int i = 0; i < m_AudioMgr.m_ConstSourceMap.Count; i++) {
			if (m_AudioMgr.m_ConstSourceMap.ElementAt (i).Key != MusicType.Click) {
				if (m_AudioMgr.m_ConstSourceMap.ElementAt (i).Value.isPlaying) {
					m_AudioMgr.m_ConstSourceMap.ElementAt (i).Value.Stop ();
				}
			}
		}

		EatSpOne = false;
		throwOneTimer = 0;
		isOneThrow = false;
		isThrowFood_One = false;
		isCreateThrowOne = false;
		isGetSpMiss_One = false;
		throwFoodOne = null;
		isActiveThrow_One = false;
		isResetThrow_One = false;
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

	}

	/// <summary>
	/// Forwards to the pool manager; SingleDespawn does the same for a single item.
	/// </summary>
	public void SingleDespawnAll()
	{
		m_PoorMgr.DespawnAll ();
	}

	public void SingleDespawn(Transform item)
	{
		m_PoorMgr.Despawn (item);
	}

	/// <summary>
	/// Takes an emotion from the pool, puts it at local (-475, 413) with unit scale, sets its
	/// sprite and shows it. EmotionSP does the same with the SP pool, and EmotionMy uses the
	/// mirrored spot (328, -413).
	/// </summary>
	private void Emotion(Sprite emotion)
	{
		Transform tempEmotion = m_PoorMgr.SpawnEmotion ("Single");

		tempEmotion.localPosition = new Vector3 (-475f, 413f, 0);
		tempEmotion.localScale = Vector3.one;

		tempEmotion.GetComponent<Image> ().sprite = emotion;
		tempEmotion.gameObject.SetActive (true);
	}

	private void EmotionSP(Sprite emotion)
	{
		Transform tempEmotion = m_PoorMgr.SpawnEmotionSP ("Single");

		tempEmotion.localPosition = new Vector3 (-475f, 413f, 0);
		tempEmotion.localScale = Vector3.one;

		tempEmotion.GetComponent<Image> ().sprite = emotion;
		tempEmotion.gameObject.SetActive (true);
	}

	private void EmotionMy(Sprite emotion)
	{
		Transform tempEmotion = m_PoorMgr.SpawnEmotionMy ("Single");

		tempEmotion.localPosition = new Vector3 (328f, -413f, 0);
		tempEmotion.localScale = Vector3.one;

		tempEmotion.GetComponent<Image> ().sprite = emotion;
		tempEmotion.gameObject.SetActive (true);
	}

	/// <summary>
	/// Picks the difficulty, then builds the level list and the food-skill thresholds.
	/// </summary>
	private void LevelCtrl()
	{
		// A levelInfo of 0 means no difficulty has been set yet; it starts at 1 and is saved.
		if (GlobalData.Instance.levelInfo == 0) {
			GlobalData.Instance.levelInfo = 1;

			GlobalData.Instance.SaveLevelInfo ();
			print ("当前难度:" + GlobalData.Instance.levelInfo);
		} else if (GlobalData.Instance.singleCount > 5) {
			if (isLevelCtrl) {
				isLevelCtrl = false;
				// Three results of 1 in a row raise the level, up to 5. Results of 0 at indices 1
				// and 2 lower it, down to 1. Index 0 is not checked for lowering. Both branches
				// save even when the level is already at its limit.
				if (GlobalData.Instance.single_Result [0] == 1 && GlobalData.Instance.single_Result [1] == 1 && GlobalData.Instance.single_Result [2] == 1) {
					if (GlobalData.Instance.levelInfo >= 1 && GlobalData.Instance.levelInfo < 5) {
						GlobalData.Instance.levelInfo++;
					}
					GlobalData.Instance.SaveLevelInfo ();
				}
				else if (GlobalData.Instance.single_Result [1] == 0 && GlobalData.Instance.single_Result [2] == 0) {
					if (GlobalData.Instance.levelInfo > 1 && GlobalData.Instance.levelInfo <= 5) {
						GlobalData.Instance.levelInfo--;
					}
					GlobalData.Instance.SaveLevelInfo ();
				}
			}
			print ("当前难度:" + GlobalData.Instance.levelInfo);
		}
		level_Dic.Clear ();
		// Expects m_Level_Dic keys to run without gaps from 600 to 600+Count-1. It keeps only the
		// levels at the current difficulty whose title is unlocked.
		for (int i = 600; i < GlobalData.Instance.m_Level_Dic.Count + 600; i++) {

			if (GlobalData.Instance.m_Level_Dic [i].difficulty == GlobalData.Instance.levelInfo && GlobalData.Instance.m_Title_Dic [GlobalData.Instance.m_Level_Dic [i].title_ID].unlock) {

				level_Dic.Add (GlobalData.Instance.m_Level_Dic [i]);
			}
		}

		// The integer Random.Range leaves out its upper bound, so this gives 0 to Count-1. With an
		// empty list it gives 0.
		currentLevel_ID = Random.Range (0, level_Dic.Count);

		// Builds running percentage thresholds for foods 10023–10025, and 10026 takes what is left
		// up to 100. With equal weights and floating-point division each share is 25, giving 25,
		// 50 and 75. Casting each share to int drops its fraction before the sums are made.
		value_10023 = (int)((GlobalData.Instance.m_Food_Dic [10023].food_probability) / (GlobalData.Instance.m_Food_Dic [10023].food_probability + GlobalData.Instance.m_Food_Dic [10024].food_probability + GlobalData.Instance.m_Food_Dic [10025].food_probability + GlobalData.Instance.m_Food_Dic [10026].food_probability) * 100);
		value_10024 = (int)((GlobalData.Instance.m_Food_Dic [10024].food_probability) / (GlobalData.Instance.m_Food_Dic [10023].food_probability + GlobalData.Instance.m_Food_Dic [10024].food_probability + GlobalData.Instance.m_Food_Dic [10025].food_probability + GlobalData.Instance.m_Food_Dic [10026].food_probability) * 100) + value_10023;
		value_10025 = (int)((GlobalData.Instance.m_Food_Dic [10025].food_probability) / (GlobalData.Instance.m_Food_Dic [10023].food_probability + GlobalData.Instance.m_Food_Dic [10024].food_probability + GlobalData.Instance.m_Food_Dic [10025].food_probability + GlobalData.Instance.m_Food_Dic [10026].food_probability) * 100) + value_10024;

	}

	/// <summary>
	/// When play resumes, a chopstick caught partway through a grab (T &gt; 0) is set to loosen.
	/// The rival's chopstick is left alone while now_Two or EatChopTwo is set.
	/// </summary>
	public void ResetWhenPauseContinue()
	{
		if (Chop_One_T > 0) {
			isLoosenOneChop = true;
			ChopOne_Loosen_Time = 0f;
			isPush_One = true;
			jiaquOne = true;
			isWPressed = false;
			pressS = false;
			pressW = false;
		}

		if (Chop_Two_T > 0 && !now_Two && !EatChopTwo) {
			isLoosenTwoChop = true;
			ChopTwo_Loosen_Time = 0f;
			AI_Push = false;
			jiaquTwo = false;
		}

	}

	/// <summary>
	/// Fills the player's degree bar to 100, adds 5000 gold and saves.
	/// </summary>
	public void WinTest()
	{
		player_Degree = 100f;
		DegreeBarCtrl (myDegreeBar, player_Degree);
		GlobalData.Instance.PlayerGold += 5000;
		GlobalData.Instance.SaveplayerInfo();
	}

	/// <summary>
	/// Adds servingCount false entries, then marks spFoodCount distinct random indices as true. The
	/// list is never cleared here, so earlier entries can also be picked. spFoodCount must not be
	/// larger than the list length, or the loop never ends.
	/// </summary>
	private void GetSpFoodAppear(int servingCount)
	{
		for (int i = 0; i < servingCount; i++) {
			isSpFoodAppear.Add (false);
		}

		List<int> index = new List<int> ();
		while (index.Count < level_Dic[currentLevel_ID].spFoodCount) {
			int check = Random.Range (0, isSpFoodAppear.Count);
			if (!index.Contains (check)) {
				index.Add (check);
			} else {
				continue;
			}
		}

		for (int j = 0; j < index.Count; j++) {
			isSpFoodAppear [index [j]] = true;
		}

		index.Clear();
	}

	/// <summary>
	/// Shows a random name made of a prefix and a suffix, which are drawn separately, and a random
	/// avatar from m_AI_Dic. Its keys are expected to run from 5000 to 5000+Count-1.
	/// </summary>
	private void SelectRival()
	{
		blueName.text = string.Format("{0}{1}", GetRandomName(true), GetRandomName(false));
		blueAvatar.sprite = GlobalData.Instance.m_AI_Dic [Random.Range (5000, GlobalData.Instance.m_AI_Dic.Count + 5000)].fightSpr.icon;
		blueAvatar.preserveAspect = true;
	}

	/// <summary>
	/// Calls SelectRival by name every 0.05 s, starting at once, so the rival display cycles.
	/// Renaming SelectRival breaks this without any compile error.
	/// </summary>
	public void StartRivalInvoke()
	{
		servingMgr = ServingMgr.match;
		InvokeRepeating ("SelectRival", 0, 0.05f);
	}

	private string GetRandomName(bool isPrefix)
	{
		string tempName = null;
		int index = Random.Range (0, GlobalData.Instance.m_RandomName_Dic.Count);
		if (isPrefix) {
			tempName = GlobalData.Instance.m_RandomName_Dic[index].prefix;
		} else {
			tempName = GlobalData.Instance.m_RandomName_Dic[index].suffix;
		}
		return tempName;
	}

	/// <summary>
	/// Applies a special food's effect. isThrowFood_One means the player's throw landed on the
	/// rival; isThrowFood_Two means the rival's throw landed on the player. The side that was hit
	/// has its chopstick reset to its start point unless it is in the middle of eating.
	/// </summary>
	private void Skill(int ID)
	{
		switch (ID) {
		case 10023:
			if (isThrowFood_One) {
				vomitTime = 3f;
				isRivalEatsp = true;
				isThrowFood_One = false;
				Destroy (throwFoodOne.gameObject);
				heiRival.gameObject.SetActive (true);
				if (!now_Two && !EatSpTwo) {
					Chop_Two_T = 0;
					isLoosenTwoChop = true;
					jiaquTwo = false;
					ChopsticksTwo.transform.position = start_point_Two;
					ChopsticksTwo.transform.eulerAngles = new Vector3 (0, 0, twoEular);
					cur_food = null;
				}
				spMgr = SpMgr.vomitRival;
			} else if (isThrowFood_Two) {
				// Clears the empty state and its timer first. The handlers that ResetChopEmpty
				// attaches are removed again just below, so the skill's lockout is what stays in
				// force.
				if (isEmpty) {
					ResetChopEmpty ();
				}
				// For three seconds the player's buttons lose their handlers and are greyed to
				// half brightness. ResetChopSingle gives them back.
				vomitTime = 3f;
				isMyEatsp = true;
				isThrowFood_Two = false;
				Destroy (throwFoodTwo.gameObject);
				heiMy.gameObject.SetActive (true);
				if (!now_One && !EatSpOne) {
					Chop_One_T = 0;
					pressA = false;
					pressD = false;
					isWPressed = false;
					isAPressed = false;
					isDPressed = false;
					isResetOne = true;
					isLoosenOneChop = true;
					jiaquOne = false;
					ChopsticksOne.transform.position = start_point_One;
					ChopsticksOne.transform.eulerAngles = new Vector3 (0, 0, oneEular);
				}
				spMgr = SpMgr.vomitMy;
				EventTriggerListener.Get (btnA.gameObject).onDown -= OnButtonDown;
				EventTriggerListener.Get (btnA.gameObject).onUp -= OnButtonUp;
				EventTriggerListener.Get (btnD.gameObject).onDown -= OnButtonDown;
				EventTriggerListener.Get (btnD.gameObject).onUp -= OnButtonUp;
				EventTriggerListener.Get (btnW.gameObject).onDown -= OnButtonDown;
				EventTriggerListener.Get (btnW.gameObject).onUp -= OnButtonUp;
				btnA.GetComponent<Image> ().color = new Color(0.5f, 0.5f, 0.5f, 1f);
				btnD.GetComponent<Image> ().color = new Color(0.5f, 0.5f, 0.5f, 1f);
				btnW.GetComponent<Image> ().color = new Color(0.5f, 0.5f, 0.5f, 1f);
			}
			break;
		case 10024:
			if (isThrowFood_One) {
				isRivalEatsp = true;
				isThrowFood_One = false;
				havocTime = 3f;
				Destroy (throwFoodOne.gameObject);
				lvRival.gameObject.SetActive (true);
				if (!now_Two && !EatSpTwo) {
					Chop_Two_T = 0;
					isLoosenTwoChop = true;
					jiaquTwo = false;
					ChopsticksTwo.transform.position = start_point_Two;
					ChopsticksTwo.transform.eulerAngles = new Vector3 (0, 0, twoEular);
					cur_food = null;
				}
				// Both branches of 10024 set SpMgr.havoc; there is no separate state for each
				// side.
				spMgr = SpMgr.havoc;
			} else if (isThrowFood_Two) {
				if (isEmpty) {
					ResetChopEmpty ();
				}
				isMyEatsp = true;
				isThrowFood_Two = false;
				havocTime = 3f;
				Destroy (throwFoodTwo.gameObject);
				lvMy.gameObject.SetActive (true);
				if (!now_One && !EatSpOne) {
					Chop_One_T = 0;
					pressA = false;
					pressD = false;
					pressW = false;
					isAPressed = false;
					isDPressed = false;
					isWPressed = false;
					isResetOne = true;
					isLoosenOneChop = true;
					jiaquOne = false;
					ChopsticksOne.transform.position = start_point_One;
					ChopsticksOne.transform.eulerAngles = new Vector3 (0, 0, oneEular);
				}
				spMgr = SpMgr.havoc;
				EventTriggerListener.Get (btnA.gameObject).onDown -= OnButtonDown;
				EventTriggerListener.Get (btnA.gameObject).onUp -= OnButtonUp;
				EventTriggerListener.Get (btnD.gameObject).onDown -= OnButtonDown;
				EventTriggerListener.Get (btnD.gameObject).onUp -= OnButtonUp;
				EventTriggerListener.Get (btnW.gameObject).onDown -= OnButtonDown;
				EventTriggerListener.Get (btnW.gameObject).onUp -= OnButtonUp;
				btnA.GetComponent<Image> ().color = new Color(0.5f, 0.5f, 0.5f, 1f);
				btnD.GetComponent<Image> ().color = new Color(0.5f, 0.5f, 0.5f, 1f);
				btnW.GetComponent<Image> ().color = new Color(0.5f, 0.5f, 0.5f, 1f);
			}
			break;
		// Adds 100 to the match gold whatever the throw flags say. addGold takes the whole running
		// total, not just the 100, and the gold tween starts.
		case 10025:
			level_gold_win += 100;
			addGold = level_gold_win;
			GlobalData.Instance.SaveplayerInfo();
			goldAddtweenCtrl = GoldAddTweenCtrl.startTween;
			break;
		case 10026:
			if (isThrowFood_One) {
				// The player's throw sets only the timer and resets the rival's chopstick; spMgr
				// and isChange are not changed.
				changeTime = 10;
				isThrowFood_One = false;
				Destroy (throwFoodOne.gameObject);
				if (!now_Two && !EatSpTwo) {
					Chop_Two_T = 0;
					isLoosenTwoChop = true;
					jiaquTwo = false;
					ChopsticksTwo.transform.position = start_point_Two;
					ChopsticksTwo.transform.eulerAngles = new Vector3 (0, 0, twoEular);
					cur_food = null;
				}
			} else if (isThrowFood_Two) {
				if (isEmpty) {
					ResetChopEmpty ();
				}
				changeTime = 10;
				isMyEatsp = true;
				isChange = true;
				isThrowFood_Two = false;
				Destroy (throwFoodTwo.gameObject);
				if (!now_One && !EatSpOne) {
					Chop_One_T = 0;
					pressA = false;
					pressD = false;
					isWPressed = false;
					isAPressed = false;
					isDPressed = false;
					isResetOne = true;
					isLoosenOneChop = true;
					jiaquOne = false;
					ChopsticksOne.transform.position = start_point_One;
					ChopsticksOne.transform.eulerAngles = new Vector3 (0, 0, oneEular);
				}
				spMgr = SpMgr.changeMy;
				// Swaps the btnA and btnD references, so the A and D buttons control the opposite
				// directions. The handlers stay attached. ResetChopSingle swaps the references
				// back when isChange is set.
				btnA = wasd.Find ("ButtonD").GetComponent<Button> ();
				btnD = wasd.Find ("ButtonA").GetComponent<Button> ();

			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Ends whichever side's special-food effect is active and checks the rival side first. Both
	/// paths set missTip and clear the overlays.
	/// </summary>
	public void ResetChopSingle()
	{
		if (isRivalEatsp) {
			missTip = true;
			isRivalEatsp = false;
			isGetSpMiss_One = false;
			lvRival.gameObject.SetActive (false);
			heiRival.gameObject.SetActive (false);
			ChopTwo_Loosen_Time = 0f;
			AI_Push = false;
			jiaquTwo = true;
			isLoosenTwoChop = false;
			isCreateThrowOne = false;

			// The rival gets its grab back (jiaquTwo) and stops loosening before Priority runs.
			Priority();
		} else if (isMyEatsp) {
			missTip = true;
			isMyEatsp = false;
			Chop_One_T = 0;
			isGetSpMiss_Two = false;
			pressW = false;
			ChopOne_Loosen_Time = 0;
			lvMy.gameObject.SetActive (false);
			heiMy.gameObject.SetActive (false);
			jiaquOne = true;
			isLoosenOneChop = false;
			isCreateThrowTwo = false;

			// Assigning with = replaces any earlier handler list, so each event ends up with
			// exactly one handler.
			if (!isChange) {
				EventTriggerListener.Get (btnA.gameObject).onDown = OnButtonDown;
				EventTriggerListener.Get (btnA.gameObject).onUp = OnButtonUp;
				EventTriggerListener.Get (btnD.gameObject).onDown = OnButtonDown;
				EventTriggerListener.Get (btnD.gameObject).onUp = OnButtonUp;
				EventTriggerListener.Get (btnW.gameObject).onDown = OnButtonDown;
				EventTriggerListener.Get (btnW.gameObject).onUp = OnButtonUp;
				btnA.GetComponent<Image> ().color = new Color(1f, 1f, 1f, 1f);
				btnD.GetComponent<Image> ().color = new Color(1f, 1f, 1f, 1f);
				btnW.GetComponent<Image> ().color = new Color(1f, 1f, 1f, 1f);
			}else {
				isChange = false;

				pressA = false;
				pressD = false;
				isAPressed = false;
				isDPressed = false;

				// Undoes the swap made by skill 10026 and clears the A/D state left from the
				// swapped buttons.
				btnD = wasd.Find ("ButtonD").GetComponent<Button> ();
				btnA = wasd.Find ("ButtonA").GetComponent<Button> ();
			}
		}
	}

	/// <summary>
	/// Combos of 1 or 2 give no bonus, 3 to 5 give the configured bonuses, and any other count
	/// gives 0.
	/// </summary>
	private int ComboValue(int combo)
	{
		int result = 0;
		switch (combo) {
		case 1:
			result = 0;
			break;
		case 2:
			result = 0;
			break;
		case 3:
			result = GlobalData.Instance.m_SettingInfo.combo1_Bonus;
			break;
		case 4:
			result = GlobalData.Instance.m_SettingInfo.combo2_Bonus;
			break;
		case 5:
			result = GlobalData.Instance.m_SettingInfo.combo3_Bonus;
			break;
		default:
			break;
		}
		return result;
	}

	/// <summary>
	/// Gives the player's input back after ChopEmpty. Assigning with = means calling it more than
	/// once still leaves a single handler on each event.
	/// </summary>
	private void ResetChopEmpty()
	{
		isEmpty = false;
		emptyPauseTimer = 0;
		EventTriggerListener.Get (btnA.gameObject).onDown = OnButtonDown;
		EventTriggerListener.Get (btnA.gameObject).onUp = OnButtonUp;
		EventTriggerListener.Get (btnD.gameObject).onDown = OnButtonDown;
		EventTriggerListener.Get (btnD.gameObject).onUp = OnButtonUp;
		EventTriggerListener.Get (btnW.gameObject).onDown = OnButtonDown;
		EventTriggerListener.Get (btnW.gameObject).onUp = OnButtonUp;
		btnA.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
		btnD.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
		btnW.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// Sets isEmpty, removes the player's button handlers and greys the buttons. Removing a
	/// delegate that is not attached does nothing, so calling this twice does no harm.
	/// </summary>
	private void ChopEmpty()
	{
		isEmpty = true;
		EventTriggerListener.Get (btnA.gameObject).onDown -= OnButtonDown;
		EventTriggerListener.Get (btnA.gameObject).onUp -= OnButtonUp;
		EventTriggerListener.Get (btnD.gameObject).onDown -= OnButtonDown;
		EventTriggerListener.Get (btnD.gameObject).onUp -= OnButtonUp;
		EventTriggerListener.Get (btnW.gameObject).onDown -= OnButtonDown;
		EventTriggerListener.Get (btnW.gameObject).onUp -= OnButtonUp;
		btnA.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f, 1f);
		btnD.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f, 1f);
		btnW.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f, 1f);
	}
}
