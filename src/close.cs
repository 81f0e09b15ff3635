/*
 * Quits the application on any frame the Escape key is held down.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class close : MonoBehaviour
{
	public close()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
			print("quitting");
		}
	}

	public virtual void Main()
	{
	}
}
