/*
 * Drives the game's scripts frame by frame through the engine loop and checks which level is
 * loaded, where objects sit and which are destroyed. Each test starts by loading a level named
 * "test", which destroys every object not kept and zeroes the level timer. Time.time is never
 * reset, so it keeps growing across tests. Wait, Press, Click and Touch each play frames with the
 * given input. Runner builds the player and camera that Run then measures.
 */
using System;
using UnityEngine;
using Xunit;

// One class, so the tests share the engine's static state one after another.
public class JobTests {
	/// <summary>
	/// 1/60 s, the same frame length the example host plays.
	/// </summary>
	const float Step = 1 / 60f;
	/// <summary>
	/// Set by Runner; read by Run and the runner tests.
	/// </summary>
	GameObject player, camera;

	/// <summary>
	/// xUnit makes a new instance for each test, so this load runs before every test and clears
	/// what earlier tests left.
	/// </summary>
	public JobTests () { Application.LoadLevel("test"); }

	static void Wait (float seconds)
	{
		// Rounds to whole frames, e.g. Wait(0.5f) plays 30 frames and Wait(2.9f) plays 174.
		for (int i = 0; i < Math.Round(seconds / Step); i++)
			Engine.Frame(Step);
	}

	static void Press (string key) { Engine.Frame(Step, new[] { key }); }

	static void Click (float x, float y) { Engine.Frame(Step, click: new Vector2(x, y)); }

	static void Touch (TouchPhase phase, float x, float y) { Engine.Frame(Step, touches: new[] { new Touch { phase = phase, position = new Vector2(x, y) } }); }

	[Fact]
	public void MenuButtonsLoadTheirLevelsAndQuit ()
	{
		// Quit, the last, loads nothing.
		foreach (var (y, level) in new[] { (300, "Level1"), (450, "HowtoPlay"), (550, "Credits"), (650, "gameMenu") }) {
			// The menu is rebuilt on each pass because the previous click loaded another level,
			// which destroyed it.
			Application.LoadLevel("gameMenu");
			new GameObject("Menu").AddComponent<scenesswitch>();
			Assert.True(Application.isPlaying);
			// The test expects a click at x 500 and each of these y values to hit exactly one menu
			// button.
			Click(500, y);
			Assert.Equal(level, Application.loadedLevelName);
		}
		// Application.isPlaying is static and shared by every test, so it is set back to true
		// after Quit.
		Assert.False(Application.isPlaying);
		Application.isPlaying = true;
	}

	[Fact]
	public void PageButtonsLoadTheirLevelAndAClickBesideLoadsNothing ()
	{
		var pages = new (Action<GameObject> add, float x, float y, string level)[] {
			(o => o.AddComponent<NextPage>(), 850, 650, "Obstacle"),
			(o => o.AddComponent<NextPage2>(), 750, 600, "HowtoPlay"),
			(o => o.AddComponent<returntomenu>(), 100, 700, "gameMenu"),
			(o => o.AddComponent<returntomenu2>(), 100, 650, "gameMenu"),
		};
		foreach (var page in pages) {
			Application.LoadLevel("page");
			page.add(new GameObject("Page"));
			// A click away from the button must leave the level unchanged.
			Click(500, 100);
			Assert.Equal("page", Application.loadedLevelName);
			Click(page.x, page.y);
			Assert.Equal(page.level, Application.loadedLevelName);
		}
	}

	[Fact]
	public void CountdownCountsFromItsLevelsLoad ()
	{
		// Puts Time.time 2.5 s ahead of the level timer, so the checks below pass only if the
		// countdown follows time since the level loaded.
		Wait(2.5f);
		Application.LoadLevel("Level1");
		GameObject countdown = new GameObject("Countdown");
		GUITexture texture = countdown.AddComponent<GUITexture>();
		Texture[] images = { new Texture(), new Texture(), new Texture() };
		countdown.AddComponent<Countdown>(c => c.images = images);
		Wait(0.5f);
		// The images show at about 0.5 s, 1.2 s and 2.2 s after the load.
		Assert.Same(images[0], texture.texture);
		Wait(0.7f);
		Assert.Same(images[1], texture.texture);
		Wait(1f);
		Assert.Same(images[2], texture.texture);
	}

	[Fact]
	public void KillingFloorDestroysWhatReachesTheMarker ()
	{
		new GameObject("Marker") { tag = "KillingFloor" }.transform.position = new Vector3(0, -5, 0);
		GameObject crate = new GameObject("Crate");
		crate.AddComponent<KillingFloor>();
		Wait(0.5f);
		// The crate still exists after 30 frames away from the marker.
		Assert.True(crate);
		// Moving the crate to the marker's height is enough for it to be destroyed within a single
		// frame.
		crate.transform.position = new Vector3(0, -5, 0);
		Engine.Frame(Step);
		Assert.False(crate);
	}

	[Fact]
	public void GameMusicReplacesTheLinkedMusicAndOutlivesALevelLoad ()
	{
		GameObject old = new GameObject("Old Music"), other = new GameObject("Other");
		GameObject music = new GameObject("Music");
		music.AddComponent<GameMusic>(g => g.gameMusic = old);
		// Checked with no frame played, so the linked music is already destroyed during
		// GameMusic's Awake.
		Assert.False(old);
		Application.LoadLevel("Level1");
		Assert.True(music);
		// The load destroys the unkept object but keeps the music object.
		Assert.False(other);
	}

