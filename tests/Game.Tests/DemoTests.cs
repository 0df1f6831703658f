/*
 * Checks the PoolManager demo scenes and the joystick pair against two example runs. Each run
 * happens once and its output is shared by the tests, which cut it up with After and Play.Shown.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The PoolManager demos and the joystick pair, built and played through the host.
public class DemoTests
{
	/// <summary>
	/// Lazy runs each example only on first use, and every test reads that one output, so no test
	/// may rely on running first.
	/// </summary>
	static readonly Lazy<string> pools = new Lazy<string>(() => Play.Example("pools.txt"));
	static readonly Lazy<string> joystick = new Lazy<string>(() => Play.Example("joystick.txt"));

	// What a command printed: the lines after it, up to the next command.
	static string After(string output, string command, int nth = 0)
	{
		// Each pass searches from one past the previous hit, so nth = 1 skips the first match. The
		// slice starts at the command line and stops before the next "\n> ". If no command
		// follows, end is -1 and Substring throws.
		int at = -1;
		for (int i = 0; i <= nth; i++) at = output.IndexOf("> " + command + "\n", at + 1);
		Assert.True(at >= 0, "no command " + command);
		int end = output.IndexOf("\n> ", at + 1);
		return output.Substring(at, end - at);
	}

	[Fact]
	public void OnCreatedDelegateExampleRunsWhenItsPoolIsMade()
	{
		Assert.Contains("RunMe ran for pool Shapes", After(pools.Value, "set Shapes GameObject.active true"));
	}

	[Fact]
	public void OnSpawnedExampleLogsEachSpawnAndDespawnOfOneReusedInstance()
	{
		string output = pools.Value;
		Assert.Contains("OnSpawned running for 'Shape(Clone)' in pool 'Shapes'", After(output, "call Shapes/Pool SpawnPool.Spawn Prefabs/Shape"));
		Assert.Contains("OnDespawned unning for 'Shape(Clone)' in pool 'Shapes'", After(output, "call Shapes/Pool SpawnPool.Despawn Shapes/Pool/Shape(Clone)"));
		Assert.Contains("OnSpawned running", After(output, "call Shapes/Pool SpawnPool.Spawn Prefabs/Shape", 1));
		Assert.Contains("children: Shape(Clone)\n", Play.Shown(output, "Shapes/Pool"));
	}

	// How many spawns of a clone were logged.
	static int Spawns(string output, string clone)
	{
		// Regex.Escape makes the parentheses in names like "Particle(Clone)" match literally.
		return Regex.Matches(output, "OnSpawned running for '" + Regex.Escape(clone) + "'").Count;
	}

	[Fact]
	public void ReallySimpleParticleSpawnerSpawnsAPlayingParticleEverySecondAndReusesDeadOnes()
	{
		// With eight spawns but at most seven particles in the pool, at least one spawn reused a
		// finished particle.
		Assert.Equal(8, Spawns(pools.Value, "Particle(Clone)"));
		Assert.InRange(Regex.Matches(Play.Shown(pools.Value, "Sparks/Pool"), "Particle\\(Clone\\)").Count, 1, 7);
		string particle = Play.Shown(pools.Value, "Sparks/Pool/Particle(Clone)");
		Assert.Contains("pos=(10, 20, 0)", particle);
		Assert.Contains("alive=True", particle);
	}

	[Fact]
	public void ReallySimpleAudioSpawnerPitchesEachEffectAndRunsItsMusicSequence()
	{
		string output = pools.Value;
		// The dump writes a dot as the decimal point, so the pitch is parsed with the invariant
		// culture; a value within 0.7–1.4 other than 1 shows that the spawner changed it.
		float pitch = float.Parse(Regex.Match(Play.Shown(output, "Sounds/Spawner/Effect(Clone)"), "pitch=([0-9.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
		Assert.InRange(pitch, 0.7f, 1.4f);
		Assert.NotEqual(1f, pitch);
		string[] music = Enumerable.Range(0, 4).Select(i => Play.Shown(output, "Sounds/Spawner/Music(Clone)", i)).ToArray();
		Assert.Contains("isPlaying=True", music[0]);
		Assert.Contains("active=False", music[1]);
		Assert.Contains("isPlaying=False", music[1]);
		Assert.Contains("active=True", music[2]);
		Assert.Contains("isPlaying=True", music[2]);
		Assert.Contains("active=False", music[3]);
		Assert.Contains("isPlaying=False", music[3]);
		Assert.Equal(4, Spawns(output, "Effect(Clone)"));
		Assert.Contains("children: Effect(Clone), Music(Clone)\n", Play.Shown(output, "Sounds/Spawner", 2));
	}

	[Fact]
	public void ParticleWaitTestWaitsOutTheEmitterThenDespawnsAfterTwoSecondsAndReusesOneObject()
	{
		string output = pools.Value;
		Assert.Contains("children: Burst(Clone)\n", Play.Shown(output, "Waits/Pool"));
		Assert.Contains("pos=(0, 5, 0)", Play.Shown(output, "Waits/Pool/Burst(Clone)"));
		// A despawn followed at once by a spawn in the same pool is the one Burst being reused;
		// this turns up after both waits, and three spawns that leave one child confirm it.
		Regex reused = new Regex("OnDespawned unning for 'Burst\\(Clone\\)' in pool 'Waits'.\nOnSpawnedExample \\| OnSpawned running");
		Assert.Matches(reused, After(output, "wait 6"));
		Assert.Matches(reused, After(output, "wait 1.9"));
		Assert.Equal(3, Spawns(output, "Burst(Clone)"));
		Assert.Contains("children: Burst(Clone)\n", Play.Shown(output, "Waits/Pool", 2));
	}

	[Fact]
	public void DeleteAndCreateInSameFrameRemakesItsPoolThenDestroysEveryPool()
	{
		string output = pools.Value;
		// Cuts the output at the Remake command and splits it on the waits; Skip(1) drops the text
		// before the first wait, leaving what each of the three waits printed.
		string[] waits = output.Substring(output.IndexOf("> set Remake GameObject.active true")).Split("> wait ").Skip(1).ToArray();
		Assert.Equal(3, waits.Length);
		Assert.All(waits, w => Assert.Single(Regex.Matches(w, "RunMe ran for pool Remade")));
		Assert.Contains("active=True", Play.Shown(output, "RemadePool(Clone)", 1));
		Assert.EndsWith("children: Listener", Play.Shown(output, "Shapes").TrimEnd());
		Assert.EndsWith("children: Spawner", Play.Shown(output, "Sparks").TrimEnd());
		Assert.EndsWith("children: Test", Play.Shown(output, "Waits").TrimEnd());
	}

	[Fact]
	public void YaoGanPullsAKnobPastTheRadiusBackOntoItAndLeavesOneInside()
	{
		// (60, 80) lies 100 from the origin, on the rim, while (-30, 40) lies 50 from it and is
		// kept as it is.
		Assert.Contains("pos=(60, 80, 0)", Play.Shown(joystick.Value, "Pad/Viewport/Joy"));
		Assert.Contains("pos=(-30, 40, 0)", Play.Shown(joystick.Value, "Pad/Viewport/Joy", 1));
	}

	[Fact]
	public void UsingYaoGanMovesByTheKnobOffsetOverFivePerSecond()
	{
		Assert.Contains("pos=(0, 0, 0)", Play.Shown(joystick.Value, "Pad/Player"));
		// Each step adds a fifth of the knob offset: (60, 80) / 5 = (12, 16), then (12, 16) +
		// (-30, 40) / 5 = (6, 24).
		Assert.Contains("pos=(12, 16, 0)", Play.Shown(joystick.Value, "Pad/Player", 1));
		Assert.Contains("pos=(6, 24, 0)", Play.Shown(joystick.Value, "Pad/Player", 2));
	}
}
