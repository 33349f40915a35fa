/*
 * Plays a random StepSounds clip while the CharacterController is grounded and moving faster than
 * 0.3 units per second, then waits AudioStepLength before the next step.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class zvukshag : MonoBehaviour
{
	public AudioClip[] StepSounds;

	public float AudioStepLength;

	public virtual IEnumerator Start()
	{
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		while (true)
		{
			if (controller.isGrounded && !(controller.velocity.magnitude <= 0.3f))
			{
				audio.clip = StepSounds[UnityEngine.Random.Range(0, StepSounds.Length)];
				audio.Play();
				yield return new WaitForSeconds(AudioStepLength);
			}
			else
			{
				// Waiting one frame keeps the endless loop from stalling the game.
				yield return null;
			}
		}
	}

	public virtual void Main()
	{
	}
}
