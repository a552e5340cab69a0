/*
 * Runs the example game through Program.Play and checks the scene, the printed output and the
 * shared task counter. Each test gets a new instance, whose constructor captures console output,
 * rebuilds the scene, resets the static counters and runs one frame so every Start runs before the
 * first command. Tools are located through their tip's name and checked at the parent's world
 * position, and printed lines are counted to tell how often a sound, ad or link fired.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.GameObject;

// One class, since the scene and the game's counters are static.
public class GameTests
{
	readonly System.IO.StringWriter output = new();

	public GameTests()
	{
		Console.SetOut(output);
		Program.BuildScene();
		// BuildScene resets the Player lists but not these statics, so each test clears them after
		// the rebuild.
		OnTrigger.AllTaskCompleted = 0;
		DragObject.stopmoving = false;
		Player.Frame(1f / 30f);
	}

	static void Play(params string[] lines)
	{
		foreach (string line in lines)
			Program.Play(line);
	}

	static void AssertAt(string tool, float x, float y) => Assert.Equal(new Vector3(x, y, 0f), Find(tool).transform.parent.position);

	/// <summary>
	/// Counts output lines containing the text; output holds everything printed since this test's
	/// constructor, tasks-completed lines included.
	/// </summary>
	int Printed(string text) => output.ToString().Split('\n').Count(line => line.Contains(text));

	[Fact]
	public void FungusSwingsWithFireworks()
	{
		Play("wait 3");
		Assert.Single(Player.scene, o => o.name == "Fireworks(Clone)");
		Play("wait 3");
		Assert.Equal(2, Player.scene.Count(o => o.name == "Fireworks(Clone)"));
	}

	// A pin is not the injection's spot; snapped, it ignores drags until released.
	[Fact]
	public void InjectionFollowsDragAndTreatsMark()
	{
		Play("drag injection 0.915 4.59");
		AssertAt("injection", 0.915f, 4.59f);
		// Drag point (2.6, 0.9) is about 0.24 from m2, within the stub's 0.5 reach; the test
		// expects the later drag to (1, -1) to leave the tool at m2.
		Play("drag injection 2.6 0.9", "drag injection 1 -1");
		AssertAt("injection", 2.773f, 0.737f);
		Play("wait 1");
		Assert.Null(Find("m2"));
		Play("wait 2.1");
		AssertAt("injection", -4f, -4.5f);
		Assert.False(DragObject.stopmoving);
		Assert.Equal(1, OnTrigger.AllTaskCompleted);
	}

	[Fact]
	public void PluckerPullsPin()
	{
		SpriteRenderer renderer = Find("plucker tool").GetComponent<SpriteRenderer>();
		Sprite own = renderer.sprite;
		Play("drag plucker 2.8 2.8");
		AssertAt("plucker", 2.701f, 2.72f);
		Assert.Same(Find("plucker").GetComponent<OnTrigger>().PluckerSprite, renderer.sprite);
		Play("wait 2.1");
		Assert.Null(Find("pin 3"));
		Assert.Equal(1, OnTrigger.AllTaskCompleted);
		Play("wait 1");
		AssertAt("plucker", -2.5f, -4.5f);
		Assert.Same(own, renderer.sprite);
	}

	[Fact]
	public void BandaidCoversCut()
	{
		Play("drag bandaid -3 0");
		Assert.True(Find("cut 1").transform.FindChild("bandaid").gameObject.activeInHierarchy);
		Play("wait 3.1");
		AssertAt("bandaid", 2f, -4.5f);
		Play("drag bandaid -3 0");
		Assert.Equal(1, OnTrigger.AllTaskCompleted);
		Assert.Equal(1, Printed("sound bandaid"));
	}

	[Fact]
	public void CreamTubesTreatFungus()
	{
		Play("drag orange-tube -3 3", "drag orange-tube 0 3", "drag orange-tube -3 3", "wait 0.2", "drag blue-tube -1.5 3", "drag blue-tube 0 3", "drag blue-tube -1.5 3", "wait 0.2");
		foreach (string spot in new[] { "fungus b", "allergy" })
			Assert.Equal(Vector3.one, Find(spot).transform.GetChild(0).localScale);
		Assert.Equal(2, Printed("sound cream"));
		Assert.Equal(2, OnTrigger.AllTaskCompleted);
		Play("wait 2.5");
		Assert.Null(Find("fungus b"));
		Assert.Null(Find("allergy"));
	}

	[Fact]
	public void WaterSprayWashesDirt()
	{
		Play("drag water-spray -3 -1.5", "wait 2");
		Assert.NotNull(Find("dirt 1"));
		Assert.NotNull(Find("particles"));
		Assert.Equal(60, Printed("sound water"));
		Play("wait 0.5");
		Assert.Null(Find("dirt 1"));
		Assert.Equal(1, OnTrigger.AllTaskCompleted);
	}

	[Fact]
	public void InterstitialShowsOncePerLoad()
	{
		Play("press ShowInterstitial", "press ShowInterstitial");
		Assert.Equal(1, Printed("interstitial shown"));
		Play("press RequestInterstitial", "press ShowInterstitial");
		Assert.Equal(2, Printed("interstitial shown"));
	}

	[Fact]
	public void LinksOpenGamesAndPublisher()
	{
		// Each press names an AdmobManager method; each Game press is expected to print one open
		// line with the store: prefix and its game name.
		Play("press Game1", "press Game2", "press Game3", "press Game4", "press AppPublisherRequest");
		for (int game = 1; game <= 4; game++)
			Assert.Equal(1, Printed("open store:game" + game));
		Assert.Equal(1, Printed("open store:publisher"));
	}
}
