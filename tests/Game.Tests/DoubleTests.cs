/*
 * Plays the two-player mode through the host and checks the screens it passes through. Most tests
 * run a whole example and read successive dumps of a path by index. The rest replay the opening of
 * an example, cut with Until, and append their own commands, so they depend on those examples'
 * first lines. Play.Saved prepares player data such as the PVPUnlock, AIs and Chops flags that the
 * rolls draw from.
 */
using System.IO;
using Xunit;

// The two-player mode, played through the host: the match screen, grabs and specials, the duel,
// and a whole match to the game-over.
public class DoubleTests
{
	/// <summary>
	/// Index 0 and 1 of a path are its first and second dump: the match screen is shown and then
	/// hidden, the countdown goes from img_3 to img_2, and food 10004 moves from layer 0 to layer
	/// 8.
	/// </summary>
	[Fact]
	public void RollsReadyAndTheCountdownLeadToTheFirstServing()
	{
		string output = Play.Example("double.txt");
		Assert.Contains("text=\"成功解锁同屏对战\"", Play.Shown(output, "Canvas/Start/ViewAds/AdsAnima/AdsResult/AdsResultText"));
		Assert.Contains("Match, ", Play.Shown(output, "Canvas/Game"));
		Assert.Contains("ChopsticksOne(off)", Play.Shown(output, "Canvas/Game"));
		Assert.Contains("text=\"小吃货\"", Play.Shown(output, "Canvas/Game/Match/Red/Name", 2));
		Assert.Contains("sprite=5000 ", Play.Shown(output, "Canvas/Game/Match/Blue/Avatar"));
		Assert.Contains("sprite=1000spr ", Play.Shown(output, "Canvas/Game/ChopsticksTwo/One"));
		Assert.Contains("sprite=img_zhunbei0 ", Play.Shown(output, "Canvas/Game/Match/RedReady/Image", 1));
		Assert.Contains("Match(off)", Play.Shown(output, "Canvas/Game", 1));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/Dice", 1));
		Assert.Contains("text=\"红油火锅\"", Play.Shown(output, "Canvas/UI/TwoPlayerStart/ThemeText"));
		Assert.Contains("sprite=img_3 ", Play.Shown(output, "Canvas/UI/TwoPlayerStart/Countdown"));
		Assert.Contains("sprite=img_2 ", Play.Shown(output, "Canvas/UI/TwoPlayerStart/Countdown", 1));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/TwoPlayerStart", 1));
		Assert.Contains("text=\"第一次上菜\"", Play.Shown(output, "Canvas/Game/ServingTime/ServingTimeText"));
		Assert.Contains("layer=0", Play.Shown(output, "Canvas/Game/Pot/10004"));
		Assert.Contains("color=RGBA(0.940, 0.270, 0.020, 0.800)", Play.Shown(output, "Canvas/Game/Pot/10004/Food(Clone)/Panel"));
		Assert.Contains("layer=8", Play.Shown(output, "Canvas/Game/Pot/10004", 1));
		Assert.Contains("Panel(off), fudong(Clone)", Play.Shown(output, "Canvas/Game/Pot/10004/Food(Clone)"));
	}

	[Fact]
	public void TheRollDrawsOnlyUnlockedCharactersAndChopsticks()
	{
		// Flags follow id order, so AIs 010000000001 leaves only 5001 and 5011 unlocked and Chops
		// 00000001 only 1007. Each side's name and avatar must therefore be one of those two
		// characters, and both chopstick pairs must be 1007.
		string data = Play.Saved("PVPUnlock\t1\nAIs\t010000000001\nChops\t00000001\n");
		string output = Play.Run("call Canvas/Loading LoadingMgr.AnimaOver\nwait 1\ncall Canvas/Loading LoadingMgr.changeToStart\n"
			+ "call Canvas/Start MainStart.DefenPlay\nwait 0.1\ncall Canvas/Game LayOutCtrl.StartRedRivalInvoke\n"
			+ "call Canvas/Game LayOutCtrl.StartBlueRivalInvoke\nwait 2.1\nshow Canvas/Game/Match/Red/Name\nshow Canvas/Game/Match/Red/Avatar\n"
			+ "show Canvas/Game/Match/Blue/Name\nshow Canvas/Game/Match/Blue/Avatar\nshow Canvas/Game/ChopsticksOne/Two\n"
			+ "show Canvas/Game/ChopsticksTwo/Two\n", data);
		foreach (string side in new[] { "Red", "Blue" })
		{
			string name = Play.Shown(output, "Canvas/Game/Match/" + side + "/Name");
			string avatar = Play.Shown(output, "Canvas/Game/Match/" + side + "/Avatar");
			Assert.True(name.Contains("text=\"辣妹子\"") && avatar.Contains("sprite=5001 ")
				|| name.Contains("text=\"雏鹰\"") && avatar.Contains("sprite=5011 "), name + avatar);
		}
		Assert.Contains("sprite=1007spr ", Play.Shown(output, "Canvas/Game/ChopsticksOne/Two"));
		Assert.Contains("sprite=1007spr ", Play.Shown(output, "Canvas/Game/ChopsticksTwo/Two"));
	}

