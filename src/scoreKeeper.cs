/*
 * Keeps both players' scores in statics shared with pickups and bg, and resets them to 5000 on
 * Awake. It shows one score on the attached GUIText and loads a win scene once a score reaches
 * zero.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class scoreKeeper : MonoBehaviour
{
	public static int P1SCORE;

	public static int P2SCORE;

	public bool player01score;

	public bool player02score;

	public scoreKeeper()
	{
	}

	static scoreKeeper()
	{
	}

	public virtual void Awake()
	{
		P1SCORE = 5000;
		P2SCORE = 5000;
	}

	public virtual void Update()
	{
		if (player01score)
		{
			// Adding the int to an empty string gives its text, for example 4990 becomes "4990".
			guiText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, P1SCORE);
		}
		if (player02score)
		{
			guiText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, P2SCORE);
		}
		// From 5000, this takes 500 deductions of 10 or 250 of 20.
		if (P1SCORE <= 0)
		{
			Application.LoadLevel("p1wintime");
		}
		if (P2SCORE <= 0)
		{
			Application.LoadLevel("p2wintime");
		}
	}

	public virtual void Main()
	{
	}
}
