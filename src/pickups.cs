/*
 * Steers a pickup toward the player picked by its player01 or player02 flag. When it touches a
 * player, it destroys itself and lowers that player's score held in scoreKeeper. Start finds the
 * targets by tag, Update homes in on them every frame, and OnCollisionEnter applies the score.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class pickups : MonoBehaviour
{
	public bool player01;

	public bool player02;

	private int pickupSpeed;

	public Transform player1Target;

	public Transform player2Target;

	public int rotationSpeed;

	public float lockPos;

	public pickups()
	{
		pickupSpeed = 5;
		rotationSpeed = 10;
	}

	public virtual void Start()
	{
		// Needs an object tagged player01 in the scene, because FindWithTag returns null otherwise
		// and the transform access throws.
		if (player01)
		{
			GameObject withTag = GameObject.FindWithTag("player01");
			player1Target = withTag.transform;
		}
		if (player02)
		{
			GameObject withTag2 = GameObject.FindWithTag("player02");
			player2Target = withTag2.transform;
		}
	}

	public virtual void Update()
	{
		if (player01)
		{
			Quaternion to1 = Quaternion.LookRotation(player1Target.position - transform.position, Vector3.up);
			// Slerp clamps its fraction, so with rotationSpeed 10 at 60 frames per second the
			// pickup turns about a sixth of the way toward its target each frame.
			transform.rotation = Quaternion.Slerp(transform.rotation, to1, rotationSpeed * Time.deltaTime);
			// Moves 100 units per second along its current facing, so it curves in.
			transform.position = transform.position + transform.forward * 100 * Time.deltaTime;
			Debug.DrawLine(player1Target.transform.position, gameObject.transform.position, Color.white);
		}
		if (player02)
		{
			Quaternion to2 = Quaternion.LookRotation(player2Target.position - transform.position, Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, to2, rotationSpeed * Time.deltaTime);
			transform.position = transform.position + transform.forward * 100 * Time.deltaTime;
			Debug.DrawLine(player2Target.transform.position, gameObject.transform.position, Color.white);
		}
	}

	public virtual void OnCollisionEnter(Collision c)
	{
		// Destroy takes effect at the end of the frame, so the score change below still runs. A
		// pickup meant for this player takes off 10 and any other pickup takes off 20.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(c.collider, "gameObject"), "tag"), "player01"))
		{
			UnityEngine.Object.Destroy(gameObject);
			if (player01)
			{
				// checked makes an overflow throw instead of wrapping.
				scoreKeeper.P1SCORE = checked(scoreKeeper.P1SCORE - 10);
			}
			else
			{
				scoreKeeper.P1SCORE = checked(scoreKeeper.P1SCORE - 20);
			}
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(c.collider, "gameObject"), "tag"), "player02"))
		{
			UnityEngine.Object.Destroy(gameObject);
			if (player02)
			{
				scoreKeeper.P2SCORE = checked(scoreKeeper.P2SCORE - 10);
			}
			else
			{
				scoreKeeper.P2SCORE = checked(scoreKeeper.P2SCORE - 20);
			}
		}
	}

	public virtual void Main()
	{
	}
}