	[Fact]
	public void GrabsFillEachSideAndTheDarkDishMakesTheOtherSick()
	{
		string output = Play.Example("double-grab.txt");
		Assert.Contains("pos=(542.5, -0.01, 0)", Play.Shown(output, "Canvas/Game/ChopsticksOne"));
		Assert.Contains("sprite=100001 ", Play.Shown(output, "Canvas/Game/ChopsticksTwo/iTems", 1));
		Assert.EndsWith("value=0.1", Play.Shown(output, "Canvas/Game/RivalDegree/BlueDegreeBar").TrimEnd());
		Assert.Contains("text=\"10%\"", Play.Shown(output, "Canvas/Game/RivalPercent/Text"));
		Assert.Contains("sprite=100041 ", Play.Shown(output, "Canvas/Game/ChopsticksOne/iTems", 1));
		// The bar holds 0.108333334, about 10.83%, yet the label reads 10%, so the label drops the
		// fraction rather than rounding up.
		Assert.Contains("value=0.108333334", Play.Shown(output, "Canvas/Game/MyDegree/RedDegreeBar"));
		Assert.Contains("text=\"10%\"", Play.Shown(output, "Canvas/Game/MyPercent/Text"));
		// Player two's miss marker is on the two-player screen, where the miss happened.
		string miss = Play.Shown(output, "Canvas/Game/Miss(Clone)");
		Assert.Contains("active=True", miss);
		Assert.Contains("AnimationEventMgr", miss);
		// W greys to 0.5 while its side is held up and returns to white afterwards.
		Assert.Contains("color=RGBA(0.500, 0.500, 0.500, 1.000)", Play.Shown(output, "Canvas/Game/2PWASD/ButtonW"));
		Assert.Contains("color=RGBA(1.000, 1.000, 1.000, 1.000)", Play.Shown(output, "Canvas/Game/2PWASD/ButtonW", 1));
		Assert.Contains("sprite=100231 ", Play.Shown(output, "Canvas/Game/ChopsticksTwo/iTems", 2));
		Assert.Contains("text=\"10%\"", Play.Shown(output, "Canvas/Game/RivalPercent/Text", 1));
		// Player two's dark dish turns on HeiMy and greys player one's W; player one's percent
		// falls from 10% to 5%, and the red bar ends at 0.
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Game/SpEffect/HeiMy"));
		Assert.Contains("color=RGBA(0.500, 0.500, 0.500, 1.000)", Play.Shown(output, "Canvas/Game/WASD/ButtonW"));
		Assert.Contains("text=\"5%\"", Play.Shown(output, "Canvas/Game/MyPercent/Text", 2));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Game/SpEffect/HeiMy", 1));
		Assert.Contains("color=RGBA(1.000, 1.000, 1.000, 1.000)", Play.Shown(output, "Canvas/Game/WASD/ButtonW", 1));
		Assert.EndsWith("value=0", Play.Shown(output, "Canvas/Game/MyDegree/RedDegreeBar", 1).TrimEnd());
	}

	[Fact]
	public void TheDuelCountsTapsOnlyAfterStartFightAndKnocksBackTheSideItLeansAgainst()
	{
		string output = Play.Example("double-clash.txt");
		Assert.Contains("RedText, BlueText", Play.Shown(output, "Canvas/Fight"));
		Assert.Contains("WASD(off), 2PWASD(off)", Play.Shown(output, "Canvas/Game"));
		// The slider starts at 0.5 and moves with the counted taps to 0.56, within float error.
		Assert.Contains("value=0.5\n", Play.Shown(output, "Canvas/Fight/Slider", 1));
		Assert.Contains("value=0.55999994", Play.Shown(output, "Canvas/Fight/Slider", 2));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Fight", 1));
		Assert.Contains("sprite=img_ku1 ", Play.Shown(output, "Canvas/Game/EmotionMy(Clone)"));
		Assert.Contains("sprite=img_dese ", Play.Shown(output, "Canvas/Game/Emotion(Clone)"));
		Assert.Contains("pos=(0, 498.85, 0)", Play.Shown(output, "Canvas/Game/ChopsticksTwo"));
		// The first dump is not yet at -542.5 and the second is, so the knock-back lands on
		// ChopsticksOne after the duel.
		Assert.DoesNotContain("pos=(0, -542.5, 0)", Play.Shown(output, "Canvas/Game/ChopsticksOne"));
		Assert.Contains("pos=(0, -542.5, 0) world=(0, -542.5, 100) rot=(0, 0, 0)", Play.Shown(output, "Canvas/Game/ChopsticksOne", 1));
	}

