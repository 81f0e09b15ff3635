// The example host: it plays the Unity editor's part for the scripts in src/ on the stand-in engine in
// stubs/. It builds each level that the scripts load by name from blank placeholders (materials,
// textures and clips with a name only) and runs frames on the keys read from its input: each line
// "N key key ..." runs N frames of 1/60 s with those keys held, then prints a status line.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
			{
				Run(int.Parse(words[0]), words.Skip(1).ToArray());
				Console.WriteLine(Status());
			}
		}
	}

	/// <summary>
	/// Registers every level that the scripts load by name, and loads the title screen.
	/// </summary>
	public static void Start()
	{
		Level("menuTime", () => Thing("title").AddComponent<anykey>());
		Level("gameTime", Game);
		Level("p1wintime", () => Win("p1wintime"));
		Level("p2wintime", () => Win("p2wintime"));
		Application.quitRequested = false;
		Engine.LoadLevel("menuTime");
	}

	/// <summary>
	/// Runs frames of 1/60 s with the keys held, until Application.Quit is called.
	/// </summary>
	public static void Run(int frames, params string[] keys)
	{
		for (int i = 0; i < frames && !Application.quitRequested; i++)
		{
			Engine.Frame(1f / 60, keys);
		}
	}

	static void Level(string name, Action build)
	{
		Engine.levels[name] = () =>
		{
			Thing("quit").AddComponent<close>();
			build();
		};
	}

	static void Game()
	{
		ParticleEmitter blood = Effect("bloodyTime"), farts = Effect("fartTime"), x2p1 = Effect("x2p1"), x2p2 = Effect("x2p2");
		farts.gameObject.AddComponent<AudioSource>();
		farts.gameObject.AddComponent<fart>().fartSounds = new[] { Named<AudioClip>("fart1"), Named<AudioClip>("fart2"), Named<AudioClip>("fart3") };
		player1Movement one = Thing("player1", "player01", -30, 0, 10, 10, "normalMat1").AddComponent<player1Movement>();
		one.bloodyTime = blood;
		one.fartTime = farts;
		one.x2p1 = x2p1;
		one.normalMat = one.renderer.material;
		one.fartMat = Named<Material>("fartMat1");
		player2Movement two = Thing("player2", "player02", 30, 0, 10, 10, "normalMat2").AddComponent<player2Movement>();
		two.bloodyTime = blood;
		two.fartTime = farts;
		two.x2p2 = x2p2;
		two.normalMat = two.renderer.material;
		two.fartMat = Named<Material>("fartMat2");
		Thing("leftWall", "wall", -150, 0, 20, 400);
		Thing("rightWall", "wall", 150, 0, 20, 400);
		GameObject pickup1 = Thing("p1pickup", "p1pickup", 0, 0, 4, 4), pickup2 = Thing("p2pickup", "p2pickup", 0, 0, 4, 4);
		pickup1.AddComponent<pickups>().player01 = true;
		pickup2.AddComponent<pickups>().player02 = true;
		pickup1.SetActive(false);
		pickup2.SetActive(false);
		pickupSpawner spawner = Thing("spawner").AddComponent<pickupSpawner>();
		spawner.objectToSpawn1 = pickup1;
		spawner.objectToSpawn2 = pickup2;
		spawner.spawnLoc = new[] { -120, -60, 0, 60, 120 }.Select(x => Thing("spawnPoint", "Untagged", x, 125).transform).ToArray();
		Thing("score1").AddComponent<GUIText>().gameObject.AddComponent<scoreKeeper>().player01score = true;
		Thing("score2").AddComponent<GUIText>().gameObject.AddComponent<scoreKeeper>().player02score = true;
		bg background = Thing("background", material: "bgMat").AddComponent<bg>();
		background.p1Mat = Named<Texture2D>("p1Tex");
		background.p2Mat = Named<Texture2D>("p2Tex");
	}

	static void Win(string level)
	{
		winSCript win = Thing(level, material: level + "Mat").AddComponent<winSCript>();
		win.normalMat = win.renderer.material;
		win.fartMat = Named<Material>("fartMat");
		win.gameObject.AddComponent<toMenu>();
	}

	/// <summary>
	/// An inactive effect prefab that expires a second after it is cloned.
	/// </summary>
	static ParticleEmitter Effect(string name)
	{
		GameObject effect = Thing(name);
		effect.SetActive(false);
		effect.AddComponent<timerDestroyer>().timer = 1;
		return effect.AddComponent<ParticleEmitter>();
	}

	/// <summary>
	/// An object on the playfield's plane, with a box collider where width is set and a renderer
	/// where material is.
	/// </summary>
	static GameObject Thing(string name, string tag = "Untagged", float x = 0, float y = 0, float width = 0, float height = 0, string material = null)
	{
		GameObject thing = new GameObject(name) { tag = tag };
		thing.transform.position = new Vector3(x, y, -45);
		if (width > 0)
		{
			thing.AddComponent<Collider>().size = new Vector3(width, height, 10);
		}
		if (material != null)
		{
			thing.AddComponent<Renderer>().material = Named<Material>(material);
		}
		return thing;
	}

	static T Named<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

	/// <summary>
	/// The level and time, then each score text, each player's position, each material and
	/// texture shown, and how many pickups there are.
	/// </summary>
	static string Status()
	{
		string status = Application.loadedLevelName + " " + Time.time.ToString("0.00") + "s";
		foreach (GameObject thing in Engine.objects.Where(o => o.activeSelf && !o.tag.EndsWith("pickup")))
		{
			GUIText text = thing.GetComponent<GUIText>();
			Renderer look = thing.GetComponent<Renderer>();
			Vector3 at = thing.transform.position;
			string shown = text != null ? "=" + text.text : "";
			shown += thing.tag.StartsWith("player") ? "(" + at.x.ToString("0.0") + "," + at.y.ToString("0.0") + ")" : "";
			shown += look != null ? ":" + look.material.name + (look.material.mainTexture != null ? "/" + look.material.mainTexture.name : "") : "";
			status += shown != "" ? " " + thing.name + shown : "";
		}
		return status + " pickups=" + Engine.objects.Count(o => o.activeSelf && o.tag.EndsWith("pickup"));
	}
}
