// One short test a job of ../shared/jobs.md, through the example's scenes, clicking the drawn buttons.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test shares the engine's static state and can only see drawn buttons and text through
/// GUI.drawn, which holds what the last frame drew.
/// </summary>
public class GameTests {
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Clearing PlayerPrefs gives each test an empty save, so anything a test needs is set before
	/// its scene loads. Redirecting Console keeps the "open" lines that Application.OpenURL prints.
	/// </summary>
	public GameTests() {
		PlayerPrefs.DeleteAll();
		Application.levels = Program.Scenes;
		Console.SetOut(output);
	}

	/// <summary>
	/// Wait(0.02f) rounds to exactly one frame, which runs Start, Update and OnGUI once so
	/// GUI.drawn holds the stage's first screen.
	/// </summary>
	static void Stage() {
		Application.Load(1);
		Program.Wait(0.02f);
	}

	/// <summary>
	/// The click goes to the centre of a rect from the previous frame, which falls inside Button's
	/// half-open bounds. which picks among same-styled entries in draw order, so 1 means the
	/// second.
	/// </summary>
	static void Click(string style, int which = 0) {
		Rect r = GUI.drawn.Where(d => d.style == style).ElementAt(which).rect;
		Application.Frame(0.02f, new Vector2(r.x + r.width / 2, r.y + r.height / 2));
	}

	/// <summary>
	/// Single throws unless the style was drawn exactly once last frame.
	/// </summary>
	static string Text(string style) { return GUI.drawn.Single(d => d.style == style).text; }

	static GameObject Find(string name) { return Application.objects.SingleOrDefault(o => o.name == name); }

	[Fact]
	public void MenuStartsTheStageAndOpensTheMarket() {
		Application.Load(0);
		Program.Wait(0.02f);
		Click("mainmore");
		Assert.Contains("open market://search?q=pub:Example Studio", output.ToString());
		// LoadLevel only takes effect at the end of the clicking frame, so the stage's Wall
		// appears after the next click and not before it.
		Assert.Null(Find("Wall"));
		Click("mainmenu");
		Assert.NotNull(Find("Wall"));
	}

