/*
 * Checks the scripts by running them in the stub engine: each test builds objects, runs frames and
 * asserts on the text the stubs print or on fields the scripts change. Registered scripts, waiting
 * coroutines and lightf.lightOn are static, so the constructor, run anew for each test, resets
 * them and sends Console output to a StringWriter. Frames queues an optional tap, clears the
 * captured text and returns just what its own frames printed, and LitFlashlight leaves a
 * flashlight lit for the three flashlight tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ScriptTests
{
	StringWriter output = new();

	public ScriptTests()
	{
		Engine.Clear();
		lightf.lightOn = false;
		Console.SetOut(output);
	}

	// The first frame has a tap at x unless x < 0.
	string Frames(float x, params float[] seconds)
	{
		if (x >= 0)
		{
			Input.touches.Add(new Touch { position = new Vector2 { x = x, y = 10 } });
		}
		// Cleared after any tap is queued but before the frames run, so output from earlier frames
		// is dropped.
		output.GetStringBuilder().Clear();
		foreach (float deltaTime in seconds)
		{
			Engine.Frame(deltaTime);
		}
		return output.ToString();
	}

	lightf LitFlashlight()
	{
		GameObject flashlight = new();
		lightf light = flashlight.AddComponent<lightf>();
		light.torch = flashlight.AddComponent<Light>();
		light.torch.enabled = false;
		light.audioSource = light.audio;
		light.sound_on = new AudioClip { name = "on" };
		light.sound_off = new AudioClip { name = "off" };
		light.flashlightButton = flashlight.AddComponent<GUITexture>();
		light.flashlightButton.pixelInset = new Rect(0, 0, 50, 50);
		light.batteryButton = flashlight.AddComponent<GUITexture>();
		light.batteryButton.pixelInset = new Rect(100, 0, 50, 50);
		// x 10 is inside the 0 to 50 flashlight inset; the torch stays off through the tap frame
		// and the next, then lights with the on sound in the third.
		Frames(10, 0.05f, 0.025f);
		Assert.False(light.torch.enabled);
		Assert.Contains("Play on", Frames(-1, 0.05f));
		Assert.True(light.torch.enabled);
		return light;
	}

	[Fact]
	public void HealthLosesTruncatedDamageOnClick()
	{
		Health health = new GameObject().AddComponent<Health>();
		health.az = 100;
		Frames(-1, 0.1f);
		Assert.Equal(100, health.CurHealth);
		Input.keysDown.Add(KeyCode.Mouse0);
		// One click takes CurHealth from 100 to 85, and the label printed in that same frame shows
		// it.
		Assert.Equal("Label (10, 560, 120, 20) HP: 85/100\n", Frames(-1, 0.1f));
	}

	[Fact]
	public void CombineMergesChildrenAndHidesThem()
	{
		Transform model = new GameObject().transform;
		model.gameObject.AddComponent<Сombine>();
		for (int i = 0; i < 3; i++)
		{
			GameObject part = new();
			part.transform.position = new Vector3 { x = 10 * i };
			part.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new Vector3[1], triangles = new int[] { 0 } };
			part.AddComponent<MeshRenderer>().sharedMaterial = new Material();
			(i < 2 ? model : model.GetChild(1)).children.Add(part.transform);
		}
		Frames(-1, 0.1f);
		Mesh mesh = ((MeshFilter)model.GetComponent(typeof(MeshFilter))).sharedMesh;
		Assert.Equal(10, mesh.vertices[1].x);
		// CombineMeshes offsets each index by the vertices gathered before it, so three one-vertex
		// parts give 0, 1, 2, and vertex 1 gets its part's x of 10.
		Assert.Equal(new int[] { 0, 1, 2 }, mesh.triangles);
		Assert.Same(model.GetChild(0).renderer.sharedMaterial, model.renderer.sharedMaterial);
		Assert.False(model.GetChild(0).renderer.enabled || model.GetChild(1).renderer.enabled || model.GetChild(1).GetChild(0).renderer.enabled);
	}

	[Fact]
	public void GuicentPlacesTheInset()
	{
		GUITexture texture = new GameObject().AddComponent<GUITexture>();
		texture.pixelInset = new Rect(0, 0, 64, 32);
		texture.gameObject.AddComponent<guicent>();
		Frames(-1, 0.1f);
		Assert.Equal(new Rect(-395, -295, 64, 32), texture.pixelInset);
	}

	[Fact]
	public void FlashlightButtonSwitchesTheTorch()
	{
		lightf light = LitFlashlight();
		// x 60 falls between the flashlight inset (0 to 50) and the battery inset (100 to 150), so
		// nothing changes.
		Frames(60, 0.05f, 0.05f);
		Assert.True(light.torch.enabled);
		Frames(10, 0.05f, 0.05f);
		Assert.False(light.torch.enabled);
		// A tap during a battery swap lights it; one battery is used.
		Frames(110, 0.05f);
		Frames(10, 0.05f, 0.05f);
		Assert.Contains("Battery: 0", Frames(-1, 2, 0.05f));
		Assert.True(light.torch.enabled);
	}

	[Fact]
	public void ChargeDrainsWhileLitUntilTheTorchGoesOut()
	{
		lightf light = LitFlashlight();
		Frames(-1, 5, 5);
		Assert.Equal(7, light.torch.intensity);
		Frames(-1, 40, 0.05f);
		// After 40 s more, a tap on the flashlight button no longer relights it.
		Frames(10, 0.05f, 0.05f);
		Assert.False(light.torch.enabled || lightf.lightOn);
	}

	[Fact]
	public void BatteryRefillsWhenNotFullAndOneIsLeft()
	{
		lightf light = LitFlashlight();
		// The first battery tap, just after lighting, shows no Use label; the second, 5 s later,
		// does within the next second and puts the torch out.
		Assert.DoesNotContain("Use", Frames(110, 0.05f, 5));
		Assert.Contains("Use: Battery", Frames(110, 0.05f, 0.05f, 1));
		Assert.False(light.torch.enabled);
		Assert.Contains("Battery: 0", Frames(-1, 1.5f, 1));
		Assert.True(light.torch.enabled);
		Assert.Equal(8, light.torch.intensity);
		Assert.DoesNotContain("Use", Frames(110, 0.05f));
	}

	[Fact]
	public void RazreshenieScalesTheButtonToTheScreen()
	{
		razreshenie button = new GameObject().AddComponent<razreshenie>();
		button.posx = 4;
		button.posy = 2;
		button.widt = 8;
		button.heigh = 3;
		// The expected rect is the 800 by 600 screen divided by each field: 800/4, 600/2, 800/8,
		// 600/3.
		Assert.Equal("Button (200, 300, 100, 200) \n", Frames(-1, 0.1f));
	}

	[Fact]
	public void StepsPlayOnlyWhenWalkingOnTheGround()
	{
		GameObject player = new();
		CharacterController controller = player.AddComponent<CharacterController>();
		zvukshag steps = player.AddComponent<zvukshag>();
		steps.StepSounds = new AudioClip[] { new AudioClip { name = "step" } };
		steps.AudioStepLength = 0.5f;
		player.AddComponent<AudioSource>();
		controller.velocity = new Vector3 { x = 1 };
		Assert.Equal("", Frames(-1, 0.1f));
		controller.isGrounded = true;
		// Three 0.25 s frames with a 0.5 s step length give two steps.
		Assert.Equal("Play step\nPlay step\n", Frames(-1, 0.25f, 0.25f, 0.25f));
		controller.velocity = new Vector3();
		Assert.Equal("", Frames(-1, 0.25f, 0.25f));
	}
}
