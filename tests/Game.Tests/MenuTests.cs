/*
 * Drives the main menu through the host and checks both what `show` printed and what the run left
 * in its data folder. Each test plays an example script or builds one from Restart plus `call`,
 * `set` and `show` commands. Play.Shown picks the nth printed block for an object, so the order of
 * shows in a script decides which index each assertion reads. Several tests reuse a data folder
 * for a second run to check what persists.
 */
using System.IO;
using System.Linq;
using Xunit;

// The main menu and what opens from it: name entry, the gold and two-player videos, settings, rank.
public class MenuTests
{
	// A later start: the loading ends and, past the first run, the menu opens.
	const string Restart = Play.LaterStart;

	/// <summary>
	/// PlayerPrefs.txt holds one tab-separated key and value per line; Single throws if the key is
	/// absent or repeated, so the test fails instead of reading a wrong row.
	/// </summary>
	static string Saved(string dataDir, string key)
	{
		return File.ReadAllLines(Path.Combine(dataDir, "PlayerPrefs.txt")).Select(l => l.Split('\t')).Single(p => p[0] == key)[1];
	}

	static string SavedFile(string dataDir, string name)
	{
		// Strips a leading byte-order mark, so a file written with one still equals "1" or "0".
		return File.ReadAllText(Path.Combine(dataDir, name)).Trim('\uFEFF');
	}

	static string Menu(int gold, int points, string script)
	{
		// Glods and integrals are the keys holding gold and points. Play.Saved also writes
		// Login.txt, so the run takes the later-start path into the menu rather than the guide.
		return Play.Run(Restart + script, Play.Saved("Glods\t" + gold + "\nintegrals\t" + points + "\n"));
	}

	[Fact]
	public void TheMenuDrawsSavedGoldAndPointsAsDigitsAndScrollsTheWaves()
	{
		string output = Menu(4072, 35, "show Canvas/Start/Gold\nshow Canvas/Start/Gold/Image0\nshow Canvas/Start/Gold/Image1\nshow Canvas/Start/Gold/Image2\n"
			+ "show Canvas/Start/Gold/Image3\nshow Canvas/Start/Point\nshow Canvas/Start/Point/Image0\nshow Canvas/Start/Point/Image1\n");
		// Image0 holds the lowest digit: 4072 gives 2, 7, 0, 4 in Image0 to Image3, and the unused
		// fifth image is off. Likewise 35 fills two of three.
		Assert.Contains("children: Image0, Image1, Image2, Image3, Image4(off)", Play.Shown(output, "Canvas/Start/Gold"));
		string[] digits = { "img_2", "img_7", "img_0", "img_4" };
		for (int i = 0; i < 4; i++) Assert.Contains("sprite=" + digits[i], Play.Shown(output, "Canvas/Start/Gold/Image" + i));
		Assert.Contains("children: Image0, Image1, Image2(off)", Play.Shown(output, "Canvas/Start/Point"));
		Assert.Contains("sprite=img_5", Play.Shown(output, "Canvas/Start/Point/Image0"));
		Assert.Contains("sprite=img_3", Play.Shown(output, "Canvas/Start/Point/Image1"));

		// 123456 has six digits but there are only five images; all five stay on and show 9 at
		// both ends, not the number's own digits.
		string rich = Menu(123456, 0, "show Canvas/Start/Gold\nshow Canvas/Start/Gold/Image0\nshow Canvas/Start/Gold/Image4\n");
		Assert.EndsWith("children: Image0, Image1, Image2, Image3, Image4", Play.Shown(rich, "Canvas/Start/Gold").TrimEnd());
		Assert.Contains("sprite=img_9", Play.Shown(rich, "Canvas/Start/Gold/Image0"));
		Assert.Contains("sprite=img_9", Play.Shown(rich, "Canvas/Start/Gold/Image4"));

		string waves = Play.Example("menu.txt");
		string wave = "Canvas/Start/StartInterface/Background01/TitleCN/WaveDownOne";
		// Between the two shows in menu.txt the wave's x fell from 373.5 to 358.5, so it scrolls
		// left.
		Assert.Contains("pos=(373.5, -567, 0)", Play.Shown(waves, wave));
		Assert.Contains("pos=(358.5, -567, 0)", Play.Shown(waves, wave, 1));
	}

