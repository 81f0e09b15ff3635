/*
 * Moves player one. A and D set a sideways push flag that keeps the object sliding every frame
 * until it is reversed, and W and S move it vertically. OnCollisionEnter spawns particle effects
 * when it hits the other player, walls or pickups. It bounces off walls by flipping the push flag,
 * and it starts the fart coroutine to flash fartMat.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class player1Movement : MonoBehaviour
{
	private float playerSpeed;

	private float player1UpSpeed;

	private float playerMomentum;

	public bool leftpusher;

	public bool rightpusher;

	public ParticleEmitter bloodyTime;

	public ParticleEmitter fartTime;

	public ParticleEmitter x2p1;

	public Material normalMat;

	public Material fartMat;

	public float wallspeed;

	public player1Movement()
	{
		playerSpeed = 2;
		player1UpSpeed = 2;
		playerMomentum = 0.01f;
		wallspeed = 10;
	}

	public virtual void Update()
	{
		// Speed starts at 2, grows, and is then clamped back to 2, so sideways motion stays at 2
		// units per frame and does not scale with frame time.
		playerSpeed += playerSpeed * Time.deltaTime;
		if (!(playerSpeed < 2))
		{
			playerSpeed = 2;
		}
		if (leftpusher)
		{
			float x = transform.position.x - playerSpeed;
			Vector3 position = transform.position;
			position.x = x;
			transform.position = position;
			rightpusher = false;
		}
		if (rightpusher)
		{
			float x = transform.position.x + playerSpeed;
			Vector3 position = transform.position;
			position.x = x;
			transform.position = position;
			leftpusher = false;
		}
		// Keys are read after the move, so a new direction takes effect on the next frame.
		if (Input.GetKeyDown("d"))
		{
			rightpusher = true;
			leftpusher = false;
		}
		if (Input.GetKeyDown("a"))
		{
			leftpusher = true;
			rightpusher = false;
		}
		if (Input.GetKey("w"))
		{
			float y = transform.position.y + player1UpSpeed * Time.deltaTime;
			Vector3 position = transform.position;
			position.y = y;
			transform.position = position;
			// Vertical speed rises by 1 for each frame W or S is held and is capped at 50 below.
			// From 2 it reaches the cap after 48 held frames and keeps that value after the key is
			// released.
			player1UpSpeed += 1;
		}
		if (Input.GetKey("s"))
		{
			float y = transform.position.y - player1UpSpeed * Time.deltaTime;
			Vector3 position = transform.position;
			position.y = y;
			transform.position = position;
			player1UpSpeed += 1;
		}
		if (!(player1UpSpeed < 50))
		{
			player1UpSpeed = 50;
		}
	}

	public virtual void OnCollisionEnter(Collision c)
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(c.collider, "gameObject"), "tag"), "player02"))
		{
			UnityEngine.Object.Instantiate(bloodyTime, transform.position, Quaternion.identity);
			print("collided with player, jerk!");
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(c.collider, "gameObject"), "tag"), "wall"))
		{
			UnityEngine.Object.Instantiate(bloodyTime, transform.position, Quaternion.identity);
			// A wall left of the origin pushes the player right and a wall to the right pushes it
			// left; a wall at exactly x 0 changes nothing.
			if (!(c.transform.position.x >= 0))
			{
				rightpusher = true;
				leftpusher = false;
				wallspeed = 0;
			}
			if (!(c.transform.position.x <= 0))
			{
				leftpusher = true;
				rightpusher = false;
				wallspeed = 0;
			}
		}
		// Both pickup tags flash fartMat and spawn fartTime; only a p2pickup also spawns x2p1.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(c.collider, "gameObject"), "tag"), "p1pickup"))
		{
			StartCoroutine_Auto(fart());
			UnityEngine.Object.Instantiate(fartTime, transform.position, Quaternion.identity);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(c.collider, "gameObject"), "tag"), "p2pickup"))
		{
			StartCoroutine_Auto(fart());
			UnityEngine.Object.Instantiate(fartTime, transform.position, Quaternion.identity);
			UnityEngine.Object.Instantiate(x2p1, transform.position, Quaternion.identity);
		}
	}

	/// <summary>
	/// Overlapping runs each restore normalMat half a second after their own start.
	/// </summary>
	public virtual System.Collections.IEnumerator fart()
	{
		renderer.material = fartMat;
		yield return (object) new WaitForSeconds(0.5f);
		renderer.material = normalMat;
	}

	public virtual void Main()
	{
	}
}
