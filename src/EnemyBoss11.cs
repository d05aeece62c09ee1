/*
 * A separate component type with EnemyBoss9's movement, bursts and summons unchanged.
 */
using UnityEngine;

public class EnemyBoss11 : EnemyBoss9 {
}
