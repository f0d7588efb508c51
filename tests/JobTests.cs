/*
 * Checks the game's behaviour end to end through Example.Build and Example.Do, reading results
 * from the live scene, the scripts' fields and the lines Player prints. xUnit makes a new JobTests
 * for each test. Its constructor deletes the settings file, builds the scene and runs one frame,
 * so every test starts with all Start methods run under default settings. Parallel runs are turned
 * off because the scene, Player's state and the settings file are shared statics. Run fails the
 * test on any command Do rejects, and Asked matches one exact Java call whose only argument is the
 * activity.
 */
using System.Collections.Generic;
using System.Linq;
using Ralvoro.Notification.Toast;
using Ralvoro.Service;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of shared/jobs.md, through the example's scene and typed commands.</summary>
public class JobTests
{
	/// <summary>
	/// The text printed for the activity that the Java helpers fetch from UnityPlayer.
	/// </summary>
	const string Activity = "com.unity3d.player.UnityPlayer.currentActivity";
	readonly ControlView view;

	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		view = Example.Build();
		Player.Frame(Example.Step);
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Example.Do(line), line);
	}

	static bool Asked(string call) => Player.Lines.Contains("java: com.ralvoro.google." + call + "(" + Activity + ")");

	/// <summary>
	/// Taps Play and waits 120 frames, past the switch to the game page, which the Play test finds
	/// done by 1.2 s.
	/// </summary>
	static void InGame() => Run("tap Play", "wait 2");

	[Fact]
	public void Start_ShowsMenuWithDefaultsMusicAnalyticsAdsAndColourCycle()
	{
		Assert.True(view.m_objMenu.activeSelf);
		Assert.False(view.m_objGame.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("admob"));
		Assert.True(view.mc_audio.au_music.isPlaying);
		Assert.Equal("MusicOn", view.Img_sound.sprite.name);
		Assert.Contains("java: com.ralvoro.google.Analytics.trackSession(" + Activity + ", True)", Player.Lines);
		Assert.True(Asked("ManagerGoogle.bannerInit") && Asked("ManagerGoogle.interInit"));
		Run("wait 0.5");
		// After 30 frames the cycle is expected to have moved Play's green and Sound's red into
		// 0.3 to 0.6.
		Assert.InRange(view.mc_AutoColorButs.mh_butPlay.mh_spRen.color.g, 0.3f, 0.6f);
		Assert.InRange(view.mc_AutoColorButs.mh_butSound.mh_spRen.color.r, 0.3f, 0.6f);
	}

	[Fact]
	public void Play_PulsesSoundsAndFadesIntoTheGame()
	{
		Run("tap Play");
		// The tap shrinks the button to 0.98 of its size in the same frame, before any sound or
		// fade.
		Assert.Equal(0.98f, Player.Live("Play")[0].transform.localScale.x);
		Run("wait 0.3");
		Assert.Contains("sound: ClickPlay", Player.Lines);
		Assert.True(view.mc_fader.gameObject.activeSelf && view.m_objMenu.activeSelf);
		Run("wait 0.9");
		Assert.True(view.m_objGame.activeSelf && !view.m_objMenu.activeSelf);
		Assert.True(Asked("ManagerGoogle.interLoad"));
		Assert.Contains("java: com.ralvoro.google.Analytics.trackScreen(" + Activity + ", Main)", Player.Lines);
		Run("wait 1");
		Assert.False(view.mc_fader.gameObject.activeSelf);
		Assert.NotEmpty(Player.Live("Ball"));
		Color stopped = view.mc_AutoColorButs.mh_butPlay.mh_spRen.color;
		// Turning the menu back on by hand shows that the cycle stays stopped once the game has
		// begun: the colour must not change over 30 frames.
		view.m_objMenu.SetActive(true);
		Run("wait 0.5");
		Assert.Equal(stopped, view.mc_AutoColorButs.mh_butPlay.mh_spRen.color);
	}

	[Fact]
	public void Balloons_SpawnLowRiseAndGoAboveSeven()
	{
		InGame();
		GameObject first = Player.Live("Ball")[0];
		float y = first.transform.position.y;
		Player.Frame(Example.Step);
		// 0.034 to 0.055 per frame at 60 frames a second is a rise of about 2 to 3.3 units a
		// second.
		Assert.InRange(first.transform.position.y - y, 0.034f, 0.055f);
		// 3 is the view's half width, 5 * 480 / 800, so balloons must spawn within 89% of it.
		Assert.All(Player.Live("Ball"), ball => Assert.InRange(ball.transform.position.x, -3 * 0.89f, 3 * 0.89f));
		Assert.All(Player.Live("Ball"), ball => Assert.InRange(ball.transform.position.y, -8f, 7f));
		Run("wait 8");
		// By 8 s the first balloon must be gone from the scene, while new ones keep the count
		// between 5 and 120.
		Assert.DoesNotContain(first, Player.Live());
		Assert.InRange(Player.Live("Ball").Count, 5, 120);
	}

	[Fact]
	public void Pop_SoundsAndScattersPiecesInTheBalloonsColourAndSometimesABird()
	{
		InGame();
		GameObject ball = Player.Live("Ball")[0];
		Color color = ball.GetComponent<BallData>().m_color;
		Run("tap " + ball.name);
		Assert.DoesNotContain(ball, Player.Live());
		// The capital P leaves out the music's "sound: play Music" line, so the last match must be
		// one of the Pop clips.
		Assert.StartsWith("sound: Pop", Player.Lines.Last(l => l.StartsWith("sound: P")));
		List<GameObject> pieces = Player.Live("Piece");
		// A pop should give 13 to 20 pieces in the balloon's colour, each parented to the game
		// page rather than left at the root where clones start.
		Assert.InRange(pieces.Count, 13, 20);
		Assert.All(pieces, piece => Assert.Equal(color, piece.GetComponent<SpriteRenderer>().color));
		Assert.All(pieces, piece => Assert.Same(view.m_objGame.transform, piece.transform.parent));
		Run("wait 0.2");
		// Within 12 frames the pieces must already be moving up or down.
		Assert.True(pieces[0].GetComponent<Rigidbody>().velocity.y != 0);
		Run("wait 2");
		Assert.Empty(Player.Live("Piece"));

		// The bird spawner is called 200 times directly. Expecting 8 to 60 birds loosely bounds
		// the chance of a bird at 4% to 30% a call.
		for (int i = 0; i < 200; i++) view.mc_movingUP.mc_miniBall.mc_ContAnimator.f_CreatePriza(Vector3.up);
		Assert.InRange(Player.Live("Bird").Count, 8, 60);
		SpriteRenderer bird = Player.Live("Bird").Last().GetComponent<SpriteRenderer>();
		Run("wait 0.25");
		// After 15 frames the newest bird's flap is on its second sprite.
		Assert.Equal("Bird2", bird.sprite.name);
		Run("wait 3.4");
		Assert.Empty(Player.Live("Bird"));
	}

	[Fact]
	public void Sky_FadesInAfterFifteenSecondsAndOutFifteenSecondsLater()
	{
		InGame();
		float Overlay() => view.mc_movingUP.color_Raduga.color.a;
		// Times count from the Play tap: the overlay is clear at 15 s, part-way in at 17 s, full
		// by 19 s, still full at 33 s and nearly gone by 37 s.
		Run("wait 13");
		Assert.Equal(0, Overlay());
		Run("wait 2");
		Assert.InRange(Overlay(), 0.05f, 0.95f);
		Run("wait 2");
		Assert.True(Overlay() > 0.95f);
		Run("wait 14");
		Assert.True(Overlay() > 0.95f);
		Run("wait 4");
		Assert.True(Overlay() < 0.05f);
	}

	[Fact]
	public void Sound_FlipsTheSettingMusicAndSpriteAndHoldsOnTheNextStart()
	{
		Run("tap Sound", "wait 0.3");
		Assert.Equal(new[] { "sound: ClickBut", "sound: stop Music" }, Player.Lines.TakeLast(2));
		Assert.Equal("MusicOff", view.Img_sound.sprite.name);
		// A second Build clears the scene but keeps the first one's settings file, as a restart
		// would. Taps by name now find only the new objects.
		ControlView again = Example.Build();
		Player.Frame(Example.Step);
		Assert.False(again.mc_audio.au_music.isPlaying);
		Assert.Equal("MusicOff", again.Img_sound.sprite.name);
		Run("tap Sound", "wait 0.3");
		Assert.True(again.mc_audio.au_music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void Rating_AsksTheStore()
	{
		Run("tap Google", "wait 0.3");
		Assert.True(Asked("ManagerGoogle.assessGoogle"));
		Run("tap GamesAll", "wait 0.3");
		Assert.True(Asked("ManagerGoogle.assessMyGames"));
	}

	[Fact]
	public void Ads_NoAdsButtonSoundsAndAPurchaseHidesAndEndsAds()
	{
		Run("tap NoAds", "wait 0.3");
		Assert.Equal("sound: ClickBut", Player.Lines.Last());
		// The purchase callback is called directly. Afterwards the admob flag is 0, and no
		// interstitial call may appear, even when quitting from the menu.
		view.f_Buy_Admob();
		Assert.True(Asked("ManagerGoogle.bannerHide"));
		Assert.Equal(0, PlayerPrefs.GetInt("admob"));
		Player.Lines.Clear();
		InGame();
		// The first escape leaves the game for the menu, 2 s lets the fade finish, and the second
		// escape quits from the menu.
		Run("escape", "wait 2", "escape");
		Assert.True(Player.Quit);
		Assert.DoesNotContain(Player.Lines, line => line.Contains("ManagerGoogle.inter"));
	}

	[Fact]
	public void EscapeInGame_FadesBackToTheMenu()
	{
		InGame();
		Player.Lines.Clear();
		Color cycle = view.mc_AutoColorButs.mh_butPlay.mh_spRen.color;
		Run("escape", "wait 2");
		Assert.True(view.m_objMenu.activeSelf && !view.m_objGame.activeSelf);
		Assert.Contains("java: com.ralvoro.google.Analytics.trackScreen(" + Activity + ", Main)", Player.Lines);
		Assert.True(Asked("ManagerGoogle.interLoadAndShow"));
		// Back on the menu the colour cycle must be running again.
		Assert.NotEqual(cycle, view.mc_AutoColorButs.mh_butPlay.mh_spRen.color);
		Run("wait 8");
		// No live balloon may remain 8 s after returning to the menu.
		Assert.Empty(Player.Live("Ball"));
	}

	[Fact]
	public void EscapeInMenu_EndsTheSessionShowsAnAdAndQuits()
	{
		Run("escape");
		// On quit the session end, the interstitial and the quit must come last and in that order;
		// the interstitial shows because admob defaults to 1.
		Assert.Equal(new[] { "java: com.ralvoro.google.Analytics.trackSession(" + Activity + ", False)",
			"java: com.ralvoro.google.ManagerGoogle.interShow(" + Activity + ")", "quit" }, Player.Lines.TakeLast(3));
		Assert.True(Player.Quit);
	}

	[Fact]
	public void Layout_AutoPaddingSnapsToEachEdgeAndPingPongSwings()
	{
		// NoAds is snapped to y 5, the top edge for orthographic size 5.
		Assert.Equal(5, Player.Live("NoAds")[0].transform.position.y, 3);
		var edges = new Dictionary<AutoPadding.Position, float>();
		// These objects only get Start on the next frame, which is when they snap.
		foreach (AutoPadding.Position edge in new[] { AutoPadding.Position.left, AutoPadding.Position.right, AutoPadding.Position.top, AutoPadding.Position.down })
			new GameObject(edge.ToString()).AddComponent<AutoPadding>().m_position = edge;
		Player.Frame(Example.Step);
		Vector3 Where(string name) => Player.Live(name)[0].transform.position;
		// The edges are x ±3 and y ±5, half the view's 6 by 10 units. The other coordinate stays
		// 0.
		Assert.Equal((-3f, 0f, 3f, 0f, 0f, 5f, 0f, -5f), (Where("left").x, Where("left").y, Where("right").x, Where("right").y,
			Where("top").x, Where("top").y, Where("down").x, Where("down").y));
		AutoPadding noAds = Player.Live("NoAds")[0].GetComponent<AutoPadding>();
		noAds.transform.position = Vector3.one;
		// Setting the flag asks for one more snap; the test expects it to clear itself once the
		// button is back at the top.
		noAds.m_autoMovePosition = true;
		Player.Frame(Example.Step);
		Assert.Equal(5, noAds.transform.position.y, 3);
		Assert.False(noAds.m_autoMovePosition);

		var swing = new List<float>();
		for (int i = 0; i < 120; i++, Player.Frame(Example.Step)) swing.Add(Player.Live("Logo")[0].transform.rotation.z);
		// For a turn about z, rotation.z is the sine of half the angle, so 0.05 to 0.057 means a
		// swing of roughly 5.7 to 6.5 degrees each way.
		Assert.InRange(swing.Min(), -0.057f, -0.05f);
		Assert.InRange(swing.Max(), 0.05f, 0.056f);
	}

	[Fact]
	public void ColourCycle_GoesRoundTheHuesInStageOrder()
	{
		SpriteRenderer play = view.mc_AutoColorButs.mh_butPlay.mh_spRen;
		play.color = new Color(1, 0, 0);
		var corners = new List<string>();
		for (int i = 0; i < 60 * 8; i++)
		{
			Player.Frame(Example.Step);
			// Each channel reads 0, 1 or "?" between, so "110" is pure yellow. Only pure colours
			// that differ from the last recorded one are kept.
			string corner = string.Concat(new[] { play.color.r, play.color.g, play.color.b }.Select(v => v < 0.02f ? "0" : v > 0.98f ? "1" : "?"));
			if (!corner.Contains('?') && (corners.Count == 0 || corners[^1] != corner)) corners.Add(corner);
		}
		// Starting from red, the cycle must pass yellow, green, cyan, blue, magenta, red and
		// yellow again within 8 s.
		Assert.Equal(new[] { "110", "010", "011", "001", "101", "100", "110" }, corners.Take(7));
	}

	[Fact]
	public void MissedTap_DoesNothing()
	{
		Player.Lines.Clear();
		// Pixel (20, 20) is near the bottom-left corner, clear of every button's box, so nothing
		// may be printed.
		Run("tap 20 20", "wait 0.5");
		Assert.Empty(Player.Lines);
		InGame();
		Player.Lines.Clear();
		// Pixel (240, 480) is where Play sits on the menu. With the menu inactive, the tap must
		// hit nothing and start no fade.
		Run("tap 240 480", "wait 0.5");
		Assert.False(view.mc_fader.gameObject.activeSelf);
		Assert.DoesNotContain(Player.Lines, line => line.StartsWith("sound: Click"));
	}

	[Fact]
	public void Toast_HandsTheMessageAndDurationToJava()
	{
		Toast.f_ToastShow("Hello");
		Toast.f_ToastShow("Bye", Toast.DurationShow.LENGTH_LONG);
		// The duration reaches Java as 0 for the default and 1 for LENGTH_LONG.
		Assert.Equal(new[] { "java: com.ralvoro.notifications.Notifications.show(" + Activity + ", Hello, 0)",
			"java: com.ralvoro.notifications.Notifications.show(" + Activity + ", Bye, 1)" }, Player.Lines.TakeLast(2));
	}

	[Fact]
	public void Service_RegistersTheGameThenStarts()
	{
		Service.f_ServiceInit("game7");
		Service.f_ServiceStart();
		// The registration must come before the start, each with the activity first.
		Assert.Equal(new[] { "java: com.ralvoro.service.StartService.registrationServ(" + Activity + ", game7)",
			"java: com.ralvoro.service.StartService.startServ(" + Activity + ")" }, Player.Lines.TakeLast(2));
	}
}
