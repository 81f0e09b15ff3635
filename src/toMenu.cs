/*
 * Waits three and a half seconds after the object wakes, then loads the menuTime scene.
 */
using UnityEngine;
using System.Collections;

public class toMenu : MonoBehaviour {
	public int timer=0;
	public virtual void Awake () {
        StartCoroutine(run());
	}
	public virtual IEnumerator run () {
        yield return new WaitForSeconds(3.5f);
        Application.LoadLevel("menuTime");
	}
}
