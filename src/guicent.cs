/*
 * Positions a GUITexture by rewriting its pixel inset every fixed step from the current screen
 * size, the half-size taken in Start, and the x_/y_ offsets.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class guicent : MonoBehaviour
{
	public int x;

	public int y;

	public int x_;

	public int y_;

	public guicent()
	{
		x_ = 5;
		y_ = 5;
	}

	public virtual void Start()
	{
		x = (int)(guiTexture.pixelInset.width / 2);
		y = (int)(guiTexture.pixelInset.height / 2);
	}

	public virtual void FixedUpdate()
	{
		Rect pixelInset = guiTexture.pixelInset;
		// With an 800-pixel screen and a 64-pixel texture, x is 32, so the inset x is -400 + 32 -
		// 32 + 5 = -395.
		pixelInset.x = -Screen.width / 2 + x - guiTexture.pixelInset.width / 2 + x_;
		// Rect is a struct, so the edited copy must be assigned back.
		guiTexture.pixelInset = pixelInset;
		Rect rect = guiTexture.pixelInset;
		rect.y = -Screen.height / 2 + y - guiTexture.pixelInset.height / 2 + y_;
		guiTexture.pixelInset = rect;
	}

	public virtual void Main()
	{
	}
}
