/*
 * Plays the loading screen and the first-run guide through the host. The checks read which objects
 * are active, and their texts, sprites and bar values, from the printed shows. The guide test then
 * reruns on the same data folder to show that Login.txt sends a later start past the guide.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The loading screen and the first-run guide, played through the host.
public class StartTests
{
	[Fact]
	public void LoadingFillsTheBarThroughItsTextsAndMakesTheScreens()
	{
		string output = Play.Example("loading.txt");
		// The loading text changes as the bar fills; the second show already reads 0.3.
		Assert.Contains("text=\"正在熬制锅底...\"", Play.Shown(output, "Canvas/Loading/Text"));
		Assert.Contains("value=0.3", Play.Shown(output, "Canvas/Loading/Slider", 1));
		Assert.Contains("text=\"正在准备食材...\"", Play.Shown(output, "Canvas/Loading/Text", 1));
		Assert.Contains("text=\"正在铺设桌布...\"", Play.Shown(output, "Canvas/Loading/Text", 2));
		Assert.Contains("text=\"准备完毕,等待客人入座...\"", Play.Shown(output, "Canvas/Loading/Text", 3));
		Assert.EndsWith("value=1", Play.Shown(output, "Canvas/Loading/Slider", 4).TrimEnd());
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Loading/Text", 4));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Loading/ChangeToStart"));
		// When loading ends, every screen exists but only Loading is active, and the title music
		// is playing.
		Assert.Contains("children: Loading, Fight(off), Guide(off), Game(off), Single(off), Start(off), UI(off)", Play.Shown(output, "Canvas"));
		Assert.Matches(new Regex("clip=MainTitle isPlaying=True"), Play.Shown(output, "Canvas"));
	}

	[Fact]
	public void TheGuideStepsThroughItsLeadsOnceAndThenTheMenuOpens()
	{
		string data = Play.NewDataDir();
		string output = Play.Example("first-run.txt", data);
		Assert.Contains("children: Lead00, Lead01(off), Lead02(off), Lead03(off), Lead04(off), Lead05(off)", Play.Shown(output, "Canvas/Guide"));
		for (int i = 1; i <= 5; i++) Assert.Contains("active=True", Play.Shown(output, "Canvas/Guide/Lead0" + i));
		Assert.Contains("active=False", Play.Shown(output, "Canvas/Guide", 1));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/UI/InputName"));
		Assert.Contains("MainStart: enabled=True", Play.Shown(output, "Canvas/Start"));
		Assert.Contains("active=True", Play.Shown(output, "Canvas/Start"));
		// Login.txt marks the guide as done; Play.Saved writes the same file to fake a later
		// start.
		Assert.Equal("1", File.ReadAllText(Path.Combine(data, "Login.txt")).Trim('\uFEFF'));

		// Play.LaterStart without its final wait, run on the same folder, so Login.txt skips the
		// guide.
		string again = Play.Run("call Canvas/Loading LoadingMgr.AnimaOver\nwait 1\ncall Canvas/Loading LoadingMgr.changeToStart\n"
			+ "show Canvas/Start\nshow Canvas/Loading\nshow Canvas/Guide\n", data);
		Assert.Contains("active=True", Play.Shown(again, "Canvas/Start"));
		Assert.Contains("active=False", Play.Shown(again, "Canvas/Loading"));
		Assert.Contains("active=False", Play.Shown(again, "Canvas/Guide"));
	}
}
