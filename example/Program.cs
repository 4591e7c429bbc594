// The start: does Unity's part and no more. It builds the scene's objects, runs frames,
// and turns typed lines into button presses, touches and a crash.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Loads the scene once, then applies each line from standard input to it and prints the screen
// summary, until input ends. Load puts start, gesturedetection2, AudioSource and crash on one
// runner object and fills start's GameObject and Text fields by reflection. Commands call start's
// button methods, set fake touches, or send OnTriggerEnter to the runner's scripts. Time moves
// only through Frame, at 0.02 seconds per step.
var scene = Scene.Load();
for (string line; (line = Console.ReadLine()) != null;)
{
	scene.Command(line);
	Console.WriteLine(scene.Screen());
}

public class Scene
{
	/// <summary>
	/// Carries all the scripts, and its position is what Screen reports.
	/// </summary>
	public GameObject runner = new();

	public start start;

	public gesturedetection2 gesture;

	public Collider obstacle = new GameObject().AddComponent<Collider>();

	// Builds what the game's scene holds, anew, then runs one frame.
	public static Scene Load()
	{
		// Emptied first, so objects from an earlier Load stop getting frames; PlayerPrefs are left
		// as they are.
		PlayerLoop.Clear();
		var scene = new Scene();
		var start = scene.start = scene.runner.AddComponent<start>();
		var gesture = scene.gesture = scene.runner.AddComponent<gesturedetection2>();
		scene.runner.AddComponent<AudioSource>();
		scene.runner.AddComponent<crash>();
		foreach (var field in typeof(start).GetFields())
		{
			if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(start, new GameObject());
			}
			else if (field.FieldType == typeof(Text))
			{
				field.SetValue(start, new GameObject().AddComponent<Text>());
			}
		}
		// start and gesturedetection2 share one character, so both act on the same Animation and
		// Rigidbody.
		start.eric = gesture.eric = Character();
		start.eric1 = Character();
		start.cam = new GameObject().transform;
		gesture.bigc = new GameObject().transform;
		gesture.j = new AudioClip { name = "jump" };
		gesture.s = new AudioClip { name = "slide" };
		// The first frame calls Main, Start and Update on each new script.
		Frame();
		return scene;
	}

	static Transform Character()
	{
		var character = new GameObject();
		character.AddComponent<Animation>();
		character.AddComponent<Rigidbody>();
		return character.transform;
	}

	public static void Frame() => PlayerLoop.Run(0.02f);

	public static void Wait(float seconds)
	{
		// Runs seconds times 50 frames, with a fraction rounding up: 1 gives 50 frames, 0.01 gives
		// one, and zero or less gives none.
		for (var n = 0; n < seconds * 50f; n++)
		{
			Frame();
		}
	}

	// One finger: down at the corner, moved by x and y, then lifted.
	public static void Swipe(float x, float y)
	{
		Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
		Frame();
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2 { x = x, y = y } } };
		Frame();
		Input.touches = new Touch[0];
		Wait(0.1f);
	}

	// One command, then one frame.
	public void Command(string line)
	{
		// Two empty words are appended so words[1] always exists: an empty line or a bare swipe
		// falls to the help text.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Concat(new[] { "", "" }).ToArray();
		var way = Array.IndexOf(new[] { "up", "down", "left", "right" }, words[1]);
		switch (words[0])
		{
			case "tap": start.tapf(); break;
			case "home": start.homef(); break;
			case "pause": start.pausef(); break;
			case "play": start.playf(); break;
			case "rate": start.rate(); break;
			case "crash": Array.ForEach(PlayerLoop.components.Where(script => script.gameObject == runner).ToArray(), script => PlayerLoop.Send(script, "OnTriggerEnter", obstacle)); break;
			case "swipe" when way >= 0: Swipe(new[] { 0f, 0f, -100f, 100f }[way], new[] { 100f, -100f, 0f, 0f }[way]); break;
			case "wait" when float.TryParse(words[1], out var seconds): Wait(seconds); break;
			default: Console.WriteLine("commands: tap, home, pause, play, rate, crash, swipe up|down|left|right, wait SECONDS"); break;
		}
		// Every command, known or not, ends with one more frame.
		Frame();
	}

	// What the screen shows.
	public string Screen()
	{
		var up = typeof(start).GetFields().Where(field => field.GetValue(start) is GameObject shown && shown.active).Select(field => field.Name);
		var position = runner.transform.position;
		return $"[{string.Join(" ", up)}] {start.highscoret.text}: {start.highscore.text} | {start.scorev.text} | x {position.x:0.##} z {position.z:0.##} speed {start.speed} eric {start.eric.GetComponent<Animation>().playing} timeScale {Time.timeScale}";
	}
}
