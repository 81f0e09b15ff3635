/*
 * Sets this renderer's texture to p1Mat while player one's score is lower, and to p2Mat while
 * player two's is lower.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bg : MonoBehaviour
{
	public Texture2D p1Mat;
	public Texture2D p2Mat;

	public bg()
	{
	}

	public virtual void Update()
	{
		// A tie matches neither branch, so the texture from the previous frame stays.
		if (scoreKeeper.P1SCORE < scoreKeeper.P2SCORE)
		{
			renderer.material.mainTexture = p1Mat;
		}
		if (scoreKeeper.P2SCORE < scoreKeeper.P1SCORE)
		{
			renderer.material.mainTexture = p2Mat;
		}
	}

	public virtual void Main()
	{
	}
}
