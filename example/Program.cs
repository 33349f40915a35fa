// The start: a scene as the editor sets it up, then a timeline of frames.
using System;
using UnityEngine;

GameObject player = new();
player.AddComponent<Health>().az = 100;
zvukshag steps = player.AddComponent<zvukshag>();
steps.StepSounds = new AudioClip[] { new AudioClip { name = "step 1" }, new AudioClip { name = "step 2" } };
steps.AudioStepLength = 0.5f;
player.AddComponent<AudioSource>();
// Nothing here adds a CharacterController; AddComponent first adds each type a RequireComponent
// attribute names, so it must come from a player script, or setting isGrounded below fails on
// null.
CharacterController controller = (CharacterController)player.GetComponent(typeof(CharacterController));

GameObject hud = new();
GUITexture texture = hud.AddComponent<GUITexture>();
texture.pixelInset = new Rect(0, 0, 64, 32);
hud.AddComponent<guicent>();

GameObject flashlight = new();
lightf light = flashlight.AddComponent<lightf>();
light.torch = flashlight.AddComponent<Light>();
light.torch.enabled = false;
// Must follow adding lightf: audio looks the AudioSource up on the object when read, and this
// block adds none directly.
light.audioSource = light.audio;
light.sound_on = new AudioClip { name = "click on" };
light.sound_off = new AudioClip { name = "click off" };
light.flashlightButton = flashlight.AddComponent<GUITexture>();
light.flashlightButton.pixelInset = new Rect(0, 0, 80, 80);
light.batteryButton = flashlight.AddComponent<GUITexture>();
// At position 0 the insets are used as is, so a tap at y 10 hits the flashlight button for x from
// 0 up to 80 and the battery button for x from 100 up to 180, as the taps at 10 and 110 below do.
light.batteryButton.pixelInset = new Rect(100, 0, 80, 80);

razreshenie button = new GameObject().AddComponent<razreshenie>();
button.posx = button.posy = button.widt = button.heigh = 4;

Transform model = new GameObject().transform;
model.gameObject.AddComponent<Сombine>();
for (int i = 0; i < 2; i++)
{
	GameObject part = new();
	part.transform.position = new Vector3 { x = 10 * i };
	part.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new Vector3[] { new Vector3(), new Vector3 { x = 1 }, new Vector3 { y = 1 } }, triangles = new int[] { 0, 1, 2 } };
	part.AddComponent<MeshRenderer>().sharedMaterial = new Material();
	model.children.Add(part.transform);
}

// Held for the next frame only, since Engine.Frame clears the keys down at its end.
Input.keysDown.Add(KeyCode.Mouse0);
Frame("Left click", 0.05f);
Console.WriteLine("Merged " + string.Join(" ", Array.ConvertAll(((MeshFilter)model.GetComponent(typeof(MeshFilter))).sharedMesh.vertices, v => v.x + "," + v.y))
	+ "; parts shown " + model.GetChild(0).renderer.enabled + " " + model.GetChild(1).renderer.enabled + "; HUD inset " + texture.pixelInset);
Frame("Flashlight tapped", 0.05f, 10);
Frame("0.05 s later", 0.05f);
Frame("10 s lit", 10);
Frame("Battery tapped", 0.05f, 110);
Frame("0.05 s later", 0.05f);
Frame("2 s later", 2);
Frame("Battery tapped, none left", 0.05f, 110);
controller.isGrounded = true;
controller.velocity = new Vector3 { x = 1 };
Frame("Walking", 0.05f);
Frame("0.5 s walking", 0.5f);
controller.velocity = new Vector3();
Frame("Standing", 0.5f);

// A non-negative x adds one touch at (x, 10); Engine.Frame clears it at the end, so each tap lasts
// one frame.
void Frame(string caption, float seconds, float x = -1)
{
	Console.WriteLine("-- " + caption);
	if (x >= 0)
	{
		Input.touches.Add(new Touch { position = new Vector2 { x = x, y = 10 } });
	}
	Engine.Frame(seconds);
	Console.WriteLine("Torch lit " + light.torch.enabled + ", " + light.torch.intensity);
}
