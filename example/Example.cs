/*
 * Runs the game's scripts without the engine: Build makes the scene in code and wires each
 * script's fields as a scene file would, and Main then steps one frame so every Start runs before
 * the first status line. After that, Do turns each console line into one or more frames of Step
 * seconds, each carrying a tap or a key. Status reports the page, counts of live objects, the
 * sound sprite and two alpha values. View is shared state set by Build and read by Status, so
 * Build must run before either. The loop ends at end of input or once Player.Quit is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scene in code and wires the scripts' fields as the
/// scene would, then takes typed taps and keys, one a line, and runs the frames.
/// </summary>
public static class Example
{
	/// <summary>
	/// One frame at 60 frames a second; wait turns seconds into frames with it, so wait 0.5 runs
	/// Math.Round(0.5 / Step) = 30 frames.
	/// </summary>
	public const float Step = 1 / 60f;
	public static ControlView View;

	public static void Main()
	{
		Build();
		Player.Frame(Step);
		Console.WriteLine(Status());
		string line;
		while (!Player.Quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(Do(line) ? Status() : "cannot read, or nothing live of that name: " + line);
	}

	/// <summary>
	/// tap NAME (the first live object whose name starts so), tap X Y (a screen pixel), escape,
	/// wait SECONDS; false when the line cannot be read or names no live object.
	/// </summary>
	public static bool Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		// numbers is true when the second word, and the third if there is one, parse as
		// invariant-culture floats; otherwise x and y may stay 0. A two-word line with a numeric
		// second word, such as tap 5, still reaches the name branch.
		bool numbers = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& (words.Length == 2 || float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y));
		// Each branch runs its frames and returns true. Only the tap by name can fail at run time,
		// when no live object's name starts with that word; its target is mapped to screen pixels
		// through Camera.main.
		if (words.Length == 1 && words[0] == "escape")
			Player.Frame(Step, null, KeyCode.Escape);
		else if (words.Length == 2 && words[0] == "wait" && numbers)
			for (int frame = (int)Math.Round(x / Step); frame > 0; frame--) Player.Frame(Step);
		else if (words.Length == 3 && words[0] == "tap" && numbers)
			Player.Frame(Step, new Vector3(x, y, 0));
		else if (words.Length == 2 && words[0] == "tap" && Player.Live(words[1]).FirstOrDefault() is GameObject target)
			Player.Frame(Step, Camera.main.WorldToScreenPoint(target.transform.position));
		else
			return false;
		return true;
	}

	/// <summary>
	/// The fader alpha is floored at 0 for display. The counts are name-prefix matches over live
	/// objects, so a clone named BallRed(Clone) counts as a balloon.
	/// </summary>
	public static string Status() => string.Format(CultureInfo.InvariantCulture,
		"page {0} | balloons {1} | pieces {2} | birds {3} | sound {4} | fader {5:F2} | overlay {6:F2}",
		View.m_objMenu.activeSelf ? "menu" : "game", Player.Live("Ball").Count, Player.Live("Piece").Count, Player.Live("Bird").Count,
		View.Img_sound.sprite.name, Math.Max(0, View.mc_fader.m_spRen.color.a), View.mc_movingUP.color_Raduga.color.a);

	/// <summary>An empty scene with the objects of the game on a 480 x 800 screen.</summary>
	public static ControlView Build()
	{
		// Reset clears the scene, coroutines, printed lines and time, so a second Build starts
		// from nothing, but the settings file on disk is kept.
		Player.Reset();
		Screen.width = 480;
		Screen.height = 800;
		// Camera.main finds the camera by the MainCamera tag. With orthographic size 5 on 480 x
		// 800 the view is 6 units wide and 10 high, so world (0, 1) maps to screen (240, 480).
		GameObject camera = Make("Main Camera", null, 0, 0, "MainCamera");
		camera.AddComponent<Camera>().orthographicSize = 5;
		camera.transform.position = new Vector3(0, 0, -10);

		// All the game-wide scripts share this one object, so the fields wired below link
		// components that sit side by side.
		GameObject main = Make("Main", null, 0, 0);
		View = main.AddComponent<ControlView>();
		C_Audio audio = main.AddComponent<C_Audio>();
		MovingUP movingUP = main.AddComponent<MovingUP>();
		MiniBall miniBall = main.AddComponent<MiniBall>();
		ControlAnimator animator = main.AddComponent<ControlAnimator>();
		C_AutoColorButs colorButs = main.AddComponent<C_AutoColorButs>();

		audio.mc_controlView = View;
		audio.au_music = main.AddComponent<AudioSource>();
		audio.au_music.clip = new AudioClip("Music");
		audio.au_sound = main.AddComponent<AudioSource>();
		audio.m_clip_But = new AudioClip("ClickBut");
		audio.m_clip_Play = new AudioClip("ClickPlay");
		audio.ml_soundsBallBax = new List<AudioClip> { new AudioClip("Pop1"), new AudioClip("Pop2"), new AudioClip("Pop3") };

		View.m_objMenu = Make("Menu", null, 0, 0);
		Transform menu = View.m_objMenu.transform;
		// Each button gets the tag but and a 2 x 1 box, which is what a tap's raycast hits.
		// Cycling adds a colour cycler that drives the button's own SpriteRenderer.
		colorButs.mh_butPlay = Cycling(Button(menu, "Play", Enums.ButType.play, 0, 1));
		colorButs.mh_butSound = Cycling(Button(menu, "Sound", Enums.ButType.music, 0, -0.5f));
		colorButs.mh_butGoogle = Cycling(Button(menu, "Google", Enums.ButType.rateGoogle, -1.5f, -2));
		colorButs.mh_butGamesAll = Cycling(Button(menu, "GamesAll", Enums.ButType.rateTalvoNor, 1.5f, -2));
		Button(menu, "NoAds", Enums.ButType.admob, 2, 4).AddComponent<AutoPadding>().m_position = AutoPadding.Position.top;
		GameObject logo = Make("Logo", menu, 0, 3);
		Sprite(logo, "Logo");
		logo.AddComponent<C_PingPong>();

		View.mc_AutoColorButs = colorButs;
		View.mc_audio = audio;
		View.mc_movingUP = movingUP;
		// The Sound button's renderer is also the sound image, so swapping its sprite between
		// MusicOn and MusicOff shows on the button itself.
		View.Img_sound = colorButs.mh_butSound.mh_spRen;
		View.img_music_on = new Sprite("MusicOn");
		View.img_music_off = new Sprite("MusicOff");

		View.m_objGame = Make("Game", null, 0, 0);
		movingUP.color_den = Sprite(Make("Sky", View.m_objGame.transform, 0, 0), "Day");
		movingUP.color_Raduga = Sprite(Make("Overlay", View.m_objGame.transform, 0, 0), "Overlay");
		// The game page starts inactive, so frames skip its objects and scripts until the menu
		// hands over.
		View.m_objGame.SetActive(false);

		GameObject fader = Make("Fader", null, 0, 0);
		// At z -5 the fader sits between the camera at -10 and the scene at 0. It has no collider,
		// so it never blocks a tap's raycast.
		fader.transform.position = new Vector3(0, 0, -5);
		View.mc_fader = fader.AddComponent<C_Fader>();
		View.mc_fader.m_spRen = Sprite(fader, "Black");
		View.mc_fader.m_spRen.color = new Color(0, 0, 0, 0);
		fader.SetActive(false);

		// Prefabs stay under an inactive holder, so only their clones run.
		Transform prefabs = Make("Prefabs", null, 0, 0).transform;
		prefabs.gameObject.SetActive(false);
		// Each balloon keeps its colour twice, on the sprite and in BallData; the tests compare
		// popped pieces against the BallData copy.
		foreach (var (name, color) in new[] { ("BallRed", new Color(1, 0, 0)), ("BallGreen", new Color(0, 1, 0)), ("BallBlue", new Color(0, 0, 1)) })
		{
			GameObject ball = Make(name, prefabs, 0, 0, "ball");
			Sprite(ball, name).color = color;
			ball.AddComponent<BoxCollider>();
			BallData data = ball.AddComponent<BallData>();
			data.m_color = color;
			movingUP.ml_balls.Add(data);
		}
		GameObject piece = Make("Piece", prefabs, 0, 0);
		Sprite(piece, "Piece");
		// With a Rigidbody, each frame pulls the piece down at 9.81 units per second squared and
		// moves it by its velocity.
		piece.AddComponent<Rigidbody>();
		piece.AddComponent<DestoyMiniBall>();
		GameObject bird = Make("Bird", prefabs, 0, 0);
		bird.AddComponent<Rigidbody>();
		AnimaPtiza flap = bird.AddComponent<AnimaPtiza>();
		flap.m_spRen = Sprite(bird, "Bird1");
		flap.ml_sprite = new List<Sprite> { new Sprite("Bird1"), new Sprite("Bird2"), new Sprite("Bird3") };

		movingUP.mc_miniBall = miniBall;
		movingUP.mc_controlView = View;
		// The scripts that pick from these lists are offered only one piece prefab and one bird
		// prefab.
		miniBall.ml_obj = new List<GameObject> { piece };
		miniBall.mc_controlView = View;
		miniBall.mc_ContAnimator = animator;
		animator.mc_controlView = View;
		animator.ml_objPtiza = new List<GameObject> { bird };
		return View;
	}

	/// <summary>
	/// Setting parent first keeps the world position, then localPosition replaces it, so x and y
	/// are offsets from the parent, or world coordinates when parent is null.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, string tag = "Untagged")
	{
		var obj = new GameObject(name) { tag = tag };
		obj.transform.parent = parent;
		obj.transform.localPosition = new Vector3(x, y, 0);
		return obj;
	}

	static SpriteRenderer Sprite(GameObject obj, string sprite)
	{
		SpriteRenderer renderer = obj.AddComponent<SpriteRenderer>();
		renderer.sprite = new Sprite(sprite);
		return renderer;
	}

	static GameObject Button(Transform menu, string name, Enums.ButType type, float x, float y)
	{
		GameObject obj = Make(name, menu, x, y, "but");
		Sprite(obj, name);
		obj.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
		obj.AddComponent<ButtonType>().m_butType = type;
		return obj;
	}

	static C_AutoColorBut Cycling(GameObject button)
	{
		C_AutoColorBut colors = button.AddComponent<C_AutoColorBut>();
		colors.mh_spRen = button.GetComponent<SpriteRenderer>();
		return colors;
	}
}
