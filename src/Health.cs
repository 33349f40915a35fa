/*
 * Tracks hit points that start at az, lose 14.2 on each left mouse press, and are drawn as
 * current/max near the screen's bottom-left.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Health : MonoBehaviour
{
	public int az;

	public int CurHealth;

	public virtual void Start()
	{
		CurHealth = az;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			applyDemage(14.2f);
		}
	}

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(10f, Screen.height - 40, 120f, 20f), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("HP: ", CurHealth), "/"), az));
	}

	public virtual void applyDemage(float Dmg)
	{
		// The float result is cast back to int, so 100 - 14.2 = 85.8 becomes 85; nothing stops it
		// going below zero.
		CurHealth = (int)(CurHealth - Dmg);
	}

	public virtual void Main()
	{
	}
}
