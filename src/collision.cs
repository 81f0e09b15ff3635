/*
 * A component with no behaviour: Update and Main are both empty.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class collision : MonoBehaviour
{
	public collision()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
