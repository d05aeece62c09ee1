/*
 * Reuses every EnemyBoss9 behaviour unchanged as a separate component type.
 */
using UnityEngine;

public class EnemyBoss10 : EnemyBoss9 {
}
