/*
 * Runs a touch-driven flashlight: one GUI button toggles a Light after a short delay with a sound,
 * another swaps in a spare battery that refills the charge. The charge also sets the light's
 * intensity, drains while lit and is clamped every frame. Update starts the coroutines; Toggling
 * and Use_battery keep later taps out while one waits. lightOn is static, so all instances share
 * it.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class lightf : MonoBehaviour
{
	private int num_max_battery;

	private int num_battery;

	private int max_charge;

	/// <summary>
	/// Never assigned, so it stays 0; a charge at or below it blocks flashlight taps and forces the
	/// light off.
	/// </summary>
	private int min_charge;

	private float charge;

	private int touchCount;

	public GUITexture flashlightButton;

	public GUITexture batteryButton;

	public Light torch;

	public AudioClip sound_on;

	public AudioClip sound_off;

	public AudioSource audioSource;

	private bool Toggling;

	[NonSerialized]
	public static bool lightOn;

	private bool Use_battery;

	public lightf()
	{
		num_max_battery = 5;
		// The flashlight starts with one spare battery and a full charge of 8.
		num_battery = 1;
		max_charge = 8;
		charge = max_charge;
	}

	static lightf()
	{
		lightOn = false;
	}

	public virtual void Update()
	{
		int touch;
		int index;
		// Toggling is true while a toggle coroutine waits, so flashlight taps are ignored until it
		// finishes.
		if (!Toggling)
		{
			// Intensity follows the charge directly, so a full charge gives intensity 8.
			torch.intensity = charge;
			for (touch = 0; touch < Input.touchCount; touch++)
			{
				if (Input.GetTouch(touch).phase == TouchPhase.Began)
				{
					if (flashlightButton.HitTest(Input.GetTouch(touch).position) && !(charge <= min_charge))
					{
						if (!lightOn)
						{
							StartCoroutine(torchOn());
						}
						// lightOn only changes after the coroutine's delay, so this check cannot
						// also fire on the tap that just started torchOn.
						if (lightOn == true)
						{
							StartCoroutine(torchOff());
						}
					}
				}
			}
		}
		for (index = 0; index < Input.touchCount; index++)
		{
			if (Input.GetTouch(index).phase == TouchPhase.Began
				&& batteryButton.HitTest(Input.GetTouch(index).position) && !Use_battery && num_battery > 0 && !(charge >= max_charge))
			{
				StartCoroutine(torch_use_batt());
				// StartCoroutine runs only up to the first yield, so setting the flag here does
				// not overwrite the coroutine's own reset two seconds later.
				Use_battery = true;
			}
		}
		// An empty charge switches the light off directly, without the off sound.
		if (!(charge >= min_charge))
		{
			charge = min_charge;
			torch.enabled = false;
			lightOn = false;
		}
		if (!(charge <= max_charge))
		{
			charge = max_charge;
		}
		if (lightOn == true && !(charge <= min_charge))
		{
			// Drains one unit every five seconds, so a full charge of 8 lasts about 40 seconds of
			// light.
			charge -= Time.deltaTime / 5;
		}
	}

	public virtual IEnumerator torchOn()
	{
		Toggling = true;
		yield return new WaitForSeconds(0.05f);
		audioSource.clip = sound_on;
		audioSource.Play();
		torch.enabled = true;
		lightOn = true;
		Toggling = false;
	}

	public virtual IEnumerator torchOff()
	{
		Toggling = true;
		yield return new WaitForSeconds(0.05f);
		audioSource.clip = sound_off;
		audioSource.Play();
		torch.enabled = false;
		lightOn = false;
		Toggling = false;
	}

	public virtual IEnumerator torch_use_batt()
	{
		if (num_battery > 0)
		{
			// With the light off the swap just waits and refills; with it on, the light is
			// switched off for the two-second swap and back on afterwards.
			if (!torch.enabled && !lightOn)
			{
				yield return new WaitForSeconds(2);
				num_battery--;
				charge = max_charge;
				Use_battery = false;
			}
			else if (torch.enabled && lightOn)
			{
				// Blocks flashlight taps for the whole swap so the light cannot be toggled
				// mid-refill.
				Toggling = true;
				yield return new WaitForSeconds(0.05f);
				audioSource.clip = sound_on;
				audioSource.Play();
				torch.enabled = false;
				lightOn = false;
				yield return new WaitForSeconds(2);
				num_battery--;
				charge = max_charge;
				audioSource.clip = sound_on;
				audioSource.Play();
				torch.enabled = true;
				lightOn = true;
				Toggling = false;
				Use_battery = false;
			}
		}
	}

	public virtual void OnGUI()
	{
		// The battery count is always shown; the extra label appears only while a swap is pending.
		if (Use_battery)
		{
			GUI.Label(new Rect(50f, 20f, 300f, 40f), RuntimeServices.op_Addition("Battery: ", num_battery));
			GUI.Label(new Rect(50f, 100f, 300f, 40f), "Use: Battery");
		}
		else
		{
			GUI.Label(new Rect(50f, 20f, 300f, 40f), RuntimeServices.op_Addition("Battery: ", num_battery));
		}
	}

	public virtual void Main()
	{
	}
}