	[Fact]
	public void AMatchEndsWithTheWinnerCountsAndDiceAndTheMenuClearsTheCounts()
	{
		// Blue wins: the game-over screen shows the blue win image and counts 0 for red and 1 for
		// blue, with the second digit hidden. Back at the menu, the match screen shows the count
		// reset to 0.
		string output = Play.Example("double-match.txt");
		Assert.Contains("text=\"讲一个笑话\"", Play.Shown(output, "Canvas/UI/Dice/DiceInput"));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/UI/2PPauseInterface"));
		Assert.Contains("layer=0", Play.Shown(output, "Canvas/Game/Pot/10004", 1));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/2PPauseInterface", 1));
		Assert.Contains("layer=8", Play.Shown(output, "Canvas/Game/Pot/10004", 2));
		Assert.Contains("text=\"10%\"", Play.Shown(output, "Canvas/Game/RivalPercent/Text"));
		Assert.Contains("text=\"最后一次上菜\"", Play.Shown(output, "Canvas/Game/ServingTime/ServingTimeText", 1));
		Assert.Contains("UnlockTrans, Gameover\n", Play.Shown(output, "Canvas/UI"));
		Assert.Contains("sprite=img_win_lan ", Play.Shown(output, "Canvas/UI/Gameover/Image"));
		Assert.Contains("sprite=img_0 ", Play.Shown(output, "Canvas/UI/Gameover/RedCount/Image0"));
		Assert.Contains("sprite=img_1 ", Play.Shown(output, "Canvas/UI/Gameover/BlueCount/Image0"));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/Gameover/BlueCount/Image1"));
		Assert.Contains("text=\"讲一个笑话\"", Play.Shown(output, "Canvas/UI/Gameover/DiceText"));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/UI/Gameover"));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Game/Match"));
		Assert.Contains("sprite=img_0 ", Play.Shown(output, "Canvas/Game/RedVictoryNum/Image0"));
		Assert.Contains("sprite=img_1 ", Play.Shown(output, "Canvas/Game/BlueVictoryNum/Image0"));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Start"));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Game", 0));
		Assert.Contains("sprite=img_0 ", Play.Shown(output, "Canvas/Game/BlueVictoryNum/Image0", 1));
	}

	// An example's commands up to and including the first line that starts with `last`.
	static string Until(string example, string last)
	{
		// Searching for "\n" + last misses a match on the very first line, and +1 moves to the
		// start of the matched line. If last is absent, -1 + 1 = 0 and only the first line is
		// kept. A final line without a newline makes the second IndexOf return -1, and the result
		// is empty.
		string text = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "examples", example));
		int at = text.IndexOf("\n" + last) + 1;
		return text.Substring(0, text.IndexOf('\n', at) + 1);
	}

	[Fact]
	public void ASecondRoundShowsTheChopsticksChosenInBetween()
	{
		string data = Play.Saved("PVPUnlock\t1\nChops\t00000001\n");
		// One round: start two-player play, ready both sides, then wait 5.6 s before dumping
		// player one's chopsticks.
		string round = "call Canvas/Start MainStart.DefenPlay\ncall Canvas/Game LayOutCtrl.RedReady\ncall Canvas/Game LayOutCtrl.BlueReady\nwait 5.6\n"
			+ "show Canvas/Game/ChopsticksOne/One\n";
		// Between the rounds the script pauses, returns to the menu, chooses 1007 with Use, and
		// closes the intro and the panel. Setting localScale to zero ends each close clip, since
		// panels close when their clip scales the image to zero.
		string output = Play.Run("call Canvas/Loading LoadingMgr.AnimaOver\nwait 1\ncall Canvas/Loading LoadingMgr.changeToStart\n" + round
			+ "call Canvas/UI UICtrl.DoublePauseBtn\ncall Canvas/UI UICtrl.ToMainStart\ncall Canvas/Start MainStart.PressChopsticks\nwait 0.1\n"
			+ "click Canvas/Start/Chopsticks/MainScroll/Viewport/Content/1007\nwait 0.1\nclick Canvas/Start/Chopsticks/Intro/Background/Use\n"
			+ "call Canvas/Start/Chopsticks CollectionCtrl.PressInfoClose\nwait 0.1\nset Canvas/Start/Chopsticks/Intro/Background Transform.localScale 0,0,0\n"
			+ "call Canvas/Start MainStart.PressChopsticksReturn\nwait 0.1\nset Canvas/Start/Chopsticks/MenuImage Transform.localScale 0,0,0\nwait 0.1\n" + round, data);
		Assert.Contains("sprite=1000spr ", Play.Shown(output, "Canvas/Game/ChopsticksOne/One"));
		Assert.Contains("sprite=1007spr ", Play.Shown(output, "Canvas/Game/ChopsticksOne/One", 1));
	}

	[Fact]
	public void PlayerTwoTurnsWhilePlayerOneEats()
	{
		// Player one aims at 10004 and grabs it, as in double-grab.txt; while the pair slides off
		// with the dish, player two holds A for 15 frames: 15° clockwise from 180.
		string output = Play.Run(Until("double-grab.txt", "wait 5.6")
			+ "down Canvas/Game/WASD/ButtonD\nwait 1.567\nup Canvas/Game/WASD/ButtonD\nwait 1\n"
			+ "down Canvas/Game/WASD/ButtonW\nwait 0.367\nup Canvas/Game/WASD/ButtonW\nwait 0.5\nshow Canvas/Game/ChopsticksOne/iTems\n"
			+ "down Canvas/Game/2PWASD/ButtonA\nwait 0.25\nup Canvas/Game/2PWASD/ButtonA\nshow Canvas/Game/ChopsticksTwo\n");
		Assert.Contains("sprite=100041 ", Play.Shown(output, "Canvas/Game/ChopsticksOne/iTems"));
		// Holding for 0.25 s gives the 15 frames at 60 a second, so z falls from 180 to 165; the
		// grabbed 100041 on player one's side shows both acted at once.
		Assert.Contains("rot=(0, 0, 165)", Play.Shown(output, "Canvas/Game/ChopsticksTwo"));
	}

	[Fact]
	public void ADriftingDishLandsOnItsNewSlotAndOneWithNoFreeNeighbourStays()
	{
		// 13 s after the serving one 10000 has drifted from (69, 171) to the empty slot right of it.
		string start = Until("double-grab.txt", "wait 5.6");
		string output = Play.Run(start + "wait 13\nshow Canvas/Game/Pot/#29\nshow Canvas/Game/Pot/#30\nshow Canvas/Game/Pot/#30/Food(Clone)\n");
		// The old slot #29 is left inactive at (69, 171), while #30, 80 units to the right at x
		// 149, now holds the food at its own origin.
		Assert.Contains("active=False inHierarchy=False pos=(69, 171, 0)", Play.Shown(output, "Canvas/Game/Pot/#29"));
		Assert.Contains("world=(149, 171, 100)", Play.Shown(output, "Canvas/Game/Pot/#30"));
		Assert.Contains("pos=(0, 0, 0) world=(149, 171, 100)", Play.Shown(output, "Canvas/Game/Pot/#30/Food(Clone)"));
		// With every empty slot taken (#4 to #24), no dish has anywhere to go: none moves, nothing fails.
		string taken = "";
		// A Stone child in each of slots #4 to #24 fills every free neighbour.
		for (int i = 4; i <= 24; i++) taken += "new Canvas/Game/Pot/#" + i + "/Stone\n";
		output = Play.Run(start + taken + "wait 8\nshow Canvas/Game/Pot\n");
		Assert.DoesNotContain("MoveFood(Clone)", Play.Shown(output, "Canvas/Game/Pot"));
	}

	[Fact]
	public void TheDuelsFireBurstIsNotRestartedWhileTheTipsRestTogether()
	{
		// The last burst starts when the tips last meet, about 2.4 s after StartFight, and lives 5 s;
		// restarted on every frame they rest, it would live on until 7.7 s.
		string output = Play.Run(Until("double-clash.txt", "call Canvas/Fight/duijue AnimationEventMgr.StartFight")
			+ "wait 7.3\nshow Canvas/Game/huoxing\nwait 0.25\nshow Canvas/Game/huoxing\n");
		// Counted from StartFight, the burst is alive at 7.3 s, before its end near 7.4 s, and
		// dead at 7.55 s, short of the 7.7 s a restarted burst would reach.
		Assert.Contains("alive=True", Play.Shown(output, "Canvas/Game/huoxing"));
		Assert.Contains("alive=False", Play.Shown(output, "Canvas/Game/huoxing", 1));
	}
}
