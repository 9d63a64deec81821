/*
 * Holds the player's death flag and stress level, which are set from outside; it runs no code of
 * its own.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public bool dead = false;
	public float stress = 0.0f;
}
