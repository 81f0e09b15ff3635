/*
 * Moves player two with the arrow keys. Left and right set a sideways push flag that lasts until
 * reversed, and up and down move the object vertically. Collisions with player one, walls and
 * pickups spawn particles. Walls reverse the push, and pickups flash fartMat through the fart
 * coroutine.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class player2Movement : MonoBehaviour
{
	private float playerSpeed;

	private float player2UpSpeed;

	private float playerMomentum;

	public bool leftpusher;

	public bool rightpusher;

	public ParticleEmitter bloodyTime;

	public ParticleEmitter fartTime;

	public ParticleEmitter x2p2;

	public Material normalMat;

	public Material fartMat;

	public float wallspeed;

	public player2Movement()
	{
		playerSpeed = 2;
		player2UpSpeed = 2;
		playerMomentum = 0.01f;
		wallspeed = 10;
	}

	public virtual void Update()
	{
		// Speed starts at 2, grows, and is clamped right back to 2, so the push moves 2 units
		// every frame whatever the frame time.
		playerSpeed += playerSpeed * Time.deltaTime;
		if (!(playerSpeed < 2))
		{
			playerSpeed = 2;
		}
		// Each branch clears the opposite flag, so at most one push is active after this step.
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
		// Input is read after moving, so a key press changes direction from the next frame.
		if (Input.GetKeyDown("right"))
		{
			rightpusher = true;
			leftpusher = false;
		}
		if (Input.GetKeyDown("left"))
		{
			leftpusher = true;
			rightpusher = false;
		}
		if (Input.GetKey("up"))
		{
			float y = transform.position.y + player2UpSpeed * Time.deltaTime;
			Vector3 position = transform.position;
			position.y = y;
			transform.position = position;
			// Vertical speed grows by 1 per frame held and never resets.
			player2UpSpeed += 1;
		}
		if (Input.GetKey("down"))
		{
			float y = transform.position.y - player2UpSpeed * Time.deltaTime;
			Vector3 position = transform.position;
			position.y = y;
			transform.position = position;
			player2UpSpeed += 1;
		}
		// Caps vertical speed at 50, which from its start of 2 is reached after 48 frames of
		// holding up or down.
		if (!(player2UpSpeed < 50))
		{
			player2UpSpeed = 50;
		}
	}

	public virtual void OnCollisionEnter(Collision c)
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(c.collider, "gameObject"), "tag"), "player01"))
		{
			UnityEngine.Object.Instantiate(bloodyTime, transform.position, Quaternion.identity);
			print("collided with player, jerk!");
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(c.collider, "gameObject"), "tag"), "wall"))
		{
			UnityEngine.Object.Instantiate(bloodyTime, transform.position, Quaternion.identity);
			// A wall with negative x sends player two right and a wall with positive x sends it
			// left; a wall at x 0 triggers neither branch.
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
		// For player two it is the p1pickup that adds the x2p2 effect, mirroring how player one
		// handles p2pickup.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(c.collider, "gameObject"), "tag"), "p1pickup"))
		{
			StartCoroutine_Auto(fart());
			UnityEngine.Object.Instantiate(fartTime, transform.position, Quaternion.identity);
			UnityEngine.Object.Instantiate(x2p2, transform.position, Quaternion.identity);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(c.collider, "gameObject"), "tag"), "p2pickup"))
		{
			StartCoroutine_Auto(fart());
			UnityEngine.Object.Instantiate(fartTime, transform.position, Quaternion.identity);
		}
	}

	/// <summary>
	/// Shows fartMat for half a second and then restores normalMat. A second pickup inside that
	/// window starts another run that restores it on its own timer.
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