	[Fact]
	public void FirstLaunchGrantsSixtyCoinsOnce() {
		Stage();
		Assert.Equal(60, PlayerPrefs.GetInt("coins"));
		PlayerPrefs.SetInt("coins", 5);
		Stage();
		Assert.Equal(5, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void MuteStopsTheMusicAndLastsAcrossSessions() {
		Stage();
		Click("mute");
		Assert.False(Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("muted"));
		Stage();
		Assert.False(Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		Click("mute");
		Assert.True(Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("muted"));
	}

	[Fact]
	public void HudShowsCoinsAndLevelAndOpensTheStore() {
		PlayerPrefs.SetInt("firstrun", 1);
		PlayerPrefs.SetInt("coins", 123);
		PlayerPrefs.SetInt("curlvl", 4);
		Stage();
		Assert.Equal("123", Text("coin"));
		Assert.Equal("4", Text("LevelStyle"));
		Click("mainmore");
		Assert.Contains("open market://", output.ToString());
	}

	[Fact]
	public void PrizeWindowShowsTheCountsAndCloses() {
		PlayerPrefs.SetInt("prizer1", 10);
		for (int i = 2; i <= 5; i++) PlayerPrefs.SetInt("prize" + i, i * 10);
		Stage();
		Click("prize");
		Assert.Equal(new[] { "10", "20", "30", "40", "50" }, GUI.drawn.Where(d => d.style == "prizecount").Select(d => d.text));
		Click("mainmore", 1);
		Assert.Contains("open market://", output.ToString());
		Click("close");
		// The close click's own frame still draws the window before the button reports the click,
		// so one more frame is needed to see it gone.
		Program.Wait(0.02f);
		Assert.DoesNotContain(GUI.drawn, d => d.style == "windowstyle");
	}

	[Fact]
	public void WallRisesDropsTwentySecondsLaterAndComesBackAfterItsCooldown() {
		PlayerPrefs.SetInt("wallready", 1);
		Stage();
		Transform wall = Find("Wall").transform;
		Click("wall");
		Program.Wait(19);
		Assert.InRange(wall.position.y, 0.19f, 0.23f);
		// Six more seconds is 300 frames, taking the test 25 s past the click.
		Program.Wait(6);
		Assert.InRange(wall.position.y, -2.93f, -2.87f);
		Assert.Equal("5", Text("wall"));
		Program.Wait(300);
		Assert.Equal("", Text("wall"));
	}

	[Fact]
	public void NudgePushesEachCoinOnceThenCoolsDown() {
		PlayerPrefs.SetInt("nudgeready", 1);
		Stage();
		Click("nudge");
		Program.Wait(1);
		Vector3 push = new Vector3(0, 40, -40);
		// Velocity starts at zero and AddForce only adds, so each coin showing exactly one push
		// means it was pushed once.
		Assert.Equal(new[] { push, push, push }, Application.objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null).Select(b => b.velocity));
		Assert.Equal("3", Text("nudge"));
		Program.Wait(180);
		Assert.Equal("", Text("nudge"));
	}

	[Fact]
	public void CooldownsCountDownFromFirstLaunch() {
		Stage();
		Program.Wait(30);
		string[] seen = new string[6];
		for (int i = 0; i < 6; i++) {
			// Both digits are joined, so "53" reads wall 5 and nudge 3, sampled at 30, 90, 150,
			// 210, 270 and 330 s.
			seen[i] = Text("wall") + Text("nudge");
			Program.Wait(60);
		}
		Assert.Equal(new[] { "53", "42", "31", "2", "1", "" }, seen);
	}

	[Fact]
	public void CountdownDrawsItsDigitBetweenRanges() {
		PlayerPrefs.SetFloat("wallTimer", 239.95f);
		PlayerPrefs.SetFloat("nudgeTimer", 59.7f);
		Stage();
		Assert.Equal("2", Text("wall"));
		Assert.Equal("3", Text("nudge"));
	}

	[Fact]
	public void XpFillsTheBarAndLevelsUp() {
		PlayerPrefs.SetInt("curlvl", 2);
		PlayerPrefs.SetInt("currxp", 6);
		Stage();
		// 0.04 s is two frames; the stub's screen is 1920 by 1080.
		Program.Wait(0.04f);
		Rect fill = GUI.drawn.Single(d => d.style == "full").rect;
		Assert.Equal(567, fill.y, 3);
		Assert.Equal(108, fill.height, 3);
		PlayerPrefs.SetInt("currxp", 15);
		Program.Wait(0.04f);
		Assert.Equal(3, PlayerPrefs.GetInt("curlvl"));
		Assert.Equal(1, PlayerPrefs.GetInt("lvlup"));
		Assert.Equal(0, PlayerPrefs.GetFloat("lvlprog"));
		Assert.Equal(0, PlayerPrefs.GetInt("currxp"));
	}

	[Theory]
	[InlineData(50, 60)]
	[InlineData(495, 500)]
	[InlineData(600, 600)]
	public void IdleCoinsComeOneEveryNineMinutesUpTo500(int coins, int expected) {
		PlayerPrefs.SetInt("firstrun", 1);
		PlayerPrefs.SetInt("coins", coins);
		// The saved time is DateTime.ToBinary text. For 95 minutes at one coin per nine, 10 coins
		// come in: 50 becomes 60, 495 stops at 500, and 600 is left as it is.
		PlayerPrefs.SetString("sysString", DateTime.Now.AddMinutes(-95).ToBinary().ToString());
		Stage();
		Assert.Equal(expected, PlayerPrefs.GetInt("coins"));
		// Quit sends OnApplicationQuit and writes PlayerPrefs.txt.
		Application.Quit();
		Assert.InRange(DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("sysString"))), DateTime.Now.AddMinutes(-1), DateTime.Now);
	}

	[Fact]
	public void RemoveafterDestroysItsObjectAfterTwoSeconds() {
		Stage();
		// With the stage's first frame, this is 91 frames (1.82 s), and the next wait brings it to
		// 101 (2.02 s).
		Program.Wait(1.8f);
		Assert.NotNull(Find("Effect"));
		Program.Wait(0.2f);
		Assert.Null(Find("Effect"));
	}
}
