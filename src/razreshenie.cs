/*
 * Draws an empty button in the Sken style whose position and size are the screen size divided by
 * posx, posy, widt and heigh, so it scales with resolution, including in the editor.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[ExecuteInEditMode]
public class razreshenie : MonoBehaviour
{
	private float screenW;

	public float posx;

	private float screenH;

	public float posy;

	public float widt;

	public float heigh;

	public GUIStyle Sken;

	public virtual void Update()
	{
		screenW = Screen.width;
		screenH = Screen.height;
	}

	public virtual void OnGUI()
	{
		GUI.Button(new Rect(screenW / posx, screenH / posy, screenW / widt, screenH / heigh), string.Empty, Sken);
	}

	public virtual void Main()
	{
	}
}
