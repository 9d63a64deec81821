/*
 * Checks the built scene by running whole seconds of frames and then reading the cube's rotation
 * and the layer sources' volumes, clips and schedule times. xUnit creates a new instance for each
 * test, so the field initializer rebuilds the scene every time.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptTests {

	PlayerController player = Program.BuildScene();

	static AudioSource Source (int layer, int index) => GameObject.Find("Layer" + layer + "-" + index).GetComponent<AudioSource>();

	[Fact]
	public void RotatorSpins () {
		Program.Play(2);
		// These expected angles mean 15, 30 and 45 degrees per simulated second, with
		// Vector3.ToString rounding to one decimal.
		Assert.Equal("30 60 90", GameObject.Find("Cube").transform.eulerAngles.ToString());
	}

	[Fact]
	public void MixFollowsStressOutsideTheMainMenu () {
		foreach (var (menu, stress, mix) in new[] { (true, 7f, "0 0 0 0"), (false, 7, "0 0.4 0.8 0.8"), (false, 0, "0.8 0 0 0"), (false, 5, "0.8 0.4 0.8 0"), (false, 3, "0.8 0.4 0 0") }) {
			GameObject.Find("UI").GetComponent<StartOptions>().inMainMenu = menu;
			player.stress = stress;
			Program.Play(1);
			Assert.Equal(mix, string.Join(" ", from layer in new[] { 1, 2, 3, 4 } select Source(layer, 0).volume));
		}
	}

	[Fact]
	public void LayersLoopOnTheBeatUntilThePlayerDies () {
		Program.Play(12);
		player.dead = true;
		Program.Play(9);
		for (int layer = 1; layer <= 4; layer ++) {
			AudioSource first = Source(layer, 0), second = Source(layer, 1);
			// The two sources of a layer take turns, so their latest schedule times should differ
			// by one segment: 60/97 s per beat times 16 beats (about 9.897 s) or 32 beats (about
			// 19.794 s), checked to six decimal places.
			Assert.Equal(60 / 97.0 * (layer == 4 ? 32 : 16), Math.Abs(first.scheduled - second.scheduled), 6);
			// Segments scheduled after the death (layers 1-3: third, layer 4: second) get no clip.
			Assert.Equal("layer" + layer, (layer == 4 ? first : second).clip.name);
			Assert.Null((layer == 4 ? second : first).clip);
		}
	}
}
