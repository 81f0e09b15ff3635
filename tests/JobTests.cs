/*
 * Each test drives the example's levels through Program.Start and Program.Run, one frame of 1/60 s
 * per step, then checks scene objects, script fields, the loaded level's name or captured console
 * text. Each test begins with Program.Start or Calm, which reload a level and clear the quit flag,
 * but Engine.now is never reset, so times keep running on from earlier tests. Objects cloned from
 * the inactive prefabs come out active, and their scripts wake on the next frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, through the example's levels. The engine's state is static, so all
/// of them stay in this one class, which xunit runs one test at a time.
/// </summary>
public class JobTests
{
	[Fact]
	public void TitleScreenIgnoresKeysForTwoSecondsThenStartsTheGame()
	{
		Program.Start();
		// At 1/60 s per frame, the key pressed here lands after about one second and must leave
		// the title in place; the one at 645 lands after about 2.2 seconds.
		Program.Run(60);
		Program.Run(1, "space");
		Assert.Equal("menuTime", Application.loadedLevelName);
		Program.Run(70);
		Program.Run(1, "space");
		// Application.LoadLevel only sets a pending name, which Engine.Frame loads at the end of
		// that same frame, so the check needs no extra frame.
		Assert.Equal("gameTime", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeQuits()
	{
		string printed = Printed(() =>
		{
			Program.Start();
			// Run stops at the first frame after Quit, so fewer than three frames may run.
			Program.Run(3, "escape");
		});
		Assert.True(Application.quitRequested);
		Assert.Contains("quitting", printed);
	}

	[Theory]
	[InlineData("player01", "d", "a", "w", "s")]
	[InlineData("player02", "right", "left", "up", "down")]
	public void KeysPushThePlayerSidewaysAndMoveItUpAndDown(string tag, string right, string left, string up, string down)
	{
		Calm();
		Transform player = GameObject.FindWithTag(tag).transform;
		float x = player.position.x;
		Program.Run(1, right);
		Program.Run(5);
		Assert.Equal(x + 10, player.position.x, 3);
		Program.Run(1, left);
		Program.Run(2);
		// The press to the right is expected to move the player 10 in six frames; the one to the
		// left takes back 2 in three frames.
		Assert.Equal(x + 8, player.position.x, 3);
		// Up at 2, 3, ... 49 units/s in turn, then at 50 for 12 frames; down at 50 from the start.
		Program.Run(60, up);
		// 2 + 3 + … + 49 is 1224 over 48 frames, plus 50 × 12 = 600, giving 1824 units·frames,
		// divided by 60 frames per second.
		Assert.Equal(1824f / 60, player.position.y, 2);
		Program.Run(60, down);
		Assert.Equal(1824f / 60 - 50, player.position.y, 2);
	}

	[Fact]
	public void PlayersTurnAwayFromWallsWithBloodAndCurseEachOther()
	{
		Calm();
		Transform player = GameObject.FindWithTag("player01").transform;
		string printed = Printed(() =>
		{
			Program.Run(1, "a");
			Program.Run(60);
			Assert.Contains(Engine.objects, o => o.activeSelf && o.name == "bloodyTime");
			AssertPushed(player, 2);
			Program.Run(140);
			AssertPushed(player, -2);
		});
		// Splitting on the phrase gives one more part than it has occurrences, so this asserts
		// exactly two.
		Assert.Equal(2, printed.Split("collided with player, jerk!").Length - 1);
	}

	[Fact]
	public void PickupsFlashTheFartMaterialAndTheOtherKindBringsTheX2Effect()
	{
		Calm();
		player1Movement one = Find<player1Movement>();
		pickupSpawner spawner = Find<pickupSpawner>();
		// The clone starts active, so its pickup script and box take part in the next frame, where
		// the contact with the player fires at once.
		UnityEngine.Object.Instantiate(spawner.objectToSpawn1, one.transform.position, Quaternion.identity);
		Program.Run(1);
		Assert.Same(one.fartMat, one.renderer.material);
		Assert.Contains(Engine.objects, o => o.activeSelf && o.name == "fartTime");
		Assert.DoesNotContain(Engine.objects, o => o.activeSelf && o.name == "x2p1");
		Program.Run(25);
		Assert.Same(one.fartMat, one.renderer.material);
		// The fart material must last more than 26 frames after the pickup and be gone by 36.
		Program.Run(10);
		Assert.Same(one.normalMat, one.renderer.material);
		UnityEngine.Object.Instantiate(spawner.objectToSpawn2, one.transform.position, Quaternion.identity);
		Program.Run(1);
		Assert.Contains(Engine.objects, o => o.activeSelf && o.name == "x2p1");
	}

	[Fact]
	public void SpawnerDropsOneOfItsPickupsAtASpawnPointEveryTenthOfASecond()
	{
		Program.Start();
		Engine.LoadLevel("gameTime");
		pickupSpawner spawner = Find<pickupSpawner>();
		Program.Run(1);
		Vector3 first = Pickups().Single().transform.position;
		Assert.Contains(spawner.spawnLoc, point => point.position.x == first.x && point.position.y == first.y);
		Program.Run(59);
		// One second of frames; Pickups counts only active objects, so the two inactive prefabs
		// are excluded.
		Assert.Equal(10, Pickups().Length);
		Assert.All(Pickups(), p => Assert.Contains(p.tag, new[] { spawner.objectToSpawn1.tag, spawner.objectToSpawn2.tag }));
	}

	[Fact]
	public void PickupsHomeOnTheirPlayerAndCutItsScoreByTenAndTheOthersByTwenty()
	{
		Calm();
		pickupSpawner spawner = Find<pickupSpawner>();
		// A pickup for player 1 starts well away from both players; it must still exist after one
		// second and be gone by three.
		GameObject chaser = (GameObject) UnityEngine.Object.Instantiate(spawner.objectToSpawn1, new Vector3(60, 100, -45), Quaternion.identity);
		Program.Run(60);
		Assert.Contains(chaser, Engine.objects);
		Program.Run(120);
		Assert.DoesNotContain(chaser, Engine.objects);
		Assert.Equal(4990, scoreKeeper.P1SCORE);
		Assert.Equal(5000, scoreKeeper.P2SCORE);
		UnityEngine.Object.Instantiate(spawner.objectToSpawn1, GameObject.FindWithTag("player02").transform.position, Quaternion.identity);
		Program.Run(1);
		// A pickup for player 1 that touches player 2 takes 20 from player 2's score: 5000 − 20 =
		// 4980.
		Assert.Equal(4980, scoreKeeper.P2SCORE);
	}

	[Fact]
	public void ScoreTextsFollowTheScoresAndAScoreAtZeroEndsTheGame()
	{
		Calm();
		Program.Run(1);
		GUIText Text(string name) => Engine.objects.Single(o => o.name == name).GetComponent<GUIText>();
		Assert.Equal("5000", Text("score1").text);
		scoreKeeper.P2SCORE = 4321;
		Program.Run(1);
		Assert.Equal("4321", Text("score2").text);
		scoreKeeper.P1SCORE = 0;
		Program.Run(1);
		Assert.Equal("p1wintime", Application.loadedLevelName);
		// Calm is called again so that the second win condition starts from the game level.
		Calm();
		Program.Run(1);
		scoreKeeper.P2SCORE = 0;
		Program.Run(1);
		Assert.Equal("p2wintime", Application.loadedLevelName);
	}

	[Fact]
	public void BackgroundShowsTheSideWithTheLowerScoreAndKeepsItOnATie()
	{
		Calm();
		Program.Run(1);
		bg back = Find<bg>();
		scoreKeeper.P1SCORE = 4000;
		Program.Run(1);
		Assert.Same(back.p1Mat, back.renderer.material.mainTexture);
		scoreKeeper.P2SCORE = 3000;
		Program.Run(1);
		Assert.Same(back.p2Mat, back.renderer.material.mainTexture);
		scoreKeeper.P1SCORE = 3000;
		Program.Run(1);
		// On a 3000–3000 tie the texture stays on player 2's side.
		Assert.Same(back.p2Mat, back.renderer.material.mainTexture);
	}

	[Fact]
	public void FartEffectPlaysOneOfItsClipsWhenItWakes()
	{
		Calm();
		ParticleEmitter effect = (ParticleEmitter) UnityEngine.Object.Instantiate(Find<player1Movement>().fartTime, new Vector3(0, 50, -45), Quaternion.identity);
		string printed = Printed(() => Program.Run(1));
		AudioSource speaker = effect.audio;
		Assert.Contains(speaker.clip, effect.gameObject.GetComponent<fart>().fartSounds);
		// Trim drops the line break, so the frame must have printed exactly one sound line.
		Assert.Equal("sound: " + speaker.clip.name, printed.Trim());
	}

	[Fact]
	public void EffectsAreDestroyedTimerSecondsAfterTheirFirstFrame()
	{
		Calm();
		ParticleEmitter effect = (ParticleEmitter) UnityEngine.Object.Instantiate(Find<player1Movement>().bloodyTime, new Vector3(0, 50, -45), Quaternion.identity);
		int frames = effect.gameObject.GetComponent<timerDestroyer>().timer * 60;
		// Destroy schedules removal for Engine.now + timer, and removal happens at the end of a
		// frame; the three frames before and two after leave room for rounding in now.
		Program.Run(frames - 3);
		Assert.Contains(effect.gameObject, Engine.objects);
		Program.Run(5);
		Assert.DoesNotContain(effect.gameObject, Engine.objects);
	}

	[Fact]
	public void WinScreenFlashesAndTakesAKeyAfterOnePointThreeSeconds()
	{
		Program.Start();
		Engine.LoadLevel("p1wintime");
		winSCript win = Find<winSCript>();
		Program.Run(36);
		Assert.Same(win.fartMat, win.renderer.material);
		Program.Run(24);
		// This key comes about one second in and must be ignored; the one at 822 comes at about
		// 1.4 seconds and starts the game.
		Program.Run(1, "space");
		Assert.Equal("p1wintime", Application.loadedLevelName);
		Program.Run(23);
		Program.Run(1, "space");
		Assert.Equal("gameTime", Application.loadedLevelName);
	}

	[Fact]
	public void WinScreenGoesBackToTheMenuAfterThreeAndAHalfSeconds()
	{
		Program.Start();
		Engine.LoadLevel("p2wintime");
		// 3.5 seconds is 210 frames; 205 must not yet leave and 215 must.
		Program.Run(205);
		Assert.Equal("p2wintime", Application.loadedLevelName);
		Program.Run(10);
		Assert.Equal("menuTime", Application.loadedLevelName);
	}

	/// <summary>
	/// The game's level with its spawner off, so that only the pickups that a test places fly.
	/// </summary>
	static void Calm()
	{
		Program.Start();
		Engine.LoadLevel("gameTime");
		// Engine.Frame only runs scripts on active objects, so the inactive spawner gets no Update
		// and its pending invokes never resume.
		Find<pickupSpawner>().gameObject.SetActive(false);
	}

	static void AssertPushed(Transform player, float step)
	{
		float x = player.position.x;
		Program.Run(1);
		Assert.Equal(x + step, player.position.x, 3);
	}

	/// <summary>
	/// GetComponent does not look at activeSelf, so this also finds the inactive prefabs.
	/// </summary>
	static T Find<T>() where T : Component => Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

	static GameObject[] Pickups() => Engine.objects.Where(o => o.activeSelf && o.GetComponent<pickups>() != null).ToArray();

	static string Printed(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			run();
		}
		finally
		{
			// Restoring the console in finally keeps later output visible when an assertion inside
			// run throws.
			Console.SetOut(console);
		}
		return printed.ToString();
	}
}