	[Fact]
	public void MenuMusicStopsTheLinkedMusicOnly ()
	{
		GameObject music = new GameObject("Menu Music");
		// A MenuMusic with nothing linked must destroy nothing.
		new GameObject("Unlinked").AddComponent<MenuMusic>();
		Engine.Frame(Step);
		Assert.True(music);
		new GameObject("Linked").AddComponent<MenuMusic>(m => m.menuMusic = music);
		Engine.Frame(Step);
		Assert.False(music);
	}

	/// <summary>
	/// Uses the same start positions as Level1 in the example host.
	/// </summary>
	Runner_Mobile_Swipe Runner (bool mobile)
	{
		player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(-2.5f, 0, 0);
		camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 3, -6);
		return player.AddComponent<Runner_Mobile_Swipe>(r => r.MoblileControls = mobile);
	}

	float Run (float seconds)
	{
		// Returns how far the player moved along z during the wait.
		float z = player.transform.position.z;
		Wait(seconds);
		return player.transform.position.z - z;
	}

	[Fact]
	public void RunnerWaitsThreeSecondsThenRunsWithTheCameraFollowing ()
	{
		Runner_Mobile_Swipe runner = Runner(true);
		// For the first 3 s neither the player nor the camera moves.
		Wait(2.9f);
		Assert.Equal(new Vector3(-2.5f, 0, 0), player.transform.position);
		Assert.Equal(new Vector3(0, 3, -6), camera.transform.position);
		Wait(0.2f);
		// After the start, one second of running covers Speed along z, compared to 2 decimals.
		Assert.Equal(runner.Speed, Run(1f), 2);
		Vector3 at = player.transform.position;
		// The camera follows at x 0, height 3 and 6 units behind the player.
		Assert.Equal(new Vector3(0, 3, at.z - 6), camera.transform.position);
	}

	[Fact]
	public void DesktopKeysChangeLaneAndJump ()
	{
		Runner(false);
		Wait(3.1f);
		Press("d");
		// A lane change tilts the player 45 degrees, and the tilt is back to 0 once the player
		// reaches the lane 5 units over.
		Assert.Equal(45, player.transform.eulerAngles.y);
		Wait(0.5f);
		Assert.Equal(2.5f, player.transform.position.x);
		Assert.Equal(0, player.transform.eulerAngles.y);
		// A second "a" at -7.5 leaves x unchanged there.
		foreach (var (key, x) in new[] { ("a", -2.5f), ("left", -7.5f), ("a", -7.5f) }) {
			Press(key);
			Wait(0.5f);
			Assert.Equal(x, player.transform.position.x);
		}
		Press("right");
		Wait(0.5f);
		Assert.Equal(-2.5f, player.transform.position.x);

		float top = 0;
		Press("w");
		Assert.True(player.transform.position.y > 0);
		for (int i = 0; i < 30; i++) {
			// A space press at frame 15, while still in the air, must not lift the peak above 10.
			Engine.Frame(Step, i == 15 ? new[] { "space" } : null);
			top = Math.Max(top, player.transform.position.y);
		}
		Assert.InRange(top, 9, 10);
		Wait(1f);
		Assert.Equal(0, player.transform.position.y);
		// As high at 30 frames a second.
		top = 0;
		for (int i = 0; i < 30; i++) {
			// Frames twice as long must still give a peak between 8.5 and 10.
			Engine.Frame(2 * Step, i == 0 ? new[] { "up" } : null);
			top = Math.Max(top, player.transform.position.y);
		}
		Assert.InRange(top, 8.5f, 10);
	}

	[Fact]
	public void SwipesChangeOneLaneADragAndJump ()
	{
		Runner(true);
		Wait(3.1f);
		Touch(TouchPhase.Began, 100, 100);
		Touch(TouchPhase.Moved, 200, 150);
		// This diagonal drag leaves the player in its lane.
		Touch(TouchPhase.Ended, 200, 150);
		Wait(0.5f);
		Assert.Equal(-2.5f, player.transform.position.x);
		foreach (float x in new[] { 2.5f, 7.5f }) {
			Touch(TouchPhase.Began, 100, 100);
			Touch(TouchPhase.Moved, 250, 110);
			// Each drag moves one lane, even though it crosses 800 units of x over two moves.
			Touch(TouchPhase.Moved, 900, 110);
			Wait(0.5f);
			Touch(TouchPhase.Ended, 900, 110);
			Assert.Equal(x, player.transform.position.x);
		}
		Touch(TouchPhase.Began, 100, 100);
		// A drag of 100 along y makes the player jump.
		Touch(TouchPhase.Moved, 100, 200);
		Assert.True(player.transform.position.y > 0);
	}

	[Fact]
	public void AnObstacleSlowsTheRunnerForCrashSlowTime ()
	{
		Runner_Mobile_Swipe runner = Runner(true);
		Wait(3.1f);
		GameObject coin = new GameObject("Coin") { tag = "Coin" }, crate = new GameObject("Crate") { tag = "Obstacle" };
		player.SendMessage("OnTriggerEnter", coin.AddComponent<Collider>());
		// A coin leaves the speed unchanged, while a crate scales it by CrashSlow until about 1.6
		// s after the hit.
		Assert.Equal(runner.Speed, Run(0.5f) / 0.5f, 2);
		player.SendMessage("OnTriggerEnter", crate.AddComponent<Collider>());
		Assert.Equal(runner.Speed * runner.CrashSlow, Run(0.5f) / 0.5f, 2);
		Wait(1.1f);
		Assert.Equal(runner.Speed, Run(0.5f) / 0.5f, 2);
	}
}
