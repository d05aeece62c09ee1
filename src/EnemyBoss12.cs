/*
 * Inherits all of EnemyBoss9's attacks and summons without changing anything.
 */
using UnityEngine;

public class EnemyBoss12 : EnemyBoss9 {
}
