// The start: it builds the scene and passes typed lines to the game.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Seconds per simulated frame; wait runs frames while their count is below x / Step, so a part
	/// frame rounds up: wait 0.05 runs 2 frames.
	/// </summary>
	const float Step = 1f / 30f;

	public static void BuildScene()
	{
		// GameObject constructors add themselves to Player.scene, so the scene, routines and
		// contacts are cleared before anything is built; the tests rebuild this way before each
		// test.
		Player.Clear();
		Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
		Tool("injection", -4f);
		// A Sprite of its own, distinct from the sprite Tool gives the parent, so a swap can be
		// seen by reference.
		Tool("plucker", -2.5f).PluckerSprite = new();
		Tool("orange-tube", -1f);
		Tool("blue-tube", 0.5f);
		Tool("bandaid", 2f);
		OnTrigger spray = Tool("water-spray", 3.5f);
		spray.ParticlesObj = new[] { Child(spray.gameObject, "particles") };
		// Each mark and pin stands where OnTrigger snaps its tool.
		Spot("m1", "mark", 1.291f, 3.223f);
		Spot("m2", "mark", 2.773f, 0.737f);
		Spot("m3", "mark", -2.14f, -2.91f);
		Spot("m4", "mark", 1.735f, 0.755f);
		Spot("pin 1", "Pin", 0.915f, 4.59f);
		Spot("pin 2", "Pin", 3.057f, -2.61f);
		Spot("pin 3", "Pin", 2.701f, 2.72f);
		Spot("pin 4", "Pin", 0.85f, 2.58f);
		// Each cream starts as an inactive child with zero scale, since a new Vector3 is all
		// zeros; blue cream sits under greenfungus spots and cream under redfungus spots.
		foreach (GameObject cream in new[] { Child(Spot("fungus b", "greenfungus", -3f, 3f), "blue cream"), Child(Spot("fungus b2", "greenfungus", -3f, 1.5f), "blue cream"), Child(Spot("allergy", "redfungus", -1.5f, 3f), "cream"), Child(Spot("allergy 2", "redfungus", -1.5f, 1.5f), "cream") })
		{
			cream.AddComponent<SpriteRenderer>();
			cream.AddComponent<CreameAnimation>();
			cream.transform.localScale = new();
		}
		Child(Spot("cut 1", "cut", -3f, 0f), "bandaid");
		Child(Spot("cut 2", "cut", -1.5f, 0f), "bandaid");
		Child(Spot("cut 3", "cut", 0f, -1f), "bandaid");
		Spot("dirt 1", "dirt", -3f, -1.5f);
		Spot("dirt 2", "dirt", 0f, -2.5f);
		Soundmanager soundmanager = new GameObject("SoundManager").AddComponent<Soundmanager>();
		soundmanager.gameObject.AddComponent<AudioSource>();
		soundmanager.CreamSound = new() { name = "cream" };
		soundmanager.BandaidSound = new() { name = "bandaid" };
		soundmanager.WaterSound = new() { name = "water" };
		// Tagged so GameObject.FindGameObjectWithTag can reach it; game links open as
		// GameLinkPrefix plus the link passed in.
		AdmobAdCustom ad = new GameObject("AdmobAd") { tag = "AdmobAd" }.AddComponent<AdmobAdCustom>();
		ad.InterstitialId = "test-interstitial";
		ad.PublisherLink = "store:publisher";
		ad.GameLinkPrefix = "store:";
		new GameObject("AdmobManager").AddComponent<AdmobManager>();
		new GameObject("fungus").AddComponent<FungusAnimation>().Fireworks = new("Fireworks");
	}

	/// <summary>
	/// Builds a draggable parent named name plus " tool" at (x, -4.5) and a child tip named name
	/// that carries the collider and OnTrigger; the tip keeps a zero local position, so it shares
	/// the parent's world position.
	/// </summary>
	static OnTrigger Tool(string name, float x)
	{
		var tool = new GameObject(name + " tool");
		tool.transform.localPosition = new(x, -4.5f, 0f);
		tool.AddComponent<SpriteRenderer>().sprite = new();
		tool.AddComponent<DragObject>();
		var tip = new GameObject(name);
		tip.transform.parent = tool.transform;
		tip.AddComponent<Collider2D>();
		return tip.AddComponent<OnTrigger>();
	}

	static GameObject Spot(string name, string tag, float x, float y)
	{
		var spot = new GameObject(name) { tag = tag };
		spot.transform.localPosition = new(x, y, 0f);
		spot.AddComponent<SpriteRenderer>();
		spot.AddComponent<PolygonCollider2D>();
		return spot;
	}

	static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.SetActive(false);
		return child;
	}

	// drag TOOL X Y, wait SECONDS or press METHOD (an AdmobManager button).
	public static void Play(string line)
	{
		string[] word = line.Split(' ');
		float x, y;
		// Find matches only active objects by exact name, so an unknown tool or a line without
		// four words leaves tool null and the drag is ignored.
		Transform tool = word.Length == 4 ? GameObject.Find(word[1])?.transform.parent : null;
		if (word[0] == "drag" && tool != null && float.TryParse(word[2], out x) && float.TryParse(word[3], out y))
		{
			Player.Drag(tool.gameObject, new Vector3(x, y, 0f));
			// The frame after the drag is what checks collisions at the new position.
			Player.Frame(Step);
		}
		else if (word[0] == "wait" && float.TryParse(word[^1], out x))
		{
			for (int frame = 0; frame < x / Step; frame++)
				Player.Frame(Step);
		}
		else if (word[0] == "press")
			GameObject.Find("AdmobManager").SendMessage(word[^1], null);
		Console.WriteLine("tasks completed: " + OnTrigger.AllTaskCompleted);
	}

	public static void Main()
	{
		BuildScene();
		// One frame before reading input lets every script's Start run first.
		Player.Frame(Step);
		string line;
		while ((line = Console.ReadLine()) != null)
			Play(line);
	}
}
