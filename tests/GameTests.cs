/*
 * Plays the game through Host's launch and commands and checks what the scenes show: positions,
 * scene membership, sounds, scores, font sizes and saved prefs. Each test gets a fresh instance
 * whose constructor points PlayerPrefs at a new empty temp file, so best scores and ad counts do
 * not carry over. Time.frame is never reset, so every timing is counted in frames from the test's
 * own launch, 60 to a second.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps the scene in static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	readonly string prefs = Path.GetTempFileName ();

	public GameTests () { PlayerPrefs.Path = prefs; }

	static GameObject Find (string name) => Engine.scene.First (o => o.name == name);
	static Player Player => Host.bird.GetComponent<Player> ();
	static int Bird => Host.bird.GetComponent<Animator> ().GetInteger ("Bird");

	// Opens the title and taps into Main, as a player does.
	static void Play (string screen = "1920x1080") {
		Host.Launch (screen);
		Host.Command ("tap");
	}

	[Fact]
	public void TitleFiguresMoveAndGoAfter20sBackQuitsAndATapOpensMain () {
		Host.Launch ();
		GameObject bird = Host.bird, figure = Find ("figure");
		Host.Command ("wait 1");
		// One frame moves the bird from x -6 to -5.9, that is 0.1 a frame, while the figure has
		// not moved yet.
		Assert.Equal (-5.9f, bird.transform.position.x, 3);
		Assert.Equal (-3f, figure.transform.position.x, 3);
		Host.Command ("wait 39");
		Assert.InRange (figure.transform.position.x, -4.15f, -3.85f);
		// 1190 frames after launch the bird is still there; by 1210, about 20.2 s, both figures
		// are gone.
		Host.Command ("wait 1150");
		Assert.Contains (bird, Engine.scene);
		Host.Command ("wait 20");
		Assert.DoesNotContain (bird, Engine.scene);
		Assert.DoesNotContain (figure, Engine.scene);
		Host.Command ("back");
		Assert.True (Application.quit);
		// Command itself ignores quit, so a tap after back still opens Main.
		Host.Command ("tap");
		Assert.Equal ("Main", Engine.sceneName);
	}

	[Fact]
	public void FlightCarriesAllRightATapPushesBirdAndZoneUpAndBackQuits () {
		Play ();
		var movers = new[] { Host.bird, Find ("deadzone"), Find ("tap"), Find ("camera") };
		var before = movers.Select (o => o.transform.position).ToArray ();
		Host.Command ("wait 1");
		// 0.035 a frame is 2.1 units a second, shared by bird, zone, tap area and camera.
		for (int i = 0; i < movers.Length; i++) Assert.Equal (before[i].x + 0.035f, movers[i].transform.position.x, 4);
		Assert.True (Host.bird.transform.position.y < before[0].y);
		Find ("tap").SendMessage ("OnMouseDown");
		Assert.Equal (1, Bird);
		Assert.Contains ("wing", AudioSource.played);
		Engine.Frame ();
		Assert.True (Host.bird.GetComponent<Rigidbody2D> ().velocity.y > 3);
		Assert.True (Find ("deadzone").GetComponent<Rigidbody2D> ().velocity.y > 3);
		Find ("tap").SendMessage ("OnMouseUp");
		Assert.Equal (0, Bird);
		Host.Command ("back");
		Assert.True (Application.quit);
	}

	[Fact]
	public void CatchingTheWormScoresItAndSpawnsAWaveOf12AheadOfItsStart () {
		Play ();
		var worm = Find ("worm");
		Assert.Contains ("sounds=catch", Host.Command ("wait 30"));
		Assert.Equal (1, Player.count);
		Assert.Equal ("1", Host.score.text);
		Assert.Equal (2, Bird);
		Assert.DoesNotContain (worm, Engine.scene);
		Assert.Equal (12, worm.GetComponent<Worms> ().worms);
		var wave = Engine.scene.Where (o => o.tag == "worms").Select (o => o.transform.position).ToList ();
		// Offsets from the first worm's start, rounded, must match this set exactly; the heights
		// are only held to whole numbers from -4 to 3.
		Assert.Equal (new[] { 3, 4, 5, 7, 8, 10, 11, 11, 15, 17, 19, 22 }, wave.Select (p => (int)Math.Round (p.x - 2.25f)).OrderBy (x => x));
		Assert.All (wave, p => Assert.True (p.y == (int)p.y && p.y >= -4 && p.y <= 3));
	}

	[Fact]
	public void AWormReachingTheDeadZoneTakesControlSoTheBirdScoresNothingAfter () {
		Play ();
		var worm = Find ("worm");
		var at = worm.transform.position;
		Host.Command ("tap");
		// The one tap frame moves the worm left by 0.01 to 0.03 and keeps its height.
		Assert.InRange (worm.transform.position.x - at.x, -0.03f, -0.01f);
		Assert.InRange (worm.transform.position.y - at.y, -0.005f, 0.005f);
		Assert.Contains ("sounds=crash", Host.Command ("wait 40"));
		Assert.False (Player.control);
		Assert.Equal (3, Bird);
		Assert.EndsWith ("sounds=", Host.Command ("wait 15"));
		Assert.Equal (0, Player.count);
		Assert.Contains (worm, Engine.scene);
		Host.Command ("wait 180");
		Assert.True (Player.death);
		Assert.DoesNotContain (worm, Engine.scene);
	}

	[Theory]
	[InlineData (0, -1)]
	[InlineData (6, 1)]
	public void TouchingAnEdgeCrashesTheBirdAndRemovesIt2sLater (int taps, int edge) {
		Play ();
		for (int i = 0; i < taps; i++) Host.Command ("tap");
		Host.Command ("wait 60");
		Assert.Equal (edge, Math.Sign (Host.bird.transform.position.y));
		Assert.False (Player.control);
		Assert.Equal (3, Bird);
		Assert.False (Player.death);
		Assert.Contains (Host.bird, Engine.scene);
		Host.Command ("wait 120");
		Assert.True (Player.death);
		Assert.DoesNotContain (Host.bird, Engine.scene);
	}

	[Theory]
	[InlineData (1920, 1080, 1.81f, 0.53f, 50)]
	[InlineData (1280, 1024, 1.28f, -0.22f, 50)]
	[InlineData (1024, 768, 1.37f, 0.39f, 50)]
	[InlineData (490, 310, 1.63f, 0.45f, 38)]
	[InlineData (460, 310, 1.63f, 0.45f, 33)]
	[InlineData (420, 280, 1.63f, 0.45f, 30)]
	[InlineData (300, 200, 1.63f, 0.45f, 25)]
	[InlineData (210, 140, 1.63f, 0.45f, 16)]
	[InlineData (100, 100, 1.63f, 0.47f, 0)]
	public void ScreenSizeSetsBackgroundScaleScorePlaceAndFontSize (int width, int height, float scale, float x, int font) {
		Play ($"{width}x{height}");
		// Assert.Equal on floats without a precision compares exactly, so the computed scale and x
		// must equal these values.
		Assert.Equal (scale, Find ("backdrop").transform.localScale.x);
		Assert.Equal (x, Host.score.transform.localPosition.x);
		Assert.Equal (font, Host.score.fontSize);
	}

	[Fact]
	public void BestScoreSavedOnQuitIsReadOnTheNextLaunchAndOnlyRises () {
		Play ();
		Host.Command ("wait 30");
		Host.Command ("back");
		// Setting Path reloads the file, so this reads what Quit saved, not the values held in
		// memory.
		PlayerPrefs.Path = prefs;
		Assert.Equal (1, PlayerPrefs.GetInt ("BestScore"));
		Play ();
		Host.Command ("wait 5");
		Assert.Equal (0, PlayerPrefs.GetInt ("LastScore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("BestScore"));
	}

	[Fact]
	public void BackgroundTilesCome20_93ApartAndGoAfter15ThenEach30s () {
		Play ();
		// Rounds each x to 2 decimals; later tiles come 20.93 apart, as 36.49 − 15.56 shows.
		double[] Tiles () => Engine.scene.Where (o => o.name == "background").Select (o => Math.Round (o.transform.position.x, 2)).OrderBy (x => x).ToArray ();
		Assert.Equal (new[] { -5.36 }, Tiles ());
		Host.Command ("wait 149");
		Assert.Equal (new[] { -5.36, 15.56 }, Tiles ());
		Assert.Equal (25, Find ("bglimit").transform.position.x, 3);
		// Frames since launch: 150 gives two tiles, 890 three, 910 drops the first; 1930 gives
		// four, 1950 drops the second.
		Host.Command ("wait 740");
		Assert.Equal (new[] { -5.36, 15.56, 36.49 }, Tiles ());
		Host.Command ("wait 20");
		Assert.Equal (new[] { 15.56, 36.49 }, Tiles ());
		Host.Command ("wait 1020");
		Assert.Equal (new[] { 15.56, 36.49, 57.42, 78.35 }, Tiles ());
		Host.Command ("wait 20");
		Assert.Equal (new[] { 36.49, 57.42, 78.35 }, Tiles ());
	}

	[Fact]
	public void EachStartOfMainCountsAds1To3ThenBeginsAgain () {
		// Select runs lazily, so the five launches happen in order while Assert.Equal enumerates
		// counts.
		var counts = Enumerable.Range (0, 5).Select (_ => {
			Play ();
			// Reloading the file shows only what was saved, so the count must reach the file
			// during each Play.
			PlayerPrefs.Path = prefs;
			return PlayerPrefs.GetInt ("ads");
		});
		Assert.Equal (new[] { 1, 2, 3, 0, 1 }, counts);
	}
}