	[Fact]
	public void TheNameEntrySavesTheTypedNameOrADefault()
	{
		string data = Play.NewDataDir();
		string output = Play.Example("name.txt", data);
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/InputName", 1));
		Assert.Equal("Ann", Saved(data, "Name"));

		string empty = Play.NewDataDir();
		// The same script with the typed name emptied; an empty entry saves the built-in default
		// name.
		Play.Run(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "examples", "name.txt")).Replace("\"Ann\"", "\"\""), empty);
		Assert.Equal("路人甲", Saved(empty, "Name"));
	}

	[Fact]
	public void TwoGoldVideosADayAddTheirGoldAndTheThirdIsRefused()
	{
		// Points this process's settings load at a fresh, empty folder, so the expected reward is
		// read from the same settings table the host uses.
		System.Environment.SetEnvironmentVariable("GAME_DATA_DIR", Play.NewDataDir());
		GlobalData table = new GlobalData();
		table.LoadSettings();
		int adGold = table.m_SettingInfo.AD_gold;
		string data = Play.NewDataDir();
		string output = Play.Example("gold-video.txt", data);
		string result = "Canvas/Start/ViewAds/AdsAnima/AdsResult/AdsResultText";
		Assert.Contains("text=\"观看一段视频即可获得金币\"", Play.Shown(output, "Canvas/Start/ViewAds/AdsAnima/Background/AdsResultText"));
		Assert.Contains("text=\"获得" + adGold + "金币\n剩余获取次数:1次\"", Play.Shown(output, result));
		Assert.Contains("text=\"获得" + adGold + "金币\n剩余获取次数:0次\"", Play.Shown(output, result, 1));
		Assert.Contains("text=\"今日广告获取金币已达上限\n请明日再尝试!\"", Play.Shown(output, result, 2));
		// The third show of Image2 is the hundreds digit after two rewards: with an AD_gold of
		// 150, 300 / 100 % 10 gives img_3.
		Assert.Contains("sprite=img_" + (2 * adGold / 100 % 10), Play.Shown(output, "Canvas/Start/Gold/Image2", 2));
		Assert.Equal((2 * adGold).ToString(), Saved(data, "Glods"));
		Assert.Equal("2", Saved(data, "dailyAdsCount"));
		// The second show of the animation panel has the Close trigger set while still active; the
		// outer ViewAds object ends hidden.
		Assert.Contains("trigger=Close", Play.Shown(output, "Canvas/Start/ViewAds/AdsAnima", 1));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Start/ViewAds/AdsAnima", 1));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Start/ViewAds"));

		// A later start the same day: a save (a new name on the rank board) keeps the limit.
		string again = Play.Run(Restart + "call Canvas/Start MainStart.PressRank\nwait 0.1\n"
			+ "set Canvas/UI/Rank/Background/ChangeName/InputName InputField.text \"Bob\"\ncall Canvas/UI UICtrl.SaveRankName\nwait 0.1\n"
			+ "call Canvas/Start MainStart.PressStartViewAds\ncall Canvas/Start MainStart.ShowVideo\nshow " + result + "\n", data);
		// The refusal appears on this run's first try, and Glods still holds exactly two rewards
		// from the first run.
		Assert.Contains("text=\"今日广告获取金币已达上限\n请明日再尝试!\"", Play.Shown(again, result));
		Assert.Equal((2 * adGold).ToString(), Saved(data, "Glods"));
	}

	[Fact]
	public void TheUnlockVideoOpensTwoPlayerPlay()
	{
		string data = Play.NewDataDir();
		string output = Play.Example("pvp-unlock.txt", data);
		Assert.Contains("text=\"观看一段视频解锁同屏对战\"", Play.Shown(output, "Canvas/Start/ViewAds/AdsAnima/Background/AdsResultText"));
		Assert.Contains("text=\"成功解锁同屏对战\"", Play.Shown(output, "Canvas/Start/ViewAds/AdsAnima/AdsResult/AdsResultText"));
		Assert.Equal("1", Saved(data, "PVPUnlock"));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Start/ViewAds", 1));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Start"));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Game"));
	}

	[Fact]
	public void SettingsSwitchMusicAndEffectsAndSaveTheEditedPunishments()
	{
		string data = Play.NewDataDir();
		string output = Play.Example("settings.txt", data);
		string music = "Canvas/UI/Settings/Background/Music";
		// The music sprite follows playback: btn_yinyue1 while MainTitle is not playing,
		// btn_yinyue0 once it plays again.
		Assert.Contains("sprite=btn_yinyue1", Play.Shown(output, music, 1));
		Assert.DoesNotContain("clip=MainTitle isPlaying=True", Play.Shown(output, "Canvas", 1));
		Assert.Contains("sprite=btn_yinyue0", Play.Shown(output, music, 2));
		Assert.Contains("clip=MainTitle isPlaying=True", Play.Shown(output, "Canvas", 2));
		Assert.Contains("sprite=btn_yinxiao1", Play.Shown(output, "Canvas/UI/Settings/Background/SoundEffects"));
		// Music and effects are kept in single-value files, not in PlayerPrefs.
		Assert.Equal("1", SavedFile(data, "Music.txt"));
		Assert.Equal("0", SavedFile(data, "Loud.txt"));
		// The placeholder shows the saved punishment cut short with an ellipsis, while
		// rewardInfo503 keeps the full text.
		Assert.Contains("text=\"学狗叫三声再转一圈...\"", Play.Shown(output, "Canvas/UI/Settings/Edit/503/Placeholder"));
		Assert.Equal("跳一支舞", Saved(data, "rewardInfo500"));
		Assert.Equal("学狗叫三声再转一圈然后坐下", Saved(data, "rewardInfo503"));
		Assert.Equal("唱一首歌", Saved(data, "rewardInfo501"));
		// Sibling order changes as panels open: opening Edit leaves Panel and Edit last, and later
		// shows check the order after each switch.
		Assert.EndsWith("Staff(off), Panel, Edit", Play.Shown(output, "Canvas/UI/Settings").TrimEnd());
		Assert.Contains("children: Panel, Background, Staff(off), Edit(off)", Play.Shown(output, "Canvas/UI/Settings", 1));
		Assert.Contains("children: Background, Panel, Staff, Edit(off)", Play.Shown(output, "Canvas/UI/Settings", 2));
		Assert.Contains("children: Panel, Background, Staff(off), Edit(off)", Play.Shown(output, "Canvas/UI/Settings", 3));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Guide"));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Guide", 1));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/Settings", 4));

		// A new run on the same folder keeps the effects sprite loaded from Loud.txt, and a single
		// MusicBtn press writes 0.
		string again = Play.Run(Restart + "call Canvas/Start MainStart.PressSettings\nshow Canvas/UI/Settings/Background/SoundEffects\ncall Canvas/UI UICtrl.MusicBtn\n", data);
		Assert.Contains("sprite=btn_yinxiao1", Play.Shown(again, "Canvas/UI/Settings/Background/SoundEffects"));
		Assert.Equal("0", SavedFile(data, "Music.txt"));
	}

	[Fact]
	public void TheRankPlacesThePlayerByPointsAndTakesANewName()
	{
		string data = Play.NewDataDir();
		string output = Play.Example("rank.txt", data);
		string rows = "Canvas/UI/Rank/Background/PointScroll/Viewport/Content/";
		Assert.Contains("text=\"1.火锅之神\"", Play.Shown(output, rows + "#0"));
		Assert.Contains("text=\"9.路过的吃货\"", Play.Shown(output, rows + "#8"));
		// With 100 points the player takes the tenth row of the points board, below the entries in
		// rows one and nine, and CurData shows that record.
		Assert.Contains("text=\"10.Ann\"", Play.Shown(output, rows + "#9"));
		Assert.Contains("text=\"100\"", Play.Shown(output, rows + "#9/PointText"));
		Assert.Contains("text=\"最高纪录：100\"", Play.Shown(output, "Canvas/UI/Rank/Background/ChangeName/CurData"));
		Assert.Contains("text=\"10.初来乍到\"", Play.Shown(output, "Canvas/UI/Rank/Background/WinScroll/Viewport/Content/#9"));
		Assert.Contains("text=\"最高纪录：0\"", Play.Shown(output, "Canvas/UI/Rank/Background/ChangeName/CurData", 1));
		// After the rename the tenth row reads Bob, Name is saved, and the rank panel is closed.
		Assert.Contains("text=\"10.Bob\"", Play.Shown(output, rows + "#9", 1));
		Assert.Equal("Bob", Saved(data, "Name"));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/Rank"));
	}
}
