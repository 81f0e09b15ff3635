/*
 * Blinks this renderer between normalMat and fartMat, and lets any key load "gameTime" once loaded
 * turns true partway through the sequence.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class winSCript : MonoBehaviour
{
	public Material normalMat;

	public Material fartMat;

	public bool loaded;

	public winSCript()
	{
	}

	/// <summary>
	/// loaded starts false, so key presses in the first 1.3 seconds (0.5 + 0.3 + 0.5) are ignored.
	/// </summary>
	public virtual void Awake()
	{
		loaded = false;
		StartCoroutine_Auto(fart());
	}

	/// <summary>
	/// Runs about 6.3 seconds in total and flashes fartMat six times for 0.3 seconds each, ending
	/// on normalMat. It stops early if the object is destroyed by a scene change.
	/// </summary>
	public virtual System.Collections.IEnumerator fart()
	{
		renderer.material = normalMat;
		yield return (object) new WaitForSeconds(0.5f);
		renderer.material = fartMat;
		yield return (object) new WaitForSeconds(0.3f);
		renderer.material = normalMat;
		yield return (object) new WaitForSeconds(0.5f);
		// Input is allowed from here on while the blinking carries on.
		loaded = true;
		renderer.material = normalMat;
		yield return (object) new WaitForSeconds(0.5f);
		renderer.material = fartMat;
		yield return (object) new WaitForSeconds(0.3f);
		renderer.material = normalMat;
		yield return (object) new WaitForSeconds(0.5f);
		renderer.material = normalMat;
		yield return (object) new WaitForSeconds(0.5f);
		renderer.material = fartMat;
		yield return (object) new WaitForSeconds(0.3f);
		renderer.material = normalMat;
		yield return (object) new WaitForSeconds(0.5f);
		renderer.material = fartMat;
		yield return (object) new WaitForSeconds(0.3f);
		renderer.material = normalMat;
		yield return (object) new WaitForSeconds(0.5f);
		renderer.material = fartMat;
		yield return (object) new WaitForSeconds(0.3f);
		renderer.material = normalMat;
		yield return (object) new WaitForSeconds(0.5f);
		renderer.material = fartMat;
		yield return (object) new WaitForSeconds(0.3f);
		renderer.material = normalMat;
		yield return (object) new WaitForSeconds(0.5f);
	}

	public virtual void Update()
	{
		if (loaded && Input.anyKeyDown)
		{
			Application.LoadLevel("gameTime");
		}
	}

	public virtual void Main()
	{
	}
}
