/*
 * Loads GlobalData's tables as the game does and round-trips player data through PlayerPrefs, each
 * test against its own data folder, which is chosen through an environment variable.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// GlobalData's tables and the player's data, read and written as the game does.
public class DataTests
{
	static GlobalData Loaded(string dataDir)
	{
		// GAME_DATA_DIR is set before the object is built and loaded, so these loads read that
		// folder; the variable is process-wide, so the latest call decides for later loads.
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
		GlobalData data = new GlobalData();
		data.LoadFoodSprStart();
		data.LoadTitleSpr();
		data.LoadFightSpr();
		data.LoadChopSpr();
		data.LoadSettings();
		data.LoadKingof();
		data.LoadTaste();
		data.LoadTitle();
		data.LoadReward();
		data.LoadLevel();
		data.LoadAI();
		data.LoadRank();
		data.LoadRandomName();
		data.LoadFood();
		data.LoadChop();
		return data;
	}

	/// <summary>
	/// Ids must run on without gaps from each table's first id, reward descriptions must keep no
	/// trailing \r, and each difficulty from 1 to 5 needs a level whose title is unlocked from the
	/// start.
	/// </summary>
	[Fact]
	public void EveryTableLoadsWithDenseIds()
	{
		GlobalData data = Loaded(Play.NewDataDir());
		Assert.Equal(27, data.m_Food_Dic.Count);
		Assert.Equal(12, data.m_AI_Dic.Count);
		Assert.Equal(8, data.m_Chop_Dic.Count);
		Assert.Equal(3, data.m_Title_Dic.Count);
		Assert.Equal(6, data.m_Reward_Dic.Count);
		for (int id = 10000; id < 10027; id++) Assert.True(data.m_Food_Dic.ContainsKey(id));
		for (int id = 5000; id < 5012; id++) Assert.True(data.m_AI_Dic.ContainsKey(id));
		for (int id = 500; id < 506; id++) Assert.DoesNotContain("\r", data.m_Reward_Dic[id].description);
		for (int level = 1; level <= 5; level++)
		{
			Assert.Contains(data.m_Level_Dic.Values, l => l.difficulty == level && data.m_Title_Dic[l.title_ID].unlock);
		}
		Assert.True(data.m_SettingInfo.Integral_Win > 0);
	}

	[Fact]
	public void ATableInTheDataFolderReplacesTheShippedOneAndLosesItsLineEnds()
	{
		string dir = Play.NewDataDir();
		// Rows end in CRLF except the last; the loaded descriptions must carry neither ending.
		File.WriteAllText(Path.Combine(dir, "Reward.txt"), "500&&喝水\r\n501&&唱歌\r\n502&&跳舞");
		GlobalData data = Loaded(dir);
		Assert.Equal(3, data.m_Reward_Dic.Count);
		Assert.Equal("喝水", data.m_Reward_Dic[500].description);
		Assert.Equal("跳舞", data.m_Reward_Dic[502].description);
	}

	[Fact]
	public void PlayerDataSavedThroughPlayerPrefsLoadsBack()
	{
		string dir = Play.NewDataDir();
		GlobalData saved = Loaded(dir);
		saved.playerName = "Ann";
		saved.PlayerGold = 4072;
		saved.Playerintegral = 35;
		saved.isPVPUnlock = true;
		saved.curUsingChop = 1003;
		saved.m_Food_Dic[10020].unlock = true;
		saved.m_Chop_Dic[1003].unlock = true;
		saved.m_Reward_Dic[503].description = "唱歌";
		saved.SaveplayerInfo();

		GlobalData read = Loaded(dir);
		// Before LoadplayerInfo the flag comes from the table alone, so this false shows that the
		// later true is read from the saved prefs.
		Assert.False(read.m_Food_Dic[10020].unlock);
		read.LoadplayerInfo();
		read.LoadRewardInfo();
		Assert.Equal("Ann", read.playerName);
		Assert.Equal(4072, read.PlayerGold);
		Assert.Equal(35, read.Playerintegral);
		Assert.True(read.isPVPUnlock);
		Assert.Equal(1003, read.curUsingChop);
		Assert.True(read.m_Food_Dic[10020].unlock);
		Assert.True(read.m_Chop_Dic[1003].unlock);
		Assert.Equal("唱歌", read.m_Reward_Dic[503].description);
		Assert.Equal("12", PlayerPrefs.GetString("AIs").Length.ToString());
	}

	[Fact]
	public void UnderACommaDecimalLocaleTheTablesDecimalsReadAsWritten()
	{
		// Runs the game under de_DE with 1002 unlocked, then opens its intro and dumps the class
		// text.
		string output = Play.Run(Play.LaterStart
			+ "call Canvas/Start MainStart.PressChopsticks\nwait 0.1\nclick Canvas/Start/Chopsticks/MainScroll/Viewport/Content/1002\nwait 0.1\n"
			+ "show Canvas/Start/Chopsticks/Intro/Background/ClassText\n", Play.Saved("Chops\t10100000\n"), "de_DE.UTF-8");
		// The duel bonus of 1002 as the table has it ("0.004"), shown as a percentage in the locale's own format.
		string bonus = (Loaded(Play.NewDataDir()).m_Chop_Dic[1002].fightBonus * 100).ToString(CultureInfo.GetCultureInfo("de-DE"));
		// 0.004 × 100 = 0.4, which de-DE writes as "0,4", so the shown text must use the locale's
		// decimal comma.
		Assert.Contains("对决加成：+" + bonus + "%", Play.Shown(output, "Canvas/Start/Chopsticks/Intro/Background/ClassText"));
	}
}
