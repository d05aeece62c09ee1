/*
 * An EnemyFly whose movement, life and collision behaviour stay unchanged.
 */
using UnityEngine;

public class EnemyFlyIron : EnemyFly {}
