/*
 * Plays the scenes that Program registers the way a player would, through Engine.Load,
 * Program.Press, Engine.Click, Engine.Wait and single frames. It checks what a player would see or
 * hear: label texts, shown flags, played clips and the objects in Engine.objects. Every test
 * shares Engine's lists and the game's statics, so the assembly runs tests one at a time and the
 * constructor resets them. Times are checked in whole frames of Engine.step, which is 20 ms, so
 * 0.48 s is 24 frames. Until, Dropped and ClickOn turn waiting for a sight, catching a wave and
 * clicking a world point into engine calls.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, played through the example program's scenes as a player would.
/// </summary>
public class GameTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test.
	/// </summary>
	public GameTests () {
		// The game's statics outlive a scene, as in Unity: each test starts as a new program would.
		Shot.currentScore = 0;
		GameSystem.check = true;
		// This must come before any Engine.Load, which looks the scene up in Engine.scenes and
		// throws on a name that was never registered.
		Program.Register();
	}

	[Fact]
	public void StartPlaysTheButtonSoundAndLoadsPlayWindowHalfASecondLater () {
		Engine.Load("Title");
		GameObject start = Find("Start");
		Assert.True(Program.Press("Start"));
		Assert.Equal("button", start.GetComponent<AudioSource>().played.Single().name);
		// 480 ms after the press the scene is still Title, and the next frame, 500 ms after it,
		// loads PlayWindow.
		Engine.Wait(0.48f);
		Assert.Contains(start, Engine.objects);
		Engine.Frame();
		Assert.NotNull(Find("GameSystem"));
	}

	[Fact]
	public void TheRoundCountsDown60SecondsThenShowsTheResultWithTheScore () {
		Play();
		Engine.Frame();
		AudioSource sound = Find("GameSystem").GetComponent<AudioSource>();
		Assert.Equal("Ready?", Label("Ready"));
		// 99 frames, so "Go!" must wait for the hundredth, at 2 s.
		Engine.Wait(1.98f);
		Assert.Equal("Ready?", Label("Ready"));
		Assert.False(Find("Score").activeSelf);
		Engine.Frame();
		Assert.Equal("Go!", Label("Ready"));
		Assert.Equal("start whistle", sound.played.Single().name);
		long tick = Engine.ms;
		// Until runs its check at once, so each pass sees its own value of second; every tick must
		// come exactly 50 frames after the last.
		for (int second = 60; second >= 0; second--) {
			Until(() => Label("Timer") == second.ToString());
			Assert.Equal(tick + 1000, Engine.ms);
			Assert.True(Find("Score").activeSelf);
			tick = Engine.ms;
		}
		// This is set after the last tick, and the result label must still show it.
		Shot.currentScore = 350;
		Until(() => Label("Ready") == "Finish!");
		Assert.Equal(tick + 1000, Engine.ms);
		Assert.Equal("end whistle", sound.played.Last().name);
		Engine.Frame();
		Assert.False(Find("Score").activeSelf);
		Assert.False(Find("ResultPanel").activeSelf);
		Until(() => Find("ResultPanel").activeSelf);
		Assert.Equal(tick + 3000, Engine.ms);
		Assert.Equal("350", Label("ResultScore"));
		Assert.False(Find("Timer").activeSelf);
		Assert.True(Find("ResultTitle").activeSelf);
	}

	[Fact]
	public void WavesDropFromTheirSpawnersOneAWindowEachSpawnerBehindItsGate () {
		Play();
		Until(() => Label("Timer") == "59");
		// The first wave comes from spawners 1, 4 and 9, at x = -4, -1 and 4 on the band y = 0.
		AssertWave(1, 4, 9);
		// Asked again while its gate is shut, a spawner drops when the gate reopens 2.5 s later.
		Spowner1.spown = true;
		// 125 frames bring no animal, and the reopened gate drops one in the frame after.
		Assert.Empty(Dropped(() => Engine.Wait(2.5f)));
		AssertWave(1);
		Until(() => Label("Timer") == "56");
		Assert.Equal(3, Dropped(() => Engine.Wait(2.9f)).Count);
		Until(() => Label("Timer") == "29");
		AssertWave(Enumerable.Range(1, 27).ToArray());
	}

	[Fact]
	public void TheBombsAreHiddenWhileTheTimerShows60To46AndShownFrom45 () {
		Play();
		// This shows the bombs first, so the check proves the round hides them rather than relying
		// on the scene's hidden start.
		Find("Bombs").SetActive(true);
		Until(() => Label("Timer") == "60");
		Engine.Frame();
		Assert.False(Find("Bombs").activeSelf);
		Until(() => Label("Timer") == "46");
		Engine.Frame();
		Assert.False(Find("Bombs").activeSelf);
		Until(() => Label("Timer") == "45");
		Engine.Frame();
		Assert.True(Find("Bombs").activeSelf);
	}

	[Fact]
	public void ShootingAnAnimalAdds50ABombTakes500WithAnExplosionAndEmptySpaceNothing () {
		Play();
		Until(() => Label("Timer") == "59");
		Engine.Frame();
		AudioSource sound = Find("Main Camera").GetComponent<AudioSource>();
		GameObject animal = Engine.objects.First(o => o.tag == "Doubutu");
		ClickOn(animal.transform.position);
		Assert.Equal(50, Shot.currentScore);
		Assert.Equal("shot", sound.played.Single().name);
		Assert.DoesNotContain(animal, Engine.objects);
		int count = Engine.objects.Count(o => o.tag != "Untagged");
		// Straight above the centre: at z = 0 this aims at y ≈ 290 × 10 × tan 30° / 300 ≈ 5.6, and
		// the tagged count shows nothing was made or removed.
		Engine.Click(400, 590);
		Assert.Equal(50, Shot.currentScore);
		Assert.Single(sound.played);
		Assert.Equal(count, Engine.objects.Count(o => o.tag != "Untagged"));
		Until(() => Label("Timer") == "45");
		Engine.Frame();
		GameObject bomb = Find("Bomb");
		Vector3 position = bomb.transform.position;
		ClickOn(position);
		// 50 - 500 = -450.
		Assert.Equal(-450, Shot.currentScore);
		Assert.DoesNotContain(bomb, Engine.objects);
		Assert.Equal(position, Find("Explosion").transform.position);
	}

	[Fact]
	public void AClickPutsTheEffect10UnitsInFrontOfTheCameraUnderTheCursorInEachScene () {
		Engine.Load("Title");
		AssertEffect("Effect");
		Program.Press("Start");
		Engine.Wait(0.5f);
		AssertEffect("HitEffect");
	}

	[Fact]
	public void AnObjectGetsTheLayerOfTheFirstBandItIsInAndGoes3SecondsAfterItAppears () {
		Engine.Load("Title");
		GameObject prefab = Find("MouseEffect").GetComponent<MouseSynchronizeObjectScript>().Prefab;
		// Each pair is a world position and the sorting layer it must get; (0, 1, 0) keeps
		// Default.
		var placed = new[] {
			(new Vector3(5.5f, 0, 0), "3"), (new Vector3(0, 3, 0), "1"), (new Vector3(0, -2, -3), "8"),
			(new Vector3(0, 2, -2), "1"), (new Vector3(0, 1, 0), "Default")
		};
		List<GameObject> objects = placed.Select(p => (GameObject) UnityEngine.Object.Instantiate(prefab, p.Item1, Quaternion.identity)).ToList();
		// At exactly 3 s, after 150 frames, every object must still be there, and one more frame
		// removes them.
		Engine.Wait(3);
		Assert.Equal(placed.Select(p => p.Item2), objects.Select(o => o.GetComponent<Renderer>().sortingLayerName));
		Assert.All(objects, o => Assert.Contains(o, Engine.objects));
		Engine.Frame();
		Assert.All(objects, o => Assert.DoesNotContain(o, Engine.objects));
	}

	[Fact]
	public void RetryPlaysTheSoundResetsTheScoreAndStartsANewRoundHalfASecondLater () {
		PressAfterTheRound("Retry");
		Engine.Frame();
		Assert.Equal("Ready?", Label("Ready"));
		Assert.False(Find("ResultPanel").activeSelf);
	}

	[Fact]
	public void EndPlaysTheSoundResetsTheScoreAndGoesBackToTitleHalfASecondLater () {
		PressAfterTheRound("End");
		Assert.NotNull(Find("Start"));
	}

	private static GameObject Find (string name) {
		return Engine.objects.Find(o => o.name == name);
	}
	private static string Label (string name) {
		return Find(name).GetComponent<Text>().text;
	}
	/// <summary>
	/// Presses Start on the title and lets PlayWindow load.
	/// </summary>
	private static void Play () {
		Engine.Load("Title");
		Program.Press("Start");
		Engine.Wait(0.5f);
	}
	/// <summary>
	/// Runs frames until the player would see this, for 100 seconds at the most.
	/// </summary>
	private static void Until (Func<bool> seen) {
		// 5000 frames of 20 ms is 100 s; the assert fails the test if the sight never came.
		for (int frame = 0; frame < 5000 && !seen(); frame++) Engine.Frame();
		Assert.True(seen());
	}
	private static void ClickOn (Vector3 position) {
		// The returned z is the depth, which Engine.Click does not need.
		Vector3 point = Camera.main.WorldToScreenPoint(position);
		Engine.Click(point.x, point.y);
	}
	/// <summary>
	/// The animals that appear while this is played and are still there after it.
	/// </summary>
	private static List<GameObject> Dropped (Action play) {
		List<GameObject> before = Engine.objects.ToList();
		play();
		// Except compares by reference and the Doubutu tag leaves out effects, so only new animals
		// that are still there count.
		return Engine.objects.Except(before).Where(o => o.tag == "Doubutu").ToList();
	}
	/// <summary>
	/// In the next frame each of these spawners, and no other, drops one of its animals at its place.
	/// </summary>
	private static void AssertWave (params int[] spawners) {
		List<GameObject> dropped = Dropped(Engine.Frame);
		// Positions are compared as one-decimal strings in sorted order, so drop order and float
		// noise below 0.05 don't matter.
		Assert.Equal(spawners.Select(n => Find("Spowner" + n).transform.position.ToString()).OrderBy(p => p), dropped.Select(a => a.transform.position.ToString()).OrderBy(p => p));
		Assert.All(dropped, a => Assert.Contains(a.name, new[] { "Rabbit", "Bear", "Pig" }));
	}
	private static void AssertEffect (string name) {
		// This is 52 and 104 pixels off the centre; at depth 10 a pixel covers 10 × tan 30° / 300
		// ≈ 0.0192 units, so the effect lands near (1, 2, 0).
		Engine.Click(452, 404);
		// A new GameObject is appended to Engine.objects, so the effect made in this click is
		// last.
		GameObject effect = Engine.objects.Last();
		Assert.Equal(name, effect.name);
		Vector3 point = Camera.main.WorldToScreenPoint(effect.transform.position);
		Assert.Equal(10, point.z, 3);
		Assert.Equal(452, point.x, 3);
		Assert.Equal(404, point.y, 3);
	}
	/// <summary>
	/// Plays a round, presses the result panel's button and sees the scene go 0.5 s later.
	/// </summary>
	private static void PressAfterTheRound (string name) {
		Play();
		Until(() => Find("ResultPanel").activeSelf);
		// Set after the round, so the check below proves the button resets it to 0.
		Shot.currentScore = 300;
		GameObject button = Find(name);
		Assert.True(Program.Press(name));
		Assert.Equal("button", button.GetComponent<AudioSource>().played.Single().name);
		Assert.Equal(0, Shot.currentScore);
		Engine.Wait(0.48f);
		Assert.Contains(button, Engine.objects);
		Engine.Frame();
		Assert.DoesNotContain(button, Engine.objects);
	}
}
