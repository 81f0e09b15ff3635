/*
 * Plays one randomly chosen clip from fartSounds on this object's AudioSource when it wakes.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class fart : MonoBehaviour
{
	public AudioClip[] fartSounds;

	public fart()
	{
		fartSounds = new AudioClip[11];
	}

	public virtual void Awake()
	{
		// Range with int bounds excludes the maximum, so the index runs from 0 to Length minus
		// one.
		AudioClip clip = fartSounds[UnityEngine.Random.Range(0, fartSounds.Length)];
		audio.clip = clip;
		audio.Play();
	}

	public virtual void Main()
	{
	}
}
