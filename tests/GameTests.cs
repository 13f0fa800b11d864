/*
 * Plays the game through the same commands a console user types, then checks levels, positions,
 * Animator values, GUIText and printed sounds. The tests share static state (Engine's object list,
 * game.score, game.character and PlayerPrefs.txt), so parallel runs are switched off and each test
 * loads the level it needs before acting. Play, Said and Digits wrap starting a run, capturing
 * printed output and reading a row of digits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	public GameTests () {
		Program.Register();
	}

	/// <summary>
	/// Runs two frames so the game level's scripts have started, then finds the girl by her clone
	/// name, or null if no clone was made.
	/// </summary>
	static GameObject Play () {
		game.character = menu.character.girl;
		Engine.Load("game");
		Program.Command("wait 0.04");
		return GameObject.Find("girl(Clone)");
	}

	/// <summary>
	/// Console.Out is put back after the command, so later output returns to the console.
	/// </summary>
	static string Said (string command) {
		TextWriter screen = Console.Out;
		StringWriter said = new StringWriter();
		Console.SetOut(said);
		Program.Command(command);
		Console.SetOut(screen);
		return said.ToString();
	}

	/// <summary>
	/// Throws if a digit has never set "num", so it is only called after a frame has run.
	/// </summary>
	static object[] Digits (string name) {
		return Enumerable.Range(0, 4).Select(slot => GameObject.Find(name + " " + slot).GetComponent<Animator>().values["num"]).ToArray();
	}

	[Fact]
	public void ChoosingACharacterStartsTheGameWithIt () {
		foreach (string chosen in new[] { "dog", "girl" }) {
			Engine.Load("menu");
			// A leftover score of 9 is expected to be back at 0 on every digit once the new run
			// starts.
			game.score = 9;
			Program.Command("click " + chosen);
			Assert.Equal("game", Engine.level);
			Program.Command("wait 0.02");
			Assert.Single(Engine.objects, go => go.GetComponent<player>() != null);
			Assert.Equal(new Vector3(-5f, 0f, 0f), GameObject.Find(chosen + "(Clone)").transform.position);
			Assert.Equal(new object[] { 0, 0, 0, 0 }, Digits("score"));
		}
	}

	[Fact]
	public void SpaceThrustsUpAndGravityPullsDown () {
		GameObject girl = Play();
		Rigidbody2D body = girl.GetComponent<Rigidbody2D>();
		float speedY = girl.GetComponent<player>().speedY;
		float y = girl.transform.position.y;
		Program.Command("key space");
		Assert.True(girl.transform.position.y > y);
		// One frame of gravity takes 9.81 × 0.02 ≈ 0.196 off the thrust, hence the 0.2 margin
		// below speedY.
		Assert.InRange(body.velocity.y, speedY - 0.2f, speedY);
		Assert.Equal(false, girl.GetComponent<Animator>().values["falling"]);
		Program.Command("wait 1");
		// After 50 frames, the fall speed is expected to have settled at -speedY, within the same
		// margin.
		Assert.InRange(body.velocity.y, -speedY - 0.2f, -speedY);
		Assert.Equal(true, girl.GetComponent<Animator>().values["falling"]);
		GameObject strands = GameObject.Find("hair");
		Assert.Same(girl.transform, strands.GetComponent<hair>().parent);
		Assert.Equal(girl.transform.position.x - 0.3f, strands.transform.position.x);
		Assert.InRange(strands.transform.position.y - girl.transform.position.y, 0.5f, 0.65f);
		// High up at y 6.5, a space press is expected to leave the girl falling.
		girl.transform.position = new Vector3(-5f, 6.5f, 0f);
		body.velocity = new Vector2(0f, 0f);
		Program.Command("key space");
		Assert.True(body.velocity.y < 0f);
	}

	[Fact]
	public void RunEndsOnFallingOutHittingAPillarOrBeingPushedBack () {
		Play();
		// Falling without thrust, the run is still going at 2 s and is over by 2.5 s.
		Program.Command("wait 2");
		Assert.Equal("game", Engine.level);
		Program.Command("wait 0.5");
		Assert.Equal("end", Engine.level);
		Play().transform.position = GameObject.Find("pillar(Clone)").transform.position;
		Program.Command("wait 0.02");
		Assert.Equal("end", Engine.level);
		Play().transform.position = new Vector3(-10.5f, 0f, 0f);
		Program.Command("wait 0.02");
		Assert.Equal("end", Engine.level);
	}

	[Fact]
	public void CupcakesScoreWhenFlownIntoOrClicked () {
		GameObject girl = Play();
		GameObject.Find("cake(Clone)").transform.position = girl.transform.position;
		Program.Command("wait 0.02");
		Assert.Equal(1, game.score);
		Assert.Null(GameObject.Find("cake(Clone)"));

		Play();
		Assert.Contains("sound: beep", Said("click cake(Clone)"));
		Assert.Equal(1, game.score);
		Renderer look = GameObject.Find("explosion(Clone)").GetComponent<Renderer>();
		// 40 samples cover 0.8 s, enough to see the explosion both shown and hidden.
		bool[] shown = Enumerable.Range(0, 40).Select(frame => { Program.Command("wait 0.02"); return look.enabled; }).ToArray();
		Assert.Contains(true, shown);
		Assert.Contains(false, shown);
		Assert.Equal("particles", look.sortingLayerName);
		// At 0.8 + 1.5 = 2.3 s after the click the explosion still exists; by 2.5 s it is gone.
		Program.Command("wait 1.5");
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Program.Command("wait 0.2");
		Assert.Null(GameObject.Find("explosion(Clone)"));
		Assert.Equal("game", Engine.level);
	}

	[Fact]
	public void SpawnersPlaceObstaclesThatMoveLeftAndGo () {
		game.character = menu.character.girl;
		Engine.Load("game");
		Program.Command("wait 0.02");
		UnityEngine.Object.Destroy(GameObject.Find("girl(Clone)"));
		Material back = GameObject.Find("background").GetComponent<Renderer>().material;
		float offset = back.mainTextureOffset.x;
		Dictionary<GameObject, float> born = new Dictionary<GameObject, float>();
		// 300 frames make 6 s, so pillars and cakes, spaced 5 s apart, appear twice each.
		for (int frame = 0; frame < 300; frame++) {
			foreach (GameObject go in Engine.objects.Where(go => go.GetComponent<obstacle>() != null && !born.ContainsKey(go))) {
				Vector3 p = go.transform.position;
				// Each new clone is checked against the previous one of the same name: a cloud
				// follows once the last cloud is between x 9.9 and 10, and the others follow 5 s
				// later, within 0.05 s.
				GameObject last = born.Keys.LastOrDefault(other => other.name == go.name);
				Assert.Equal(12f, p.x);
				if (go.name == "cloud(Clone)")
					Assert.True(p.y == 4f && (last == null || last.transform.position.x > 9.9f && last.transform.position.x < 10f));
				else {
					Assert.Equal(Math.Round(p.y), p.y);
					Assert.InRange(Math.Abs(p.y), 0f, go.name == "cake(Clone)" ? 3f : 2f);
					Assert.True(last == null || Math.Abs(Time.time - born[last] - 5f) < 0.05f);
				}
				born[go] = Time.time;
			}
			Program.Command("wait 0.02");
		}
		Assert.Equal(2, born.Keys.Count(go => go.name == "pillar(Clone)"));
		Assert.Equal(2, born.Keys.Count(go => go.name == "cake(Clone)"));
		Assert.DoesNotContain(born.Keys.First(go => go.name == "pillar(Clone)"), Engine.objects);
		Assert.All(Engine.objects, go => Assert.True(go.transform.position.x >= -16.1f));
		Assert.True(back.mainTextureOffset.x > offset);
	}

	[Fact]
	public void DigitsShowScoreAndRecord () {
		File.Delete("PlayerPrefs.txt");
		Play();
		game.score = 1234;
		Program.Command("wait 0.02");
		Assert.Equal(new object[] { 4, 3, 2, 1 }, Digits("score"));
		Engine.Load("end");
		Program.Command("wait 0.02");
		// Lowering the score after the end level has started must leave the record digits at 1234.
		game.score = 5;
		Program.Command("wait 0.02");
		Assert.Equal(new object[] { 4, 3, 2, 1 }, Digits("record"));
	}

	[Fact]
	public void RecordKeepsTheBestScore () {
		File.Delete("PlayerPrefs.txt");
		foreach (int score in new[] { 7, 3 }) {
			game.score = score;
			Engine.Load("end");
			Program.Command("wait 0.02");
			// Score 7 sets the record, and the later 3 leaves it unchanged.
			Assert.Equal("Record: 7", GameObject.Find("record").GetComponent<GUIText>().text);
		}
	}

	[Fact]
	public void EndLevelShowsTheRunAndRestarts () {
		game.score = 5;
		Engine.Load("end");
		Program.Command("wait 0.02");
		Assert.Equal("Final Score: 5", GameObject.Find("final score").GetComponent<GUIText>().text);
		Assert.True(GameObject.Find("phrase").GetComponent<Renderer>().enabled);
		// The right screen edge is at 80/9, so the menu button sits 0.75 inside it, compared to 3
		// decimals.
		Assert.Equal(80f / 9f - 0.75f, GameObject.Find("menu").transform.position.x, 3);
		// With score 5, the first click leaves the end level and only the second starts a new
		// game.
		Program.Command("click");
		Assert.Equal("end", Engine.level);
		Program.Command("click");
		Assert.Equal("game", Engine.level);

		game.score = 6;
		Engine.Load("end");
		Program.Command("wait 0.02");
		Assert.False(GameObject.Find("phrase").GetComponent<Renderer>().enabled);
		Program.Command("click menu");
		Assert.Equal("menu", Engine.level);
	}

	[Fact]
	public void ShareCarriesTheScore () {
		game.score = 8;
		Engine.Load("end");
		Assert.Contains("feed: Scored 8 points", Said("click share"));
	}

	[Fact]
	public void EscapeQuits () {
		Engine.Load("menu");
		Program.Command("key escape");
		Assert.True(Engine.quit);
	}
}
