/*
 * Base for hero projectiles, holding the movement vector subclasses apply.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {
	public Vector3 moveSpeed;
}
