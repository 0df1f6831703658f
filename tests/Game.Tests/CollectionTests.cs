/*
 * Drives the four collection panels through scripted runs of the host and checks both what was
 * shown and what was saved. Each test copies the prepared folder into a fresh data directory with
 * Prepared, which can also replace its PlayerPrefs.txt, then runs an example script or an inline
 * one built on ToMenu. Expected names and prices come from the shipped tables through Row rather
 * than being written out, so a changed table changes the expectation too. Saved state is read back
 * with Prefs, where unlock flags are strings holding one character per item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The four collection panels (foods, themes, characters, chopsticks), played through the host
// from the prepared data folder of the examples (straight to the menu, 600 gold, 60 points).
public class CollectionTests
{
	/// <summary>
	/// Prefix of every inline script in this class; the commands appended to it assume the Start
	/// canvas is already up.
	/// </summary>
	const string ToMenu = Play.LaterStart;

	/// <summary>
	/// Copies every file of examples/collection-data into a fresh folder first, and only then
	/// overwrites PlayerPrefs.txt when prefs is given, so the given text wins over the copied file;
	/// prefs is raw file text, one key, tab and value per line, as in
	/// "Glods\t0\ndailyAdsCount\t1\n".
	/// </summary>
	static string Prepared(string prefs = null)
	{
		string dir = Play.NewDataDir();
		string from = Path.Combine(AppContext.BaseDirectory, "examples", "collection-data");
		foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
		if (prefs != null) File.WriteAllText(Path.Combine(dir, "PlayerPrefs.txt"), prefs);
		return dir;
	}

	static Dictionary<string, string> Prefs(string dir)
	{
		// Only the first two tab fields of a line are used; a line without a tab throws
		// IndexOutOfRangeException and a repeated key makes ToDictionary throw.
		return File.ReadAllLines(Path.Combine(dir, "PlayerPrefs.txt")).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]);
	}

	static string[] Row(string table, string id = null)
	{
		// Lines are split on CRLF and each line on the literal "&&", so "500&&a&&b" becomes
		// ["500", "a", "b"]; the first row whose first field equals id is returned, or the very
		// first row when id is null, and an id that is not there makes First throw.
		string[] lines = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Settings", table + ".txt")).Split("\r\n");
		return lines.Select(l => Regex.Split(l, "&&")).First(r => id == null || r[0] == id);
	}

	/// <summary>
	/// Gold paid by one rewarded video, read from field 13 of the first Settings row; the ad tests
	/// add it to the expected balance.
	/// </summary>
	static int AdGold => int.Parse(Row("Settings")[13]);

	// The Using mark is on (a child "Using", not "Using(off)").
	static bool Using(string shown)
	{
		// \b stops a longer word ending in Using from matching, and since . does not cross a
		// newline the child must sit on the children line itself.
		return Regex.IsMatch(shown, @"children: .*\bUsing(,|$|\n)");
	}

	/// <summary>
	/// Index 0 of each panel is its state while open and index 1 after closing. Gold digits run
	/// from Image0 up, units first: 600 has three digits, so Image0 to Image2 are on, Image3 and
	/// Image4 are off, and Image2 carries the hundreds digit 6; the 60 points need two digit
	/// images.
	/// </summary>
	[Fact]
	public void EachPanelOpensAndClosesWhenItsClipScalesMenuImageToZero()
	{
		string output = Play.Example("collections.txt", Prepared());
		foreach (string panel in new[] { "Menus", "Theme", "Rival", "Chopsticks" })
		{
			Assert.Contains("active=True", Play.Shown(output, "Canvas/Start/" + panel));
			Assert.Contains("active=False", Play.Shown(output, "Canvas/Start/" + panel, 1));
		}
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Start/StartInterface/Buttons"));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Start/Menus/MenuImage"));
		Assert.Contains("trigger=Close", Play.Shown(output, "Canvas/Start/Menus/MenuImage"));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Start/StartInterface/Buttons", 1));
		Assert.Contains("children: Image0, Image1, Image2, Image3(off), Image4(off)", Play.Shown(output, "Canvas/Start/Gold"));
		Assert.Contains("sprite=img_6", Play.Shown(output, "Canvas/Start/Gold/Image2"));
		Assert.Contains("children: Image0, Image1, Image2(off)", Play.Shown(output, "Canvas/Start/Point"));
	}

	/// <summary>
	/// Food 10008 costs 60 points (field 12), the same as the prepared player's 60, so it unlocks
	/// while 10009 stays "???". The intro for 10003 takes its title from field 1, its text from
	/// field 13 and its experience target from field 16. Its picture alternates between two
	/// sprites, and after closing the title is back to "???".
	/// </summary>
	[Fact]
	public void FoodsUnlockByPointsAndTheIntroShowsTheTable()
	{
		string data = Prepared();
		string output = Play.Example("foods.txt", data);
		string[] food = Row("Food", "10003");
		Assert.Equal("60", Row("Food", "10008")[12]);
		Assert.Contains("tag=True", Play.Shown(output, "Canvas/Start/Menus/MainScroll/Viewport/Content/10008"));
		Assert.Contains("text=\"" + Row("Food", "10008")[1] + "\"", Play.Shown(output, "Canvas/Start/Menus/MainScroll/Viewport/Content/10008/Text"));
		Assert.Contains("text=\"???\"", Play.Shown(output, "Canvas/Start/Menus/MainScroll/Viewport/Content/10009/Text"));
		Assert.Equal("111111111000000000000001111", Prefs(data)["Foods"]);
		Assert.Contains("text=\"" + food[1] + "\"", Play.Shown(output, "Canvas/Start/Menus/Intro/Background/TitleText"));
		Assert.Contains("text=\"" + food[13] + "\n", Play.Shown(output, "Canvas/Start/Menus/Intro/Background/IntroText"));
		Assert.Contains("text=\"4/" + food[16] + "\"", Play.Shown(output, "Canvas/Start/Menus/Intro/Background/Exp/ExpNum"));
		Assert.Contains("sprite=100030", Play.Shown(output, "Canvas/Start/Menus/Intro/Background/IntroImage"));
		Assert.Contains("sprite=100031", Play.Shown(output, "Canvas/Start/Menus/Intro/Background/IntroImage", 1));
		Assert.Contains("sprite=100030", Play.Shown(output, "Canvas/Start/Menus/Intro/Background/IntroImage", 2));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Start/Menus/Intro", 1));
		Assert.Contains("text=\"???\"", Play.Shown(output, "Canvas/Start/Menus/Intro/Background/TitleText", 1));
	}

	/// <summary>
	/// Theme 101 costs field 14; after paying, the rest of the 600 is too little for 102, so its
	/// confirm opens the video offer and 102 stays locked. The video adds AdGold, which gives the
	/// balance 600 - price + AdGold. "110" holds the flags of the three themes, with the first two
	/// unlocked.
	/// </summary>
	[Fact]
	public void AThemeUnlocksWithGoldAndWithoutEnoughTheVideoAddsAdGold()
	{
		string data = Prepared();
		string output = Play.Example("themes.txt", data);
		string price = Row("Title", "101")[14];
		Assert.Contains("text=\"" + price + "\"", Play.Shown(output, "Canvas/Start/Theme/Unlock/Background/UnlockGoldText"));
		Assert.Contains("tag=True", Play.Shown(output, "Canvas/Start/Theme/MainScroll/Viewport/Content/101", 1));
		Assert.Contains("text=\"" + Row("Title", "101")[1] + "\"", Play.Shown(output, "Canvas/Start/Theme/CollectionUnlock(Clone)/TitleText"));
		Assert.Contains("trigger=Close", Play.Shown(output, "Canvas/Start/Theme/CollectionUnlock(Clone)", 1));
		// After its close clip, the unlock popup clone is removed from the panel's children, not
		// merely hidden.
		Assert.DoesNotContain("CollectionUnlock", Play.Shown(output, "Canvas/Start/Theme"));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Start/Theme/ViewAds"));
		Assert.Contains("tag=False", Play.Shown(output, "Canvas/Start/Theme/MainScroll/Viewport/Content/102"));
		Assert.Contains("获得" + AdGold + "金币", Play.Shown(output, "Canvas/Start/Theme/ViewAds/AdsResult/AdsResultText"));
		Dictionary<string, string> prefs = Prefs(data);
		Assert.Equal("110", prefs["Titles"]);
		Assert.Equal(600 - int.Parse(price) + AdGold, int.Parse(prefs["Glods"]));
	}

	/// <summary>
	/// Character 5001 costs field 15 of its Fight row. Buying it moves the Using mark from 5000 to
	/// 5001, saves curUsingAvatar as 5001 and disables the intro's Use button for the character
	/// already in use.
	/// </summary>
	[Fact]
	public void ACharacterUnlocksWithGoldIsUsedAndWithoutEnoughTheVideoAddsAdGold()
	{
		string data = Prepared();
		string output = Play.Example("characters.txt", data);
		string price = Row("Fight", "5001")[15];
		Assert.Contains("text=\"可解锁\"", Play.Shown(output, "Canvas/Start/Rival/MainScroll/Viewport/Content/5001/Text"));
		Assert.Contains("text=\"" + price + "\"", Play.Shown(output, "Canvas/Start/Rival/Unlock/Background/UnlockGoldText"));
		Assert.Contains("text=\"" + Row("Fight", "5001")[1] + "\"", Play.Shown(output, "Canvas/Start/Rival/CollectionUnlock(Clone)/TitleText"));
		Assert.True(Using(Play.Shown(output, "Canvas/Start/Rival/MainScroll/Viewport/Content/5000")));
		Assert.False(Using(Play.Shown(output, "Canvas/Start/Rival/MainScroll/Viewport/Content/5000", 1)));
		Assert.True(Using(Play.Shown(output, "Canvas/Start/Rival/MainScroll/Viewport/Content/5001", 1)));
		Assert.Contains("Button: enabled=False", Play.Shown(output, "Canvas/Start/Rival/Intro/Background/Use"));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Start/Rival/ViewAds"));
		Dictionary<string, string> prefs = Prefs(data);
		Assert.Equal("110000000000", prefs["AIs"]);
		Assert.Equal("5001", prefs["curUsingAvatar"]);
		Assert.Equal(600 - int.Parse(price) + AdGold, int.Parse(prefs["Glods"]));
	}

	/// <summary>
	/// This is the character flow run on the chopsticks table, where the price is field 11: the
	/// Using mark moves from 1000 to 1001, which is saved as curUsingChop.
	/// </summary>
	[Fact]
	public void ChopsticksUnlockWithGoldAreUsedAndWithoutEnoughTheVideoAddsAdGold()
	{
		string data = Prepared();
		string output = Play.Example("chopsticks.txt", data);
		string price = Row("Chopsticks", "1001")[11];
		Assert.True(Using(Play.Shown(output, "Canvas/Start/Chopsticks/MainScroll/Viewport/Content/1000")));
		Assert.False(Using(Play.Shown(output, "Canvas/Start/Chopsticks/MainScroll/Viewport/Content/1001", 1)));
		Assert.Contains("text=\"" + price + "\"", Play.Shown(output, "Canvas/Start/Chopsticks/Unlock/Background/UnlockGoldText"));
		Assert.Contains("text=\"" + Row("Chopsticks", "1001")[1] + "\"", Play.Shown(output, "Canvas/Start/Chopsticks/CollectionUnlock(Clone)/TitleText"));
		Assert.False(Using(Play.Shown(output, "Canvas/Start/Chopsticks/MainScroll/Viewport/Content/1000", 1)));
		Assert.True(Using(Play.Shown(output, "Canvas/Start/Chopsticks/MainScroll/Viewport/Content/1001", 2)));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Start/Chopsticks/ViewAds"));
		Dictionary<string, string> prefs = Prefs(data);
		Assert.Equal("11000000", prefs["Chops"]);
		Assert.Equal("1001", prefs["curUsingChop"]);
		Assert.Equal(600 - int.Parse(price) + AdGold, int.Parse(prefs["Glods"]));
	}

	/// <summary>
	/// Video-only items skip the gold dialog. Gold stays 600 and dailyAdsCount stays 0, so these
	/// videos neither pay gold nor use up the daily gold-video count. 5011 is the last of the 12
	/// AIs flags and 1004 the fifth Chops flag.
	/// </summary>
	[Fact]
	public void Character5011AndChopsticks1004UnlockThroughTheirVideosForNoGold()
	{
		string data = Prepared();
		string output = Play.Example("video-unlocks.txt", data);
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Start/Rival/Unlock"));
		Assert.Contains("text=\"观看一段视频即可解锁\"", Play.Shown(output, "Canvas/Start/Rival/ViewAds/Background/AdsText"));
		Assert.Contains("text=\"" + Row("Fight", "5011")[1] + "\"", Play.Shown(output, "Canvas/Start/Rival/MainScroll/Viewport/Content/5011/Text", 1));
		Assert.Contains("text=\"" + Row("Chopsticks", "1004")[1] + "\"", Play.Shown(output, "Canvas/Start/Chopsticks/CollectionUnlock(Clone)/TitleText"));
		Dictionary<string, string> prefs = Prefs(data);
		Assert.Equal("100000000001", prefs["AIs"]);
		Assert.Equal("10001000", prefs["Chops"]);
		Assert.Equal("600", prefs["Glods"]);
		Assert.Equal("0", prefs["dailyAdsCount"]);
	}

	[Fact]
	public void ACharacterWhoseConditionIsUnmetShowsItsProgressInsteadOfAPrice()
	{
		string output = Play.Run(ToMenu + "call Canvas/Start MainStart.PressRival\nwait 0.1\n"
			+ "click Canvas/Start/Rival/MainScroll/Viewport/Content/5002\ncall Canvas/Start/Rival CollectionCtrl.IntroUnlockBtn\n"
			+ "show Canvas/Start/Rival/Unlock/Background\nshow Canvas/Start/Rival/Unlock/Background/LockFrame/UnlockText\n"
			+ "click Canvas/Start/Rival/MainScroll/Viewport/Content/5003\ncall Canvas/Start/Rival CollectionCtrl.IntroUnlockBtn\n"
			+ "show Canvas/Start/Rival/Unlock/Background/LockFrame/UnlockText\n", Prepared());
		// A locked character swaps the price controls for the lock frame: the gold text, Cancel
		// and Confirm are off, and LockConfirm and LockFrame are on.
		Assert.Contains("children: Image, UnlockGoldText(off), Cancel(off), Confirm(off), LockConfirm, LockFrame", Play.Shown(output, "Canvas/Start/Rival/Unlock/Background"));
		// The progress reads current/required: 5002 sets the player's 60 points against field 14,
		// and 5003 shows 0 against field 17.
		Assert.Contains("text=\"60/" + Row("Fight", "5002")[14] + "\"", Play.Shown(output, "Canvas/Start/Rival/Unlock/Background/LockFrame/UnlockText"));
		Assert.Contains("text=\"0/" + Row("Fight", "5003")[17] + "\"", Play.Shown(output, "Canvas/Start/Rival/Unlock/Background/LockFrame/UnlockText", 1));
	}

	[Fact]
	public void WithNoGoldTheConfirmOffersTheVideoUntilTheDailyLimit()
	{
		// The player starts with no gold and one video already counted today.
		string data = Prepared("Glods\t0\ndailyAdsCount\t1\n");
		string output = Play.Run(ToMenu + "call Canvas/Start MainStart.PressTheme\nwait 0.1\n"
			+ "click Canvas/Start/Theme/MainScroll/Viewport/Content/101\ncall Canvas/Start/Theme CollectionCtrl.PressUnlockConfirm\n"
			+ "show Canvas/Start/Theme/ViewAds\ncall Canvas/Start/Theme CollectionCtrl.CollectionViewAds\n"
			+ "show Canvas/Start/Theme/ViewAds/AdsResult/AdsResultText\ncall Canvas/Start/Theme CollectionCtrl.CollectionViewAds\n"
			+ "show Canvas/Start/Theme/ViewAds/AdsResult/AdsResultText\n", data);
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Start/Theme/ViewAds"));
		// The first video pays AdGold and uses up the daily count; the second shows the limit
		// message and pays nothing, so Glods ends at exactly AdGold and the theme stays locked at
		// "100".
		Assert.Contains("获得" + AdGold + "金币\n剩余获取次数:0次", Play.Shown(output, "Canvas/Start/Theme/ViewAds/AdsResult/AdsResultText"));
		Assert.Contains("今日广告获取金币已达上限", Play.Shown(output, "Canvas/Start/Theme/ViewAds/AdsResult/AdsResultText", 1));
		Dictionary<string, string> prefs = Prefs(data);
		Assert.Equal(AdGold.ToString(), prefs["Glods"]);
		Assert.Equal("100", prefs["Titles"]);
	}
}
