// The start: does the engine host's part. It registers the levels "menu", "game" and "end", built
// from the project's components with placeholder art (no sprites; clips are named AudioClips),
// runs frames and turns typed commands into clicks and keys.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each level in code from the game's scripts: each level method only creates objects, and
/// Engine.Load clears the previous level before calling it.
/// </summary>
public class Program {

	/// <summary>
	/// Prints the menu level once, then reads commands from standard input until the input ends or
	/// a script calls Application.Quit.
	/// </summary>
	static void Main () {
		Register();
		Engine.Load("menu");
		Print();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>
	/// This must run before any Engine.Load, which looks a level up by name; the tests call it from
	/// their constructor.
	/// </summary>
	public static void Register () {
		Engine.levels["menu"] = Menu;
		Engine.levels["game"] = Game;
		Engine.levels["end"] = End;
	}

	/// <summary>
	/// click [NAME], key space|escape or wait SECONDS: runs at least one frame, then prints the level.
	/// </summary>
	public static void Command (string line) {
		// The line is split on the first space only, so a name such as "cake(Clone)" or "final
		// score" stays whole. An empty line leaves words[0] empty and falls through to the usage
		// text.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string name = words.Length > 1 ? words[1] : null;
		// A name that matches no object in the level leaves target null, which makes click print
		// the usage text instead of clicking nothing.
		GameObject target = name == null ? null : GameObject.Find(name);
		float seconds;
		// A click with no name sets the mouse-down flag for one frame without sending mouse
		// messages to any object. wait turns seconds into frames of 0.02 s: wait 0.04 runs 2
		// frames, wait 1 runs 50, and any time that rounds to 0 still runs 1.
		if (words[0] == "click" && (name == null || target != null))
			Engine.Frame(null, target, true);
		else if (words[0] == "key" && (name == "space" || name == "escape"))
			Engine.Frame(name, null, false);
		else if (words[0] == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			for (int i = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i > 0; i--)
				Engine.Frame(null, null, false);
		else {
			// Bad input runs no frame and prints no level.
			Console.WriteLine("usage: click [NAME] | key space|escape | wait SECONDS");
			return;
		}
		Print();
	}

	/// <summary>
	/// Lists every object in the level in creation order as name (x, y) to two decimals. It then
	/// adds any GUIText in quotes, "hidden" for a disabled renderer, and each Animator parameter
	/// set so far as key=value.
	/// </summary>
	static void Print () {
		Console.WriteLine("level " + Engine.level);
		foreach (GameObject go in Engine.objects) {
			Vector3 p = go.transform.position;
			GUIText text = go.GetComponent<GUIText>();
			Renderer look = go.GetComponent<Renderer>();
			Animator anim = go.GetComponent<Animator>();
			Console.WriteLine("  " + go.name + " (" + p.x.ToString("0.00", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0.00", CultureInfo.InvariantCulture) + ")"
				+ (text != null ? " \"" + text.text + "\"" : "")
				+ (look != null && !look.enabled ? " hidden" : "")
				+ (anim != null ? string.Concat(anim.values.Select(value => " " + value.Key + "=" + value.Value)) : ""));
		}
	}

	/// <summary>
	/// Each character object carries the choice it stands for; start only gets a renderer besides
	/// its flicker script.
	/// </summary>
	static void Menu () {
		new GameObject("girl").AddComponent<charSelect>().character = menu.character.girl;
		new GameObject("dog").AddComponent<charSelect>().character = menu.character.dog;
		GameObject start = new GameObject("start");
		start.AddComponent<SpriteRenderer>();
		start.AddComponent<flicker>();
		new GameObject("exit").AddComponent<exit>();
	}

	/// <summary>
	/// Objects made with Engine.Prefab stay out of the level until a script instantiates them, so
	/// the characters, hair, pillar, cake, cloud and explosion show up only as "(Clone)" copies.
	/// </summary>
	static void Game () {
		game run = new GameObject("game").AddComponent<game>();
		run.girl = Character("girl");
		// The hair is a child of the girl prefab, so cloning the girl clones the hair too, and its
		// parent field is repointed at the clone's transform.
		GameObject strands = Engine.Prefab("hair");
		strands.AddComponent<hair>().parent = run.girl.transform;
		strands.AddComponent<Animator>();
		strands.AddComponent<SpriteRenderer>();
		strands.transform.parent = run.girl.transform;
		run.dog = Character("dog");
		// Characters start at x -5, and all three spawners share the spawn point at x 12, beyond
		// the camera's right edge at 80/9.
		run.spawnPosition = Point("start point", -5f);
		Transform spawn = Point("spawn point", 12f);

		spawnPillar pillars = new GameObject("pillars").AddComponent<spawnPillar>();
		pillars.pillar = Obstacle("pillar", "obstacle");
		// A pillar's box is 1 wide and 4 tall; the other colliders keep the 1 by 1 default.
		pillars.pillar.AddComponent<Collider2D>().size = new Vector2(1f, 4f);
		pillars.spawnPosition = spawn;

		spawnCupcake cupcakes = new GameObject("cupcakes").AddComponent<spawnCupcake>();
		cupcakes.cake = Obstacle("cake", "score");
		// Because the cake is a trigger, touching it sends OnTriggerEnter2D instead of
		// OnCollisionEnter2D.
		cupcakes.cake.AddComponent<Collider2D>().isTrigger = true;
		cupcake cake = cupcakes.cake.AddComponent<cupcake>();
		// The cake and its explosion play the same beep clip.
		cake.beep = new AudioClip { name = "beep" };
		cake.explosion = Engine.Prefab("explosion");
		flicker blink = cake.explosion.AddComponent<flicker>();
		blink.temp = true;
		blink.beep = cake.beep;
		cake.explosion.AddComponent<particles>();
		cake.explosion.AddComponent<ParticleSystem>();
		cake.explosion.AddComponent<SpriteRenderer>();
		cake.explosion.AddComponent<AudioSource>();
		cupcakes.spawnPosition = spawn;

		spawnEntity clouds = new GameObject("clouds").AddComponent<spawnEntity>();
		// Clouds stay Untagged, unlike pillars (obstacle) and cakes (score), and move with speedX
		// 2.
		clouds.entity = Obstacle("cloud", "Untagged");
		clouds.entity.GetComponent<obstacle>().speedX = 2f;
		clouds.spawnY = 4;
		clouds.spawnPosition = spawn;

		GameObject background = new GameObject("background");
		background.AddComponent<Renderer>();
		background.AddComponent<scroll>().speed = 0.1f;
		// Four objects, "score 0" to "score 3", show the current score.
		Digits("score", false);
		new GameObject("exit").AddComponent<exit>();
	}

	static void End () {
		new GameObject("end").AddComponent<end>();
		GameObject final = new GameObject("final score");
		final.AddComponent<GUIText>();
		final.AddComponent<endScore>();
		GameObject record = new GameObject("record");
		record.AddComponent<GUIText>();
		record.AddComponent<highScore>();
		// "record 0" to "record 3" are built the same way but with high set.
		Digits("record", true);
		GameObject words = new GameObject("phrase");
		words.AddComponent<SpriteRenderer>();
		words.AddComponent<phrase>();
		new GameObject("share").AddComponent<FBHighScore>();
		GameObject back = new GameObject("menu");
		back.AddComponent<SpriteRenderer>();
		back.AddComponent<button>().scene = "menu";
		back.AddComponent<positioning>().r = true;
		new GameObject("exit").AddComponent<exit>();
	}

	/// <summary>
	/// Both characters get the same parts and thrust clip; only the name differs.
	/// </summary>
	static GameObject Character (string name) {
		GameObject body = Engine.Prefab(name);
		body.AddComponent<player>().thrust = new AudioClip { name = "thrust" };
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<Collider2D>();
		body.AddComponent<Animator>();
		body.AddComponent<AudioSource>();
		body.AddComponent<SpriteRenderer>();
		return body;
	}

	/// <summary>
	/// Returns a tagged prefab that carries an obstacle script and stays outside the level.
	/// </summary>
	static GameObject Obstacle (string name, string tag) {
		GameObject prefab = Engine.Prefab(name);
		prefab.tag = tag;
		prefab.AddComponent<obstacle>();
		return prefab;
	}

	static Transform Point (string name, float x) {
		GameObject point = new GameObject(name);
		point.transform.position = new Vector3(x, 0f, 0f);
		return point.transform;
	}

	/// <summary>
	/// slot counts from 0. The tests expect slot 0 to hold the ones digit, so a score of 1234 reads
	/// 4, 3, 2, 1 across slots 0 to 3.
	/// </summary>
	static void Digits (string name, bool high) {
		for (int slot = 0; slot < 4; slot++) {
			GameObject digit = new GameObject(name + " " + slot);
			numbers shown = digit.AddComponent<numbers>();
			shown.slot = slot;
			shown.high = high;
			digit.AddComponent<Animator>();
		}
	}
}
