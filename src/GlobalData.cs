/*
 * Holds the game's shared state in one lazily created instance: configuration tables parsed from
 * '&&'-separated text files, sprites from Resources, and the player's progress kept in
 * PlayerPrefs. The table loaders fill keyed dictionaries. Several of them resolve cross references
 * through dictionaries filled earlier, so sprites, tastes and kinds must load before AI, foods and
 * titles. LoadplayerInfo then overlays saved progress onto the loaded entries, and the Save
 * methods write it back, mostly as strings of '0'/'1' digits indexed from a fixed base ID per
 * table. Sound and first-login values go to small text files in the persistent data path and are
 * read back through the same table parser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using UnityEngine;

public class GlobalData
{
		/// <summary>
		/// Every sprite found under Textures/Ingredients by LoadFoodSprStart; only the first 54 of
		/// them are copied into foodSpr.
		/// </summary>
		public Sprite[] sprites;
		/// <summary>
		/// Persisted under IsTripleFood by SaveIsTripleFood, not by SaveplayerInfo; LoadplayerInfo
		/// reads any nonzero stored value as true.
		/// </summary>
		public bool isTripleFood = false;

		/// <summary>
		/// Set to 1 by LoadLanguageFile when the system language is a Chinese variant; otherwise it
		/// keeps its current value, which is 0 on a fresh instance.
		/// </summary>
		public int g_Language = 0;

		public string playerName;
		/// <summary>
		/// Stored under the PlayerPrefs keys Glods and integrals respectively.
		/// </summary>
		public int PlayerGold;
		public int Playerintegral;
		/// <summary>
		/// Scratch strings for the digit encoding of unlock flags: each is reset to null and
		/// rebuilt on save, and read back on load, one character per dictionary entry.
		/// </summary>
		private string AIinfo;
		private string avatarInfo;
		private string Titleinfo;
		private string Foodinfo;
		private string chopinfo;

		/// <summary>
		/// Persisted by SaveplayerInfo and restored by LoadplayerInfo under keys of the same names.
		/// </summary>
		public int curInarow = 0;
		public int maxInarow = 0;

		/// <summary>
		/// Stored under the PlayerPrefs key singleGame.
		/// </summary>
		public int singleCount;
		/// <summary>
		/// Digit string form of single_Result as written by SaveBattleResult.
		/// </summary>
		public string singleResult;
		private string single_FirstFive_Result;

		/// <summary>
		/// Copies of the descriptions of rewards 500 to 505 as last saved; LoadRewardInfo writes
		/// the non-empty ones back into m_Reward_Dic.
		/// </summary>
		private string rewardInfo_500;
		private string rewardInfo_501;
		private string rewardInfo_502;
		private string rewardInfo_503;
		private string rewardInfo_504;
		private string rewardInfo_505;

		/// <summary>
		/// Stored as 0 or 1 under PVPUnlock; on load any nonzero value counts as unlocked.
		/// </summary>
		public bool isPVPUnlock = false;

		/// <summary>
		/// Set by DetectionLoad from the first field of the Login table.
		/// </summary>
		public int m_FirstLogin = 0;

		/// <summary>
		/// DailyAds raises the count to at most 2; isDailyAds is set there and not written to
		/// PlayerPrefs in this class, while the count and todayDate are.
		/// </summary>
		public int dailyAdsCount = 0;
		public bool isDailyAds = false;
		public int todayDate = 0;

		/// <summary>
		/// Backing field for Instance; null until the first access.
		/// </summary>
		static private GlobalData m_Instance = null;

		//全部图片精灵
		public Dictionary<int, Sprite> m_FoodItemsMap_Dic = new Dictionary<int, Sprite>();
		/// <summary>
		/// Ingredient sprites in folder order; LoadFoodSprStart keys them by their numeric names
		/// into m_FoodItemsMap_Dic.
		/// </summary>
		public List<Sprite> foodSpr = new List<Sprite> ();
		//所有滋味字典
		public Dictionary<int, Taste> m_Taste_Dic = new Dictionary<int, Taste>();

		//成就文本字典
		public Dictionary<int, Title> m_Title_Dic = new Dictionary<int, Title>();
		//成就图片字典
		public Dictionary<int, TitleSpr> m_Title_Spr_Dic = new Dictionary<int, TitleSpr> ();
	
		//食材字典
		public Dictionary<int, Food> m_Food_Dic = new Dictionary<int, Food>();

		//AI的字典
		public Dictionary<int, PlayerThree> m_AI_Dic = new Dictionary<int, PlayerThree>();

		//所有种类字典
		public Dictionary<int, King_of_Food> m_king_of_Food_Dic = new Dictionary<int, King_of_Food>();

		//比赛图片
		public Dictionary<int, FightSpr> m_FightSpr_Dic = new Dictionary<int, FightSpr>();
		
		//筷子图片
		public Dictionary<int, ChopsticksSpr> m_ChopSpr_Dic = new Dictionary<int, ChopsticksSpr>();

		//筷子文本
		public Dictionary<int, Chopsticks> m_Chop_Dic = new Dictionary<int, Chopsticks>();

		//奖励字典
		public Dictionary<int, Reward> m_Reward_Dic = new Dictionary<int, Reward>();

		//关卡字典
		public Dictionary<int, Level> m_Level_Dic = new Dictionary<int, Level>();

		//段位字典
		public Dictionary<int, Rank> m_Rank_Dic = new Dictionary<int, Rank>();

		//随机名字字典
		public Dictionary<int, RandomName> m_RandomName_Dic = new Dictionary<int, RandomName>();

		/// <summary>
		/// Per-game flags held as 0 or 1; SaveBattleResult maps any nonzero entry to 1, and
		/// LoadplayerInfo appends the decoded digits.
		/// </summary>
		public List<int> single_FirstFive = new List<int> ();
		public List<int> single_Result = new List<int> ();
		public List<string> reward_Info = new List<string> ();

		/// <summary>
		/// Filled by LoadSettings from the single row of the Settings table.
		/// </summary>
		public SettingsInfo m_SettingInfo = new SettingsInfo();

		/// <summary>
		/// Maps a text key to its translation; LoadLanguageFile fills it once and GetLanContent
		/// reads it.
		/// </summary>
		private Dictionary<string, string> m_LanMap = new Dictionary<string, string>();

		/// <summary>
		/// Both stay 1 until LoadMusic or LoadLoud finds a stored value.
		/// </summary>
		public int m_Music = 1;
		public int m_Loud = 1;
		/// <summary>
		/// Defaults match the lowest IDs that the save loops use for chopsticks and AI entries.
		/// </summary>
		public int curUsingChop = 1000;
		public int curUsingAvatar = 5000;

		/// <summary>
		/// Stored under the lowercase key levelinfo by SaveLevelInfo.
		/// </summary>
		public int levelInfo = 1;

		/// <summary>
		/// Creates the instance on first access and returns the same object afterwards, so every
		/// dictionary starts empty until the Load methods run on it.
		/// </summary>
		public static GlobalData Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new GlobalData();
				}
				
				return m_Instance;
			}
		}

		/// <summary>
		/// Writes the scalar progress values, then encodes unlock flags as digit strings by walking
		/// each dictionary from its base ID. m_Reward_Dic, m_AI_Dic, m_Title_Dic, m_Food_Dic and
		/// m_Chop_Dic must already be loaded.
		/// </summary>
		public void SaveplayerInfo()
		{
			// Reset to null so the += appends below build each string from scratch instead of
			// extending the previous save.
			AIinfo = null;
			Titleinfo = null;
			Foodinfo = null;
			chopinfo = null;
			avatarInfo = null;

			PlayerPrefs.DeleteKey("AIs");
			PlayerPrefs.DeleteKey("Titles");
			PlayerPrefs.DeleteKey("Foods");
			PlayerPrefs.DeleteKey("Name");
			PlayerPrefs.DeleteKey("Chops");
			PlayerPrefs.DeleteKey("Glods");
			PlayerPrefs.DeleteKey("avatarInfo");
			PlayerPrefs.DeleteKey("integrals");
			PlayerPrefs.DeleteKey("curUsingChop");
			PlayerPrefs.DeleteKey("curUsingAvatar");
			PlayerPrefs.DeleteKey("curInarow");
			PlayerPrefs.DeleteKey("maxInarow");
			PlayerPrefs.SetString("Name", playerName);
			PlayerPrefs.SetInt("Glods", PlayerGold);
			PlayerPrefs.SetInt("integrals", Playerintegral);
			PlayerPrefs.SetInt("curUsingChop", this.curUsingChop);
			PlayerPrefs.SetInt("curUsingAvatar", this.curUsingAvatar);
			// Keeping the ad count and its day here lets DailyAds' limit survive a restart.
			PlayerPrefs.SetInt("dailyAdsCount", dailyAdsCount);
			PlayerPrefs.SetInt("todayDate", todayDate);
			PlayerPrefs.SetInt("singleGame", this.singleCount);

			PlayerPrefs.SetInt ("curInarow", curInarow);
			PlayerPrefs.SetInt ("maxInarow", maxInarow);

			// Throws KeyNotFoundException unless LoadReward produced IDs 500 to 505.
			SaveReward ();

			if (isPVPUnlock == false)
			{
				PlayerPrefs.SetInt("PVPUnlock", 0);
			}
			else
			{
				PlayerPrefs.SetInt("PVPUnlock", 1);
			}
	
			// Walks IDs 5000 upward, one per entry, so AI IDs must be contiguous from 5000 or a
			// lookup throws. Example: 5000 locked, 5001 and 5002 unlocked gives AIs = "011", and
			// their unlockCondition flags build the parallel avatarInfo string.
			for (int i = 5000; i < this.m_AI_Dic.Count + 5000; i++)
			{
				if (m_AI_Dic[i].unlock == false)
				{
					// Concatenating onto a null string starts from empty, so the first append
					// yields "0" or "1".
					AIinfo += 0;
				}
				else
				{
					AIinfo += 1;
				}
				if (m_AI_Dic[i].unlockCondition == false)
				{
					avatarInfo += 0;
				}
				else
				{
					avatarInfo += 1;
				}
			}
			PlayerPrefs.SetString("AIs", AIinfo);
			PlayerPrefs.SetString("avatarInfo", avatarInfo);

			// Same encoding for titles from ID 100, then foods from 10000 and chopsticks from 1000
			// below.
			for (int i = 100; i < this.m_Title_Dic.Count + 100; i++)
			{
				if (m_Title_Dic[i].unlock == false)
				{
					Titleinfo += 0;
				}
				else
				{
					Titleinfo += 1;
				}
			}
			PlayerPrefs.SetString("Titles", Titleinfo);
			
			for (int i = 10000; i < this.m_Food_Dic.Count + 10000; i++)
			{
				if (m_Food_Dic[i].unlock == false)
				{
					Foodinfo += 0;
				}
				else
				{
					Foodinfo += 1;
				}
			}
			PlayerPrefs.SetString("Foods", Foodinfo);

			for (int i = 1000; i < this.m_Chop_Dic.Count + 1000; i++)
			{
				if (m_Chop_Dic[i].unlock == false)
				{
					chopinfo += 0;
				}
				else
				{
					chopinfo += 1;
				}
			}
			PlayerPrefs.SetString("Chops", chopinfo);
		}

		public void SaveInarowAdsCount(int count)
		{
			// Stores the given count as is, without touching any field of this class.
			PlayerPrefs.SetInt("InarowAdsCount", count);
		}

		public void SaveIsTripleFood()
		{
			// Written separately from SaveplayerInfo, so changing isTripleFood needs this call to
			// persist.
			if (isTripleFood)
			{
				PlayerPrefs.SetInt("IsTripleFood", 1);
			}
			else
			{
				PlayerPrefs.SetInt("IsTripleFood", 0);
			}
		}

		/// <summary>
		/// Turns both result lists into digit strings, for example [0, 3, 1] becomes "011" because
		/// any nonzero entry is written as 1.
		/// </summary>
		public void SaveBattleResult()
		{
			// Reset so the appends below do not extend the strings from a previous save or load.
			single_FirstFive_Result = null;
			singleResult = null;
			
			PlayerPrefs.DeleteKey("single_FirstFive_Result");
			
			for (int i = 0; i < single_Result.Count; i++)
			{
				if (single_Result[i] == 0)
				{
					singleResult += 0;
				}
				else
				{
					singleResult += 1;
				}
			}
			PlayerPrefs.SetString("singleResult", singleResult);
			for (int i = 0; i < single_FirstFive.Count; i++)
			{
				if (single_FirstFive[i] == 0)
				{
					single_FirstFive_Result += 0;
				}
				else
				{
					single_FirstFive_Result += 1;
				}
			}
			PlayerPrefs.SetString("single_FirstFive_Result", single_FirstFive_Result);
		}

		/// <summary>
		/// The lowercase key levelinfo must match what LoadplayerInfo reads.
		/// </summary>
		public void SaveLevelInfo()
		{
			PlayerPrefs.DeleteKey("levelinfo");
			PlayerPrefs.SetInt ("levelinfo", levelInfo);
		}

		/// <summary>
		/// Stores the current descriptions of rewards 500 to 505 under keys rewardInfo500 to
		/// rewardInfo505; LoadRewardInfo restores them.
		/// </summary>
		public void SaveReward()
		{
			rewardInfo_500 = null;
			rewardInfo_501 = null;
			rewardInfo_502 = null;
			rewardInfo_503 = null;
			rewardInfo_504 = null;
			rewardInfo_505 = null;
			
			PlayerPrefs.DeleteKey("rewardInfo500");
			PlayerPrefs.DeleteKey("rewardInfo501");
			PlayerPrefs.DeleteKey("rewardInfo502");
			PlayerPrefs.DeleteKey("rewardInfo503");
			PlayerPrefs.DeleteKey("rewardInfo504");
			PlayerPrefs.DeleteKey("rewardInfo505");

			// Each lookup throws KeyNotFoundException if the Reward table lacks that ID.
			rewardInfo_500 = m_Reward_Dic [500].description;
			PlayerPrefs.SetString("rewardInfo500", rewardInfo_500);
			rewardInfo_501 = m_Reward_Dic [501].description;
			PlayerPrefs.SetString("rewardInfo501", rewardInfo_501);
			rewardInfo_502 = m_Reward_Dic [502].description;
			PlayerPrefs.SetString("rewardInfo502", rewardInfo_502);
			rewardInfo_503 = m_Reward_Dic [503].description;
			PlayerPrefs.SetString("rewardInfo503", rewardInfo_503);
			rewardInfo_504 = m_Reward_Dic [504].description;
			PlayerPrefs.SetString("rewardInfo504", rewardInfo_504);
			rewardInfo_505 = m_Reward_Dic [505].description;
			PlayerPrefs.SetString("rewardInfo505", rewardInfo_505);
		}

		/// <summary>
		/// Keys join the food ID with a suffix, for example 10000foodCount and 10000foodTotalCount,
		/// and food IDs must run contiguously from 10000.
		/// </summary>
		public void SaveFoodCount()
		{
			for (int i = 10000; i < m_Food_Dic.Count + 10000; i++)
			{
				PlayerPrefs.DeleteKey(i.ToString() + "foodCount");
				PlayerPrefs.SetInt(i.ToString() + "foodCount", this.m_Food_Dic[i].food_Count);

				PlayerPrefs.DeleteKey(i.ToString() + "foodTotalCount");
				PlayerPrefs.SetInt(i.ToString() + "foodTotalCount", this.m_Food_Dic[i].food_TotalCount);
			}
		}

		public void SaveFoodLevel()
		{
			// Same key scheme with the suffix foodLevel, for example 10001foodLevel.
			for (int i = 10000; i < m_Food_Dic.Count + 10000; i++)
			{
				PlayerPrefs.DeleteKey(i.ToString() + "foodLevel");
				PlayerPrefs.SetInt(i.ToString() + "foodLevel", this.m_Food_Dic[i].food_Level);
			}
		}

		public void SaveFoodExp()
		{
			// Same key scheme with the suffix foodExp.
			for (int i = 10000; i < m_Food_Dic.Count + 10000; i++)
			{
				PlayerPrefs.DeleteKey(i.ToString() + "foodExp");
				PlayerPrefs.SetInt(i.ToString() + "foodExp", this.m_Food_Dic[i].food_Exp);
			}
		}

		//100-102
		public void SaveTitleCount()
		{
			// Keys such as 100titleCount; title IDs must run contiguously from 100.
			for (int i = 100; i < m_Title_Dic.Count + 100; i++)
			{
				PlayerPrefs.DeleteKey(i.ToString() + "titleCount");
				PlayerPrefs.SetInt(i.ToString() + "titleCount", this.m_Title_Dic[i].title_WinCount);
			}
		}

		//5000===挑战AI经验
		public void SaveAvatarExp()
		{
			// Keys such as 5000avatarExp, read back in LoadplayerInfo.
			for (int i = 5000; i < m_AI_Dic.Count + 5000; i++)
			{
				PlayerPrefs.DeleteKey(i.ToString() + "avatarExp");
				PlayerPrefs.SetInt(i.ToString() + "avatarExp", this.m_AI_Dic[i].avatar_Exp);
			}
		}

		public void SaveAvatarLevel()
		{
			// Keys such as 5000avatarLevel; LoadplayerInfo applies a stored level only when it is
			// nonzero.
			for (int i = 5000; i < m_AI_Dic.Count + 5000; i++)
			{
				PlayerPrefs.DeleteKey(i.ToString() + "avatarLevel");
				PlayerPrefs.SetInt(i.ToString() + "avatarLevel", this.m_AI_Dic[i].avatar_Level);
			}
		}

		public void SaveChopWinCount()
		{
			// Keys such as 1000chopWinCount; chopstick IDs must run contiguously from 1000.
			for (int i = 1000; i < m_Chop_Dic.Count + 1000; i++)
			{
				PlayerPrefs.DeleteKey(i.ToString() + "chopWinCount");
				PlayerPrefs.SetInt(i.ToString() + "chopWinCount", this.m_Chop_Dic[i].chop_WinCount);
			}
		}

		/// <summary>
		/// PlayerPrefs.GetString returns an empty string for an absent key, so the Length checks
		/// keep the table text from LoadReward when nothing was saved. IDs 500 to 505 must exist in
		/// m_Reward_Dic.
		/// </summary>
		public void LoadRewardInfo()
		{
			rewardInfo_500 = PlayerPrefs.GetString("rewardInfo500");
			if (rewardInfo_500.Length > 0)
			{
				m_Reward_Dic [500].description = rewardInfo_500;
			}
			rewardInfo_501 = PlayerPrefs.GetString("rewardInfo501");
			if (rewardInfo_501.Length > 0)
			{
				m_Reward_Dic [501].description = rewardInfo_501;
			}
			rewardInfo_502 = PlayerPrefs.GetString("rewardInfo502");
			if (rewardInfo_502.Length > 0)
			{
				m_Reward_Dic [502].description = rewardInfo_502;
			}
			rewardInfo_503 = PlayerPrefs.GetString("rewardInfo503");
			if (rewardInfo_503.Length > 0)
			{
				m_Reward_Dic [503].description = rewardInfo_503;
			}
			rewardInfo_504 = PlayerPrefs.GetString("rewardInfo504");
			if (rewardInfo_504.Length > 0)
			{
				m_Reward_Dic [504].description = rewardInfo_504;
			}
			rewardInfo_505 = PlayerPrefs.GetString("rewardInfo505");
			if (rewardInfo_505.Length > 0)
			{
				m_Reward_Dic [505].description = rewardInfo_505;
			}
		}

		/// <summary>
		/// Restores saved progress onto entries that the table loaders have already created, so it
		/// must run after them. Unlock strings are decoded by character position, and per-entry
		/// stats are then read for each dictionary.
		/// </summary>
		public void LoadplayerInfo()
		{
			// PlayerPrefs returns 0 or an empty string for keys that were never written, so a
			// fresh install loads those defaults.
			playerName = PlayerPrefs.GetString("Name");
			PlayerGold = PlayerPrefs.GetInt("Glods");
			Playerintegral = PlayerPrefs.GetInt("integrals");
			AIinfo = PlayerPrefs.GetString("AIs");
			Titleinfo = PlayerPrefs.GetString("Titles");
			Foodinfo = PlayerPrefs.GetString("Foods");
			chopinfo = PlayerPrefs.GetString("Chops");
			avatarInfo = PlayerPrefs.GetString("avatarInfo");
			curUsingChop = PlayerPrefs.GetInt("curUsingChop");
			curUsingAvatar = PlayerPrefs.GetInt("curUsingAvatar");
			dailyAdsCount = PlayerPrefs.GetInt("dailyAdsCount");

			curInarow = PlayerPrefs.GetInt("curInarow");
			maxInarow = PlayerPrefs.GetInt("maxInarow");

			todayDate = PlayerPrefs.GetInt("todayDate");
			singleCount = PlayerPrefs.GetInt("singleGame");
			single_FirstFive_Result = PlayerPrefs.GetString("single_FirstFive_Result");
			singleResult = PlayerPrefs.GetString("singleResult");
			levelInfo = PlayerPrefs.GetInt("levelinfo");
			// Any nonzero stored value means unlocked, matching the 0/1 written by SaveplayerInfo.
			int tempPVP = PlayerPrefs.GetInt("PVPUnlock");

			Debug.Log("tempPVP====   " + tempPVP);

			if (tempPVP == 0)
			{
				isPVPUnlock = false;
			}
			else 
			{
				isPVPUnlock = true;
			}

			int isTripleFoodTemp = PlayerPrefs.GetInt("IsTripleFood");

			if (isTripleFoodTemp == 0)
			{
				isTripleFood = false;
			}
			else
			{
				isTripleFood = true;
			}
			
			// An early return here also skips the per-entry stats and reward text below.
			if (AIinfo == null || Foodinfo == null || chopinfo == null || Titleinfo == null || single_FirstFive_Result == null || avatarInfo == null)
			{
				return;
			}
			// Character i sets entry 5000 + i: "011" locks 5000 and unlocks 5001 and 5002. A
			// non-digit character makes int.Parse throw, and a string longer than the dictionary
			// makes the lookup throw.
			for (int i = 0; i < AIinfo.Length; i++)
			{
				int digit = int.Parse(AIinfo.Substring(i, 1));
				if (digit == 0)
				{
					m_AI_Dic[i + 5000].unlock = false;
				}
				else
				{
					m_AI_Dic[i + 5000].unlock = true;
				}
			}

			for (int i = 0; i < avatarInfo.Length; i++)
			{
				int digit = int.Parse(avatarInfo.Substring(i, 1));
				if (digit == 0)
				{
					m_AI_Dic[i + 5000].unlockCondition = false;
				}
				else
				{
					m_AI_Dic[i + 5000].unlockCondition = true;
				}
			}
			
			// Same decoding with offsets 100 for titles, 10000 for foods and 1000 for chopsticks.
			for (int i = 0; i < Titleinfo.Length; i++)
			{
				int digit = int.Parse(Titleinfo.Substring(i, 1));
				if (digit == 0)
				{
					m_Title_Dic[i + 100].unlock = false;
				}
				else
				{
					m_Title_Dic[i + 100].unlock = true;
				}
			}
			
			for (int i = 0; i < Foodinfo.Length; i++)
			{
				int digit = int.Parse(Foodinfo.Substring(i, 1));
				if (digit == 0)
				{
					m_Food_Dic[i + 10000].unlock = false;
				}
				else
				{
					m_Food_Dic[i + 10000].unlock = true;
				}
			}

			for (int i = 0; i < chopinfo.Length; i++)
			{
				int digit = int.Parse(chopinfo.Substring(i, 1));
				if (digit == 0)
				{
					m_Chop_Dic[i + 1000].unlock = false;
				}
				else
				{
					m_Chop_Dic[i + 1000].unlock = true;
				}
			}
			
			// Appends without clearing, so both lists must be empty when this runs or the decoded
			// flags are added after the existing ones.
			for (int i = 0; i < single_FirstFive_Result.Length; i++)
			{
				int digit = int.Parse(single_FirstFive_Result.Substring(i, 1));
				if (digit == 0)
				{
					single_FirstFive.Add(0);
				}
				else
				{
					single_FirstFive.Add(1);
				}
			}
			for (int i = 0; i < singleResult.Length; i++)
			{
				int digit = int.Parse(singleResult.Substring(i, 1));
				if (digit == 0)
				{
					single_Result.Add(0);
				}
				else
				{
					single_Result.Add(1);
				}
			}
			
			// Absent keys read as 0, so foods with no saved stats get zero counts, experience and
			// level.
			for (int i = 10000; i < m_Food_Dic.Count + 10000; i++)
			{
				m_Food_Dic[i].food_Count = PlayerPrefs.GetInt(i.ToString() + "foodCount");
				m_Food_Dic[i].food_TotalCount = PlayerPrefs.GetInt(i.ToString() + "foodTotalCount");
				m_Food_Dic[i].food_Exp = PlayerPrefs.GetInt(i.ToString() + "foodExp");
				m_Food_Dic[i].food_Level = PlayerPrefs.GetInt(i.ToString() + "foodLevel");
			}
			for (int i = 5000; i < m_AI_Dic.Count + 5000; i++)
			{
				this.m_AI_Dic[i].avatar_Exp = PlayerPrefs.GetInt(i.ToString() + "avatarExp");
				// Keeps the entry's existing level when no nonzero level is stored.
				if(PlayerPrefs.GetInt(i.ToString() + "avatarLevel") != 0)
				{
					this.m_AI_Dic[i].avatar_Level = PlayerPrefs.GetInt(i.ToString() + "avatarLevel");
				}
			}
			for (int i = 1000; i < this.m_Chop_Dic.Count + 1000; i++)
			{
				this.m_Chop_Dic[i].chop_WinCount = PlayerPrefs.GetInt(i.ToString() + "chopWinCount");
			}
			for (int i = 100; i < m_Title_Dic.Count + 100; i++)
			{
				this.m_Title_Dic[i].title_WinCount = PlayerPrefs.GetInt(i.ToString() + "titleCount");
			}

			// Runs last, after reward descriptions from the table are already in place.
			LoadRewardInfo();
		}

		//检测文件是否覆盖安装
		public void DetectionLoad()
		{
			// GetInfoFromSetting prefers the Login.txt written by DetectionSave and falls back to
			// the Settings/Login resource; if neither yields rows, m_FirstLogin is left unchanged.
			string[][] strTempArr = GetInfoFromSetting("Login");
			if (strTempArr == null)
			{
				return;
			}
			m_FirstLogin = int.Parse(strTempArr[0][0]);
		}

		public void DetectionSave()
		{
			// A single "1" with no line break parses back as one row with one field, because the
			// parser trims only lines that are followed by a newline.
			string Content = "1";
			File.WriteAllText(Application.persistentDataPath + "/" + "Login" + ".txt", Content, System.Text.Encoding.UTF8);
		}

		public void DailyAds()
		{
			// The counter caps at 2; on reaching 2 the flag is set and the current day's number
			// (days since year 1) is saved, so SaveplayerInfo runs twice on that call.
			if(dailyAdsCount < 2)
			{
				dailyAdsCount ++;
				this.SaveplayerInfo();
				if(dailyAdsCount == 2)
				{
					isDailyAds = true;
					todayDate = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
					this.SaveplayerInfo();
				}
			}
		}

		public void LoadFoodSprStart()
		{
			// The folder must hold at least 54 sprites, or the copy loop throws when indexing past
			// the array.
			sprites = Resources.LoadAll <Sprite> ("Textures/Ingredients/");
			for(int i = 0; i < 54; i++)
			{
				foodSpr.Add (sprites[i]);
			}
			// foodSpr is not cleared here, so it must be empty on entry; otherwise Dictionary.Add
			// throws on the repeated sprite names.
			m_FoodItemsMap_Dic.Clear ();
			for (int i = 0; i < foodSpr.Count; i++)
			{
				// Each name must be an integer such as 100030; LoadFood looks sprites up by food
				// ID plus a trailing 0 or 1.
				int num = int.Parse (foodSpr [i].name);
				m_FoodItemsMap_Dic.Add (num, foodSpr [i]);
			}
		}

		public void LoadFightSpr()
		{
			m_FightSpr_Dic.Clear();
			// Builds entries for IDs 5000 to 5011; LoadAI indexes this dictionary by each AI ID,
			// so every AI ID must fall in that range.
			for (int i = 0; i < 12; i++)
			{
				int id = i + 5000;
				FightSpr node = new FightSpr();
				// A missing resource leaves icon null instead of throwing.
				node.icon = Resources.Load("Textures/Fight/" + id, typeof(Sprite))as Sprite;
				m_FightSpr_Dic[id] = node;
			}
		}

		public void LoadChopSpr()
		{
			m_ChopSpr_Dic.Clear();
			// Loads an icon and a larger sprite for chopstick IDs 1000 to 1007, from files named
			// for example 1000icon and 1000spr.
			for (int i = 0; i < 8; i++)
			{
				int id = i + 1000;
				ChopsticksSpr node = new ChopsticksSpr();
				node.icon = Resources.Load("Textures/Chopsticks/" + id + "icon", typeof(Sprite))as Sprite;
				node.spr = Resources.Load("Textures/Chopsticks/" + id + "spr", typeof(Sprite))as Sprite;
				m_ChopSpr_Dic[id] = node;
			}
		}

		public void LoadChop()
		{
			// Each row describes one chopstick; unlock starts from the table and LoadplayerInfo
			// later overrides it from saved progress.
			string[][] strTempArr = this.GetInfoFromSetting("Chopsticks");
			if (strTempArr == null)
			{
				return;
			}
			m_Chop_Dic.Clear();
			for (int i = 0; i < strTempArr.Length; i++)
			{
				Chopsticks node = new Chopsticks();
				node.ID = int.Parse(strTempArr[i][0]);

				node.name_CN = strTempArr[i][1];
				node.name_EN = strTempArr[i][2];
				// The ContainsKey check leaves spr unset for IDs without loaded sprites, so
				// LoadChop does not depend on LoadChopSpr running first.
				if (m_ChopSpr_Dic.ContainsKey(node.ID))
				{
					node.spr = m_ChopSpr_Dic[node.ID];
				}
				// Floats use InvariantCulture, so "1.5" parses the same on devices whose locale
				// uses a comma decimal separator.
				node.speed = float.Parse(strTempArr[i][3], CultureInfo.InvariantCulture);
				node.pick = float.Parse(strTempArr[i][4], CultureInfo.InvariantCulture);
				node.beat = int.Parse(strTempArr[i][5]);
				node.fightBonus = float.Parse(strTempArr[i][6], CultureInfo.InvariantCulture);
				node.gold = int.Parse(strTempArr[i][7]);
				node.description_CN = strTempArr[i][8];
				node.description_EN = strTempArr[i][9];
				node.lock_integral = int.Parse(strTempArr[i][10]);
				node.buy_gold = int.Parse(strTempArr[i][11]);
				// Free only when both costs are zero: lock_integral 0 and buy_gold 200 leaves the
				// chopstick locked.
				if(node.lock_integral == 0 && node.buy_gold == 0)
				{
					node.unlock = true;
				}
				else
				{
					node.unlock = false;
				}
				m_Chop_Dic[node.ID] = node;
			}
		}

		public void LoadTitleSpr()
		{
			m_Title_Spr_Dic.Clear();
			// Loads background, pot and icon sprites from the subfolders for title IDs 100 to 102,
			// which LoadTitle then requires.
			for (int i = 0; i < 3; i++)
			{
				int id = i + 100;
				TitleSpr node = new TitleSpr();
				node.background = Resources.Load("Textures/Title/" + id + "/background", typeof(Sprite))as Sprite;
				node.pot = Resources.Load("Textures/Title/" + id + "/pot", typeof(Sprite))as Sprite;
				node.icon = Resources.Load("Textures/Title/" + id + "/icon", typeof(Sprite))as Sprite;
				m_Title_Spr_Dic[id] = node;
			}
		}

		public void LoadSettings()
		{
			// Only the first row is read, and it needs at least 18 fields, indices 0 to 17, or the
			// indexing throws.
			string[][] strTempArr = this.GetInfoFromSetting("Settings");
			if (strTempArr == null)
			{
				return;
			}
			//AI每次上菜时间
			m_SettingInfo.Fight_Time = float.Parse(strTempArr[0][0], CultureInfo.InvariantCulture);
			//食材出现时间
			m_SettingInfo.Food_Time = float.Parse(strTempArr[0][1], CultureInfo.InvariantCulture);
			//网格数量
			m_SettingInfo.GridNum = int.Parse(strTempArr[0][2]);
			//金币
			m_SettingInfo.Gold = int.Parse(strTempArr[0][3]);
			//难度
			m_SettingInfo.Difficulty = float.Parse(strTempArr[0][4], CultureInfo.InvariantCulture);
			//筷子速度调节
			m_SettingInfo.AIspeed = float.Parse(strTempArr[0][5], CultureInfo.InvariantCulture);
			//AI食材概率受玩家影响增量
			m_SettingInfo.AIprobability = float.Parse(strTempArr[0][6], CultureInfo.InvariantCulture);
			//胜利时获得的积分
			m_SettingInfo.Integral_Win = int.Parse(strTempArr[0][7]);
			//失败时获得的积分
			m_SettingInfo.Integral_Failure = int.Parse(strTempArr[0][8]);
			//创建食材时获得的积分
			m_SettingInfo.Integral_Create = int.Parse(strTempArr[0][9]);

			//菜单上限
			m_SettingInfo.Serving_Max = int.Parse(strTempArr[0][10]);
			//菜单下限
			m_SettingInfo.Serving_Min = int.Parse(strTempArr[0][11]);
			//菜单刷新时间
			m_SettingInfo.Serving_Time = float.Parse(strTempArr[0][12], CultureInfo.InvariantCulture);

			m_SettingInfo.AD_gold = int.Parse(strTempArr[0][13]);

			m_SettingInfo.win_gold = int.Parse(strTempArr[0][14]);

			//1连胜加成金币（5连胜，10连胜，15连胜）
			m_SettingInfo.combo1_Bonus = int.Parse(strTempArr[0][15]);
			m_SettingInfo.combo2_Bonus = int.Parse(strTempArr[0][16]);
			m_SettingInfo.combo3_Bonus = int.Parse(strTempArr[0][17]);
		}

		public void LoadTaste()
		{
			// The ID in column 0 becomes the key that LoadAI and LoadTitle use to resolve tastes.
			string[][] strTempArr = this.GetInfoFromSetting("Taste");
			if (strTempArr == null)
			{
				return;
			}
			m_Taste_Dic.Clear();
			for (int i = 0; i < strTempArr.Length; i++)
			{
				Taste node = new Taste();
				node.ID = int.Parse(strTempArr[i][0]);
				node.name = strTempArr[i][1];
				m_Taste_Dic[node.ID] = node;
			}
		}

		public void LoadKingof()
		{
			// The table file is named Kindof; its IDs are the keys that LoadAI and LoadFood
			// resolve kinds through.
			string[][] strTempArr = this.GetInfoFromSetting("Kindof");
			if (strTempArr == null)
			{
				return;
			}
			m_king_of_Food_Dic.Clear();
			for (int i = 0; i < strTempArr.Length; i++)
			{
				King_of_Food node = new King_of_Food();
				node.ID = int.Parse(strTempArr[i][0]);
				node.name = strTempArr[i][1];
				m_king_of_Food_Dic[node.ID] = node;
			}
		}

		public void LoadAI()
		{
			// Requires LoadFightSpr, LoadTaste and LoadKingof to have run: the dictionary lookups
			// below throw KeyNotFoundException for an ID they lack. Each row needs 29 fields.
			string[][] strTempArr = this.GetInfoFromSetting("Fight");
			if (strTempArr == null)
			{
				return;
			}
			m_AI_Dic.Clear();
			for (int i = 0; i < strTempArr.Length; i++)
			{
				PlayerThree node = new PlayerThree();

				node.ID = int.Parse(strTempArr[i][0]);

				node.name_CN = strTempArr[i][1];
				node.name_EN = strTempArr[i][2];

				node.Feed_degree = int.Parse(strTempArr[i][3]);
				node.fightSpr = m_FightSpr_Dic[node.ID];
				// Columns 4 and 6 hold taste and kind IDs, which are replaced here by the loaded
				// objects.
				node.taste = m_Taste_Dic[int.Parse(strTempArr[i][4])];
				node.tasteCreate = int.Parse(strTempArr[i][5]);
				node.kingof = m_king_of_Food_Dic[int.Parse(strTempArr[i][6])];
				node.kindCreate = int.Parse(strTempArr[i][7]);
				node.missSp = int.Parse(strTempArr[i][8]);
				node.moveSpeed = float.Parse(strTempArr[i][9], CultureInfo.InvariantCulture);
				node.pickSpeed = float.Parse(strTempArr[i][10], CultureInfo.InvariantCulture);
				
				node.gold = int.Parse(strTempArr[i][11]);
				node.description_CN = strTempArr[i][12];
				node.description_EN = strTempArr[i][13];
				node.integral = int.Parse(strTempArr[i][14]);
				node.unlockGold = int.Parse(strTempArr[i][15]);
				node.unlockFoodId = int.Parse(strTempArr[i][16]);
				node.unlockFoodNum = int.Parse(strTempArr[i][17]);

				node.winExp = int.Parse(strTempArr[i][18]);
				node.loseExp = int.Parse(strTempArr[i][19]);
				node.level_OneExp = int.Parse(strTempArr[i][20]);
				node.level_TwoExp = int.Parse(strTempArr[i][21]);
				node.level_ThreeExp = int.Parse(strTempArr[i][22]);
				node.level_FourExp = int.Parse(strTempArr[i][23]);
				node.level_FiveExp = int.Parse(strTempArr[i][24]);
				node.level_SixExp = int.Parse(strTempArr[i][25]);
				node.level_SevenExp = int.Parse(strTempArr[i][26]);
				node.level_EightExp = int.Parse(strTempArr[i][27]);
				node.level_NineExp = int.Parse(strTempArr[i][28]);

				// An AI that needs no points starts unlocked with its condition met; any other
				// value starts both flags false until saved progress is applied.
				if(node.integral != 0)
				{
					node.unlock = false;
					node.unlockCondition = false;
				}
				else
				{
					node.unlock = true;
					node.unlockCondition = true;
				}
				m_AI_Dic[node.ID] = node;
			}
		}

		public void LoadFood()
		{
			// Requires LoadFoodSprStart and LoadKingof first; each food needs both its normal and
			// eaten sprites.
			string[][] strTempArr = this.GetInfoFromSetting("Food");
			if (strTempArr == null)
			{
				return;
			}
			m_Food_Dic.Clear();
			for (int i = 0; i < strTempArr.Length; i++)
			{
				Food node = new Food();
				node.ID = int.Parse(strTempArr[i][0]);

				node.name_CN = strTempArr[i][1];
				node.name_EN = strTempArr[i][2];

				// Sprite keys append a digit to the food ID: food 10003 uses sprite 100030 for the
				// normal state and 100031 for the eaten one.
				node.food_Spr_Normal = m_FoodItemsMap_Dic[int.Parse(node.ID.ToString() + "0")];
				node.food_Spr_Eat = m_FoodItemsMap_Dic[int.Parse(node.ID.ToString() + "1")];
	
				node.Feed_degree = int.Parse(strTempArr[i][3]);
				node.money_Create = int.Parse(strTempArr[i][4]);
				node.cooked_Time = int.Parse(strTempArr[i][5]);
				node.cooked_bad_Time = int.Parse(strTempArr[i][6]);

				node.title_ID = int.Parse(strTempArr[i][7]);

				node.food_Rare = int.Parse(strTempArr[i][8]);
				node.food_probability = float.Parse(strTempArr[i][9], CultureInfo.InvariantCulture);
				node.ko_food = m_king_of_Food_Dic[int.Parse(strTempArr[i][10])];

				node.money_buy = int.Parse(strTempArr[i][11]);
				node.money_integral = int.Parse(strTempArr[i][12]);
				node.description_CN = strTempArr[i][13];
				node.description_EN = strTempArr[i][14];
				
				// Columns 16 to 18 hold the experience steps; column 15, checked below, holds the
				// starting unlock flag.
				node.level_OneExp = int.Parse(strTempArr[i][16]);
				node.level_TwoExp = int.Parse(strTempArr[i][17]);
				node.level_ThreeExp = int.Parse(strTempArr[i][18]);

				// Only the exact text "1" unlocks a food at start; any other value leaves it
				// locked.
				if (strTempArr[i][15] == "1")
				{
					node.unlock = true;
				}
				else
				{
					node.unlock = false;
				}
				m_Food_Dic[node.ID] = node;
			}
		}

		public void LoadTitle()
		{
			// Requires LoadTitleSpr and LoadTaste first, since both lookups below throw on unknown
			// IDs.
			string[][] strTempArr = this.GetInfoFromSetting("Title");
			if (strTempArr == null)
			{
				return;
			}
			m_Title_Dic.Clear();
			for (int i = 0; i < strTempArr.Length; i++)
			{
				Title node = new Title();
				node.ID = int.Parse(strTempArr[i][0]);
				node.name = strTempArr[i][1];
				node.title_Spr = m_Title_Spr_Dic[node.ID];
				node.taste = m_Taste_Dic[int.Parse(strTempArr[i][2])];
				node.fill = float.Parse(strTempArr[i][3], CultureInfo.InvariantCulture);
				node.fillChange = float.Parse(strTempArr[i][4], CultureInfo.InvariantCulture);

				// Columns 5 to 10 are appended in order, so index 0 of advantageGrid comes from
				// column 5.
				node.advantageGrid.Add(int.Parse(strTempArr[i][5]));
				node.advantageGrid.Add(int.Parse(strTempArr[i][6]));
				node.advantageGrid.Add(int.Parse(strTempArr[i][7]));
				node.advantageGrid.Add(int.Parse(strTempArr[i][8]));
				node.advantageGrid.Add(int.Parse(strTempArr[i][9]));
				node.advantageGrid.Add(int.Parse(strTempArr[i][10]));

				node.description = strTempArr[i][11];
				node.gold = int.Parse(strTempArr[i][12]);
				node.lock_integral = int.Parse(strTempArr[i][13]);
				node.buy_gold = int.Parse(strTempArr[i][14]);
				
				if(node.lock_integral == 0 && node.buy_gold == 0)
				{
					node.unlock = true;
				}
				else
				{
					node.unlock = false;
				}
				m_Title_Dic[node.ID] = node;
			}
		}

		public void LoadReward()
		{
			// The Reward table must include IDs 500 to 505 for SaveReward and LoadRewardInfo.
			string[][] strTempArr = this.GetInfoFromSetting("Reward");
			if (strTempArr == null)
			{
				return;
			}
			m_Reward_Dic.Clear();
			for (int i = 0; i < strTempArr.Length; i++)
			{
				Reward node = new Reward();
				node.ID = int.Parse(strTempArr[i][0]);
				node.description = strTempArr[i][1];
				m_Reward_Dic[node.ID] = node;
			}
		}

		public void LoadLevel()
		{
			// Each row needs 16 fields; the stored IDs are kept as numbers and are not resolved
			// against the other dictionaries here.
			string[][] strTempArr = this.GetInfoFromSetting("Level");
			if (strTempArr == null)
			{
				return;
			}
			m_Level_Dic.Clear();
			for (int i = 0; i < strTempArr.Length; i++)
			{
				Level node = new Level();
				node.ID = int.Parse(strTempArr[i][0]);
				node.difficulty = int.Parse(strTempArr[i][1]);
				node.advantageRatio = float.Parse(strTempArr[i][2], CultureInfo.InvariantCulture);
				node.servingCount = int.Parse(strTempArr[i][3]);
				node.rival_ID = int.Parse(strTempArr[i][4]);
				node.title_ID = int.Parse(strTempArr[i][5]);
				node.chop_ID = int.Parse(strTempArr[i][6]);
				node.chopSpeed = float.Parse(strTempArr[i][7], CultureInfo.InvariantCulture);
				node.foodMoveChance = int.Parse(strTempArr[i][8]);
				node.chopPickSpeed = float.Parse(strTempArr[i][9], CultureInfo.InvariantCulture);
				node.chopPickSpeed_Offset = float.Parse(strTempArr[i][10], CultureInfo.InvariantCulture);
				
				node.fightClick = float.Parse(strTempArr[i][11], CultureInfo.InvariantCulture);
				node.fightClick_Empty = int.Parse(strTempArr[i][12]);
				node.miss = int.Parse(strTempArr[i][13]);
				node.spFoodCount = int.Parse(strTempArr[i][14]);
				node.rpg_ID = int.Parse(strTempArr[i][15]);

				m_Level_Dic[node.ID] = node;
			}
		}

		public void LoadRank()
		{
			// Each row needs 8 fields, with Chinese and English text for the win and point names.
			string[][] strTempArr = this.GetInfoFromSetting("Rank");
			if (strTempArr == null)
			{
				return;
			}
			m_Rank_Dic.Clear();
			for (int i = 0; i < strTempArr.Length; i++)
			{
				Rank node = new Rank();
				node.ID = int.Parse(strTempArr[i][0]);
				node.name_Win_CN = strTempArr[i][1];
				node.name_Win_EN = strTempArr[i][2];

				node.name_Point_CN = strTempArr[i][3];
				node.name_Point_EN = strTempArr[i][4];

				node.winCount = int.Parse(strTempArr[i][5]);
				node.point = int.Parse(strTempArr[i][6]);
				node.rpg_Percent = int.Parse(strTempArr[i][7]);

				m_Rank_Dic[node.ID] = node;
			}
		}

		public void LoadRandomName()
		{
			// Entries are keyed by row index from 0, not by any ID column, so the keys run 0 to
			// row count minus 1.
			string[][] strTempArr = this.GetInfoFromSetting("RandomName");
			if (strTempArr == null)
			{
				return;
			}
			m_RandomName_Dic.Clear();
			for (int i = 0; i < strTempArr.Length; i++)
			{
				RandomName node = new RandomName();
				node.prefix = strTempArr[i][0];
				node.suffix = strTempArr[i][1];

				m_RandomName_Dic[i] = node;
			}
		}

		/// <summary>
		/// Returns the table as rows of fields, or null when no source exists or a persistent
		/// file's first line is empty. Unless Init is true, a file in the persistent data path
		/// takes precedence over the Settings resource. Example: "a&amp;&amp;b\r\nc&amp;&amp;d"
		/// splits on '\n', the first line loses its final '\r', and the result is [[a, b], [c, d]].
		/// </summary>
		private string[][]  GetInfoFromSetting(string strKey, bool Init = false)
		{
			string[] strArr;
			
			if (Init == false)
			{
				if (File.Exists(Application.persistentDataPath + "/" + strKey + ".txt"))
				{
					//持久数据文件中查找，查找所需文件
					StreamReader sr = new StreamReader(Application.persistentDataPath + "/" + strKey + ".txt");
					strArr = sr.ReadToEnd().Split('\n');
					// An empty file yields one empty element here, so it counts as absent rather
					// than as a single empty row.
					if (strArr[0] == string.Empty)
					{
						sr.Close();
						return null;
					}
					sr.Close();
				}
				else
				{
					//持久数据文件中没有所需文件，则从Resources文件夹下查找
					TextAsset files = Resources.Load("Settings/" + strKey, typeof(TextAsset)) as TextAsset;
					if (files == null)
					{
						return null;
					}
					strArr = files.text.Split('\n');
				}
			}
			else
			{
				// With Init true the persistent file is ignored and only the bundled resource is
				// read.
				TextAsset files = Resources.Load("Settings/" + strKey, typeof(TextAsset)) as TextAsset;
				if (files == null)
				{
					return null;
				}
				strArr = files.text.Split('\n');
			}
			//循环处理
			for (int i = 0; i < strArr.Length - 1; i++)
			{
				// Drops the last character of every line except the final one, which removes the
				// '\r' of Windows line endings; with plain '\n' endings it removes a real
				// character.
				strArr[i] = strArr[i].Substring(0, strArr[i].Length - 1);
			}
			// Leaves the final line at full length, since it has no line ending to strip.
			strArr[strArr.Length - 1] = strArr[strArr.Length - 1].Substring(0, strArr[strArr.Length - 1].Length);
			string[][] strInfoArr = new string[strArr.Length][];
			for (int i = 0; i < strArr.Length; i++)
			{
				//以&&将每组信息分割
				strInfoArr[i] = System.Text.RegularExpressions.Regex.Split(strArr[i], "&&");
			}
			return strInfoArr;
		}

		/// <summary>
		/// Builds m_LanMap only on the first call, choosing the CN table for any Chinese system
		/// language and EN otherwise.
		/// </summary>
		public void LoadLanguageFile()
		{
			//防止重复读取，如果语言表已经加载，则直接退出
			if (m_LanMap.Count > 0)
			{
				return;
			}
			//判断是哪国语言，并切换语言表
			string strLanName = string.Empty;
			if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
			{
				g_Language = 1;
				strLanName = "CN";
			}
			else
			{
				strLanName = "EN";
			}
			
			string[] strArr;
			
			//加载语言表
			TextAsset files = Resources.Load("Settings/Translate" + strLanName, typeof(TextAsset)) as TextAsset;
			// Every line must contain "&&", because the loop below reads field 1 of each line.
			strArr = files.text.Split('\n');
			
			string[][] strLanMap = new string[strArr.Length][];
			for (int i = 0; i < strArr.Length; i++)
			{
				//以&&将每组信息分割
				strLanMap[i] = System.Text.RegularExpressions.Regex.Split(strArr[i], "&&");
			}
			
			//清空语言表字典
			m_LanMap.Clear();
			for (int i = 0; i < strArr.Length; i++)
			{
				// A key that appears twice keeps the value from its later line.
				m_LanMap[strLanMap[i][0]] = strLanMap[i][1];
			}
		}

		//获取所需语言的文字内容
		public string GetLanContent(string strKey)
		{
			// Null and empty keys are returned unchanged, and an unknown key comes back as itself,
			// so untranslated text shows its key instead of failing.
			if (strKey == string.Empty || strKey == null)
			{
				return strKey;
			}
			if (m_LanMap.ContainsKey(strKey))
			{
				return m_LanMap[strKey];
			}
			return strKey;
		}

		public void LoadLoud()
		{
			// Reads Loud.txt from SaveLoud when present; otherwise m_Loud keeps its default of 1
			// unless a Settings/Loud resource exists.
			string[][] strTempArr = this.GetInfoFromSetting("Loud");
			if (strTempArr == null)
			{
				return;
			}
			m_Loud = int.Parse(strTempArr[0][0]);
		}

		public void SaveLoud(int loud)
		{
			// Writes one number with no line break, which GetInfoFromSetting reads back as a
			// single field.
			string Content = string.Empty;
			Content += loud.ToString();
			File.WriteAllText(Application.persistentDataPath + "/" + "Loud" + ".txt", Content, System.Text.Encoding.UTF8);
		}

		public void LoadMusic()
		{
			// Same lookup as LoadLoud, using the file name Music.
			string[][] strTempArr = this.GetInfoFromSetting("Music");
			if (strTempArr == null)
			{
				return;
			}
			m_Music = int.Parse(strTempArr[0][0]);
		}

		public void SaveMusic(int music)
		{
			// Same single-value file format as SaveLoud, so LoadMusic parses it as row 0, field 0.
			string Content = string.Empty;
			Content += music.ToString();
			File.WriteAllText(Application.persistentDataPath + "/" + "Music" + ".txt", Content, System.Text.Encoding.UTF8);
		}
}
