/*
 * After a two-second wait started in Awake, any key press loads the "gameTime" scene; presses
 * before then are ignored.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class anykey : MonoBehaviour
{
	public bool loaded;

	public anykey()
	{
	}

	public virtual void Awake()
	{
		loaded = false;
		StartCoroutine_Auto(load());
	}

	public virtual void Update()
	{
		if (loaded && Input.anyKeyDown)
		{
			Application.LoadLevel("gameTime");
		}
	}

	public virtual System.Collections.IEnumerator load()
	{
		// WaitForSeconds counts scaled time, so the delay follows Time.timeScale.
		yield return (object) new WaitForSeconds(2);
		loaded = true;
	}

	public virtual void Main()
	{
	}
}
