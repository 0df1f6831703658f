using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The single-player mode, played through the host: a round from the menu, a clash, whole matches and
// the buttons around them. Expected values come from the tables the game reads.
public class SingleTests
{
	// A row of a table in the host's Resources/Settings, split into its fields.
	static string[] Row(string table, int id)
	{
		string[] lines = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Settings", table + ".txt")).Split("\r\n");
		return Regex.Split(lines.Single(l => l.StartsWith(id + "&&")), "&&");
	}

	// A copy of a table in the data folder, which the game reads in place of its own, with one field
	// of some rows changed.
	static void Table(string data, string table, int field, params (int id, string value)[] rows)
	{
		string[] lines = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Settings", table + ".txt")).Split("\r\n");
		foreach ((int id, string value) in rows)
		{
			int at = Array.FindIndex(lines, l => l.StartsWith(id + "&&"));
			string[] fields = Regex.Split(lines[at], "&&");
			fields[field] = value;
			lines[at] = string.Join("&&", fields);
		}
		File.WriteAllText(Path.Combine(data, table + ".txt"), string.Join("\r\n", lines));
	}

	static string[] Settings()
	{
		return Regex.Split(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Settings", "Settings.txt")), "&&");
	}

	static Dictionary<string, string> Prefs(string dataDir)
	{
		return File.ReadAllLines(Path.Combine(dataDir, "PlayerPrefs.txt")).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]);
	}

	static string Get(string shown, string key)
	{
		return Regex.Match(shown, key + "=\"?([^\"\\s]*)").Groups[1].Value;
	}

	// The gold the player's grabs made: every eaten food's count times its money_Create.
	static int GoldEaten(Dictionary<string, string> prefs)
	{
		int gold = 0;
		for (int id = 10000; id <= 10026; id++) gold += int.Parse(prefs[id + "foodTotalCount"]) * int.Parse(Row("Food", id)[4]);
		return gold;
	}

	[Fact]
	public void ARoundFromTheMenuChoosesTheRivalCountsDownAndGrabsMissesAndTheRivalEats()
	{
		string data = Play.NewDataDir();
		string output = Play.Example("single.txt", data);
		string rival = Get(Play.Shown(output, "Canvas/Single/Match/Blue/Name", 1), "text");
		Assert.NotEqual(rival, Get(Play.Shown(output, "Canvas/Single/Match/Blue/Name"), "text"));
		Assert.Equal(rival, Get(Play.Shown(output, "Canvas/Single/RivalName/Text"), "text"));
		Assert.Equal(rival, Get(Play.Shown(output, "Canvas/UI/SinglePlayerStart/RivalName"), "text"));
		Assert.Equal(Row("Title", 100)[1], Get(Play.Shown(output, "Canvas/UI/SinglePlayerStart/ThemeText"), "text"));
		for (int i = 0; i < 4; i++) Assert.Equal("img_" + (3 - i), Get(Play.Shown(output, "Canvas/UI/SinglePlayerStart/Countdown", i), "sprite"));
		Assert.Contains("text=\"第一次上菜\"", Play.Shown(output, "Canvas/Single/ServingTime/ServingTimeText"));

		// The grab of 10005 with avatar 5000 on theme 100: the taste and the kind both match.
		string[] food = Row("Food", 10005), avatar = Row("Fight", 5000);
		Assert.Contains("layer=8", Play.Shown(output, "Canvas/Single/Pot/10005", 1));
		Assert.Contains("sprite=100051", Play.Shown(output, "Canvas/Single/ChopsticksOne/iTems", 1));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Single/Pot/10005", 2));
		float full = (float)(int.Parse(food[3]) + int.Parse(avatar[5]) + int.Parse(avatar[7])) / int.Parse(avatar[3]);
		Assert.Equal(full, float.Parse(Get(Play.Shown(output, "Canvas/Single/MyDegree/MyDegreeBar"), "value")), 5);
		Assert.Equal((int)(full * 100) + "%", Get(Play.Shown(output, "Canvas/Single/MyPercent/Text"), "text"));
		Assert.Equal("img_" + food[4], Get(Play.Shown(output, "Canvas/Single/Gold/Image0"), "sprite"));
		Assert.Equal("1", Prefs(data)["10005foodCount"]);

		// The miss: a new marker, with the kong sprite; the buttons grey and deaf for a second.
		int before = Regex.Matches(Play.Shown(output, "Canvas/Single", 1), "Miss\\(Clone\\)").Count;
		Assert.True(Regex.Matches(Play.Shown(output, "Canvas/Single", 2), "Miss\\(Clone\\)").Count > before);
		Assert.Contains("sprite=img_kong", Play.Shown(output, "Canvas/Single/Miss(Clone)"));
		Assert.Contains("color=RGBA(0.500, 0.500, 0.500, 1.000)", Play.Shown(output, "Canvas/Single/WASD/ButtonA"));
		Assert.Contains("rot=(-0, 0, 329)", Play.Shown(output, "Canvas/Single/ChopsticksOne", 2));
		Assert.Contains("rot=(-0, 0, 329)", Play.Shown(output, "Canvas/Single/ChopsticksOne", 3));
		Assert.Contains("color=RGBA(1.000, 1.000, 1.000, 1.000)", Play.Shown(output, "Canvas/Single/WASD/ButtonA", 1));

		// The rival (5001) ate a 10004: Feed_degree plus its taste bonus, of its own Feed_degree.
		string[] rivalRow = Row("Fight", 5001);
		float rivalFull = (float)(int.Parse(Row("Food", 10004)[3]) + int.Parse(rivalRow[5])) / int.Parse(rivalRow[3]);
		Assert.Equal(rivalFull, float.Parse(Get(Play.Shown(output, "Canvas/Single/RivalDegree/RivalDegreeBar"), "value")), 5);
		Assert.Contains("sprite=100041", Play.Shown(output, "Canvas/Single/ChopsticksTwo/iTems"));
	}

	[Fact]
	public void AClashOpensTheDuelWhereTapsCountAfterStartFightAndTheLoserIsKnockedBack()
	{
		string output = Play.Example("single-clash.txt");
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Fight"));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Fight", 1));
		Assert.Contains("value=0.5", Play.Shown(output, "Canvas/Fight/Slider"));
		float tap = 0.02f + float.Parse(Row("Chopsticks", 1000)[6]);
		Assert.Equal(0.5f - 5 * tap, float.Parse(Get(Play.Shown(output, "Canvas/Fight/Slider", 1), "value")), 4);
		Assert.True(float.Parse(Get(Play.Shown(output, "Canvas/Fight/Slider", 2), "value")) > 0.5f - 5 * tap);
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Fight", 3));
		Assert.Contains("pos=(0, -525, 0) world=(0, -525, 100) rot=(0, 0, 0)", Play.Shown(output, "Canvas/Single/ChopsticksOne", 1));
		float y1 = float.Parse(Regex.Match(Play.Shown(output, "Canvas/Single/ChopsticksTwo", 1), "pos=\\([-\\d.]+, ([-\\d.]+)").Groups[1].Value);
		float y2 = float.Parse(Regex.Match(Play.Shown(output, "Canvas/Single/ChopsticksTwo", 2), "pos=\\([-\\d.]+, ([-\\d.]+)").Groups[1].Value);
		Assert.True(y2 > y1);
		Assert.Contains("sprite=img_ku", Play.Shown(output, "Canvas/Single/Emotion(Clone)"));
	}

	[Fact]
	public void WonMatchesGrantGoldPointsStreakAndExpOnceEachAndThePointsUnlockACharacter()
	{
		string data = Play.NewDataDir();
		string output = Play.Example("single-win.txt", data);
		Dictionary<string, string> prefs = Prefs(data);
		int win = int.Parse(Settings()[7]), winExp = int.Parse(Row("Fight", 5000)[18]), levelExp = int.Parse(Row("Fight", 5000)[20]);
		for (int n = 0; n < 3; n++)
		{
			Assert.Contains("sprite=img_bao", Play.Shown(output, "Canvas/UI/LevelResultOne", n));
			string over = Play.Shown(output, "Canvas/UI/SingleGameover", 2 * n);
			Assert.Contains("active=True", over);
			Assert.Contains("WinBack, LoseBack(off), Continue, Restart(off)", over);
			Assert.Equal("img_" + (n + 1), Get(Play.Shown(output, "Canvas/UI/SingleGameover/VictoryNum/Image0", n), "sprite"));
			Assert.Equal("+" + winExp, Get(Play.Shown(output, "Canvas/UI/SingleGameover/Exp/PlusNum", n), "text"));
			Assert.Equal(winExp * (n + 1) + "/" + levelExp, Get(Play.Shown(output, "Canvas/UI/SingleGameover/Exp/ExpNum", n), "text"));
			Assert.Equal((float)winExp * (n + 1) / levelExp, float.Parse(Get(Play.Shown(output, "Canvas/UI/SingleGameover/Exp/Slider", n), "value")), 5);
			Assert.Equal("img_" + win / 10, Get(Play.Shown(output, "Canvas/UI/SingleGameover/PointNum/Image1", n), "sprite"));
		}
		// Continue hides the results and shows the next Match panel.
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/SingleGameover", 1));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Single/Match"));
		Assert.Contains("children: 0, 1, 2, 3, 4(off)", Play.Shown(output, "Canvas/UI/SingleGameover/MainScroll/Viewport/Content"));

		Assert.Equal((3 * win).ToString(), prefs["integrals"]);
		Assert.Equal(GoldEaten(prefs).ToString(), prefs["Glods"]);
		Assert.Equal("3", prefs["curInarow"]);
		Assert.Equal("3", prefs["maxInarow"]);
		Assert.Equal((3 * winExp).ToString(), prefs["5000avatarExp"]);

		// 30 points: character 5001 with its popup, foods 10003 and 10007 silently; nothing before.
		Assert.DoesNotContain("Unlock(Clone)", Play.Shown(output, "Canvas/UI/UnlockTrans", 1));
		Assert.Contains("children: Unlock(Clone)", Play.Shown(output, "Canvas/UI/UnlockTrans", 2));
		Assert.Equal(Row("Fight", 5001)[14] + "/" + Row("Fight", 5001)[14], Get(Play.Shown(output, "Canvas/UI/UnlockTrans/Unlock(Clone)/TitleText"), "text"));
		Assert.Contains("sprite=5001", Play.Shown(output, "Canvas/UI/UnlockTrans/Unlock(Clone)/IntroImage"));
		Assert.Equal('1', prefs["avatarInfo"][1]);
		Assert.Equal('1', prefs["Foods"][3]);
		Assert.Equal('1', prefs["Foods"][7]);
	}

	[Fact]
	public void ALostMatchLowersTheExpBarAndTheKeepStreakVideoGivesTheStreakBack()
	{
		string data = Play.NewDataDir();
		string output = Play.Example("single-loss.txt", data);
		Dictionary<string, string> prefs = Prefs(data);
		string[] avatar = Row("Fight", 5000);
		int winExp = int.Parse(avatar[18]), loseExp = int.Parse(avatar[19]), levelExp = int.Parse(avatar[20]);
		string over = Play.Shown(output, "Canvas/UI/SingleGameover");
		Assert.Contains("WinBack(off), LoseBack, Continue(off), Restart, ViewAdsBtn", over);
		Assert.Equal("-" + loseExp, Get(Play.Shown(output, "Canvas/UI/SingleGameover/Exp/PlusNum"), "text"));
		Assert.Equal(winExp - loseExp + "/" + levelExp, Get(Play.Shown(output, "Canvas/UI/SingleGameover/Exp/ExpNum", 1), "text"));
		float falling = float.Parse(Get(Play.Shown(output, "Canvas/UI/SingleGameover/Exp/Slider", 1), "value"));
		Assert.True(falling < (float)winExp / levelExp && falling > (float)(winExp - loseExp) / levelExp);
		Assert.Equal((float)(winExp - loseExp) / levelExp, float.Parse(Get(Play.Shown(output, "Canvas/UI/SingleGameover/Exp/Slider", 2), "value")), 5);
		Assert.Equal("img_1", Get(Play.Shown(output, "Canvas/UI/SingleGameover/VictoryNum/Image0"), "sprite"));
		Assert.Equal("img_" + Settings()[8], Get(Play.Shown(output, "Canvas/UI/SingleGameover/PointNum/Image0"), "sprite"));
		Assert.DoesNotContain("Unlock(Clone)", Play.Shown(output, "Canvas/UI/UnlockTrans"));
		Assert.Equal((int.Parse(Settings()[7]) + int.Parse(Settings()[8])).ToString(), prefs["integrals"]);
		Assert.Equal(GoldEaten(prefs).ToString(), prefs["Glods"]);
		Assert.Equal((winExp - loseExp).ToString(), prefs["5000avatarExp"]);

		Assert.Contains("text=\"观看广告即可保持连胜\"", Play.Shown(output, "Canvas/UI/SingleGameover/ViewAds/Background/AdsText"));
		Assert.Contains("text=\"成功获得广告援助!\"", Play.Shown(output, "Canvas/UI/SingleGameover/ViewAds/AdsResult/AdsResultText"));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/SingleGameover", 1));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Single/Match"));
		Assert.Equal("img_1", Get(Play.Shown(output, "Canvas/Single/VictoryNum/Image0"), "sprite"));
		Assert.Equal("1", prefs["curInarow"]);
		Assert.Equal("1", prefs["InarowAdsCount"]);
	}

	[Fact]
	public void PauseFreezesTheRoundTheTripleVideoTriplesTheNextGrabsAndRestartAndMainLeaveIt()
	{
		string data = Play.NewDataDir();
		string output = Play.Example("single-menu.txt", data);
		Assert.Contains("active=True", Play.Shown(output, "Canvas/UI/PauseInterface"));
		string at = Regex.Match(Play.Shown(output, "Canvas/Single/ChopsticksTwo"), "pos=\\([^)]*\\)").Value;
		Assert.Contains(at, Play.Shown(output, "Canvas/Single/ChopsticksTwo", 1));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/PauseInterface", 1));
		Assert.DoesNotContain(at, Play.Shown(output, "Canvas/Single/ChopsticksTwo", 2));

		Assert.Contains("LoseBack, ", Play.Shown(output, "Canvas/UI/SingleGameover"));
		Assert.Contains("text=\"观看广告下一场获得食材三倍\"", Play.Shown(output, "Canvas/UI/SingleGameover/ViewAds/Background/AdsText"));
		Assert.Contains("text=\"成功获得广告援助!\"", Play.Shown(output, "Canvas/UI/SingleGameover/ViewAds/AdsResult/AdsResultText"));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/SingleGameover", 1));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Single/Match"));
		Assert.Contains("sprite=100011", Play.Shown(output, "Canvas/Single/ChopsticksOne/iTems"));
		Dictionary<string, string> prefs = Prefs(data);
		Assert.Equal("1", prefs["IsTripleFood"]);
		Assert.Equal("3", prefs["10001foodCount"]);

		Assert.Contains("active=True", Play.Shown(output, "Canvas/Start"));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Single", 1));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI", 1));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Single/Match", 1));
	}

	// A later start from a prepared data folder, straight into a round: its Match panel's clip ends.
	static string Round(string data, string script)
	{
		return Play.Run(Play.LaterStart + "call Canvas/Start MainStart.SinglePlay\ncall Canvas/Single/Match AnimationEventMgr.MatchOver\n" + script, data);
	}

	// Doing nothing, the player loses the round: the rival eats until its bar is full.
	const string Lose = "wait 200\n";
	const string Exp = "show Canvas/UI/SingleGameover/Exp/ExpNum\nshow Canvas/UI/SingleGameover/Exp/Slider\n";

	[Fact]
	public void AtTheCapLevel9TheExpBarIsFullAndTheExpShownRaw()
	{
		// Character 5004 is full at 100, the fullness the debug button gives. Its Fight row: a win
		// +30, a loss -10, level 8 needs 450. A win from 440 reaches level 9 with 20, a loss leaves
		// 10; level 9 has no requirement, so neither shows over one.
		string output = Round(Play.Saved("curUsingAvatar\t5004\navatarInfo\t100010000000\n5004avatarLevel\t8\n5004avatarExp\t440\n"),
			"wait 12\ncall Canvas/Single SingleMgr.WinTest\nwait 5\nshow Canvas/UI/SingleGameover\n" + Exp
			+ "call Canvas/UI UICtrl.ContinueGame\nwait 0.5\ncall Canvas/Single/Match AnimationEventMgr.MatchOver\n" + Lose
			+ "show Canvas/UI/SingleGameover\n" + Exp);
		Assert.Contains("WinBack, LoseBack(off)", Play.Shown(output, "Canvas/UI/SingleGameover"));
		Assert.Contains("text=\"20\"", Play.Shown(output, "Canvas/UI/SingleGameover/Exp/ExpNum"));
		Assert.Equal("1", Get(Play.Shown(output, "Canvas/UI/SingleGameover/Exp/Slider"), "value"));
		Assert.Contains("WinBack(off), LoseBack,", Play.Shown(output, "Canvas/UI/SingleGameover", 1));
		Assert.Contains("text=\"10\"", Play.Shown(output, "Canvas/UI/SingleGameover/Exp/ExpNum", 1));
		Assert.Equal("1", Get(Play.Shown(output, "Canvas/UI/SingleGameover/Exp/Slider", 1), "value"));

		// A loss at level 9 with no exp goes back to level 8: the bar starts full and falls to 440/450.
		string down = Round(Play.Saved("5000avatarLevel\t9\n5000avatarExp\t0\n"), Lose + Exp);
		Assert.Contains("text=\"440/450\"", Play.Shown(down, "Canvas/UI/SingleGameover/Exp/ExpNum"));
		Assert.Equal(440f / 450, float.Parse(Get(Play.Shown(down, "Canvas/UI/SingleGameover/Exp/Slider"), "value")), 5);
	}

	[Fact]
	public void AfterThreeKeepStreakVideosTheResultsBackToTheMenuOffersTheVideoAgain()
	{
		string video = "call Canvas/UI UICtrl.PressStartViewAds\ncall Canvas/UI UICtrl.ShowVideo\ncall Canvas/UI UICtrl.PrtessAdsResultReturn\n"
			+ "wait 0.5\ncall Canvas/Single/Match AnimationEventMgr.MatchOver\n";
		string lost = Lose + "show Canvas/UI/SingleGameover\n";
		string output = Round(Play.Saved(""), lost + video + lost + video + lost + video + lost
			+ "call Canvas/UI UICtrl.ToMainStart\nwait 0.1\ncall Canvas/Start MainStart.SinglePlay\ncall Canvas/Single/Match AnimationEventMgr.MatchOver\n" + lost);
		for (int n = 0; n < 3; n++) Assert.Contains("LoseBack, Continue(off), Restart, ViewAdsBtn,", Play.Shown(output, "Canvas/UI/SingleGameover", n));
		Assert.Contains("RestartAds, ", Play.Shown(output, "Canvas/UI/SingleGameover", 3));
		Assert.Contains("ViewAdsBtn(off)", Play.Shown(output, "Canvas/UI/SingleGameover", 3));
		Assert.Contains("RestartAds(off)", Play.Shown(output, "Canvas/UI/SingleGameover", 4));
		Assert.Contains("LoseBack, Continue(off), Restart, ViewAdsBtn,", Play.Shown(output, "Canvas/UI/SingleGameover", 4));
	}

	[Fact]
	public void AMissingRivalAimsAtACellBesideItsDishNotDownTheMiddle()
	{
		// The player does nothing, so the first empty grab is the rival's: its tip ends 150 past the
		// pot's centre along its aim, which points at a cell next to the dish it went for.
		string output = Round(Play.Saved(""), "wait 48\nshow Canvas/Single/Miss(Clone)\n");
		float x = float.Parse(Regex.Match(Play.Shown(output, "Canvas/Single/Miss(Clone)"), " pos=\\(([-\\d.]+)").Groups[1].Value);
		Assert.True(Math.Abs(x) > 10, "the rival's empty grab went down the middle: x = " + x);
	}

	[Fact]
	public void ADriftedDishIsDrawnOnItsNewGridAndOneWithNoFreeNeighbourStays()
	{
		// The first dish to drift, a 10004, has reached (69, 171): its image sits on that grid.
		string output = Round(Play.Saved(""), "wait 27\nshow Canvas/Single/Pot/#79\nshow Canvas/Single/Pot/#79/Food(Clone)\n");
		Assert.Contains("world=(69, 171, 100)", Play.Shown(output, "Canvas/Single/Pot/#79"));
		Assert.Contains("pos=(0, 0, 0) world=(69, 171, 100)", Play.Shown(output, "Canvas/Single/Pot/#79/Food(Clone)"));
		// Half the pot filled: 36 s in, the dish picked to drift has every neighbour taken. It stays,
		// and nothing fails.
		string data = Play.Saved("");
		Table(data, "Title", 3, (100, "0.5"));
		output = Round(data, "wait 40\nshow Canvas/Single/Pot\n");
		Assert.DoesNotContain("MoveFood(Clone)", Play.Shown(output, "Canvas/Single/Pot"));
	}

	[Fact]
	public void EachDishOfASeasonedServingOnTheTomatoPotCountsByItsOwnProbability()
	{
		// Only theme 101 unlocked, so level 601, here with a seasoning in every serving. The counts
		// take one slot less than the 11 filled: 10 × 0.43 ≈ 4 of the first dish, 10002, and
		// 10 × 0.27 ≈ 3 of the second, 10001; the seasoning fills the rest.
		string data = Play.Saved("Titles\t010\n");
		Table(data, "Food", 9, (10001, "0.27"), (10002, "0.43"));
		Table(data, "Level", 14, (601, "3"));
		string pot = Play.Shown(Round(data, "wait 7.5\nshow Canvas/Single/Pot\n"), "Canvas/Single/Pot");
		Assert.Equal(4, Regex.Matches(pot, " 10002[,\\n]").Count);
		Assert.Equal(3, Regex.Matches(pot, " 10001[,\\n]").Count);
	}
}
