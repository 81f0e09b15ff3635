/*
 * Destroys its game object timer seconds after it starts updating.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class timerDestroyer : MonoBehaviour
{
	public int timer;

	public timerDestroyer()
	{
	}

	public virtual void Awake()
	{
	}

	public virtual void Update()
	{
		// Each frame schedules another destroy, but the first one scheduled ends the object.
		UnityEngine.Object.Destroy(gameObject, timer);
	}

	public virtual void Main()
	{
	}
}
